/*
 * Holds one dealer record read from DMS.DAT in a data folder, with the field layout taken from
 * FF\DMS.FID under that folder's AD path. Load clears the fields, opens the file read-only through
 * ApgFile, applies Encrypt, reads a record and copies five fields into read-only properties. A
 * failing open, Encrypt or Read throws with ApgFile's error message and the data file path,
 * leaving the record fields empty.
 */
using System;

namespace VeltaRio.Common
{
    public class DealerInfo
    {
        private string mAcno;
        private string mNm;
        private string mAd;
        private string mCs;
        private string mPh;
        private string mDataPath;

        public DealerInfo()
        {
            Clear();
        }

        /// <summary>
        /// Loads at once, so construction throws if the dealer file cannot be read.
        /// </summary>
        public DealerInfo(string DataPath)
        {
            Load(DataPath);
        }

        public string ACNO
        {
            get
            {
                return mAcno;
            }
        }

        public string NM
        {
            get
            {
                return mNm;
            }
        }

        public string AD
        {
            get
            {
                return mAd;
            }
        }

        public string CS
        {
            get
            {
                return mCs;
            }
        }

        public string PH
        {
            get
            {
                return mPh;
            }
        }

        public string DATAPATH
        {
            get
            {
                return mDataPath;
            }
        }

        /// <summary>
        /// Derived on each read from the data path, so C:\APG\DATA gives C:\APG\AD; it is empty
        /// until a path is set.
        /// </summary>
        public string ADPATH
        {
            get
            {
                if (mDataPath.Length == 0) return "";
                return ApgGeneral.GetAdPath(mDataPath);
            }
        }

        public void Clear()
        {
            mNm = "";
            mAd = "";
            mCs = "";
            mPh = "";
            mAcno = "";
            mDataPath = "";
        }

        public void Load(string DataPath)
        {
            Clear();
            // Set before opening because ADPATH, used two lines below, reads this field; it stays
            // set even if loading then fails.
            mDataPath = DataPath;
            string strDmsDat, strDmsFid;
            string strErrorMessage;

            strDmsDat = DataPath + "\\DMS.DAT";
            strDmsFid = ADPATH + "\\FF\\DMS.FID";
            ApgFile objApg = new ApgFile();
            // A nonzero result means failure, so the message is saved before the object is
            // dropped.
            if (objApg.Open(strDmsDat, strDmsFid, "", 0, AVBFILEMODES.AVBRANDOM, AVBFILEFLAGS.AVBREADONLY) != 0)
            {
                strErrorMessage = objApg.ERRORMESSAGE;
                objApg = null;
                throw new Exception("Error loading dealer information. " + strErrorMessage + " (" + strDmsDat + ")");
            }

            try
            {
                if (objApg.Encrypt("ASI") != 0)
                {
                    strErrorMessage = objApg.ERRORMESSAGE;
                    throw new Exception("Error loading dealer information. " + strErrorMessage + " (" + strDmsDat + ")");
                }

                if (objApg.Read(AVBREADWRITEFLAGS.NOADVANCE) != 0)
                {
                    strErrorMessage = objApg.ERRORMESSAGE;
                    throw new Exception("Error loading dealer information. " + strErrorMessage + " (" + strDmsDat + ")");
                }

                // ACNO comes from the field named SER; every value is trimmed.
                mAcno = objApg.FidGet("SER").Trim();
                mNm = objApg.FidGet("NM").Trim();
                mAd = objApg.FidGet("AD").Trim();
                mCs = objApg.FidGet("CS").Trim();
                mPh = objApg.FidGet("PH").Trim();
            }
            finally
            {
                // Runs after a failed Encrypt or Read too, so the file is closed on every path.
                objApg.Close();
                objApg = null;
            }
        }



    }
}

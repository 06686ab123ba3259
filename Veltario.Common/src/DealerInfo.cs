/*
 * Reads a dealer's account number, name, address, city line and phone from the first record of
 * ADM.DAT in a data folder, using a field definition file found through GetAdPath. Load clears the
 * fields, opens the file read-only, reads the record and closes the file.
 */
using System;

		
namespace Veltario.Common
{
	public class DealerInfo
	{
		
		private string mAcno;
		private string mNm;
		private string mAd;
		private string mCs;
		private string mPh;
		private string mDataPath;
		
		public string ACNO {
			get {
				return mAcno;
			}
		}
		
		public string NM {
			get {
				return mNm;
			}
		}
		
		public string AD {
			get {
				return mAd;
			}
		}
		
		public string CS {
			get {
				return mCs;
			}
		}
		
		public string PH {
			get {
				return mPh;
			}
		}
		
		public string DATAPATH {
			get {
				return mDataPath;
			}
		}
		
		/// <summary>
		/// Does not reset DATAPATH, so after a failed Load it still holds the last successful path.
		/// </summary>
		public void Clear()
		{
			mNm = "";
			mAd = "";
			mCs = "";
			mPh = "";
			mAcno = "";
		}
		
		public void Load(string DataPath)
		{
			this.Clear();
			ApgFile file = new ApgFile(); 
			string FilName = DataPath + "\\ADM.DAT";
			string FidName = ApgGeneral.GetAdPath(DataPath) + "\\FF\\ADM.FID";
			string ErrMsg;
			
			// An open failure throws before the try block, so Close is not reached for a file that
			// never opened.
			if (file.Open(FilName, FidName, "", 254,  AVBFILEMODES.AVBRANDOM,  AVBFILEFLAGS.AVBREADONLY) != 0) {
				ErrMsg = file.ERRORMESSAGE;
				file = null;
				throw new Exception("Error loading dealer information. " + ErrMsg);
			}
			
			try {
				if (file.Read(AVBREADWRITEFLAGS.NOADVANCE) != 0) {
					ErrMsg = file.ERRORMESSAGE;
					throw new Exception("Error loading dealer information. " + ErrMsg);
				}
				// Keeps the first six characters of SER, then trims; "001234XYZ" gives "001234". A
				// value shorter than six characters throws ArgumentOutOfRangeException.
				mAcno = file.FidGet("SER").Substring(0, 6).Trim();
				mNm = file.FidGet("NM").Trim();
				mAd = file.FidGet("AD").Trim();
				mCs = file.FidGet("CS").Trim();
				mPh = file.FidGet("PH").Trim();
				mDataPath = DataPath;
			} finally{
				file.Close();
				file = null;
			}
		}
	}
}

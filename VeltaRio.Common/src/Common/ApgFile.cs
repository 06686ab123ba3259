using System;
using System.Globalization;
using Microsoft.VisualBasic;

namespace VeltaRio.Common
{
    /// <summary>
    /// One DMS data file (.DAT) with its field layout (.FID), opened through avb32 (modAvb32) in a
    /// numbered file slot. Calls that return an int return 0 on success; on failure ERRORMESSAGE
    /// holds the error as "NN-NN text" ("20-27" means the file must be rebuilt, see Filemate).
    /// Field names are not case-sensitive and repetitions count from 0.
    /// </summary>
    public class ApgFile
    {

        #region  Private Member Variables 

        private int mFileNum;
        private string mFidFile = "";
        private string mDatFile = "";
        private int mFileMode;
        private string mErrorMessage = "";

        #endregion

        #region  Properties 

        /// <summary>
        /// avb32 file slot (0-254). Opening a slot that is in use closes the file held there.
        /// </summary>
        public int FILENUM
        {
            get { return mFileNum; }
            set { mFileNum = value; }
        }

        public string FIDFILE
        {
            get { return mFidFile; }
            set { mFidFile = value; }
        }

        public string DATFILE
        {
            get { return mDatFile; }
            set { mDatFile = value; }
        }

        /// <summary>
        /// Mode for the parameterless Open, a sum of AVBFILEMODES values.
        /// </summary>
        public int FILEMODE
        {
            get { return mFileMode; }
            set { mFileMode = value; }
        }

        public bool ISOPEN
        {
            get { return modAvb32.AVBisopen((short)mFileNum) != 0; }
        }

        /// <summary>
        /// Text of the last failed call, "" after a successful one.
        /// </summary>
        public string ERRORMESSAGE
        {
            get { return mErrorMessage; }
        }

        #endregion

        #region  Open / Close 

        /// <summary>
        /// Opens DATFILE with the layout FIDFILE in slot FILENUM, with FILEMODE and no flags.
        /// </summary>
        public int Open()
        {
            return Open(mDatFile, mFidFile, "", mFileNum, mFileMode, 0);
        }

        /// <summary>
        /// Opens an existing data file; a missing file gives 20-01.
        /// </summary>
        public int Open(string DatFile, string FidFile, string IdxFile, int FileNum, int Mode, int Flags)
        {
            SetFile(DatFile, FidFile, FileNum, Mode);
            string d = DatFile, f = FidFile, i = IdxFile;
            return Result(modAvb32.AVBopen(ref d, ref f, ref i, (short)FileNum, (short)Mode, (short)Flags));
        }

        /// <summary>
        /// Opens a data file, creating it empty when it is missing. DATFILE and FIDFILE are kept
        /// after a failure, so Filemate can rebuild the file.
        /// </summary>
        public int Openmake(string DatFile, string FidFile, string IdxFile, int FileNum, int Mode, int Flags)
        {
            SetFile(DatFile, FidFile, FileNum, Mode);
            string d = DatFile, f = FidFile, i = IdxFile;
            return Result(modAvb32.AVBopenmake(ref d, ref f, ref i, (short)FileNum, (short)Mode, (short)Flags));
        }

        public int Close()
        {
            Init();
            return Result(modAvb32.AVBclose((short)mFileNum));
        }

        /// <summary>
        /// Sets the key that decrypts the records read and encrypts the records written.
        /// </summary>
        public int Encrypt(string Key)
        {
            Init();
            string k = Key;
            return Result(modAvb32.AVBencrypt((short)mFileNum, ref k));
        }

        #endregion

        #region  Positioning / Reading 

        /// <summary>
        /// Reads the first record in physical order.
        /// </summary>
        public int FirstRecord()
        {
            return FirstRecord(0);
        }

        /// <summary>
        /// Reads the first record by index KeyNum (1 = prime key); 0 or less means physical order.
        /// </summary>
        public int FirstRecord(int KeyNum)
        {
            Init();
            return Result(modAvb32.AVBfirstrec((short)mFileNum, (short)KeyNum));
        }

        /// <summary>
        /// Positions on the record whose prime key equals Key.
        /// </summary>
        public int Posn(string Key)
        {
            return Posn(Key, 1, "", 0);
        }

        /// <summary>
        /// Positions on the prime key with AVBPOSNFLAGS.
        /// </summary>
        public int Posn(string Key, int Flags)
        {
            return Posn(Key, 1, "", Flags);
        }

        /// <summary>
        /// Positions on index KeyNum (1 = prime key). The next Read takes the record found, or the
        /// next one in key order when none matches (20-10 returned here).
        /// </summary>
        public int Posn(string Key, int KeyNum, string Thread, int Flags)
        {
            Init();
            string k = Key, t = Thread;
            return Result(modAvb32.AVBposn((short)mFileNum, ref k, (short)KeyNum, ref t, (short)Flags));
        }

        /// <summary>
        /// Reads the next record; 20-11 at the end of the file.
        /// </summary>
        public int Read()
        {
            return Read(0);
        }

        /// <summary>
        /// Reads with AVBREADWRITEFLAGS into the record buffer.
        /// </summary>
        public int Read(int Flags)
        {
            Init();
            return Result(modAvb32.AVBread((short)mFileNum, (short)Flags));
        }

        #endregion

        #region  Fields 

        public string FidGet(string FieldName)
        {
            return FidGet(FieldName, 0);
        }

        /// <summary>
        /// The raw fixed-width text of a field of the record buffer, or "" for an unknown field.
        /// </summary>
        public string FidGet(string FieldName, int Rep)
        {
            Init();
            return modAvb32.AVBfiditem(FieldName, (short)mFileNum, Rep);
        }

        /// <summary>
        /// The field as a number, 0 when it holds none.
        /// </summary>
        public int FidGetInt(string FieldName)
        {
            return (int)Conversion.Val(FidGet(FieldName).Trim());
        }

        /// <summary>
        /// A date kept in three fields (month, day, year of 2 or 4 digits; 78-99 = 19xx). Blank or
        /// invalid fields give 12/31/1977, the zero date.
        /// </summary>
        public DateTime FidGetDate(string MonthField, string DayField, string YearField, int Rep)
        {
            int m = (int)Conversion.Val(FidGet(MonthField, Rep).Trim());
            int d = (int)Conversion.Val(FidGet(DayField, Rep).Trim());
            int y = (int)Conversion.Val(FidGet(YearField, Rep).Trim());
            if (y < 100) y += y >= 78 ? 1900 : 2000;
            if (m < 1 || m > 12 || d < 1 || y < 1 || y > 9999 || d > DateTime.DaysInMonth(y, m))
                return new DateTime(1977, 12, 31);
            return new DateTime(y, m, d);
        }

        public void FidPut(string Value, string FieldName)
        {
            FidPut(Value, FieldName, 0);
        }

        /// <summary>
        /// Puts Value into a field of the record buffer, padded with spaces or cut to its width.
        /// </summary>
        public void FidPut(string Value, string FieldName, int Rep)
        {
            Init();
            string v = Value, f = FieldName;
            modAvb32.AVBfput(ref v, ref f, (short)mFileNum, Rep, 0);
        }

        /// <summary>
        /// Fills the record buffer with spaces.
        /// </summary>
        public int RClear()
        {
            Init();
            return Result(modAvb32.AVBrclear((short)mFileNum));
        }

        #endregion

        #region  Writing 

        /// <summary>
        /// Appends the record buffer as a new record.
        /// </summary>
        public int Write()
        {
            Init();
            return Result(modAvb32.AVBwrite((short)mFileNum, 0, 0));
        }

        /// <summary>
        /// Deletes the record last read.
        /// </summary>
        public int Delete()
        {
            Init();
            return Result(modAvb32.AVBwrite((short)mFileNum, 0, AVBREADWRITEFLAGS.aAPG_DELETE));
        }

        /// <summary>
        /// File maintenance (APGFILEMAINT) on DATFILE/FIDFILE; the file must not be open.
        /// </summary>
        public int Filemate(int Operation)
        {
            Init();
            string d = mDatFile, f = mFidFile, i = "", title = modAvb32.mWindowName, log = modAvb32.mLogFile;
            return Result(modAvb32.filemaint((short)Operation, ref d, ref f, ref i, ref title, 0, ref log));
        }

        #endregion

        #region  Dates 

        /// <summary>
        /// The packed date: days since 12/31/1977. Needs no open file.
        /// </summary>
        public int JDPack(DateTime Value, bool Flag)
        {
            Init();
            string d = Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            return modAvb32.AVBjdpack(ref d, (short)(Flag ? 1 : 0));
        }

        #endregion

        #region  Private Methods 

        private void SetFile(string DatFile, string FidFile, int FileNum, int Mode)
        {
            Init();
            mDatFile = DatFile;
            mFidFile = FidFile;
            mFileNum = FileNum;
            mFileMode = Mode;
        }

        /// <summary>
        /// Starts avb32 once per process (modAvb32.mAVB holds its handle).
        /// </summary>
        private static void Init()
        {
            if (modAvb32.mAVB == 0)
                modAvb32.mAVB = modAvb32.AVBinit(0);
        }

        private int Result(short ReturnCode)
        {
            if (ReturnCode == 0)
            {
                mErrorMessage = "";
                return 0;
            }
            int err = modAvb32.AVBerr((short)modAvb32.mAVB);
            if (err == 0) err = ReturnCode;
            mErrorMessage = (err / 100).ToString("00") + "-" + (err % 100).ToString("00") + " " + ErrorText(err);
            return ReturnCode;
        }

        /// <summary>
        /// Texts of the avb32 error numbers (NN*100+NN); they must match stubs/avb32/avb32.c.
        /// </summary>
        private static string ErrorText(int Err)
        {
            switch (Err)
            {
                case 2001: return "Data file not found";
                case 2002: return "Layout file (FID) not found";
                case 2003: return "Layout file (FID) is not valid";
                case 2004: return "File number out of range";
                case 2006: return "File not open";
                case 2010: return "Record not found";
                case 2011: return "End of file";
                case 2012: return "No current record";
                case 2013: return "Key number not in the layout";
                case 2014: return "Field not found";
                case 2020: return "File is read-only";
                case 2021: return "Data file read/write error";
                case 2027: return "Data file does not match its layout - rebuild required";
                case 2030: return "Unknown file maintenance operation";
                default: return "File error";
            }
        }

        #endregion

    }
}

/*
 * Reads and writes Windows INI files through the ANSI kernel32 profile functions. Each static
 * method takes the file name, and the matching instance method passes the FILE property instead,
 * so FILE must be set before the instance methods are used. Values are read into a space-filled
 * buffer of BUFFER_LENGTH characters, and only the count of characters the API returns is kept.
 * The typed and table readers build on ReadKey and ReadSection.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VeltaRio.Common
{
    public class IniFile
    {
        /// <summary>
        /// Every string is marshalled as VBByRefStr, a buffer the native call can write into that
        /// is copied back into the ref string.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetProfileIntA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetProfileInt([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpAppName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpKeyName, int nDefault);
        [DllImport("kernel32", EntryPoint = "GetProfileSectionA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetProfileSection([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpAppName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString, int nSize);
        [DllImport("kernel32", EntryPoint = "GetProfileStringA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpAppName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDefault, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString, int nSize);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileIntA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetPrivateProfileInt([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpKeyName, int nDefault, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileSectionA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetPrivateProfileSection([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpAppName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString, int nSize, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDefault, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString, int nSize, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileSectionA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int WritePrivateProfileSection([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpAppName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpString, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileStringA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int WritePrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpString, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);
        [DllImport("kernel32", EntryPoint = "WriteProfileSectionA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int WriteProfileSection([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpAppName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpString);

        [DllImport("kernel32", EntryPoint = "WriteProfileStringA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int WriteProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpszSection, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpszKeyName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpszString);

        /// <summary>
        /// INI file path, empty until FILE is set. Without a full path, the profile functions look
        /// for the file in the Windows directory.
        /// </summary>
        private string mFile;
        /// <summary>
        /// Limit, in characters, on a key value or a whole section read in one call; longer data is
        /// cut to fit.
        /// </summary>
        private const int BUFFER_LENGTH = 4096;

        public IniFile()
        {
            mFile = "";
        }

        public string FILE
        {
            get
            {
                return mFile;
            }
            set
            {
                mFile = value;
            }
        }

        public string ReadKey(string ApplicationName, string KeyName)
        {
            return ReadKey(mFile, ApplicationName, KeyName);
        }

        public int ReadKeyInt(string ApplicationName, string KeyName)
        {
            return ReadKeyInt(mFile, ApplicationName, KeyName);
        }
        public bool ReadKeyBoolean(string ApplicationName, string KeyName)
        {
            return ReadKeyBoolean(mFile, ApplicationName, KeyName);
        }

        public string ReadSection(string ApplicationName)
        {
            return ReadSection(mFile, ApplicationName);
        }

        /// <summary>
        /// The empty default makes a missing key or section return an empty string. The API returns
        /// the number of characters copied without the terminating null, so the substring drops
        /// that null and the unused padding.
        /// </summary>
        public static string ReadKey(string File, string ApplicationName, string KeyName)
        {
            int Retval;
            string sBuffer = "";
            sBuffer = sBuffer.PadRight(BUFFER_LENGTH, ' ');
            string s = "";
            Retval = GetPrivateProfileString(ref ApplicationName, ref KeyName, ref s, ref sBuffer, BUFFER_LENGTH, ref File);
            return sBuffer.Substring(0, Retval);
        }

        /// <summary>
        /// An empty or missing value reads as 0, so "42" gives 42. Text that is not a whole number
        /// makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        public static int ReadKeyInt(string File, string ApplicationName, string KeyName)
        {
            string r = ReadKey(File, ApplicationName, KeyName);
            if (r.Length == 0) r = "0";
            return Convert.ToInt32(r);
        }

        /// <summary>
        /// After upper-casing and dropping trailing spaces, Y, YES, 1 and TRUE give true. Anything
        /// else, including a missing key, gives false.
        /// </summary>
        public static bool ReadKeyBoolean(string File, string ApplicationName, string KeyName)
        {
            string r = ReadKey(File, ApplicationName, KeyName).ToUpper().TrimEnd();
            if (r == "Y" | r == "YES" | r == "1" | r == "TRUE") return true;
            return false;
        }

        /// <summary>
        /// Returns the section's key=value lines as one string, each line ended by a null
        /// character; an absent section gives an empty string.
        /// </summary>
        public static string ReadSection(string File, string ApplicationName)
        {
            int Retval;
            string sBuffer = "";
            sBuffer = sBuffer.PadRight(BUFFER_LENGTH);
            Retval = GetPrivateProfileSection(ref ApplicationName, ref sBuffer, BUFFER_LENGTH, ref File);
            return sBuffer.Substring(0, Retval);
        }

        /// <summary>
        /// Splits the section text at null characters. Each line that has an equals sign and does
        /// not start with # is split at the first equals sign, so A=1 and K=a=b give keys A and K
        /// with values 1 and a=b. Empty pieces have no equals sign and are skipped. A key seen
        /// twice makes Hashtable.Add throw an ArgumentException.
        /// </summary>
        public static Hashtable ReadSectionHashTable(string File, string ApplicationName)
        {
            Hashtable ht = new Hashtable();
            string[] sec_array;
            string str2parse = ReadSection(File, ApplicationName);
            sec_array = str2parse.Split('\0');
            int eqPos;
            string line;
            string[] keyvalue;
            foreach (var currentLine in sec_array)
            {
                line = currentLine;
                eqPos = line.IndexOf("=");
                if (eqPos > -1 && !line.StartsWith("#"))
                {
                    keyvalue = new string[2];
                    keyvalue[0] = line.Substring(0, eqPos);
                    keyvalue[1] = line.Substring(eqPos + 1);
                    ht.Add(keyvalue[0], keyvalue[1]);
                }
            }
            return ht;
        }

        public void WriteKey(string ApplicationName, string KeyName, string Value)
        {
            WriteKey(mFile, ApplicationName, KeyName, Value);
        }

        /// <summary>
        /// The API creates the section and key as needed and replaces an existing value; its return
        /// value is discarded.
        /// </summary>
        public static void WriteKey(string File, string ApplicationName, string KeyName, string Value)
        {
            WritePrivateProfileString(ref ApplicationName, ref KeyName, ref Value, ref File);
        }


    }
}

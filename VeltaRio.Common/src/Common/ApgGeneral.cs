/*
 * Static helpers that derive folder paths from a data folder, pass logging settings to the shared
 * modAvb32 module, name the running Windows version and read an assembly file's version.
 * GetTapePath builds on GetRootPath, and DealerInfo uses GetAdPath to find its field definition
 * file. The path helpers work only on strings and never touch the disk.
 */
using System;
using Microsoft.VisualBasic;
using Veltario.APG.Framework.APG;

namespace VeltaRio.Common
{
    public class ApgGeneral
    {
        /// <summary>
        /// Drops one trailing backslash. If the last folder is AD in any case, the path is kept;
        /// otherwise that folder is replaced by AD, so C:\APG\DATA\ becomes C:\APG\AD.
        /// </summary>
        public static string GetAdPath(string DataPath)
        {
            if (DataPath.Substring(DataPath.Length - 1, 1) == "\\") DataPath = DataPath.Substring(0, DataPath.Length - 1);
            int intPos = DataPath.LastIndexOf("\\");
            string strFolder = DataPath.Substring(intPos + 1);
            if (string.Compare(strFolder, "AD", true) == 0)
            {
                return DataPath;
            }
            else
            {
                return DataPath.Substring(0, intPos) + "\\AD";
            }
        }

        /// <summary>
        /// Returns the parent folder with a trailing backslash: C:\APG\DATA and C:\APG\DATA\ both
        /// give C:\APG\.
        /// </summary>
        public static string GetRootPath(string DataPath)
        {
            if (DataPath.Substring(DataPath.Length - 1, 1) == "\\") DataPath = DataPath.Substring(0, DataPath.Length - 1);
            int intPos = DataPath.LastIndexOf("\\");
            return DataPath.Substring(0, intPos) + "\\";
        }

        /// <summary>
        /// A trimmed tape path under two characters gives an empty string. A drive prefix is
        /// dropped. A path that then starts with a backslash goes under the data folder's parent,
        /// and anything else goes under the data folder. With C:\APG\DATA, D:\TAPE gives
        /// C:\APG\TAPE and TAPE gives C:\APG\DATA\TAPE.
        /// </summary>
        public static string GetTapePath(string DataPath, string TapePath)
        {
            TapePath = TapePath.Trim();
            if (TapePath.Length < 2) return "";
            if (TapePath.Length > 2 && TapePath.Substring(1, 2) == ":\\") TapePath = TapePath.Substring(2);
            if (TapePath.Substring(0, 1) == "\\")
            {
                return GetRootPath(DataPath) + TapePath.Substring(1, TapePath.Length - 1);
            }
            else
            {
                return DataPath + "\\" + TapePath;
            }
        }

        public static void SetLogLevel(APGLOGLEVEL LogLevel)
        {
            modAvb32.mLogLevel = LogLevel;
        }

        public static void SetLogFile(string LogFile)
        {
            // Stored trimmed and upper-cased, so " app.log" is kept as APP.LOG.
            modAvb32.mLogFile = LogFile.Trim().ToUpper();
        }

        public static string GetWindowsVersion()
        {
            System.OperatingSystem osInfo;
            string strOS = "{unknown}";
            osInfo = new System.OperatingSystem(
                System.Environment.OSVersion.Platform,
                System.Environment.OSVersion.Version);
            // Any platform and version pair not matched below, such as Windows NT 6.0 or later,
            // returns {unknown}; NT 5.1, for example, gives WINXP.
            switch (osInfo.Platform)
            {
                case System.PlatformID.Unix:
                    strOS = "UNIX";
                    break;
                case System.PlatformID.Win32NT:
                    switch (osInfo.Version.Major)
                    {
                        case 3:
                            strOS = "WINNT351";
                            break;
                        case 4:
                            strOS = "WINNT40";
                            break;
                        case 5:
                            switch (osInfo.Version.Minor)
                            {
                                case 0:
                                    strOS = "W2K";
                                    break;
                                case 1:
                                    strOS = "WINXP";
                                    break;
                                case 2:
                                    strOS = "W2K3";
                                    break;
                            }
                            break;
                    }
                    break;
                case System.PlatformID.Win32S:
                    strOS = "WIN32";
                    break;
                case System.PlatformID.Win32Windows:
                    // This branch keys on the minor number alone, so 4.10 gives WIN98.
                    switch (osInfo.Version.Minor)
                    {
                        case 0:
                            strOS = "WIN95";
                            break;
                        case 10:
                            strOS = "WIN98";
                            break;
                        case 90:
                            strOS = "WINME";
                            break;
                    }
                    break;
                case System.PlatformID.WinCE:
                    strOS = "WINCE";
                    break;
            }
            return strOS;
        }

        public static Version GetAssemblyVersion(string AssemblyFile)
        {
            return System.Reflection.AssemblyName.GetAssemblyName(AssemblyFile).Version;
        }

        public ApgGeneral()
        {

        }
    }
}

/*
 * Loads settings from an XML file beside the executing assembly the first time they are requested,
 * keeps them in a static field for the life of the process, and writes them back on request.
 * Settings triggers the load. SaveToFile writes only once something has been loaded.
 * ConnectionString builds its text from the loaded server name and an app setting.
 */
namespace SelraVan
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Reflection;

    internal class OWSConfigManager
    {
        private const string OWSFILE = "OWS.xml";
        // The login ({1}) is the app setting DatabaseLogin of SelraVan.exe.config.
        private const string CONNECTSTRING = "Data Source={0};Initial Catalog=GarbeTro;{1};Connection Timeout=15";

        private static OWSSettings _settings;
        /// <summary>
        /// Full path of the settings file in the assembly's directory, set once by the static
        /// constructor.
        /// </summary>
        private static string configFile;

        static OWSConfigManager()
        {
            configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            configFile = Path.Combine(configFile, OWSFILE);
        }

        internal static OWSSettings Settings
        {
            get
            {
                // ReadConfigFile loads only while _settings is null, so every read returns the
                // same instance and later changes to the file on disk are not seen.
                ReadConfigFile();

                return _settings;
            }
        }

        internal static bool SaveToFile()
        {
            // Nothing has been read, so there is nothing to write, and the file is left untouched.
            if (_settings == null)
            {
                return false;
            }
            // false overwrites the file instead of appending to it.
            using (StreamWriter sw = new StreamWriter(configFile, false))
            {
                XmlTextWriter xmlTW = new XmlTextWriter(sw);
                try
                {
                    xmlTW.Formatting = Formatting.Indented;
                    xmlTW.Indentation = 2;
                    _settings.WriteXml(xmlTW);
                    xmlTW.Flush();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error saving changes to GWM.xml config file : " + ex.Message);
                }
                finally
                {
                    xmlTW.Close();
                }
            }
            return true;
        }

        internal static string ConnectionString
        {
            get
            {
                // A missing or empty server name gives "" instead of a string with a blank Data
                // Source.
                if (Settings.ServerName == null || Settings.ServerName.Length == 0)
                {
                    return string.Empty;
                }
                else
                {
                    // For example, ServerName "SRV1" and DatabaseLogin "X" give "Data
                    // Source=SRV1;Initial Catalog=GarbeTro;X;Connection Timeout=15".
                    return string.Format(CONNECTSTRING, Settings.ServerName, System.Configuration.ConfigurationManager.AppSettings["DatabaseLogin"]);
                }
            }
        }

        private static void ReadConfigFile()
        {
            if (_settings == null)
            {
                // The object is created before the file check, so a missing file leaves the
                // default settings and no later read tries the file again.
                _settings = new OWSSettings();

                if (File.Exists(configFile))
                {
                    using (StreamReader sr = new StreamReader(configFile))
                    {
                        XmlTextReader xmlTR = new XmlTextReader(sr);
                        try
                        {
                            xmlTR.WhitespaceHandling = WhitespaceHandling.None;
                            // Skips the XML declaration so that ReadXml starts on the root
                            // element.
                            xmlTR.MoveToContent();
                            _settings.ReadXml(xmlTR);
                        }
                        finally
                        {
                            xmlTR.Close();
                        }
                    }
                }
            }
        }
    }
}

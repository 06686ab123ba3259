/*
 * Checks a remote version manifest and, when the installed program or the database schema differs
 * from it, downloads zip packages and applies them. Version_Info_Service is the background DoWork
 * handler. GetVersionData fills the static current-version fields, and UpdateOws replaces the
 * program files when the executable's file version differs. The database's stored date is then
 * read, and UpdateDb downloads and unzips the scripts for RunScripts. All state is static, so
 * GetVersionData must run before either update, and two runs at once would overwrite each other's
 * fields. Failures go to Insert_Exception when a connection works and otherwise to a local file;
 * some also set CacheManager fields and open a message dialog.
 */
using System.ComponentModel;

namespace SelraVan
{
    using System;
    using System.Xml;
    using System.Net;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using System.Configuration;
    using ICSharpCode.SharpZipLib.Zip;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Derives from BackgroundWorker, yet the work method is static with the DoWork signature, so
    /// it can be attached to any worker's DoWork event.
    /// </summary>
    internal class VersionInfo : BackgroundWorker
    {
        /// <summary>
        /// Drive prefix of the start folder: a start path of C:\Apps\Tool gives "C:". Every install
        /// path below starts with it.
        /// </summary>
        private static readonly string RootPath = Application.StartupPath.Substring(0, 2);
        /// <summary>
        /// Holds the extracted SQL scripts. The trailing backslash lets file names be appended
        /// directly, and RunScripts builds its names the same way.
        /// </summary>
        private static readonly string SqlDir = RootPath + @"\ASIP\Lanromex\GarbeTro\SQL\";

        /// <summary>
        /// A relative name, so the log lands in the process's current working directory.
        /// </summary>
        private const string LogFile = "OWSUpdateLog.txt";
        /// <summary>
        /// Schema date read from the database. It stays MinValue until a row is read, and
        /// RunScripts compares it with _currDbVer.
        /// </summary>
        private static DateTime _dbVer = DateTime.MinValue;

        /// <summary>
        /// These four fields are filled by GetVersionData from the manifest: the latest program
        /// version and package URL, and the latest database date and script package URL.
        /// </summary>
        private static string _currAppVer;
        private static string _currAppUrl;
        private static DateTime _currDbVer;
        private static string _currDbUrl;

        internal static void Version_Info_Service(object sender, DoWorkEventArgs args)
        {
            try
            {
                // Must run first, because both comparisons below and the download URLs depend on
                // the fields it fills. If it throws, for example on an unreachable manifest or a
                // bad date, the outer catch logs the error and no update runs.
                GetVersionData();

                if (FileVersionInfo.GetVersionInfo(RootPath + @"\ASIP\Lanromex\GarbeTro\GarbeTro.exe").FileVersion != _currAppVer)
                {
                    UpdateOws();
                }

                // The database stage needs the settings file at the fixed install path and a
                // configured server name; otherwise it is skipped.
                if (File.Exists(RootPath + @"\ASIP\Lanromex\GarbeTro\OWS.xml") && !string.IsNullOrEmpty(OWSConfigManager.Settings.ServerName))
                {
                    SqlConnection cnn = new SqlConnection(OWSConfigManager.ConnectionString);
                    // Opened outside the inner try, so a connection failure goes to the outer
                    // catch and only reaches the log file.
                    cnn.Open();
                    try
                    {
                        const string strSql = "IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.tables WHERE table_name = 'VersionData') EXECUTE Select_VersionData";
                        SqlCommand cmd = new SqlCommand(strSql, cnn);
                        SqlDataReader reader = cmd.ExecuteReader();
                        // With no VersionData table the batch returns no rows, HasRows is false,
                        // and the database is left untouched.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // Takes the first column of the first row as the schema date; a
                            // non-date value throws InvalidCastException into the catch below.
                            _dbVer = reader.GetDateTime(0);
                            // Exact DateTime equality with the time of day included; any
                            // difference starts UpdateDb.
                            if (_dbVer != _currDbVer)
                            {
                                UpdateDb();
                            }
                        }

                        reader.Close();
                    }
                    catch (Exception exc)
                    {
                        // Logging uses a new connection. If that connection cannot open, the
                        // exception escapes to the outer catch and goes to the log file instead.
                        SqlConnection exCnn = new SqlConnection(OWSConfigManager.ConnectionString);
                        exCnn.Open();
                        SqlCommand exCommand = new SqlCommand("EXECUTE Insert_Exception @ERROR_TYPE = @TYPE, @ERROR_MESSAGE = @MESSAGE, @ERROR_PROCESS_MESSAGE = @FULLMESSAGE, @ADDITIONAL_INFO = @ADDITIONALINFO", exCnn);

                        exCommand.Parameters.Add(DbHelper.CreateParameter("@TYPE", SqlDbType.Char, 500, exc.GetType().Name));
                        // Single quotes are removed from both message texts before they are
                        // stored.
                        exCommand.Parameters.Add(DbHelper.CreateParameter("@MESSAGE", SqlDbType.Char, 500, exc.Message.Replace("'", string.Empty)));
                        exCommand.Parameters.Add(DbHelper.CreateParameter("@FULLMESSAGE", SqlDbType.Text, 0, exc.ToString().Replace("'", string.Empty)));
                        // UPDATER marks failures from this check; RunScripts stores the script's
                        // file name in the same slot.
                        exCommand.Parameters.Add(DbHelper.CreateParameter("@ADDITIONALINFO", SqlDbType.VarChar, 500, "UPDATER"));

                        try
                        {
                            exCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            // If the database log fails, the failure falls back to the local log
                            // file.
                            WriteLog(ex.ToString());
                        }
                        finally
                        {
                            exCnn.Close();
                        }

                        // Only SqlException opens the dialog, and it sets Error_Flag rather than
                        // Warning_Flag; other exception types are only logged.
                        switch (exc.GetType().Name)
                        {
                            case "SqlException":
                                CacheManager.Error_Flag = true;
                                CacheManager.Error_Text = "Database update failed.  Call VeltaRio";
                                CacheManager.Error_Title = "Update Failed";

                                FrmMess frmMess = new FrmMess();
                                frmMess.ShowDialog();
                                break;
                        }

                        cnn.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                WriteLog(exc.ToString());
            }
        }

        /// <summary>
        /// Loads the manifest named by the AppVersionUrl setting and copies the entries for the
        /// current environment into the static fields.
        /// </summary>
        private static void GetVersionData()
        {
            XmlDocument xmlDoc = new XmlDocument();

            // Url to check version
            string versionUrl = ConfigurationManager.AppSettings["AppVersionUrl"];

            // XmlTextReader accepts a URL or a path. Because DTD processing is prohibited, a
            // manifest that contains a DOCTYPE fails to load and throws.
            XmlTextReader reader = new XmlTextReader(versionUrl);
            reader.DtdProcessing = DtdProcessing.Prohibit;
            xmlDoc.Load(reader);

            // Children other than AppName, VersionNum and URL are ignored, and a missing child
            // leaves its value empty.
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Application");
            if (nodeList.Count > 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    string appName = string.Empty;
                    string versionNum = string.Empty;
                    string url = string.Empty;

                    foreach (XmlNode nd in node)
                    {
                        switch (nd.LocalName)
                        {
                            case "AppName":
                                appName = nd.InnerText;
                                break;
                            case "VersionNum":
                                versionNum = nd.InnerText;
                                break;
                            case "URL":
                                url = nd.InnerText;
                                break;
                        }
                    }

                    bool betaEnvironment;
                    // A missing or unparsable BetaEnvironment setting counts as false, which
                    // selects the non-beta names.
                    if (!bool.TryParse(ConfigurationManager.AppSettings["BetaEnvironment"], out betaEnvironment))
                    {
                        betaEnvironment = false;
                    }

                    // Only the two names for the chosen environment are kept. A repeated name
                    // overwrites the earlier entry, and an absent name leaves its fields as they
                    // were.
                    if (betaEnvironment)
                    {
                        switch (appName)
                        {
                            case "OWS_Beta":
                                _currAppVer = versionNum;
                                _currAppUrl = url;
                                break;
                            case "OWS_DB_Beta":
                                // DateTime.Parse uses the current culture; a value it cannot read
                                // throws and ends the whole check in the caller's outer catch.
                                _currDbVer = DateTime.Parse(versionNum);
                                _currDbUrl = url;
                                break;
                        }
                    }
                    else
                    {
                        switch (appName)
                        {
                            case "OWS":
                                _currAppVer = versionNum;
                                _currAppUrl = url;
                                break;
                            case "OWS_DB":
                                _currDbVer = DateTime.Parse(versionNum);
                                _currDbUrl = url;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads the program package into the install folder, extracts it there and deletes the
        /// zip; failures become a warning dialog or a log entry.
        /// </summary>
        private static void UpdateOws()
        {
            try
            {
                if (_currAppUrl != string.Empty)
                {
                    // The file name is the text after the last '/': a/b/pkg.zip gives pkg.zip.
                    // With no '/', LastIndexOf gives -1 and the whole URL is used.
                    int pos = _currAppUrl.LastIndexOf('/');
                    string fileName = _currAppUrl.Substring(pos + 1);
                    string updateFileLoc = RootPath + @"\ASIP\Lanromex\GarbeTro\" + fileName;

                    // Update Exe
                    if (DownloadUpdate(_currAppUrl, updateFileLoc))
                    {
                        try
                        {
                            FastZip unzipAll = new FastZip();
                            // With no file filter, every entry in the package is extracted into
                            // the install folder.
                            unzipAll.ExtractZip(updateFileLoc, RootPath + @"\ASIP\Lanromex\GarbeTro\", null);
                        }
                        catch (Exception)
                        {
                            CacheManager.Warning_Flag = true;
                            CacheManager.Error_Text = "Updates could not be installed.";
                            CacheManager.Error_Title = "Update Failed";

                            FrmMess frmMess = new FrmMess();
                            frmMess.ShowDialog();
                        }
                        finally
                        {
                            // The zip is removed whether or not extraction succeeded.
                            File.Delete(updateFileLoc);
                        }
                    }
                }
                else
                {
                    WriteLog("App Version not current but no URL provided");
                }
            }
            catch (Exception exc)
            {
                WriteLog(exc.ToString());
            }
        }

        /// <summary>
        /// Returns true only when the file was written. An empty URL returns false without a
        /// message, while a download error sets the warning fields and shows the dialog first.
        /// </summary>
        private static bool DownloadUpdate(string updateUrl, string updateFileLoc)
        {
            WebClient webClient = new WebClient();
            try
            {
                if (updateUrl != string.Empty)
                    webClient.DownloadFile(updateUrl, updateFileLoc);
                else
                    return false;
            }
            catch (Exception)
            {
                CacheManager.Warning_Flag = true;
                CacheManager.Error_Text = "Updates could not be downloaded at this time.";
                CacheManager.Error_Title = "Download Failed";

                FrmMess frmMess = new FrmMess();
                frmMess.ShowDialog();

                return false;
            }
            return true;
        }

        /// <summary>
        /// Downloads the script package into a separate folder under the root drive. UnzipDbScripts
        /// extracts it into SqlDir and deletes it, and RunScripts then applies the scripts. Any
        /// exception here is written to the log file.
        /// </summary>
        private static void UpdateDb()
        {
            try
            {
                int pos = _currDbUrl.LastIndexOf('/');
                string fileName = _currDbUrl.Substring(pos + 1);
                string updateFileLoc = RootPath + @"\ASIP\VALRABEX\GWM\" + fileName;

                // Download .zip with sql scripts
                if (DownloadUpdate(_currDbUrl, updateFileLoc))
                {
                    if (UnzipDbScripts(updateFileLoc))
                    {
                        RunScripts();
                    }
                }
            }
            catch (Exception exc)
            {
                WriteLog(exc.ToString());
            }
        }

        private static bool UnzipDbScripts(string updateFileLoc)
        {
            try
            {
                // Unzip all - don't change working directory
                FastZip unzipAll = new FastZip();
                // Extracted scripts are added to those already in SqlDir, so the folder builds up
                // every script it has received.
                unzipAll.ExtractZip(updateFileLoc, SqlDir, null);
            }
            catch (Exception)
            {
                // On failure the warning dialog is shown, and returning false stops UpdateDb from
                // running scripts.
                CacheManager.Warning_Flag = true;
                CacheManager.Error_Text = "Sql updates could not be installed.";
                CacheManager.Error_Title = "Update Failed";

                FrmMess frmMess = new FrmMess();
                frmMess.ShowDialog();
                return false;
            }
            finally
            {
                File.Delete(updateFileLoc);
            }
            return true;
        }

        /// <summary>
        /// Applies, oldest first, every script named after the current database date. Each script
        /// runs in its own transaction, and the method stops at the first one that fails.
        /// </summary>
        private static void RunScripts()
        {
            // Checked again here even though UpdateDb is only reached after a mismatch; equal
            // dates run nothing.
            if (_dbVer != _currDbVer)
            {
                try
                {
                    if (!Directory.Exists(SqlDir))
                    {
                        // A folder created here is empty, so this pass runs nothing.
                        Directory.CreateDirectory(SqlDir);
                    }
                    else
                    {
                        string[] arrFiles = Directory.GetFiles(SqlDir);
                        // Mono joins folder and name with '/'; name the files as SqlDir + file name, as Windows does
                        arrFiles = Array.ConvertAll(arrFiles, file => SqlDir + Path.GetFileName(file));
                        // Names of the form yyyy-MM-dd.txt sort in date order because every part
                        // is zero-padded.
                        Array.Sort(arrFiles);
                        // BinarySearch depends on the sort above; it looks for the script named
                        // after the current database date.
                        int index = Array.BinarySearch(arrFiles, SqlDir + _dbVer.ToString("yyyy-MM-dd") + ".txt");
                        if (index < 0)
                        {
                            // Worked example with A.txt, B.txt and C.txt sorted. If the target is
                            // found at index 1, the loop runs only C.txt. If the target would sit
                            // between A and B, BinarySearch returns ~1, index becomes 0, and B.txt
                            // and C.txt run. If the target sorts before all of them, index becomes
                            // -1 and every file runs.
                            index = ~index - 1;
                        }

                        // i sits one before the next script to run, so the loop covers
                        // arrFiles[index + 1] through the last entry.
                        for (int i = index; i + 1 <= arrFiles.Length - 1; i++)
                        {
                            if (arrFiles[i + 1] != SqlDir + "CreateOWSDB.txt") // Make sure we never run the createdb script
                            {
                                StreamReader strmFile = File.OpenText(arrFiles[i + 1]);
                                string fileName = arrFiles[i + 1];
                                string sqlScript = strmFile.ReadToEnd();
                                // Each script gets its own connection and transaction, so scripts
                                // that already ran stay committed if a later one fails.
                                SqlConnection dbCnn = new SqlConnection(OWSConfigManager.ConnectionString);
                                dbCnn.Open();
                                SqlTransaction transaction = dbCnn.BeginTransaction();
                                SqlCommand cmd = new SqlCommand(sqlScript, dbCnn);
                                cmd.Transaction = transaction;

                                try
                                {
                                    cmd.ExecuteNonQuery();
                                    transaction.Commit();
                                }
                                catch (Exception exc)
                                {
                                    transaction.Rollback();
                                    SqlConnection exCnn = new SqlConnection(OWSConfigManager.ConnectionString);
                                    exCnn.Open();
                                    SqlCommand exCommand = new SqlCommand("EXECUTE Insert_Exception @ERROR_TYPE = @TYPE, @ERROR_MESSAGE = @MESSAGE, @ERROR_PROCESS_MESSAGE = @FULLMESSAGE, @ADDITIONAL_INFO = @ADDITIONALINFO", exCnn);

                                    exCommand.Parameters.Add(DbHelper.CreateParameter("@TYPE", SqlDbType.Char, 500, exc.GetType().Name));
                                    exCommand.Parameters.Add(DbHelper.CreateParameter("@MESSAGE", SqlDbType.Char, 500, exc.Message.Replace("'", string.Empty)));
                                    exCommand.Parameters.Add(DbHelper.CreateParameter("@FULLMESSAGE", SqlDbType.Text, 0, exc.ToString().Replace("'", string.Empty)));
                                    // Records the failing script's path, so the log shows which
                                    // file failed.
                                    exCommand.Parameters.Add(DbHelper.CreateParameter("@ADDITIONALINFO", SqlDbType.VarChar, 500, fileName));

                                    try
                                    {
                                        exCommand.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        WriteLog(ex.ToString());
                                    }
                                    finally
                                    {
                                        exCnn.Close();
                                    }

                                    switch (exc.GetType().Name)
                                    {
                                        case "SqlException":
                                            CacheManager.Error_Flag = true;
                                            CacheManager.Error_Text = "Database update failed.  Call VeltaRio";
                                            CacheManager.Error_Title = "Update Failed";

                                            FrmMess frmMess = new FrmMess();
                                            frmMess.ShowDialog();
                                            break;
                                    }

                                    dbCnn.Close();
                                    // Returning here keeps later scripts from running on top of a
                                    // failed one.
                                    return;
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Catches failures outside a script's execution, such as listing or reading
                    // files or opening a connection, and logs them under UPDATER with no dialog.
                    // If this logging connection cannot open, the exception reaches UpdateDb's
                    // catch and goes to the log file.
                    SqlConnection exCnn = new SqlConnection(OWSConfigManager.ConnectionString);
                    exCnn.Open();
                    SqlCommand exCommand = new SqlCommand("EXECUTE Insert_Exception @ERROR_TYPE = @TYPE, @ERROR_MESSAGE = @MESSAGE, @ERROR_PROCESS_MESSAGE = @FULLMESSAGE, @ADDITIONAL_INFO = @ADDITIONALINFO", exCnn);

                    exCommand.Parameters.Add(DbHelper.CreateParameter("@TYPE", SqlDbType.Char, 500, exc.GetType().Name));
                    exCommand.Parameters.Add(DbHelper.CreateParameter("@MESSAGE", SqlDbType.Char, 500, exc.Message.Replace("'", string.Empty)));
                    exCommand.Parameters.Add(DbHelper.CreateParameter("@FULLMESSAGE", SqlDbType.Text, 0, exc.ToString().Replace("'", string.Empty)));
                    exCommand.Parameters.Add(DbHelper.CreateParameter("@ADDITIONALINFO", SqlDbType.VarChar, 500, "UPDATER"));

                    try
                    {
                        exCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        WriteLog(ex.ToString());
                    }
                    finally
                    {
                        exCnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the file for appending on every call and writes the current local time on its own
        /// line before the message.
        /// </summary>
        private static void WriteLog(string message)
        {
            TextWriter log = new StreamWriter(LogFile, true);
            log.WriteLine(DateTime.Now);
            log.WriteLine(message);
            log.Close();
        }

    }
}

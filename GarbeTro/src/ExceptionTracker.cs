/*
 * Gathers the recorded BOD errors and exceptions into XML files beside the executable, adds the
 * input and output web trace files when they exist, zips them under the account number and the
 * current time, uploads the zip by FTP and then deletes the local files. SendExceptionsToASI
 * drives these steps, and it starts only once Get_ACCT_Num returns an account number. Every
 * collected path goes into one list that the outer finally deletes, so the files are removed even
 * when zipping or the upload fails. Any exception raised on the way goes to
 * Common.ModComm.HandleException under the ErrorTracking tag.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace GarbeTro
{
	///-------------------------------------------------------------------------------------------
	/// <summary>
	/// Process exceptions and bod errors.
	/// </summary>
	///-------------------------------------------------------------------------------------------
	internal class ExceptionTracker
	{
		#region Constants

		private const string DAT_DMS = "ADM.DAT";
		private const string ERRTRACKING = "ErrorTracking";
		private const string ERR_FINDACCOUNTNUMBER = "Error finding account number";
		private const string ERR_FINDDATADIRECTORY = "Failed to find account number in data directory";

		private const string DIRECTORY_COMM = "Comm";
		private const string TRACEFILE_INPUT = "InputTrace.webinfo";
		private const string TRACEFILE_OUTPUT = "OutputTrace.webinfo";

		private const string FILE_BODERRORS = "BODErrors.xml";
		private const string FILE_EXCEPTIONS = "Exceptions.xml";
		/// <summary>
		/// CreateZipFile fills {0} with the account number and {1} with the time in MMddyyyyhhmmss
		/// form, so account 1234 gives a name like 1234_&lt;timestamp&gt;.zip.
		/// </summary>
		private const string FILE_ZIP = "{0}_{1}.zip";

		private const string XML_BODERRORLIST = "BODErrorList";
		private const string XML_BODERROR = "BODError";
		private const string XML_EXCEPTIONLIST = "ExceptionList";
		private const string XML_EXCEPTION = "Exception";

		private const string KEY_ZIP = "<ZIP_LICENSE_KEY>";
		private const string FTP_SERVER = "ftp.support-upload.example";
		private const string FTP_USERNAME = "<FTP_USERNAME>";
		private const string FTP_PASSWORD = "<FTP_PASSWORD>";

		#endregion //Constants

		#region Exceptionsa and Bod Errors
		internal static void SendExceptionsToASI()
		{
			string sAccountNumber = Get_ACCT_Num();
			// A null account number stops the method here, before any file is written or sent.
			if (sAccountNumber == null)
			{
				FormManager.ShowErrorDialog(ERR_FINDACCOUNTNUMBER, ERR_FINDDATADIRECTORY, null);
				return;
			}

			string sCurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);

			// The list is declared outside the try so that the finally can delete whatever was
			// added before a failure.
			StringCollection fileList = new StringCollection();
			try
			{
				// Each candidate needs a non-empty path that exists. The BOD error file is written
				// even when there are no errors, as a bare list element, so it is normally
				// included.
				string sFileName = CreateBodErrorsFile(sCurrentDirectory);
				if ((sFileName.Length > 0) && (File.Exists(sFileName)))
				{
					fileList.Add(sFileName);
				}

				sFileName = CreateExceptionsFile(sCurrentDirectory);
				if ((sFileName.Length > 0) && (File.Exists(sFileName)))
				{
					fileList.Add(sFileName);
				}

				// The trace files are not created here. They are added only if they already exist
				// beside the executable.
				sFileName = GetWebTraceFilePath(sCurrentDirectory, TRACEFILE_INPUT);
				if ((sFileName.Length > 0) && (File.Exists(sFileName)))
				{
					fileList.Add(sFileName);
				}

				sFileName = GetWebTraceFilePath(sCurrentDirectory, TRACEFILE_OUTPUT);
				if ((sFileName.Length > 0) && (File.Exists(sFileName)))
				{
					fileList.Add(sFileName);
				}

				if (fileList.Count > 0)
				{
					string sZipFile = CreateZipFile(sAccountNumber, sCurrentDirectory, fileList);
					if ((sZipFile.Length > 0) && (File.Exists(sZipFile)))
					{
						try
						{
							SendFileFTP(sZipFile);
						}
						finally
						{
							// The zip is deleted whether or not SendFileFTP throws. An upload
							// error then goes on to the outer catch.
							if ((sZipFile.Length > 0) && (File.Exists(sZipFile)))
							{
								File.Delete(sZipFile);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Common.ModComm.HandleException(ex, ERRTRACKING);
			}
			finally
			{
				// Every listed file is deleted, including the web trace files. Those traces are
				// therefore gone from disk after each run, even if the upload failed.
				DeleteLocalFiles(fileList);
			}
		}
		#endregion //Exceptionsa and Bod Errors

		#region Create Dat Files

		private static string CreateBodErrorsFile(string currentDirectory)
		{
			string sFileName = Path.Combine(currentDirectory, FILE_BODERRORS);
			// A file left by an earlier run is replaced, not appended to.
			if (File.Exists(sFileName))
			{
				File.Delete(sFileName);
			}

			Dictionary<int, BODError> bodErrorList = ErrorTrackingManager.FindAllBodErrors();
			using (StreamWriter stream = new StreamWriter(sFileName))
			{
				using (XmlTextWriter writer = new XmlTextWriter(stream))
				{
					writer.Indentation = 2;
					writer.Formatting = Formatting.Indented;

					writer.WriteStartElement(XML_BODERRORLIST);
					// Each error becomes one BODError element whose attributes are written by
					// BODError.WriteXml. The dictionary keys are not written.
					foreach (BODError bodError in bodErrorList.Values)
					{
						writer.WriteStartElement(XML_BODERROR);
						bodError.WriteXml(writer);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					writer.Flush();
				}
			}

			return sFileName;
		}
		
		private static string CreateExceptionsFile(string currentDirectory)
		{
			string sFileName = Path.Combine(currentDirectory, FILE_EXCEPTIONS);
			if (File.Exists(sFileName))
			{
				File.Delete(sFileName);
			}

			var exceptionList = ErrorTrackingManager.FindAllExceptions();
			using (StreamWriter stream = new StreamWriter(sFileName))
			{
				using (XmlTextWriter writer = new XmlTextWriter(stream))
				{
					writer.Indentation = 2;
					writer.Formatting = Formatting.Indented;

					writer.WriteStartElement(XML_EXCEPTIONLIST);
					// Each exception becomes one Exception element whose attributes come from
					// GmException.WriteXml, as with the BOD error file.
					foreach (GmException exception in exceptionList.Values)
					{
						writer.WriteStartElement(XML_EXCEPTION);
						exception.WriteXml(writer);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					writer.Flush();
				}
			}

			return sFileName;
		}

		private static string GetWebTraceFilePath(string currentDirectory, string traceFileName)
		{
			return Path.Combine(currentDirectory, traceFileName);
		}

		private static string CreateZipFile(string accountNumber, string currentDirectory, StringCollection fileList)
		{
			// An empty list returns an empty string, which the caller's Length check reads as no
			// zip.
			string sZipFile = string.Empty;
			if (fileList.Count > 0)
			{
				sZipFile = Path.Combine(currentDirectory, string.Format(FILE_ZIP, accountNumber, DateTime.Now.ToString("MMddyyyyhhmmss")));
				if (File.Exists(sZipFile))
				{
					File.Delete(sZipFile);
				}

				// The paths are turned into FileInfo objects in list order for ZipHelper.ZipFiles.
				FileInfo[] fileInfo = new FileInfo[fileList.Count];
				for (int i = 0; i <= fileList.Count - 1; i++)
				{
					fileInfo[i] = new FileInfo(fileList[i]);
				}
				
				VeltaRio.Utilities.ZipHelper.ZipHelper zip = new VeltaRio.Utilities.ZipHelper.ZipHelper();
				zip.ZipFiles(sZipFile, fileInfo, false, true);
			}

			return sZipFile;
		}

		private static void DeleteLocalFiles(StringCollection fileList)
		{
			for (int i = 0; i <= fileList.Count - 1; i++)
			{
				if ((fileList[i].Length > 0) && (File.Exists(fileList[i])))
				{
					File.Delete(fileList[i]);
				}
			}
		}

		private static void SendFileFTP(string zipFile)
		{
			// Nothing is sent unless the zip exists, so no connection is opened for a missing
			// file.
			if ((zipFile.Length > 0) && (File.Exists(zipFile)))
			{
				AsiFTP.AsiFtpClient ftpClient = new AsiFTP.AsiFtpClient();
				try
				{
					ftpClient.Server = FTP_SERVER;
					// An FtpServer setting sends the upload to that server instead.
					if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["FtpServer"]))
						ftpClient.Server = System.Configuration.ConfigurationManager.AppSettings["FtpServer"];
					ftpClient.Username = FTP_USERNAME;
					ftpClient.Password = FTP_PASSWORD;
					ftpClient.Timeout = 180;
					ftpClient.Login();
					ftpClient.Upload(zipFile);
				}
				finally
				{
					// Close runs even when Login or Upload throws, and the exception then reaches
					// the caller.
					ftpClient.Close();
					ftpClient = null;
				}
			}
		}

		private static string Get_ACCT_Num()
		{
			string sAccountNumber = null;

			// The account number is read by a GarbeTro.Worker created in a temporary AppDomain.
			// That domain is unloaded once the string has come back, so any assemblies it loaded
			// go with it.
			AppDomain tempDomain = AppDomain.CreateDomain("Read DMS Files");
			Worker oWorker = (Worker)tempDomain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, "GarbeTro.Worker");
			sAccountNumber = oWorker.AccountNumber();
			AppDomain.Unload(tempDomain);

			return sAccountNumber;
		}
		#endregion //Create Dat Files
	}
}

/*
 * Moves repair-order and staff data from the DMS's flat data files into a SQL Server database, and
 * writes the opening of outgoing XML messages. Worker first reads the data folder from a
 * configuration file on the startup drive and derives the AD folder from it (SetWorkingFolders).
 * Most of its methods call that step before opening files, and the resulting static folder strings
 * are shared by every instance and handed to the DMSIGM and record-writer helpers. Repair orders
 * go from the DMS list, through a SQL existence check, into SQL via DMSIGM; advisor and technician
 * records go from three DMS files into a stored procedure. XmlFileNames supplies relative paths
 * for exchange files, and XmlHelper opens a message's root element and leaves it open for the
 * caller.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using VeltaRio.Common;

namespace GarbeTro
{
	#region -- Xml FileNames
	
	/// <summary>
	/// Holds fixed relative paths for the XML exchange files. All of them sit under XML/ relative
	/// to the process's current directory, so VerifyXmlDirectory must create that folder before any
	/// of these files is written.
	/// </summary>
	internal class XmlFileNames
	{
		const string XMLDIR = @"XML/";
		
		internal const string ProcessRepairOrder = XMLDIR + @"ProcessRepairOrder.xml";
		internal const string AcknowledgeRepairOrder = XMLDIR + @"AcknowledgeRepairOrder.xml";
		internal const string GetStandardCodes = XMLDIR + @"GetStandardCodes.xml";
		internal const string ReceivedStandardCodes = XMLDIR + @"ReceivedStandardCodes.xml";
		internal const string GetStatus = XMLDIR + @"GetStatus.xml";
		internal const string ReceivedStatus = XMLDIR + @"ReceivedStatus.xml";
		internal const string GetReconciliation = XMLDIR + @"GetReconciliation.xml";
		internal const string ReceivedReconciliation = XMLDIR + @"ReceivedReconciliation.xml";

        /// <summary>
        /// Creates XML/ under the current working directory when it is absent;
        /// Directory.CreateDirectory also returns without error if the folder already exists.
        /// </summary>
        internal static void VerifyXmlDirectory()
        {
            // make sure processing directory exists
            if (!System.IO.Directory.Exists(XMLDIR))
            {
                System.IO.Directory.CreateDirectory(XMLDIR);
            }
        }
	}
    #endregion

	#region -- Worker Module
	/// <summary>
	/// Deriving from MarshalByRefObject lets a caller in another application domain use an instance
	/// through a proxy. All data lives in static fields, so every instance sees the same folders,
	/// tables and DMS helper.
	/// </summary>
	internal class Worker : MarshalByRefObject
	{
		/// <summary>
		/// _mstrData holds the DMS data folder and _mstrAd the folder derived from it; both stay
		/// empty until SetWorkingFolders runs.
		/// </summary>
		private static string _mstrData = "";
		private static string _mstrAd = "";
		private static readonly DataTable Advisors = new DataTable();
		private static readonly DataTable Techs = new DataTable();
		private static DataTable _mdtlaborrates = new DataTable();
		/// <summary>
		/// One DMSIGM instance serves every method; most callers pair OpenData with CloseData
		/// around their own use of it.
		/// </summary>
		private static readonly GarbeTro.DMS.DMSIGM Dmsigm = new GarbeTro.DMS.DMSIGM();
		private static DMS.clsWriteRecToDMS _oWriteRecs = new DMS.clsWriteRecToDMS();

		private const bool RoExists = false;

		#region  -  Client Properties  -
		public string DataFolder
		{
			get { return _mstrData; }
		}

		public string AdFolder
		{
			get { return _mstrAd; }
		}

		public DataTable AdvisorInfo
		{
			get { return Advisors; }
		}

		public DataTable TechInfo
		{
			get { return Techs; }
		}

		public DataTable LaborRates
		{
			get { return _mdtlaborrates; }
		}

		/// <summary>
		/// Reports the RoExists constant, so this is always false.
		/// </summary>
		public bool RO_EXISTS
		{
			get { return RoExists; }
		}

		internal static DMS.DMSIGM DMSIGM
		{
			get { return Dmsigm; }
		}
		
		#endregion
		
		#region  -  Public Methods  -

		/// <summary>
		/// Reads the DATPAT field of the first record of ppip.inf in the asip folder on the startup
		/// drive, then builds the AD folder by dropping the last path pieces. Example: DATPAT
		/// C:\A\B\DATA\ splits into C:, A, B, DATA and an empty piece (five in all), so the loop
		/// keeps pieces 0 to 2 and gives C:\A\B\. Without the trailing backslash there are four
		/// pieces and only C:\A\ is kept.
		/// </summary>
		public void SetWorkingFolders()
		{
			ApgFile oApg = new ApgFile();

			try
			{
                oApg.FILENUM = 0;
                // Substring(0, 2) keeps the drive letter and colon of the startup path, so the
                // file is looked for at that drive's root.
                oApg.FIDFILE = System.Windows.Forms.Application.StartupPath.Substring(0, 2) + "\\asip\\ppip.fid";
                oApg.DATFILE = System.Windows.Forms.Application.StartupPath.Substring(0, 2) + "\\asip\\ppip.inf";
				oApg.FILEMODE = AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD;


				oApg.Open();
				oApg.FirstRecord();
				_mstrData = oApg.FidGet("DATPAT", 0).Trim();
				
				char[] pathSeparators = new char[] { '\\' };
				string[] patharr = _mstrData.Split(pathSeparators);
				_mstrAd = "";
			    // With fewer than three pieces, Length - 3 is negative, the loop does not run and
			    // _mstrAd stays empty.
			    for (ushort counter = 0; counter <= patharr.Length - 3; counter++)
				{
					_mstrAd += patharr[counter] + @"\";
				}
			}
			finally 
			{ 
				// Close runs even when Open or FidGet throws; the exception still reaches the
				// caller.
				oApg.Close();
				oApg = null;
			}           
		}

		/// <summary>
		/// Public wrappers over the private readers; each call rereads the folders and the file.
		/// </summary>
		public string AccountNumber()
		{
			return GetAccountNumber();
		}

		public string DealerState()
		{
			return GetDealerState();
		}
		
		/// <summary>
		/// Copies into SQL each DMS repair order that SQL lacks and whose DL_Status is not D. A
		/// failed move is logged and handled without rethrowing, so one bad order does not stop the
		/// rest. An error while listing is handled by the outer catch and ends the run.
		/// </summary>
		public void LoadNewRosFromDms()
		{
			try
			{
				SetWorkingFolders();
				// The folders just set feed OpenData. The data is closed before the loop so that
				// each move can reopen it on its own.
				DMSIGM.OpenData(_mstrData, _mstrAd);
				DataTable dmsRos = DMSIGM.GetRoListFromDMS();
				DMSIGM.CloseData();
                
                for (int x = 0; x < dmsRos.Rows.Count; x++)
                {
                    // A repair order is copied only when no SQL row matches its number, open date
                    // and BAC. RoExistsInSql also returns false when the lookup itself fails, so a
                    // database error makes the order look new.
                    if (!RoExistsInSql(dmsRos.Rows[x]["RO_Num"].ToString(), dmsRos.Rows[x]["Open_Date"].ToString(), DMS.DMSIGM.ROBAC()))
                    {
                        // Rows with status D are skipped and are never copied.
                        if (dmsRos.Rows[x]["DL_Status"].ToString() != "D")
                        {
                        try
                        {
                            DMSIGM.OpenData(_mstrData, _mstrAd);
                            DMSIGM.MoveRoFromDmstoMSSQL(dmsRos.Rows[x]["RO_Num"].ToString());
                            DMSIGM.CloseData();
                        }
                        catch (Exception exc)
                        {
                            WriteErrorLog(dmsRos.Rows[x]["RO_Num"].ToString(), dmsRos.Rows[x]["Open_Date"].ToString(), DMS.DMSIGM.ROBAC(), exc);
                            GarbeTro.Common.ModComm.HandleException(exc, dmsRos.Rows[x]["RO_Num"].ToString() + " " + dmsRos.Rows[x]["Open_Date"].ToString(), false);
                        }
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				GarbeTro.Common.ModComm.HandleException(ex, "");
			}
		}

        /// <summary>
        /// Appends one block per failure to ROLoadErrors.txt in the current working directory. The
        /// block holds a timestamp line, then the BAC and the RO number each padded to 15 columns
        /// followed by the open date, then the exception message and a blank line; WriteLine adds
        /// one more line break. Example: BAC 12345 and RO 987 give 12345 plus ten spaces, then 987
        /// plus twelve spaces, then the date. Failures while logging are handled, not rethrown.
        /// </summary>
        private void WriteErrorLog(string roNum, string openDate, string bac, Exception errorMess)
        {
            try
            {
                TextWriter writer = new StreamWriter("ROLoadErrors.txt", true);
                StringBuilder theText = new StringBuilder();
                theText.AppendLine(DateTime.Now.ToString());
                theText.Append(bac.PadRight(15));
                theText.Append(roNum.PadRight(15));
                theText.AppendLine(openDate);
                theText.AppendLine(errorMess.Message);
                theText.AppendLine(string.Empty);
                writer.WriteLine(theText.ToString());
                writer.Close();
            }
            catch (Exception ex) { GarbeTro.Common.ModComm.HandleException(ex, "LoadErrorReport", false); }
        }
		
		#endregion
		
		#region  -  Private Methods  -
		
		/// <summary>
		/// Returns the first six characters of the SER field, trimmed, from the first record of
		/// adm.dat in the data folder, using the layout in adm.fid under the AD folder. Substring
		/// throws when SER is shorter than six characters, and that exception reaches the caller
		/// after the finally block closes the file.
		/// </summary>
		private string GetAccountNumber()
		{
			string accountNumber = null;
			VeltaRio.Common.ApgFile oApg = new VeltaRio.Common.ApgFile();
							
			try 
			{
				SetWorkingFolders ();	
				oApg.FILENUM = 1;
				oApg.FIDFILE = _mstrAd + @"AD\FF\adm.fid";
				oApg.DATFILE = _mstrData + @"adm.dat";
				oApg.FILEMODE = VeltaRio.Common.AVBFILEMODES.aAPGLOCKNONE + VeltaRio.Common.AVBFILEMODES.aAPGLOCKREAD;
				oApg.Open();
				oApg.FirstRecord(-1);
				accountNumber = oApg.FidGet("SER", 0).Substring(0,6).Trim();
			}
			finally 
			{
				oApg.Close();
				oApg = null;
			}
			
			return accountNumber;
		}
		
		/// <summary>
		/// Takes the text after the first comma of the cs field and returns its first two
		/// characters. Example: TOWN, ST 12345 splits into TOWN and " ST 12345", which trims to ST
		/// 12345 and yields ST. A value with no comma, or whose second piece trims to two
		/// characters or fewer, leaves the result null.
		/// </summary>
		private string GetDealerState()
		{
			string dealerState = null;
			VeltaRio.Common.ApgFile oApg = new VeltaRio.Common.ApgFile();
							
			try 
			{
				SetWorkingFolders ();	
				oApg.FILENUM = 1;
				oApg.FIDFILE = _mstrAd + @"AD\FF\adm.fid";
				oApg.DATFILE = _mstrData + @"adm.dat";
				oApg.FILEMODE = VeltaRio.Common.AVBFILEMODES.aAPGLOCKNONE + VeltaRio.Common.AVBFILEMODES.aAPGLOCKREAD;
				oApg.Open();
				oApg.FirstRecord(-1);
				string address = oApg.FidGet("cs", 0).Trim();

				string[] arr = address.Split(',');
				if (arr.Length > 1 && arr[1].Trim().Length > 2)
				{
					dealerState = arr[1].Trim().Substring(0,2);
				}
			}
			finally 
			{
				oApg.Close();
				oApg = null;
			}
			
			return dealerState;
		}
		
		/// <summary>
		/// Reports whether at least one RO row matches all three values. openDate is sent as a
		/// VarChar(25) text parameter rather than as a date, and the BAC and RO number are sent as
		/// VarChar(11).
		/// </summary>
		private bool RoExistsInSql(string roNum, string openDate, string bac)
		{
            using (SqlConnection connection = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("SELECT * FROM RO WHERE RONum = @RONUM AND OpenDate = @OPENDATE AND BAC = @BAC", connection);
                    command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, bac));
                    command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 11, roNum));
                    command.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, openDate));
                    SqlDataReader rs = command.ExecuteReader();
                    try
                    {
                        // HasRows is read before either finally block runs; the value returned is
                        // kept while the reader and the connection close.
                        return rs.HasRows;
                    }
                    catch (Exception ex) { GarbeTro.Common.ModComm.HandleException(ex, roNum + " " + openDate + " " + bac); }
                    finally
                    {
                        rs.Close();
                    }
                }
                catch (Exception ex) { GarbeTro.Common.ModComm.HandleException(ex, roNum + " " + openDate + " " + bac); }
                finally
                {
                    connection.Close();
                }
            }
			return false;
		}
		
		#endregion

		#region   Advisor / Tech Info 
		
		/// <summary>
		/// Loads advisors and then technicians from the DMS files into SQL through
		/// Insert_Advisor_Tech_Info, tagging each with type A or T and the BAC from settings.
		/// ASEMPIDN.DAT is preferred over ASEMPID.DAT, and the open employee-ID file is passed to
		/// the lookup helpers, which reposition it for each record. A failure to open any file
		/// throws before SQL is touched. Each pass has its own connection and catch, so an advisor
		/// failure does not stop the technician pass.
		/// </summary>
		internal void Fill_AdvisorTechInfo()
		{
			ApgFile _ApgASTEK = new ApgFile();
			ApgFile _ApgASADV = new ApgFile();
			ApgFile _ApgASEMPID = new ApgFile();
			SetWorkingFolders();
			
			// A nonzero result from Open is turned into an exception carrying the file object's
			// error message.
			if (_ApgASTEK.Open(_mstrData + "\\ASTEK.DAT", _mstrAd + "AD\\S\\ASTEK.FID", "", 26, AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD, AVBFILEFLAGS.aAPG_PVT) != 0)
				throw new Exception(_ApgASTEK.ERRORMESSAGE + " (ASRTEK.DAT)");
			
			if (_ApgASADV.Open(_mstrData + "\\ASADV.DAT", _mstrAd + "AD\\S\\ASADV.FID", "", 27, AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD, AVBFILEFLAGS.aAPG_PVT) != 0)
				throw new Exception(_ApgASADV.ERRORMESSAGE + " (ASADV.DAT)");

			if (System.IO.File.Exists(_mstrData + "\\ASEMPIDN.DAT"))
			{
				if (_ApgASEMPID.Open(_mstrData + "\\ASEMPIDN.DAT", _mstrAd + "AD\\S\\ASEMPIDN.FID", "", 28, AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD, AVBFILEFLAGS.aAPG_PVT) != 0)
					throw new Exception(_ApgASEMPID.ERRORMESSAGE + " (ASEMPIDN.DAT)");
			}
			else if (_ApgASEMPID.Open(_mstrData + "\\ASEMPID.DAT", _mstrAd + "AD\\S\\ASEMPID.FID", "", 28, AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD, AVBFILEFLAGS.aAPG_PVT) != 0)
				throw new Exception(_ApgASEMPID.ERRORMESSAGE + " (ASEMPID.DAT)");

            using (SqlConnection connection = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    connection.Open();
                    // Positions at the first record so that Read walks every advisor; the loop
                    // ends at the first nonzero Read result.
                    _ApgASADV.Posn("", AVBPOSNFLAGS.aAPG_FIRST);
                    while (_ApgASADV.Read() == 0)
                    {
                        SqlCommand command = new SqlCommand("EXECUTE Insert_Advisor_Tech_Info @BAC_CODE = @BAC, @EMP_ID = @EMPID, @EMP_TYPE = @EMPTYPE, @EMP_NAME = @EMPNAME, @EMP_FORD_ID = @EMPFORDID", connection);
                        command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, OWSConfigManager.Settings.BACCode));
                        // The code is formatted to at least two digits: 7 becomes 07, and 123
                        // stays 123.
                        command.Parameters.Add(DbHelper.CreateParameter("@EMPID", SqlDbType.VarChar, 5, _ApgASADV.FidGetInt("ADVC").ToString("00")));
                        command.Parameters.Add(DbHelper.CreateParameter("@EMPTYPE", SqlDbType.VarChar, 1, "A"));
                        command.Parameters.Add(DbHelper.CreateParameter("@EMPNAME", SqlDbType.VarChar, 25, _ApgASADV.FidGet("ADVN").Trim()));
                        command.Parameters.Add(DbHelper.CreateParameter("@EMPFORDID", SqlDbType.VarChar, 20, GetAdvisorEmployeeId(_ApgASADV.FidGetInt("ADVC"), _ApgASEMPID)));
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex) { GarbeTro.Common.ModComm.HandleException(ex, "Fill_AdvisorTechInfo"); }
                finally
                {
                    connection.Close();
                }
            }


            using (SqlConnection connection = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    connection.Open();
                    _ApgASTEK.Posn("", AVBPOSNFLAGS.aAPG_FIRST);
                    while (_ApgASTEK.Read() == 0)
                    {
                        SqlCommand command = new SqlCommand("EXECUTE Insert_Advisor_Tech_Info @BAC_CODE = @BAC, @EMP_ID = @EMPID, @EMP_TYPE = @EMPTYPE, @EMP_NAME = @EMPNAME, @EMP_FORD_ID = @EMPFORDID", connection);
                        command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, OWSConfigManager.Settings.BACCode));
                        command.Parameters.Add(DbHelper.CreateParameter("@EMPID", SqlDbType.VarChar, 5, _ApgASTEK.FidGetInt("TECC").ToString("00")));
                        command.Parameters.Add(DbHelper.CreateParameter("@EMPTYPE", SqlDbType.VarChar, 1, "T"));
                        command.Parameters.Add(DbHelper.CreateParameter("@EMPNAME", SqlDbType.VarChar, 25, _ApgASTEK.FidGet("TECN").Trim()));
                        command.Parameters.Add(DbHelper.CreateParameter("@EMPFORDID", SqlDbType.VarChar, 20, GetTechEmployeeId(_ApgASTEK.FidGetInt("TECC"), _ApgASEMPID)));
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex) { GarbeTro.Common.ModComm.HandleException(ex, "Fill_AdvisorTechInfo"); }
                finally
                {
                    connection.Close();
                }
            }

			_ApgASADV.Close();
			_ApgASTEK.Close();
			_ApgASEMPID.Close();
		}

		/// <summary>
		/// Positions the employee-ID file on a partial key and returns the trimmed EMPID of the
		/// record read there, or an empty string when the read fails. With ASEMPIDN.DAT the key is
		/// A, then the two-digit code, then FO, on index 1 (code 7 gives A07FO); otherwise the key
		/// is FO followed by the code, on index 3. Only the read result is checked, so the record
		/// returned is the one the partial position lands on.
		/// </summary>
		public string GetAdvisorEmployeeId(int id, ApgFile _ApgASEMPID)
		{
            if (System.IO.File.Exists(_mstrData + "\\ASEMPIDN.DAT"))
            {
                _ApgASEMPID.Posn("A" + id.ToString("00") + "FO", 1, "",
                    AVBPOSNFLAGS.aAPG_PARTIAL);
            }
            else
            {
                _ApgASEMPID.Posn("FO" + id.ToString("00"), 3, "",
                    AVBPOSNFLAGS.aAPG_PARTIAL);
            }
			if (_ApgASEMPID.Read(AVBREADWRITEFLAGS.aAPG_PRIME_INDEX) == 0)
				return _ApgASEMPID.FidGet("EMPID").Trim();
			else
				return "";
		}
		
		/// <summary>
		/// Same lookup for technicians: the key is T, the two-digit code and FO on index 1 when
		/// ASEMPIDN.DAT is found, and otherwise FO followed by the code on index 2.
		/// </summary>
		public string GetTechEmployeeId(int id, ApgFile _ApgASEMPID)
		{
            if (System.IO.File.Exists(_mstrData + @"ASEMPIDN.DAT"))
            {
                _ApgASEMPID.Posn("T" + id.ToString("00") + "FO", 1, "",
                    AVBPOSNFLAGS.aAPG_PARTIAL);
            }
            else
            {
                _ApgASEMPID.Posn("FO" + id.ToString("00"), 2, "",
                    AVBPOSNFLAGS.aAPG_PARTIAL);
            }
			if (_ApgASEMPID.Read(AVBREADWRITEFLAGS.aAPG_PRIME_INDEX) == 0)
				return _ApgASEMPID.FidGet("EMPID").Trim();
			else
				return "";
		}
		#endregion
		
		#region  Read ROs From DMS
        
		/// <summary>
		/// Copies DMSIGM's labor-rate table before CloseData, so LaborRates stays usable after the
		/// data is closed; when an exception occurs, the previous table is kept.
		/// </summary>
		public void GetLaborRates()
		{
			try
			{
				SetWorkingFolders();
				DMSIGM.OpenData(_mstrData, _mstrAd);
                _mdtlaborrates = DMSIGM.Laborrates.Copy();
				DMSIGM.CloseData();
			}
			catch (Exception ex)
			{
				GarbeTro.Common.ModComm.HandleException(ex, "");
			}
		}

		/// <summary>
		/// Looks for formRo first among open repair orders (ASROM) and then in history (ASROMH). A
		/// match counts only when its close date, built from CMO, CDAY and CYR, falls after today
		/// minus 365 days and no later than today. An unparseable date becomes DateTime's default
		/// in year 1, which lies outside that window. Returns false when either file fails to open
		/// or neither file has a recent match, and it closes each file it opened before every
		/// return.
		/// </summary>
		public bool DMS_ROExists(string formRo)
		{
			SetWorkingFolders();
			ApgFile ASROM = new ApgFile();
			ApgFile ASROMH = new ApgFile();
			string ro = string.Empty;
			DateTime cd = new DateTime();
			
			DMSIGM.CloseData();
			if (ASROM.Open(DataFolder + "ASROM.DAT", AdFolder + @"AD\S\ASROM.FID", "", 22, AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD, AVBFILEFLAGS.aAPG_PVT) != 0)
				return false;

			if (ASROMH.Open(DataFolder + "ASROMH.DAT", AdFolder + @"AD\S\ASROMH.FID", "", 24, AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD, AVBFILEFLAGS.aAPG_PVT) != 0)
			{
				ASROM.Close();
				return false;
			}

			// check the open repair orders
			ASROM.Posn(formRo.PadRight(6));
			ASROM.Read(AVBREADWRITEFLAGS.aAPG_FIND_NEXT);
			ro = ASROM.FidGet("RO", 0).Trim();
			if (ro == formRo)
			{
				string cdMo = string.Empty;
				string cdDay = string.Empty;
				string cdYr = string.Empty;
						
				cdMo = ASROM.FidGet("CMO", 0).Trim();
				cdDay = ASROM.FidGet("CDAY", 0).Trim();
				cdYr = ASROM.FidGet("CYR", 0).Trim();
				// DateTime.TryParse reads the joined month/day/year text in the current culture's
				// order.
				if (!DateTime.TryParse(cdMo + @"/" + cdDay + @"/" + cdYr, out cd))
				{
					cd = new DateTime();
				}
				if (cd.Date <= DateTime.Today.Date && cd.Date > DateTime.Today.AddDays(-365).Date)
				{
					ASROM.Close();
					ASROMH.Close();
					DMSIGM.CloseData();
					return true;
				}
			}

			// check the history repair orders
			ASROMH.Posn(formRo.PadRight(6));
			ASROMH.Read(AVBREADWRITEFLAGS.aAPG_FIND_NEXT);
			ro = ASROMH.FidGet("RO", 0).Trim();
			if (ro == formRo)
			{
				string cdMo = string.Empty;
				string cdDay = string.Empty;
				string cdYr = string.Empty;

				cdMo = ASROMH.FidGet("CMO", 0).Trim();
				cdDay = ASROMH.FidGet("CDAY", 0).Trim();
				cdYr = ASROMH.FidGet("CYR", 0).Trim();
				if (!DateTime.TryParse(cdMo + @"/" + cdDay + @"/" + cdYr, out cd))
				{
					cd = new DateTime();
				}
				if (cd.Date <= DateTime.Today.Date && cd.Date > DateTime.Today.AddDays(-365).Date)
				{
					ASROM.Close();
					ASROMH.Close();
					DMSIGM.CloseData();
					return true;
				}
			}
			
			ASROM.Close();
			ASROMH.Close();
			DMSIGM.CloseData();
			return false;
		}
		
		/// <summary>
		/// Returns false when DMSIGM throws, after the exception is handled.
		/// </summary>
		public bool ReloadPossible(string roNum, string openDate)
		{
			bool result = false;
			try
			{
				SetWorkingFolders ();
				DMSIGM.OpenData(_mstrData, _mstrAd);
				result = DMSIGM.ReloadPossible(roNum, openDate);
				DMSIGM.CloseData();
			}
			catch (Exception ex)
			{
				GarbeTro.Common.ModComm.HandleException(ex, "");
			}
			
			return result;
		}
		
		/// <summary>
		/// Refreshes the SQL repair-order list for the BAC, moves the order from the DMS only when
		/// SQL has no matching row, then refreshes the list again so that it includes the moved
		/// order. Errors inside the try are handled and CloseData still runs afterwards; an error
		/// from SetWorkingFolders or OpenData reaches the caller.
		/// </summary>
		public void ReloadData(string roNum, string openDate, string bac)
		{
			SetWorkingFolders();
			DMSIGM.OpenData(_mstrData, _mstrAd);
			try
			{
				CacheManager.FromROList = false;
				MSSQLDbHelper.CONNECTIONSTRING = OWSConfigManager.ConnectionString;
				GarbeTro.Common.ModComm.GetRoListFromMSSQL(bac);
				if (!RoExistsInSql(roNum, openDate, bac))
				{
					DMSIGM.MoveRoFromDmstoMSSQL(roNum);
				}
				GarbeTro.Common.ModComm.GetRoListFromMSSQL(bac);
			}
			catch (Exception ex) { GarbeTro.Common.ModComm.HandleException(ex, "Repull: " + roNum); }
			
			DMSIGM.CloseData();
		}

		/// <summary>
		/// Returns the DMS repair-order list after closing the data again; exceptions go to the
		/// caller.
		/// </summary>
		internal DataTable RoListFromDms()
		{
			SetWorkingFolders();
			DMSIGM.OpenData(_mstrData, _mstrAd);
			DataTable dmsRos = DMSIGM.GetRoListFromDMS();
			DMSIGM.CloseData();
			return dmsRos;
		}

		/// <summary>
		/// For each RO number, finds its header in ASROFWM by a six-character partial key. Only
		/// when the header's trimmed RO equals the number, it deletes the header and then each
		/// ASROFWD detail with the same RO. A number with no header leaves the detail file
		/// untouched. An exception ends the whole batch and is handled, and both files are still
		/// closed.
		/// </summary>
		internal void DeleteROs(string[] rolist)
		{
			SetWorkingFolders();
			ApgFile ASROFWM = new ApgFile();
			ApgFile ASROFWD = new ApgFile();
			if (ASROFWM.Open(_mstrData + "ASROFWM.DAT",
			                 _mstrAd + "AD" + "\\" + "S" + "\\" + "ASROFWM.FID",
			                 "", 30, AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD, AVBFILEFLAGS.aAPG_PVT) != 0)
				throw new Exception(ASROFWM.ERRORMESSAGE + " (ASROFWM.DAT)");
			if (ASROFWD.Open(_mstrData + "ASROFWD.DAT",
			                 _mstrAd + "AD" + "\\" + "S" + "\\" + "ASROFWD.FID",
			                 "", 31, AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD, AVBFILEFLAGS.aAPG_PVT) != 0)
				throw new Exception(ASROFWD.ERRORMESSAGE + " (ASROFWD.DAT)");
            try
            {
            for (int i = 0; i < rolist.Length; i++)
			{
				ASROFWM.Posn(rolist[i].PadRight(6), AVBPOSNFLAGS.aAPG_PARTIAL);
				// The RO check rejects a record that only shares leading characters: RO 12 becomes
				// the key 12 followed by four spaces, and a record for 123 found there fails the
				// comparison.
				if (ASROFWM.Read(AVBREADWRITEFLAGS.aAPG_PRIME_INDEX) == 0 && ASROFWM.FidGet("RO").Trim() == rolist[i].Trim())
				{
					ASROFWM.Delete();
					ASROFWD.Posn(rolist[i].PadRight(6), AVBPOSNFLAGS.aAPG_FIRST);
					// Reading stops at the first detail with a different RO, so only the run of
					// details that follows the position is removed.
					while (ASROFWD.Read(AVBREADWRITEFLAGS.aAPG_FIND_NEXT) == 0 && ASROFWD.FidGet("RO").Trim() == rolist[i].Trim())
					{
						ASROFWD.Delete();
					}
				}
			}
            }
            catch (Exception ex) { GarbeTro.Common.ModComm.HandleException(ex, "Cleanup ASROGW"); }
            finally
            {
                ASROFWM.Close();
                ASROFWD.Close();
            }
		}

		/// <summary>
		/// These writers pass the current folder fields to the record writer without calling
		/// SetWorkingFolders, so another method must have set the folders first, or else empty
		/// paths are passed.
		/// </summary>
		internal void WriteAmfcspaToDms(string bac, DateTime claimPaidDate, decimal espAmt)
		{
			_oWriteRecs.WriteAmfcspa(_mstrData, _mstrAd, bac, claimPaidDate, espAmt);
		}

		internal void WriteAmfcspamtoDms(string bac, DateTime claimPaidDate, string roNum, string vin, decimal deductible)
		{
            _oWriteRecs.WriteAmfcspam(_mstrData, _mstrAd, bac, claimPaidDate, roNum, vin, deductible);
		}

		internal void WriteAmfcspadtoDms(string bac, DateTime claimPaidDate, string roNum, string jobNum, 
			decimal totalAmt, decimal laborAmt, decimal partsAmt, decimal miscAmt, decimal totalTax, 
			DataTable laborRows, DataTable partsRows, DataTable miscRows, int reconciliationId)
		{
			_oWriteRecs.WriteAmfcspad(_mstrData, _mstrAd, bac, claimPaidDate, roNum, jobNum,
				totalAmt, laborAmt, partsAmt, miscAmt, totalTax, laborRows, partsRows, miscRows, reconciliationId);
		}

		#endregion
	}

	/// <summary>
	/// Writes the opening element and attributes of a STAR message; the element is left open for
	/// the caller to add the body and end it.
	/// </summary>
	internal class XmlHelper
	{
		/// <summary>
		/// Declares the ows prefix by methodName: one namespace for ProcessRepairOrder, one for
		/// GetServiceProcessingAdvisory, and a shared extension namespace for any other name. The
		/// schema location, release and environment come from the caller; versionID and
		/// languageCode are fixed at 1.0 and en-US.
		/// </summary>
		internal static void WriteStarEnvelope(string methodName, string xsd, string releaseID, string SystemEnviroment, XmlWriter writer)
		{
			writer.WriteStartElement("star", methodName, "http://www.starstandard.org/STAR/5");

			switch (methodName)
			{
				case "ProcessRepairOrder":
					writer.WriteAttributeString("xmlns", "ows", null, "urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
					break;
                case "GetServiceProcessingAdvisory":
                    writer.WriteAttributeString("xmlns", "ows", null, "urn:ford/WarrantyClaim/Extended/ServiceProcessingAdvisory/v1.0");
					break;
				default:
					writer.WriteAttributeString("xmlns", "ows", null, "urn:ford/WarrantyClaim/Extended/ProcessRepairOrderExt");
					break;
			}

			writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
			writer.WriteAttributeString("xmlns", "oagis", null, "http://www.openapplications.org/oagis/9");
			writer.WriteAttributeString("xsi", "schemaLocation", null, xsd);
			writer.WriteStartAttribute("releaseID");
			writer.WriteValue(releaseID);
			writer.WriteEndAttribute();
			writer.WriteStartAttribute("systemEnvironmentCode");
			writer.WriteValue(SystemEnviroment);
			writer.WriteEndAttribute();
			writer.WriteStartAttribute("versionID");
			writer.WriteValue("1.0");
			writer.WriteEndAttribute();
			writer.WriteStartAttribute("languageCode");
			writer.WriteValue("en-US");
			writer.WriteEndAttribute();
		}

		/// <summary>
		/// Overload for standard-code requests. When methodName is GetStandardCodes, CodeType picks
		/// one of three ows namespaces by its exact text, and any other CodeType writes no ows
		/// declaration at all. Other method names get the shared extension namespace, as in the
		/// first overload.
		/// </summary>
		internal static void WriteStarEnvelope(string methodName, string xsd, string releaseID, string SystemEnviroment, XmlWriter writer, string CodeType)
		{
			writer.WriteStartElement("star", methodName, "http://www.starstandard.org/STAR/5");

			switch (methodName)
			{
				case "GetStandardCodes":
					switch (CodeType)
					{
						case "OWS Standard Codes CUSTOMER CONCERN CODE":
							writer.WriteAttributeString("xmlns", "ows", null, "urn:ford/star/services/v1/GetConcernCodes");
							break;
						case "OWS Standard Codes CONDITION CODE":
							writer.WriteAttributeString("xmlns", "ows", null, "urn:ford/star/services/v1/GetConditionCodes");
							break;
						case "OWS Standard Codes DAMAGE CODE":
							writer.WriteAttributeString("xmlns", "ows", null, "urn:ford/star/services/v1/GetDamageCodes");
							break;
					}
					break;
				default:
					writer.WriteAttributeString("xmlns", "ows", null, "urn:ford/WarrantyClaim/Extended/ProcessRepairOrderExt");
					break;
			}

			writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
			writer.WriteAttributeString("xmlns", "oagis", null, "http://www.openapplications.org/oagis/9");
			writer.WriteAttributeString("xsi", "schemaLocation", null, xsd);
			writer.WriteStartAttribute("releaseID");
			writer.WriteValue(releaseID);
			writer.WriteEndAttribute();
			writer.WriteStartAttribute("systemEnvironmentCode");
			writer.WriteValue(SystemEnviroment);
			writer.WriteEndAttribute();
			writer.WriteStartAttribute("versionID");
			writer.WriteValue("1.0");
			writer.WriteEndAttribute();
			writer.WriteStartAttribute("languageCode");
			writer.WriteValue("en-US");
			writer.WriteEndAttribute();
		}
	}
	#endregion

}

using System;
using System.Data;
using System.Data.SqlClient;
using VeltaRio.Common;
using P = GarbeTro.SqlConstants.SqlParameters;

namespace GarbeTro.DMS
{
	/// <summary>
	/// Reads the repair orders of the DMS warranty files (ASROFWM: one header per repair order,
	/// ASROFWD: one line per job) and copies them into the program's database; and the dealer's
	/// labor levels (ASLABR).
	/// </summary>
	internal class DMSIGM
	{
		private const int FILE_ASROFWM = 40;
		private const int FILE_ASROFWD = 41;
		private const int FILE_ASLABR = 42;

		private ApgFile _asrofwm;
		private ApgFile _asrofwd;
		private ApgFile _aslabr;
		private DataTable _laborRates = new DataTable();

		#region public methods

		/// <summary>
		/// Opens the warranty files of the DMS data folder, with their layouts in the ad folder.
		/// </summary>
		internal void OpenData(string dataFolder, string adFolder)
		{
			CloseData();
			_asrofwm = OpenFile(dataFolder, adFolder, "ASROFWM", FILE_ASROFWM);
			_asrofwd = OpenFile(dataFolder, adFolder, "ASROFWD", FILE_ASROFWD);
			_aslabr = OpenFile(dataFolder, adFolder, "ASLABR", FILE_ASLABR);
		}

		/// <summary>
		/// Closes the files; does nothing when none is open.
		/// </summary>
		internal void CloseData()
		{
			if (_asrofwm != null)
			{
				_asrofwm.Close();
				_asrofwm = null;
			}
			if (_asrofwd != null)
			{
				_asrofwd.Close();
				_asrofwd = null;
			}
			if (_aslabr != null)
			{
				_aslabr.Close();
				_aslabr = null;
			}
		}

		/// <summary>
		/// The repair orders of the warranty files: RO_Num, Open_Date (MM/dd/yyyy), DL_Status, SB,
		/// Year, Make, Model and Name.
		/// </summary>
		internal DataTable GetRoListFromDMS()
		{
			DataTable roList = new DataTable();
			foreach (string column in new string[] { "RO_Num", "Open_Date", "DL_Status", "SB", "Year", "Make", "Model", "Name" })
			{
				roList.Columns.Add(column);
			}
			_asrofwm.Posn("", AVBPOSNFLAGS.aAPG_FIRST);
			while (_asrofwm.Read(AVBREADWRITEFLAGS.aAPG_FIND_NEXT) == 0)
			{
				roList.Rows.Add(Field(_asrofwm, "RO"), OpenDate().ToString("MM/dd/yyyy"), Field(_asrofwm, "DLST"), Field(_asrofwm, "SB"),
					Field(_asrofwm, "YR"), Field(_asrofwm, "MAKE"), Field(_asrofwm, "MODEL"), Field(_asrofwm, "NAME"));
			}
			return roList;
		}

		/// <summary>
		/// The BAC under which the DMS repair orders are kept in the database.
		/// </summary>
		internal static string ROBAC()
		{
			return OWSConfigManager.Settings.BACCode;
		}

		/// <summary>
		/// Copies one repair order with its job lines, labor, technician and parts into the
		/// database; throws when the DMS does not hold it.
		/// </summary>
		internal void MoveRoFromDmstoMSSQL(string roNum)
		{
			if (!FindRo(roNum))
			{
				throw new Exception("Repair order " + roNum + " not found in the DMS (ASROFWM.DAT)");
			}
			string ro = Field(_asrofwm, "RO");
			DateTime openDate = OpenDate();
			string bac = ROBAC();
			Execute("INSERT INTO RO (RONum, OpenDate, BAC, VIN, Year, Make, Model, CustName, AdvisorID, Odometer, LicenseNum, LicenseState) " +
				"VALUES (@RONUM, @OPENDATE, @BAC, @VIN, @YEAR, @MAKE, @MODEL, @CUSTNAME, @ADVISORID, @ODOMETER, @LICENSENUM, @LICENSESTATE)", Key(ro, openDate, bac),
				Prm(P.VIN, SqlDbType.VarChar, 17, Field(_asrofwm, "VIN")),
				Prm("@YEAR", SqlDbType.VarChar, 4, Field(_asrofwm, "YR")),
				Prm("@MAKE", SqlDbType.VarChar, 15, Field(_asrofwm, "MAKE")),
				Prm("@MODEL", SqlDbType.VarChar, 20, Field(_asrofwm, "MODEL")),
				Prm(P.CUST_NAME, SqlDbType.VarChar, 30, Field(_asrofwm, "NAME")),
				Prm(P.ADVISOR_DMS, SqlDbType.VarChar, 2, Field(_asrofwm, "ADVC")),
				Prm(P.ODOMETER, SqlDbType.VarChar, 7, Field(_asrofwm, "ODOM")),
				Prm(P.LICENSE_NUM, SqlDbType.VarChar, 10, Field(_asrofwm, "LIC")),
				Prm(P.LICENSE_STATE, SqlDbType.VarChar, 2, Field(_asrofwm, "LICST")));

			_asrofwd.Posn(ro.PadRight(6), AVBPOSNFLAGS.aAPG_FIRST);
			while (_asrofwd.Read(AVBREADWRITEFLAGS.aAPG_FIND_NEXT) == 0 && Field(_asrofwd, "RO") == ro)
			{
				MoveJob(ro, openDate, bac);
			}
		}

		/// <summary>
		/// The dealer's labor levels of the labor-rate file: desc, which starts with the level
		/// letter, and WCSR, the level's warranty rate.
		/// </summary>
		internal DataTable Laborrates
		{
			get
			{
				_laborRates = new DataTable();
				_laborRates.Columns.Add("desc");
				_laborRates.Columns.Add("WCSR", typeof(decimal));
				_aslabr.Posn("", AVBPOSNFLAGS.aAPG_FIRST);
				while (_aslabr.Read(AVBREADWRITEFLAGS.aAPG_FIND_NEXT) == 0)
				{
					_laborRates.Rows.Add(Field(_aslabr, "DESC"), Amount(_aslabr, "WCSR"));
				}
				return _laborRates;
			}
		}

		/// <summary>
		/// True when the DMS still holds the repair order with that open date.
		/// </summary>
		internal bool ReloadPossible(string roNum, string openDate)
		{
			DateTime date;
			return FindRo(roNum) && DateTime.TryParse(openDate, out date) && OpenDate() == date.Date;
		}

		#endregion //public methods

		#region private methods

		private static ApgFile OpenFile(string dataFolder, string adFolder, string name, int fileNum)
		{
			ApgFile file = new ApgFile();
			if (file.Open(dataFolder + name + ".DAT", adFolder + "AD\\S\\" + name + ".FID", "", fileNum,
				AVBFILEMODES.aAPGLOCKNONE + AVBFILEMODES.aAPGLOCKREAD, AVBFILEFLAGS.aAPG_PVT) != 0)
			{
				throw new Exception(file.ERRORMESSAGE + " (" + name + ".DAT)");
			}
			return file;
		}

		private bool FindRo(string roNum)
		{
			_asrofwm.Posn(roNum.Trim().PadRight(6));
			return _asrofwm.Read() == 0 && Field(_asrofwm, "RO") == roNum.Trim();
		}

		/// <summary>
		/// Copies the current job line: the job, its labor operation with the technician, and
		/// its parts.
		/// </summary>
		private void MoveJob(string ro, DateTime openDate, string bac)
		{
			int jobNum = int.Parse(Field(_asrofwd, "JOB"));
			decimal hours = Amount(_asrofwd, "HRS");
			decimal laborAmt = Amount(_asrofwd, "LAMT");
			Execute(SqlConstants.Execute_Command.Insert.JOB, Key(ro, openDate, bac), Prm(P.JOB_NUM, SqlDbType.Int, 0, jobNum), Prm(P.COMPLETION_DATE, SqlDbType.DateTime, 0, null));
			Execute("UPDATE RO_Jobs SET ComplaintDesc = @COMPLAINTDESC, LaborTotal = @LABORTOTAL, LineTotal = @LINETOTAL, LineStatus = '' " +
				"WHERE RONum = @RONUM AND OpenDate = @OPENDATE AND BAC = @BAC AND JobNum = @JOBNUM", Key(ro, openDate, bac), Prm(P.JOB_NUM, SqlDbType.Int, 0, jobNum),
				Prm(P.COMPLAINT_DESC, SqlDbType.VarChar, 40, Field(_asrofwd, "DESC")),
				Prm(P.LABOR_TOTAL, SqlDbType.Money, 0, laborAmt),
				Prm(P.LINE_TOTAL, SqlDbType.Money, 0, laborAmt + Amount(_asrofwd, "PAMT")));
			if (Field(_asrofwd, "LOP").Length > 0)
			{
				Execute(SqlConstants.Execute_Command.Insert.JOB_LABOR, Key(ro, openDate, bac), Prm(P.JOB_NUM, SqlDbType.Int, 0, jobNum),
					Prm(P.LABOR_AUTO_ID, SqlDbType.Int, 0, 0),
					Prm(P.LABOR_OP, SqlDbType.VarChar, 13, Field(_asrofwd, "LOP")),
					Prm(P.APPEAL_CODE, SqlDbType.VarChar, 10, null),
					Prm(P.LABOR_TIME, SqlDbType.Decimal, 0, hours),
					Prm(P.LABOR_LEVEL, SqlDbType.VarChar, 1, null),
					Prm(P.LABOR_RATE, SqlDbType.Money, 0, hours == 0 ? 0 : Math.Round(laborAmt / hours, 2)),
					Prm(P.LABOR_AMT, SqlDbType.Money, 0, laborAmt),
					Prm(P.FLEET_DISCOUNT, SqlDbType.Decimal, 0, 0m));
				Execute(SqlConstants.Execute_Command.Insert.JOB_LABOR_TECH, Key(ro, openDate, bac), Prm(P.JOB_NUM, SqlDbType.Int, 0, jobNum),
					Prm(P.LABOR_AUTO_ID, SqlDbType.Int, 0, 0),
					Prm(P.TECH_ID_DMS, SqlDbType.VarChar, 5, Field(_asrofwd, "TECC")));
			}
			for (int i = 0; Field(_asrofwd, "PN", i).Length > 0; i++)
			{
				// A part number such as "ML3Z-6701-A" is kept as prefix, base and suffix.
				string[] partNum = (Field(_asrofwd, "PN", i) + "--").Split(new char[] { '-' }, 3);
				decimal qty = Amount(_asrofwd, "PQTY", i);
				decimal amount = Amount(_asrofwd, "PCOS", i);
				Execute(SqlConstants.Execute_Command.Insert.JOB_PARTS, Key(ro, openDate, bac), Prm(P.JOB_NUM, SqlDbType.Int, 0, jobNum),
					Prm(P.PART_LINE_INDEX, SqlDbType.Int, 0, i + 1),
					Prm(P.ITEM_PREFIX, SqlDbType.VarChar, 10, partNum[0]),
					Prm(P.ITEM_BASE, SqlDbType.VarChar, 10, partNum[1]),
					Prm(P.ITEM_SUFFIX, SqlDbType.VarChar, 10, partNum[2].TrimEnd('-')),
					Prm(P.QTY, SqlDbType.Decimal, 0, qty),
					Prm(P.ORIGINAL_SERIAL, SqlDbType.VarChar, 20, null),
					Prm(P.NEW_SERIAL, SqlDbType.VarChar, 20, null),
					Prm(P.INVOICE_NUM, SqlDbType.VarChar, 20, null),
					Prm(P.CAUSAL_PART, SqlDbType.Bit, 0, false),
					Prm(P.CONDITION_CODE, SqlDbType.VarChar, 2, null),
					Prm(P.DISCOUNT_PERCENT, SqlDbType.Decimal, 0, 0m),
					Prm(P.CORE_AMT, SqlDbType.Money, 0, 0m),
					Prm(P.UNIT_PRICE, SqlDbType.Money, 0, qty == 0 ? 0 : Math.Round(amount / qty, 2)),
					Prm(P.UNIT_COST, SqlDbType.Money, 0, 0m),
					Prm(P.ACTION_CODE, SqlDbType.VarChar, 10, null),
					Prm(P.PART_EXTENDED_AMT, SqlDbType.Money, 0, amount));
			}
		}

		private DateTime OpenDate()
		{
			return new DateTime(int.Parse(Field(_asrofwm, "OYR")), int.Parse(Field(_asrofwm, "OMO")), int.Parse(Field(_asrofwm, "ODAY")));
		}

		private static string Field(ApgFile file, string name)
		{
			return file.FidGet(name).Trim();
		}

		private static string Field(ApgFile file, string name, int rep)
		{
			return file.FidGet(name, rep).Trim();
		}

		private static decimal Amount(ApgFile file, string name)
		{
			return Amount(file, name, 0);
		}

		private static decimal Amount(ApgFile file, string name, int rep)
		{
			decimal value;
			decimal.TryParse(Field(file, name, rep), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out value);
			return value;
		}

		private static SqlParameter[] Key(string ro, DateTime openDate, string bac)
		{
			return new SqlParameter[] {
				Prm(P.RO_NUM, SqlDbType.VarChar, 10, ro),
				Prm(P.OPEN_DATE, SqlDbType.DateTime, 0, openDate),
				Prm(P.BAC, SqlDbType.VarChar, 15, bac) };
		}

		private static SqlParameter Prm(string name, SqlDbType type, int size, object value)
		{
			return MSSQLDbHelper.CreateSqlParameter(name, type, size, value);
		}

		private static void Execute(string sql, SqlParameter[] key, params SqlParameter[] values)
		{
			SqlParameter[] all = new SqlParameter[key.Length + values.Length];
			key.CopyTo(all, 0);
			values.CopyTo(all, key.Length);
			MSSQLDbHelper.ExecuteNonQuery(sql, all, null);
		}

		#endregion //private methods
	}
}

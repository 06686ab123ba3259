/*
 * Runs the claim status job end to end against a freshly reset sample DMS and database. A
 * three-job repair order is inserted, sent as a claim document through ClsCommunications, and then
 * the status reply is fetched by clicking the main window's Get Claim Status menu item. Some tests
 * skip the service and give a hand-built status reply to clsReadStatus and
 * modStatus.ProcessTransSummary instead. Results are read back from the stored status rows, their
 * exceptions and the RO_Jobs line statuses. Each test instance has its own repair order key and
 * its own DialogWatch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarbeTro.ClaimStatus;
using GarbeTro.Communications;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// The claim status job: claims submitted through the program's own submit code to the
	/// warranty service stand-in, the status asked for from the main window, stored and shown.
	/// </summary>
	public class ClaimStatusTests : IDisposable
	{
		/// <summary>
		/// The result is "9" plus the millisecond count modulo 100000, padded to five digits, so it
		/// is always six characters. For example, a remainder of 7 gives "900007".
		/// </summary>
		private readonly string _ro = "9" + (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond % 100000).ToString("D5");
		/// <summary>
		/// Yesterday's date. It is part of the RONum, OpenDate, BAC key that Key() supplies, and it
		/// also serves as each job's completion date.
		/// </summary>
		private readonly DateTime _openDate = DateTime.Today.AddDays(-1);
		/// <summary>
		/// Read from the settings after the constructor prepares the program folder and sample DMS,
		/// so the tests store and query under the BAC the program itself uses.
		/// </summary>
		private readonly string _bac;
		/// <summary>
		/// Created before the constructor body runs. Several tests assert that its Messages is
		/// empty when the program should have raised nothing.
		/// </summary>
		private readonly DialogWatch _dialogs = new DialogWatch();

		public ClaimStatusTests()
		{
			ProgramFolder.Use();
			SampleDms.Fresh();
			_bac = OWSConfigManager.Settings.BACCode;
		}

		/// <summary>
		/// xUnit makes a new instance for each test and disposes it afterwards, so each test gets
		/// its own watch.
		/// </summary>
		public void Dispose()
		{
			_dialogs.Dispose();
		}

		[Fact]
		public void GetClaimStatusStoresTheReplyWithItsExceptions()
		{
			// Repair order jobs 01, 02 and 03 are set up to be paid, rejected and pending. The
			// stored status codes therefore follow the job numbers.
			SubmitRepairOrder();
			GetClaimStatus();

			// The status rows are keyed by generation date, so the date of the stored reply
			// selects just its rows for this repair order.
			DateTime generationDate = LatestGenerationDate();
			DataTable jobs = Select(SqlConstants.Execute_Command.Select.CLAIM_STATUS_JOBS, generationDate);
			Assert.Equal(new[] { "01", "02", "03" }, jobs.Rows.Cast<DataRow>().Select(r => r["JobNum"].ToString()).ToArray());
			Assert.Equal(new[] { "01", "02", "03" }, jobs.Rows.Cast<DataRow>().Select(r => r["StatusCode"].ToString()).ToArray());
			// Job 01's approved amount is its labor amount of 120.50, set in AddRepairOrder.
			Assert.Equal(120.50m, jobs.Rows[0]["ApprovedAmount"]);
			Assert.Equal("D", jobs.Rows[0]["ClaimSource"]);

			// Only jobs 02 and 03 carry exceptions, one each. Each row is compared as the job
			// number, code and text joined by spaces.
			DataTable exceptions = Select(SqlConstants.Execute_Command.Select.CLAIM_STATUS_RO_EXCEPTIONS, generationDate);
			Assert.Equal(new[] { "02 E001 No labor, parts or expense amount claimed", "03 E002 No labor operation claimed; held for review" },
				exceptions.Rows.Cast<DataRow>().Select(r => r["JobNum"] + " " + r["ExceptionCode"] + " " + r["ExceptionText"]).ToArray());
			Assert.Equal(string.Empty, _dialogs.Messages);
		}

		[Fact]
		public void GetClaimStatusSetsTheJobLineStatusesFromTheCodes()
		{
			SubmitRepairOrder();
			// Before the fetch, every job line is still R, as AddRepairOrder leaves it.
			Assert.Equal(new[] { "R", "R", "R" }, LineStatuses());

			GetClaimStatus();

			// 01 Paid, 02 Rejected, 03 Pending; the six-digit order number is found as stored.
			Assert.Equal(new[] { "P", "E", "N" }, LineStatuses());
		}

		[Fact]
		public void ReplyWithoutPayloadLeavesTheJobLineStatuses()
		{
			SubmitRepairOrder();
			GetClaimStatus();
			// Resets all three lines of this repair order to R, so any change made by the second
			// fetch would show.
			MSSQLDbHelper.ExecuteNonQuery("UPDATE RO_Jobs SET LineStatus = 'R' WHERE RONum = @RONUM AND OpenDate = @OPENDATE AND BAC = @BAC", Key(), null);

			// The empty reply applies only inside this using block, so the first fetch above got a
			// full reply.
			using (new EmptyReplyService())
			{
				GetClaimStatus();
			}

			// The earlier reply is not read and stored again.
			Assert.Equal(new[] { "R", "R", "R" }, LineStatuses());
		}

		[Fact]
		public void StatusCode04MarksTheJobDeleted()
		{
			AddRepairOrder();
			// No submission is needed here because the reply is built by hand; every job gets code
			// 04.
			ProcessStatusReply("04", "04", "04");

			// K is Deleted, as CacheManager.GetJobStatusByStatusCode maps 04 (D would be Sent).
			Assert.Equal(new[] { "K", "K", "K" }, LineStatuses());
		}

		[Fact]
		public void UnmappedStatusCodeLeavesTheLineStatusEmptyAndTheOtherJobsAreWritten()
		{
			AddRepairOrder();
			// Job 01 gets code 08, which has no mapping. Its LineStatus comes back empty, and the
			// next two jobs are still written, with no dialog.
			ProcessStatusReply("08", "02", "03");

			Assert.Equal(new[] { "", "E", "N" }, LineStatuses());
			Assert.Equal(string.Empty, _dialogs.Messages);
		}

		[Fact]
		public void SummaryByStatusListsTheStatusCodesInOrder()
		{
			// A fixed day plus Ticks modulo 86400 seconds, which is a time of day between 0 and
			// 86399 seconds. It differs from run to run, so rows left by earlier runs under the
			// same RO and BAC do not mix in.
			DateTime generationDate = new DateTime(2001, 1, 1).AddSeconds(DateTime.Now.Ticks % 86400);
			string[] codes = { "05", "03", "06", "04", "02", "01" };
			// Job numbers 01 to 06 take the codes in the array's order, which is not code order.
			// Only the StatusCode sort can therefore produce 01 to 06.
			for (int i = 0; i < codes.Length; i++)
			{
				MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Insert.CLAIM_STATUS_JOB, new[] {
					Prm("@RONUM", SqlDbType.VarChar, 10, _ro), Prm("@GENERATIONDATE", SqlDbType.DateTime, 0, generationDate), Prm("@BAC", SqlDbType.VarChar, 15, _bac),
					Prm("@JOBNUM", SqlDbType.VarChar, 2, (i + 1).ToString("00")), Prm("@APPROVEDAMOUNT", SqlDbType.Money, 0, 0m),
					Prm("@STATUSDESC", SqlDbType.VarChar, 64, "Code " + codes[i]), Prm("@STATUSCODE", SqlDbType.VarChar, 3, codes[i]),
					Prm("@CLAIMSOURCE", SqlDbType.VarChar, 1, "D"), Prm("@SCHEDULEDDELETEDATE", SqlDbType.DateTime, 0, null),
					Prm("@CLAIMPROCESSINGPERIOD", SqlDbType.DateTime, 0, null) }, null);
			}
			PrintStatusSummary summary = new PrintStatusSummary();
			summary.BAC = _bac;
			// GenerationDate and NextDate are one second apart and include milliseconds, so the
			// range covers exactly the six rows inserted above.
			summary.GenerationDate = generationDate.ToString("MM/dd/yyyy HH:mm:ss.fff");
			summary.NextDate = generationDate.AddSeconds(1).ToString("MM/dd/yyyy HH:mm:ss.fff");
			summary.SortOption = PrintStatusSummary.SortBy.StatusCode;

			Assert.NotNull(summary.PrintOrPreview(CacheManager.PrintPreview.Preview));

			// Reads the private _jobs table by reflection to see the rows in the order they were
			// printed. Renaming that field breaks this line.
			DataTable printed = (DataTable)typeof(PrintStatusSummary).GetField("_jobs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(summary);
			Assert.Equal(new[] { "01", "02", "03", "04", "05", "06" }, printed.Rows.Cast<DataRow>().Select(r => r["StatusCode"].ToString()).ToArray());
		}

		[Fact]
		public void StatusListDisplaysTheExceptionsOfAJobAsCodeAndText()
		{
			SubmitRepairOrder();
			GetClaimStatus();
			string shown = null;
			ColumnsCollection columns = null;
			string firstCode = null;
			// The timer is started just before the click that opens frmCSDisplay. Every 100 ms its
			// tick looks for that form; once the form is there, the tick stops the timer, reads
			// the form and closes it.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				frmCSDisplay display = Application.OpenForms.OfType<frmCSDisplay>().FirstOrDefault();
				if (display == null)
				{
					return;
				}
				timer.Stop();
				shown = Get<Label>(display, "txtRONum").Text;
				UltraGrid jobs = Get<UltraGrid>(display, "grdJobs");
				// The grid's first child control is used as a DataGridView. Row 1 is job 02, which
				// has exception E001.
				DataGridView view = (DataGridView)jobs.Controls[0];
				// A DataGridView cannot make an invisible cell current, so the first visible cell
				// of the row is chosen.
				view.CurrentCell = view.Rows[1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
				// grdJobs_Click is called by reflection after the current row has been set, so the
				// exceptions grid loads that job's exceptions.
				typeof(frmCSDisplay).GetMethod("grdJobs_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(display, new object[] { jobs, EventArgs.Empty });
				UltraGrid exceptions = Get<UltraGrid>(display, "grdExceptions");
				columns = exceptions.DisplayLayout.Bands[0].Columns;
				firstCode = exceptions.Rows[0].Cells["ExceptionCode"].Text;
				display.Close();
			};

			using (frmCSList list = new frmCSList())
			{
				list.Show();
				// Looks up this test's repair order before Display is clicked, so the display
				// opens on it.
				Get<TextBox>(list, "txtRONum").Text = _ro;
				Get<Button>(list, "btnFindRO").PerformClick();
				timer.Start();
				Get<Button>(list, "btnDisplay").PerformClick();
			}
			// If the display never opened, shown stays null and the first assert below fails.
			timer.Dispose();

			Assert.Equal(_ro, shown);
			Assert.Equal("Code", columns["ExceptionCode"].Header.Caption);
			Assert.Equal("Text", columns["ExceptionText"].Header.Caption);
			Assert.False(columns["ExceptionCode"].Hidden);
			Assert.Equal("E001", firstCode);
		}

		/// <summary>
		/// A new repair order of three jobs ready to send: job 1 with a labor operation (paid),
		/// job 2 with no amount (rejected), job 3 with a misc expense only (pending).
		/// </summary>
		private void AddRepairOrder()
		{
			// The repair order row comes first. The job inserts below use the same RONum, OpenDate
			// and BAC key.
			MSSQLDbHelper.ExecuteNonQuery("INSERT INTO RO (RONum, OpenDate, BAC, VIN) VALUES (@RONUM, @OPENDATE, @BAC, @VIN)",
				Key(Prm("@VIN", SqlDbType.VarChar, 17, "1FTFW1E50MFA00001")), null);
			for (int job = 1; job <= 3; job++)
			{
				// Each job is inserted with the JOB procedure. Its claim type, LineStatus R and
				// labor total are then set directly, because the insert does not take them.
				MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Insert.JOB, Key(Job(job), Prm("@COMPLETIONDATE", SqlDbType.DateTime, 0, _openDate)), null);
				MSSQLDbHelper.ExecuteNonQuery("UPDATE RO_Jobs SET ClaimType = '11', LineStatus = 'R', LaborTotal = @LABORTOTAL " +
					"WHERE RONum = @RONUM AND OpenDate = @OPENDATE AND BAC = @BAC AND JobNum = @JOBNUM",
					Key(Job(job), Prm("@LABORTOTAL", SqlDbType.Money, 0, job == 1 ? 120.50m : 0m)), null);
			}
			// Only job 1 gets a labor operation: 1.5 hours at 80.33 is 120.495, stored as the
			// amount 120.50.
			MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Insert.JOB_LABOR, Key(Job(1),
				Prm("@LABORAUTOID", SqlDbType.Int, 0, 1), Prm("@LABOROP", SqlDbType.VarChar, 13, "12A05A"), Prm("@APPEALCODE", SqlDbType.VarChar, 10, null),
				Prm("@LABORTIME", SqlDbType.Decimal, 0, 1.5m), Prm("@LABORLEVEL", SqlDbType.VarChar, 1, null), Prm("@LABORRATE", SqlDbType.Money, 0, 80.33m),
				Prm("@LABORAMT", SqlDbType.Money, 0, 120.50m), Prm("@FLEETDISCOUNT", SqlDbType.Decimal, 0, 0m)), null);
			// Job 3 gets only a 45.00 expense, through the stored procedure. Job 2 gets nothing,
			// so it has no amount at all.
			MSSQLDbHelper.ExecuteNonQuery("EXECUTE Insert_Job_MiscExpenses @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, " +
				"@EXPENSE_AUTO_ID = @EXPENSEAUTOID, @EXPENSE_CODE = @EXPENSECODE, @EXPENSE_AMT = @EXPENSEAMT",
				Key(Job(3), Prm("@EXPENSEAUTOID", SqlDbType.Int, 0, 1), Prm("@EXPENSECODE", SqlDbType.VarChar, 6, "TOW"), Prm("@EXPENSEAMT", SqlDbType.Money, 0, 45m)), null);
		}

		/// <summary>
		/// Adds the repair order and sends it the way the program submits claims.
		/// </summary>
		private void SubmitRepairOrder()
		{
			AddRepairOrder();
			RepairOrderData data = new RepairOrderData();
			// The open date is passed in its current-culture string form.
			data.Load(_ro, _openDate.ToString(), _bac);
			clsGCla claims = new clsGCla();
			claims.AddRepairOrder(data);
			// Temporary files hold the claim document and the reply that Communications writes.
			// The reply must name this repair order before both files are deleted.
			string batch = Path.GetTempFileName();
			string response = Path.GetTempFileName();
			using (FileStream file = new FileStream(batch, FileMode.Create))
			{
				claims.WriteXml(file);
			}
			Assert.True(ClsCommunications.Communications(batch, response, "TransmitWarrantyClaim", "ProcessRepairOrder", "5.2.4"));
			Assert.Contains(_ro, File.ReadAllText(response));
			File.Delete(batch);
			File.Delete(response);
		}

		/// <summary>
		/// Main window: Get Claim Status.
		/// </summary>
		private void GetClaimStatus()
		{
			// The form is shown so that the menu click runs its handler. The finally block closes
			// the form even if the click throws.
			Main.FrmMain form = Program.CreateMainForm();
			try
			{
				form.Show();
				form.mnuGetStatus.PerformClick();
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// A status reply for jobs 01, 02 and 03 of the repair order with these status codes, read
		/// and stored as Get Claim Status does.
		/// </summary>
		private void ProcessStatusReply(params string[] codes)
		{
			string reply = Path.GetTempFileName();
			// One job element is written for each code. The job number comes from its index plus
			// one in "00" format, with an approved amount of 0.00 and the status text "Code " plus
			// the code.
			File.WriteAllText(reply,
				"<star:ShowServiceProcessingAdvisory xmlns:star=\"http://www.starstandard.org/STAR/5\" xmlns:ows=\"urn:ford/WarrantyClaim/Extended/ServiceProcessingAdvisory/v1.0\">" +
				"<star:ShowServiceProcessingAdvisoryDataArea><star:ServiceProcessingAdvisory><ows:ServiceProcessingAdvisoryHeaderExtended>" +
				"<star:DocumentDateTime>" + DateTime.Now.ToString("s") + "</star:DocumentDateTime>" +
				"<star:DealerParty><star:PartyID>" + _bac + "</star:PartyID><star:LocationID>USA</star:LocationID></star:DealerParty>" +
				"<ows:DispositionPaymentsExtended><ows:RepairOrderReconciliation><star:DocumentID>" + _ro + "</star:DocumentID>" +
				string.Concat(codes.Select((code, job) =>
					"<ows:JobReconciliationExtended><star:JobNumberString>" + (job + 1).ToString("00") + "</star:JobNumberString><star:ApprovedAmount>0.00</star:ApprovedAmount>" +
					"<ows:DispositionReasonExtended><star:DispositionStatusString>Code " + code + "</star:DispositionStatusString>" +
					"<star:DispositionStatusCode>" + code + "</star:DispositionStatusCode></ows:DispositionReasonExtended></ows:JobReconciliationExtended>")) +
				"</ows:RepairOrderReconciliation></ows:DispositionPaymentsExtended>" +
				"</ows:ServiceProcessingAdvisoryHeaderExtended></star:ServiceProcessingAdvisory></star:ShowServiceProcessingAdvisoryDataArea>" +
				"</star:ShowServiceProcessingAdvisory>");
			clsReadStatus status = new clsReadStatus();
			// The file is deleted once LoadFile succeeds. Only the loaded status object is handed
			// to ProcessTransSummary.
			Assert.True(status.LoadFile(reply));
			File.Delete(reply);

			modStatus.ProcessTransSummary(status);
		}

		private DateTime LatestGenerationDate()
		{
			// Returns GenerationDate from row 0 of the rows found for this repair order within the
			// past year. If no status was stored, the row index throws.
			DataTable statuses = MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.CLAIM_STATUS_BY_RONUM, new[] {
				Prm("@RONUM", SqlDbType.VarChar, 10, _ro), Prm("@BAC", SqlDbType.VarChar, 15, _bac), Prm("@AYEARAGO", SqlDbType.DateTime, 0, DateTime.Today.AddYears(-1)) });
			return (DateTime)statuses.Rows[0]["GenerationDate"];
		}

		private DataTable Select(string procedure, DateTime generationDate)
		{
			return MSSQLDbHelper.ExecuteDataTable(procedure, new[] {
				Prm("@RONUM", SqlDbType.VarChar, 10, _ro), Prm("@GENERATIONDATE", SqlDbType.DateTime, 0, generationDate), Prm("@BAC", SqlDbType.VarChar, 15, _bac) });
		}

		private string[] LineStatuses()
		{
			// Ordered by JobNum. A NULL LineStatus is DBNull, whose ToString() gives the empty
			// string that the unmapped-code test expects.
			return MSSQLDbHelper.ExecuteDataTable("SELECT LineStatus FROM RO_Jobs WHERE RONum = @RONUM AND OpenDate = @OPENDATE AND BAC = @BAC ORDER BY JobNum", Key())
				.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
		}

		private static T Get<T>(Form form, string control)
		{
			// Reads a private field by name. A renamed field makes GetField return null, and the
			// call throws.
			return (T)form.GetType().GetField(control, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private SqlParameter[] Key(params SqlParameter[] more)
		{
			// The key parameters always come first, and any extra parameters are appended after
			// them.
			return new[] { Prm("@RONUM", SqlDbType.VarChar, 10, _ro), Prm("@OPENDATE", SqlDbType.DateTime, 0, _openDate), Prm("@BAC", SqlDbType.VarChar, 15, _bac) }
				.Concat(more).ToArray();
		}

		private static SqlParameter Job(int job)
		{
			// JOBNUM is an Int here for the RO_Jobs procedures. The status tables use
			// two-character text such as "01".
			return Prm("@JOBNUM", SqlDbType.Int, 0, job);
		}

		private static SqlParameter Prm(string name, SqlDbType type, int size, object value)
		{
			return MSSQLDbHelper.CreateSqlParameter(name, type, size, value);
		}
	}
}

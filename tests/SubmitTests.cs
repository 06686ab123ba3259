/*
 * The tests drive claim submission against the sample DMS data. The constructor resets that data
 * and loads its repair orders, and each test then marks one RO's jobs ready with LineStatus R. The
 * first test submits from the main window and checks that the jobs are marked D, that history rows
 * exist and that the stub kept the claim JSON. The second sends an empty RO table straight through
 * the send form and expects the jobs left at R and a BOD error recorded. The helpers read and
 * write RO_Jobs rows keyed by RO number and the configured BAC code.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// Submitting the claims ready to send to the warranty service stand-in (stubs/Starms), from
	/// the main window's Submit Claims or straight through the send form.
	/// </summary>
	public class SubmitTests : IDisposable
	{
		private readonly DialogWatch _dialogs = new DialogWatch();

		public SubmitTests()
		{
			ProgramFolder.Use();
			SampleDms.Fresh();
			XmlFileNames.VerifyXmlDirectory();
			new Worker().LoadNewRosFromDms();
		}

		public void Dispose()
		{
			_dialogs.Dispose();
		}

		[Fact]
		public void ReadyClaimsReachTheServiceAndAreMarkedDelivered()
		{
			SetLineStatus("100101", "R");
			Main.FrmMain main = Program.CreateMainForm();
			try
			{
				main.Show();
				// The test thread stays inside PerformClick until submission ends, so the send
				// form's Close button is pressed from timer ticks handled during that call.
				using (Timer close = new Timer { Interval = 100 })
				{
					close.Tick += delegate { PressCloseWhenSent(); };
					close.Start();
					main.mnuSubmit.PerformClick();
				}
				// The main window counts as usable again only once the send form has closed.
				Assert.True(main.Enabled);
			}
			finally
			{
				main.Close();
			}

			// RO 100101 has two jobs, read in JobNum order, and both must move from R to D.
			Assert.Equal(new[] { "D", "D" }, LineStatuses("100101"));
			Assert.Equal(2, MSSQLDbHelper.ExecuteDataTable("SELECT JobNum FROM RO_Jobs_SubmittedHistory WHERE RONum = @RONUM AND BAC = @BAC", Key("100101")).Rows.Count);
			// Single() requires exactly one stored claim file with this RO number in its name.
			string claim = File.ReadAllText(Directory.GetFiles(StarmsState(), "*100101*.json").Single());
			Assert.Contains("\"RepairOrderNumber\": \"100101\"", claim);
			Assert.Contains("\"LaborTotal\": 420", claim);
		}

		[Fact]
		public void FaultReplyLeavesTheJobsReadyAndIsRecorded()
		{
			SetLineStatus("100103", "R");
			// Clone copies the columns without any rows, so the send carries no repair order and
			// the service answers with a fault.
			DataTable noRepairOrders = Main.FrmMain.ReadyRos().Clone();
			bool closable = Send(noRepairOrders);

			Assert.True(closable);
			Assert.Equal(new[] { "R", "R" }, LineStatuses("100103"));
			Assert.Contains(ErrorTrackingManager.FindAllBodErrors().Values, e => e.Description.Contains("holds no repair order"));
			SetLineStatus("100103", "");
		}

		/// <summary>
		/// Sends through the send form; true when its Close button is enabled afterwards.
		/// </summary>
		private static bool Send(DataTable roList)
		{
			using (frmEbXmlComm comm = new frmEbXmlComm())
			{
				comm.RoList = roList;
				comm.Show();
				// A single DoEvents pass handles the form's pending messages, and the send must
				// finish within it for Close to be read as enabled.
				Application.DoEvents();
				return CloseButton(comm).Enabled;
			}
		}

		private static void PressCloseWhenSent()
		{
			// This yields null before the send form opens, so early ticks do nothing.
			frmEbXmlComm comm = Application.OpenForms.OfType<frmEbXmlComm>().FirstOrDefault();
			Button close = comm == null ? null : CloseButton(comm);
			if (close != null && close.Enabled)
			{
				close.PerformClick();
			}
		}

		private static Button CloseButton(frmEbXmlComm comm)
		{
			// btnClose is private and read by reflection, so renaming that field makes this throw.
			return (Button)typeof(frmEbXmlComm).GetField("btnClose", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(comm);
		}

		private static void SetLineStatus(string ro, string status)
		{
			MSSQLDbHelper.ExecuteNonQuery("UPDATE RO_Jobs SET LineStatus = @STATUS WHERE RONum = @RONUM AND BAC = @BAC",
				Key(ro).Concat(new[] { MSSQLDbHelper.CreateSqlParameter("@STATUS", SqlDbType.VarChar, 1, status) }).ToArray(), null);
		}

		private static string[] LineStatuses(string ro)
		{
			// ORDER BY JobNum keeps the statuses in a stable order for the array comparison.
			return MSSQLDbHelper.ExecuteDataTable("SELECT LineStatus FROM RO_Jobs WHERE RONum = @RONUM AND BAC = @BAC ORDER BY JobNum", Key(ro))
				.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
		}

		private static System.Data.SqlClient.SqlParameter[] Key(string ro)
		{
			return new[] {
				MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, ro),
				MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, OWSConfigManager.Settings.BACCode) };
		}

		private static string StarmsState()
		{
			// The claim files are read from the .run/starms folder under the sample DMS top
			// folder.
			return Path.Combine(SampleDms.Top(), ".run", "starms");
		}
	}
}

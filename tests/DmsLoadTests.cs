/*
 * Drives the main window's load-repair-orders menu and the cleanup form against a fresh sample
 * DMS. The load test checks which repair order numbers reach the cached RO list, that a second
 * load adds none, and which jobs the form shows for one order. The cleanup test checks which rows
 * its grid keeps after a delete.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// Loading repair orders from the sample DMS into the database, and the warranty-file cleanup.
	/// </summary>
	public class DmsLoadTests : IDisposable
	{
		private readonly DialogWatch _dialogs = new DialogWatch();

		public DmsLoadTests()
		{
			// Use is empty, but calling it runs ProgramFolder's static setup of application base
			// and configuration before any program code runs.
			ProgramFolder.Use();
			// Each test gets its own DMS copy, so orders loaded or changed by one test never reach
			// another.
			SampleDms.Fresh();
		}

		public void Dispose()
		{
			_dialogs.Dispose();
		}

		[Fact]
		public void LoadBringsNewRepairOrdersWithJobsOnce()
		{
			Main.FrmMain form = Program.CreateMainForm();
			try
			{
				form.Show();
				form.mnuLoadRos.PerformClick();
				Assert.Equal(string.Empty, _dialogs.Messages);
				string[] loaded = RoNumbers();
				Assert.Contains("100101", loaded);
				Assert.Contains("100103", loaded);
				Assert.DoesNotContain("100102", loaded);

				form.mnuLoadRos.PerformClick();
				// A second load must not duplicate orders already stored, so the count stays the
				// same.
				Assert.Equal(loaded.Length, RoNumbers().Length);

				// Row index is taken from the cached list, which assumes grdROs shows rows in that
				// order; DoEvents lets the selection handlers fill grdJobs before it is read.
				form.grdROs.CurrentCell = form.grdROs.Rows[System.Array.IndexOf(loaded, "100101")].Cells[0];
				Application.DoEvents();
				DataTable jobs = (DataTable)form.grdJobs.DataSource;
				Assert.Equal(new[] { "1", "2" }, jobs.Rows.Cast<DataRow>().Select(r => r["Job"].ToString()).ToArray());
				Assert.Equal("Engine oil leak at rear main seal", jobs.Rows[0]["Complaint"]);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void CleanupDeletesTheTickedOrderFromTheWarrantyFiles()
		{
			using (frmCleanup cleanup = new frmCleanup())
			{
				cleanup.Show();
				UltraGrid grid = Get<UltraGrid>(cleanup, "grdClaims");
				((DataTable)grid.DataSource).Rows[1]["DOSEND"] = true;
				Get<Button>(cleanup, "btnDelete").PerformClick();

				string[] left = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["RO_Num"].ToString()).ToArray();
				Assert.Equal(new[] { "100101", "100103" }, left);
			}
		}

		/// <summary>
		/// GetField returns null for an unknown name, and GetValue then throws
		/// NullReferenceException.
		/// </summary>
		private static T Get<T>(Form form, string control)
		{
			return (T)form.GetType().GetField(control, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private static string[] RoNumbers()
		{
			return CacheManager.frmSelectRO_ROList.Rows.Cast<DataRow>().Select(r => r["RONum"].ToString()).ToArray();
		}
	}
}

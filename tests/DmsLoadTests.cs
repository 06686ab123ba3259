using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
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
			ProgramFolder.Use();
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
				Assert.Equal(loaded.Length, RoNumbers().Length);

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
		public void CleanupDeletesTheChosenOrderFromTheWarrantyFiles()
		{
			Worker worker = new Worker();
			worker.DeleteROs(new[] { "100102" });

			string[] left = worker.RoListFromDms().Rows.Cast<DataRow>().Select(r => r["RO_Num"].ToString()).ToArray();
			Assert.Equal(new[] { "100101", "100103" }, left);
		}

		private static string[] RoNumbers()
		{
			return CacheManager.frmSelectRO_ROList.Rows.Cast<DataRow>().Select(r => r["RONum"].ToString()).ToArray();
		}
	}
}

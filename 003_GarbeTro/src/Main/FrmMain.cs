using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using GarbeTro.Common;

namespace GarbeTro.Main
{
	/// <summary>
	/// The main window: the dealer's repair orders with their jobs, and the menu that opens every
	/// job of the program.
	/// </summary>
	internal partial class FrmMain : Form
	{
		internal FrmMain()
		{
			InitializeComponent();
		}

		#region Repair order list

		/// <summary>
		/// Reloads the repair order list of the dealer from the database.
		/// </summary>
		internal void RefreshRoList()
		{
			try
			{
				ModComm.GetRoListFromMSSQL(OWSConfigManager.Settings.BACCode);
				grdROs.DataSource = CacheManager.frmSelectRO_ROList;
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, "FrmMain.RefreshRoList");
			}
		}

		/// <summary>
		/// Shows the jobs of the chosen repair order with their status.
		/// </summary>
		private void grdROs_SelectionChanged(object sender, EventArgs e)
		{
			if (grdROs.CurrentRow == null || grdROs.CurrentRow.DataBoundItem == null)
			{
				grdJobs.DataSource = null;
				return;
			}
			DataRow ro = ((DataRowView)grdROs.CurrentRow.DataBoundItem).Row;
			CacheManager.frmSelectRO_RONum = ro["RONum"].ToString();
			CacheManager.frmSelectRO_OpenDate = ro["OpenDate"].ToString();
			try
			{
				RepairOrderData roData = new RepairOrderData();
				roData.LoadBasicLineData(CacheManager.frmSelectRO_RONum, CacheManager.frmSelectRO_OpenDate, CacheManager.frmSelectRO_BAC);
				DataTable jobs = new DataTable();
				jobs.Columns.Add("Job");
				jobs.Columns.Add("Complaint");
				jobs.Columns.Add("Status");
				foreach (DataRow job in roData.REPAIRORDERJOB.Rows)
				{
					jobs.Rows.Add(job["Line_Number"], job["Complaint_Description"], CacheManager.GetJobStatusDisplayByCode(job["Repair_Download_Status"].ToString()));
				}
				grdJobs.DataSource = jobs;
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, "FrmMain.LoadJobs");
			}
		}

		#endregion

		#region DMS

		/// <summary>
		/// Runs a call on a Worker in its own AppDomain, as the program's DMS readers do, and
		/// unloads the domain afterwards.
		/// </summary>
		internal static void WithWorker(Action<Worker> call)
		{
			AppDomain domain = AppDomain.CreateDomain("Read DMS Files");
			try
			{
				call((Worker)domain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, typeof(Worker).FullName));
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		private void mnuLoadRos_Click(object sender, EventArgs e)
		{
			FormManager.ShowWaitForm();
			try
			{
				WithWorker(worker => worker.LoadNewRosFromDms());
			}
			finally
			{
				FormManager.CloseWaitForm();
			}
			RefreshRoList();
		}

		private void mnuAdvisorTech_Click(object sender, EventArgs e)
		{
			try
			{
				WithWorker(worker => worker.Fill_AdvisorTechInfo());
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, "Fill_AdvisorTechInfo");
			}
		}

		private void mnuLaborRates_Click(object sender, EventArgs e)
		{
			DataTable laborRates = null;
			WithWorker(worker =>
			{
				worker.GetLaborRates();
				laborRates = worker.LaborRates;
			});
			using (Form ratesForm = new Form())
			{
				DataGridView grid = new DataGridView();
				grid.Dock = DockStyle.Fill;
				grid.ReadOnly = true;
				grid.DataSource = laborRates;
				ratesForm.Controls.Add(grid);
				ratesForm.Text = "Labor Rates";
				ratesForm.StartPosition = FormStartPosition.CenterParent;
				ratesForm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Pulls the chosen repair order from the DMS again when the DMS still holds it.
		/// </summary>
		private void mnuReloadRo_Click(object sender, EventArgs e)
		{
			string ro = CacheManager.frmSelectRO_RONum;
			string openDate = CacheManager.frmSelectRO_OpenDate;
			string bac = CacheManager.frmSelectRO_BAC;
			bool reloaded = false;
			WithWorker(worker =>
			{
				reloaded = worker.ReloadPossible(ro, openDate);
				if (reloaded)
				{
					worker.ReloadData(ro, openDate, bac);
				}
			});
			if (!reloaded)
			{
				FormManager.ShowMessageDialog("Reload", true, true, "Repair order " + ro + " can not be reloaded from the DMS.", this);
			}
			RefreshRoList();
		}

		private void mnuCleanup_Click(object sender, EventArgs e)
		{
			using (frmCleanup cleanup = new frmCleanup())
			{
				cleanup.ShowDialog(this);
			}
		}

		#endregion

		private void FrmMain_Load(object sender, EventArgs e)
		{
			this.Text = "GarbeTro - " + OWSConfigManager.Settings.DealershipName + " (" + OWSConfigManager.Settings.BACCode + ")";
			RefreshRoList();
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}

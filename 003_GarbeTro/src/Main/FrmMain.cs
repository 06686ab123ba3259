using System;
using System.Data;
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
					jobs.Rows.Add(job["jobnum"], job["complaintdesc"], CacheManager.GetJobStatusDisplayByCode(job["Repair_Download_Status"].ToString()));
				}
				grdJobs.DataSource = jobs;
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, "FrmMain.LoadJobs");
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

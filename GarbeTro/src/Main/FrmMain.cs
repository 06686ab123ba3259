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
			DataRow ro = FormManager.SelectedRow(grdROs);
			if (ro == null)
			{
				grdJobs.DataSource = null;
				return;
			}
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

		#region Claims

		/// <summary>
		/// Opens the chosen job of the chosen repair order for editing.
		/// </summary>
		private void mnuEditJob_Click(object sender, EventArgs e)
		{
			DataRow job = FormManager.SelectedRow(grdJobs);
			if (job == null)
			{
				return;
			}
			using (EditClaims.FrmJob frmJob = new EditClaims.FrmJob())
			{
				frmJob.Ro = CacheManager.frmSelectRO_RONum;
				frmJob.Bac = CacheManager.frmSelectRO_BAC;
				frmJob.OpenDate = DateTime.Parse(CacheManager.frmSelectRO_OpenDate);
				frmJob.LINENUMBER = int.Parse(job["Job"].ToString());
				frmJob.ShowDialog(this);
			}
			grdROs_SelectionChanged(grdROs, EventArgs.Empty);
		}

		private void grdJobs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			mnuEditJob_Click(sender, e);
		}

		/// <summary>
		/// Previews the claim of the chosen repair order, with its cover page from the repair
		/// order's header.
		/// </summary>
		private void mnuPrintClaim_Click(object sender, EventArgs e)
		{
			RepairOrderData roData = new RepairOrderData();
			roData.LoadBasicLineData(CacheManager.frmSelectRO_RONum, CacheManager.frmSelectRO_OpenDate, CacheManager.frmSelectRO_BAC);
			DataRow ro = roData.REPAIRORDER.Rows[0];
			printClaim claim = new printClaim();
			claim.BAC = CacheManager.frmSelectRO_BAC;
			claim.RONum = CacheManager.frmSelectRO_RONum;
			claim.OpenDate = CacheManager.frmSelectRO_OpenDate;
			claim.Advisor = ro["AdvisorID_DMS"].ToString();
			claim.CustomerName = ro["CustName"].ToString();
			claim.VIN = ro["VIN"].ToString();
			claim.ModelYear = ro["Year"].ToString();
			claim.ModelMake = ro["Make"].ToString();
			claim.Model = ro["Model"].ToString();
			claim.VehicleLicense = ro["VehicleLicense"].ToString();
			claim.LicenseState = ro["VehicleLicenseState"].ToString();
			claim.Odometer = ro["Odometer"].ToString();
			claim.FranchiseVehicle = (bool)ro["FranchiseVehicle"];
			claim.EngineHours = ro["EngineHoursOpenRO"].ToString();
			claim.SpecialUseDesc = ro["SpecialVehicleDesc"].ToString();
			claim.Fleet = (bool)ro["Fleet"];
			claim.FleetCompany = ro["FleetCoName"].ToString();
			claim.FleetPO = ro["FleetPONum"].ToString();
			claim.FleetDriver = ro["DriverName"].ToString();
			claim.FleetDriverID = ro["DriverCard"].ToString();
			FormManager.ShowReport(claim.PrintOrPreview(CacheManager.PrintPreview.Preview), claim.PrtDoc_PrintPage, CacheManager.PrintPreview.Preview, "No claim data to print", this);
		}

		/// <summary>
		/// The repair orders with jobs ready to send (columns RO, BAC, open date).
		/// </summary>
		internal static DataTable ReadyRos()
		{
			return MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.READY_ROS, null);
		}

		private void mnuPrintReady_Click(object sender, EventArgs e)
		{
			printSubmitted submitted = new printSubmitted();
			submitted.rolist = ReadyRos();
			FormManager.ShowReport(submitted.PrintOrPreview(CacheManager.PrintPreview.Preview), submitted.PrtDoc_PrintPage, CacheManager.PrintPreview.Preview, "No claims are ready to submit.", this);
		}

		/// <summary>
		/// Sends the repair orders with jobs ready to send to the warranty service.
		/// </summary>
		private void mnuSubmit_Click(object sender, EventArgs e)
		{
			DataTable readyRos = ReadyRos();
			if (readyRos.Rows.Count == 0)
			{
				FormManager.ShowMessageDialog("No Claims", false, false, "No claims are ready to submit.", this);
				return;
			}
			using (frmEbXmlComm comm = new frmEbXmlComm())
			{
				comm.RoList = readyRos;
				comm.ShowDialog(this);
			}
			RefreshRoList();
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

		private void mnuSendErrors_Click(object sender, EventArgs e)
		{
			ExceptionTracker.SendExceptionsToASI();
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}

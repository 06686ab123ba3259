namespace GarbeTro.Main
{
	partial class FrmMain
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSendErrors = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuClaims = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditJob = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPrintClaim = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPrintReady = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSubmit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGetStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStatusList = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCodes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGetConcernCodes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGetConditionCodes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGetDamageCodes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPrintConcernCodes = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReconciliation = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGetReconciliation = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBrowseReconciliations = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResendReconciliation = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPrintReconciliationSummary = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPreviewReconciliationSummary = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPrintReconciliation = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPreviewReconciliation = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDms = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLoadRos = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReloadRo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAdvisorTech = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCleanup = new System.Windows.Forms.ToolStripMenuItem();
			this.splitMain = new System.Windows.Forms.SplitContainer();
			this.grdROs = new System.Windows.Forms.DataGridView();
			this.grdJobs = new System.Windows.Forms.DataGridView();
			this.mnuMain.SuspendLayout();
			this.splitMain.Panel1.SuspendLayout();
			this.splitMain.Panel2.SuspendLayout();
			this.splitMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuClaims, this.mnuStatus, this.mnuCodes, this.mnuReconciliation, this.mnuDms });
			this.mnuMain.Name = "mnuMain";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuSendErrors, this.mnuExit });
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Text = "&File";
			// 
			// mnuExit
			// 
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuSendErrors
			// 
			this.mnuSendErrors.Name = "mnuSendErrors";
			this.mnuSendErrors.Text = "&Send Error Logs";
			this.mnuSendErrors.Click += new System.EventHandler(this.mnuSendErrors_Click);
			// 
			// mnuClaims
			// 
			this.mnuClaims.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuEditJob, this.mnuPrintClaim, this.mnuPrintReady, this.mnuSubmit });
			this.mnuClaims.Name = "mnuClaims";
			this.mnuClaims.Text = "&Claims";
			// 
			// mnuEditJob
			// 
			this.mnuEditJob.Name = "mnuEditJob";
			this.mnuEditJob.Text = "&Edit Job";
			this.mnuEditJob.Click += new System.EventHandler(this.mnuEditJob_Click);
			// 
			// mnuPrintClaim
			// 
			this.mnuPrintClaim.Name = "mnuPrintClaim";
			this.mnuPrintClaim.Text = "&Print Claim";
			this.mnuPrintClaim.Click += new System.EventHandler(this.mnuPrintClaim_Click);
			// 
			// mnuPrintReady
			// 
			this.mnuPrintReady.Name = "mnuPrintReady";
			this.mnuPrintReady.Text = "Print Claims &Ready to Submit";
			this.mnuPrintReady.Click += new System.EventHandler(this.mnuPrintReady_Click);
			// 
			// mnuSubmit
			// 
			this.mnuSubmit.Name = "mnuSubmit";
			this.mnuSubmit.Text = "&Submit Claims";
			this.mnuSubmit.Click += new System.EventHandler(this.mnuSubmit_Click);
			// 
			// mnuStatus
			// 
			this.mnuStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuGetStatus, this.mnuStatusList });
			this.mnuStatus.Name = "mnuStatus";
			this.mnuStatus.Text = "Claim &Status";
			// 
			// mnuGetStatus
			// 
			this.mnuGetStatus.Name = "mnuGetStatus";
			this.mnuGetStatus.Text = "&Get Claim Status";
			this.mnuGetStatus.Click += new System.EventHandler(this.mnuGetStatus_Click);
			// 
			// mnuStatusList
			// 
			this.mnuStatusList.Name = "mnuStatusList";
			this.mnuStatusList.Text = "&Claim Statuses";
			this.mnuStatusList.Click += new System.EventHandler(this.mnuStatusList_Click);
			// 
			// mnuCodes
			// 
			this.mnuCodes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuGetConcernCodes, this.mnuGetConditionCodes, this.mnuGetDamageCodes, this.mnuPrintConcernCodes });
			this.mnuCodes.Name = "mnuCodes";
			this.mnuCodes.Text = "C&odes";
			// 
			// mnuGetConcernCodes
			// 
			this.mnuGetConcernCodes.Name = "mnuGetConcernCodes";
			this.mnuGetConcernCodes.Text = "Get &Concern Codes";
			this.mnuGetConcernCodes.Click += new System.EventHandler(this.mnuGetConcernCodes_Click);
			// 
			// mnuGetConditionCodes
			// 
			this.mnuGetConditionCodes.Name = "mnuGetConditionCodes";
			this.mnuGetConditionCodes.Text = "Get Con&dition Codes";
			this.mnuGetConditionCodes.Click += new System.EventHandler(this.mnuGetConditionCodes_Click);
			// 
			// mnuGetDamageCodes
			// 
			this.mnuGetDamageCodes.Name = "mnuGetDamageCodes";
			this.mnuGetDamageCodes.Text = "Get Dama&ge Codes";
			this.mnuGetDamageCodes.Click += new System.EventHandler(this.mnuGetDamageCodes_Click);
			// 
			// mnuPrintConcernCodes
			// 
			this.mnuPrintConcernCodes.Name = "mnuPrintConcernCodes";
			this.mnuPrintConcernCodes.Text = "&Print Concern Codes";
			this.mnuPrintConcernCodes.Click += new System.EventHandler(this.mnuPrintConcernCodes_Click);
			// 
			// mnuReconciliation
			// 
			this.mnuReconciliation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuGetReconciliation, this.mnuBrowseReconciliations, this.mnuResendReconciliation, this.mnuPrintReconciliationSummary, this.mnuPreviewReconciliationSummary, this.mnuPrintReconciliation, this.mnuPreviewReconciliation });
			this.mnuReconciliation.Name = "mnuReconciliation";
			this.mnuReconciliation.Text = "&Reconciliation";
			// 
			// mnuGetReconciliation
			// 
			this.mnuGetReconciliation.Name = "mnuGetReconciliation";
			this.mnuGetReconciliation.Text = "&Get Reconciliation...";
			this.mnuGetReconciliation.Click += new System.EventHandler(this.mnuGetReconciliation_Click);
			// 
			// mnuBrowseReconciliations
			// 
			this.mnuBrowseReconciliations.Name = "mnuBrowseReconciliations";
			this.mnuBrowseReconciliations.Text = "&Browse Reconciliations...";
			this.mnuBrowseReconciliations.Click += new System.EventHandler(this.mnuBrowseReconciliations_Click);
			// 
			// mnuResendReconciliation
			// 
			this.mnuResendReconciliation.Name = "mnuResendReconciliation";
			this.mnuResendReconciliation.Text = "&Write Reconciliation to DMS";
			this.mnuResendReconciliation.Click += new System.EventHandler(this.mnuResendReconciliation_Click);
			// 
			// mnuPrintReconciliationSummary
			// 
			this.mnuPrintReconciliationSummary.Name = "mnuPrintReconciliationSummary";
			this.mnuPrintReconciliationSummary.Text = "Print &Summary";
			this.mnuPrintReconciliationSummary.Click += new System.EventHandler(this.mnuPrintReconciliationSummary_Click);
			// 
			// mnuPreviewReconciliationSummary
			// 
			this.mnuPreviewReconciliationSummary.Name = "mnuPreviewReconciliationSummary";
			this.mnuPreviewReconciliationSummary.Text = "Pre&view Summary";
			this.mnuPreviewReconciliationSummary.Click += new System.EventHandler(this.mnuPreviewReconciliationSummary_Click);
			// 
			// mnuPrintReconciliation
			// 
			this.mnuPrintReconciliation.Name = "mnuPrintReconciliation";
			this.mnuPrintReconciliation.Text = "&Print Repair Order";
			this.mnuPrintReconciliation.Click += new System.EventHandler(this.mnuPrintReconciliation_Click);
			// 
			// mnuPreviewReconciliation
			// 
			this.mnuPreviewReconciliation.Name = "mnuPreviewReconciliation";
			this.mnuPreviewReconciliation.Text = "Previe&w Repair Order";
			this.mnuPreviewReconciliation.Click += new System.EventHandler(this.mnuPreviewReconciliation_Click);
			// 
			// mnuDms
			// 
			this.mnuDms.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuLoadRos, this.mnuReloadRo, this.mnuAdvisorTech, this.mnuCleanup });
			this.mnuDms.Name = "mnuDms";
			this.mnuDms.Text = "&DMS";
			// 
			// mnuLoadRos
			// 
			this.mnuLoadRos.Name = "mnuLoadRos";
			this.mnuLoadRos.Text = "&Load New Repair Orders";
			this.mnuLoadRos.Click += new System.EventHandler(this.mnuLoadRos_Click);
			// 
			// mnuReloadRo
			// 
			this.mnuReloadRo.Name = "mnuReloadRo";
			this.mnuReloadRo.Text = "&Reload Repair Order";
			this.mnuReloadRo.Click += new System.EventHandler(this.mnuReloadRo_Click);
			// 
			// mnuAdvisorTech
			// 
			this.mnuAdvisorTech.Name = "mnuAdvisorTech";
			this.mnuAdvisorTech.Text = "&Advisors and Technicians";
			this.mnuAdvisorTech.Click += new System.EventHandler(this.mnuAdvisorTech_Click);
			// 
			// mnuCleanup
			// 
			this.mnuCleanup.Name = "mnuCleanup";
			this.mnuCleanup.Text = "&Cleanup Warranty Files";
			this.mnuCleanup.Click += new System.EventHandler(this.mnuCleanup_Click);
			// 
			// splitMain
			// 
			this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitMain.Name = "splitMain";
			this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitMain.Panel1.Controls.Add(this.grdROs);
			this.splitMain.Panel2.Controls.Add(this.grdJobs);
			this.splitMain.SplitterDistance = 260;
			// 
			// grdROs
			// 
			this.grdROs.AllowUserToAddRows = false;
			this.grdROs.AllowUserToDeleteRows = false;
			this.grdROs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.grdROs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdROs.MultiSelect = false;
			this.grdROs.Name = "grdROs";
			this.grdROs.ReadOnly = true;
			this.grdROs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdROs.SelectionChanged += new System.EventHandler(this.grdROs_SelectionChanged);
			// 
			// grdJobs
			// 
			this.grdJobs.AllowUserToAddRows = false;
			this.grdJobs.AllowUserToDeleteRows = false;
			this.grdJobs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.grdJobs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdJobs.MultiSelect = false;
			this.grdJobs.Name = "grdJobs";
			this.grdJobs.ReadOnly = true;
			this.grdJobs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdJobs.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdJobs_CellDoubleClick);
			// 
			// FrmMain
			// 
			this.ClientSize = new System.Drawing.Size(800, 560);
			this.Controls.Add(this.splitMain);
			this.Controls.Add(this.mnuMain);
			this.MainMenuStrip = this.mnuMain;
			this.Name = "FrmMain";
			this.Text = "GarbeTro";
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.splitMain.Panel1.ResumeLayout(false);
			this.splitMain.Panel2.ResumeLayout(false);
			this.splitMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuExit;
		private System.Windows.Forms.ToolStripMenuItem mnuSendErrors;
		private System.Windows.Forms.ToolStripMenuItem mnuClaims;
		internal System.Windows.Forms.ToolStripMenuItem mnuEditJob;
		internal System.Windows.Forms.ToolStripMenuItem mnuPrintClaim;
		internal System.Windows.Forms.ToolStripMenuItem mnuPrintReady;
		internal System.Windows.Forms.ToolStripMenuItem mnuSubmit;
		private System.Windows.Forms.ToolStripMenuItem mnuStatus;
		internal System.Windows.Forms.ToolStripMenuItem mnuGetStatus;
		internal System.Windows.Forms.ToolStripMenuItem mnuStatusList;
		private System.Windows.Forms.ToolStripMenuItem mnuCodes;
		internal System.Windows.Forms.ToolStripMenuItem mnuGetConcernCodes;
		internal System.Windows.Forms.ToolStripMenuItem mnuGetConditionCodes;
		internal System.Windows.Forms.ToolStripMenuItem mnuGetDamageCodes;
		internal System.Windows.Forms.ToolStripMenuItem mnuPrintConcernCodes;
		private System.Windows.Forms.ToolStripMenuItem mnuReconciliation;
		internal System.Windows.Forms.ToolStripMenuItem mnuGetReconciliation;
		internal System.Windows.Forms.ToolStripMenuItem mnuBrowseReconciliations;
		internal System.Windows.Forms.ToolStripMenuItem mnuResendReconciliation;
		internal System.Windows.Forms.ToolStripMenuItem mnuPrintReconciliationSummary;
		internal System.Windows.Forms.ToolStripMenuItem mnuPreviewReconciliationSummary;
		internal System.Windows.Forms.ToolStripMenuItem mnuPrintReconciliation;
		internal System.Windows.Forms.ToolStripMenuItem mnuPreviewReconciliation;
		private System.Windows.Forms.ToolStripMenuItem mnuDms;
		internal System.Windows.Forms.ToolStripMenuItem mnuLoadRos;
		private System.Windows.Forms.ToolStripMenuItem mnuReloadRo;
		internal System.Windows.Forms.ToolStripMenuItem mnuAdvisorTech;
		private System.Windows.Forms.ToolStripMenuItem mnuCleanup;
		private System.Windows.Forms.SplitContainer splitMain;
		internal System.Windows.Forms.DataGridView grdROs;
		internal System.Windows.Forms.DataGridView grdJobs;
	}
}

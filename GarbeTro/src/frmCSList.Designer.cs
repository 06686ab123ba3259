namespace GarbeTro
{
	partial class frmCSList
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
			this.components = new System.ComponentModel.Container();
			this.tblForm = new System.Windows.Forms.TableLayoutPanel();
			this.flpFind = new System.Windows.Forms.FlowLayoutPanel();
			this.lblFrom = new System.Windows.Forms.Label();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.lblTo = new System.Windows.Forms.Label();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.btnFindDates = new System.Windows.Forms.Button();
			this.lblRONum = new System.Windows.Forms.Label();
			this.txtRONum = new System.Windows.Forms.TextBox();
			this.btnFindRO = new System.Windows.Forms.Button();
			this.grdStatuses = new System.Windows.Forms.DataGridView();
			this.colGenerationDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRONum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btnDisplay = new System.Windows.Forms.Button();
			this.rbByRO = new System.Windows.Forms.RadioButton();
			this.rbByStatus = new System.Windows.Forms.RadioButton();
			this.btnPreviewSummary = new System.Windows.Forms.Button();
			this.btnPrintSummary = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.tblForm.SuspendLayout();
			this.flpFind.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdStatuses)).BeginInit();
			this.flpButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tblForm
			// 
			this.tblForm.ColumnCount = 1;
			this.tblForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblForm.Controls.Add(this.flpFind, 0, 0);
			this.tblForm.Controls.Add(this.grdStatuses, 0, 1);
			this.tblForm.Controls.Add(this.flpButtons, 0, 2);
			this.tblForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblForm.Name = "tblForm";
			this.tblForm.RowCount = 3;
			this.tblForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tblForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			// 
			// flpFind
			// 
			this.flpFind.AutoSize = true;
			this.flpFind.Controls.Add(this.lblFrom);
			this.flpFind.Controls.Add(this.dtpFrom);
			this.flpFind.Controls.Add(this.lblTo);
			this.flpFind.Controls.Add(this.dtpTo);
			this.flpFind.Controls.Add(this.btnFindDates);
			this.flpFind.Controls.Add(this.lblRONum);
			this.flpFind.Controls.Add(this.txtRONum);
			this.flpFind.Controls.Add(this.btnFindRO);
			this.flpFind.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpFind.Name = "flpFind";
			// 
			// lblFrom
			// 
			this.lblFrom.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFrom.AutoSize = true;
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Text = "From:";
			// 
			// dtpFrom
			// 
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(100, 20);
			// 
			// lblTo
			// 
			this.lblTo.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblTo.AutoSize = true;
			this.lblTo.Name = "lblTo";
			this.lblTo.Text = "To:";
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(100, 20);
			// 
			// btnFindDates
			// 
			this.btnFindDates.Name = "btnFindDates";
			this.btnFindDates.Size = new System.Drawing.Size(90, 23);
			this.btnFindDates.Text = "Find by &Date";
			this.btnFindDates.UseVisualStyleBackColor = true;
			this.btnFindDates.Click += new System.EventHandler(this.btnFindDates_Click);
			// 
			// lblRONum
			// 
			this.lblRONum.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblRONum.AutoSize = true;
			this.lblRONum.Name = "lblRONum";
			this.lblRONum.Text = "Repair Order:";
			// 
			// txtRONum
			// 
			this.txtRONum.MaxLength = 10;
			this.txtRONum.Name = "txtRONum";
			this.txtRONum.Size = new System.Drawing.Size(80, 20);
			// 
			// btnFindRO
			// 
			this.btnFindRO.Name = "btnFindRO";
			this.btnFindRO.Size = new System.Drawing.Size(90, 23);
			this.btnFindRO.Text = "Find by &RO";
			this.btnFindRO.UseVisualStyleBackColor = true;
			this.btnFindRO.Click += new System.EventHandler(this.btnFindRO_Click);
			// 
			// grdStatuses
			// 
			this.grdStatuses.AllowUserToAddRows = false;
			this.grdStatuses.AllowUserToDeleteRows = false;
			this.grdStatuses.AutoGenerateColumns = false;
			this.grdStatuses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.grdStatuses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colGenerationDate, this.colRONum });
			this.grdStatuses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdStatuses.MultiSelect = false;
			this.grdStatuses.Name = "grdStatuses";
			this.grdStatuses.ReadOnly = true;
			this.grdStatuses.RowHeadersVisible = false;
			this.grdStatuses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdStatuses.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdStatuses_CellDoubleClick);
			// 
			// colGenerationDate
			// 
			this.colGenerationDate.DataPropertyName = "GenerationDate";
			this.colGenerationDate.DefaultCellStyle.Format = "MM/dd/yyyy HH:mm:ss";
			this.colGenerationDate.HeaderText = "Generation Date";
			this.colGenerationDate.Name = "colGenerationDate";
			// 
			// colRONum
			// 
			this.colRONum.DataPropertyName = "RONum";
			this.colRONum.HeaderText = "Repair Order";
			this.colRONum.Name = "colRONum";
			// 
			// flpButtons
			// 
			this.flpButtons.AutoSize = true;
			this.flpButtons.Controls.Add(this.btnDisplay);
			this.flpButtons.Controls.Add(this.rbByRO);
			this.flpButtons.Controls.Add(this.rbByStatus);
			this.flpButtons.Controls.Add(this.btnPreviewSummary);
			this.flpButtons.Controls.Add(this.btnPrintSummary);
			this.flpButtons.Controls.Add(this.btnClose);
			this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpButtons.Name = "flpButtons";
			// 
			// btnDisplay
			// 
			this.btnDisplay.Name = "btnDisplay";
			this.btnDisplay.Size = new System.Drawing.Size(75, 23);
			this.btnDisplay.Text = "D&isplay";
			this.btnDisplay.UseVisualStyleBackColor = true;
			this.btnDisplay.Click += new System.EventHandler(this.btnDisplay_Click);
			// 
			// rbByRO
			// 
			this.rbByRO.AutoSize = true;
			this.rbByRO.Checked = true;
			this.rbByRO.Name = "rbByRO";
			this.rbByRO.Text = "Summary by RO";
			this.rbByRO.UseVisualStyleBackColor = true;
			// 
			// rbByStatus
			// 
			this.rbByStatus.AutoSize = true;
			this.rbByStatus.Name = "rbByStatus";
			this.rbByStatus.Text = "Summary by Status";
			this.rbByStatus.UseVisualStyleBackColor = true;
			// 
			// btnPreviewSummary
			// 
			this.btnPreviewSummary.Name = "btnPreviewSummary";
			this.btnPreviewSummary.Size = new System.Drawing.Size(110, 23);
			this.btnPreviewSummary.Text = "Pre&view Summary";
			this.btnPreviewSummary.UseVisualStyleBackColor = true;
			this.btnPreviewSummary.Click += new System.EventHandler(this.btnPreviewSummary_Click);
			// 
			// btnPrintSummary
			// 
			this.btnPrintSummary.Name = "btnPrintSummary";
			this.btnPrintSummary.Size = new System.Drawing.Size(100, 23);
			this.btnPrintSummary.Text = "&Print Summary";
			this.btnPrintSummary.UseVisualStyleBackColor = true;
			this.btnPrintSummary.Click += new System.EventHandler(this.btnPrintSummary_Click);
			// 
			// btnClose
			// 
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmCSList
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(640, 420);
			this.Controls.Add(this.tblForm);
			this.Name = "frmCSList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Claim Statuses";
			this.Load += new System.EventHandler(this.frmCSList_Load);
			this.tblForm.ResumeLayout(false);
			this.tblForm.PerformLayout();
			this.flpFind.ResumeLayout(false);
			this.flpFind.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdStatuses)).EndInit();
			this.flpButtons.ResumeLayout(false);
			this.flpButtons.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tblForm;
		private System.Windows.Forms.FlowLayoutPanel flpFind;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.Button btnFindDates;
		private System.Windows.Forms.Label lblRONum;
		private System.Windows.Forms.TextBox txtRONum;
		private System.Windows.Forms.Button btnFindRO;
		private System.Windows.Forms.DataGridView grdStatuses;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGenerationDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRONum;
		private System.Windows.Forms.FlowLayoutPanel flpButtons;
		private System.Windows.Forms.Button btnDisplay;
		private System.Windows.Forms.RadioButton rbByRO;
		private System.Windows.Forms.RadioButton rbByStatus;
		private System.Windows.Forms.Button btnPreviewSummary;
		private System.Windows.Forms.Button btnPrintSummary;
		private System.Windows.Forms.Button btnClose;
	}
}

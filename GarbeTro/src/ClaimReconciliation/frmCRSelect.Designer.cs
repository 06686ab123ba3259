namespace GarbeTro.ClaimReconciliation
{
	partial class frmCRSelect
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
			this.lblStart = new System.Windows.Forms.Label();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.lblEnd = new System.Windows.Forms.Label();
			this.dtpEnd = new System.Windows.Forms.DateTimePicker();
			this.btnByDate = new System.Windows.Forms.Button();
			this.lblRONum = new System.Windows.Forms.Label();
			this.txtRONum = new System.Windows.Forms.TextBox();
			this.btnByRO = new System.Windows.Forms.Button();
			this.grdDispositions = new System.Windows.Forms.DataGridView();
			this.colDateClaimPaid = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colGenerationDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colESPRegistrationAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.grdROs = new System.Windows.Forms.DataGridView();
			this.colRONum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colVIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grdDispositions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdROs)).BeginInit();
			this.SuspendLayout();
			// 
			// lblStart
			// 
			this.lblStart.Location = new System.Drawing.Point(12, 15);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(60, 20);
			this.lblStart.TabIndex = 0;
			this.lblStart.Text = "Paid from";
			// 
			// dtpStart
			// 
			this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpStart.Location = new System.Drawing.Point(75, 12);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(110, 20);
			this.dtpStart.TabIndex = 1;
			// 
			// lblEnd
			// 
			this.lblEnd.Location = new System.Drawing.Point(195, 15);
			this.lblEnd.Name = "lblEnd";
			this.lblEnd.Size = new System.Drawing.Size(25, 20);
			this.lblEnd.TabIndex = 2;
			this.lblEnd.Text = "to";
			// 
			// dtpEnd
			// 
			this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpEnd.Location = new System.Drawing.Point(222, 12);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(110, 20);
			this.dtpEnd.TabIndex = 3;
			// 
			// btnByDate
			// 
			this.btnByDate.Location = new System.Drawing.Point(340, 10);
			this.btnByDate.Name = "btnByDate";
			this.btnByDate.Size = new System.Drawing.Size(75, 23);
			this.btnByDate.TabIndex = 4;
			this.btnByDate.Text = "&Show";
			this.btnByDate.UseVisualStyleBackColor = true;
			this.btnByDate.Click += new System.EventHandler(this.btnByDate_Click);
			// 
			// lblRONum
			// 
			this.lblRONum.Location = new System.Drawing.Point(12, 44);
			this.lblRONum.Name = "lblRONum";
			this.lblRONum.Size = new System.Drawing.Size(60, 20);
			this.lblRONum.TabIndex = 5;
			this.lblRONum.Text = "RO No.";
			// 
			// txtRONum
			// 
			this.txtRONum.Location = new System.Drawing.Point(75, 41);
			this.txtRONum.MaxLength = 10;
			this.txtRONum.Name = "txtRONum";
			this.txtRONum.Size = new System.Drawing.Size(110, 20);
			this.txtRONum.TabIndex = 6;
			// 
			// btnByRO
			// 
			this.btnByRO.Location = new System.Drawing.Point(195, 39);
			this.btnByRO.Name = "btnByRO";
			this.btnByRO.Size = new System.Drawing.Size(75, 23);
			this.btnByRO.TabIndex = 7;
			this.btnByRO.Text = "&Find RO";
			this.btnByRO.UseVisualStyleBackColor = true;
			this.btnByRO.Click += new System.EventHandler(this.btnByRO_Click);
			// 
			// grdDispositions
			// 
			this.grdDispositions.AllowUserToAddRows = false;
			this.grdDispositions.AllowUserToDeleteRows = false;
			this.grdDispositions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grdDispositions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.grdDispositions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colDateClaimPaid, this.colGenerationDate, this.colESPRegistrationAmt });
			this.grdDispositions.Location = new System.Drawing.Point(12, 72);
			this.grdDispositions.MultiSelect = false;
			this.grdDispositions.Name = "grdDispositions";
			this.grdDispositions.ReadOnly = true;
			this.grdDispositions.RowHeadersVisible = false;
			this.grdDispositions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdDispositions.Size = new System.Drawing.Size(476, 150);
			this.grdDispositions.TabIndex = 8;
			this.grdDispositions.SelectionChanged += new System.EventHandler(this.grdDispositions_SelectionChanged);
			// 
			// colDateClaimPaid
			// 
			this.colDateClaimPaid.DataPropertyName = "DateClaimPaid";
			this.colDateClaimPaid.DefaultCellStyle.Format = "d";
			this.colDateClaimPaid.HeaderText = "Claim Paid";
			this.colDateClaimPaid.Name = "colDateClaimPaid";
			// 
			// colGenerationDate
			// 
			this.colGenerationDate.DataPropertyName = "GenerationDate";
			this.colGenerationDate.HeaderText = "Generated";
			this.colGenerationDate.Name = "colGenerationDate";
			// 
			// colESPRegistrationAmt
			// 
			this.colESPRegistrationAmt.DataPropertyName = "ESPRegistrationAmt";
			this.colESPRegistrationAmt.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.colESPRegistrationAmt.DefaultCellStyle.Format = "#,##0.00";
			this.colESPRegistrationAmt.HeaderText = "ESP Registration";
			this.colESPRegistrationAmt.Name = "colESPRegistrationAmt";
			// 
			// grdROs
			// 
			this.grdROs.AllowUserToAddRows = false;
			this.grdROs.AllowUserToDeleteRows = false;
			this.grdROs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grdROs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.grdROs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colRONum, this.colVIN });
			this.grdROs.Location = new System.Drawing.Point(12, 230);
			this.grdROs.MultiSelect = false;
			this.grdROs.Name = "grdROs";
			this.grdROs.ReadOnly = true;
			this.grdROs.RowHeadersVisible = false;
			this.grdROs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdROs.Size = new System.Drawing.Size(476, 150);
			this.grdROs.TabIndex = 9;
			// 
			// colRONum
			// 
			this.colRONum.DataPropertyName = "RONum";
			this.colRONum.HeaderText = "RO No.";
			this.colRONum.Name = "colRONum";
			// 
			// colVIN
			// 
			this.colVIN.DataPropertyName = "VIN";
			this.colVIN.HeaderText = "VIN";
			this.colVIN.Name = "colVIN";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(332, 390);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(413, 390);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmCRSelect
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(500, 425);
			this.Controls.Add(this.lblStart);
			this.Controls.Add(this.dtpStart);
			this.Controls.Add(this.lblEnd);
			this.Controls.Add(this.dtpEnd);
			this.Controls.Add(this.btnByDate);
			this.Controls.Add(this.lblRONum);
			this.Controls.Add(this.txtRONum);
			this.Controls.Add(this.btnByRO);
			this.Controls.Add(this.grdDispositions);
			this.Controls.Add(this.grdROs);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(450, 350);
			this.Name = "frmCRSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Claim Reconciliations";
			this.Load += new System.EventHandler(this.frmCRSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdDispositions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdROs)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.Label lblEnd;
		private System.Windows.Forms.DateTimePicker dtpEnd;
		private System.Windows.Forms.Button btnByDate;
		private System.Windows.Forms.Label lblRONum;
		private System.Windows.Forms.TextBox txtRONum;
		private System.Windows.Forms.Button btnByRO;
		private System.Windows.Forms.DataGridView grdDispositions;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDateClaimPaid;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGenerationDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colESPRegistrationAmt;
		private System.Windows.Forms.DataGridView grdROs;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRONum;
		private System.Windows.Forms.DataGridViewTextBoxColumn colVIN;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}

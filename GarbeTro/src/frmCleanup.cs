/*
 * Lists repair orders read by a Worker object and deletes the ones the user ticks. LoadList
 * creates the Worker in a temporary AppDomain, takes its DataTable, unloads the domain, adds a
 * Boolean DOSEND column and binds the table to grdClaims, where only that column stays editable.
 * The checkboxes and Select All change DOSEND, GetRoList gathers the ticked RO_Num values, and the
 * delete button passes them to a Worker in a fresh domain before reloading the list.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using Microsoft.Win32;
using VeltaRio.Common;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace GarbeTro
{
	public class frmCleanup : Form
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel panel1;
		private UltraGrid grdClaims;
		private UltraPopupControlContainer ultraPopupControlContainer1;
		private Label lblSelectAll;
		private Button btnDelete;
		private Button btnExit;

		public frmCleanup()
		{
			InitializeComponent();
		}

		/// <summary>
		/// KeyPreview is set, so F1 reaches the form before the focused control and opens help for
		/// the form's Name; other keys go to the base handler.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				e.Handled = true;
				FormManager.ShowVeltaRioHelp(this.Name);
			}
			else
			{
				e.Handled = false;
				base.OnKeyUp(e);
			}
		}

		private void frmCleanup_Load(object sender, EventArgs e)
		{
			FormManager.CenterForm(this);
			LoadList();
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			string[] roList;

			roList = GetRoList();
			// GetRoList returns null rather than an empty array when nothing is ticked, so this is
			// the only guard before deleting.
			if (roList == null)
			{
				MessageBox.Show("No claims selected.  Please select a ro and try again.",
					"Delete", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// The Worker is usable only while this domain exists, so its call must finish before
			// Unload.
			AppDomain ad = AppDomain.CreateDomain("Read DMS Files");
			Worker worker = (Worker)ad.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, typeof(Worker).FullName);
			worker.DeleteROs(roList);
			AppDomain.Unload(ad);

			LoadList();
		}

		private void lblSelectAll_Click(object sender, EventArgs e)
		{
			DataTable dt = (DataTable)grdClaims.DataSource;

			// select all unless every row is already selected
			bool newValue = false;
			// Any unticked row makes the new value true; only when every row is ticked, or the
			// table is empty, does it stay false. With three rows and two ticked, one click ticks
			// all three and the next clears them.
			foreach (DataRow row in dt.Rows)
			{
				if ((bool)row["dosend"] == false)
				{
					newValue = true;
					break;
				}
			}

			// mark all rows with new value
			foreach (DataRow row in dt.Rows)
				row["dosend"] = newValue;
		}

		// ===============================================================================
		//
		//                   G R I D     E V E N T     H A N D L I N G
		//
		// ===============================================================================

		private void grdClaims_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			// Every column is first locked; the switch unlocks DOSEND, fixes widths by setting
			// Width, MinWidth and MaxWidth equal, and hides columns it does not name.
			foreach (UltraGridColumn column in e.Layout.Bands[0].Columns)
			{
				// prevent control from allow filtering of columns
				column.AllowRowFiltering = DefaultableBoolean.False;

				// prevent control from allow editing of cells (except the selection column)
				column.CellActivation = Activation.NoEdit;

				// format each column as necessary
				switch (column.Key)
				{
					case "DOSEND":
						column.Header.Caption = "";
						column.CellActivation = Activation.AllowEdit;
						column.Width = 30;
						column.MinWidth = column.Width;
						column.MaxWidth = column.Width;
						column.Header.VisiblePosition = 0;
						break;
					case "RO_Num":
						column.Header.Caption = "RO";
						column.CellAppearance.TextHAlign = HAlign.Center;
						column.Width = 70;
						column.MinWidth = column.Width;
						column.MaxWidth = column.Width;
						break;
					case "SB":
						column.Header.Caption = "SB";
						column.CellAppearance.TextHAlign = HAlign.Center;
						column.Width = 70;
						column.Hidden = true;
						column.MinWidth = column.Width;
						column.MaxWidth = column.Width;
						break;
					case "Open_Date":
						column.Header.Caption = "DATE";
						column.CellAppearance.TextHAlign = HAlign.Center;
						column.Width = 90;
						column.MinWidth = column.Width;
						column.MaxWidth = column.Width;
						break;
					case "Year":
						column.Header.Caption = "YEAR";
						column.Width = 70;
						column.MinWidth = column.Width;
						column.MaxWidth = column.Width;
						break;
					case "Make":
						column.Header.Caption = "MAKE";
						break;
					case "Model":
						column.Header.Caption = "MODEL";
						column.Hidden = true;
						break;
					case "Name":
						column.Header.Caption = "NAME";
						break;
					default:
						column.Hidden = true;
						break;
				}
			}
		}

		// ===============================================================================
		//
		//                      H E L P E R     R O U T I N E S
		//
		// ===============================================================================

		private void LoadList()
		{
			AppDomain ad = AppDomain.CreateDomain("Read DMS Files");
			Worker worker = (Worker)ad.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, typeof(Worker).FullName);
			// The new DOSEND column is filled with false because new cells hold DBNull, which the
			// (bool) casts elsewhere would reject, and it is added before binding so
			// grdClaims_InitializeLayout can format it.
			DataTable table = worker.RoListFromDms();
			AppDomain.Unload(ad);

			// add new column to indicate if RO will be sent
			table.Columns.Add("DOSEND", typeof(Boolean));

			// preset selection values to false
			foreach (DataRow row in table.Rows)
				row["DOSEND"] = false;

			// assign table to grid
			grdClaims.DataSource = table;
		}

		private string[] GetRoList()
		{
			// A tick counts only once the grid commits it to the DataRow. The "dosend" key finds
			// DOSEND because DataTable column lookup falls back to ignoring case.
			DataTable dt = (DataTable)grdClaims.DataSource;

			// get number of rows marked to be sent
			int selected = 0;
			// Counting first sizes the array exactly; the second pass fills it in row order, so
			// with rows two and four of five ticked it returns those two RO_Num values.
			foreach (DataRow row in dt.Rows)
			{
				if ((bool)row["dosend"])
					selected++;
			}

			// create string array to hold RO's
			string[] roList;

			// check value to make selections are made
			if (selected == 0)
				roList = null;

			// load RO array with RO numbers
			else
			{
				roList = new string[selected];
				int i = 0;

				foreach (DataRow row in dt.Rows)
				{
					if ((bool)row["dosend"])
					{
						roList[i] = (string)row["RO_Num"];
						i++;
					}
				}
			}

			return roList;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance layoutAppearance = new Infragistics.Win.Appearance();
			UltraGridBand band = new UltraGridBand("", -1);
			Infragistics.Win.Appearance bandHeaderAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCleanup));
			tableLayoutPanel1 = new TableLayoutPanel();
			panel1 = new Panel();
			btnDelete = new Button();
			lblSelectAll = new Label();
			btnExit = new Button();
			grdClaims = new UltraGrid();
			ultraPopupControlContainer1 = new UltraPopupControlContainer(components);
			tableLayoutPanel1.SuspendLayout();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)grdClaims).BeginInit();
			this.SuspendLayout();
			//
			// tableLayoutPanel1
			//
			tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(panel1, 0, 1);
			tableLayoutPanel1.Controls.Add(grdClaims, 0, 0);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanel1.Size = new System.Drawing.Size(794, 572);
			tableLayoutPanel1.TabIndex = 0;
			//
			// panel1
			//
			panel1.Controls.Add(btnDelete);
			panel1.Controls.Add(lblSelectAll);
			panel1.Controls.Add(btnExit);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new System.Drawing.Point(3, 529);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(788, 40);
			panel1.TabIndex = 12;
			//
			// btnDelete
			//
			btnDelete.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnDelete.Location = new System.Drawing.Point(646, 0);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new System.Drawing.Size(133, 33);
			btnDelete.TabIndex = 14;
			btnDelete.TabStop = false;
			btnDelete.Text = "Delete Selected";
			btnDelete.UseVisualStyleBackColor = false;
			btnDelete.Click += new EventHandler(btnDelete_Click);
			//
			// lblSelectAll
			//
			lblSelectAll.AutoSize = true;
			lblSelectAll.Cursor = Cursors.Hand;
			lblSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblSelectAll.ForeColor = System.Drawing.Color.White;
			lblSelectAll.Location = new System.Drawing.Point(144, 10);
			lblSelectAll.Name = "lblSelectAll";
			lblSelectAll.Size = new System.Drawing.Size(76, 17);
			lblSelectAll.TabIndex = 13;
			lblSelectAll.Text = "Select All";
			lblSelectAll.Click += new EventHandler(lblSelectAll_Click);
			//
			// btnExit
			//
			btnExit.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnExit.Location = new System.Drawing.Point(3, 3);
			btnExit.Name = "btnExit";
			btnExit.Size = new System.Drawing.Size(112, 33);
			btnExit.TabIndex = 11;
			btnExit.TabStop = false;
			btnExit.Text = "Exit";
			btnExit.UseVisualStyleBackColor = false;
			btnExit.Click += new EventHandler(btnExit_Click);
			//
			// grdClaims
			//
			layoutAppearance.BackColor = System.Drawing.Color.White;
			layoutAppearance.FontData.SizeInPoints = 9F;
			grdClaims.DisplayLayout.Appearance = layoutAppearance;
			grdClaims.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			bandHeaderAppearance.BackColor = System.Drawing.Color.Blue;
			bandHeaderAppearance.FontData.SizeInPoints = 8F;
			bandHeaderAppearance.ForeColor = System.Drawing.Color.White;
			band.Header.Appearance = bandHeaderAppearance;
			grdClaims.DisplayLayout.BandsSerializer.Add(band);
			grdClaims.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
			grdClaims.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
			grdClaims.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			grdClaims.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			grdClaims.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			grdClaims.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
			grdClaims.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
			grdClaims.DisplayLayout.Override.FixedRowSortOrder = FixedRowSortOrder.FixOrder;
			headerAppearance.FontData.Name = "Arial";
			headerAppearance.FontData.SizeInPoints = 8F;
			grdClaims.DisplayLayout.Override.HeaderAppearance = headerAppearance;
			grdClaims.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			grdClaims.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			grdClaims.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			grdClaims.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
			grdClaims.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
			grdClaims.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
			grdClaims.Dock = DockStyle.Fill;
			grdClaims.Location = new System.Drawing.Point(3, 3);
			grdClaims.Name = "grdClaims";
			grdClaims.Size = new System.Drawing.Size(788, 520);
			grdClaims.TabIndex = 13;
			grdClaims.Text = "Claims";
			grdClaims.UpdateMode = UpdateMode.OnRowChangeOrLostFocus;
			grdClaims.InitializeLayout += new InitializeLayoutEventHandler(grdClaims_InitializeLayout);
			//
			// frmCleanup
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(36, 67, 118);
			this.ClientSize = new System.Drawing.Size(794, 572);
			this.ControlBox = false;
			this.Controls.Add(tableLayoutPanel1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(800, 600);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "frmCleanup";
			this.Text = "Cleanup Warranty Files";
			this.Load += new EventHandler(frmCleanup_Load);
			tableLayoutPanel1.ResumeLayout(false);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)grdClaims).EndInit();
			this.ResumeLayout(false);
		}
	}
}

/*
 * Shows the claim status of one repair order, keyed by the BAC, RO number and generation date that
 * CacheManager must already hold. On Load, Fill_JobNumList runs a stored procedure and sorts its
 * rows into two staging tables, numeric line numbers and the rest. CopyListsToJobs then merges
 * them into the Jobs table bound to grdJobs. Clicking a line fills the details panel from that
 * row's hidden columns, and Fill_Exceptions fetches the line's exceptions into grdExceptions.
 * Print and Print Preview build a fresh PrintDocument through PrintStatus from the same three
 * keys.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using GarbeTro.ClaimStatus;
using GarbeTro.Common;

namespace GarbeTro
{
	/// <summary>
	/// Read-only claim status screen for one repair order, identified by the BAC, RO number and
	/// generation date held in CacheManager.
	/// </summary>
	public class frmCSDisplay : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container for designer components; the print preview dialog is created with it, so
		/// Dispose releases that dialog with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnFix;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnPreview;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Panel panJobCard;
		private System.Windows.Forms.TableLayoutPanel tblJobCard;
		private System.Windows.Forms.Label lblRONum;
		private System.Windows.Forms.Label txtRONum;
		private System.Windows.Forms.Label txtGenerationDate;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Panel panJobList;
		private System.Windows.Forms.Label txtBAC;
		private System.Windows.Forms.Label lblBAC;
		/// <summary>
		/// Replaced by GenerateReport on each Print or Preview click, so a PrintPage handler added
		/// on one click stays with that click's document.
		/// </summary>
		private System.Drawing.Printing.PrintDocument printDocument1;
		private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.Label lblGenerationDate;
		private Infragistics.Win.UltraWinGrid.UltraGrid grdJobs;
		private System.Windows.Forms.TableLayoutPanel tblForm;
		private System.Windows.Forms.TableLayoutPanel tblButtons;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panJob;
		private System.Windows.Forms.GroupBox gbExceptions;
		private Infragistics.Win.UltraWinGrid.UltraGrid grdExceptions;
		private System.Windows.Forms.TableLayoutPanel panJobGen;
		private System.Windows.Forms.Label lblJobNum;
		private System.Windows.Forms.Label lblStatusDesc;
		private System.Windows.Forms.Label txtJobNum;
		private System.Windows.Forms.Label lblApprovedAmt;
		private System.Windows.Forms.Label txtApprovedAmt;
		private System.Windows.Forms.Label lblStatusCode;
		private System.Windows.Forms.Label lblTransactionType;
		private System.Windows.Forms.Label lblScheduledDeleteDate;
		private System.Windows.Forms.Label txtStatusCode;
		private System.Windows.Forms.Label txtClaimProcessingPeriod;
		private System.Windows.Forms.Label txtScheduledDeleteDate;
		private System.Windows.Forms.Label lblClaimSource;
		private System.Windows.Forms.Label txtClaimSource;
		private System.Windows.Forms.Panel panWNotes;
		private System.Windows.Forms.Label txtStatusDesc;

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// F1 opens help keyed on this form's Name; every other key goes on to the base
			// handling.
			if(e.KeyCode == Keys.F1)
			{
				e.Handled = true;
				FormManager.ShowVeltaRioHelp(Name);
			}
			else
			{
				e.Handled = false;
				base.OnKeyUp(e);
			}
		}

		/// <summary>
		/// Display table bound to grdJobs. Fill_JobNumList adds its columns once, and
		/// CopyListsToJobs adds rows with non-numeric line numbers first. Display_JobDetails reads
		/// its hidden columns through the grid.
		/// </summary>
		private System.Data.DataTable Jobs = new System.Data.DataTable();
		/// <summary>
		/// Gets no columns here: the first SqlDataAdapter.Fill adds them from the result set, and
		/// later fills reuse them.
		/// </summary>
		private System.Data.DataTable Exceptions = new System.Data.DataTable();

		public frmCSDisplay()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The header labels come from CacheManager, so the CSDisplay values must be set before
		/// this form is shown.
		/// </summary>
		private void frmCSDisplay_Load(object sender, System.EventArgs e)
		{
			FormManager.CenterForm(this);
			// Fix is always disabled here, so btnFix_Click is only reached if something else
			// enables the button.
			btnFix.Enabled = false;
			btnPreview.Enabled = true;
			btnPrint.Enabled = true;
			
			// DateTime.ToString() uses the current culture's general format, which shows seconds
			// but not milliseconds; GenerateReport formats the full value separately.
			txtGenerationDate.Text = CacheManager.CSDisplay_GenerationDate.ToString();
			txtRONum.Text = CacheManager.CSDisplay_RONum;
			txtBAC.Text = CacheManager.CSDisplay_BAC;

			// The details panel stays hidden until a line is clicked; Display_JobDetails makes it
			// visible.
			panJob.Visible = false;
			// Both grids are unbound before loading, so neither shows stale rows while the query
			// runs.
			grdExceptions.DataSource = null;
			grdJobs.DataSource = null;

			Fill_JobNumList();
			Check_Job_Status();
		}
			
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			// The same PrintStatus instance builds the document and draws its pages, so the
			// PrintPage handler below must come from this cprs and not a new one.
			PrintStatus cprs = new PrintStatus();
			printDocument1 = GenerateReport(false, cprs);
            
			if(printDocument1 != null)
			{
				// The page handler is attached only after the null check, because GenerateReport
				// returns null on failure.
				printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(cprs.PrtDocPrintPage);

				// Cancelling the printer dialog leaves the built document unprinted, and nothing
				// is sent.
				if(this.printDialog1.ShowDialog() == DialogResult.OK)
				{
					// Only the chosen printer's name is copied from the dialog; the other dialog
					// settings are not applied to the document.
					printDocument1.PrinterSettings.PrinterName = this.printDialog1.PrinterSettings.PrinterName;
					printDocument1.Print();
				}
			}
			else
			{
				FormManager.ShowMessageDialog("No Data", false, false, "No summary data to print", this);
			}

		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			// A new PrintStatus on each click, so no page state carries over from an earlier print
			// or preview.
			PrintStatus cprs = new PrintStatus();

			this.printDocument1 = GenerateReport(true, cprs);

			if(printDocument1 != null)
			{
				printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(cprs.PrtDocPrintPage);

				// The preview dialog draws its pages through the PrintPage handler attached just
				// above.
				this.ultraPrintPreviewDialog1.Document = this.printDocument1;
				// Preview always starts from the full page range, whatever range an earlier print
				// left on the document.
				this.ultraPrintPreviewDialog1.Document.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
				this.ultraPrintPreviewDialog1.ShowDialog(this);
			}
			else
			{
				FormManager.ShowMessageDialog("No Data", false, false, "No summary data to print", this);
			}
		}

		private void btnFix_Click(object sender, System.EventArgs e)
		{
			// deactivate current window
			Visible = false;
			
			// open up the edits screen
			GarbeTro.EditClaims.FrmJob frm = new GarbeTro.EditClaims.FrmJob();

			// set the jobcardnum so it goes to the correct job
			CacheManager.FromSummary = true;
			// Both cache values must be set before ShowDialog, since the edit form is opened only
			// after this point.
			CacheManager.JobCardNum = txtRONum.Text;
			
			// ShowDialog blocks until the edit form closes, so this form becomes visible again
			// only after that.
			frm.ShowDialog(this);

			// reactivate current window
			Visible = true;
			// ShowDialog does not dispose the form when it closes, so it is disposed here.
			frm.Dispose();
		}

		/// <summary>
		/// Runs when grdJobs is bound to Jobs, so the columns here are the ten that
		/// CreateJobColumnsNonNumeric creates. Only the line number and amount stay visible.
		/// </summary>
		private void grdJobs_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			Infragistics.Win.UltraWinGrid.ColumnsCollection columns = e.Layout.Bands[0].Columns;

			foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in columns)
			{
				// Rows are neither filtered nor edited here; the grid is only a picker for the
				// details panel.
				column.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
				column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
				// Every header is left-aligned, whether its column is visible or hidden.
				column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
				switch (column.Key)
				{
					case "JobNum":
						column.Header.Caption = "Line Number";
						break;
					case "ApprovedAmount":
						column.Header.Caption = "Approved Amount";
						// Custom format with no leading zero digit, so 1234.5 shows as "$1,234.50"
						// and 0.5 shows as "$.50".
						column.Format = "$##,###,###,###.00";
						break;
					default:
						// Every column not named above, including the dates and status fields,
						// stays in the table for the details panel but is hidden in the list.
						column.Hidden = true;
						break;
				}
				// Runs on every pass of the loop and throws if the result set has no JobNum or
				// ApprovedAmount column.
				columns["JobNum"].Header.VisiblePosition = 0;
				columns["ApprovedAmount"].Header.VisiblePosition = 1;
			}
		}

		/// <summary>
		/// Runs when grdExceptions is bound to Exceptions. Only the code and the text columns are
		/// shown, whatever else the procedure returns.
		/// </summary>
		private void grdExceptions_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			Infragistics.Win.UltraWinGrid.ColumnsCollection columns = e.Layout.Bands[0].Columns;

			foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in columns)
			{
				column.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
				column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
				column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

				switch (column.Key)
				{
					case "ExceptionCode":
						column.Header.Caption = "Code";
						// Fixed narrow width for the short code column.
						column.Width = 50;
						break;
					case "ExceptionText":
						column.Header.Caption = "Text";
						// The wide text column makes long exception text scroll sideways instead
						// of being trimmed to the panel width.
						column.Width = 2000;
						break;
					default:
						column.Hidden = true;
						break;
				}
				// Throws if the exceptions result set lacks either ExceptionCode or ExceptionText.
				columns["ExceptionCode"].Header.VisiblePosition = 0;
				columns["ExceptionText"].Header.VisiblePosition = 1;
			}
		}

		private void grdJobs_Click(object sender, System.EventArgs e)
		{
			// After a failed or empty load the grid has no rows, and a click does nothing.
			if(grdJobs.Rows.Count > 0)
			{

				// Clicks on headers or on empty grid space leave ActiveCell null, so the details
				// panel does not change.
				if(grdJobs.ActiveCell != null)
				{
					// Selecting the active row gives the clicked line the grid's selected-row
					// appearance.
					grdJobs.DisplayLayout.ActiveRow.Selected = true;
					Display_JobDetails();
				}
			}
		}

		private void Check_Job_Status()
		{
		}

		private void Display_JobDetails()
		{
			panJob.Visible = true;

			// ActiveRow must be set; grdJobs_Click checks ActiveCell before calling this.
			int activeRowIndex = grdJobs.ActiveRow.Index;
			
			// Values come from the cells' Text, the grid's display text, so they match what the
			// list shows.
			txtJobNum.Text = grdJobs.Rows[activeRowIndex].Cells["JobNum"].Text;
			txtApprovedAmt.Text = grdJobs.Rows[activeRowIndex].Cells["ApprovedAmount"].Text;
			// ClaimSource is hidden in the list and appears only in this panel.
			txtClaimSource.Text = grdJobs.Rows[activeRowIndex].Cells["ClaimSource"].Text;
			

            // Dates not later than 31 Dec 1977 are treated as unset and shown blank. The literal
            // is built from year, month and day, so it does not depend on the regional setting.
            if ((DateTime)grdJobs.Rows[activeRowIndex].Cells["ScheduledDeleteDate"].Value > new DateTime(1977, 12, 31))
            {
                // ToShortDateString follows the current culture; on en-US, 15 March 2024 shows as
                // "3/15/2024".
                txtScheduledDeleteDate.Text = ((DateTime)grdJobs.Rows[activeRowIndex].Cells["ScheduledDeleteDate"].Value).ToShortDateString();
            }
            else
            {
                txtScheduledDeleteDate.Text = String.Empty;
            }

            // Same cutoff as the delete date: on or before 31 Dec 1977 gives a blank label.
            if ((DateTime)grdJobs.Rows[activeRowIndex].Cells["ClaimProcessingPeriod"].Value > new DateTime(1977, 12, 31))
            {
                txtClaimProcessingPeriod.Text = ((DateTime)grdJobs.Rows[activeRowIndex].Cells["ClaimProcessingPeriod"].Value).ToShortDateString();
            }
            else
            {
                txtClaimProcessingPeriod.Text = String.Empty;
            }

			// Status code and description are hidden grid columns, shown only in the details
			// panel.
			txtStatusCode.Text = grdJobs.Rows[activeRowIndex].Cells["StatusCode"].Text;
			txtStatusDesc.Text = grdJobs.Rows[activeRowIndex].Cells["StatusDesc"].Text;
			
			// The exception list is refetched from the database on every click, and the group box
			// is hidden when the line has none.
			Fill_Exceptions(grdJobs.Rows[activeRowIndex].Cells["JobNum"].Text);

			// Exceptions now holds only this line's rows, because Fill_Exceptions clears the table
			// before it fills.
			if(Exceptions.Rows.Count > 0)
			{
				gbExceptions.Visible = true;
			}
			else
			{
				gbExceptions.Visible = false;
			}
		}

		private void Fill_JobNumList()
		{
			// Staging tables. numJobs has an int JobNum so it can be sorted numerically; alphaJobs
			// keeps text line numbers in reader order.
			DataTable numJobs = new DataTable();
			DataTable alphaJobs = new DataTable();

			// The connection is opened inside the try and closed in the finally, whichever path is
			// taken.
			SqlConnection connection = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				CreateJobColumnsNumeric(numJobs);				
				CreateJobColumnsNonNumeric(alphaJobs);
				// Jobs is a field, so adding its columns a second time would throw a
				// DuplicateNameException; this method must run only once per form instance.
				CreateJobColumnsNonNumeric(Jobs);

				// Unbinding before the rows are cleared keeps the grid from reacting to each
				// change.
				grdJobs.DataSource = null;

				connection.Open();

				Jobs.Rows.Clear();

				// The procedure's arguments are bound from SqlParameters, not joined into the
				// command text.
				SqlCommand command = new SqlCommand("EXECUTE Select_ClaimStatus_All_Jobs @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC", connection);

				// Add Parameters to SPROC
				command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, CacheManager.CSDisplay_BAC));
				// Size 0 because a DateTime parameter has a fixed size; the value is the cached
				// generation date as is.
				command.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, CacheManager.CSDisplay_GenerationDate));
				command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, CacheManager.CSDisplay_RONum));

				try
				{
					// Each row is routed by whether its JobNum text parses as an int. For example
					// "3" goes to numJobs and "3A" goes to alphaJobs.
					SqlDataReader datareader1 = command.ExecuteReader();
                    while (datareader1.Read())
					{
						int jobNumber = 0;
						// TryParse also accepts surrounding spaces and a leading sign, so " 5" or
						// "-1" go to the numeric list, and "-1" sorts ahead of "1".
						if (Int32.TryParse(datareader1["JobNum"].ToString(), out jobNumber))
						{
							// The original text goes along with the parsed number, so the display
							// keeps the exact text read.
							AddNumericJob(datareader1, jobNumber, numJobs, datareader1["JobNum"].ToString());
						}
						else
						{
							AddAlphaJob(datareader1, datareader1["JobNum"].ToString(), alphaJobs);
						}
					}

				}
				catch (System.Exception exc)
				{
					// The inner handler reports the keys as shown on screen. The outer one below
					// reports the CacheManager values and also covers errors in column setup and
					// connection opening.
					ModComm.HandleException(exc, txtRONum.Text + ", " + txtGenerationDate.Text);
				}
			}
			catch(System.Exception exc)
            {
                ModComm.HandleException(exc, "Status {" + CacheManager.CSDisplay_GenerationDate + ", " + CacheManager.CSDisplay_BAC + ", " + CacheManager.CSDisplay_RONum + "}");
			}

			finally
			{
				// Runs even after a failed query or a failed read, so whatever rows were read
				// before the failure are still bound and shown.
				CopyListsToJobs(alphaJobs, numJobs);
				// Jobs is bound only after CopyListsToJobs, so grdJobs_InitializeLayout sees the
				// complete column set.
				grdJobs.DataSource = Jobs;

				// Print and Preview stay enabled only when at least one line was loaded; this
				// overrides the enabling done in the Load handler.
				if (Jobs.Rows.Count > 0)
				{
					btnPreview.Enabled = true;
					btnPrint.Enabled = true;
				}
				else
				{
					btnPrint.Enabled = false;
					btnPreview.Enabled = false;
				}
				
				// Close on a connection that never opened does not throw, so this is fine after a
				// failed Open.
				connection.Close();
			}

		}
		
		/// <summary>
		/// Keeps the parsed integer for sorting and the original text for display, because the
		/// numeric table's JobNum column is typed int.
		/// </summary>
		private void AddNumericJob(SqlDataReader dr, int JobNum, DataTable dt, string JobNumText)
		{
			// Ordinals are looked up again for each row, for the typed getters below.
			int iGenerationDate = dr.GetOrdinal("GenerationDate");
			int iApprovedAmount = dr.GetOrdinal("ApprovedAmount");
			int iScheduledDeleteDate = dr.GetOrdinal("ScheduledDeleteDate");
			int iClaimProcessingPeriod = dr.GetOrdinal("ClaimProcessingPeriod");

			DataRow drNew = dt.NewRow();
			
			// GetDateTime and GetDecimal throw on a database null; the throw ends the read loop
			// through the inner catch and leaves the remaining rows unread.
			drNew["GenerationDate"] = dr.GetDateTime(iGenerationDate);
			// ToString on a database null gives an empty string, so the text columns never throw.
			// The typed date and decimal getters can throw.
			drNew["RONum"] = dr["RONum"].ToString();
			drNew["BAC"] = dr["BAC"].ToString();
			// The parsed int, used only for sorting in CopyListsToJobs.
			drNew["JobNum"] = JobNum;
			// The unparsed text, written back as the displayed line number.
			drNew["JobNumText"] = JobNumText;
			drNew["ApprovedAmount"] = dr.GetDecimal(iApprovedAmount);
			drNew["StatusDesc"] = dr["StatusDesc"].ToString();
			drNew["StatusCode"] = dr["StatusCode"].ToString();
			drNew["ClaimSource"] = dr["ClaimSource"].ToString();
			drNew["ScheduledDeleteDate"] = dr.GetDateTime(iScheduledDeleteDate);
			drNew["ClaimProcessingPeriod"] = dr.GetDateTime(iClaimProcessingPeriod);
			
			dt.Rows.Add(drNew);
		}

		/// <summary>
		/// Same mapping as AddNumericJob, except that JobNum stays text and there is no JobNumText
		/// column.
		/// </summary>
		private void AddAlphaJob(SqlDataReader dr, string JobNum, DataTable dt)
		{
			int iGenerationDate = dr.GetOrdinal("GenerationDate");
			int iApprovedAmount = dr.GetOrdinal("ApprovedAmount");
			int iScheduledDeleteDate = dr.GetOrdinal("ScheduledDeleteDate");
			int iClaimProcessingPeriod = dr.GetOrdinal("ClaimProcessingPeriod");

			DataRow drNew = dt.NewRow();
			
			drNew["GenerationDate"] = dr.GetDateTime(iGenerationDate);
			drNew["RONum"] = dr["RONum"].ToString();
			drNew["BAC"] = dr["BAC"].ToString();
			// JobNum is already a string; the table's column has no type and so holds strings.
			drNew["JobNum"] = JobNum.ToString();
			drNew["ApprovedAmount"] = dr.GetDecimal(iApprovedAmount);
			drNew["StatusDesc"] = dr["StatusDesc"].ToString();
			drNew["StatusCode"] = dr["StatusCode"].ToString();
			drNew["ClaimSource"] = dr["ClaimSource"].ToString();
			drNew["ScheduledDeleteDate"] = dr.GetDateTime(iScheduledDeleteDate);
			drNew["ClaimProcessingPeriod"] = dr.GetDateTime(iClaimProcessingPeriod);
			
			dt.Rows.Add(drNew);
		}

		/// <summary>
		/// Layout shared by Jobs and alphaJobs. Columns added without a type default to string, so
		/// JobNum sorts as text here.
		/// </summary>
		private void CreateJobColumnsNonNumeric(System.Data.DataTable dt)
		{
            dt.Columns.Add("GenerationDate", typeof(DateTime));
            dt.Columns.Add("RONum");
            dt.Columns.Add("BAC");
			dt.Columns.Add("JobNum");
            dt.Columns.Add("ApprovedAmount", typeof(decimal));
			dt.Columns.Add("StatusDesc");
			dt.Columns.Add("StatusCode");
			dt.Columns.Add("ClaimSource");
            dt.Columns.Add("ScheduledDeleteDate", typeof(DateTime));
            dt.Columns.Add("ClaimProcessingPeriod", typeof(DateTime));
		}

		/// <summary>
		/// Same layout as CreateJobColumnsNonNumeric, plus JobNumText, with JobNum typed int.
		/// CopyListsToJobs depends on both tables having these names.
		/// </summary>
		private void CreateJobColumnsNumeric(System.Data.DataTable dt)
		{
			dt.Columns.Add("GenerationDate", typeof(DateTime));
			dt.Columns.Add("RONum");
			dt.Columns.Add("BAC");
            dt.Columns.Add("JobNum", typeof(int));
			dt.Columns.Add("JobNumText");
			dt.Columns.Add("ApprovedAmount", typeof(decimal));
			dt.Columns.Add("StatusDesc");
			dt.Columns.Add("StatusCode");
			dt.Columns.Add("ClaimSource");
			dt.Columns.Add("ScheduledDeleteDate", typeof(DateTime));
			dt.Columns.Add("ClaimProcessingPeriod", typeof(DateTime));
		}

		/// <summary>
		/// Rebuilds the display order: non-numeric line numbers first, in the order the reader
		/// returned them, then numeric ones sorted by their integer value. For example "10", "A",
		/// "2" come out as "A", "2", "10", where a plain text sort would give "10", "2", "A".
		/// </summary>
		private void CopyListsToJobs(DataTable AlphaJobs, DataTable NumericJobs)
		{
			// Alpha rows are copied first in reader order, without sorting, so they sit above
			// every numeric line.
			foreach(System.Data.DataRow dr in AlphaJobs.Rows)
			{
				System.Data.DataRow drNew = Jobs.NewRow();
                // The casts are exact because the staging columns were filled with typed DateTime
                // and decimal values.
                drNew["GenerationDate"] = (DateTime)dr["GenerationDate"];
				drNew["RONum"] = dr["RONum"].ToString();
				drNew["BAC"] = dr["BAC"].ToString();
				drNew["JobNum"] = dr["JobNum"].ToString();
				drNew["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
				drNew["StatusDesc"] = dr["StatusDesc"].ToString();
				drNew["StatusCode"] = dr["StatusCode"].ToString();
				drNew["ClaimSource"] = dr["ClaimSource"].ToString();
                drNew["ScheduledDeleteDate"] = (DateTime)dr["ScheduledDeleteDate"];
                drNew["ClaimProcessingPeriod"] = (DateTime)dr["ClaimProcessingPeriod"];
				Jobs.Rows.Add(drNew);
			}
			
            // Sorts on the int column, so the order is numeric; the text written back is
            // JobNumText, so a value such as "01" keeps its leading zero on screen.
            DataRow[] foundRows = NumericJobs.Select(null, "JobNum");
            foreach(System.Data.DataRow dr in foundRows)
			{
				System.Data.DataRow drNew = Jobs.NewRow();
                drNew["GenerationDate"] = (DateTime)dr["GenerationDate"];
                drNew["RONum"] = dr["RONum"].ToString();
                drNew["BAC"] = dr["BAC"].ToString();
                // JobNumText restores the original line number text in Jobs' string JobNum column.
                drNew["JobNum"] = dr["JobNumText"].ToString();
				drNew["ApprovedAmount"] = (decimal)dr["ApprovedAmount"];
				drNew["StatusDesc"] = dr["StatusDesc"].ToString();
				drNew["StatusCode"] = dr["StatusCode"].ToString();
				drNew["ClaimSource"] = dr["ClaimSource"].ToString();
                drNew["ScheduledDeleteDate"] = (DateTime)dr["ScheduledDeleteDate"];
                drNew["ClaimProcessingPeriod"] = (DateTime)dr["ClaimProcessingPeriod"];
				Jobs.Rows.Add(drNew);
			}
		}

		private bool Job_Resubmitted()
		{
			bool result=false;

			return result;
		}

		private bool RejectedJobs()
		{
			bool result=false;

			return result;
		}

		private void Fill_Exceptions(string JobNum)
		{
			// A connection of its own for each call; Display_JobDetails calls this on every line
			// click.
			SqlConnection connection = new SqlConnection(OWSConfigManager.ConnectionString);

			try
			{
				// Unbinds the grid before the table is cleared and refilled, so the grid does not
				// react to each row change.
				grdExceptions.DataSource = null;

				connection.Open();

				// Only the rows are cleared; columns created by the first Fill stay in place and
				// are reused by later fills.
				Exceptions.Rows.Clear();
			
                // The same three keys as the line list, plus the line number of the clicked row.
                SqlCommand command = new SqlCommand("EXECUTE Select_ClaimStatus_Job_Exceptions @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM", connection);

				// Add Parameters to SPROC
				command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, CacheManager.CSDisplay_BAC));
				command.Parameters.Add(DbHelper.CreateParameter("@GENERATIONDATE", SqlDbType.DateTime, 0, CacheManager.CSDisplay_GenerationDate));
				command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 10, CacheManager.CSDisplay_RONum));
				// JobNum is the displayed text from the clicked row, so a numeric line is sent as
				// originally read, leading zeros included.
				command.Parameters.Add(DbHelper.CreateParameter("@JOBNUM", SqlDbType.VarChar, 2, JobNum));

				try
				{
					// Fill leaves an already open connection open, so the finally block below
					// still closes it.
					SqlDataAdapter adapter = new SqlDataAdapter(command);

					// Fill appends rows, so the earlier Rows.Clear keeps the table to this line's
					// exceptions alone.
					adapter.Fill(Exceptions);

					// Rebinding after the fill runs grdExceptions_InitializeLayout against the
					// current columns.
					grdExceptions.DataSource = Exceptions;
				}
				catch(System.Exception exc)
				{
                    ModComm.HandleException(exc, txtRONum.Text + ", " + txtGenerationDate.Text);
				}
			}
			catch(System.Exception exc)
			{
                ModComm.HandleException(exc, "Status {" + CacheManager.CSDisplay_GenerationDate + ", " + CacheManager.CSDisplay_BAC + ", " + CacheManager.CSDisplay_RONum + "}");
			}

			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// Copies the header keys into cprs and asks PrintStatus for a Print or Preview document.
		/// Callers attach cprs.PrtDocPrintPage to the result themselves.
		/// </summary>
		private System.Drawing.Printing.PrintDocument GenerateReport(bool Preview, PrintStatus cprs)
		{
			try
			{
				// BAC and RO number come from the header labels, which Load filled from
				// CacheManager.
				cprs.BAC = txtBAC.Text;
				// Passes the generation date down to the millisecond, so the report gets the full
				// stored value instead of the shorter form shown on screen.
				cprs.GenerationDate = CacheManager.CSDisplay_GenerationDate.ToString("MM/dd/yyyy HH:mm:ss.fff");
				cprs.RONum = txtRONum.Text;
				
				if(Preview)
				{
					// Preview and Print differ only in the mode passed to PrintOrPreview; both
					// callers treat the result the same way.
					return cprs.PrintOrPreview(CacheManager.PrintPreview.Preview);
				}
				else
				{
					return cprs.PrintOrPreview(CacheManager.PrintPreview.Print);
				}
			}
			catch(System.Exception exc)
			{
				ModComm.HandleException(exc, txtRONum.Text + ", " + txtBAC.Text + ", " + txtGenerationDate.Text);
				// Null signals failure to both callers, which then show the "No Data" message
				// instead of printing.
				return null;
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCSDisplay));
			this.btnFix = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnPreview = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.panJobCard = new System.Windows.Forms.Panel();
			this.tblJobCard = new System.Windows.Forms.TableLayoutPanel();
			this.panJobList = new System.Windows.Forms.Panel();
			this.grdJobs = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.lblBAC = new System.Windows.Forms.Label();
			this.txtBAC = new System.Windows.Forms.Label();
			this.lblGenerationDate = new System.Windows.Forms.Label();
			this.txtGenerationDate = new System.Windows.Forms.Label();
			this.lblRONum = new System.Windows.Forms.Label();
			this.txtRONum = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.tblForm = new System.Windows.Forms.TableLayoutPanel();
			this.tblButtons = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panJob = new System.Windows.Forms.Panel();
			this.gbExceptions = new System.Windows.Forms.GroupBox();
			this.grdExceptions = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.panJobGen = new System.Windows.Forms.TableLayoutPanel();
			this.lblJobNum = new System.Windows.Forms.Label();
			this.lblStatusDesc = new System.Windows.Forms.Label();
			this.txtJobNum = new System.Windows.Forms.Label();
			this.lblApprovedAmt = new System.Windows.Forms.Label();
			this.txtApprovedAmt = new System.Windows.Forms.Label();
			this.lblStatusCode = new System.Windows.Forms.Label();
			this.lblTransactionType = new System.Windows.Forms.Label();
			this.lblScheduledDeleteDate = new System.Windows.Forms.Label();
			this.txtStatusCode = new System.Windows.Forms.Label();
			this.txtClaimProcessingPeriod = new System.Windows.Forms.Label();
			this.txtScheduledDeleteDate = new System.Windows.Forms.Label();
			this.lblClaimSource = new System.Windows.Forms.Label();
			this.txtClaimSource = new System.Windows.Forms.Label();
			this.panWNotes = new System.Windows.Forms.Panel();
			this.txtStatusDesc = new System.Windows.Forms.Label();
			this.panJobCard.SuspendLayout();
			this.tblJobCard.SuspendLayout();
			this.panJobList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdJobs)).BeginInit();
			this.panel3.SuspendLayout();
			this.tblForm.SuspendLayout();
			this.tblButtons.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panJob.SuspendLayout();
			this.gbExceptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdExceptions)).BeginInit();
			this.panJobGen.SuspendLayout();
			this.panWNotes.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnFix
			// 
			this.btnFix.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(232)), ((System.Byte)(232)));
			this.btnFix.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnFix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnFix.Location = new System.Drawing.Point(588, 0);
			this.btnFix.Margin = new System.Windows.Forms.Padding(0);
			this.btnFix.Name = "btnFix";
			this.btnFix.Size = new System.Drawing.Size(196, 30);
			this.btnFix.TabIndex = 13;
			this.btnFix.TabStop = false;
			this.btnFix.Text = "Fix";
			this.btnFix.UseVisualStyleBackColor = false;
			this.btnFix.Click += new System.EventHandler(this.btnFix_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(232)), ((System.Byte)(232)));
			this.btnPrint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPrint.Location = new System.Drawing.Point(392, 0);
			this.btnPrint.Margin = new System.Windows.Forms.Padding(0);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(196, 30);
			this.btnPrint.TabIndex = 14;
			this.btnPrint.TabStop = false;
			this.btnPrint.Text = "Print";
			this.btnPrint.UseVisualStyleBackColor = false;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnPreview
			// 
			this.btnPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(232)), ((System.Byte)(232)));
			this.btnPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPreview.Location = new System.Drawing.Point(196, 0);
			this.btnPreview.Margin = new System.Windows.Forms.Padding(0);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(196, 30);
			this.btnPreview.TabIndex = 11;
			this.btnPreview.TabStop = false;
			this.btnPreview.Text = "Print Preview";
			this.btnPreview.UseVisualStyleBackColor = false;
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(232)), ((System.Byte)(232)));
			this.btnExit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExit.Location = new System.Drawing.Point(0, 0);
			this.btnExit.Margin = new System.Windows.Forms.Padding(0);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(196, 30);
			this.btnExit.TabIndex = 12;
			this.btnExit.TabStop = false;
			this.btnExit.Text = "Exit";
			this.btnExit.UseVisualStyleBackColor = false;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// panJobCard
			// 
			this.panJobCard.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(209)), ((System.Byte)(218)));
			this.panJobCard.Controls.Add(this.tblJobCard);
			this.panJobCard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panJobCard.Location = new System.Drawing.Point(3, 3);
			this.panJobCard.Name = "panJobCard";
			this.panJobCard.Size = new System.Drawing.Size(299, 520);
			this.panJobCard.TabIndex = 15;
			// 
			// tblJobCard
			// 
			this.tblJobCard.ColumnCount = 2;
			this.tblJobCard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 137F));
			this.tblJobCard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 213F));
			this.tblJobCard.Controls.Add(this.panJobList, 0, 6);
			this.tblJobCard.Controls.Add(this.lblBAC, 0, 1);
			this.tblJobCard.Controls.Add(this.txtBAC, 1, 1);
			this.tblJobCard.Controls.Add(this.lblGenerationDate, 0, 0);
			this.tblJobCard.Controls.Add(this.txtGenerationDate, 1, 0);
			this.tblJobCard.Controls.Add(this.lblRONum, 0, 2);
			this.tblJobCard.Controls.Add(this.txtRONum, 1, 2);
			this.tblJobCard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblJobCard.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tblJobCard.Location = new System.Drawing.Point(0, 0);
			this.tblJobCard.Name = "tblJobCard";
			this.tblJobCard.RowCount = 7;
			this.tblJobCard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblJobCard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblJobCard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblJobCard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblJobCard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblJobCard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblJobCard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tblJobCard.Size = new System.Drawing.Size(299, 520);
			this.tblJobCard.TabIndex = 0;
			// 
			// panJobList
			// 
			this.tblJobCard.SetColumnSpan(this.panJobList, 2);
			this.panJobList.Controls.Add(this.grdJobs);
			this.panJobList.Location = new System.Drawing.Point(3, 123);
			this.panJobList.Name = "panJobList";
			this.panJobList.Size = new System.Drawing.Size(291, 370);
			this.panJobList.TabIndex = 14;
			// 
			// grdJobs
			// 
			appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(249)), ((System.Byte)(201)));
			appearance1.FontData.BoldAsString = "False";
			this.grdJobs.DisplayLayout.Appearance = appearance1;
			this.grdJobs.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.grdJobs.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.grdJobs.DisplayLayout.BorderStyleCaption = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(249)), ((System.Byte)(201)));
			appearance8.FontData.BoldAsString = "True";
			this.grdJobs.DisplayLayout.CaptionAppearance = appearance8;
			this.grdJobs.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.grdJobs.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.grdJobs.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			this.grdJobs.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.grdJobs.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.grdJobs.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.grdJobs.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
			this.grdJobs.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			appearance9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(249)), ((System.Byte)(201)));
			this.grdJobs.DisplayLayout.Override.CellAppearance = appearance9;
			this.grdJobs.DisplayLayout.Override.CellPadding = 2;
			appearance10.BackColor = System.Drawing.Color.LightGray;
			appearance10.ForeColor = System.Drawing.Color.Black;
			this.grdJobs.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.grdJobs.DisplayLayout.Override.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
			appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(253)), ((System.Byte)(244)), ((System.Byte)(157)));
			this.grdJobs.DisplayLayout.Override.RowAppearance = appearance2;
			this.grdJobs.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(253)), ((System.Byte)(244)), ((System.Byte)(157)));
			appearance3.ForeColor = System.Drawing.Color.Black;
			this.grdJobs.DisplayLayout.Override.SelectedRowAppearance = appearance3;
			this.grdJobs.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdJobs.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdJobs.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.grdJobs.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.grdJobs.Location = new System.Drawing.Point(3, 3);
			this.grdJobs.Name = "grdJobs";
			this.grdJobs.Size = new System.Drawing.Size(285, 364);
			this.grdJobs.TabIndex = 18;
			this.grdJobs.Text = "UltraGrid1";
			this.grdJobs.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdJobs_InitializeLayout);
			this.grdJobs.Click += new System.EventHandler(this.grdJobs_Click);
			// 
			// lblBAC
			// 
			this.lblBAC.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblBAC.AutoSize = true;
			this.lblBAC.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBAC.Location = new System.Drawing.Point(99, 23);
			this.lblBAC.Name = "lblBAC";
			this.lblBAC.Size = new System.Drawing.Size(35, 14);
			this.lblBAC.TabIndex = 17;
			this.lblBAC.Text = "FDC:";
			// 
			// txtBAC
			// 
			this.txtBAC.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtBAC.AutoSize = true;
			this.txtBAC.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtBAC.Location = new System.Drawing.Point(140, 23);
			this.txtBAC.Name = "txtBAC";
			this.txtBAC.Size = new System.Drawing.Size(42, 14);
			this.txtBAC.TabIndex = 18;
			this.txtBAC.Text = "tdafd";
			// 
			// lblGenerationDate
			// 
			this.lblGenerationDate.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblGenerationDate.AutoSize = true;
			this.lblGenerationDate.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGenerationDate.Location = new System.Drawing.Point(15, 3);
			this.lblGenerationDate.Name = "lblGenerationDate";
			this.lblGenerationDate.Size = new System.Drawing.Size(119, 14);
			this.lblGenerationDate.TabIndex = 2;
			this.lblGenerationDate.Text = "Generation Date:";
			// 
			// txtGenerationDate
			// 
			this.txtGenerationDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtGenerationDate.AutoSize = true;
			this.txtGenerationDate.Location = new System.Drawing.Point(140, 3);
			this.txtGenerationDate.Name = "txtGenerationDate";
			this.txtGenerationDate.Size = new System.Drawing.Size(49, 14);
			this.txtGenerationDate.TabIndex = 3;
			this.txtGenerationDate.Text = "dadfaf";
			// 
			// lblRONum
			// 
			this.lblRONum.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblRONum.AutoSize = true;
			this.lblRONum.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRONum.Location = new System.Drawing.Point(8, 43);
			this.lblRONum.Name = "lblRONum";
			this.lblRONum.Size = new System.Drawing.Size(126, 14);
			this.lblRONum.TabIndex = 0;
			this.lblRONum.Text = "Repair Order No.:";
			// 
			// txtRONum
			// 
			this.txtRONum.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtRONum.AutoSize = true;
			this.txtRONum.Location = new System.Drawing.Point(140, 43);
			this.txtRONum.Name = "txtRONum";
			this.txtRONum.Size = new System.Drawing.Size(42, 14);
			this.txtRONum.TabIndex = 1;
			this.txtRONum.Text = "tdafd";
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(200, 100);
			this.panel4.TabIndex = 0;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.ColumnCount = 6;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 5;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(200, 100);
			this.tableLayoutPanel4.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.listBox1);
			this.panel3.Location = new System.Drawing.Point(3, 43);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(144, 54);
			this.panel3.TabIndex = 8;
			// 
			// listBox1
			// 
			this.listBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(249)), ((System.Byte)(201)));
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(0, 17);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(141, 433);
			this.listBox1.TabIndex = 8;
			// 
			// ultraPrintPreviewDialog1
			// 
			this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
			// 
			// printDialog1
			// 
			this.printDialog1.UseEXDialog = true;
			// 
			// tblForm
			// 
			this.tblForm.ColumnCount = 1;
			this.tblForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblForm.Controls.Add(this.tblButtons, 0, 1);
			this.tblForm.Controls.Add(this.tableLayoutPanel1, 0, 0);
			this.tblForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblForm.Location = new System.Drawing.Point(0, 0);
			this.tblForm.Name = "tblForm";
			this.tblForm.RowCount = 2;
			this.tblForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tblForm.Size = new System.Drawing.Size(784, 562);
			this.tblForm.TabIndex = 18;
			// 
			// tblButtons
			// 
			this.tblButtons.ColumnCount = 4;
			this.tblButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tblButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tblButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tblButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tblButtons.Controls.Add(this.btnExit, 0, 0);
			this.tblButtons.Controls.Add(this.btnPreview, 1, 0);
			this.tblButtons.Controls.Add(this.btnFix, 3, 0);
			this.tblButtons.Controls.Add(this.btnPrint, 2, 0);
			this.tblButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblButtons.Location = new System.Drawing.Point(0, 532);
			this.tblButtons.Margin = new System.Windows.Forms.Padding(0);
			this.tblButtons.Name = "tblButtons";
			this.tblButtons.RowCount = 1;
			this.tblButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tblButtons.Size = new System.Drawing.Size(784, 30);
			this.tblButtons.TabIndex = 0;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 305F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.panJob, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panJobCard, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(778, 526);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// panJob
			// 
			this.panJob.AutoScroll = true;
			this.panJob.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(254)), ((System.Byte)(249)), ((System.Byte)(201)));
			this.panJob.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panJob.Controls.Add(this.gbExceptions);
			this.panJob.Controls.Add(this.panJobGen);
			this.panJob.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panJob.Location = new System.Drawing.Point(308, 3);
			this.panJob.Name = "panJob";
			this.panJob.Size = new System.Drawing.Size(467, 520);
			this.panJob.TabIndex = 17;
			// 
			// gbExceptions
			// 
			this.gbExceptions.Controls.Add(this.grdExceptions);
			this.gbExceptions.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gbExceptions.Location = new System.Drawing.Point(3, 200);
			this.gbExceptions.Name = "gbExceptions";
			this.gbExceptions.Size = new System.Drawing.Size(437, 221);
			this.gbExceptions.TabIndex = 2;
			this.gbExceptions.TabStop = false;
			this.gbExceptions.Text = "Exceptions";
			// 
			// grdExceptions
			// 
			appearance4.BackColor = System.Drawing.SystemColors.Window;
			appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.grdExceptions.DisplayLayout.Appearance = appearance4;
			this.grdExceptions.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.grdExceptions.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance5.BorderColor = System.Drawing.SystemColors.Window;
			this.grdExceptions.DisplayLayout.GroupByBox.Appearance = appearance5;
			appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
			this.grdExceptions.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
			this.grdExceptions.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance7.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance7.BackColor2 = System.Drawing.SystemColors.Control;
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
			this.grdExceptions.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
			this.grdExceptions.DisplayLayout.MaxColScrollRegions = 1;
			this.grdExceptions.DisplayLayout.MaxRowScrollRegions = 1;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grdExceptions.DisplayLayout.Override.ActiveCellAppearance = appearance11;
			appearance12.BackColor = System.Drawing.SystemColors.Highlight;
			appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.grdExceptions.DisplayLayout.Override.ActiveRowAppearance = appearance12;
			this.grdExceptions.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.grdExceptions.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.grdExceptions.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Free;
			this.grdExceptions.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.grdExceptions.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.grdExceptions.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.grdExceptions.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
			this.grdExceptions.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.grdExceptions.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.grdExceptions.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance13.BackColor = System.Drawing.SystemColors.Window;
			this.grdExceptions.DisplayLayout.Override.CardAreaAppearance = appearance13;
			appearance14.BorderColor = System.Drawing.Color.Silver;
			appearance14.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.grdExceptions.DisplayLayout.Override.CellAppearance = appearance14;
			this.grdExceptions.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.grdExceptions.DisplayLayout.Override.CellPadding = 0;
			this.grdExceptions.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Row;
			appearance15.BackColor = System.Drawing.SystemColors.Control;
			appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance15.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance15.BorderColor = System.Drawing.SystemColors.Window;
			this.grdExceptions.DisplayLayout.Override.GroupByRowAppearance = appearance15;
			appearance16.TextHAlignAsString = "Left";
			this.grdExceptions.DisplayLayout.Override.HeaderAppearance = appearance16;
			this.grdExceptions.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.grdExceptions.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			this.grdExceptions.DisplayLayout.Override.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
			appearance17.BackColor = System.Drawing.SystemColors.Window;
			appearance17.BorderColor = System.Drawing.Color.Silver;
			this.grdExceptions.DisplayLayout.Override.RowAppearance = appearance17;
			this.grdExceptions.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.grdExceptions.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			this.grdExceptions.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdExceptions.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdExceptions.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.grdExceptions.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
			appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
			this.grdExceptions.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
			this.grdExceptions.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.grdExceptions.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grdExceptions.Location = new System.Drawing.Point(6, 19);
			this.grdExceptions.Name = "grdExceptions";
			this.grdExceptions.Size = new System.Drawing.Size(429, 196);
			this.grdExceptions.TabIndex = 1;
			this.grdExceptions.Text = "ultraGrid1";
			this.grdExceptions.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdExceptions_InitializeLayout);
			// 
			// panJobGen
			// 
			this.panJobGen.ColumnCount = 2;
			this.panJobGen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 183F));
			this.panJobGen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 252F));
			this.panJobGen.Controls.Add(this.lblJobNum, 0, 0);
			this.panJobGen.Controls.Add(this.lblStatusDesc, 0, 6);
			this.panJobGen.Controls.Add(this.txtJobNum, 1, 0);
			this.panJobGen.Controls.Add(this.lblApprovedAmt, 0, 1);
			this.panJobGen.Controls.Add(this.txtApprovedAmt, 1, 1);
			this.panJobGen.Controls.Add(this.lblStatusCode, 0, 5);
			this.panJobGen.Controls.Add(this.lblTransactionType, 0, 4);
			this.panJobGen.Controls.Add(this.lblScheduledDeleteDate, 0, 3);
			this.panJobGen.Controls.Add(this.txtStatusCode, 1, 5);
			this.panJobGen.Controls.Add(this.txtClaimProcessingPeriod, 1, 4);
			this.panJobGen.Controls.Add(this.txtScheduledDeleteDate, 1, 3);
			this.panJobGen.Controls.Add(this.lblClaimSource, 0, 2);
			this.panJobGen.Controls.Add(this.txtClaimSource, 1, 2);
			this.panJobGen.Controls.Add(this.panWNotes, 1, 6);
			this.panJobGen.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panJobGen.Location = new System.Drawing.Point(3, 7);
			this.panJobGen.Name = "panJobGen";
			this.panJobGen.RowCount = 7;
			this.panJobGen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.panJobGen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.panJobGen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.panJobGen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.panJobGen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.panJobGen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.panJobGen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.panJobGen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.panJobGen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.panJobGen.Size = new System.Drawing.Size(435, 187);
			this.panJobGen.TabIndex = 1;
			// 
			// lblJobNum
			// 
			this.lblJobNum.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblJobNum.AutoSize = true;
			this.lblJobNum.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblJobNum.Location = new System.Drawing.Point(89, 3);
			this.lblJobNum.Name = "lblJobNum";
			this.lblJobNum.Size = new System.Drawing.Size(91, 14);
			this.lblJobNum.TabIndex = 1;
			this.lblJobNum.Text = "Line Number:";
			// 
			// lblStatusDesc
			// 
			this.lblStatusDesc.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.lblStatusDesc.AutoSize = true;
			this.lblStatusDesc.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStatusDesc.Location = new System.Drawing.Point(40, 126);
			this.lblStatusDesc.Name = "lblStatusDesc";
			this.lblStatusDesc.Size = new System.Drawing.Size(140, 14);
			this.lblStatusDesc.TabIndex = 27;
			this.lblStatusDesc.Text = "Status Description:";
			// 
			// txtJobNum
			// 
			this.txtJobNum.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtJobNum.AutoSize = true;
			this.txtJobNum.Location = new System.Drawing.Point(186, 3);
			this.txtJobNum.Name = "txtJobNum";
			this.txtJobNum.Size = new System.Drawing.Size(35, 14);
			this.txtJobNum.TabIndex = 12;
			this.txtJobNum.Text = "text";
			// 
			// lblApprovedAmt
			// 
			this.lblApprovedAmt.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblApprovedAmt.AutoSize = true;
			this.lblApprovedAmt.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblApprovedAmt.Location = new System.Drawing.Point(61, 24);
			this.lblApprovedAmt.Name = "lblApprovedAmt";
			this.lblApprovedAmt.Size = new System.Drawing.Size(119, 14);
			this.lblApprovedAmt.TabIndex = 27;
			this.lblApprovedAmt.Text = "Approved Amount:";
			// 
			// txtApprovedAmt
			// 
			this.txtApprovedAmt.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtApprovedAmt.AutoSize = true;
			this.txtApprovedAmt.Location = new System.Drawing.Point(186, 24);
			this.txtApprovedAmt.Name = "txtApprovedAmt";
			this.txtApprovedAmt.Size = new System.Drawing.Size(35, 14);
			this.txtApprovedAmt.TabIndex = 28;
			this.txtApprovedAmt.Text = "text";
			// 
			// lblStatusCode
			// 
			this.lblStatusCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblStatusCode.AutoSize = true;
			this.lblStatusCode.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStatusCode.Location = new System.Drawing.Point(89, 108);
			this.lblStatusCode.Name = "lblStatusCode";
			this.lblStatusCode.Size = new System.Drawing.Size(91, 14);
			this.lblStatusCode.TabIndex = 22;
			this.lblStatusCode.Text = "Status Code:";
			// 
			// lblTransactionType
			// 
			this.lblTransactionType.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblTransactionType.AutoSize = true;
			this.lblTransactionType.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTransactionType.Location = new System.Drawing.Point(5, 87);
			this.lblTransactionType.Name = "lblTransactionType";
			this.lblTransactionType.Size = new System.Drawing.Size(175, 14);
			this.lblTransactionType.TabIndex = 6;
			this.lblTransactionType.Text = "Claim Processing Period:";
			// 
			// lblScheduledDeleteDate
			// 
			this.lblScheduledDeleteDate.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblScheduledDeleteDate.AutoSize = true;
			this.lblScheduledDeleteDate.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblScheduledDeleteDate.Location = new System.Drawing.Point(19, 66);
			this.lblScheduledDeleteDate.Name = "lblScheduledDeleteDate";
			this.lblScheduledDeleteDate.Size = new System.Drawing.Size(161, 14);
			this.lblScheduledDeleteDate.TabIndex = 4;
			this.lblScheduledDeleteDate.Text = "Scheduled Delete Date:";
			// 
			// txtStatusCode
			// 
			this.txtStatusCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtStatusCode.AutoSize = true;
			this.txtStatusCode.Location = new System.Drawing.Point(186, 108);
			this.txtStatusCode.Name = "txtStatusCode";
			this.txtStatusCode.Size = new System.Drawing.Size(35, 14);
			this.txtStatusCode.TabIndex = 23;
			this.txtStatusCode.Text = "text";
			// 
			// txtClaimProcessingPeriod
			// 
			this.txtClaimProcessingPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtClaimProcessingPeriod.AutoSize = true;
			this.txtClaimProcessingPeriod.Location = new System.Drawing.Point(186, 87);
			this.txtClaimProcessingPeriod.Name = "txtClaimProcessingPeriod";
			this.txtClaimProcessingPeriod.Size = new System.Drawing.Size(35, 14);
			this.txtClaimProcessingPeriod.TabIndex = 7;
			this.txtClaimProcessingPeriod.Text = "text";
			// 
			// txtScheduledDeleteDate
			// 
			this.txtScheduledDeleteDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtScheduledDeleteDate.AutoSize = true;
			this.txtScheduledDeleteDate.Location = new System.Drawing.Point(186, 66);
			this.txtScheduledDeleteDate.Name = "txtScheduledDeleteDate";
			this.txtScheduledDeleteDate.Size = new System.Drawing.Size(35, 14);
			this.txtScheduledDeleteDate.TabIndex = 5;
			this.txtScheduledDeleteDate.Text = "text";
			// 
			// lblClaimSource
			// 
			this.lblClaimSource.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblClaimSource.AutoSize = true;
			this.lblClaimSource.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblClaimSource.Location = new System.Drawing.Point(82, 45);
			this.lblClaimSource.Name = "lblClaimSource";
			this.lblClaimSource.Size = new System.Drawing.Size(98, 14);
			this.lblClaimSource.TabIndex = 24;
			this.lblClaimSource.Text = "Claim Source:";
			// 
			// txtClaimSource
			// 
			this.txtClaimSource.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtClaimSource.AutoSize = true;
			this.txtClaimSource.Location = new System.Drawing.Point(186, 45);
			this.txtClaimSource.Name = "txtClaimSource";
			this.txtClaimSource.Size = new System.Drawing.Size(35, 14);
			this.txtClaimSource.TabIndex = 25;
			this.txtClaimSource.Text = "text";
			// 
			// panWNotes
			// 
			this.panWNotes.AutoScroll = true;
			this.panWNotes.Controls.Add(this.txtStatusDesc);
			this.panWNotes.Location = new System.Drawing.Point(186, 129);
			this.panWNotes.Name = "panWNotes";
			this.panWNotes.Size = new System.Drawing.Size(246, 55);
			this.panWNotes.TabIndex = 28;
			// 
			// txtStatusDesc
			// 
			this.txtStatusDesc.AutoSize = true;
			this.txtStatusDesc.Location = new System.Drawing.Point(2, 0);
			this.txtStatusDesc.MaximumSize = new System.Drawing.Size(235, 0);
			this.txtStatusDesc.Name = "txtStatusDesc";
			this.txtStatusDesc.Size = new System.Drawing.Size(35, 14);
			this.txtStatusDesc.TabIndex = 24;
			this.txtStatusDesc.Text = "text";
			// 
			// frmCSDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(36)), ((System.Byte)(67)), ((System.Byte)(118)));
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.ControlBox = false;
			this.Controls.Add(this.tblForm);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(800, 600);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "frmCSDisplay";
			this.Text = "Claim Summary Detail";
			this.Load += new System.EventHandler(this.frmCSDisplay_Load);
			this.panJobCard.ResumeLayout(false);
			this.tblJobCard.ResumeLayout(false);
			this.tblJobCard.PerformLayout();
			this.panJobList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdJobs)).EndInit();
			this.panel3.ResumeLayout(false);
			this.tblForm.ResumeLayout(false);
			this.tblButtons.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panJob.ResumeLayout(false);
			this.gbExceptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdExceptions)).EndInit();
			this.panJobGen.ResumeLayout(false);
			this.panJobGen.PerformLayout();
			this.panWNotes.ResumeLayout(false);
			this.panWNotes.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}

using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using GarbeTro.ClaimReconciliation;
using GarbeTro.Common;
using GarbeTro.Communications;
using P = GarbeTro.SqlConstants.SqlParameters;

namespace GarbeTro.Main
{
	internal partial class FrmMain
	{
		#region Claim reconciliation

		/// <summary>
		/// Asks for the payment cycle, then gets the reconciliations paid in it, stores them and
		/// writes them to the DMS.
		/// </summary>
		private void mnuGetReconciliation_Click(object sender, EventArgs e)
		{
			DateTime startDate;
			DateTime endDate;
			if (!AskPaymentCycle(out startDate, out endDate))
			{
				return;
			}
			FormManager.ShowWaitForm();
			try
			{
				GetReconciliation(startDate, endDate);
			}
			finally
			{
				FormManager.CloseWaitForm();
			}
		}

		/// <summary>
		/// Requests the reconciliations of the dealer paid from startDate to endDate, stores them
		/// (modReconciliation) and writes each stored disposition to the DMS (modResendRecToDMS).
		/// Returns true when the reply was stored and written.
		/// </summary>
		internal static bool GetReconciliation(DateTime startDate, DateTime endDate)
		{
			clsGetReconciliation request = new clsGetReconciliation();
			request.BAC = OWSConfigManager.Settings.BACCode;
			request.StartDate = startDate.ToString("yyyy-MM-dd");
			request.EndDate = endDate.ToString("yyyy-MM-dd");
			request.AppArea.SenderDealerNumberID = OWSConfigManager.Settings.BACCode;
			request.AppArea.SenderTaskID = StringConstants.XmlTags.GET_SERVICE_PROCESSING_ADVISORY;
			request.AppArea.ServiceMessageID = StringConstants.XmlServiceMessages.CLAIM_RECONCILIATION;
			if (!request.CreateFile(XmlFileNames.GetReconciliation))
			{
				return false;
			}
			// A reply without payload writes no file, so an earlier reply must not be read again.
			File.Delete(XmlFileNames.ReceivedReconciliation);
			if (!ClsCommunications.Communications(XmlFileNames.GetReconciliation, XmlFileNames.ReceivedReconciliation, "ClaimReconciliation", StringConstants.XmlTags.GET_SERVICE_PROCESSING_ADVISORY, "5.2.4"))
			{
				return false;
			}
			clsReadReconciliation reply = new clsReadReconciliation();
			if (!reply.LoadFile(XmlFileNames.ReceivedReconciliation))
			{
				return false;
			}
			modReconciliation.ProcessReconciliation(reply);
			if (reply.ServiceAdvisory == null)
			{
				return true;
			}
			try
			{
				foreach (ReconciliationAdvisory advisory in reply.ServiceAdvisory)
				{
					if (advisory.Dispositions == null)
					{
						continue;
					}
					foreach (ReconciliationDisposition disposition in advisory.Dispositions)
					{
						// Only what modReconciliation stored is written, as it was stored.
						DataTable stored = MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.CR_DISPOSITION, DispositionKey(advisory.Bac, disposition.DateClaimPaid));
						if (stored.Rows.Count > 0)
						{
							WriteReconciliationToDms(advisory.Bac, disposition.DateClaimPaid, (decimal)stored.Rows[0]["ESPRegistrationAmt"]);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, "Reconciliation to DMS");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes one stored disposition with its repair orders to the DMS payment files
		/// (AMFCSPA, AMFCSPAM, AMFCSPAD).
		/// </summary>
		internal static void WriteReconciliationToDms(string bac, DateTime claimPaidDate, decimal espAmt)
		{
			DataTable ros = MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.CR_ROS, DispositionKey(bac, claimPaidDate));
			new modResendRecToDMS().ResendRecToDms(bac, claimPaidDate, espAmt, ros);
		}

		private void mnuBrowseReconciliations_Click(object sender, EventArgs e)
		{
			ChooseReconciliation();
		}

		/// <summary>
		/// Writes the chosen reconciliation to the DMS again.
		/// </summary>
		private void mnuResendReconciliation_Click(object sender, EventArgs e)
		{
			if (!ReconciliationChosen())
			{
				return;
			}
			FormManager.ShowWaitForm();
			try
			{
				WriteReconciliationToDms(CacheManager.CRDisplay_BAC, CacheManager.CRDisplay_ClaimPaidDate, CacheManager.CRDisplay_ESPRegistrationAmt);
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, "Reconciliation to DMS");
				return;
			}
			finally
			{
				FormManager.CloseWaitForm();
			}
			FormManager.ShowMessageDialog("Reconciliation", false, false, "The reconciliation paid " + CacheManager.CRDisplay_ClaimPaidDate.ToShortDateString() + " has been written to the DMS.", this);
		}

		private void mnuPrintReconciliationSummary_Click(object sender, EventArgs e)
		{
			ShowReconciliationSummary(CacheManager.PrintPreview.Print);
		}

		private void mnuPreviewReconciliationSummary_Click(object sender, EventArgs e)
		{
			ShowReconciliationSummary(CacheManager.PrintPreview.Preview);
		}

		private void mnuPrintReconciliation_Click(object sender, EventArgs e)
		{
			ShowReconciliation(CacheManager.PrintPreview.Print);
		}

		private void mnuPreviewReconciliation_Click(object sender, EventArgs e)
		{
			ShowReconciliation(CacheManager.PrintPreview.Preview);
		}

		/// <summary>
		/// The summary of the chosen reconciliation (all its repair orders).
		/// </summary>
		private void ShowReconciliationSummary(CacheManager.PrintPreview option)
		{
			if (!ReconciliationChosen())
			{
				return;
			}
			printReconciliationSummary report = new printReconciliationSummary();
			report.BAC = CacheManager.CRDisplay_BAC;
			report.ClaimPaidDate = CacheManager.CRDisplay_ClaimPaidDate;
			report.ESPAmount = CacheManager.CRDisplay_ESPRegistrationAmt.ToString("$#,##0.00");
			FormManager.ShowReport(report.PrintOrPreview(option), report.PrtDoc_PrintPage, option, "No reconciliation data to print", this);
		}

		/// <summary>
		/// The chosen repair order of the chosen reconciliation, with its jobs in detail.
		/// </summary>
		private void ShowReconciliation(CacheManager.PrintPreview option)
		{
			if (!ReconciliationChosen())
			{
				return;
			}
			SqlParameter[] key = {
				MSSQLDbHelper.CreateSqlParameter(P.BAC, SqlDbType.VarChar, 15, CacheManager.CRDisplay_BAC),
				MSSQLDbHelper.CreateSqlParameter(P.DATE_CLAIM_PAID, SqlDbType.DateTime, 0, CacheManager.CRDisplay_ClaimPaidDate),
				MSSQLDbHelper.CreateSqlParameter(P.RO_NUM, SqlDbType.VarChar, 10, CacheManager.CRDisplay_RONum) };
			DataTable deductibles = MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.CR_RO_DEDUCTIBLES, key);

			PrintReconciliation report = new PrintReconciliation();
			report.Bac = CacheManager.CRDisplay_BAC;
			report.RoNum = CacheManager.CRDisplay_RONum;
			report.ClaimPaidDate = CacheManager.CRDisplay_ClaimPaidDate;
			report.GenerationDate = CacheManager.CRDisplay_GenerationDate.ToString();
			report.Deductible = deductibles.Rows.Count == 0 ? string.Empty : ((decimal)deductibles.Rows[0]["DeductibleAmt"]).ToString("$#,##0.00");
			FormManager.ShowReport(report.PrintOrPreview(option), report.PrtDocPrintPage, option, "No reconciliation data to print", this);
		}

		/// <summary>
		/// True when a reconciliation is chosen (CacheManager.CRDisplay_*); when none is yet, the
		/// list of stored reconciliations is shown to choose one.
		/// </summary>
		private bool ReconciliationChosen()
		{
			return CacheManager.CRDisplay_ClaimPaidDate != new DateTime() || ChooseReconciliation();
		}

		private bool ChooseReconciliation()
		{
			using (frmCRSelect select = new frmCRSelect())
			{
				return select.ShowDialog(this) == DialogResult.OK;
			}
		}

		/// <summary>
		/// Asks for the first and last day of the payment cycle (the last 30 days by default).
		/// </summary>
		private bool AskPaymentCycle(out DateTime startDate, out DateTime endDate)
		{
			using (Form cycleForm = new Form())
			{
				DateTimePicker start = new DateTimePicker();
				DateTimePicker end = new DateTimePicker();
				Button ok = new Button();
				Button cancel = new Button();
				start.Format = end.Format = DateTimePickerFormat.Short;
				start.Value = DateTime.Today.AddDays(-30);
				end.Value = DateTime.Today;
				start.SetBounds(100, 12, 120, 20);
				end.SetBounds(100, 40, 120, 20);
				ok.Text = "&OK";
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds(64, 76, 75, 23);
				cancel.Text = "&Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.SetBounds(145, 76, 75, 23);
				cycleForm.Controls.AddRange(new Control[] {
					new Label { Text = "Paid from", Bounds = new System.Drawing.Rectangle(12, 15, 85, 20) }, start,
					new Label { Text = "Paid to", Bounds = new System.Drawing.Rectangle(12, 43, 85, 20) }, end, ok, cancel });
				cycleForm.Text = "Get Reconciliation";
				cycleForm.FormBorderStyle = FormBorderStyle.FixedDialog;
				cycleForm.MaximizeBox = cycleForm.MinimizeBox = false;
				cycleForm.ClientSize = new System.Drawing.Size(234, 111);
				cycleForm.AcceptButton = ok;
				cycleForm.CancelButton = cancel;
				cycleForm.StartPosition = FormStartPosition.CenterParent;
				bool chosen = cycleForm.ShowDialog(this) == DialogResult.OK;
				startDate = start.Value.Date;
				endDate = end.Value.Date;
				return chosen;
			}
		}

		private static SqlParameter[] DispositionKey(string bac, DateTime claimPaidDate)
		{
			return new SqlParameter[] {
				MSSQLDbHelper.CreateSqlParameter(P.BAC, SqlDbType.VarChar, 15, bac),
				MSSQLDbHelper.CreateSqlParameter(P.DATE_CLAIM_PAID, SqlDbType.DateTime, 0, claimPaidDate) };
		}

		#endregion
	}
}

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using GarbeTro.ClaimStatus;
using GarbeTro.Common;

namespace GarbeTro
{
	/// <summary>
	/// The claim statuses stored for the dealer, found by the day they were received or by repair
	/// order; the chosen one is shown in frmCSDisplay, and the summary of its generation printed.
	/// </summary>
	public partial class frmCSList : Form
	{
		public frmCSList()
		{
			InitializeComponent();
		}

		private void frmCSList_Load(object sender, EventArgs e)
		{
			dtpFrom.Value = DateTime.Today.AddDays(-30);
			dtpTo.Value = DateTime.Today;
			btnFindDates_Click(sender, e);
		}

		private void btnFindDates_Click(object sender, EventArgs e)
		{
			Fill(SqlConstants.Execute_Command.Select.CLAIM_STATUS_BY_DATE, new SqlParameter[] {
				DbHelper.CreateParameter(SqlConstants.SqlParameters.START_DATE, SqlDbType.DateTime, 0, dtpFrom.Value.Date),
				DbHelper.CreateParameter(SqlConstants.SqlParameters.END_DATE, SqlDbType.DateTime, 0, dtpTo.Value.Date),
				DbHelper.CreateParameter(SqlConstants.SqlParameters.BAC, SqlDbType.VarChar, 15, OWSConfigManager.Settings.BACCode) });
		}

		private void btnFindRO_Click(object sender, EventArgs e)
		{
			Fill(SqlConstants.Execute_Command.Select.CLAIM_STATUS_BY_RONUM, new SqlParameter[] {
				DbHelper.CreateParameter(SqlConstants.SqlParameters.RO_NUM, SqlDbType.VarChar, 10, txtRONum.Text.Trim()),
				DbHelper.CreateParameter(SqlConstants.SqlParameters.BAC, SqlDbType.VarChar, 15, OWSConfigManager.Settings.BACCode),
				DbHelper.CreateParameter(SqlConstants.SqlParameters.A_YEAR_AGO, SqlDbType.DateTime, 0, DateTime.Today.AddYears(-1)) });
		}

		/// <summary>
		/// Lists the statuses (RONum, GenerationDate, BAC) a Select procedure returns.
		/// </summary>
		private void Fill(string sql, SqlParameter[] parameters)
		{
			try
			{
				grdStatuses.DataSource = MSSQLDbHelper.ExecuteDataTable(sql, parameters);
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, "frmCSList.Fill");
			}
		}

		private void btnDisplay_Click(object sender, EventArgs e)
		{
			DataRow status = FormManager.SelectedRow(grdStatuses);
			if (status == null)
			{
				return;
			}
			CacheManager.CSDisplay_BAC = status["BAC"].ToString();
			CacheManager.CSDisplay_RONum = status["RONum"].ToString();
			CacheManager.CSDisplay_GenerationDate = (DateTime)status["GenerationDate"];
			using (frmCSDisplay display = new frmCSDisplay())
			{
				display.ShowDialog(this);
			}
		}

		private void grdStatuses_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			btnDisplay_Click(sender, e);
		}

		private void btnPreviewSummary_Click(object sender, EventArgs e)
		{
			PrintSummary(CacheManager.PrintPreview.Preview);
		}

		private void btnPrintSummary_Click(object sender, EventArgs e)
		{
			PrintSummary(CacheManager.PrintPreview.Print);
		}

		/// <summary>
		/// Prints or previews the summary of every job status received with the chosen status,
		/// sorted by repair order or by status code.
		/// </summary>
		private void PrintSummary(CacheManager.PrintPreview option)
		{
			DataRow status = FormManager.SelectedRow(grdStatuses);
			if (status == null)
			{
				return;
			}
			DateTime generationDate = (DateTime)status["GenerationDate"];
			PrintStatusSummary summary = new PrintStatusSummary();
			summary.BAC = status["BAC"].ToString();
			summary.GenerationDate = generationDate.ToString("MM/dd/yyyy HH:mm:ss.fff");
			// A reply's generation date is given to the second, so the next one comes a second
			// later at the earliest.
			summary.NextDate = generationDate.AddSeconds(1).ToString("MM/dd/yyyy HH:mm:ss.fff");
			summary.SortOption = rbByStatus.Checked ? PrintStatusSummary.SortBy.StatusCode : PrintStatusSummary.SortBy.RONum;
			FormManager.ShowReport(summary.PrintOrPreview(option), summary.PrtDocPrintPage, option, "No summary data to print", this);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}

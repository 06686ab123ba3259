using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using GarbeTro.Common;
using P = GarbeTro.SqlConstants.SqlParameters;

namespace GarbeTro.ClaimReconciliation
{
	/// <summary>
	/// Lists the dealer's stored reconciliations (dispositions), by claim paid date or by repair
	/// order, with the repair orders of the selected one. OK keeps the choice in
	/// CacheManager.CRDisplay_* for the reports and for writing it to the DMS again.
	/// </summary>
	internal partial class frmCRSelect : Form
	{
		internal frmCRSelect()
		{
			InitializeComponent();
			grdDispositions.AutoGenerateColumns = false;
			grdROs.AutoGenerateColumns = false;
		}

		private void frmCRSelect_Load(object sender, EventArgs e)
		{
			dtpEnd.Value = DateTime.Today;
			dtpStart.Value = DateTime.Today.AddDays(-30);
			btnByDate_Click(sender, e);
		}

		private void btnByDate_Click(object sender, EventArgs e)
		{
			txtRONum.Text = string.Empty;
			ShowDispositions(SqlConstants.Execute_Command.Select.CR_DISPOSITIONS_BY_DATE,
				Prm(P.START_DATE, SqlDbType.DateTime, 0, dtpStart.Value.Date),
				Prm(P.END_DATE, SqlDbType.DateTime, 0, dtpEnd.Value.Date));
		}

		/// <summary>
		/// The reconciliations of the last year that paid the repair order.
		/// </summary>
		private void btnByRO_Click(object sender, EventArgs e)
		{
			ShowDispositions(SqlConstants.Execute_Command.Select.CR_BY_RONUM,
				Prm(P.RO_NUM, SqlDbType.VarChar, 10, txtRONum.Text.Trim()),
				Prm(P.A_YEAR_AGO, SqlDbType.DateTime, 0, DateTime.Today.AddYears(-1)));
		}

		/// <summary>
		/// Shows the repair orders of the selected reconciliation; the one searched for is
		/// selected.
		/// </summary>
		private void grdDispositions_SelectionChanged(object sender, EventArgs e)
		{
			DataRow disposition = FormManager.SelectedRow(grdDispositions);
			if (disposition == null)
			{
				grdROs.DataSource = null;
				return;
			}
			try
			{
				grdROs.DataSource = MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.CR_ROS, new SqlParameter[] {
					Prm(P.BAC, SqlDbType.VarChar, 15, disposition["BAC"]),
					Prm(P.DATE_CLAIM_PAID, SqlDbType.DateTime, 0, disposition["DateClaimPaid"]) });
				foreach (DataGridViewRow row in grdROs.Rows)
				{
					if (((DataRowView)row.DataBoundItem)["RONum"].ToString() == txtRONum.Text.Trim())
					{
						grdROs.CurrentCell = row.Cells[0];
					}
				}
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, "frmCRSelect.ROs");
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DataRow disposition = FormManager.SelectedRow(grdDispositions);
			if (disposition == null)
			{
				FormManager.ShowMessageDialog("Claim Reconciliations", true, false, "Choose a reconciliation.", this);
				return;
			}
			DataRow ro = FormManager.SelectedRow(grdROs);
			CacheManager.CRDisplay_BAC = disposition["BAC"].ToString();
			CacheManager.CRDisplay_ClaimPaidDate = (DateTime)disposition["DateClaimPaid"];
			CacheManager.CRDisplay_GenerationDate = (DateTime)disposition["GenerationDate"];
			CacheManager.CRDisplay_ESPRegistrationAmt = (decimal)disposition["ESPRegistrationAmt"];
			CacheManager.CRDisplay_RONum = ro == null ? string.Empty : ro["RONum"].ToString();
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Fills the reconciliation list from a Select procedure taking the dealer's BAC and the
		/// given parameters.
		/// </summary>
		private void ShowDispositions(string procedure, params SqlParameter[] prms)
		{
			SqlParameter[] all = new SqlParameter[prms.Length + 1];
			all[0] = Prm(P.BAC, SqlDbType.VarChar, 15, OWSConfigManager.Settings.BACCode);
			prms.CopyTo(all, 1);
			try
			{
				grdDispositions.DataSource = MSSQLDbHelper.ExecuteDataTable(procedure, all);
			}
			catch (Exception ex)
			{
				ModComm.HandleException(ex, "frmCRSelect.Dispositions");
			}
		}

		private static SqlParameter Prm(string name, SqlDbType type, int size, object value)
		{
			return MSSQLDbHelper.CreateSqlParameter(name, type, size, value);
		}
	}
}

/*
 * Opens EditClaims.FrmJob on a job inserted for a repair-order number unique to each test
 * instance, fills its controls and clicks its buttons. The tests then check the stored job, labor,
 * technician and part rows through the select procedures, or the form's own state. The constructor
 * builds a fresh DMS copy, loads the caches and advisor and technician data, and inserts job 1 for
 * the RO, open date and BAC code. Key and Select reuse those three values, so every query reaches
 * that same job.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarbeTro.EditClaims;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// Editing a claim (EditClaims.FrmJob) on a job stored through the procedures, driven through
	/// the form's own controls, against the database stand-in and a sample DMS (labor rates,
	/// technicians).
	/// </summary>
	public class FrmJobTests : IDisposable
	{
		/// <summary>
		/// The RO is FJ plus the first eight characters of HHmmssfff; for example 14:03:27.512
		/// gives "140327512", cut to "14032751", so FJ14032751 fills the VarChar(10) key exactly
		/// and a later run inserts a new job.
		/// </summary>
		private readonly string _ro = "FJ" + DateTime.Now.ToString("HHmmssfff").Substring(0, 8);
		private readonly DateTime _openDate = DateTime.Today;
		private readonly string _bac;
		private readonly string _dms;
		private readonly DialogWatch _dialogs = new DialogWatch();

		public FrmJobTests()
		{
			ProgramFolder.Use();
			_dms = SampleDms.Fresh();
			// Caches and advisor and technician data are filled before any FrmJob opens, because
			// the tests pick labor levels and technicians from its lists.
			CacheManager.LoadCachedTables();
			new Worker().Fill_AdvisorTechInfo();
			_bac = OWSConfigManager.Settings.BACCode;
			// Job 1 is stored with a null completion date; tests that need one set it on the form.
			MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Insert.JOB,
				Key().Concat(new[] {
					MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, 1),
					MSSQLDbHelper.CreateSqlParameter("@COMPLETIONDATE", SqlDbType.DateTime, 0, null) }).ToArray(), null);

		}

		public void Dispose()
		{
			_dialogs.Dispose();
		}

		[Fact]
		public void SaveStoresLaborAndPartsAndMarksTheJobReady()
		{
			FrmJob form = Open();
			Get<ComboBox>(form, "cmbG_ClaimType").SelectedItem = "12 - Pre-Delivery Inspection";
			Get<UltraDateTimeEditor>(form, "dtG_CompletionDate").DateTime = _openDate;
			Get<TextBox>(form, "txtG_CompletionOdometer").Text = "42118";

			ShowTab(form, "Labor");
			Get<TextBox>(form, "txtLT_LaborOp").Text = "12A05A";
			ComboBox level = Get<ComboBox>(form, "cmbLT_LaborLevel");
			level.SelectedIndex = level.FindStringExact("B - Senior technician");
			// Choosing level B fills the rate from the DMS labor rates, read back as the masked
			// edit's text value.
			Assert.Equal("120.00", Get<UltraMaskedEdit>(form, "txtLT_LaborRate").Value);
			Get<UltraMaskedEdit>(form, "txtLT_Hours").Text = "1.5";
			CheckedListBox techs = Get<CheckedListBox>(form, "clboLT_Techs");
			techs.SetItemChecked(techs.FindStringExact("Ray Ortiz"), true);
			// The op is added with its one checked technician; Save below stores it.
			Click(form, "btnLT_NewLaborOp");

			ShowTab(form, "parts");
			AddPart(form, "ML3Z", "6701", "A", "1", "62.40", true);
			AddPart(form, "XO", "5W30", "QSP", "4", "6.00", false);

			Assert.True(Get<Button>(form, "btnSave").Enabled);
			Click(form, "btnSave");
			// The success text must be the only dialog recorded, and Save also closes and disposes
			// the form.
			Assert.Equal("frmMess: Saved Sucessfully - The job has been successfully saved and is ready to send.\n", _dialogs.Messages);
			Assert.True(form.IsDisposed);

			// Reads the same RO, open date, BAC and job number 1 that the constructor inserted.
			DataRow job = Select(SqlConstants.Execute_Command.Select.JOB).Rows[0];
			Assert.Equal("R", job["LineStatus"]);
			// Only the code before " - " in the combo item is stored: "12 - Pre-Delivery
			// Inspection" gives "12".
			Assert.Equal("12", job["ClaimType"]);
			Assert.Equal("42118", job["CompletionOdometer"]);
			Assert.Equal(_openDate, job["CompletionDate"]);

			DataRow labor = Select(SqlConstants.Execute_Command.Select.JOB_LABOR).Rows.Cast<DataRow>().Single();
			Assert.Equal("12A05A", labor["LaborOp"]);
			Assert.Equal("B", labor["LaborLevel"]);
			Assert.Equal(1.5m, (decimal)labor["LaborTime"]);
			Assert.Equal(120m, (decimal)labor["LaborRate"]);
			// LaborAmt is hours times rate: 1.5 × 120 = 180.
			Assert.Equal(180m, (decimal)labor["LaborAmt"]);
			// The single checked technician is stored by DMS id, 03.
			Assert.Equal("03", Select(SqlConstants.Execute_Command.Select.JOB_LABOR_TECHS).Rows.Cast<DataRow>().Single()["TechIdDMS"]);

			DataRow[] parts = Select(SqlConstants.Execute_Command.Select.JOB_PARTS).Rows.Cast<DataRow>().ToArray();
			Assert.Equal(new[] { "6701", "5W30" }, parts.Select(p => p["ItemBase"]).ToArray());
			// PartExtendedAmt is quantity times unit price: 1 × 62.40 = 62.40 and 4 × 6.00 =
			// 24.00.
			Assert.Equal(new[] { 62.40m, 24.00m }, parts.Select(p => (decimal)p["PartExtendedAmt"]).ToArray());
			Assert.Equal(new[] { true, false }, parts.Select(p => (bool)p["CausalPart"]).ToArray());

			// Reopening reads the saved job back: status R, one labor op and two parts.
			form = Open();
			Assert.Equal("R", Get<ComboBox>(form, "cmbG_JobStatus").SelectedValue);
			Assert.Equal(1, Get<UltraGrid>(form, "grdLaborOps").Rows.Count);
			Assert.Equal(2, Get<UltraGrid>(form, "grdParts").Rows.Count);
			form.Close();
		}

		[Fact]
		public void LaborOpAddedToAJobFromTheDmsHoldsOnlyItsOwnTechnician()
		{
			// avbtool writes an RO header and one warranty labor line with op 17C12B and
			// technician 03 into this copy's DMS files; LoadNewRosFromDms then stores RO 200901
			// with that op.
			AddToDms("ASROFWM", "RO=200901", "OMO=" + _openDate.ToString("MM"), "ODAY=" + _openDate.ToString("dd"), "OYR=" + _openDate.Year, "\"NAME=Eva Lind\"");
			AddToDms("ASROFWD", "RO=200901", "JOB=1", "PAY=W", "LOP=17C12B", "\"DESC=Brake noise when cold\"", "HRS=1.0", "LAMT=120.00", "TECC=03", "PAMT=0");
			new Worker().LoadNewRosFromDms();

			FrmJob form = Open("200901");
			Get<ComboBox>(form, "cmbG_ClaimType").SelectedItem = "12 - Pre-Delivery Inspection";
			Get<UltraDateTimeEditor>(form, "dtG_CompletionDate").DateTime = _openDate;
			Get<TextBox>(form, "txtG_CompletionOdometer").Text = "15020";
			ShowTab(form, "Labor");
			// A second op with a different technician is added by hand to the DMS-loaded job.
			Get<TextBox>(form, "txtLT_LaborOp").Text = "17C99Z";
			Get<UltraMaskedEdit>(form, "txtLT_Hours").Text = "0.4";
			CheckedListBox techs = Get<CheckedListBox>(form, "clboLT_Techs");
			techs.SetItemChecked(techs.FindStringExact("Kim Novak"), true);
			Click(form, "btnLT_NewLaborOp");
			Click(form, "btnSave");
			Assert.True(form.IsDisposed);

			form = Open("200901");
			DataTable labor = Get<DataTable>(form, "_laborTable");
			DataTable techsOfOps = Get<DataTable>(form, "_techTable");
			form.Close();
			// Each op is joined to its technicians through Labor_Auto_ID and written as "op
			// techs"; the DMS op must still list only 03 and the new op only 15, not both.
			Assert.Equal(new[] { "17C12B 03", "17C99Z 15" }, labor.Rows.Cast<DataRow>().Select(op => op["Labor_Op"] + " " + string.Join(",",
				techsOfOps.Select("Labor_Auto_ID = '" + op["Labor_Auto_ID"] + "'").Select(tech => tech["TechID_DMS"]))).ToArray());
		}

		[Fact]
		public void EmptyCompletionOdometerKeepsTheGeneralTabIncomplete()
		{
			FrmJob form = Open();
			// A new job opens on claim type 11 with an empty odometer.
			Assert.Equal("11 - Vehicle Coverages", Get<ComboBox>(form, "cmbG_ClaimType").SelectedItem);
			Get<UltraDateTimeEditor>(form, "dtG_CompletionDate").DateTime = _openDate;

			// While the odometer is empty its label shows Firebrick, GeneralComplete is false, and
			// both Continue and Save stay disabled.
			Assert.Equal(System.Drawing.Color.Firebrick, Get<Label>(form, "lblG_CompletionOdometer").ForeColor);
			Assert.False(GeneralComplete(form));
			Assert.False(Get<Button>(form, "btnG_Continue").Enabled);
			Assert.False(Get<Button>(form, "btnSave").Enabled);

			// With the date already set, the odometer text alone completes the General tab.
			Get<TextBox>(form, "txtG_CompletionOdometer").Text = "42118";
			Assert.True(GeneralComplete(form));
			Assert.True(Get<Button>(form, "btnG_Continue").Enabled);
			form.Close();
		}

		[Fact]
		public void FifthApprovalCodeIsRefusedWithTheFormsMessage()
		{
			FrmJob form = Open();
			ShowTab(form, "Codes");
			// Five adds: the first four fill the grid and the fifth brings up the limit message.
			for (int i = 1; i <= 5; i++)
			{
				Get<TextBox>(form, "txtC_ApprovalCode").Text = "AP" + i;
				Click(form, "btnC_AddApprovalCode");
			}

			Assert.Equal("frmMess: Cannot Add Approval Code - There is a max number of 4 Approval Codes allowed.  You must edit one of the existing Approval Codes\n", _dialogs.Messages);
			UltraGrid codes = Get<UltraGrid>(form, "grdC_ApprovalCodes");
			// The refused fifth code leaves four rows, with AP4 last.
			Assert.Equal(4, codes.Rows.Count);
			Assert.Equal("AP4", codes.Rows[3].Cells["Approval_Code"].Text);
			form.Close();
		}

		[Fact]
		public void MiscExpenseTakesTheFleetDiscountOfItsOwnTab()
		{
			FrmJob form = Open();
			// With claim type 61 selected, the discount typed on the misc tab must be stored on
			// the expense row as 10, apart from the 75.00 amount.
			Get<ComboBox>(form, "cmbG_ClaimType").SelectedItem = "61 - Fleet";
			ShowTab(form, "misc");
			Get<TextBox>(form, "txtM_ExpenseCode").Text = "TOW";
			Get<UltraMaskedEdit>(form, "txtM_ExpenseAmt").Text = "75.00";
			Get<UltraMaskedEdit>(form, "txtM_FleetDiscount").Text = "10";
			Click(form, "btnM_NewExpense");

			UltraGridRow expense = Get<UltraGrid>(form, "grdM_MiscExpenses").Rows[0];
			Assert.Equal(10m, (decimal)expense.Cells["Fleet_Discount"].Value);
			Assert.Equal(75m, (decimal)expense.Cells["Expense_Amt"].Value);
			form.Close();
		}

		private FrmJob Open(string ro = null)
		{
			// LINENUMBER 1 is the same number the constructor and Select pass as @JOBNUM; ro
			// defaults to this instance's RO, and a test passes a DMS-loaded one instead.
			FrmJob form = new FrmJob { Ro = ro ?? _ro, Bac = _bac, OpenDate = _openDate, LINENUMBER = 1 };
			form.Show();
			// DoEvents processes the messages queued by showing the form before a test reads its
			// controls.
			Application.DoEvents();
			return form;
		}

		private static void AddPart(FrmJob form, string prefix, string partBase, string suffix, string qty, string unitPrice, bool causal)
		{
			Get<TextBox>(form, "txtP_PartPrefix").Text = prefix;
			Get<TextBox>(form, "txtP_PartBase").Text = partBase;
			Get<TextBox>(form, "txtP_PartSuffix").Text = suffix;
			Get<UltraMaskedEdit>(form, "txtP_Qty").Text = qty;
			Get<UltraMaskedEdit>(form, "txtP_UnitPrice").Text = unitPrice;
			Get<CheckBox>(form, "chkP_CausalPart").Checked = causal;
			Click(form, "btnP_Save");
		}

		private void AddToDms(string file, params string[] fields)
		{
			// avbtool add takes the .DAT data file, then its .FID file under AD/S, then the
			// field=value pairs; callers quote pairs that hold spaces.
			CommonLibraryTests.Run(Path.Combine(SampleDms.Top(), "stubs", "avb32", "avbtool"), "add " + Path.Combine(_dms, "APG", "DATA", file + ".DAT") + " "
				+ Path.Combine(_dms, "APG", "AD", "S", file + ".FID") + " " + string.Join(" ", fields));
		}

		private static void ShowTab(FrmJob form, string key)
		{
			UltraTabControl tabs = Get<UltraTabControl>(form, "tabClaimEntry");
			tabs.SelectedTab = tabs.Tabs[key];
			// Pumping messages after the switch lets the newly shown tab's handlers run before its
			// controls are used.
			Application.DoEvents();
		}

		private static void Click(FrmJob form, string button)
		{
			Get<Button>(form, button).PerformClick();
			Application.DoEvents();
		}

		private static bool GeneralComplete(FrmJob form)
		{
			// GeneralComplete is a private instance method with no parameters; its boxed result is
			// cast to bool.
			return (bool)typeof(FrmJob).GetMethod("GeneralComplete", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
		}

		private static T Get<T>(FrmJob form, string control)
		{
			return (T)typeof(FrmJob).GetField(control, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		private DataTable Select(string procedure)
		{
			// Each select passes the job key plus @JOBNUM 1, so it returns rows of the
			// constructor's job only.
			return MSSQLDbHelper.ExecuteDataTable(procedure, Key().Concat(new[] { MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, 1) }).ToArray());
		}

		private SqlParameter[] Key()
		{
			return new[] {
				MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, _ro),
				MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, _openDate),
				MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, _bac) };
		}
	}
}

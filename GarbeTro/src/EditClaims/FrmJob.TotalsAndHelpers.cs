/*
 * Saves a job's parts, miscellaneous expenses and payment split to the database, computes labor,
 * part and claim totals for the form, and resets or fills its entry fields. The three Update
 * methods share one pattern: inside the caller's connection and transaction they delete the job's
 * stored rows, then insert one row per in-memory table row, keyed by Ro, OpenDate, Bac and
 * LINENUMBER. CalcTotals and the two Calculate methods read the in-memory tables, grids and
 * editors and write formatted results back into display fields. The complaint-code handlers fill a
 * three-level cascade of combo boxes: picking a top code loads the middle list, and picking a
 * middle code loads the bottom list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTabControl;


using GarbeTro.Common;

namespace GarbeTro.EditClaims
{
	/// <summary>
	/// Summary description for FrmJob.
	/// </summary>
	public partial class FrmJob : System.Windows.Forms.Form
    {
        #region Updates
        /// <summary>
        /// Replaces the stored parts of this job with the current contents of _partsTable. All
        /// commands run on the caller's connection and transaction, and no exception is caught
        /// here, so the caller decides whether to commit or roll back everything.
        /// </summary>
        private void Update_Parts(ref SqlConnection conn, ref SqlConnection deleteconn, ref SqlTransaction trans)
		{
            // Deleting first and then re-inserting every row avoids matching each row against the
            // database; a row removed in memory simply does not come back after the delete.
            SqlCommand deletecomm = new SqlCommand(
                "EXECUTE Delete_Job_Parts @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
            deletecomm.ExecuteNonQuery();

            // With an empty table only the delete runs, so the job ends up with no stored parts.
            if (_partsTable.Rows.Count > 0)
            {
                for (int i = 0; i < _partsTable.Rows.Count; i++)
                {
                    // A new command is built for every row, each with its own full parameter set
                    // and enlisted in the same transaction.
                    SqlCommand partscommand = new SqlCommand(
                        "EXECUTE Insert_Job_Parts @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @PART_LINE_INDEX = @PARTLINEINDEX, @ITEM_PREFIX = @ITEMPREFIX, @ITEM_BASE = @ITEMBASE, @ITEM_SUFFIX = @ITEMSUFFIX, @ITEM_QTY = @QTY, @ORIGINAL_SERIAL_NUM = @ORIGINALSERIAL, @NEW_SERIAL_NUM = @NEWSERIAL, @INVOICE_NUM = @INVOICENUM, @CAUSAL_PART = @CAUSALPART, @CONDITION_CODE = @CONDITIONCODE,@DISCOUNT_PERCENT = @DISCOUNTPERCENT, @CORE_AMT = @COREAMT, @PART_EXTENDED_AMT = @PARTEXTENDEDAMT, @UNIT_PRICE = @UNITPRICE, @UNIT_COST = @UNITCOST, @APPEAL_ACTION = @ACTIONCODE", conn, trans);
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                    // The direct casts need non-null values of exactly these types; a DBNull in
                    // Part_Auto_ID, Item_Quantity, Failed_Part or any money column throws
                    // InvalidCastException and aborts the whole save.
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@PARTLINEINDEX", SqlDbType.Int, 0, (int)_partsTable.Rows[i]["Part_Auto_ID"]));
                    // Text columns use ToString(), so a DBNull turns into an empty string rather
                    // than an error.
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@ITEMPREFIX", SqlDbType.VarChar, 6, _partsTable.Rows[i]["Part_Prefix"].ToString()));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@ITEMBASE", SqlDbType.VarChar, 8, _partsTable.Rows[i]["Part_Base"].ToString()));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@ITEMSUFFIX", SqlDbType.VarChar, 8, _partsTable.Rows[i]["Part_Suffix"].ToString()));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@QTY", SqlDbType.Decimal, 0, (decimal)_partsTable.Rows[i]["Item_Quantity"]));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@ORIGINALSERIAL", SqlDbType.VarChar, 30, _partsTable.Rows[i]["Original_Serial_Num"].ToString()));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@NEWSERIAL", SqlDbType.VarChar, 30, _partsTable.Rows[i]["New_Serial_Num"].ToString()));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@INVOICENUM", SqlDbType.VarChar, 10, _partsTable.Rows[i]["Part_Invoice_Num"].ToString()));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@CAUSALPART", SqlDbType.Bit, 1, (bool)_partsTable.Rows[i]["Failed_Part"]));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@CONDITIONCODE", SqlDbType.VarChar, 2, _partsTable.Rows[i]["Condition_Code"].ToString()));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@DISCOUNTPERCENT", SqlDbType.Decimal, 0, (decimal)_partsTable.Rows[i]["Discount_Percent"]));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@COREAMT", SqlDbType.Money, 0, (decimal)_partsTable.Rows[i]["Core_Amt"]));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@PARTEXTENDEDAMT", SqlDbType.Money, 0, (decimal)_partsTable.Rows[i]["Part_Extended_Amt"]));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@UNITPRICE", SqlDbType.Money, 2, (decimal)_partsTable.Rows[i]["Unit_Price"]));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@UNITCOST", SqlDbType.Money, 2, (decimal)_partsTable.Rows[i]["Unit_Cost"]));
                    partscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@ACTIONCODE", SqlDbType.VarChar, 1, _partsTable.Rows[i]["Appeal_Code"].ToString()));
                    partscommand.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Works like Update_Parts but for _miscExpensesTable: it deletes the job's stored
        /// expenses, then inserts one row per table row on the caller's connection and transaction.
        /// </summary>
        private void Update_Misc(ref SqlConnection conn, ref SqlConnection deleteconn, ref SqlTransaction trans)
		{
            SqlCommand deletecomm = new SqlCommand(
                "EXECUTE Delete_Job_MiscExpenses @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
            deletecomm.ExecuteNonQuery();

            if (_miscExpensesTable.Rows.Count > 0)
            {
                for (int i = 0; i < _miscExpensesTable.Rows.Count; i++)
                {
                    SqlCommand miscommand = new SqlCommand(
                        "EXECUTE Insert_Job_MiscExpenses @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @EXPENSE_AUTO_ID = @EXPENSEAUTOID, @EXPENSE_DESC = @EXPENSEDESC, @EXPENSE_CODE = @EXPENSECODE, @EXPENSE_AMT = @EXPENSEAMT, @EXPENSE_HOURS = @EXPENSEHOURS, @APPEAL_CODE = @APPEALCODE, @INVOICE_NUM = @INVOICENUM, @EXPENSE_DAYS = @EXPENSEDAYS, @FLEET_DISCOUNT = @FLEETDISCOUNT", conn, trans);
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@EXPENSEAUTOID", SqlDbType.Int, 0, (int)_miscExpensesTable.Rows[i]["Expense_Auto_ID"]));
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@EXPENSEDESC", SqlDbType.VarChar, 50, _miscExpensesTable.Rows[i]["Expense_Description"].ToString()));
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@EXPENSECODE", SqlDbType.VarChar, 11, _miscExpensesTable.Rows[i]["Expense_Code"].ToString()));
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@EXPENSEAMT", SqlDbType.Money, 0, (decimal)_miscExpensesTable.Rows[i]["Expense_Amt"]));
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@EXPENSEHOURS", SqlDbType.Decimal, 0, (decimal)_miscExpensesTable.Rows[i]["Expense_Hours"]));
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@APPEALCODE", SqlDbType.VarChar, 1, _miscExpensesTable.Rows[i]["Appeal_Code"].ToString()));
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@INVOICENUM", SqlDbType.VarChar, 15, _miscExpensesTable.Rows[i]["Invoice_Num"].ToString()));
                    // Expense_Days is sent as text of up to three characters, whatever the
                    // column's type in the table, through its ToString() form.
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@EXPENSEDAYS", SqlDbType.VarChar, 3, _miscExpensesTable.Rows[i]["Expense_Days"].ToString()));
                    // Fleet_Discount is cast directly, so a DBNull here throws and the transaction
                    // is left for the caller to roll back.
                    miscommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@FLEETDISCOUNT", SqlDbType.Decimal, 0, (decimal)_miscExpensesTable.Rows[i]["Fleet_Discount"]));
                    miscommand.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Replaces the job's stored split with a single record; unlike parts and expenses, the
        /// split is written once, not once per row.
        /// </summary>
        private void Update_Splits(ref SqlConnection conn, ref SqlConnection deleteconn, ref SqlTransaction trans)
		{
            SqlCommand deletecomm = new SqlCommand(
                "EXECUTE Delete_Job_Splits @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
            deletecomm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
            deletecomm.ExecuteNonQuery();

            // If _splitTable is empty the job keeps no split record at all, because the delete
            // above has already run.
            if (_splitTable.Rows.Count > 0)
            {
                SqlCommand splitcom = new SqlCommand(
                    "EXECUTE Insert_Job_Split @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @CUSTOMER_PART = @CUSTOMERPARTICIPATION, @DEALER_PART = @DEALERPARTICIPATION", conn, trans);
                splitcom.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                splitcom.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                splitcom.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                splitcom.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                // Only the first row of _splitTable is read; any further rows are ignored.
                splitcom.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@CUSTOMERPARTICIPATION", SqlDbType.Money, 0, (decimal)_splitTable.Rows[0]["Customer_Participation"]));
                splitcom.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@DEALERPARTICIPATION", SqlDbType.Money, 0, (decimal)_splitTable.Rows[0]["DealerParticipation"]));
                splitcom.ExecuteNonQuery();
            }
        }
        #endregion

        #region Misc Functions
        /// <summary>
        /// Turns display text such as "$1,250.00" into a decimal by dropping every dollar sign and
        /// trimming. Parsing uses the current culture, so with a comma as group separator this
        /// gives 1250. Text that does not parse, such as "" or "n/a", gives 0. The value must not
        /// be null, because Replace is called on it.
        /// </summary>
        private decimal GetDecimal(string value)
        {
            value = value.Replace("$", "");
            value = value.Trim();
            decimal result;
            if (decimal.TryParse(value, out result))
            {
                return result;
            }
            else
            {
                return new decimal(0);
            }
        }
        /// <summary>
        /// Fills the previously-submitted list with one entry per submission date stored for this
        /// job, then shows its panel only if at least one entry was added.
        /// </summary>
        private void Job_Previously_Submitted()
        {
            // The list is emptied first so that repeated calls do not pile up duplicate dates.
            lboPreviouslySubmitted.Items.Clear();
            SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(
                    "EXECUTE Select_Job_SubmittedHistory @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                SqlDataReader datareader = cmd.ExecuteReader();
                try
                {
                    // If reading a row fails partway, the inner catch stops the loop; dates
                    // already added stay in the list and still count toward the panel's visibility
                    // below.
                    while (datareader.Read())
                    {
                        StringBuilder item = new StringBuilder();
                        int iSubmittedDate = datareader.GetOrdinal("ClaimSubmittedDate");
                        // DateTime.ToString() with no format uses the current culture's general
                        // date and time pattern. A NULL in ClaimSubmittedDate makes GetDateTime
                        // throw, which ends the loop.
                        item.Append(datareader.GetDateTime(iSubmittedDate).ToString());

                        lboPreviouslySubmitted.Items.Add(item.ToString());
                    }

                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex, "Fill_RepairTable");
                }
                finally
                {
                    datareader.Close();
                }
            }
            catch (Exception er)
            {
                ModComm.HandleException(er, "Fill_RepairTable");
            }
            finally
            {
                conn.Close();
            }

            // This runs after the connection is closed, even when loading failed, so the panel
            // reflects only the entries actually added.
            if (lboPreviouslySubmitted.Items.Count > 0)
            {
                panPreviouslySubmitted.Visible = true;
            }
            else
            {
                panPreviouslySubmitted.Visible = false;
            }
        }
        /// <summary>
        /// Checks the technician whose ID equals Default_Tech in the first row of _repairTable, so
        /// that table must hold at least one row. Each item in the checked list is a DataRowView
        /// from its data source, compared by its ID column's text.
        /// </summary>
        private void Set_Default_Tech()
        {
            for (int i = 0; i < clboLT_Techs.Items.Count; i++)
            {
                DataRowView dr = (DataRowView)clboLT_Techs.Items[i];
                string tech_id = dr["ID"].ToString();

                if (tech_id == _repairTable.Rows[0]["Default_Tech"].ToString())
                {
                    clboLT_Techs.SetItemChecked(i, true);
                    // Stops at the first match, so at most one technician is checked. Other checks
                    // are left as they are, which is why Clear_Labor clears them all before
                    // calling this.
                    break;
                }

            }
        }
        /// <summary>
        /// Builds the context menus for the complaint and tech-notes fields.
        /// </summary>
        private void SetContextMenus()
        {
            DefineComplaint_ContextMenu();
            DefineTechNotes_ContextMenu();
        }
        #endregion

        #region Labor
        /// <summary>
        /// Shows labor amount plus the total of all sublets, rounded to cents. If the rate or hours
        /// field is blank, the labor part counts as 0 but the sublets are still added.
        /// </summary>
        private void Calculate_Labor_Amt()
        {
            decimal laboramt = new decimal(0);
            decimal subletamt = new decimal(0);

            if (txtLT_LaborRate.Value.ToString() != "" && txtLT_Hours.Value.ToString() != "")
            {
                decimal laborrate = new decimal(0);
                decimal laborhours = new decimal(0);
                // Replacing "$" with a space keeps parsing working, because decimal.TryParse
                // allows leading and trailing white space: "$85.50" becomes " 85.50" and parses to
                // 85.50. Text that cannot be parsed counts as 0.
                if (!decimal.TryParse((txtLT_LaborRate.Value.ToString().Replace('$', ' ')), out laborrate)) { laborrate = new decimal(0); }
                if (!decimal.TryParse(txtLT_Hours.Value.ToString(), out laborhours)) { laborhours = new decimal(0); }

                // For example, a rate of 85.50 and 1.5 hours give 128.25.
                laboramt = laborrate * laborhours;
            }

            for (int i = 0; i < grdLT_Sublets.Rows.Count; i++)
            {
                decimal itemsubletamt = new decimal(0);

                // Rows marked deleted in the grid are skipped, so a removed sublet no longer adds
                // to the amount.
                if (!grdLT_Sublets.Rows[i].IsDeleted)
                {
                    if (!decimal.TryParse((grdLT_Sublets.Rows[i].Cells["Sublet_Amt"].Value.ToString().Replace('$', ' ')), out itemsubletamt)) { itemsubletamt = new decimal(0); }
                    subletamt = subletamt + itemsubletamt;
                }
            }

            // With a 128.25 labor part and sublets of 40.00 and 15.00, the field shows 183.25.
            // Math.Round uses banker's rounding by default, so an exact half cent rounds to the
            // even cent.
            txtLT_LaborAmt.Value = Math.Round((laboramt + subletamt), 2);
        }
        /// <summary>
        /// Sets the part's extended amount to quantity times unit price, or 0 when either field is
        /// blank. Unlike the labor amount, this result is not rounded.
        /// </summary>
        private void Calculate_Part_Extended_Amt()
        {
            if (txtP_Qty.Value.ToString() != "" && txtP_UnitPrice.Value.ToString() != "")
            {
                decimal partquantity = new decimal(0);
                decimal partprice = new decimal(0);

                if (!decimal.TryParse(txtP_Qty.Value.ToString(), out partquantity)) { partquantity = new decimal(0); }
                if (!decimal.TryParse(txtP_UnitPrice.Value.ToString().Replace('$', ' '), out partprice)) { partprice = new decimal(0); }

                // For example, quantity 2 and unit price "$12.50" give 25.00; a value that cannot
                // be parsed counts as 0, which makes the product 0.
                txtP_ExtendedAmt.Value = partquantity * partprice;
            }
            else
            {
                txtP_ExtendedAmt.Value = 0;
            }
        }
        #endregion

        #region Calculations
        /// <summary>
        /// Totals labor, parts and miscellaneous expenses from the in-memory tables, subtracts the
        /// customer and dealer participation typed into the form, and writes all four results as
        /// formatted text.
        /// </summary>
        private void CalcTotals()
        {
            decimal laboramt = new decimal(0);
            decimal partamt = new decimal(0);
            decimal miscamt = new decimal(0);
            decimal splitamt = new decimal(0);

            foreach (DataRow dr in _laborTable.Rows)
            {
                // Fields of a deleted DataRow cannot be read (that throws
                // DeletedRowInaccessibleException), so each loop checks RowState first.
                // Convert.ToDecimal throws on DBNull, so every summed column must hold a value.
                if (dr.RowState != DataRowState.Deleted)
                {
                    laboramt = laboramt + Convert.ToDecimal(dr["Labor_Amt"]);
                }
            }

            foreach (DataRow dr in _partsTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    // The parts total is worked out from unit price plus core amount, times
                    // quantity, not from the stored Part_Extended_Amt. For example, price 10.00,
                    // core 5.00 and quantity 2 add 30.00.
                    partamt = partamt + (Convert.ToDecimal(dr["Unit_Price"]) + Convert.ToDecimal(dr["Core_Amt"])) * Convert.ToDecimal(dr["Item_Quantity"]);
                }
            }

            foreach (DataRow dr in _miscExpensesTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    miscamt = miscamt + Convert.ToDecimal(dr["Expense_Amt"]);
                }
            }

            // Both participation boxes go through GetDecimal, so a blank or unparsable entry
            // subtracts nothing.
            splitamt = GetDecimal(txtPR_CustPart.Text) + GetDecimal(txtPR_DealerPart.Text);
            // The result can be negative when participation is larger than the charges; for
            // example, 100 + 30 + 20 - 200 gives -50.
            decimal transtotal = laboramt + partamt + miscamt - splitamt;

            // The "#,###.00" format puts group separators in and always shows two decimals, but no
            // leading zero: 1234.5 shows as "1,234.50", 0.75 as ".75" and 0 as ".00".
            txtPR_Labor.Text = laboramt.ToString("#,###.00");
            txtPR_Parts.Text = partamt.ToString("#,###.00");
            txtPR_MiscExpenses.Text = miscamt.ToString("#,###.00");
            txtPR_TransTotal.Text = transtotal.ToString("#,###.00");
        }
        #endregion

        #region ClearFields
        /// <summary>
        /// Returns the labor tab to its blank entry state: fields and combos are emptied, the
        /// button is set back to creating a new labor op, and the default technician is selected
        /// again.
        /// </summary>
        private void Clear_Labor()
        {
            txtLT_LaborOp.Text = "";
            // The op code box is made editable again, because it may have been locked while an
            // existing row was being edited.
            txtLT_LaborOp.ReadOnly = false;
            txtLT_Hours.Text = string.Empty;
            cmbLT_LaborLevel.SelectedIndex = -1;
            txtLT_LaborRate.Text = string.Empty;
            txtLT_LaborAmt.Text = string.Empty;
            cmbLT_AppealCode.SelectedIndex = -1;
            txtLT_FleetDiscount.Text = string.Empty;
            txtLT_SubletInvoice.Text = string.Empty;
            btnLT_NewLaborOp.Text = "&New Labor Op";

            // All technicians are unchecked before Set_Default_Tech runs, since that method only
            // checks one item and never unchecks others. Reversing the order would leave only the
            // previous selection.
            for (int i = 0; i < clboLT_Techs.Items.Count; i++)
            {
                clboLT_Techs.SetItemChecked(i, false);
            }
            Set_Default_Tech();

            //delete any sublets created for this labor row
            _tempSubletTable.Clear();
            // The temporary sublet table is emptied before RefreshSublets is called, so the sublet
            // display starts empty for the next labor row.
            RefreshSublets();

            lblLT_LaborOp.ForeColor = System.Drawing.Color.Black;
            lblLT_FleetDiscount.ForeColor = System.Drawing.Color.Black;
            lblLT_AppealCode.ForeColor = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Resets the parts entry fields. Numeric editors are set through Value to 0 rather than
        /// emptied; text fields are emptied. The save button is disabled, its Tag cleared and its
        /// caption set back to "New Part".
        /// </summary>
        private void Clear_Parts()
        {
            txtP_PartPrefix.Text = string.Empty;
            txtP_PartBase.Text = string.Empty;
            txtP_PartSuffix.Text = string.Empty;
            txtP_Qty.Value = 0;
            txtP_UnitPrice.Value = 0;
            txtP_UnitCost.Value = 0;
            txtP_ExtendedAmt.Value = 0;
            txtP_CoreAmt.Value = 0;
            txtP_FleetDiscount.Value = 0;
            txtP_OldSerialNumber.Text = string.Empty;
            txtP_NewSerialNumber.Text = string.Empty;
            chkP_CausalPart.Checked = false;
            txtP_InvoiceNum.Text = string.Empty;
            cmbP_ConditionCode.SelectedIndex = -1;
            btnP_Save.Text = "New Part";
            btnP_Save.Tag = string.Empty;
            btnP_Save.Enabled = false;
        }
        /// <summary>
        /// Resets the expense entry fields the same way Clear_Parts does: numeric editors go to 0,
        /// text goes empty, the appeal code is deselected, and the new-expense button is disabled
        /// with its Tag cleared.
        /// </summary>
        private void Clear_Misc()
        {
            txtM_ExpenseCode.Text = string.Empty;
            txtM_ExpenseDescription.Text = string.Empty;
            txtM_ExpenseAmt.Value = 0;
            txtM_ExpenseHours.Value = 0;
            txtM_InvoiceNum.Text = string.Empty;
            txtM_Days.Text = string.Empty;
            cmbM_AppealCode.SelectedIndex = -1;
            txtM_FleetDiscount.Value = 0;
            btnM_NewExpense.Text = "New Expense";
            btnM_NewExpense.Tag = string.Empty;
            btnM_NewExpense.Enabled = false;
        }
        #endregion

        #region GENERAL
        /// <summary>
        /// Selects the labor level whose value member equals the given value, not the one whose
        /// displayed text does.
        /// </summary>
        private void SetLaborLevel(string value)
        {
            cmbLT_LaborLevel.SelectedValue = value;
        }
        #endregion

        #region Concern Code Methods
        /// <summary>
        /// Finds the parent ConcernCode of a supplied ConcernCode
        /// </summary>
        private string GetParentCode(string childCode)
        {
            // Returns the ConcernCode of the last row read, or an empty string when no parent is
            // found or the lookup fails, because retcode keeps its starting value.
            string retcode = string.Empty;
            SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(
                    "EXECUTE Select_ConcernCode_Parent @CONCERN_CODE_VALUE = @CONCERNCODEVALUE", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@CONCERNCODEVALUE", SqlDbType.VarChar, 20, childCode));
                SqlDataReader datareader = cmd.ExecuteReader();
                try
                {
                    while (datareader.Read())
                    {
                        // If the procedure returns several rows, each one overwrites the last, so
                        // the final row wins.
                        retcode = datareader["ConcernCode"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    ModComm.HandleException(ex, "GetParentCode");
                }
                finally
                {
                    datareader.Close();
                }
            }
            catch (Exception er)
            {
                ModComm.HandleException(er, "GetParentCode");
            }
            finally
            {
                conn.Close();
            }
            return retcode;
        }
        #endregion

        #region User Events
        /// <summary>
        /// When a top-level complaint code is picked, both lower lists are emptied and the middle
        /// list is refilled with the children of that code. When the selection is cleared, only the
        /// lower selections are reset and their items stay.
        /// </summary>
        private void cmbCom_ComplaintCode_Top_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCom_ComplaintCode_Top.SelectedIndex > -1)
            {
                cmbCom_ComplaintCode_Mid.Items.Clear();
                cmbCom_ComplaintCode.Items.Clear();

                // Items have the form "code - description". The text before the first dash is
                // kept, including the space in front of it: in "X1 - Noise" the dash is at index
                // 3, giving "X1 ", which is then sent as "^X1 ". An item with no dash makes
                // IndexOf return -1, and Substring then throws outside the try blocks.
                int dashIndex = cmbCom_ComplaintCode_Top.SelectedItem.ToString().IndexOf('-');
                string concerncode = "^" + cmbCom_ComplaintCode_Top.SelectedItem.ToString().Substring(0, dashIndex);

                SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);
                try
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(
                        "EXECUTE Select_ConcernCode_Children @CONCERN_CODE = @CONCERNCODE", conn);
                    cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@CONCERNCODE", SqlDbType.VarChar, 20, concerncode));
                    SqlDataReader datareader = cmd.ExecuteReader();
                    try
                    {
                        while (datareader.Read())
                        {
                            StringBuilder item = new StringBuilder();
                            // Caret characters are removed from middle-level codes for display, so
                            // when a middle item is picked its code is sent back with a single "^"
                            // added in front.
                            item.Append(datareader["ConcernCode"].ToString().Replace("^", ""));
                            item.Append(" - ");
                            item.Append(datareader["ConcernCodeDesc"].ToString());
                            cmbCom_ComplaintCode_Mid.Items.Add(item.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        ModComm.HandleException(ex, "FillChildCodes");
                    }
                    finally
                    {
                        datareader.Close();
                    }
                }
                catch (Exception er)
                {
                    ModComm.HandleException(er, "FillChildCodes");
                }
                finally
                {
                    conn.Close();
                }
            }
            else
            {
                // Only the selections are reset here; the lower lists keep their items.
                cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                cmbCom_ComplaintCode.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Refills the bottom list with the children of the chosen middle code. The guard checks
        /// the top combo's selection, not the middle one, so this also runs when the middle list
        /// has no selection.
        /// </summary>
        private void cmbCom_ComplaintCode_Mid_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCom_ComplaintCode_Top.SelectedIndex > -1)
            {
                cmbCom_ComplaintCode.Items.Clear();
                int dashIndex = 0;
                string concerncode = string.Empty;
                // With no middle item selected, concerncode stays empty, and the children query
                // still runs with an empty code.
                if (cmbCom_ComplaintCode_Mid.SelectedItem != null)
                {
                    dashIndex = cmbCom_ComplaintCode_Mid.SelectedItem.ToString().IndexOf('-');
                    concerncode = "^" + cmbCom_ComplaintCode_Mid.SelectedItem.ToString().Substring(0, dashIndex);
                }
                SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString);
                try
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand(
                        "EXECUTE Select_ConcernCode_Children @CONCERN_CODE = @CONCERNCODE", conn);
                    cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@CONCERNCODE", SqlDbType.VarChar, 20, concerncode));
                    SqlDataReader datareader = cmd.ExecuteReader();
                    try
                    {
                        while (datareader.Read())
                        {
                            StringBuilder item = new StringBuilder();
                            // Bottom-level codes are added exactly as returned, carets included,
                            // unlike the middle list.
                            item.Append(datareader["ConcernCode"].ToString());
                            item.Append(" - ");
                            item.Append(datareader["ConcernCodeDesc"].ToString());
                            cmbCom_ComplaintCode.Items.Add(item.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        ModComm.HandleException(ex, "FillChildCodes");
                    }
                    finally
                    {
                        datareader.Close();
                    }
                }
                catch (Exception er)
                {
                    ModComm.HandleException(er, "FillChildCodes");
                }
                finally
                {
                    conn.Close();
                }
            }
            else
            {
                cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                cmbCom_ComplaintCode.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Selecting all of the text on entry lets a new lookup code replace the old one as soon as
        /// typing starts.
        /// </summary>
        private void txtCom_LookupConcernCode_Enter(object sender, EventArgs e)
        {
            txtCom_LookupConcernCode.SelectAll();
        }
        private void txtC_Code_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true stops the character from reaching the box, so any key for
            // which ModComm.AlphaNumeric returns true is blocked.
            e.Handled = ModComm.AlphaNumeric(e.KeyChar);
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; base.Dispose still runs
            // when disposing is false, so the form's own cleanup always happens.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

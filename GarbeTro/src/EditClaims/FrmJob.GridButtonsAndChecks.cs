/*
 * Drives the detail grids and the button states of a claim-editing form. Each Refresh method binds
 * a grid to a copy of its backing DataTable, and each InitializeRow handler captions the Edit and
 * Delete button cells. Each ClickCellButton handler either loads the clicked row into the entry
 * controls, storing the row index in the add button's Tag, or removes the row at that index from
 * the backing table and rebinds. The grid row index is used directly as the backing-table index,
 * so the copy's row order ties a grid row to its table row. The Complete, Valid, CanContinue and
 * CanSave methods read the selected claim type and the entered fields to decide which buttons are
 * enabled and which warning panels show.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Infragistics.Win.UltraWinGrid;
using System.Data;

namespace GarbeTro.EditClaims
{
    public partial class FrmJob : Form
    {
        #region Form Events
        #region Grdxxxx

        #region GrdCodesInitializeRow
        /// <summary>
        /// grdCodesInitializeRow initializes each row in the grdCodes data grid.
        /// When new data is reloaded to the data source, grid will re-initialize
        /// each row of data based upon the defined colums and settings.  This is
        /// used to initialize the row parameters in a grid.
        /// 
        /// This allows the button text in the grid to read 'Edit' and 'Delete'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GrdCodesInitializeRow(
                    object sender,
                    Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // InitializeRow runs again for every row after each rebind in the Refresh methods, so
            // the captions are written back each time the DataSource is replaced.
            e.Row.Cells["btnEdit"].Value = "Edit";
            e.Row.Cells["btnDelete"].Value = "Delete";
        }
        #endregion

        #region GrdCApprovalCodesInitializeRow
        /// <summary>
        /// Gives the Edit and Delete button cells of each initialized approval-code row their
        /// captions, in the same way as GrdCodesInitializeRow.
        /// </summary>
        private void GrdCApprovalCodesInitializeRow(
                    object sender,
                    Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            e.Row.Cells["btnEdit"].Value = "Edit";
            e.Row.Cells["btnDelete"].Value = "Delete";
        }
        #endregion

        #region grdPartsInitializeRow
        /// <summary>
        /// Gives the Edit and Delete button cells of each initialized parts row their captions, in
        /// the same way as GrdCodesInitializeRow.
        /// </summary>
        private void GrdPartsInitializeRow(
                    object sender,
                    Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            e.Row.Cells["btnEdit"].Value = "Edit";
            e.Row.Cells["btnDelete"].Value = "Delete";
        }
        #endregion

        #region GrdMMiscExpensesInitializeRow
        /// <summary>
        /// Gives the Edit and Delete button cells of each initialized misc-expense row their
        /// captions, in the same way as GrdCodesInitializeRow.
        /// </summary>
        private void GrdMMiscExpensesInitializeRow(
                    object sender,
                    Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            e.Row.Cells["btnEdit"].Value = "Edit";
            e.Row.Cells["btnDelete"].Value = "Delete";
        }
        #endregion

        #region Field Service Action Codes
        private void RefreshFieldActionCodes()
        {
            // Clearing the DataSource first makes the grid drop its old binding before the new one
            // is attached. Binding a Copy() means edits typed into grid cells land in the copy,
            // not in _fieldServiceCodesTable. The copy keeps the table's row order, which the
            // click handlers rely on when they use a grid row index as a table index.
            grdG_FieldServiceActionCodes.DataSource = null;
            grdG_FieldServiceActionCodes.DataSource = _fieldServiceCodesTable.Copy();
        }
        #endregion

        #region Damage Codes
        /// <summary>
        /// refreshDamageCodes clears and reloads the data grid
        /// </summary>
        private void RefreshDamageCodes()
        {
            // Rebinds to a fresh copy, as the other Refresh methods do, so the grid reflects any
            // add or remove just made to _damageCodesTable.
            grdG_DamageCodes.DataSource = null;
            grdG_DamageCodes.DataSource = _damageCodesTable.Copy();
            // Both button checks run again because "51 - Transit Damage" needs at least one damage
            // code row in GeneralComplete. Deleting the last code drops the count to 0 and
            // disables both Continue and Save.
            CanContinueGeneral();
            CanSave();
        }
        #endregion

        #region Labor
        private void RefreshLabor()
        {
            grdLaborOps.DataSource = null;
            grdLaborOps.DataSource = _laborTable.Copy();
        }
        #endregion

        #region Codes
        private void RefreshCodes()
        {
            // Rebinds to a copy, so grdCodes shows the current rows of _codesTable in the same
            // order.
            grdCodes.DataSource = null;
            grdCodes.DataSource = _codesTable.Copy();
        }
        #endregion

        #region Approval Codes
        /// <summary>
        /// refreshApprovalCodes loads/reloads the _approvalCodesTable information into the grdApprovalCodes
        /// </summary>
        private void RefreshApprovalCodes()
        {
            grdC_ApprovalCodes.DataSource = null;
            grdC_ApprovalCodes.DataSource = _approvalCodesTable.Copy();
        }
        #endregion

        #region Sublets
        private void RefreshSublets()
        {
            // _tempSubletTable, not _subletTable, feeds this grid. The labor-op Edit fills it with
            // the sublet rows of the op being edited.
            grdLT_Sublets.DataSource = null;
            grdLT_Sublets.DataSource = _tempSubletTable.Copy();
            // Calculate_Labor_Amt runs after every sublet rebind, whether the rebind came from a
            // sublet delete or from loading sublets during a labor-op edit.
            Calculate_Labor_Amt();
        }
        #endregion

        #region Parts
        private void RefreshParts()
        {
            grdParts.DataSource = null;
            grdParts.DataSource = _partsTable.Copy();
        }
        #endregion

        #region Misc. Expenses
        /// <summary>
        /// refreshMisc clears and reloads the data grid
        /// </summary>
        private void RefreshMisc()
        {
            grdM_MiscExpenses.DataSource = null;
            grdM_MiscExpenses.DataSource = _miscExpensesTable.Copy();
        }
        #endregion

        #region grdGDamageCodesClickCellButton
        private void GrdGDamageCodesClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // The same index addresses both the clicked grid row and the backing table row that
            // Delete removes.
            int rowId = e.Cell.Row.Index;

            // The three combos are cleared before the switch, so a Delete also empties them. On
            // Edit, a part of the code that matches no item stays at -1 instead of keeping an
            // earlier selection.
            cmbG_DamageAreaCode.SelectedIndex = -1;
            cmbG_DamageTypeCode.SelectedIndex = -1;
            cmbG_DamageSeverityCode.SelectedIndex = -1;

            // The clicked column's string form is compared with the two button column names. A
            // click in any other column matches neither case and does nothing.
            switch (e.Cell.Column.ToString())
            {
                case "btnEdit":
                    btnG_AddTransport.Text = "Save Code";
                    // The caption change and the row index in Tag leave the add button carrying
                    // the row that is being edited.
                    btnG_AddTransport.Tag = rowId;
                    // Damage_Code is read by position: characters 0-1 select the area, 2-3 the
                    // type and 4 the severity. A code shorter than 5 characters makes Substring
                    // throw.
                    cmbG_DamageAreaCode.SelectedIndex = cmbG_DamageAreaCode.FindString(grdG_DamageCodes.Rows[rowId].Cells["Damage_Code"].Text.Substring(0, 2));
                    cmbG_DamageTypeCode.SelectedIndex = cmbG_DamageTypeCode.FindString(grdG_DamageCodes.Rows[rowId].Cells["Damage_Code"].Text.Substring(2, 2));
                    // FindString selects the first item whose text starts with the given
                    // characters and returns -1 when none does. For a code "AB12C", the combos get
                    // the first items starting with "AB", "12" and "C".
                    cmbG_DamageSeverityCode.SelectedIndex = cmbG_DamageSeverityCode.FindString(grdG_DamageCodes.Rows[rowId].Cells["Damage_Code"].Text.Substring(4, 1));
                    break;
                case "btnDelete":
                    // Removes the table row at the grid's index, then rebinds and rechecks the
                    // Continue and Save buttons through RefreshDamageCodes.
                    _damageCodesTable.Rows.Remove(_damageCodesTable.Rows[rowId]);
                    RefreshDamageCodes();
                    break;
            }
        }
        #endregion

        #region GrdGFieldServiceActionCodes
        private void GrdGFieldServiceActionCodesClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            int rowId = e.Cell.Row.Index;
            // The textbox is emptied before the switch, so a Delete also leaves it blank.
            txtG_FieldServiceActionCode.Text = string.Empty;

            switch (e.Cell.Column.ToString())
            {
                case "btnEdit":
                    btnG_NewFSACode.Text = "Save Code";
                    btnG_NewFSACode.Tag = rowId;
                    // Loads the row's Action_Code text and stores the row index in the button's
                    // Tag, as the other Edit branches do.
                    txtG_FieldServiceActionCode.Text = grdG_FieldServiceActionCodes.Rows[rowId].Cells["Action_Code"].Text;
                    break;
                case "btnDelete":
                    // Removes the row at the clicked index from the backing table, then rebinds
                    // the grid from a fresh copy.
                    _fieldServiceCodesTable.Rows.Remove(_fieldServiceCodesTable.Rows[rowId]);
                    RefreshFieldActionCodes();
                    break;
            }
        }
        #endregion
        #region grdLT_Sublets
        private void GrdLtSubletsClickCellButton(
                    object sender,
                    Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // We must determine which row we are on and save this as a tag
            int rowId = e.Cell.Row.Index;

            switch (e.Cell.Column.ToString())
            {
                // Each will edit or delte according to the row and button pressed
                case "btnEdit":
                    btnLT_AddSublet.Text = "Save Sublet";
                    btnLT_AddSublet.Tag = rowId;
                    // Invoice number and amount are copied as the grid's display text, not as the
                    // raw cell values.
                    txtLT_SubletInvoice.Text = grdLT_Sublets.Rows[rowId].Cells["Invoice_Num"].Text;
                    txtLT_SubletAmt.Text = grdLT_Sublets.Rows[rowId].Cells["Sublet_Amt"].Text;
                    break;
                case "btnDelete":
                    // The row is removed from _tempSubletTable, the table bound to this grid.
                    // _subletTable is left as it is.
                    _tempSubletTable.Rows.Remove(_tempSubletTable.Rows[rowId]);
                    RefreshSublets();
                    Calculate_Labor_Amt();
                    break;
            }
        }
        #endregion
        #region grdLaborOps
        private void GrdLaborOpsClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            int i;
            StringBuilder sb;
            DataRow[] drTech;
            DataRow[] drSublet;
            // We must determine which row we are on and save this as a tag
            int rowId = e.Cell.Row.Index;
            // Clear_Labor runs before either branch, so both Edit and Delete start from reset
            // labor entry controls.
            Clear_Labor();

            switch (e.Cell.Column.ToString())
            {
                // Each will edit or delete according to the row and button pressed
                case "btnEdit":
                    // Write out full op values to the textboxes for edit
                    btnLT_NewLaborOp.Text = "Save Labor Op";
                    btnLT_NewLaborOp.Tag = rowId;
                    txtLT_LaborOp.Text = grdLaborOps.Rows[rowId].Cells["Labor_Op"].Text;

                    // Only a Time text of exactly ".0" skips the level and rate. Any other text,
                    // such as "1.5", fills the level by prefix match and copies the rate text.
                    if (grdLaborOps.Rows[rowId].Cells["Time"].Text != ".0")
                    {
                        cmbLT_LaborLevel.SelectedIndex = cmbLT_LaborLevel.FindString(grdLaborOps.Rows[rowId].Cells["Labor_Level"].Text);
                        txtLT_LaborRate.Text = grdLaborOps.Rows[rowId].Cells["Labor_Rate"].Text;
                    }
                    else
                    {
                        cmbLT_LaborLevel.SelectedIndex = -1;
                        txtLT_LaborRate.Text = string.Empty;
                    }

                    txtLT_LaborAmt.Text = grdLaborOps.Rows[rowId].Cells["Labor_Amt"].Text;
                    // Hours come from the cell's Value, not its display Text, so the box gets the
                    // raw number's string form.
                    txtLT_Hours.Text = grdLaborOps.Rows[rowId].Cells["Time"].Value.ToString();
                    if (grdLaborOps.Rows[rowId].Cells["Appeal_Code"].Text != string.Empty)
                    {
                        // Maps the stored one-letter appeal code to the combo's item text: A to
                        // Add, B to Charge Back, C to Change, R to Reverse Charge Back. Any other
                        // non-empty letter matches no case and leaves the combo's selection
                        // unchanged.
                        switch (grdLaborOps.Rows[rowId].Cells["Appeal_Code"].Text)
                        {
                            case "A":
                                cmbLT_AppealCode.SelectedItem = "Add";
                                break;
                            case "B":
                                cmbLT_AppealCode.SelectedItem = "Charge Back";
                                break;
                            case "C":
                                cmbLT_AppealCode.SelectedItem = "Change";
                                break;
                            case "R":
                                cmbLT_AppealCode.SelectedItem = "Reverse Charge Back";
                                break;
                        }
                    }
                    else
                    {
                        cmbLT_AppealCode.SelectedIndex = -1;
                    }
                    txtLT_FleetDiscount.Text = grdLaborOps.Rows[rowId].Cells["Fleet_Discount"].Text;

                    // Builds a DataTable.Select filter on the row's Labor_Auto_ID. For an ID of 42
                    // the filter is "Labor_Auto_ID = '42'". The same filter is reused for the
                    // sublet lookup below.
                    sb = new StringBuilder();
                    sb.Append("Labor_Auto_ID");
                    sb.Append(" = '");
                    sb.Append(grdLaborOps.Rows[rowId].Cells["Labor_Auto_ID"].Text);
                    sb.Append("'");
                    drTech = _techTable.Select(sb.ToString());

                    if (drTech.Length > 0)
                    {
                        // Each checked-list item is a DataRowView whose ID is compared with every
                        // matching tech row's TechID_DMS. The inner break stops at the first
                        // match. This loop only checks items and never unchecks any.
                        for (int techIndex = 0; techIndex < clboLT_Techs.Items.Count; techIndex++)
                        {
                            DataRowView row = (DataRowView)clboLT_Techs.Items[techIndex];
                            string tech = row["ID"].ToString();
                            for (int j = 0; j < drTech.Length; j++)
                            {
                                if (tech == drTech[j]["TechID_DMS"].ToString())
                                {
                                    clboLT_Techs.SetItemChecked(techIndex, true);
                                    break;
                                }
                            }
                        }
                    }

                    // Matching sublet rows are copied into _tempSubletTable as new rows through
                    // ItemArray, so the originals stay in _subletTable. The copy needs both tables
                    // to have compatible columns in the same order.
                    drSublet = _subletTable.Select(sb.ToString());
                    if (drSublet.Length > 0)
                    {
                        for (int j = 0; j < drSublet.Length; j++)
                        {
                            DataRow newRow = _tempSubletTable.NewRow();
                            newRow.ItemArray = drSublet[j].ItemArray;
                            _tempSubletTable.Rows.Add(newRow);
                        }
                    }

                    // Shows the copied sublets in the sublet grid and recomputes the labor amount.
                    RefreshSublets();
                    break;

                case "btnDelete":
                    // Delete
                    for (i = 0; i < _techTable.Rows.Count; )
                    {
                        if (_techTable.Rows[i]["Labor_Auto_ID"].ToString() == _laborTable.Rows[rowId]["Labor_Auto_ID"].ToString())
                        {
                            _techTable.Rows.Remove(_techTable.Rows[i]);
                        }
                        else { i++; }
                    }

                    // The same remove-or-advance loop removes the linked sublet rows from
                    // _subletTable.
                    for (int j = 0; j < _subletTable.Rows.Count; )
                    {
                        if (_subletTable.Rows[j]["Labor_Auto_ID"].ToString() == _laborTable.Rows[rowId]["Labor_Auto_ID"].ToString())
                        {
                            _subletTable.Rows.Remove(_subletTable.Rows[j]);
                        }
                        else { j++; }
                    }
                    // The labor row is removed last, because both loops above read
                    // _laborTable.Rows[rowId] on every pass. Removing it first would make rowId
                    // point at a different row.
                    _laborTable.Rows.Remove(_laborTable.Rows[rowId]);
                    RefreshLabor();
                    break;
            }
            // Totals are recalculated after either branch, and also after clicks in non-button
            // columns.
            CalcTotals();
        }
        #endregion

        #region grdCodes
        private void GrdCodesClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // We must determine which row we are on and save this as a tag
            int rowId = e.Cell.Row.Index;
            switch (e.Cell.Column.ToString())
            {
                // Each will edit or delte according to the row and button pressed
                case "btnEdit":
                    // Write out full op values to the textboxes for edit
                    btnC_NewCode.Text = "Save Code";
                    btnC_NewCode.Tag = rowId;
                    // The code type is selected by equality with the cell text, unlike the
                    // FindString prefix matching used for the other combos in this file.
                    cmbC_CodeType.SelectedItem = grdCodes.Rows[rowId].Cells["Code_Type"].Text;
                    txtC_Code.Text = grdCodes.Rows[rowId].Cells["Code"].Text;
                    break;
                case "btnDelete":
                    // Removes the row at the clicked index from _codesTable and rebinds grdCodes.
                    _codesTable.Rows.Remove(_codesTable.Rows[rowId]);
                    RefreshCodes();
                    break;
            }
        }
        #endregion

        #region grdCApprovalCodes
        /// <summary>
        /// grdApprovalCodes_ClickCellButton sets up the logic to determine if there is to be a delte or an edit
        /// initiated from a button clik event.
        /// 
        /// An edit loads the row's approval code into the textbox, a delete removes the row
        /// from the _approvalCodesTable and reloads the grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GrdCApprovalCodesClickCellButton(
                    object sender,
                    Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // We must determine which row we are on and save this as a tag
            int rowId = e.Cell.Row.Index;
            
            // use a switch to determine the type of event.
            switch (e.Cell.Column.ToString())
            {
                // Each will edit or delete according to the row and button pressed
                case "btnEdit":
                    // Write out full op values to the textboxes for edit
                    btnC_AddApprovalCode.Text = "Save Code";
                    // The row index in Tag tells the add button which approval code row is being
                    // edited.
                    btnC_AddApprovalCode.Tag = rowId;
                    txtC_ApprovalCode.Text = grdC_ApprovalCodes.Rows[rowId].Cells["Approval_Code"].Text;
                    break;
                case "btnDelete":
                    _approvalCodesTable.Rows.Remove(_approvalCodesTable.Rows[rowId]);
                    RefreshApprovalCodes();
                    break;
            }
        }
        #endregion

        #region grdParts
        private void GrdPartsClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            int rowId = e.Cell.Row.Index;
            // Clear_Parts runs before either branch, so the part entry controls start reset for
            // both Edit and Delete.
            Clear_Parts();

            switch (e.Cell.Column.ToString())
            {
                // Each will edit or delte according to the row and button pressed
                case "btnEdit":
                    // Write out full op values to the textboxes for edit
                    btnP_Save.Text = "Save Part";
                    btnP_Save.Tag = rowId;
                    txtP_PartPrefix.Text = grdParts.Rows[rowId].Cells["Part_Prefix"].Text;
                    txtP_PartBase.Text = grdParts.Rows[rowId].Cells["Part_Base"].Text;
                    txtP_PartSuffix.Text = grdParts.Rows[rowId].Cells["Part_Suffix"].Text;

                    // The cast requires Failed_Part's value to be a bool. A DBNull value throws
                    // InvalidCastException.
                    chkP_CausalPart.Checked = (bool)grdParts.Rows[rowId].Cells["Failed_Part"].Value;

                    // An empty Condition_Code clears the combo. Otherwise the first item starting
                    // with the code's text is selected.
                    if (grdParts.Rows[rowId].Cells["Condition_Code"].Text != string.Empty)
                    {
                        cmbP_ConditionCode.SelectedIndex = cmbP_ConditionCode.FindString(grdParts.Rows[rowId].Cells["Condition_Code"].Text);
                    }
                    else
                    {
                        cmbP_ConditionCode.SelectedIndex = -1;
                    }
                    txtP_Qty.Text = grdParts.Rows[rowId].Cells["Item_Quantity"].Text;
                    txtP_OldSerialNumber.Text = grdParts.Rows[rowId].Cells["Original_Serial_Num"].Text;
                    txtP_NewSerialNumber.Text = grdParts.Rows[rowId].Cells["New_Serial_Num"].Text;
                    txtP_UnitCost.Text = grdParts.Rows[rowId].Cells["Unit_Cost"].Text;
                    txtP_UnitPrice.Text = grdParts.Rows[rowId].Cells["Unit_Price"].Text;
                    txtP_ExtendedAmt.Text = grdParts.Rows[rowId].Cells["Part_Extended_Amt"].Text;
                    txtP_CoreAmt.Text = grdParts.Rows[rowId].Cells["Core_Amt"].Text;
                    txtP_InvoiceNum.Text = grdParts.Rows[rowId].Cells["Part_Invoice_Num"].Text;
                    if (grdParts.Rows[rowId].Cells["Appeal_Code"].Text != string.Empty)
                    {
                        // Uses the same letter-to-text mapping as the labor appeal code: A, B, C
                        // and R. Other letters leave the selection unchanged.
                        switch (grdParts.Rows[rowId].Cells["Appeal_Code"].Text)
                        {
                            case "A":
                                cmbP_AppealCode.SelectedItem = "Add";
                                break;
                            case "B":
                                cmbP_AppealCode.SelectedItem = "Charge Back";
                                break;
                            case "C":
                                cmbP_AppealCode.SelectedItem = "Change";
                                break;
                            case "R":
                                cmbP_AppealCode.SelectedItem = "Reverse Charge Back";
                                break;
                        }
                    }
                    else
                    {
                        cmbP_AppealCode.SelectedIndex = -1;
                    }
                    // The row's Discount_Percent is shown in the part form's fleet discount box.
                    txtP_FleetDiscount.Text = grdParts.Rows[rowId].Cells["Discount_Percent"].Text;
                    break;
                case "btnDelete":
                    _partsTable.Rows.Remove(_partsTable.Rows[rowId]);
                    RefreshParts();
                    break;
            }
            // Totals are recalculated after either branch, and also after clicks in non-button
            // columns.
            CalcTotals();
        }
        #endregion

        #region grdMMiscExpenses
        private void GrdMMiscExpensesClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            int rowId = e.Cell.Row.Index;
            // Clear_Misc runs before either branch, so the misc entry controls start reset for
            // both Edit and Delete.
            Clear_Misc();
            switch (e.Cell.Column.ToString())
            {
                case "btnEdit":
                    // Write out full op values to the textboxes for edit
                    btnM_NewExpense.Text = "Save Expense";
                    btnM_NewExpense.Tag = rowId;
                    txtM_ExpenseCode.Text = grdM_MiscExpenses.Rows[rowId].Cells["Expense_Code"].Text;
                    // The amount and hours editors take the cells' raw values, while the code,
                    // description, invoice and days boxes take display text.
                    txtM_ExpenseAmt.Value = grdM_MiscExpenses.Rows[rowId].Cells["Expense_Amt"].Value;
                    txtM_ExpenseDescription.Text = grdM_MiscExpenses.Rows[rowId].Cells["Expense_Description"].Text;
                    txtM_ExpenseHours.Value = grdM_MiscExpenses.Rows[rowId].Cells["Expense_Hours"].Value;
                    txtM_InvoiceNum.Text = grdM_MiscExpenses.Rows[rowId].Cells["Invoice_Num"].Text;
                    txtM_Days.Text = grdM_MiscExpenses.Rows[rowId].Cells["Expense_Days"].Text;
                    txtM_FleetDiscount.Value = grdM_MiscExpenses.Rows[rowId].Cells["Fleet_Discount"].Text;
                    if (grdM_MiscExpenses.Rows[rowId].Cells["Appeal_Code"].Text != string.Empty)
                    {
                        // Uses the same letter-to-text mapping as the labor and part appeal codes:
                        // A, B, C and R. Other letters leave the selection unchanged.
                        switch (grdM_MiscExpenses.Rows[rowId].Cells["Appeal_Code"].Text)
                        {
                            case "A":
                                cmbM_AppealCode.SelectedItem = "Add";
                                break;
                            case "B":
                                cmbM_AppealCode.SelectedItem = "Charge Back";
                                break;
                            case "C":
                                cmbM_AppealCode.SelectedItem = "Change";
                                break;
                            case "R":
                                cmbM_AppealCode.SelectedItem = "Reverse Charge Back";
                                break;
                        }
                    }
                    else
                    {
                        cmbM_AppealCode.SelectedIndex = -1;
                    }
                    break;

                case "btnDelete":
                    // Removes the row at the clicked index from _miscExpensesTable and rebinds the
                    // grid.
                    _miscExpensesTable.Rows.Remove(_miscExpensesTable.Rows[rowId]);
                    RefreshMisc();
                    break;
            }
            CalcTotals();
        }
        #endregion
        #endregion

        #region Tab Control Paint Events

        #region tpLTPaint
        private void TpLtPaint(
                    object sender,
                    System.Windows.Forms.PaintEventArgs e)
        {
            // Paint fires each time the tab page redraws, so the labor grid is rebound from a new
            // copy of _laborTable on every repaint. Each rebind also reruns InitializeRow for
            // every row.
            RefreshLabor();
        }
        #endregion
        #region tpPartsPaint
        private void TpPartsPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Each repaint of the parts tab rebinds grdParts to a fresh copy of _partsTable.
            RefreshParts();
        }
        #endregion
        #region tpMiscExpenses
        private void TpMiscExpensesPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Each repaint of the misc-expenses tab rebinds grdM_MiscExpenses to a fresh copy of
            // _miscExpensesTable.
            RefreshMisc();
        }
        #endregion
        #endregion
        #endregion

        #region Operational Functions

        #region Can Save
        /// <summary>
        /// This subroutine enables/disables the save button, depending on if the required fields are filled.
        /// </summary>
        private void CanSave()
        {
            // Save needs both the General and the Comments rules to pass for the selected claim
            // type. With no claim type selected, both return false.
            if (GeneralComplete() && CommentsComplete())
            {
                btnSave.Enabled = true;
            }
            else
            {
                btnSave.Enabled = false;
            }
        }
        #endregion

        #region General
        /// <summary>
        /// Returns true only when a claim type is selected and that type's required General fields
        /// are filled. A1 needs the line number and completion date. Types 11, 12, 13, 14, 31, 61
        /// and 71 also need the completion odometer. Types 21 to 23 need the original RO, install
        /// date and elapsed odometer. Type 51 needs carrier, delivery document, delivery date,
        /// completion odometer and at least one damage code.
        /// </summary>
        private bool GeneralComplete()
        {
            if (cmbG_ClaimType.SelectedIndex > -1)
            {
                // The selected item's text is matched exactly. An unlisted type hits default and
                // returns false. A listed type with a missing field breaks out and reaches the
                // final false.
                switch (cmbG_ClaimType.SelectedItem.ToString())
                {
                    case "A1 - Appeal":
                        // Trim makes a whitespace-only textbox count as empty.
                        if (txtG_LineNum.Text.Trim() != string.Empty
                            && cmbG_ClaimType.SelectedIndex > -1
                            && dtG_CompletionDate.Value != null)
                        {
                            return true;
                        }
                        break;
                    case "11 - Vehicle Coverages":
                    case "12 - Pre-Delivery Inspection":
                    case "13 - Policy":
                    case "14 - Mis-built":
                    case "31 - Field Service Action":
                    case "71 - Extended Service Contracts":
                        if (txtG_LineNum.Text.Trim() != string.Empty
                            && cmbG_ClaimType.SelectedIndex > -1
                            && dtG_CompletionDate.Value != null
                            && txtG_CompletionOdometer.Text.Trim() != string.Empty)
                        {
                            return true;
                        }
                        break;
                    case "21 - Service Parts":
                    case "22 - Over the Counter":
                    case "23 - Accessories":
                        if (txtG_LineNum.Text.Trim() != string.Empty
                            && cmbG_ClaimType.SelectedIndex > -1
                            && dtG_CompletionDate.Value != null
                            && txtG_OrigRONum.Text.Trim() != string.Empty
                            && dtG_OrigInstallDate.Value != null
                            && txtG_ElapsedOdometer.Text.Trim() != string.Empty)
                        {
                            return true;
                        }
                        break;
                    // Example: all Transit Damage textboxes filled but _damageCodesTable empty
                    // gives false, because Rows.Count > 0 fails.
                    case "51 - Transit Damage":
                        if (txtG_LineNum.Text.Trim() != string.Empty
                            && cmbG_ClaimType.SelectedIndex > -1
                            && dtG_CompletionDate.Value != null
                            && txtG_CarrierCode.Text.Trim() != string.Empty
                            && txtG_DeliveryDoc.Text.Trim() != string.Empty
                            && dtG_DeliveryDate.Value != null
                            && _damageCodesTable.Rows.Count > 0
                            && txtG_CompletionOdometer.Text.Trim() != string.Empty)
                        {
                            return true;
                        }
                        break;
                    case "61 - Fleet":
                        if (txtG_LineNum.Text.Trim() != string.Empty
                            && cmbG_ClaimType.SelectedIndex > -1
                            && dtG_CompletionDate.Value != null
                            && txtG_CompletionOdometer.Text.Trim() != string.Empty)
                        {
                            return true;
                        }
                        break;
                    default:
                        return false;
                }
            }
            return false;
        }
        #endregion

        #region Comments Complete
        /// <summary>
        /// Returns true only when a claim type is selected and that type's comment fields are
        /// present. Types 12, 31 and 51 need nothing and return true at once.
        /// </summary>
        private bool CommentsComplete()
        {
            if (cmbG_ClaimType.SelectedIndex > -1)
            {
                switch (cmbG_ClaimType.SelectedItem.ToString())
                {
                    case "A1 - Appeal":
                        // Length > 10 after Trim means at least 11 characters. "Replaced it" (11)
                        // passes and "Replaced." (9) fails. This also covers the empty check.
                        if (txtCom_AppealComments.Text.Trim() != string.Empty
                            && txtCom_AppealComments.Text.Trim().Length > 10)
                        {
                            return true;
                        }
                        break;
                    case "11 - Vehicle Coverages":
                    case "13 - Policy":
                    case "14 - Mis-built":
                    case "21 - Service Parts":
                    case "22 - Over the Counter":
                    case "23 - Accessories":
                    case "71 - Extended Service Contracts":
                        // These types need a complaint code plus a description and tech notes of
                        // at least 11 trimmed characters each.
                        if (cmbCom_ComplaintCode.SelectedIndex > -1
                            && txtCom_CompDescription.Text.Trim() != string.Empty
                            && txtCom_CompDescription.Text.Trim().Length > 10
                            && txtCom_TechNotes.Text.Trim() != string.Empty
                            && txtCom_TechNotes.Text.Trim().Length > 10)
                        {
                            return true;
                        }
                        break;
                    case "12 - Pre-Delivery Inspection":
                    case "31 - Field Service Action":
                    case "51 - Transit Damage":
                        return true;
                    case "61 - Fleet":
                        // Fleet claims need only a selected complaint code.
                        if (cmbCom_ComplaintCode.SelectedIndex > -1)
                        {
                            return true;
                        }
                        break;
                    default:
                        return false;
                }
            }
            return false;
        }
        #endregion

        #region ExpensesValid
        /// <summary>
        /// Returns false and shows panMiscWarning at the first expense row whose Expense_Code is
        /// blank after Trim. A DBNull code has an empty string form and counts as blank. With no
        /// rows, or with every code filled, it hides the panel and returns true.
        /// </summary>
        private bool ExpensesValid()
        {
            if (_miscExpensesTable.Rows.Count > 0)
            {
                // Check them for expense codes:
                for (int i = 0; i < _miscExpensesTable.Rows.Count; i++)
                {
                    if (_miscExpensesTable.Rows[i]["Expense_Code"].ToString().Trim() == "")
                    {
                        panMiscWarning.Visible = true;
                        return false;
                    }
                }
                panMiscWarning.Visible = false;
                return true;
            }
            panMiscWarning.Visible = false;
            return true;
        }
        #endregion

        #region Sublets
        /// <summary>
        /// Checks _subletTable, not the _tempSubletTable shown in the sublet grid. Works like
        /// ExpensesValid: the first blank Invoice_Num shows panSubletWarning and returns false. No
        /// rows, or all invoice numbers filled, hides the panel and returns true.
        /// </summary>
        private bool SubletsValid()
        {
            if (_subletTable.Rows.Count > 0)
            {
                // Check them for invoice numbers:
                for (int i = 0; i < _subletTable.Rows.Count; i++)
                {
                    if (_subletTable.Rows[i]["Invoice_Num"].ToString().Trim() == "")
                    {
                        panSubletWarning.Visible = true;
                        return false;
                    }
                }
                panSubletWarning.Visible = false;
                return true;
            }
            panSubletWarning.Visible = false;
            return true;
        }
        #endregion

        #region Can Continue

        #region General (CanContinue)
        private void CanContinueGeneral()
        {
            // Continue on the General tab follows GeneralComplete alone. RefreshDamageCodes calls
            // this after every damage code change.
            if (GeneralComplete())
            {
                btnG_Continue.Enabled = true;
            }
            else
            {
                btnG_Continue.Enabled = false;
            }
        }
        #endregion
        #region Comments
        /// <summary>
        /// This subroutine enables/disables the continue button on the comments tab, depending on if the required comment fields are filled.
        /// </summary>
        private void CanContinueComments()
        {
            // Continue on the Comments tab follows CommentsComplete alone.
            if (CommentsComplete())
            {
                btnCom_Continue.Enabled = true;
            }
            else
            {
                btnCom_Continue.Enabled = false;
            }
        }
        #endregion
        #endregion

        #region Save
        #region Labor
        /// <summary>
        /// This function determines if the Save Button for the add labor op gorup box should be on
        /// 
        /// REQUIRES: Op Code, and Appeal Code for appeals
        /// </summary>
        private void CanSaveLabor()
        {
            // With no claim type selected the button's Enabled state is left unchanged. The op
            // text is compared without Trim, so a space-only op enables the button.
            if (cmbG_ClaimType.SelectedIndex > -1)
            {
                switch (cmbG_ClaimType.SelectedItem.ToString())
                {
                    case "A1 - Appeal":
                        if (txtLT_LaborOp.Text != ""
                            && cmbLT_AppealCode.SelectedIndex > -1)
                        {
                            btnLT_NewLaborOp.Enabled = true;
                        }
                        else
                        {
                            btnLT_NewLaborOp.Enabled = false;
                        }
                        break;
                    default:
                        if (txtLT_LaborOp.Text != "")
                        {
                            btnLT_NewLaborOp.Enabled = true;
                        }
                        else
                        {
                            btnLT_NewLaborOp.Enabled = false;
                        }
                        break;
                }
            }
        }
        #endregion
        #region Part
        /// <summary>
        /// This function determines if the Save Button for the add part gorup box should be on
        /// 
        /// REQUIRES: Part Base, and Appeal Code for appeals
        /// </summary>
        private void CanSavePart()
        {
            // Same rule as CanSaveLabor, applied to the part base text and the part appeal combo.
            // With no claim type selected the button is left unchanged.
            if (cmbG_ClaimType.SelectedIndex > -1)
            {
                switch (cmbG_ClaimType.SelectedItem.ToString())
                {
                    case "A1 - Appeal":
                        if (txtP_PartBase.Text != string.Empty
                            && cmbP_AppealCode.SelectedIndex > -1)
                        {
                            btnP_Save.Enabled = true;
                        }
                        else
                        {
                            btnP_Save.Enabled = false;
                        }
                        break;
                    default:
                        if (txtP_PartBase.Text != string.Empty)
                        {
                            btnP_Save.Enabled = true;
                        }
                        else
                        {
                            btnP_Save.Enabled = false;
                        }
                        break;
                }
            }
        }
        #endregion
        #region Misc. Expense
        /// <summary>
        /// This function determines if the Save Button for the add misc. expense gorup box should be on
        /// 
        /// REQUIRES: Expense Code, and Appeal Code for appeals
        /// </summary>
        private void CanSaveMiscExpense()
        {
            // Same rule as CanSaveLabor, applied to the expense code text and the misc appeal
            // combo. With no claim type selected the button is left unchanged.
            if (cmbG_ClaimType.SelectedIndex > -1)
            {
                switch (cmbG_ClaimType.SelectedItem.ToString())
                {
                    case "A1 - Appeal":
                        if (txtM_ExpenseCode.Text != string.Empty
                            && cmbM_AppealCode.SelectedIndex > -1)
                        {
                            btnM_NewExpense.Enabled = true;
                        }
                        else
                        {
                            btnM_NewExpense.Enabled = false;
                        }
                        break;
                    default:
                        if (txtM_ExpenseCode.Text != string.Empty)
                        {
                            btnM_NewExpense.Enabled = true;
                        }
                        else
                        {
                            btnM_NewExpense.Enabled = false;
                        }
                        break;
                }
            }
        }
        #endregion

        #endregion

        #endregion
    }
}

/*
 * Add and save buttons on the claim job form edit in-memory DataTables for labor ops, technicians,
 * sublets, codes, approval codes, parts and misc expenses. Each button's caption picks the mode: a
 * "New" caption appends a row keyed by Bac, Ro, OpenDate and LINENUMBER, and a "Save" caption
 * overwrites the row whose index is in the button's Tag. The caption and Tag are the shared state
 * that links a row picked for editing to the later click. After a change, each handler calls the
 * matching Refresh method, and the labor, parts and expense handlers also call CalcTotals. The
 * Continue and Back buttons move tabClaimEntry to the next enabled tab by fixed index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using VeltaRio.Common;
using AsiFTP;
using Infragistics.Win.UltraWinTabControl;

namespace GarbeTro.EditClaims
{
    public partial class FrmJob : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles both adding and saving a labor op, depending on the button caption. After either
        /// path the grid, the sublet check and the totals are refreshed. No validation is run here,
        /// so the captions are the only thing that picks the mode.
        /// </summary>
        private void BtnLtNewLaborOpClick(object sender, System.EventArgs e)
        {
            // The caption must match exactly, including the ampersand. Any caption other than the
            // two checked here changes no table and goes straight to the three refresh calls at
            // the end.
            if (this.btnLT_NewLaborOp.Text == "&New Labor Op")
            {
                // Adding is capped at 100 labor ops. Once the table holds 100, the user is told to
                // edit an existing op instead.
                if (_laborTable.Rows.Count < 100)
                {
                    // NewRow gives a detached row with the table's columns. It is not counted in
                    // Rows until the Rows.Add further down, which is why Rows.Count on the next
                    // line still holds the count before the insert.
                    DataRow drLabor = _laborTable.NewRow();
                    // Labor_Auto_ID is the row count before the insert, so the first op gets 0,
                    // the second gets 1, and so on. Techs and sublets are keyed by this value. If
                    // a labor row is ever deleted, a later add can reuse an ID that is already in
                    // use.
                    int laborAutoID = _laborTable.Rows.Count;
                    // These four key columns tie the row to this form's repair order line. The
                    // same four values are written on every tech, code, approval code, part and
                    // expense row this file creates.
                    drLabor["BAC"] = this.Bac;
                    drLabor["RO_Num"] = this.Ro;
                    drLabor["Open_Date"] = this.OpenDate;
                    drLabor["Line_Number"] = this.LINENUMBER;
                    drLabor["Labor_Auto_ID"] = laborAutoID;
                    // The labor op is stored exactly as typed, with no trimming or case change.
                    drLabor["Labor_Op"] = this.txtLT_LaborOp.Text;
                    // Only a completely empty box stores 0. A box holding spaces is not treated as
                    // empty here, unlike the amount test below, which trims.
                    if (this.txtLT_Hours.Text != "")
                    {
                        drLabor["Time"] = this.txtLT_Hours.Text;
                    }
                    else
                    {
                        drLabor["Time"] = 0;
                    }
                    // The rate is stored only together with a level. With no level selected, both
                    // columns are reset, whatever the rate box shows.
                    if (this.cmbLT_LaborLevel.SelectedIndex > -1)
                    {
                        // The cast assumes the level combo is bound to a data source whose rows
                        // have a "desc" column. An unbound item would fail this cast.
                        DataRowView drv = (DataRowView)this.cmbLT_LaborLevel.SelectedItem;
                        // Only the first character of the level description is stored. For
                        // example, a description starting with "W" is saved as "W".
                        drLabor["Labor_Level"] = drv.Row["desc"].ToString().Substring(0, 1);
                        // Replacing '$' with a space leaves a leading blank, for example "$12.50"
                        // becomes " 12.50". The value is stored as text and relies on the column's
                        // type conversion.
                        drLabor["Labor_Rate"] = this.txtLT_LaborRate.Text.Replace('$', ' ');
                    }
                    else
                    {
                        // The empty level and zero rate are the same defaults the save branch
                        // writes.
                        drLabor["Labor_Level"] = "";
                        drLabor["Labor_Rate"] = 0;
                    }
                    // Stripping '$' and trimming makes a box holding only "$" or blanks count as
                    // empty, so 0 is stored. Otherwise the stripped but untrimmed text is stored,
                    // for example "$45.00" as " 45.00".
                    if (this.txtLT_LaborAmt.Text.Replace('$', ' ').Trim() != "")
                    {
                        drLabor["Labor_Amt"] = this.txtLT_LaborAmt.Text.Replace('$', ' ');
                    }
                    else
                    {
                        drLabor["Labor_Amt"] = 0;
                    }
                    // Appeal codes apply only to the "A1 - Appeal" claim type. Any other type
                    // stores an empty code. If the selected text matches none of the four cases,
                    // the column is left unset.
                    if (this.cmbG_ClaimType.SelectedItem.ToString() == "A1 - Appeal")
                    {
                        // On add, each caption is mapped explicitly. On save, the first letter of
                        // the caption is taken instead. Both give A, B, C, and "Reverse Charge
                        // Back" gives R, because its caption starts with R.
                        switch (this.cmbLT_AppealCode.SelectedItem.ToString())
                        {
                            case "Add":
                                drLabor["Appeal_Code"] = "A";
                                break;
                            case "Charge Back":
                                drLabor["Appeal_Code"] = "B";
                                break;
                            case "Change":
                                drLabor["Appeal_Code"] = "C";
                                break;
                            case "Reverse Charge Back":
                                drLabor["Appeal_Code"] = "R";
                                break;
                        }
                    }
                    else
                    {
                        drLabor["Appeal_Code"] = "";
                    }
                    // The fleet discount is kept only for "61 - Fleet" claims. For every other
                    // claim type it is forced to 0, even if the box has a value. The '%' sign is
                    // stripped before storing, so "15%" becomes "15".
                    if (this.cmbG_ClaimType.SelectedItem.ToString() == "61 - Fleet")
                    {
                        if (this.txtLT_FleetDiscount.Text.Replace('%', ' ').Trim() != "")
                        {
                            drLabor["Fleet_Discount"] = this.txtLT_FleetDiscount.Text.Replace('%', ' ').Trim();
                        }
                        else
                        {
                            drLabor["Fleet_Discount"] = 0;
                        }
                    }
                    else
                    {
                        drLabor["Fleet_Discount"] = 0;
                    }
                    // From here on Rows.Count is one higher, so the tech rows below use the saved
                    // laborAutoID rather than counting again.
                    _laborTable.Rows.Add(drLabor);
                    // One tech row is written for each checked technician, keyed by the same
                    // laborAutoID as the labor row. Checking no techs leaves the op with none.
                    for (int i = 0; i < this.clboLT_Techs.CheckedItems.Count; i++)
                    {
                        var drTech = _techTable.NewRow();
                        drTech["RO_Num"] = this.Ro;
                        drTech["Open_Date"] = this.OpenDate;
                        drTech["BAC"] = this.Bac;
                        drTech["Line_Number"] = this.LINENUMBER;
                        drTech["Labor_Auto_ID"] = laborAutoID;
                        // CheckedItems are read in list order. Each is a DataRowView whose "ID"
                        // column is written as text into TechID_DMS.
                        DataRowView drv2 = (DataRowView)this.clboLT_Techs.CheckedItems[i];
                        drTech["TechID_DMS"] = drv2["ID"].ToString();
                        _techTable.Rows.Add(drTech);
                    }
                    // Sublet rows are copied field by field through ItemArray, so the temporary
                    // table must have the same column order as _subletTable. Their Labor_Auto_ID
                    // comes from the temporary rows themselves, not from laborAutoID.
                    for (int i = 0; i < _tempSubletTable.Rows.Count; i++)
                    {
                        DataRow dr = _subletTable.NewRow();
                        dr.ItemArray = _tempSubletTable.Rows[i].ItemArray;
                        // Rows are copied, not moved, so _tempSubletTable still holds its rows
                        // after this loop.
                        _subletTable.Rows.Add(dr);
                    }
                    // Inputs are reset only after a successful add. When the 100 limit refuses the
                    // add, Clear_Labor is skipped and the typed values stay on screen.
                    Clear_Labor();
                }
                else
                {
                    if (_laborTable.Rows.Count >= 100)
                    {
                        // Nothing is added to the labor, tech or sublet tables on this path.
                        FormManager.ShowMessageDialog("Cannot Add Labor Op", false, false, "There is a max number of 100 Labor Ops allowed.  You must edit one of the existing Labor Op.", this);
                    }
                }
            }
            else
            {
                // In save mode, nothing is written unless a row index was put in the Tag.
                if (this.btnLT_NewLaborOp.Text == "Save Labor Op")
                {
                    // An empty Tag means no row was picked for editing, so nothing is saved. A Tag
                    // that is not a number falls back to row 0.
                    if (this.btnLT_NewLaborOp.Tag.ToString() != "")
                    {
                        int laborRowIndex;
                        if (!Int32.TryParse(this.btnLT_NewLaborOp.Tag.ToString(), out laborRowIndex))
                        {
                            laborRowIndex = 0;
                        }
                        // Tag holds a row index into _laborTable, not a Labor_Auto_ID. Those two
                        // values are the same only while no rows have been deleted or reordered.
                        _laborTable.Rows[laborRowIndex]["Labor_Op"] = this.txtLT_LaborOp.Text;
                        // The hours, level, rate and amount rules match the add branch. A saved op
                        // therefore ends up in the same form as a newly added one.
                        if (this.txtLT_Hours.Text != "")
                        {
                            _laborTable.Rows[laborRowIndex]["Time"] = this.txtLT_Hours.Text;
                        }
                        else
                        {
                            _laborTable.Rows[laborRowIndex]["Time"] = 0;
                        }
                        if (this.cmbLT_LaborLevel.SelectedIndex > -1)
                        {
                            DataRowView drv = (DataRowView)this.cmbLT_LaborLevel.SelectedItem;
                            _laborTable.Rows[laborRowIndex]["Labor_Level"] = drv.Row["desc"].ToString().Substring(0, 1);
                            _laborTable.Rows[laborRowIndex]["Labor_Rate"] = this.txtLT_LaborRate.Text.Replace('$', ' ');
                        }
                        else
                        {
                            _laborTable.Rows[laborRowIndex]["Labor_Level"] = "";
                            _laborTable.Rows[laborRowIndex]["Labor_Rate"] = 0;
                        }
                        if (this.txtLT_LaborAmt.Text.Replace('$', ' ').Trim() != "")
                        {
                            _laborTable.Rows[laborRowIndex]["Labor_Amt"] = this.txtLT_LaborAmt.Text.Replace('$', ' ');
                        }
                        else
                        {
                            _laborTable.Rows[laborRowIndex]["Labor_Amt"] = 0;
                        }
                        if (this.cmbG_ClaimType.SelectedItem.ToString() == "A1 - Appeal")
                        {
                            _laborTable.Rows[laborRowIndex]["Appeal_Code"] = this.cmbLT_AppealCode.SelectedItem.ToString().Substring(0, 1);
                        }
                        else
                        {
                            _laborTable.Rows[laborRowIndex]["Appeal_Code"] = "";
                        }
                        if (this.cmbG_ClaimType.SelectedItem.ToString() == "61 - Fleet")
                        {
                            if (this.txtLT_FleetDiscount.Text.Replace('%', ' ').Trim() != "")
                            {
                                _laborTable.Rows[laborRowIndex]["Fleet_Discount"] = this.txtLT_FleetDiscount.Text.Replace('%', ' ').Trim();
                            }
                            else
                            {
                                _laborTable.Rows[laborRowIndex]["Fleet_Discount"] = 0;
                            }
                        }
                        else
                        {
                            _laborTable.Rows[laborRowIndex]["Fleet_Discount"] = 0;
                        }
                        // The techs linked to this labor op are removed and rebuilt from the
                        // checked list rather than merged. An unchecked tech therefore disappears,
                        // and a tech left checked is re-added once. The index only advances when
                        // nothing was removed, because Remove shifts the following rows down.
                        for (int i = 0; i < _techTable.Rows.Count; )
                        {
                            // Both sides are compared as text. Tech rows rebuilt below store
                            // Labor_Auto_ID from ToString, so for example 3 and "3" still match
                            // whatever the column type.
                            if (_techTable.Rows[i]["Labor_Auto_ID"].ToString() == _laborTable.Rows[laborRowIndex]["Labor_Auto_ID"].ToString())
                            {
                                _techTable.Rows.Remove(_techTable.Rows[i]);
                            }
                            else
                            {
                                i++;
                            }
                        }
                        for (int i = 0; i < this.clboLT_Techs.CheckedItems.Count; i++)
                        {
                            var drTech = _techTable.NewRow();
                            drTech["RO_Num"] = this.Ro;
                            drTech["Open_Date"] = this.OpenDate;
                            drTech["BAC"] = this.Bac;
                            drTech["Line_Number"] = this.LINENUMBER;
                            // The key is read from the edited labor row, not from the Tag. That
                            // keeps the techs on the op's own Labor_Auto_ID even after rows have
                            // shifted.
                            drTech["Labor_Auto_ID"] = _laborTable.Rows[laborRowIndex]["Labor_Auto_ID"].ToString();
                            DataRowView drv2 = (DataRowView)this.clboLT_Techs.CheckedItems[i];
                            drTech["TechID_DMS"] = drv2["ID"].ToString();
                            _techTable.Rows.Add(drTech);
                        }
                        // The same delete-then-refill rule applies to sublets. Every sublet keyed
                        // to this labor op's Labor_Auto_ID is dropped, then the contents of the
                        // temporary sublet table are copied back in.
                        for (int i = 0; i < _subletTable.Rows.Count; )
                        {
                            if (_subletTable.Rows[i]["Labor_Auto_ID"].ToString() == _laborTable.Rows[laborRowIndex]["Labor_Auto_ID"].ToString())
                            {
                                _subletTable.Rows.Remove(_subletTable.Rows[i]);
                            }
                            else
                            {
                                i++;
                            }
                        }
                        for (int i = 0; i < _tempSubletTable.Rows.Count; i++)
                        {
                            DataRow dr = _subletTable.NewRow();
                            dr.ItemArray = _tempSubletTable.Rows[i].ItemArray;
                            _subletTable.Rows.Add(dr);
                        }
                        // Inputs are reset only when a row was actually saved. With an empty Tag
                        // the fields keep their values.
                        Clear_Labor();
                    }
                }
            }
            // These three calls run on every path through the handler, including a refused add and
            // a save with no target row.
            RefreshLabor();
            SubletsValid();
            CalcTotals();
        }

        /// <summary>
        /// This clears only the invoice box. It leaves the temporary sublet table untouched.
        /// </summary>
        private void BtnLtClearSubletClick(object sender, System.EventArgs e)
        {
            txtLT_SubletInvoice.Text = "";
        }

        private void BtnLtClearClick(object sender, System.EventArgs e)
        {
            // Same reset that runs after a successful labor add or save.
            Clear_Labor();
        }

        /// <summary>
        /// Per-type limits are counted from _codesTable before the add/save branch runs. The counts
        /// are 10 per DTC type, 16 for measurements, 2 for battery codes and 7 for each tire DOT
        /// type. Any other type has no limit.
        /// </summary>
        private void BtnCNewCodeClick(object sender, System.EventArgs e)
        {
            // limitReached stays false and strMsg stays empty when no code type is selected. No
            // type means no limit, and the add goes ahead.
            bool limitReached = false;
            string strMsg = String.Empty;

            if (this.cmbC_CodeType.SelectedIndex > -1)
            {
                // The filter is built by quoting the selected type in a DataTable.Select
                // expression. The code types listed below contain no apostrophes.
                var query = new StringBuilder("Code_Type");
                // For a selected "Batt Code" the filter reads Code_Type = 'Batt Code'.
                query.Append(" = '");
                query.Append(this.cmbC_CodeType.SelectedItem.ToString());
                query.Append("'");

                // The count covers every row of that type. In save mode this includes the row
                // being edited, which is why the save branch allows keeping the same type.
                var foundCodeRows = _codesTable.Select(query.ToString());
                switch (this.cmbC_CodeType.SelectedItem.ToString())
                {
                    case "Other DTC":
                    case "Body DTC":
                    case "Chassis DTC":
                    case "Undefined DTC":
                    case "Powertrain KOEO DTC":
                    case "Powertrain KOEC DTC":
                    case "Powertrain KOER DTC":
                        // ">=" refuses the eleventh row. With 10 Body DTC rows stored,
                        // limitReached becomes true and the add is blocked.
                        if (foundCodeRows.Length >= 10)
                        {
                            limitReached = true;
                            strMsg = "There is a max of 10 codes allowed for this type.  Please edit an existing code or choose a different code type.";
                        }
                        break;
                    case "Required Measurement or Results":
                        if (foundCodeRows.Length >= 16)
                        {
                            limitReached = true;
                            strMsg = "There is a max of 16 codes allowed for this type.  Please edit an existing code or choose a different code type.";
                        }
                        break;
                    case "Batt Code":
                        // With 2 Batt Code rows stored, a third add is refused. One stored row
                        // still leaves room for one more.
                        if (foundCodeRows.Length >= 2)
                        {
                            limitReached = true;
                            strMsg = "There is a max of 2 codes allowed for this type.  Please edit an existing code or choose a different code type.";
                        }
                        break;
                    case "Replaced Tire Dot Code":
                    case "Replacement Tire Dot Code":
                        if (foundCodeRows.Length >= 7)
                        {
                            limitReached = true;
                            strMsg = "There is a max of 7 codes allowed for this type.  Please edit an existing code or choose a different code type.";
                        }
                        break;
                }
            }

            // The code button's add caption is "&New Code", with the ampersand, unlike the part
            // and expense buttons.
            if (this.btnC_NewCode.Text == "&New Code")
            {
                if (!limitReached)
                {
                    DataRow drCodes = _codesTable.NewRow();
                    drCodes["BAC"] = this.Bac;
                    drCodes["RO_Num"] = this.Ro;
                    drCodes["Open_Date"] = this.OpenDate;
                    drCodes["Line_Number"] = this.LINENUMBER;
                    // Convert.ToString returns "" for a null SelectedItem, so a code added with no
                    // type selected is stored with an empty Code_Type.
                    drCodes["Code_Type"] = Convert.ToString(this.cmbC_CodeType.SelectedItem);
                    // The code text is stored untrimmed.
                    drCodes["Code"] = this.txtC_Code.Text;
                    _codesTable.Rows.Add(drCodes);
                }
                else
                {
                    // The message carries the per-type text built in the switch above, for example
                    // the limit of 7 for tire DOT codes.
                    FormManager.ShowMessageDialog("Cannot Add Code", false, false, strMsg, this);
                }
                // The entry fields are reset whether or not the code was added, so a rejected
                // entry is lost.
                this.btnC_NewCode.Tag = "";
                // Setting SelectedIndex to -1 clears the type combo, and restoring the caption
                // puts the next click back in add mode.
                this.cmbC_CodeType.SelectedIndex = -1;
                this.txtC_Code.Text = "";
                this.btnC_NewCode.Text = "&New Code";
            }
            else
            {
                if (this.btnC_NewCode.Text == "Save Code")
                {
                    // With an empty Tag nothing happens. The fields, Tag and caption keep their
                    // values, unlike the add path, which always resets them.
                    if (this.btnC_NewCode.Tag.ToString() != "")
                    {
                        int codeRowIndex;
                        if (!Int32.TryParse(this.btnC_NewCode.Tag.ToString(), out codeRowIndex))
                        {
                            codeRowIndex = 0;
                        }
                        // When saving an edit, hitting the limit only blocks a change to a
                        // different type. Keeping the row's current type is always allowed, since
                        // it does not raise that type's count.
                        if (!limitReached || (limitReached && this.cmbC_CodeType.SelectedItem.ToString() == _codesTable.Rows[codeRowIndex]["Code_Type"].ToString()))
                        {
                            // For example, editing one of 2 stored Batt Code rows while keeping
                            // Batt Code passes the check. Changing a DTC row to Batt Code with 2
                            // already stored is refused.
                            _codesTable.Rows[codeRowIndex]["Code_Type"] = Convert.ToString(this.cmbC_CodeType.SelectedItem);
                            _codesTable.Rows[codeRowIndex]["Code"] = this.txtC_Code.Text;
                        }
                        else
                        {
                            FormManager.ShowMessageDialog("Cannot Add Code", false, false, strMsg, this);
                        }
                        // The reset runs after an allowed save and after a refused one alike.
                        this.btnC_NewCode.Tag = "";
                        this.cmbC_CodeType.SelectedIndex = -1;
                        this.txtC_Code.Text = "";
                        this.btnC_NewCode.Text = "&New Code";
                    }
                }
            }
            // RefreshCodes runs on every path, including an empty Tag in save mode. This handler
            // does not call CalcTotals.
            RefreshCodes();
        }

        private void BtnCClearClick(object sender, System.EventArgs e)
        {
            // Same four resets as after an add or save, returning the button to add mode.
            this.btnC_NewCode.Tag = "";
            this.cmbC_CodeType.SelectedIndex = -1;
            this.txtC_Code.Text = "";
            this.btnC_NewCode.Text = "&New Code";
        }

        private void BtnCAddApprovalCodeClick(object sender, System.EventArgs e)
        {
            if (this.btnC_AddApprovalCode.Text == "&New Code")
            {
                // At most 4 approval codes are allowed. When the add is refused, the input is
                // still cleared.
                if (_approvalCodesTable.Rows.Count < 4)
                {
                    // Approval rows carry only the four key columns and the code, with no auto ID
                    // column. An edit is therefore found by row index alone.
                    DataRow drCodes = _approvalCodesTable.NewRow();
                    drCodes["BAC"] = this.Bac;
                    drCodes["RO_Num"] = this.Ro;
                    drCodes["Open_Date"] = this.OpenDate;
                    drCodes["Line_Number"] = this.LINENUMBER;
                    drCodes["Approval_Code"] = this.txtC_ApprovalCode.Text;
                    _approvalCodesTable.Rows.Add(drCodes);

                    // A successful add also clears the Tag and text and restores the caption.
                    this.btnC_AddApprovalCode.Tag = "";
                    this.txtC_ApprovalCode.Text = "";
                    this.btnC_AddApprovalCode.Text = "&New Code";
                }
                else
                {
                    FormManager.ShowMessageDialog("Cannot Add Approval Code", false, false, "There is a max number of 4 Approval Codes allowed.  You must edit one of the existing Approval Codes", this);
                    this.btnC_AddApprovalCode.Tag = "";
                    this.txtC_ApprovalCode.Text = "";
                    this.btnC_AddApprovalCode.Text = "&New Code";
                }
            }
            else
            {
                if (this.btnC_AddApprovalCode.Text == "Save Code")
                {
                    // An empty Tag means no approval code was picked, so nothing is written and
                    // the inputs are left as they are.
                    if (this.btnC_AddApprovalCode.Tag.ToString() != "")
                    {
                        int approvalRowIndex;
                        if (!Int32.TryParse(this.btnC_AddApprovalCode.Tag.ToString(), out approvalRowIndex))
                        {
                            approvalRowIndex = 0;
                        }
                        // Only the code text changes, and the key columns keep the values set when
                        // the row was added.
                        _approvalCodesTable.Rows[approvalRowIndex]["Approval_Code"] = this.txtC_ApprovalCode.Text;
                        this.btnC_AddApprovalCode.Tag = "";
                        this.txtC_ApprovalCode.Text = "";
                        this.btnC_AddApprovalCode.Text = "&New Code";
                    }
                }
            }
            // Refresh runs on every path. Approval codes do not feed into CalcTotals here.
            RefreshApprovalCodes();
        }

        private void BtnCClearApprovalCodeClick(object sender, System.EventArgs e)
        {
            // Resets the approval code inputs and returns the button to add mode.
            this.btnC_AddApprovalCode.Tag = "";
            this.txtC_ApprovalCode.Text = "";
            this.btnC_AddApprovalCode.Text = "&New Code";
        }

        /// <summary>
        /// A part row is added or saved depending on the caption. The inputs are always cleared and
        /// the totals recalculated afterwards, even when the add was refused.
        /// </summary>
        private void BtnPSaveClick(object sender, System.EventArgs e)
        {
            // The part button's add caption is "New Part", without an ampersand. The comparison is
            // exact, so the caption must match this text.
            if (this.btnP_Save.Text == "New Part")
            {
                // The parts limit is 200. At that count an add is refused with a message.
                if (_partsTable.Rows.Count < 200)
                {
                    DataRow drPart = _partsTable.NewRow();
                    drPart["BAC"] = this.Bac;
                    drPart["RO_Num"] = this.Ro;
                    drPart["Open_Date"] = this.OpenDate;
                    drPart["Line_Number"] = this.LINENUMBER;
                    // Part_Auto_ID is the count before the insert, so it starts at 0. This is the
                    // same scheme as Labor_Auto_ID.
                    drPart["Part_Auto_ID"] = _partsTable.Rows.Count;
                    // On add, the part number is joined from the untrimmed prefix, base and
                    // suffix. On save it is built from trimmed values, so stray spaces are kept
                    // only for new parts.
                    drPart["Part_Number"] = this.txtP_PartPrefix.Text + this.txtP_PartBase.Text + this.txtP_PartSuffix.Text;
                    // The three pieces are kept in their own columns as well as joined into
                    // Part_Number, so an edit can reload them separately.
                    drPart["Part_Prefix"] = this.txtP_PartPrefix.Text;
                    drPart["Part_Base"] = this.txtP_PartBase.Text;
                    drPart["Part_Suffix"] = this.txtP_PartSuffix.Text;
                    // The new row keeps this flag because it is still detached. The clearing loop
                    // below only walks rows already in the table, and this row joins them at the
                    // Rows.Add further down.
                    drPart["Failed_Part"] = this.chkP_CausalPart.Checked;
                    // Only one part may be the failed (causal) part. Checking it on a new part
                    // clears the flag on every existing row. On save, every row except the edited
                    // one is cleared.
                    if (this.chkP_CausalPart.Checked)
                    {
                        for (int i = 0; i < _partsTable.Rows.Count; i++)
                        {
                            _partsTable.Rows[i]["Failed_Part"] = false;
                        }
                    }
                    // With no condition selected, an empty string is stored rather than leaving
                    // the column unset.
                    if (this.cmbP_ConditionCode.SelectedIndex > -1)
                    {
                        drPart["Condition_Code"] = this.cmbP_ConditionCode.SelectedItem.ToString();
                    }
                    else
                    {
                        drPart["Condition_Code"] = string.Empty;
                    }
                    // On add, the quantity is taken from Value. On save, it is taken from Text.
                    if (this.txtP_Qty.Value.ToString().Trim() != string.Empty)
                    {
                        drPart["Item_Quantity"] = this.txtP_Qty.Value;
                    }
                    else
                    {
                        drPart["Item_Quantity"] = 0;
                    }
                    // Each money field uses the same rule: strip '$', trim to test for empty, then
                    // store the stripped but untrimmed text, or 0 when empty.
                    if (this.txtP_UnitCost.Value.ToString().Replace('$', ' ').Trim() != string.Empty)
                    {
                        drPart["Unit_Cost"] = this.txtP_UnitCost.Value.ToString().Replace('$', ' ');
                    }
                    else
                    {
                        drPart["Unit_Cost"] = 0;
                    }
                    if (this.txtP_UnitPrice.Value.ToString().Replace('$', ' ').Trim() != string.Empty)
                    {
                        drPart["Unit_Price"] = this.txtP_UnitPrice.Value.ToString().Replace('$', ' ');
                    }
                    else
                    {
                        drPart["Unit_Price"] = 0;
                    }
                    if (this.txtP_ExtendedAmt.Value.ToString().Replace('$', ' ').Trim() != string.Empty)
                    {
                        drPart["Part_Extended_Amt"] = this.txtP_ExtendedAmt.Value.ToString().Replace('$', ' ');
                    }
                    else
                    {
                        drPart["Part_Extended_Amt"] = 0;
                    }
                    if (this.txtP_CoreAmt.Value.ToString().Replace('$', ' ').Trim() != string.Empty)
                    {
                        drPart["Core_Amt"] = this.txtP_CoreAmt.Value.ToString().Replace('$', ' ');
                    }
                    else
                    {
                        drPart["Core_Amt"] = 0;
                    }
                    // Serial and invoice numbers are stored as typed. Blank boxes store empty
                    // strings.
                    drPart["Original_Serial_Num"] = this.txtP_OldSerialNumber.Text;
                    drPart["New_Serial_Num"] = this.txtP_NewSerialNumber.Text;
                    drPart["Part_Invoice_Num"] = this.txtP_InvoiceNum.Text;
                    // Unlike the labor op, the part appeal code is mapped whatever the claim type.
                    // Text matching none of the four cases leaves the column unset.
                    if (this.cmbP_AppealCode.SelectedIndex > -1)
                    {
                        switch (this.cmbP_AppealCode.SelectedItem.ToString())
                        {
                            case "Add":
                                drPart["Appeal_Code"] = "A";
                                break;
                            case "Charge Back":
                                drPart["Appeal_Code"] = "B";
                                break;
                            case "Change":
                                drPart["Appeal_Code"] = "C";
                                break;
                            case "Reverse Charge Back":
                                drPart["Appeal_Code"] = "R";
                                break;
                        }
                    }
                    else
                    {
                        drPart["Appeal_Code"] = string.Empty;
                    }
                    // '%' becomes a space and the text is not trimmed before storing, so "10%" is
                    // stored as "10 ". The labor fleet discount trims it.
                    if (this.txtP_FleetDiscount.Value.ToString().Replace('%', ' ').Trim() != string.Empty)
                    {
                        drPart["Discount_Percent"] = this.txtP_FleetDiscount.Value.ToString().Replace('%', ' ');
                    }
                    else
                    {
                        drPart["Discount_Percent"] = 0;
                    }
                    // After this the count is one higher, so the next part gets the next
                    // Part_Auto_ID.
                    _partsTable.Rows.Add(drPart);
                }
                else
                {
                    // On this path no row is added, but the inputs are still cleared below.
                    FormManager.ShowMessageDialog("Cannot Add Parts", false, false, "There is a max number of 200 Parts allowed.  You must edit one of the existing Parts.", this);
                }
            }
            else
            {
                if (this.btnP_Save.Text == "Save Part")
                {
                    // An empty Tag skips the save, but the inputs are still cleared afterwards.
                    if (this.btnP_Save.Tag.ToString() != "")
                    {
                        int partRowIndex;
                        if (!Int32.TryParse(this.btnP_Save.Tag.ToString(), out partRowIndex))
                        {
                            partRowIndex = 0;
                        }

                        _partsTable.Rows[partRowIndex]["Part_Prefix"] = this.txtP_PartPrefix.Text;
                        _partsTable.Rows[partRowIndex]["Part_Base"] = this.txtP_PartBase.Text;
                        _partsTable.Rows[partRowIndex]["Part_Suffix"] = this.txtP_PartSuffix.Text;
                        _partsTable.Rows[partRowIndex]["Part_Number"] = (this.txtP_PartPrefix.Text.Trim() + this.txtP_PartBase.Text.Trim() + this.txtP_PartSuffix.Text.Trim());
                        // The edited row's flag is set before the loop, and the loop skips
                        // partRowIndex, so the edited part keeps the flag while every other part
                        // loses it.
                        _partsTable.Rows[partRowIndex]["Failed_Part"] = this.chkP_CausalPart.Checked;
                        if (this.chkP_CausalPart.Checked)
                        {
                            for (int i = 0; i < _partsTable.Rows.Count; i++)
                            {
                                if (i != partRowIndex)
                                {
                                    _partsTable.Rows[i]["Failed_Part"] = false;
                                }
                            }
                        }
                        if (this.cmbP_ConditionCode.SelectedIndex > -1)
                        {
                            _partsTable.Rows[partRowIndex]["Condition_Code"] = this.cmbP_ConditionCode.SelectedItem.ToString();
                        }
                        else
                        {
                            _partsTable.Rows[partRowIndex]["Condition_Code"] = string.Empty;
                        }
                        if (this.txtP_Qty.Value.ToString().Trim() != string.Empty)
                        {
                            _partsTable.Rows[partRowIndex]["Item_Quantity"] = this.txtP_Qty.Text;
                        }
                        else
                        {
                            _partsTable.Rows[partRowIndex]["Item_Quantity"] = 0;
                        }
                        if (this.txtP_UnitCost.Value.ToString().Trim() != string.Empty)
                        {
                            _partsTable.Rows[partRowIndex]["Unit_Cost"] = this.txtP_UnitCost.Value.ToString().Replace('$', ' ');
                        }
                        else
                        {
                            _partsTable.Rows[partRowIndex]["Unit_Cost"] = 0;
                        }
                        if (this.txtP_UnitPrice.Value.ToString().Trim() != string.Empty)
                        {
                            _partsTable.Rows[partRowIndex]["Unit_Price"] = this.txtP_UnitPrice.Value.ToString().Replace('$', ' ');
                        }
                        else
                        {
                            _partsTable.Rows[partRowIndex]["Unit_Price"] = 0;
                        }
                        // On save, the extended amount is written even when it is blank. It has no
                        // 0 fallback, unlike the other amounts.
                        _partsTable.Rows[partRowIndex]["Part_Extended_Amt"] = this.txtP_ExtendedAmt.Value.ToString().Replace('$', ' ');
                        if (this.txtP_CoreAmt.Value.ToString().Trim() != string.Empty)
                        {
                            _partsTable.Rows[partRowIndex]["Core_Amt"] = this.txtP_CoreAmt.Value.ToString().Replace('$', ' ');
                        }
                        else
                        {
                            _partsTable.Rows[partRowIndex]["Core_Amt"] = 0;
                        }
                        _partsTable.Rows[partRowIndex]["Original_Serial_Num"] = this.txtP_OldSerialNumber.Text;
                        _partsTable.Rows[partRowIndex]["New_Serial_Num"] = this.txtP_NewSerialNumber.Text;
                        _partsTable.Rows[partRowIndex]["Part_Invoice_Num"] = this.txtP_InvoiceNum.Text;
                        if (this.cmbP_AppealCode.SelectedIndex > -1)
                        {
                            // On save, the first letter of the caption gives A, B or C, and
                            // "Reverse Charge Back" gives R, which matches the explicit mapping on
                            // add.
                            _partsTable.Rows[partRowIndex]["Appeal_Code"] = this.cmbP_AppealCode.SelectedItem.ToString().Substring(0, 1);
                        }
                        else
                        {
                            _partsTable.Rows[partRowIndex]["Appeal_Code"] = string.Empty;
                        }
                        // Same stripping as on add, so "10%" is again stored as "10 ".
                        if (this.txtP_FleetDiscount.Value.ToString().Replace('%', ' ').Trim() != string.Empty)
                        {
                            _partsTable.Rows[partRowIndex]["Discount_Percent"] = this.txtP_FleetDiscount.Value.ToString().Replace('%', ' ');
                        }
                        else
                        {
                            _partsTable.Rows[partRowIndex]["Discount_Percent"] = 0;
                        }
                    }
                }
            }
            // Clearing, refreshing and recalculating run on every path, whatever the caption or
            // Tag.
            Clear_Parts();
            RefreshParts();
            CalcTotals();
        }

        private void BtnPClearClick(object sender, System.EventArgs e)
        {
            Clear_Parts();
        }

        private void BtnMClearExpenseClick(object sender, System.EventArgs e)
        {
            Clear_Misc();
        }

        private void BtnMNewExpenseClick(object sender, System.EventArgs e)
        {
            // The expense button's add caption is "New Expense", without an ampersand.
            if (this.btnM_NewExpense.Text == "New Expense")
            {
                // The misc expense limit is 25. Expense_Auto_ID follows the same
                // count-before-insert rule, starting at 0.
                if (_miscExpensesTable.Rows.Count < 25)
                {
                    DataRow drMisc = _miscExpensesTable.NewRow();
                    drMisc["BAC"] = this.Bac;
                    drMisc["RO_Num"] = this.Ro;
                    drMisc["Open_Date"] = this.OpenDate;
                    drMisc["Line_Number"] = this.LINENUMBER;
                    drMisc["Expense_Auto_ID"] = _miscExpensesTable.Rows.Count;
                    // Code and description are stored as typed, with no trimming.
                    drMisc["Expense_Code"] = this.txtM_ExpenseCode.Text;
                    drMisc["Expense_Description"] = this.txtM_ExpenseDescription.Text;
                    // Same rule as the part amounts: strip '$', trim to test, store the untrimmed
                    // text or 0.
                    if (this.txtM_ExpenseAmt.Value.ToString().Replace('$', ' ').Trim() != string.Empty)
                    {
                        drMisc["Expense_Amt"] = this.txtM_ExpenseAmt.Value.ToString().Replace('$', ' ');
                    }
                    else
                    {
                        drMisc["Expense_Amt"] = 0;
                    }
                    // Hours are taken from Value's text with no '$' handling, and 0 is stored when
                    // it is empty.
                    if (this.txtM_ExpenseHours.Value.ToString().Trim() != string.Empty)
                    {
                        drMisc["Expense_Hours"] = this.txtM_ExpenseHours.Value.ToString();
                    }
                    else
                    {
                        drMisc["Expense_Hours"] = 0;
                    }
                    // The expense appeal code is mapped like the part appeal code, with no
                    // claim-type check. Unmatched text leaves the column unset.
                    if (this.cmbM_AppealCode.SelectedIndex > -1)
                    {
                        switch (this.cmbM_AppealCode.SelectedItem.ToString())
                        {
                            case "Add":
                                drMisc["Appeal_Code"] = "A";
                                break;
                            case "Charge Back":
                                drMisc["Appeal_Code"] = "B";
                                break;
                            case "Change":
                                drMisc["Appeal_Code"] = "C";
                                break;
                            case "Reverse Charge Back":
                                drMisc["Appeal_Code"] = "R";
                                break;
                        }
                    }
                    else
                    {
                        drMisc["Appeal_Code"] = string.Empty;
                    }
                    drMisc["Invoice_Num"] = this.txtM_InvoiceNum.Text;
                    // Days are stored as raw text, with no empty-to-0 fallback.
                    drMisc["Expense_Days"] = this.txtM_Days.Text;
                    // No claim-type check is applied to the fleet discount here.
                    if (this.txtM_FleetDiscount.Value.ToString().Replace('%', ' ').Trim() != string.Empty)
                    {
                        drMisc["Fleet_Discount"] = this.txtM_FleetDiscount.Value.ToString().Replace('%', ' ');
                    }
                    else
                    {
                        drMisc["Fleet_Discount"] = 0;
                    }
                    // After this the count is one higher, so the next expense gets the next
                    // Expense_Auto_ID.
                    _miscExpensesTable.Rows.Add(drMisc);
                }
                else
                {
                    // No row is added, but the inputs are still cleared at the end of the handler.
                    FormManager.ShowMessageDialog("Cannot Add Misc Expense", false, false, "There is a max number of 25 Misc Expenses allowed.  You must edit one of the existing Misc Expenses", this);
                }
            }
            else
            {
                if (this.btnM_NewExpense.Text == "Save Expense")
                {
                    // An empty Tag skips the save, but the inputs are still cleared below.
                    if (this.btnM_NewExpense.Tag.ToString() != "")
                    {
                        int expenseRowIndex;
                        if (!Int32.TryParse(this.btnM_NewExpense.Tag.ToString(), out expenseRowIndex))
                        {
                            expenseRowIndex = 0;
                        }
                        _miscExpensesTable.Rows[expenseRowIndex]["Expense_Code"] = this.txtM_ExpenseCode.Text;
                        _miscExpensesTable.Rows[expenseRowIndex]["Expense_Description"] = this.txtM_ExpenseDescription.Text;
                        if (this.txtM_ExpenseAmt.Value.ToString().Replace('$', ' ').Trim() != string.Empty)
                        {
                            _miscExpensesTable.Rows[expenseRowIndex]["Expense_Amt"] = this.txtM_ExpenseAmt.Value.ToString().Replace('$', ' ');
                        }
                        else
                        {
                            _miscExpensesTable.Rows[expenseRowIndex]["Expense_Amt"] = 0;
                        }
                        if (this.txtM_ExpenseHours.Value.ToString().Trim() != string.Empty)
                        {
                            _miscExpensesTable.Rows[expenseRowIndex]["Expense_Hours"] = this.txtM_ExpenseHours.Value.ToString();
                        }
                        else
                        {
                            _miscExpensesTable.Rows[expenseRowIndex]["Expense_Hours"] = 0;
                        }
                        if (this.cmbM_AppealCode.SelectedIndex > -1)
                        {
                            // The first letter of the caption gives the same A, B, C or R codes as
                            // the add mapping.
                            _miscExpensesTable.Rows[expenseRowIndex]["Appeal_Code"] = this.cmbM_AppealCode.SelectedItem.ToString().Substring(0, 1);
                        }
                        else
                        {
                            _miscExpensesTable.Rows[expenseRowIndex]["Appeal_Code"] = string.Empty;
                        }
                        _miscExpensesTable.Rows[expenseRowIndex]["Invoice_Num"] = this.txtM_InvoiceNum.Text;
                        // Days are overwritten with the raw text, the same as on add.
                        _miscExpensesTable.Rows[expenseRowIndex]["Expense_Days"] = this.txtM_Days.Text;
                        if (this.txtM_FleetDiscount.Value.ToString().Replace('%', ' ').Trim() != string.Empty)
                        {
                            _miscExpensesTable.Rows[expenseRowIndex]["Fleet_Discount"] = this.txtM_FleetDiscount.Value.ToString().Replace('%', ' ');
                        }
                        else
                        {
                            _miscExpensesTable.Rows[expenseRowIndex]["Fleet_Discount"] = 0;
                        }
                    }
                }
            }
            // These four calls run on every path, including a refused add and a save with an empty
            // Tag.
            Clear_Misc();
            RefreshMisc();
            ExpensesValid();
            CalcTotals();
        }

        /// <summary>
        /// Continue from the first tab goes to the next enabled tab, in order 1 through 6. If none
        /// is enabled, the selection stays where it is.
        /// </summary>
        private void BtnGContinueClick(object sender, System.EventArgs e)
        {
            // Tabs are checked in index order and the first enabled one wins. For example, with
            // tabs 1 and 2 disabled and tab 3 enabled, tab 3 is selected.
            UltraTabsCollection tabCollection = this.tabClaimEntry.Tabs;
            if (tabCollection[1].Enabled)
            {
                this.tabClaimEntry.SelectedTab = tabCollection[1];
            }
            else
            {
                if (tabCollection[2].Enabled)
                {
                    this.tabClaimEntry.SelectedTab = tabCollection[2];
                }
                else
                {
                    if (tabCollection[3].Enabled)
                    {
                        this.tabClaimEntry.SelectedTab = tabCollection[3];
                    }
                    else
                    {
                        if (tabCollection[4].Enabled)
                        {
                            this.tabClaimEntry.SelectedTab = tabCollection[4];
                        }
                        else
                        {
                            if (tabCollection[5].Enabled)
                            {
                                this.tabClaimEntry.SelectedTab = tabCollection[5];
                            }
                            else
                            {
                                if (tabCollection[6].Enabled)
                                {
                                    this.tabClaimEntry.SelectedTab = tabCollection[6];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Continue from tab 1 goes to the first enabled tab from 2 through 6.
        /// </summary>
        private void BtnComContinueClick(object sender, System.EventArgs e)
        {
            // This is the same cascade as the first Continue button but starts at tab 2. With tab
            // 2 disabled and tab 4 enabled, tab 4 is chosen when tab 3 is also disabled.
            UltraTabsCollection tabCollection = this.tabClaimEntry.Tabs;
            if (tabCollection[2].Enabled)
            {
                this.tabClaimEntry.SelectedTab = tabCollection[2];
            }
            else
            {
                if (tabCollection[3].Enabled)
                {
                    this.tabClaimEntry.SelectedTab = tabCollection[3];
                }
                else
                {
                    if (tabCollection[4].Enabled)
                    {
                        this.tabClaimEntry.SelectedTab = tabCollection[4];
                    }
                    else
                    {
                        if (tabCollection[5].Enabled)
                        {
                            this.tabClaimEntry.SelectedTab = tabCollection[5];
                        }
                        else
                        {
                            if (tabCollection[6].Enabled)
                            {
                                this.tabClaimEntry.SelectedTab = tabCollection[6];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Back returns to tab 0 only if it is enabled.
        /// </summary>
        private void BtnComBackClick(object sender, System.EventArgs e)
        {
            // A disabled tab 0 leaves the current tab selected and shows no message.
            UltraTabsCollection tabCollection = this.tabClaimEntry.Tabs;
            if (tabCollection[0].Enabled)
            {
                this.tabClaimEntry.SelectedTab = tabCollection[0];
            }
        }

        /// <summary>
        /// Continue from the labor tab goes to the first enabled tab from 3 through 6.
        /// </summary>
        private void BtnLtContinueClick(object sender, System.EventArgs e)
        {
            // Starts at tab 3. When none of tabs 3 to 6 is enabled, the selection stays where it
            // is.
            UltraTabsCollection tabCollection = this.tabClaimEntry.Tabs;
            if (tabCollection[3].Enabled)
            {
                this.tabClaimEntry.SelectedTab = tabCollection[3];
            }
            else
            {
                if (tabCollection[4].Enabled)
                {
                    this.tabClaimEntry.SelectedTab = tabCollection[4];
                }
                else
                {
                    if (tabCollection[5].Enabled)
                    {
                        this.tabClaimEntry.SelectedTab = tabCollection[5];
                    }
                    else
                    {
                        if (tabCollection[6].Enabled)
                        {
                            this.tabClaimEntry.SelectedTab = tabCollection[6];
                        }
                    }
                }
            }
        }

    }
}

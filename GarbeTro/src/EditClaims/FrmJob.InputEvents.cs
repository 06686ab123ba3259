/*
 * Keeps the claim-entry form's controls consistent while the user edits. Back and continue buttons
 * move tabClaimEntry to the nearest enabled tab by scanning fixed tab indexes. Edits to combo
 * boxes, dates, amounts and text boxes call the form's continue and save checks or its
 * recalculation routines, or show and hide dependent fields. Several handlers branch on the
 * selected claim type text, "A1 - Appeal" or "61 - Fleet", so that combo is state read throughout.
 * Context menus for two comment boxes, numeric key filters and the layouts of two code grids make
 * up the rest.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarbeTro.Common;


using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinTabControl;

namespace GarbeTro.EditClaims
{
    public partial class FrmJob : Form
    {
        /// <summary>
        /// Moves back by scanning downward from index 1 to 0 and selecting the first enabled tab.
        /// If neither tab is enabled, the selection stays where it is. Every back and continue
        /// handler below follows this pattern and differs only in where the scan starts and which
        /// way it runs.
        /// </summary>
        private void BtnLtBackClick(object sender, EventArgs e)
        {
            UltraTabsCollection ClaimTabs = tabClaimEntry.Tabs;
            if (ClaimTabs[1].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[1];
            }
            else if (ClaimTabs[0].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[0];
            }
        }

        /// <summary>
        /// The back scan starts at index 2 and runs down to 0. Example: with tab 2 disabled and tab
        /// 1 enabled, tab 1 is selected and tab 0 is never checked.
        /// </summary>
        private void BtnCBackClick(object sender, EventArgs e)
        {
            UltraTabsCollection ClaimTabs = tabClaimEntry.Tabs;
            if (ClaimTabs[2].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[2];
            }
            else if (ClaimTabs[1].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[1];
            }
            else if (ClaimTabs[0].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[0];
            }
        }

        /// <summary>
        /// Continue scans upward from index 4 through 6 and selects the first enabled tab. Index 3
        /// is not in the scan, so this button never lands on it. With tabs 4, 5 and 6 all disabled,
        /// nothing changes.
        /// </summary>
        private void BtnCContinueClick(object sender, EventArgs e)
        {
            UltraTabsCollection ClaimTabs = tabClaimEntry.Tabs;
            if (ClaimTabs[4].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[4];
            }
            else if (ClaimTabs[5].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[5];
            }
            else if (ClaimTabs[6].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[6];
            }
        }

        /// <summary>
        /// Back scan from index 3 down to 0, with the same first-enabled rule.
        /// </summary>
        private void BtnPBackClick(object sender, EventArgs e)
        {
            UltraTabsCollection ClaimTabs = tabClaimEntry.Tabs;
            if (ClaimTabs[3].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[3];
            }
            else if (ClaimTabs[2].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[2];
            }
            else if (ClaimTabs[1].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[1];
            }
            else if (ClaimTabs[0].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[0];
            }
        }

        /// <summary>
        /// Continue scan from index 5 to 6. If both are disabled, the current tab stays selected.
        /// </summary>
        private void BtnPContinueClick(object sender, EventArgs e)
        {
            UltraTabsCollection ClaimTabs = tabClaimEntry.Tabs;
            if (ClaimTabs[5].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[5];
            }
            else if (ClaimTabs[6].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[6];
            }
        }

        /// <summary>
        /// Only tab 6 is a candidate here, so the button does nothing while that tab is disabled.
        /// </summary>
        private void BtnMContinueClick(object sender, EventArgs e)
        {
            UltraTabsCollection ClaimTabs = tabClaimEntry.Tabs;
            if (ClaimTabs[6].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[6];
            }
        }

        /// <summary>
        /// Back scan from index 4 down to 0.
        /// </summary>
        private void BtnMBackClick(object sender, EventArgs e)
        {
            UltraTabsCollection ClaimTabs = tabClaimEntry.Tabs;
            if (ClaimTabs[4].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[4];
            }
            else if (ClaimTabs[3].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[3];
            }
            else if (ClaimTabs[2].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[2];
            }
            else if (ClaimTabs[1].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[1];
            }
            else if (ClaimTabs[0].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[0];
            }
        }

        /// <summary>
        /// Back scan from index 5 down to 0, the longest of the back scans.
        /// </summary>
        private void BtnPrBackClick(object sender, EventArgs e)
        {
            UltraTabsCollection ClaimTabs = tabClaimEntry.Tabs;
            if (ClaimTabs[5].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[5];
            }
            else if (ClaimTabs[4].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[4];
            }
            else if (ClaimTabs[3].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[3];
            }
            else if (ClaimTabs[2].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[2];
            }
            else if (ClaimTabs[1].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[1];
            }
            else if (ClaimTabs[0].Enabled)
            {
                tabClaimEntry.SelectedTab = ClaimTabs[0];
            }
        }

        /// <summary>
        /// A new claim type is passed first to Available_Fields, then to the labor, general and
        /// overall save/continue checks, in that order.
        /// </summary>
        private void CmbGClaimTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            Available_Fields();
            CanSaveLabor();
            CanContinueGeneral();
            CanSave();
        }

        /// <summary>
        /// The add-transport button is enabled only when all three damage combos (type, area and
        /// severity) have a selection. The same test is repeated in the type and severity handlers,
        /// so any of the three can enable or disable it. The non-short-circuit &amp; evaluates
        /// every operand, which only means three plain comparisons run. Example: type at 2, area at
        /// -1 and severity at 0 gives false, so the button is disabled.
        /// </summary>
        private void CmbGDamageAreaCodeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbG_DamageTypeCode.SelectedIndex != -1 & cmbG_DamageAreaCode.SelectedIndex != -1 & cmbG_DamageSeverityCode.SelectedIndex != -1)
            {
                btnG_AddTransport.Enabled = true;
            }
            else
            {
                btnG_AddTransport.Enabled = false;
            }
            
            // Continue
            CanContinueGeneral();
            CanSave();
        }

        /// <summary>
        /// Same three-way test as the damage area handler, so the button state doesn't depend on
        /// which combo changed last.
        /// </summary>
        private void CmbGDamageTypeCodeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbG_DamageTypeCode.SelectedIndex != -1 & cmbG_DamageAreaCode.SelectedIndex != -1 & cmbG_DamageSeverityCode.SelectedIndex != -1)
            {
                btnG_AddTransport.Enabled = true;
            }
            else
            {
                btnG_AddTransport.Enabled = false;
            }

            // Continue
            CanContinueGeneral();
            CanSave();
        }

        /// <summary>
        /// Same three-way test again, followed by the general continue check and the save check.
        /// </summary>
        private void CmbGDamageSeverityCodeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbG_DamageTypeCode.SelectedIndex != -1 & cmbG_DamageAreaCode.SelectedIndex != -1 & cmbG_DamageSeverityCode.SelectedIndex != -1)
            {
                btnG_AddTransport.Enabled = true;
            }
            else
            {
                btnG_AddTransport.Enabled = false;
            }

            // Continue
            CanContinueGeneral();
            CanSave();
        }

        /// <summary>
        /// Complaint code changes feed both the comments-tab continue check and the save check.
        /// </summary>
        private void CmbComComplaintCodeSelectedIndexChanged(object sender, EventArgs e)
        {
            CanContinueComments();
            CanSave();
        }

        /// <summary>
        /// Appeal code changes rerun only the labor save check.
        /// </summary>
        private void CmbLtAppealCodeSelectedIndexChanged(object sender, EventArgs e)
        {
            CanSaveLabor();
        }

        /// <summary>
        /// Copies the rate for the chosen labor level from the WCSR column of the bound row. The
        /// selected item is cast to DataRowView, so the combo must be bound to DataView rows (a
        /// DataTable binds through its default view). Clearing the selection (index -1) blanks the
        /// rate text instead of setting a value.
        /// </summary>
        private void CmbLtLaborLevelSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLT_LaborLevel.SelectedIndex > -1)
            {
                DataRowView dr = (DataRowView)cmbLT_LaborLevel.SelectedItem;
                txtLT_LaborRate.Value = dr.Row["WCSR"];
            }
            else
            {
                txtLT_LaborRate.Text = string.Empty;
            }
        }

        private void CmbCCodeTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the code box's maximum length from the selected code type: 12 for the DTC
            // types, and 15 for measurement, battery and tire DOT codes. Any other type, or no
            // selection, leaves MaxLength at whatever it was last set to. For example, choosing
            // Body DTC and then an unlisted type keeps the limit at 12.
            if (cmbC_CodeType.SelectedIndex != -1)
            {
                // Matching uses the item's ToString text, so the case labels must match the list
                // entries exactly, including case and spacing.
                switch (cmbC_CodeType.SelectedItem.ToString())
                {
                    case "Other DTC":
                    case "Body DTC":
                    case "Chassis DTC":
                    case "Undefined DTC":
                    case "Powertrain KOEO DTC":
                    case "Powertrain KOEC DTC":
                    case "Powertrain KOER DTC":
                        txtC_Code.MaxLength = 12;
                        break;
                    case "Required Measurement or Results":
                    case "Batt Code":
                    case "Replaced Tire Dot Code":
                    case "Replacement Tire Dot Code":
                        txtC_Code.MaxLength = 15;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Part appeal code changes rerun only the part save check.
        /// </summary>
        private void CmbPAppealCodeSelectedIndexChanged(object sender, EventArgs e)
        {
            CanSavePart();
        }

        /// <summary>
        /// Misc. expense appeal code changes rerun only the misc. expense save check.
        /// </summary>
        private void CmbMAppealCodeSelectedIndexChanged(object sender, EventArgs e)
        {
            CanSaveMiscExpense();
        }

        /// <summary>
        /// Date and amount edits on the general tab all rerun the general continue check, then the
        /// overall save check.
        /// </summary>
        private void DtGCompletionDateValueChanged(object sender, EventArgs e)
        {
            CanContinueGeneral();
            CanSave();
        }

        private void TxtGFleetApprovedAmtValueChanged(object sender, EventArgs e)
        {
            CanContinueGeneral();
            CanSave();
        }

        private void DtGOrigInstallDateValueChanged(object sender, EventArgs e)
        {
            CanContinueGeneral();
            CanSave();
        }

       private void DtGDeliveryDateValueChanged(object sender, EventArgs e)
        {
            CanContinueGeneral();
            CanSave();
        }

        /// <summary>
        /// A fleet discount edit reruns only the labor save check; the labor amount is not
        /// recalculated here.
        /// </summary>
        private void TxtLtFleetDiscountValueChanged(object sender, EventArgs e)
        {
            CanSaveLabor();
        }

        /// <summary>
        /// Labor rate and hours both feed Calculate_Labor_Amt, so changing either one recalculates
        /// the labor amount.
        /// </summary>
        private void TxtLtLaborRateValueChanged(object sender, EventArgs e)
        {
            Calculate_Labor_Amt();
        }

        private void TxtLtHoursValueChanged(object sender, EventArgs e)
        {
            Calculate_Labor_Amt();
        }

        private void TxtPQtyValueChanged(object sender, EventArgs e)
        {
            // Quantity, unit cost, unit price and core amount changes each trigger the
            // recalculation of the extended part amount.
            Calculate_Part_Extended_Amt();
        }

        private void TxtPUnitCostValueChanged(object sender, EventArgs e)
        {
            Calculate_Part_Extended_Amt();
        }

        private void TxtPUnitPriceValueChanged(object sender, EventArgs e)
        {
            Calculate_Part_Extended_Amt();
        }

        private void TxtPCoreAmtValueChanged(object sender, EventArgs e)
        {
            Calculate_Part_Extended_Amt();
        }

        /// <summary>
        /// The part fleet discount affects only the part save check, not the extended amount.
        /// </summary>
        private void TxtPFleetDiscountValueChanged(object sender, EventArgs e)
        {
            CanSavePart();
        }

        /// <summary>
        /// The misc. expense fleet discount reruns only the misc. expense save check.
        /// </summary>
        private void TxtMFleetDiscountValueChanged(object sender, EventArgs e)
        {
            CanSaveMiscExpense();
        }

        /// <summary>
        /// Customer and dealer part amounts both trigger CalcTotals.
        /// </summary>
        private void TxtPrCustPartValueChanged(object sender, EventArgs e)
        {
            CalcTotals();
        }

        private void TxtPrDealerPartValueChanged(object sender, EventArgs e)
        {
            CalcTotals();
        }

        #region "ALL TEXTBOXS/CHECKBOXS ON THE OPEN CLAIM THIRD PARTY TAB (NOT SUPPORTED WITH BUTTONS, OR COMBOBOX'S) TEXT CHANGED - DO NOT DELETE THIS REGION!"

        #region General
        /// <summary>
        /// Each general-tab text box and check box in this region reruns CanContinueGeneral and
        /// then CanSave. A field added here should call the same pair.
        /// </summary>
        private void ChkGManualReviewRequiredCheckedChanged(object sender, EventArgs e)
        {
            CanContinueGeneral();
            CanSave();
        }  
        
        private void TxtGCompletionOdometerTextChanged(object sender, EventArgs e)
        {
            CanContinueGeneral();
            CanSave();
        }
        private void TxtGOrigRoNumTextChanged(object sender, EventArgs e)
        {
            CanContinueGeneral();
            CanSave();
        }
        private void TxtGElapsedOdometerTextChanged(object sender, EventArgs e)
        {
            CanContinueGeneral();
            CanSave();
        }
        private void TxtGCarrierCodeTextChanged(object sender, EventArgs e)
        {
            CanContinueGeneral();
            CanSave();
        }
        private void TxtGDeliveryDocTextChanged(object sender, EventArgs e)
        {
            CanContinueGeneral();
            CanSave();
        }
        /// <summary>
        /// Because of Trim, a code made only of spaces leaves the new-code button disabled.
        /// </summary>
        private void TxtGFieldServiceActionCodeTextChanged(object sender, EventArgs e)
        {
            if (txtG_FieldServiceActionCode.Text.Trim() != string.Empty)
            {
                btnG_NewFSACode.Enabled = true;
            }
            else
            {
                btnG_NewFSACode.Enabled = false;
            }
        }


        #endregion

        #region Comments

        /// <summary>
        /// Comment-tab text edits rerun the comments continue check and the save check, the same
        /// pair the complaint code handler calls.
        /// </summary>
        private void TxtComAppealReasonTextChanged(object sender, EventArgs e)
        {
            CanContinueComments();
            CanSave();
        }

        private void TxtComAppealCommentsTextChanged(object sender, EventArgs e)
        {
            CanContinueComments();
            CanSave();
        }

        private void TxtComTechNotesTextChanged(object sender, EventArgs e)
        {
            CanContinueComments();
            CanSave();
            
        }

        private void TxtComCompDescriptionTextChanged(object sender, EventArgs e)
        {
            CanContinueComments();
            CanSave();
        }

        /// <summary>
        /// Replaces the complaint box's context menu with Cut, Copy and Paste. Each handler is
        /// attached through MenuItems[index] right after its Add, so indexes 0, 1 and 2 depend on
        /// the items being added to a fresh menu in exactly this order.
        /// </summary>
        private void DefineComplaint_ContextMenu()
        {
            // Create the CONTEXT MENU item in this form. 
            txtCom_CompDescription.ContextMenu = new ContextMenu();

            // Create the CUT item in the context menu. 
            txtCom_CompDescription.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
            txtCom_CompDescription.ContextMenu.MenuItems[0].Click += new EventHandler(CompCut_Click);

            // Create the COPY item in the context menu. 
            txtCom_CompDescription.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
            txtCom_CompDescription.ContextMenu.MenuItems[1].Click += new EventHandler(CompCopy_Click);

            // Create the PASTE item in the context menu. 
            txtCom_CompDescription.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
            txtCom_CompDescription.ContextMenu.MenuItems[2].Click += new EventHandler(CompPaste_Click);
        }

        // Method is EventHanler for COMPLAINT CUT context menu insertion.
        private void CompCut_Click(Object sender, EventArgs e)
        {
            // Cut, copy and paste act on the box's current selection and the clipboard through the
            // standard text box methods.
            txtCom_CompDescription.Cut();
        }

        // Method is EventHanler for COMPLAINT COPY context menu insertion.
        private void CompCopy_Click(Object sender, EventArgs e)
        {
            txtCom_CompDescription.Copy();
        }

        // Method is EventHanler for COMPLAINT PASTE context menu insertion.
        private void CompPaste_Click(Object sender, EventArgs e)
        {
            txtCom_CompDescription.Paste();
        }

        /// <summary>
        /// Same three-item menu for the technician notes box, with the same dependence on add order
        /// for indexes 0, 1 and 2.
        /// </summary>
        private void DefineTechNotes_ContextMenu()
        {
            // Create the CONTEXT MENU item in this form. 
            txtCom_TechNotes.ContextMenu = new ContextMenu();

            // Create the CUT item in the context menu. 
            txtCom_TechNotes.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
            txtCom_TechNotes.ContextMenu.MenuItems[0].Click += new EventHandler(TechCut_Click);

            // Create the COPY item in the context menu. 
            txtCom_TechNotes.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
            txtCom_TechNotes.ContextMenu.MenuItems[1].Click += new EventHandler(TechCopy_Click);

            // Create the PASTE item in the context menu. 
            txtCom_TechNotes.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
            txtCom_TechNotes.ContextMenu.MenuItems[2].Click += new EventHandler(TechPaste_Click);
        }

        // Method is EventHanler for TECH NOTES CUT context menu insertion.
        private void TechCut_Click(Object sender, EventArgs e)
        {
            txtCom_TechNotes.Cut();
        }

        // Method is EventHanler for TECH NOTES COPY context menu insertion.
        private void TechCopy_Click(Object sender, EventArgs e)
        {
            txtCom_TechNotes.Copy();
        }

        // Method is EventHanler for TECH NOTES PASTE context menu insertion.
        private void TechPaste_Click(Object sender, EventArgs e)
        {
            txtCom_TechNotes.Paste();
        }
        #endregion

        #region Approval Codes
        /// <summary>
        /// There is no Trim here, unlike the field service action code, so any text, even a single
        /// space, enables the add button.
        /// </summary>
        private void TxtCApprovalCodeTextChanged(object sender, EventArgs e)
        {
            if (txtC_ApprovalCode.Text != string.Empty)
            {
                btnC_AddApprovalCode.Enabled = true;
            }
            else
            {
                btnC_AddApprovalCode.Enabled = false;
            }
        }

        #endregion

        #region Labor
        /// <summary>
        /// Recolors labels by claim type. For A1 - Appeal, a non-empty labor op turns the labor op
        /// and appeal code labels Firebrick. For 61 - Fleet, it turns the labor op label Firebrick
        /// and keeps the fleet discount label black. Any other type resets all three labels to
        /// black. With no claim type selected, the labels keep their current colors. CanSaveLabor
        /// runs in every case.
        /// </summary>
        private void TxtLtLaborOpTextChanged(object sender, EventArgs e)
        {
            if (cmbG_ClaimType.SelectedIndex > -1)
            {
                if (cmbG_ClaimType.SelectedItem.ToString() == "A1 - Appeal")
                {
                    if (txtLT_LaborOp.Text != "")
                    {
                        lblLT_LaborOp.ForeColor = Color.Firebrick;
                        lblLT_AppealCode.ForeColor = Color.Firebrick;
                    }
                    else
                    {
                        lblLT_LaborOp.ForeColor = Color.Black;
                        lblLT_AppealCode.ForeColor = Color.Black;
                    }
                }
                else if (cmbG_ClaimType.SelectedItem.ToString() == "61 - Fleet")
                {
                    if (txtLT_LaborOp.Text != "")
                    {
                        lblLT_LaborOp.ForeColor = Color.Firebrick;
                        // Under a fleet claim only the labor op label changes color; the fleet
                        // discount label is set black in both branches.
                        lblLT_FleetDiscount.ForeColor = Color.Black;
                    }
                    else
                    {
                        lblLT_LaborOp.ForeColor = Color.Black;
                        lblLT_FleetDiscount.ForeColor = Color.Black;
                    }
                }
                else
                {
                    lblLT_LaborOp.ForeColor = Color.Black;
                    lblLT_FleetDiscount.ForeColor = Color.Black;
                    lblLT_AppealCode.ForeColor = Color.Black;
                }
            }
            CanSaveLabor();
        }

        /// <summary>
        /// The clear and add sublet buttons both follow whether the invoice text is non-empty, with
        /// no Trim.
        /// </summary>
        private void TxtLtSubletInvoiceTextChanged(object sender, EventArgs e)
        {
            if (txtLT_SubletInvoice.Text != "")
            {
                btnLT_ClearSublet.Enabled = true;
                btnLT_AddSublet.Enabled = true;
            }
            else
            {
                btnLT_ClearSublet.Enabled = false;
                btnLT_AddSublet.Enabled = false;
            }
        }
        #endregion

        #region Parts
        /// <summary>
        /// Prefix and suffix changes only refresh the optional part fields. The base number also
        /// drives the label colors and the part save check.
        /// </summary>
        private void TxtPPartPrefixTextChanged(object sender, EventArgs e)
        {
            Optional_Part_Fields_Visible();
        }

        /// <summary>
        /// Optional_Part_Fields_Visible runs first. The same claim-type coloring used for labor ops
        /// follows, keyed on the part base text: A1 - Appeal marks the part number and appeal code
        /// labels, 61 - Fleet marks the part number and keeps fleet discount black, and other types
        /// reset all three. CanSavePart always runs last.
        /// </summary>
        private void TxtPPartBaseTextChanged(object sender, EventArgs e)
        {
            Optional_Part_Fields_Visible();
            
            if (cmbG_ClaimType.SelectedIndex > -1)
            {
                if (cmbG_ClaimType.SelectedItem.ToString() == "A1 - Appeal")
                {
                    if (txtP_PartBase.Text != "")
                    {
                        lblP_PartNum.ForeColor = Color.Firebrick;
                        lblP_AppealCode.ForeColor = Color.Firebrick;
                    }
                    else
                    {
                        lblP_PartNum.ForeColor = Color.Black;
                        lblP_AppealCode.ForeColor = Color.Black;
                    }
                }
                else if (cmbG_ClaimType.SelectedItem.ToString() == "61 - Fleet")
                {
                    if (txtP_PartBase.Text != "")
                    {
                        lblP_PartNum.ForeColor = Color.Firebrick;
                        lblP_FleetDiscount.ForeColor = Color.Black;
                    }
                    else
                    {
                        lblP_PartNum.ForeColor = Color.Black;
                        lblP_FleetDiscount.ForeColor = Color.Black;
                    }
                }
                else
                {
                    lblP_PartNum.ForeColor = Color.Black;
                    lblP_AppealCode.ForeColor = Color.Black;
                    lblP_FleetDiscount.ForeColor = Color.Black;
                }
            }
            CanSavePart();
        }

        private void TxtPPartSuffixTextChanged(object sender, EventArgs e)
        {
            Optional_Part_Fields_Visible();
        }
        #endregion

        #region Misc. Expense

        /// <summary>
        /// Shows the detail fields only once an expense code with non-space characters is entered.
        /// The appeal code is shown only for A1 - Appeal and the fleet discount only for 61 -
        /// Fleet. Whenever either is hidden its value is reset (index -1 or 0), so a hidden field
        /// doesn't carry an earlier value into the save check. Clearing the code hides and clears
        /// every detail field.
        /// </summary>
        private void TxtMExpenseCodeTextChanged(object sender, EventArgs e)
        {
            if (txtM_ExpenseCode.Text.Trim() != string.Empty)
            {
                //Show misc. expense fields and text
                lblM_ExpenseAmt.Visible = true;
                txtM_ExpenseAmt.Visible = true;
                lblM_ExpenseDescription.Visible = true;
                txtM_ExpenseDescription.Visible = true;
                lblM_ExpenseHours.Visible = true;
                txtM_ExpenseHours.Visible = true;

                // No claim type selected is treated like a non-appeal type: the appeal code is
                // hidden and its selection cleared.
                if (cmbG_ClaimType.SelectedIndex > -1)
                {
                    if (cmbG_ClaimType.SelectedItem.ToString() == "A1 - Appeal")
                    {
                        //Show misc. expense appeal code
                        lblM_AppealCode.Visible = true;
                        cmbM_AppealCode.Visible = true;
                    }
                    else
                    {
                        //Hide misc. expense appeal code
                        lblM_AppealCode.Visible = false;
                        cmbM_AppealCode.Visible = false;
                        // Setting SelectedIndex to -1 drops any appeal code chosen earlier.
                        cmbM_AppealCode.SelectedIndex = -1;
                    }
                }
                else
                {
                    //Hide misc. expense appeal code
                    lblM_AppealCode.Visible = false;
                    cmbM_AppealCode.Visible = false;
                    cmbM_AppealCode.SelectedIndex = -1;
                }

                //Show misc. expense fields and text
                lblM_InvoiceNum.Visible = true;
                txtM_InvoiceNum.Visible = true;
                lblM_Days.Visible = true;
                txtM_Days.Visible = true;

                // A second claim-type test, separate from the first, decides the fleet discount.
                // Example: type 61 - Fleet shows the discount but hides and clears the appeal
                // code.
                if (cmbG_ClaimType.SelectedIndex > -1)
                {
                    if (cmbG_ClaimType.SelectedItem.ToString() == "61 - Fleet")
                    {
                        //Show misc. expense fleet discount
                        lblM_FleetDiscount.Visible = true;
                        txtM_FleetDiscount.Visible = true;
                    }
                    else
                    {
                        //Hide misc. expense fleet discount
                        lblM_FleetDiscount.Visible = false;
                        txtM_FleetDiscount.Visible = false;
                        txtM_FleetDiscount.Value = 0;
                    }
                }
                else
                {
                    //Hide misc. expense fleet discount
                    lblM_FleetDiscount.Visible = false;
                    txtM_FleetDiscount.Visible = false;
                    txtM_FleetDiscount.Value = 0;
                }
            }
            else
            {
                //hide misc. expense fields and text
                lblM_ExpenseDescription.Visible = false;
                txtM_ExpenseDescription.Visible = false;
                // With a blank code, each field is hidden and reset (text to empty, numbers to 0)
                // before CanSaveMiscExpense runs below.
                txtM_ExpenseDescription.Text = string.Empty;
                lblM_ExpenseAmt.Visible = false;
                txtM_ExpenseAmt.Visible = false;
                txtM_ExpenseAmt.Value = 0;
                lblM_ExpenseHours.Visible = false;
                txtM_ExpenseHours.Visible = false;
                txtM_ExpenseHours.Value = 0;
                lblM_AppealCode.Visible = false;
                cmbM_AppealCode.Visible = false;
                cmbM_AppealCode.SelectedIndex = -1;
                lblM_InvoiceNum.Visible = false;
                txtM_InvoiceNum.Visible = false;
                txtM_InvoiceNum.Text = string.Empty;
                lblM_Days.Visible = false;
                txtM_Days.Visible = false;
                txtM_Days.Text = string.Empty;
                lblM_FleetDiscount.Visible = false;
                txtM_FleetDiscount.Visible = false;
                txtM_FleetDiscount.Value = 0;
            }
            // This runs last so the save check sees the visibility and values set above.
            CanSaveMiscExpense();
        }

        #endregion
        #endregion

        
        #region "KEYPRESS EVENTS -  DO NOT DELETE THIS REGION"

        private void TxtGCompletionOdometerKeyPress(object sender, KeyPressEventArgs e)
        {
            // The result of ModComm.NumbersOnly becomes Handled. A true result stops the key from
            // reaching the box, so that method decides which characters the odometer box accepts.
            // Only typed keys pass through this filter; pasted text doesn't raise KeyPress.
            e.Handled = ModComm.NumbersOnly(e.KeyChar);
        }

        private void TxtGCompletionEngineHoursKeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the completion engine hours box.
            e.Handled = ModComm.NumbersOnly(e.KeyChar);
        }

        private void TxtGElapsedOdometerKeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the elapsed odometer box.
            e.Handled = ModComm.NumbersOnly(e.KeyChar);
        }

        #endregion


        #region "INITALIZE LAYOUT - USED FOR ADDITIONAL/EXTRA COLUMNS.  DO NOT DELETE THIS REGION!"
        /// <summary>
        /// Adds unbound btnEdit and btnDelete columns to band 0 if they aren't already there, so
        /// running the layout again doesn't add them twice. Every column becomes read-only and
        /// non-filterable. Only Damage_Code and the two button columns stay visible; any other
        /// column from the data is hidden. The button columns get a fixed 60-pixel width because
        /// MinWidth and MaxWidth are set equal to Width. RefreshDamageCodes runs once the layout is
        /// set.
        /// </summary>
        private void GrdGDamageCodesInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // BEGIN - Use to add additional/custom columns to ultragrid!
            ColumnsCollection gridcols = e.Layout.Bands[0].Columns;

            // Add additional columns to grid
            if (!gridcols.Exists("btnEdit"))
            {
                gridcols.Add("btnEdit");
            }
            if (!gridcols.Exists("btnDelete"))
            {
                gridcols.Add("btnDelete");
            }
            // Customize the additional columns
            foreach (UltraGridColumn currentCol in gridcols)
            {
                currentCol.AllowRowFiltering = DefaultableBoolean.False;
                currentCol.CellActivation = Activation.NoEdit;
                currentCol.Header.Appearance.TextHAlign = HAlign.Left;
                switch (currentCol.Key)
                {
                    case "Damage_Code":
                        currentCol.Header.Caption = "Damage Code";
                        break;
                    case "btnEdit":
                        currentCol.Header.Caption = "";
                        // Width is set first and MinWidth and MaxWidth copy it, so all three end
                        // at 60 and the user can't resize the column.
                        currentCol.Width = 60;
                        currentCol.MinWidth = currentCol.Width;
                        currentCol.MaxWidth = currentCol.Width;
                        currentCol.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        currentCol.Style = ColumnStyle.Button;
                        currentCol.CellButtonAppearance.TextHAlign = HAlign.Center;
                        currentCol.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        currentCol.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    case "btnDelete":
                        currentCol.Header.Caption = "";
                        currentCol.Width = 60;
                        currentCol.MinWidth = currentCol.Width;
                        currentCol.MaxWidth = currentCol.Width;
                        currentCol.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        currentCol.Style = ColumnStyle.Button;
                        currentCol.CellButtonAppearance.TextHAlign = HAlign.Center;
                        currentCol.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        currentCol.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    default:
                        currentCol.Hidden = true;
                        break;
                }
            }

            // Relies on band 0 containing a Damage_Code column; the two button columns are
            // guaranteed by the adds above. The order is code first, then edit, then delete.
            gridcols["Damage_Code"].Header.VisiblePosition = 0;
            gridcols["btnEdit"].Header.VisiblePosition = 1;
            gridcols["btnDelete"].Header.VisiblePosition = 2;

            // END - Use to add additional/custom columns to ultragrid!
            RefreshDamageCodes();
        }

        /// <summary>
        /// Same layout for the field service action code grid, keyed on Action_Code, ending with
        /// RefreshFieldActionCodes.
        /// </summary>
        private void GrdGFieldServiceActionCodesInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // BEGIN - Use to add additional/custom columns to ultragrid!
            ColumnsCollection gridcols = e.Layout.Bands[0].Columns;

            // Add additional columns to grid
            if (!gridcols.Exists("btnEdit"))
            {
                gridcols.Add("btnEdit");
            }
            if (!gridcols.Exists("btnDelete"))
            {
                gridcols.Add("btnDelete");
            }
            // Customize the additional columns
            foreach (UltraGridColumn currentCol in gridcols)
            {
                currentCol.AllowRowFiltering = DefaultableBoolean.False;
                currentCol.CellActivation = Activation.NoEdit;
                currentCol.Header.Appearance.TextHAlign = HAlign.Left;
                switch (currentCol.Key)
                {
                    case "Action_Code":
                        currentCol.Header.Caption = "Action Code";
                        break;
                    case "btnEdit":
                        currentCol.Header.Caption = "";
                        currentCol.Width = 60;
                        currentCol.MinWidth = currentCol.Width;
                        currentCol.MaxWidth = currentCol.Width;
                        currentCol.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        currentCol.Style = ColumnStyle.Button;
                        currentCol.CellButtonAppearance.TextHAlign = HAlign.Center;
                        currentCol.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        currentCol.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    case "btnDelete":
                        currentCol.Header.Caption = "";
                        currentCol.Width = 60;
                        currentCol.MinWidth = currentCol.Width;
                        currentCol.MaxWidth = currentCol.Width;
                        currentCol.ButtonDisplayStyle = ButtonDisplayStyle.Always;
                        currentCol.Style = ColumnStyle.Button;
                        currentCol.CellButtonAppearance.TextHAlign = HAlign.Center;
                        currentCol.CellButtonAppearance.TextVAlign = VAlign.Middle;
                        currentCol.CellButtonAppearance.FontData.Bold = DefaultableBoolean.False;
                        break;
                    default:
                        currentCol.Hidden = true;
                        break;
                }
            }

            // Relies on an Action_Code column in band 0, placed before the edit and delete
            // buttons.
            gridcols["Action_Code"].Header.VisiblePosition = 0;
            gridcols["btnEdit"].Header.VisiblePosition = 1;
            gridcols["btnDelete"].Header.VisiblePosition = 2;
            // END - Use to add additional/custom columns to ultragrid!

            RefreshFieldActionCodes();
        }
        #endregion
    }
}

/*
 * Loads the first row of _repairTable, _transportTable and _splitTable into the claim-entry form's
 * controls, and sets which controls are visible, which tabs are enabled and which labels are drawn
 * in Firebrick or black. Enable_11_Fields and Enable_13_Fields run identical steps.
 * Enable_12_Fields differs only on the Comments tab, where it hides and clears the three
 * complaint-code boxes and the concern-code lookup and draws the description and tech-notes labels
 * in black. Controls these methods hide are also emptied, zeroed or deselected, so a hidden field
 * holds no leftover value. Each method also clears the shared _fieldServiceCodesTable and
 * _damageCodesTable and calls Fill_Transporation and RefreshDamageCodes.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.Services.Description;
using System.Windows.Forms;
using System.Data.SqlClient;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace GarbeTro.EditClaims
{
	public partial class FrmJob : Form
	{
        /// <summary>
        /// Lays out every tab from the loaded repair record. General keeps the completion odometer,
        /// transport group and delivery date shown, and hides the service-campaign, fleet-amount,
        /// delivery-document, carrier and damage inputs. Comments shows the three-level complaint
        /// code with Firebrick labels. Rows[0] is read without a count check, so an empty
        /// _repairTable throws at the first line. Manual_Review_Ind, Completion_Date,
        /// Hold_At_PreValidation and Engine_Light_Ind are cast directly, so a DBNull in any of them
        /// throws InvalidCastException, and the steps already run before that read stay applied to
        /// the form.
        /// </summary>
        private void Enable_11_Fields()
        {
            // General tab
            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            // An unboxing cast, so the column must hold a real bool; DBNull or another type throws
            // here.
            chkG_ManualReviewRequired.Checked = (bool) _repairTable.Rows[0]["Manual_Review_Ind"];

            // Current design requirement shows all Service Campaigns "Update as a Follow-up with case open" are supported on 11,12, & 13
            // Make changes to Original Install Date to match visibility of associated Service Campaigns changes with those Service Campaigns that require "Orig_Inst_Dt"
            lblG_OrigInstallDate.Visible = false;
            dtG_OrigInstallDate.Visible = false;
            // The picker is emptied as well as hidden, so no install date from an earlier record
            // stays in the control.
            dtG_OrigInstallDate.Value = String.Empty;

            // The original-repair, elapsed-odometer and related-damage inputs are hidden and reset
            // as a group; the label lblG_OrigJobCardNum is switched together with the textbox
            // txtG_OrigRONum.
            lblG_OrigJobCardNum.Visible = false;
            txtG_OrigRONum.Visible = false;
            txtG_OrigRONum.Text = "";
            lblG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Text = "";
            chkG_RelatedDamageInd.Visible = false;
            chkG_RelatedDamageInd.Checked = false;

            // Hiding the service-campaign group also blanks its action code and removes every row
            // from _fieldServiceCodesTable, so campaign codes held for a previous record are
            // dropped each time this runs.
            gbG_ServiceCampaign.Visible = false;
            txtG_FieldServiceActionCode.Text = "";
            _fieldServiceCodesTable.Rows.Clear();

            // ToString on a DBNull value gives an empty string, so a missing code shows as a blank
            // box instead of throwing.
            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();

            // A Completion_Date equal to the fixed date built in the condition leaves the picker
            // empty, and any other date is copied in as is. A DBNull here fails the cast before
            // the comparison runs.
            if (((DateTime) _repairTable.Rows[0]["Completion_Date"]) == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = String.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime) _repairTable.Rows[0]["Completion_Date"];
            }

            // Hold Codes 12, 13
            lblG_CompletionOdometer.Visible = true;
            // The same Firebrick color is given to the complaint-code, description and tech-notes
            // labels further down, while the other labels in these methods are set back to black.
            lblG_CompletionOdometer.ForeColor = Color.Firebrick;
            txtG_CompletionOdometer.Visible = true;
            // Copied through ToString, so a null odometer becomes an empty textbox rather than an
            // error.
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();
            // Cast without a null check, like the other bool columns read from _repairTable.
            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            lblG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Visible = false;
            // The hidden fleet amount is reset to zero rather than left with an earlier value.
            txtG_FleetApprovedAmt.Value = 0;

            // Fill_Transporation runs before the transport group is made visible and before the
            // delivery date is read from _transportTable below.
            Fill_Transporation();
            gbG_Transporation.Visible = true;

            lblG_DeliveryDoc.Visible = false;
            lblG_DeliveryDoc.ForeColor = Color.Black;
            txtG_DeliveryDoc.Visible = false;
            // The delivery-document input is hidden and blanked, while the delivery date just
            // below stays visible.
            txtG_DeliveryDoc.Text = String.Empty;

            // Hold Codes 12, 13
            lblG_DeliveryDate.Visible = true;
            lblG_DeliveryDate.ForeColor = Color.Black;
            dtG_DeliveryDate.Visible = true;

            // Only the first transport row is used. With no rows, or with a Delivery_Date equal to
            // the same fixed date tested for Completion_Date, the picker text is emptied. Any
            // other date is shown. A DBNull Delivery_Date throws on the cast.
            if (_transportTable.Rows.Count > 0)
            {
                if (((DateTime)_transportTable.Rows[0]["Delivery_Date"]) != new DateTime(1977, 12, 31))
                {
                    dtG_DeliveryDate.DateTime = (DateTime)_transportTable.Rows[0]["Delivery_Date"];
                }
                else
                {
                    dtG_DeliveryDate.Text = String.Empty;
                }
            }
            else
            {
                dtG_DeliveryDate.Text = String.Empty;
            }

            // The carrier code is hidden and blanked so it cannot carry over between records.
            lblG_CarrierCode.Visible = false;
            lblG_CarrierCode.ForeColor = Color.Black;
            txtG_CarrierCode.Visible = false;
            txtG_CarrierCode.Text = String.Empty;

            // All three damage combos lose their selection, and _damageCodesTable is emptied
            // before RefreshDamageCodes is called, while the damage grid and its add and clear
            // buttons stay hidden.
            lblG_DamageCode.Visible = false;
            lblG_DamageCode.ForeColor = Color.Black;
            cmbG_DamageAreaCode.Visible = false;
            cmbG_DamageTypeCode.Visible = false;
            cmbG_DamageSeverityCode.Visible = false;
            cmbG_DamageAreaCode.SelectedIndex = -1;
            cmbG_DamageTypeCode.SelectedIndex = -1;
            cmbG_DamageSeverityCode.SelectedIndex = -1;
            grdG_DamageCodes.Visible = false;
            btnG_AddTransport.Visible = false;
            btnG_ClearTransport.Visible = false;
            _damageCodesTable.Rows.Clear();
            RefreshDamageCodes();

            // Comments tab
            tabClaimEntry.Tabs["Comments"].Enabled = true;
            // The non-appeal panel is shown and the appeal panel is hidden further down, so only
            // one of the two comment panels is visible.
            panCom_NonAppealComments.Visible = true;

            // In this layout the complaint code is shown in three boxes, bottom, mid and top, with
            // its label drawn in Firebrick.
            lblCom_ComplaintCode.Visible = true;
            lblCom_ComplaintCode.ForeColor = Color.Firebrick;
            cmbCom_ComplaintCode.Visible = true;
            cmbCom_ComplaintCode_Mid.Visible = true;
            cmbCom_ComplaintCode_Top.Visible = true;

            // The concern-code lookup button and its textbox are shown only in the layouts that
            // also show the complaint-code boxes.
            btnCom_LookupConcernCode.Visible = true;
            txtCom_LookupConcernCode.Visible = true;

            // Break out the full code into the three levels to insert the code in the appropiate box
            if (_repairTable.Rows[0]["Complaint_Code"].ToString() != "")
            {
                // Reached only when Complaint_Code is non-empty; an empty code takes the else
                // branch, which clears all three boxes.
                string midParent;
                string topParent;

                // GetParentCode is applied twice to walk up the code tree. midParent is the parent of
                // the stored code and topParent is the grandparent. An empty result means that level
                // doesn't exist, and the matching box is cleared below.
                midParent = GetParentCode(_repairTable.Rows[0]["Complaint_Code"].ToString());
                topParent = GetParentCode(midParent);

                // Every '^' is removed from a parent code before it is searched for in its box.
                // The value FindString returns goes straight into SelectedIndex.
                if (topParent != String.Empty)
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = cmbCom_ComplaintCode_Top.FindString(topParent.Replace("^",""));
                }
                else
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = -1;
                }

                // The mid box is filled from the direct parent, independent of whether a top level
                // was found, so a code can have a mid selection with the top box cleared.
                if (midParent != String.Empty)
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = cmbCom_ComplaintCode_Mid.FindString(midParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                }

                // The bottom box is searched with the full stored code, without removing '^' the
                // way the two parent lookups do.
                cmbCom_ComplaintCode.SelectedIndex = cmbCom_ComplaintCode.FindString(_repairTable.Rows[0]["Complaint_Code"].ToString());
            }
            else
            {
                // An empty code leaves all three levels unselected, so no choice from a prior
                // record remains.
                cmbCom_ComplaintCode.SelectedIndex = -1;
                cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            }

            lblCom_ComplaintDesc.Visible = true;
            lblCom_ComplaintDesc.ForeColor = Color.Firebrick;
            txtCom_CompDescription.Visible = true;
            // Description and tech notes are copied through ToString, so DBNull columns show as
            // empty text.
            txtCom_CompDescription.Text = _repairTable.Rows[0]["Complaint_Description"].ToString();

            lblCom_TechNotes.Visible = true;
            lblCom_TechNotes.ForeColor = Color.Firebrick;
            txtCom_TechNotes.Visible = true;
            txtCom_TechNotes.Text = _repairTable.Rows[0]["Tech_Notes"].ToString();

            // The appeal panel is hidden and both of its text boxes are blanked.
            panCom_AppealComments.Visible = false;
            txtCom_AppealComments.Text = "";
            txtCom_AppealReason.Text = "";

            // Codes tab
            tabClaimEntry.Tabs["Codes"].Enabled = true;
            // The code-entry inputs are shown empty: the type combo has no selection and the code
            // box is blank. grdCodes is only made visible here and is not loaded by this method.
            grdCodes.Visible = true;
            lblC_CodeType.Visible = true;
            cmbC_CodeType.Visible = true;
            cmbC_CodeType.SelectedIndex = -1;
            lblC_Code.Visible = true;
            txtC_Code.Visible = true;
            txtC_Code.Text = "";
            btnC_NewCode.Visible = true;
            btnC_ClearCode.Visible = true;

            lblC_MIL.Visible = true;
            lblC_MIL.ForeColor = Color.Black;
            chkC_MIL.Visible = true;
            // The engine-light checkbox is cast straight from Engine_Light_Ind and throws if that
            // column is DBNull.
            chkC_MIL.Checked = (bool)_repairTable.Rows[0]["Engine_Light_Ind"];

            // Labor tab
            tabClaimEntry.Tabs["Labor"].Enabled = true;
            // On Labor, the appeal code and fleet discount are hidden and reset to no selection
            // and 0, and the labor-op label is set back to black.
            lblLT_LaborOp.ForeColor = Color.Black;

            lblLT_AppealCode.Visible = false;
            lblLT_AppealCode.ForeColor = Color.Black;
            cmbLT_AppealCode.Visible = false;
            cmbLT_AppealCode.SelectedIndex = -1;

            lblLT_FleetDiscount.Visible = false;
            lblLT_FleetDiscount.ForeColor = Color.Black;
            txtLT_FleetDiscount.Visible = false;
            txtLT_FleetDiscount.Value = 0;

            // Parts tab
            tabClaimEntry.Tabs["parts"].Enabled = true;
            // The part-entry numbers are all reset to 0 and none are loaded from the record, so
            // the Parts tab starts with an empty entry line.
            lblP_PartNum.ForeColor = Color.Black;
            txtP_Qty.Value = 0;
            txtP_UnitPrice.Value = 0;
            txtP_UnitCost.Value = 0;
            txtP_ExtendedAmt.Value = 0;
            txtP_CoreAmt.Value = 0;

            // The parts appeal code and fleet discount are hidden and reset in the same way as on
            // the Labor tab.
            lblP_AppealCode.Visible = false;
            lblP_AppealCode.ForeColor = Color.Black;
            cmbP_AppealCode.Visible = false;
            cmbP_AppealCode.SelectedIndex = -1;

            lblP_FleetDiscount.Visible = false;
            lblP_FleetDiscount.ForeColor = Color.Black;
            txtP_FleetDiscount.Visible = false;
            txtP_FleetDiscount.Value = 0;

            // Misc tab
            tabClaimEntry.Tabs["misc"].Enabled = true;
            // The expense code is blanked every time, whatever the record holds.
            txtM_ExpenseCode.Text = String.Empty;

            lblPR_CustPart.Visible = true;
            txtPR_CustPart.Visible = true;
            // With no split rows both participation boxes show 0. Otherwise both come from the
            // first split row. The (Decimal) unboxing cast throws if the column is DBNull or holds
            // any numeric type other than decimal.
            if (_splitTable.Rows.Count > 0)
            {
                txtPR_CustPart.Value = (Decimal)_splitTable.Rows[0]["Customer_Participation"];
            }
            else
            {
                txtPR_CustPart.Value = 0;
            }

            lblPR_DealerPart.Visible = true;
            txtPR_DealerPart.Visible = true;
            if (_splitTable.Rows.Count > 0)
            {
                // Read from the DealerParticipation column, spelled without the underscore used in
                // Customer_Participation.
                txtPR_DealerPart.Value = (Decimal)_splitTable.Rows[0]["DealerParticipation"];
            }
            else
            {
                txtPR_DealerPart.Value = 0;
            }

        }

        /// <summary>
        /// Gives the same General, Codes, Labor, Parts and Misc layout as Enable_11_Fields. On
        /// Comments it hides and deselects the three complaint-code boxes and the concern-code
        /// lookup without reading Complaint_Code, and draws the description and tech-notes labels
        /// in black. It has the same preconditions: _repairTable needs a first row, and its bool
        /// and DateTime columns must not be DBNull.
        /// </summary>
        private void Enable_12_Fields()
        {
            // General tab
            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            chkG_ManualReviewRequired.Checked = (bool) _repairTable.Rows[0]["Manual_Review_Ind"];

            // Current design requirement shows all Service Campaigns "Update as a Follow-up with case open" are supported on 11,12, & 13
            // Make changes to Original Install Date to match visibility of associated Service Campaigns changes with those Service Campaigns that require "Orig_Inst_Dt"
            lblG_OrigInstallDate.Visible = false;
            dtG_OrigInstallDate.Visible = false;
            // Emptied along with being hidden, exactly as in the other two methods.
            dtG_OrigInstallDate.Value = String.Empty;

            lblG_OrigJobCardNum.Visible = false;
            txtG_OrigRONum.Visible = false;
            txtG_OrigRONum.Text = "";
            lblG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Text = "";
            chkG_RelatedDamageInd.Visible = false;
            chkG_RelatedDamageInd.Checked = false;

            gbG_ServiceCampaign.Visible = false;
            txtG_FieldServiceActionCode.Text = "";
            // Clears the shared field-service table here too, so switching to this layout also
            // drops campaign codes loaded earlier.
            _fieldServiceCodesTable.Rows.Clear();

            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();

            // The same fixed-date test as in Enable_11_Fields: a matching Completion_Date shows an
            // empty picker.
            if (((DateTime) _repairTable.Rows[0]["Completion_Date"]) == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = String.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime) _repairTable.Rows[0]["Completion_Date"];
            }

            // Hold Codes 12, 13
            lblG_CompletionOdometer.Visible = true;
            lblG_CompletionOdometer.ForeColor = Color.Firebrick;
            txtG_CompletionOdometer.Visible = true;
            // The completion odometer stays shown with a Firebrick label in this layout as well.
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();
            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            lblG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Value = 0;

            // As in the other methods, Fill_Transporation runs before the delivery date is read
            // from _transportTable.
            Fill_Transporation();
            gbG_Transporation.Visible = true;

            lblG_DeliveryDoc.Visible = false;
            lblG_DeliveryDoc.ForeColor = Color.Black;
            txtG_DeliveryDoc.Visible = false;
            txtG_DeliveryDoc.Text = String.Empty;

            // Hold Codes 12, 13
            lblG_DeliveryDate.Visible = true;
            lblG_DeliveryDate.ForeColor = Color.Black;
            dtG_DeliveryDate.Visible = true;

            // An empty _transportTable or the fixed date both give an empty delivery-date picker.
            if (_transportTable.Rows.Count > 0)
            {
                if (((DateTime)_transportTable.Rows[0]["Delivery_Date"]) != new DateTime(1977, 12, 31))
                {
                    dtG_DeliveryDate.DateTime = (DateTime)_transportTable.Rows[0]["Delivery_Date"];
                }
                else
                {
                    dtG_DeliveryDate.Text = String.Empty;
                }
            }
            else
            {
                dtG_DeliveryDate.Text = String.Empty;
            }

            lblG_CarrierCode.Visible = false;
            lblG_CarrierCode.ForeColor = Color.Black;
            txtG_CarrierCode.Visible = false;
            txtG_CarrierCode.Text = String.Empty;

            lblG_DamageCode.Visible = false;
            lblG_DamageCode.ForeColor = Color.Black;
            cmbG_DamageAreaCode.Visible = false;
            cmbG_DamageTypeCode.Visible = false;
            cmbG_DamageSeverityCode.Visible = false;
            cmbG_DamageAreaCode.SelectedIndex = -1;
            cmbG_DamageTypeCode.SelectedIndex = -1;
            cmbG_DamageSeverityCode.SelectedIndex = -1;
            grdG_DamageCodes.Visible = false;
            btnG_AddTransport.Visible = false;
            btnG_ClearTransport.Visible = false;
            // The damage table is cleared before RefreshDamageCodes runs, matching the other two
            // layouts.
            _damageCodesTable.Rows.Clear();
            RefreshDamageCodes();

            // Comments tab
            tabClaimEntry.Tabs["Comments"].Enabled = true;
            panCom_NonAppealComments.Visible = true;
            // This is the one block that differs from Enable_11_Fields: the complaint-code label
            // goes back to black and all three complaint boxes are hidden.
            lblCom_ComplaintCode.Visible = false;
            lblCom_ComplaintCode.ForeColor = Color.Black;
            cmbCom_ComplaintCode.Visible = false;
            cmbCom_ComplaintCode_Mid.Visible = false;
            cmbCom_ComplaintCode_Top.Visible = false;
            // All three levels are deselected without any lookup, so Complaint_Code is never read
            // in this layout.
            cmbCom_ComplaintCode.SelectedIndex = -1;
            cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
            cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            // The concern-code lookup is hidden too, so the complaint code has no visible input
            // here.
            btnCom_LookupConcernCode.Visible = false;
            txtCom_LookupConcernCode.Visible = false;

            // Description and tech notes stay visible and loaded, but their labels are black here
            // instead of Firebrick.
            lblCom_ComplaintDesc.Visible = true;
            lblCom_ComplaintDesc.ForeColor = Color.Black;
            txtCom_CompDescription.Visible = true;
            txtCom_CompDescription.Text = _repairTable.Rows[0]["Complaint_Description"].ToString();

            lblCom_TechNotes.Visible = true;
            lblCom_TechNotes.ForeColor = Color.Black;
            txtCom_TechNotes.Visible = true;
            txtCom_TechNotes.Text = _repairTable.Rows[0]["Tech_Notes"].ToString();

            panCom_AppealComments.Visible = false;
            txtCom_AppealComments.Text = "";
            txtCom_AppealReason.Text = "";

            // Codes tab
            tabClaimEntry.Tabs["Codes"].Enabled = true;
            // The Codes tab is the same as in the other layouts: entry inputs shown empty and
            // grdCodes made visible.
            grdCodes.Visible = true;
            lblC_CodeType.Visible = true;
            cmbC_CodeType.Visible = true;
            cmbC_CodeType.SelectedIndex = -1;
            lblC_Code.Visible = true;
            txtC_Code.Visible = true;
            txtC_Code.Text = "";
            btnC_NewCode.Visible = true;
            btnC_ClearCode.Visible = true;

            lblC_MIL.Visible = true;
            lblC_MIL.ForeColor = Color.Black;
            chkC_MIL.Visible = true;
            // Throws on a DBNull Engine_Light_Ind, as in the other methods.
            chkC_MIL.Checked = (bool)_repairTable.Rows[0]["Engine_Light_Ind"];

            // Labor tab
            tabClaimEntry.Tabs["Labor"].Enabled = true;
            lblLT_LaborOp.ForeColor = Color.Black;

            lblLT_AppealCode.Visible = false;
            lblLT_AppealCode.ForeColor = Color.Black;
            cmbLT_AppealCode.Visible = false;
            cmbLT_AppealCode.SelectedIndex = -1;

            lblLT_FleetDiscount.Visible = false;
            lblLT_FleetDiscount.ForeColor = Color.Black;
            txtLT_FleetDiscount.Visible = false;
            txtLT_FleetDiscount.Value = 0;

            // Parts tab
            tabClaimEntry.Tabs["parts"].Enabled = true;
            lblP_PartNum.ForeColor = Color.Black;
            // Part-entry values are reset to 0 here as well, not loaded from the record.
            txtP_Qty.Value = 0;
            txtP_UnitPrice.Value = 0;
            txtP_UnitCost.Value = 0;
            txtP_ExtendedAmt.Value = 0;
            txtP_CoreAmt.Value = 0;

            lblP_AppealCode.Visible = false;
            lblP_AppealCode.ForeColor = Color.Black;
            cmbP_AppealCode.Visible = false;
            cmbP_AppealCode.SelectedIndex = -1;

            lblP_FleetDiscount.Visible = false;
            lblP_FleetDiscount.ForeColor = Color.Black;
            txtP_FleetDiscount.Visible = false;
            txtP_FleetDiscount.Value = 0;

            // Misc tab
            tabClaimEntry.Tabs["misc"].Enabled = true;
            // The expense code is blanked in every layout.
            txtM_ExpenseCode.Text = String.Empty;

            lblPR_CustPart.Visible = true;
            txtPR_CustPart.Visible = true;
            // The split row is checked separately for each participation box; with no rows both
            // show 0.
            if (_splitTable.Rows.Count > 0)
            {
                txtPR_CustPart.Value = (Decimal)_splitTable.Rows[0]["Customer_Participation"];
            }
            else
            {
                txtPR_CustPart.Value = 0;
            }

            lblPR_DealerPart.Visible = true;
            txtPR_DealerPart.Visible = true;
            if (_splitTable.Rows.Count > 0)
            {
                txtPR_DealerPart.Value = (Decimal)_splitTable.Rows[0]["DealerParticipation"];
            }
            else
            {
                txtPR_DealerPart.Value = 0;
            }

        }

        /// <summary>
        /// Runs the same steps, in the same order, as Enable_11_Fields, including the three-level
        /// complaint-code breakdown and the Firebrick Comments labels. The two are separate copies,
        /// so editing one leaves the other unchanged.
        /// </summary>
        private void Enable_13_Fields()
        {
            // General tab
            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            chkG_ManualReviewRequired.Checked = (bool) _repairTable.Rows[0]["Manual_Review_Ind"];

            // Current design requirement shows all Service Campaigns "Update as a Follow-up with case open" are supported on 11,12, & 13
            // Make changes to Original Install Date to match visibility of associated Service Campaigns changes with those Service Campaigns that require "Orig_Inst_Dt"
            lblG_OrigInstallDate.Visible = false;
            dtG_OrigInstallDate.Visible = false;
            // Hidden and emptied, so no install date stays behind in this layout.
            dtG_OrigInstallDate.Value = String.Empty;

            lblG_OrigJobCardNum.Visible = false;
            txtG_OrigRONum.Visible = false;
            txtG_OrigRONum.Text = "";
            lblG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Text = "";
            chkG_RelatedDamageInd.Visible = false;
            chkG_RelatedDamageInd.Checked = false;

            gbG_ServiceCampaign.Visible = false;
            txtG_FieldServiceActionCode.Text = "";
            // Empties the shared field-service table each time this layout is applied.
            _fieldServiceCodesTable.Rows.Clear();

            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();

            // The fixed date in this test is the same one checked for Delivery_Date; a match
            // leaves the completion picker empty.
            if (((DateTime) _repairTable.Rows[0]["Completion_Date"]) == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = String.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime) _repairTable.Rows[0]["Completion_Date"];
            }

            // Hold Codes 12, 13
            lblG_CompletionOdometer.Visible = true;
            lblG_CompletionOdometer.ForeColor = Color.Firebrick;
            txtG_CompletionOdometer.Visible = true;
            // ToString turns a DBNull odometer into an empty textbox.
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();
            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            lblG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Value = 0;

            // Fill_Transporation is called before _transportTable is read for the delivery date.
            Fill_Transporation();
            gbG_Transporation.Visible = true;

            lblG_DeliveryDoc.Visible = false;
            lblG_DeliveryDoc.ForeColor = Color.Black;
            txtG_DeliveryDoc.Visible = false;
            txtG_DeliveryDoc.Text = String.Empty;

            // Hold Codes 12, 13
            lblG_DeliveryDate.Visible = true;
            lblG_DeliveryDate.ForeColor = Color.Black;
            dtG_DeliveryDate.Visible = true;

            // Only the first transport row counts. No rows, or the fixed date, clear the picker
            // text.
            if (_transportTable.Rows.Count > 0)
            {
                if (((DateTime)_transportTable.Rows[0]["Delivery_Date"]) != new DateTime(1977, 12, 31))
                {
                    dtG_DeliveryDate.DateTime = (DateTime)_transportTable.Rows[0]["Delivery_Date"];
                }
                else
                {
                    dtG_DeliveryDate.Text = String.Empty;
                }
            }
            else
            {
                dtG_DeliveryDate.Text = String.Empty;
            }

            lblG_CarrierCode.Visible = false;
            lblG_CarrierCode.ForeColor = Color.Black;
            txtG_CarrierCode.Visible = false;
            txtG_CarrierCode.Text = String.Empty;

            lblG_DamageCode.Visible = false;
            lblG_DamageCode.ForeColor = Color.Black;
            cmbG_DamageAreaCode.Visible = false;
            cmbG_DamageTypeCode.Visible = false;
            cmbG_DamageSeverityCode.Visible = false;
            cmbG_DamageAreaCode.SelectedIndex = -1;
            cmbG_DamageTypeCode.SelectedIndex = -1;
            cmbG_DamageSeverityCode.SelectedIndex = -1;
            grdG_DamageCodes.Visible = false;
            btnG_AddTransport.Visible = false;
            btnG_ClearTransport.Visible = false;
            // The damage table is emptied before RefreshDamageCodes, with the damage grid hidden.
            _damageCodesTable.Rows.Clear();
            RefreshDamageCodes();

            // Comments tab
            tabClaimEntry.Tabs["Comments"].Enabled = true;
            panCom_NonAppealComments.Visible = true;

            // Unlike Enable_12_Fields, this layout shows the complaint-code boxes with a Firebrick
            // label.
            lblCom_ComplaintCode.Visible = true;
            lblCom_ComplaintCode.ForeColor = Color.Firebrick;
            cmbCom_ComplaintCode.Visible = true;
            cmbCom_ComplaintCode_Mid.Visible = true;
            cmbCom_ComplaintCode_Top.Visible = true;

            btnCom_LookupConcernCode.Visible = true;
            txtCom_LookupConcernCode.Visible = true;

            // Break out the full code into the three levels to insert the code in the appropiate box
            if (_repairTable.Rows[0]["Complaint_Code"].ToString() != "")
            {
                string midParent;
                string topParent;

                // Same walk up the tree as for hold code 11: midParent is the parent and topParent the
                // grandparent. An empty string stops that level from being selected.
                midParent = GetParentCode(_repairTable.Rows[0]["Complaint_Code"].ToString());
                topParent = GetParentCode(midParent);

                // The top box is filled only when a grandparent was found; its '^' characters are
                // removed before FindString.
                if (topParent != String.Empty)
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = cmbCom_ComplaintCode_Top.FindString(topParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = -1;
                }

                // The mid box is handled independently of the top box, so a mid selection can
                // exist while the top box is cleared.
                if (midParent != String.Empty)
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = cmbCom_ComplaintCode_Mid.FindString(midParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                }

                // The bottom box is searched with the full stored code, '^' included.
                cmbCom_ComplaintCode.SelectedIndex = cmbCom_ComplaintCode.FindString(_repairTable.Rows[0]["Complaint_Code"].ToString());
            }
            else
            {
                // An empty Complaint_Code leaves all three boxes with no selection.
                cmbCom_ComplaintCode.SelectedIndex = -1;
                cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            }

            lblCom_ComplaintDesc.Visible = true;
            lblCom_ComplaintDesc.ForeColor = Color.Firebrick;
            txtCom_CompDescription.Visible = true;
            // Copied through ToString, so DBNull shows as empty text.
            txtCom_CompDescription.Text = _repairTable.Rows[0]["Complaint_Description"].ToString();

            lblCom_TechNotes.Visible = true;
            lblCom_TechNotes.ForeColor = Color.Firebrick;
            txtCom_TechNotes.Visible = true;
            txtCom_TechNotes.Text = _repairTable.Rows[0]["Tech_Notes"].ToString();

            panCom_AppealComments.Visible = false;
            txtCom_AppealComments.Text = "";
            txtCom_AppealReason.Text = "";

            // Codes tab
            tabClaimEntry.Tabs["Codes"].Enabled = true;
            grdCodes.Visible = true;
            lblC_CodeType.Visible = true;
            cmbC_CodeType.Visible = true;
            // The code type starts unselected and the code box blank, ready for a new entry.
            cmbC_CodeType.SelectedIndex = -1;
            lblC_Code.Visible = true;
            txtC_Code.Visible = true;
            txtC_Code.Text = "";
            btnC_NewCode.Visible = true;
            btnC_ClearCode.Visible = true;

            lblC_MIL.Visible = true;
            lblC_MIL.ForeColor = Color.Black;
            chkC_MIL.Visible = true;
            // Cast directly, so a DBNull Engine_Light_Ind throws here.
            chkC_MIL.Checked = (bool)_repairTable.Rows[0]["Engine_Light_Ind"];

            // Labor tab
            tabClaimEntry.Tabs["Labor"].Enabled = true;
            lblLT_LaborOp.ForeColor = Color.Black;

            lblLT_AppealCode.Visible = false;
            lblLT_AppealCode.ForeColor = Color.Black;
            cmbLT_AppealCode.Visible = false;
            cmbLT_AppealCode.SelectedIndex = -1;

            lblLT_FleetDiscount.Visible = false;
            lblLT_FleetDiscount.ForeColor = Color.Black;
            txtLT_FleetDiscount.Visible = false;
            // The hidden labor fleet discount is reset to 0.
            txtLT_FleetDiscount.Value = 0;

            // Parts tab
            tabClaimEntry.Tabs["parts"].Enabled = true;
            lblP_PartNum.ForeColor = Color.Black;
            // Every part-entry amount starts at 0 in this layout.
            txtP_Qty.Value = 0;
            txtP_UnitPrice.Value = 0;
            txtP_UnitCost.Value = 0;
            txtP_ExtendedAmt.Value = 0;
            txtP_CoreAmt.Value = 0;

            lblP_AppealCode.Visible = false;
            lblP_AppealCode.ForeColor = Color.Black;
            cmbP_AppealCode.Visible = false;
            cmbP_AppealCode.SelectedIndex = -1;

            lblP_FleetDiscount.Visible = false;
            lblP_FleetDiscount.ForeColor = Color.Black;
            txtP_FleetDiscount.Visible = false;
            txtP_FleetDiscount.Value = 0;

            // Misc tab
            tabClaimEntry.Tabs["misc"].Enabled = true;
            txtM_ExpenseCode.Text = String.Empty;

            lblPR_CustPart.Visible = true;
            txtPR_CustPart.Visible = true;
            // With no split rows both participation values are 0; otherwise both come from the
            // first row.
            if (_splitTable.Rows.Count > 0)
            {
                txtPR_CustPart.Value = (Decimal)_splitTable.Rows[0]["Customer_Participation"];
            }
            else
            {
                txtPR_CustPart.Value = 0;
            }

            lblPR_DealerPart.Visible = true;
            txtPR_DealerPart.Visible = true;
            if (_splitTable.Rows.Count > 0)
            {
                // Unboxed as Decimal, so a DBNull or non-decimal value in DealerParticipation
                // throws.
                txtPR_DealerPart.Value = (Decimal)_splitTable.Rows[0]["DealerParticipation"];
            }
            else
            {
                txtPR_DealerPart.Value = 0;
            }

        }
	}
}

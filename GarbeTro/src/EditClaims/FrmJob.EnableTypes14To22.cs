/*
 * Three private FrmJob methods set up the claim-entry tabs (Repair, Comments, Codes, Labor, Parts,
 * Misc) for a job. Each one decides which controls are shown, what colour their labels are and
 * what value they start with. Values come from the first row of _repairTable, and Enable_14_Fields
 * also reads _transportTable and _splitTable. Controls a method hides are also cleared or zeroed.
 * The three methods write to largely the same controls, so whichever runs last decides their
 * state. Enable_21_Fields and Enable_22_Fields match statement for statement, while
 * Enable_14_Fields differs in the install and original fields, the transport group, the completion
 * odometer label colour and the participation fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using VeltaRio.Utilities.ZipHelper;
using VeltaRio.Common;


namespace GarbeTro.EditClaims
{
    public partial class FrmJob : System.Windows.Forms.Form
    {
        #region Private Methods

        /// <summary>
        /// Fills the tabs from _repairTable.Rows[0], so that table must hold at least one row, or
        /// indexing throws IndexOutOfRangeException. The direct (bool) and (DateTime) casts on
        /// Manual_Review_Ind, Completion_Date, Hold_At_PreValidation and Engine_Light_Ind throw
        /// InvalidCastException if a column holds DBNull. Columns read through ToString() do not
        /// have this limit.
        /// </summary>
        private void Enable_14_Fields()
        {

            #region Repair Tab

            // ToString() on a DBNull cell gives an empty string, so a null Sub_Code shows as a
            // blank box rather than failing.
            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            chkG_ManualReviewRequired.Checked = (bool)_repairTable.Rows[0]["Manual_Review_Ind"];

            // These install-date, original-number and elapsed-odometer controls are hidden and
            // emptied here. A value loaded earlier by Enable_21_Fields or Enable_22_Fields
            // therefore does not stay behind, hidden but still set.
            lblG_OrigInstallDate.Visible = false;
            dtG_OrigInstallDate.Visible = false;
            // Setting Value to string.Empty is how this date editor is cleared. The delivery date
            // editor further down is cleared through Text instead.
            dtG_OrigInstallDate.Value = string.Empty;

            lblG_OrigJobCardNum.Visible = false;
            txtG_OrigRONum.Visible = false;
            txtG_OrigRONum.Text = string.Empty;

            lblG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Text = string.Empty;

            chkG_RelatedDamageInd.Visible = false;
            chkG_RelatedDamageInd.Checked = false;

            gbG_ServiceCampaign.Visible = false;
            txtG_FieldServiceActionCode.Text = string.Empty;
            // The field service code rows are removed even though their group box is hidden, so
            // codes from a previously loaded job are not kept.
            _fieldServiceCodesTable.Rows.Clear();

            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();
            // 12/31/1977 is the stored placeholder for a missing date; when it matches, the editor
            // is left empty instead of showing that date. The same check appears for every date
            // field in these methods.
            if((DateTime)_repairTable.Rows[0]["Completion_Date"] == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = string.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime)_repairTable.Rows[0]["Completion_Date"];
            }

            lblG_CompletionOdometer.Visible = true;
            // This method marks the completion odometer label in Firebrick. The other two methods
            // show the same label in Black, so the colour has to be set on every call.
            lblG_CompletionOdometer.ForeColor = Color.Firebrick;
            txtG_CompletionOdometer.Visible = true;
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();
            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            lblG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Visible = false;
            // The fleet approved amount is reset to the number 0, not to empty text.
            txtG_FleetApprovedAmt.Value = 0;

            // Fill_Transporation runs before the transport group is made visible and before
            // _transportTable is read for the delivery date below. Moving it after those steps
            // would show or read the table before this call has run.
            Fill_Transporation();
            gbG_Transporation.Visible = true;

            lblG_DeliveryDoc.Visible = false;
            lblG_DeliveryDoc.ForeColor = Color.Black;
            txtG_DeliveryDoc.Visible = false;
            txtG_DeliveryDoc.Text = string.Empty;

            lblG_DeliveryDate.Visible = true;
            lblG_DeliveryDate.ForeColor = Color.Black;
            dtG_DeliveryDate.Visible = true;
            // A transport row is only read when one exists. With no rows, the delivery date is
            // blanked. With a row whose Delivery_Date is 12/31/1977, it is also blanked, and any
            // other date is shown.
            if (_transportTable.Rows.Count > 0)
            {
                // The test here is written with != rather than ==, so the branches are the reverse
                // of the completion date check above, with the same result.
                if ((DateTime)_transportTable.Rows[0]["Delivery_Date"] != new DateTime(1977, 12, 31))
                {
                    dtG_DeliveryDate.DateTime = (DateTime)_transportTable.Rows[0]["Delivery_Date"];
                }
                else
                {
                    dtG_DeliveryDate.Text = string.Empty;
                }
            }
            else
            {
                dtG_DeliveryDate.Text = string.Empty;
            }

            // Inside the visible transport group, only the delivery date is shown by this method.
            // Delivery document, carrier and damage code entry stay hidden with their values
            // cleared.
            lblG_CarrierCode.Visible = false;
            lblG_CarrierCode.ForeColor = Color.Black;
            txtG_CarrierCode.Visible = false;
            txtG_CarrierCode.Text = string.Empty;

            lblG_DamageCode.Visible = false;
            lblG_DamageCode.ForeColor = Color.Black;
            cmbG_DamageAreaCode.Visible = false;
            cmbG_DamageTypeCode.Visible = false;
            cmbG_DamageSeverityCode.Visible = false;
            // An index of -1 leaves each damage combo with no selection.
            cmbG_DamageAreaCode.SelectedIndex = -1;
            cmbG_DamageTypeCode.SelectedIndex = -1;
            cmbG_DamageSeverityCode.SelectedIndex = -1;
            grdG_DamageCodes.Visible = false;
            btnG_AddTransport.Visible = false;
            btnG_ClearTransport.Visible = false;

            // The damage code rows are cleared before RefreshDamageCodes runs, so whatever that
            // method reads from _damageCodesTable sees no rows.
            _damageCodesTable.Rows.Clear();
            RefreshDamageCodes();

            #endregion

            #region Comments Tab

            // Tabs are looked up by key. The keys used in these methods are "Comments", "Codes",
            // "Labor", "parts" and "misc", and a lookup has to use the same key the tab was
            // created with.
            tabClaimEntry.Tabs["Comments"].Enabled = true;

            panCom_NonAppealComments.Visible = true;

            lblCom_ComplaintCode.Visible = true;
            lblCom_ComplaintCode.ForeColor = Color.Firebrick;
            cmbCom_ComplaintCode.Visible = true;
            cmbCom_ComplaintCode_Mid.Visible = true;
            cmbCom_ComplaintCode_Top.Visible = true;
            btnCom_LookupConcernCode.Visible = true;
            txtCom_LookupConcernCode.Visible = true;
            // An empty Complaint_Code, including a DBNull that ToString() turns into "", clears
            // all three complaint combos through the else branch.
            if (_repairTable.Rows[0]["Complaint_Code"].ToString() != "")
            {
                // The three-level complaint selection is rebuilt upward from the stored code.
                // GetParentCode gives the middle-level code from the stored code, then the
                // top-level code from that middle one. It is called for the top level even when
                // midParent comes back empty.
                string midParent = GetParentCode(_repairTable.Rows[0]["Complaint_Code"].ToString());
                string topParent = GetParentCode(midParent);
                if (topParent != string.Empty)
                {
                    // Any "^" characters are removed from a parent code before it is searched for
                    // in its combo. The stored complaint code itself is searched as it is.
                    cmbCom_ComplaintCode_Top.SelectedIndex = cmbCom_ComplaintCode_Top.FindString(topParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = -1;
                }
                if (midParent != string.Empty)
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = cmbCom_ComplaintCode_Mid.FindString(midParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                }                
                // The stored complaint code is selected last, after the top and middle combos have
                // been set.
                cmbCom_ComplaintCode.SelectedIndex = cmbCom_ComplaintCode.FindString(_repairTable.Rows[0]["Complaint_Code"].ToString());
                
            }
            else
            {
                cmbCom_ComplaintCode.SelectedIndex = -1;
                cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            }

            // The complaint description and tech notes labels are shown in Firebrick in all three
            // methods, and both boxes are filled from _repairTable.
            lblCom_ComplaintDesc.Visible = true;
            lblCom_ComplaintDesc.ForeColor = Color.Firebrick;
            txtCom_CompDescription.Visible = true;
            txtCom_CompDescription.Text = _repairTable.Rows[0]["Complaint_Description"].ToString();

            lblCom_TechNotes.Visible = true;
            lblCom_TechNotes.ForeColor = Color.Firebrick;
            txtCom_TechNotes.Visible = true;
            txtCom_TechNotes.Text = _repairTable.Rows[0]["Tech_Notes"].ToString();

            // The appeal comments panel stays hidden, and its two text boxes are emptied so text
            // from an earlier job is not kept.
            panCom_AppealComments.Visible = false;
            txtCom_AppealComments.Text = string.Empty;
            txtCom_AppealReason.Text = string.Empty;

            #endregion

            #region Codes Tab

            // Only the entry controls of the Codes tab are reset here: no code type selected and
            // an empty code box. The grdCodes grid is made visible, but its contents are not
            // touched by these methods.
            tabClaimEntry.Tabs["Codes"].Enabled = true;
            grdCodes.Visible = true;

            lblC_CodeType.Visible = true;
            cmbC_CodeType.Visible = true;
            cmbC_CodeType.SelectedIndex = -1;

            lblC_Code.Visible = true;
            txtC_Code.Visible = true;
            txtC_Code.Text = string.Empty;

            btnC_NewCode.Visible = true;
            btnC_ClearCode.Visible = true;

            lblC_MIL.Visible = true;
            lblC_MIL.ForeColor = Color.Black;
            chkC_MIL.Visible = true;
            // The MIL check box is loaded with a direct bool cast, so Engine_Light_Ind must not be
            // DBNull.
            chkC_MIL.Checked = (bool)_repairTable.Rows[0]["Engine_Light_Ind"];
            #endregion

            #region Labor Tab

            // On the Labor tab, the appeal code and fleet discount controls are hidden, with the
            // combo deselected and the discount set to 0.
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

            #endregion

            #region Parts Tab

            // The part entry amounts are all set back to 0 whenever the tab is set up, whatever
            // was entered before.
            tabClaimEntry.Tabs["parts"].Enabled = true;
            lblP_PartNum.ForeColor = Color.Black;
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

            #endregion

            #region Misc Tab

            // The expense code is emptied each time the tab is set up.
            tabClaimEntry.Tabs["misc"].Enabled = true;
            txtM_ExpenseCode.Text = string.Empty;

            lblPR_CustPart.Visible = true;
            txtPR_CustPart.Visible = true;

            // Customer participation comes from the first _splitTable row, cast to Decimal. With
            // no split rows, both participation boxes start at 0.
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

            // The row count is checked again for the dealer value, which is read from the
            // DealerParticipation column of the same first row.
            if (_splitTable.Rows.Count > 0)
            {
                txtPR_DealerPart.Value = (Decimal)_splitTable.Rows[0]["DealerParticipation"];
            }
            else
            {
                txtPR_DealerPart.Value = 0;
            }

            #endregion

        }

        /// <summary>
        /// Same layout as Enable_14_Fields, with three differences. It shows and loads the install
        /// date, original job number and elapsed odometer. It empties and hides the transport
        /// group. It hides the participation fields. It has the same preconditions on
        /// _repairTable.Rows[0] and the cast columns.
        /// </summary>
        private void Enable_21_Fields()
        {

            #region Repair Tab

            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            chkG_ManualReviewRequired.Checked = (bool)_repairTable.Rows[0]["Manual_Review_Ind"];

            lblG_OrigInstallDate.Visible = true;
            dtG_OrigInstallDate.Visible = true;
            // Install_Date is cast directly to DateTime, so it must not be DBNull. It goes through
            // the same placeholder comparison before being shown.
            if ((DateTime)_repairTable.Rows[0]["Install_Date"] != new DateTime(1977, 12, 31))
            {
                dtG_OrigInstallDate.DateTime = (DateTime)_repairTable.Rows[0]["Install_Date"];
            }
            else
            {
                dtG_OrigInstallDate.Value = string.Empty;
            }

            lblG_OrigJobCardNum.Visible = true;
            txtG_OrigRONum.Visible = true;
            // Original_RO and Elapsed_Odometer are shown as text through ToString(), so a DBNull
            // value appears blank.
            txtG_OrigRONum.Text = _repairTable.Rows[0]["Original_RO"].ToString();

            lblG_ElapsedOdometer.Visible = true;
            txtG_ElapsedOdometer.Visible = true;
            txtG_ElapsedOdometer.Text = _repairTable.Rows[0]["Elapsed_Odometer"].ToString();

            chkG_RelatedDamageInd.Visible = false;
            chkG_RelatedDamageInd.Checked = false;

            gbG_ServiceCampaign.Visible = false;
            txtG_FieldServiceActionCode.Text = string.Empty;
            _fieldServiceCodesTable.Rows.Clear();

            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();
            if ((DateTime)_repairTable.Rows[0]["Completion_Date"] == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = string.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime)_repairTable.Rows[0]["Completion_Date"];
            }

            lblG_CompletionOdometer.Visible = true;
            // Black here, while Enable_14_Fields uses Firebrick for this same label.
            lblG_CompletionOdometer.ForeColor = Color.Black;
            txtG_CompletionOdometer.Visible = true;
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();
            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            lblG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Value = 0;

            // The transport rows are cleared rather than filled, so no earlier transport data
            // remains while the group is hidden.
            _transportTable.Rows.Clear();
            gbG_Transporation.Visible = false;

            lblG_DeliveryDoc.Visible = false;
            lblG_DeliveryDoc.ForeColor = Color.Black;
            txtG_DeliveryDoc.Visible = false;
            txtG_DeliveryDoc.Text = string.Empty;

            lblG_DeliveryDate.Visible = false;
            lblG_DeliveryDate.ForeColor = Color.Black;
            dtG_DeliveryDate.Visible = false;
            // The hidden delivery date is cleared through Text, as in the no-row case of
            // Enable_14_Fields.
            dtG_DeliveryDate.Text = string.Empty;

            lblG_CarrierCode.Visible = false;
            lblG_CarrierCode.ForeColor = Color.Black;
            txtG_CarrierCode.Visible = false;
            txtG_CarrierCode.Text = string.Empty;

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

            // The damage code table is cleared before the refresh, in the same order as in
            // Enable_14_Fields.
            _damageCodesTable.Rows.Clear();
            RefreshDamageCodes();

            #endregion

            #region Comments Tab

            tabClaimEntry.Tabs["Comments"].Enabled = true;

            panCom_NonAppealComments.Visible = true;

            lblCom_ComplaintCode.Visible = true;
            lblCom_ComplaintCode.ForeColor = Color.Firebrick;
            cmbCom_ComplaintCode.Visible = true;
            cmbCom_ComplaintCode_Mid.Visible = true;
            cmbCom_ComplaintCode_Top.Visible = true;
            btnCom_LookupConcernCode.Visible = true;
            txtCom_LookupConcernCode.Visible = true;
            // Same complaint code setup as in Enable_14_Fields: GetParentCode finds the middle
            // level from the stored code and the top level from the middle one, with "^" removed
            // from both parents before searching.
            if (_repairTable.Rows[0]["Complaint_Code"].ToString() != "")
            {
                string midParent = GetParentCode(_repairTable.Rows[0]["Complaint_Code"].ToString());
                string topParent = GetParentCode(midParent);
                if (topParent != string.Empty)
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = cmbCom_ComplaintCode_Top.FindString(topParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = -1;
                }
                if (midParent != string.Empty)
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = cmbCom_ComplaintCode_Mid.FindString(midParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                }                
                cmbCom_ComplaintCode.SelectedIndex = cmbCom_ComplaintCode.FindString(_repairTable.Rows[0]["Complaint_Code"].ToString());
                
            }
            else
            {
                cmbCom_ComplaintCode.SelectedIndex = -1;
                cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            }

            lblCom_ComplaintDesc.Visible = true;
            lblCom_ComplaintDesc.ForeColor = Color.Firebrick;
            txtCom_CompDescription.Visible = true;
            txtCom_CompDescription.Text = _repairTable.Rows[0]["Complaint_Description"].ToString();

            lblCom_TechNotes.Visible = true;
            lblCom_TechNotes.ForeColor = Color.Firebrick;
            txtCom_TechNotes.Visible = true;
            txtCom_TechNotes.Text = _repairTable.Rows[0]["Tech_Notes"].ToString();

            panCom_AppealComments.Visible = false;
            txtCom_AppealComments.Text = string.Empty;
            txtCom_AppealReason.Text = string.Empty;

            #endregion

            #region Codes Tab

            tabClaimEntry.Tabs["Codes"].Enabled = true;
            grdCodes.Visible = true;

            lblC_CodeType.Visible = true;
            cmbC_CodeType.Visible = true;
            cmbC_CodeType.SelectedIndex = -1;

            lblC_Code.Visible = true;
            txtC_Code.Visible = true;
            txtC_Code.Text = string.Empty;

            btnC_NewCode.Visible = true;
            btnC_ClearCode.Visible = true;

            lblC_MIL.Visible = true;
            lblC_MIL.ForeColor = Color.Black;
            chkC_MIL.Visible = true;
            // The MIL check box is again loaded with a direct bool cast from Engine_Light_Ind.
            chkC_MIL.Checked = (bool)_repairTable.Rows[0]["Engine_Light_Ind"];
            #endregion

            #region Labor Tab

            // The Labor and Parts tab settings match Enable_14_Fields, so a change to either tab
            // has to be made in all three methods.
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

            #endregion

            #region Parts Tab

            tabClaimEntry.Tabs["parts"].Enabled = true;
            lblP_PartNum.ForeColor = Color.Black;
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

            #endregion

            #region Misc Tab

            tabClaimEntry.Tabs["misc"].Enabled = true;
            txtM_ExpenseCode.Text = string.Empty;

            // _splitTable is not read here. Both participation boxes are hidden and set to 0.
            lblPR_CustPart.Visible = false;
            txtPR_CustPart.Visible = false;
            txtPR_CustPart.Value = 0;

            lblPR_DealerPart.Visible = false;
            txtPR_DealerPart.Visible = false;
            txtPR_DealerPart.Value = 0;

            #endregion

        }

        /// <summary>
        /// Its statements are the same, line for line, as Enable_21_Fields. A change to one has to
        /// be repeated in the other, or the two will start to set the form up differently.
        /// </summary>
        private void Enable_22_Fields()
        {

            #region Repair Tab

            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            chkG_ManualReviewRequired.Checked = (bool)_repairTable.Rows[0]["Manual_Review_Ind"];

            lblG_OrigInstallDate.Visible = true;
            dtG_OrigInstallDate.Visible = true;
            // Same direct DateTime cast and placeholder check for Install_Date as in
            // Enable_21_Fields.
            if ((DateTime)_repairTable.Rows[0]["Install_Date"] != new DateTime(1977, 12, 31))
            {
                dtG_OrigInstallDate.DateTime = (DateTime)_repairTable.Rows[0]["Install_Date"];
            }
            else
            {
                dtG_OrigInstallDate.Value = string.Empty;
            }

            lblG_OrigJobCardNum.Visible = true;
            txtG_OrigRONum.Visible = true;
            txtG_OrigRONum.Text = _repairTable.Rows[0]["Original_RO"].ToString();

            lblG_ElapsedOdometer.Visible = true;
            txtG_ElapsedOdometer.Visible = true;
            txtG_ElapsedOdometer.Text = _repairTable.Rows[0]["Elapsed_Odometer"].ToString();

            chkG_RelatedDamageInd.Visible = false;
            chkG_RelatedDamageInd.Checked = false;

            gbG_ServiceCampaign.Visible = false;
            txtG_FieldServiceActionCode.Text = string.Empty;
            _fieldServiceCodesTable.Rows.Clear();

            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();
            if ((DateTime)_repairTable.Rows[0]["Completion_Date"] == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = string.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime)_repairTable.Rows[0]["Completion_Date"];
            }

            lblG_CompletionOdometer.Visible = true;
            lblG_CompletionOdometer.ForeColor = Color.Black;
            txtG_CompletionOdometer.Visible = true;
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();
            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            lblG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Value = 0;

            // The transport rows are cleared and the group hidden, matching Enable_21_Fields.
            _transportTable.Rows.Clear();
            gbG_Transporation.Visible = false;

            lblG_DeliveryDoc.Visible = false;
            lblG_DeliveryDoc.ForeColor = Color.Black;
            txtG_DeliveryDoc.Visible = false;
            txtG_DeliveryDoc.Text = string.Empty;

            lblG_DeliveryDate.Visible = false;
            lblG_DeliveryDate.ForeColor = Color.Black;
            dtG_DeliveryDate.Visible = false;
            dtG_DeliveryDate.Text = string.Empty;

            lblG_CarrierCode.Visible = false;
            lblG_CarrierCode.ForeColor = Color.Black;
            txtG_CarrierCode.Visible = false;
            txtG_CarrierCode.Text = string.Empty;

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
            // The refresh runs after the clear, so it sees an empty _damageCodesTable.
            RefreshDamageCodes();

            #endregion

            #region Comments Tab

            tabClaimEntry.Tabs["Comments"].Enabled = true;

            panCom_NonAppealComments.Visible = true;

            lblCom_ComplaintCode.Visible = true;
            lblCom_ComplaintCode.ForeColor = Color.Firebrick;
            cmbCom_ComplaintCode.Visible = true;
            cmbCom_ComplaintCode_Mid.Visible = true;
            cmbCom_ComplaintCode_Top.Visible = true;
            btnCom_LookupConcernCode.Visible = true;
            txtCom_LookupConcernCode.Visible = true;
            // The three-level complaint code selection works as in the other two methods,
            // including the "^" removal on the parent codes.
            if (_repairTable.Rows[0]["Complaint_Code"].ToString() != "")
            {
                string midParent = GetParentCode(_repairTable.Rows[0]["Complaint_Code"].ToString());
                string topParent = GetParentCode(midParent);
                if (topParent != string.Empty)
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = cmbCom_ComplaintCode_Top.FindString(topParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = -1;
                }
                if (midParent != string.Empty)
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = cmbCom_ComplaintCode_Mid.FindString(midParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                }                
                cmbCom_ComplaintCode.SelectedIndex = cmbCom_ComplaintCode.FindString(_repairTable.Rows[0]["Complaint_Code"].ToString());
                
            }
            else
            {
                cmbCom_ComplaintCode.SelectedIndex = -1;
                cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            }

            lblCom_ComplaintDesc.Visible = true;
            lblCom_ComplaintDesc.ForeColor = Color.Firebrick;
            txtCom_CompDescription.Visible = true;
            txtCom_CompDescription.Text = _repairTable.Rows[0]["Complaint_Description"].ToString();

            lblCom_TechNotes.Visible = true;
            lblCom_TechNotes.ForeColor = Color.Firebrick;
            txtCom_TechNotes.Visible = true;
            txtCom_TechNotes.Text = _repairTable.Rows[0]["Tech_Notes"].ToString();

            panCom_AppealComments.Visible = false;
            txtCom_AppealComments.Text = string.Empty;
            txtCom_AppealReason.Text = string.Empty;

            #endregion

            #region Codes Tab

            tabClaimEntry.Tabs["Codes"].Enabled = true;
            grdCodes.Visible = true;

            lblC_CodeType.Visible = true;
            cmbC_CodeType.Visible = true;
            cmbC_CodeType.SelectedIndex = -1;

            lblC_Code.Visible = true;
            txtC_Code.Visible = true;
            txtC_Code.Text = string.Empty;

            btnC_NewCode.Visible = true;
            btnC_ClearCode.Visible = true;

            lblC_MIL.Visible = true;
            lblC_MIL.ForeColor = Color.Black;
            chkC_MIL.Visible = true;
            // Engine_Light_Ind must hold a bool for this cast to succeed.
            chkC_MIL.Checked = (bool)_repairTable.Rows[0]["Engine_Light_Ind"];
            #endregion

            #region Labor Tab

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

            #endregion

            #region Parts Tab

            tabClaimEntry.Tabs["parts"].Enabled = true;
            lblP_PartNum.ForeColor = Color.Black;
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

            #endregion

            #region Misc Tab

            tabClaimEntry.Tabs["misc"].Enabled = true;
            txtM_ExpenseCode.Text = string.Empty;

            // As in Enable_21_Fields, the participation fields are hidden and zeroed without
            // reading _splitTable.
            lblPR_CustPart.Visible = false;
            txtPR_CustPart.Visible = false;
            txtPR_CustPart.Value = 0;

            lblPR_DealerPart.Visible = false;
            txtPR_DealerPart.Visible = false;
            txtPR_DealerPart.Value = 0;

            #endregion


        }

        #endregion
    }
}

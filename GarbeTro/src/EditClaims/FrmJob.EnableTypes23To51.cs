/*
 * Configures the repair claim entry form for three variants of a repair record, named 23, 31 and
 * 51, by reading row 0 of _repairTable and then showing, hiding, clearing or filling controls
 * across the RepairHead, Comments, Codes, Labor, parts and misc tabs. The 23 variant shows the
 * original-installation fields and a three-level complaint code picker. The 31 variant shows the
 * related-damage checkbox and loads the service campaign group. The 51 variant loads transport
 * data and shows the transport and damage code controls. Each method empties the controls it
 * hides, so values left by an earlier call do not stay in hidden fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace GarbeTro.EditClaims
{
    public partial class FrmJob : Form
    {
        /// <summary>
        /// Sets up the form for the 23 variant: the original install date, original RO and elapsed
        /// odometer fields and the complaint code picker are shown and filled, while the
        /// related-damage, service campaign, transport and damage code controls are hidden and
        /// emptied. Row 0 of _repairTable must exist. Manual_Review_Ind, Install_Date,
        /// Completion_Date, Hold_At_PreValidation and Engine_Light_Ind must hold non-null values of
        /// the cast types, because a direct cast of DBNull throws InvalidCastException.
        /// </summary>
        private void Enable_23_Fields()
        {
            // Text columns go through ToString, so a DBNull value shows as an empty string instead
            // of throwing, unlike the cast columns.
            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            chkG_ManualReviewRequired.Checked = (bool)_repairTable.Rows[0]["Manual_Review_Ind"];

            //dates
            lblG_OrigInstallDate.Visible = true;
            dtG_OrigInstallDate.Visible = true;
            // 12/31/1977 is the stored value for "no date", so the picker is left blank instead of
            // showing it.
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

            // The related-damage checkbox is used only by Enable_31_Fields among these methods, so
            // here it is hidden and unchecked.
            chkG_RelatedDamageInd.Visible = false;
            chkG_RelatedDamageInd.Checked = false;
            //RepairHead tab -> Service Campaign group
            gbG_ServiceCampaign.Visible = false;
            txtG_FieldServiceActionCode.Text = "";
            // Only the rows of _fieldServiceCodesTable are removed; the table object itself is
            // kept. This drops any service campaign rows loaded by Enable_31_Fields.
            _fieldServiceCodesTable.Rows.Clear();

            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();

            //complete dates
            if ((DateTime)_repairTable.Rows[0]["Completion_Date"] == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = string.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime)_repairTable.Rows[0]["Completion_Date"];
            }

            lblG_CompletionOdometer.Visible = true;
            // The completion odometer label is Black in this variant, while Enable_31_Fields and
            // Enable_51_Fields colour it Firebrick.
            lblG_CompletionOdometer.ForeColor = Color.Black;
            txtG_CompletionOdometer.Visible = true;
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();

            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            // The fleet approved amount is hidden and set to 0 in all three variants.
            lblG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Value = 0;

            //repairhead -> transportaion group 
            _transportTable.Rows.Clear();
            // _transportTable was cleared just above, so the transport group is both hidden and
            // empty. Of these methods, only Enable_51_Fields refills it, through
            // Fill_Transporation.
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

            //repairhead -> damage codes group 
            lblG_DamageCode.Visible = false;
            lblG_DamageCode.ForeColor = Color.Black;

            cmbG_DamageAreaCode.Visible = false;
            cmbG_DamageTypeCode.Visible = false;
            cmbG_DamageSeverityCode.Visible = false;
            // A SelectedIndex of -1 leaves each damage code combo with no selection, so no earlier
            // choice carries over.
            cmbG_DamageAreaCode.SelectedIndex = -1;
            cmbG_DamageTypeCode.SelectedIndex = -1;
            cmbG_DamageSeverityCode.SelectedIndex = -1;

            grdG_DamageCodes.Visible = false;

            btnG_AddTransport.Visible = false;
            btnG_ClearTransport.Visible = false;

            // _damageCodesTable is emptied before RefreshDamageCodes runs, so in this variant the
            // refresh works from an empty table.
            _damageCodesTable.Rows.Clear();

            RefreshDamageCodes();


            // Tabs are looked up by their key strings, with the casing exactly as written. Every
            // variant enables the same five tabs.
            tabClaimEntry.Tabs["Comments"].Enabled = true;
            panCom_NonAppealComments.Visible = true;

            lblCom_ComplaintCode.Visible = true;
            // The complaint code, description and tech notes labels are Firebrick only in this
            // variant. The other two variants colour them Black and hide the complaint code
            // controls.
            lblCom_ComplaintCode.ForeColor = Color.Firebrick;
            cmbCom_ComplaintCode.Visible = true;
            cmbCom_ComplaintCode_Mid.Visible = true;
            cmbCom_ComplaintCode_Top.Visible = true;
            btnCom_LookupConcernCode.Visible = true;
            txtCom_LookupConcernCode.Visible = true;

            // The stored complaint code is treated as the lowest of three levels. GetParentCode is
            // called once to get the mid-level code and again on that result to get the top-level
            // code. If the first call returns an empty string, the Mid combo is cleared, and
            // GetParentCode is still called with that empty string for the top level.
            if (_repairTable.Rows[0]["Complaint_Code"].ToString() != "")
            {
                String MidCode = GetParentCode(_repairTable.Rows[0]["Complaint_Code"].ToString());
                String TopCode = GetParentCode(MidCode);

                if (TopCode != string.Empty)
                {
                    // Carets are removed from the parent codes before FindString searches the
                    // combo. The leaf code at the last step is searched exactly as stored, without
                    // this removal.
                    cmbCom_ComplaintCode_Top.SelectedIndex = cmbCom_ComplaintCode_Top.FindString(TopCode.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = -1;
                }

                if (MidCode != string.Empty)
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = cmbCom_ComplaintCode_Mid.FindString(MidCode.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                }

                // The leaf combo is set after the Top and Mid combos, so selections are applied
                // from the top of the hierarchy down.
                cmbCom_ComplaintCode.SelectedIndex = cmbCom_ComplaintCode.FindString(_repairTable.Rows[0]["Complaint_Code"].ToString());
            }
            else
            {
                // An empty Complaint_Code, which includes DBNull because ToString turns it into an
                // empty string, clears all three levels without calling GetParentCode.
                cmbCom_ComplaintCode.SelectedIndex = -1;
                cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            }

            this.lblCom_ComplaintDesc.Visible = true;
            lblCom_ComplaintDesc.ForeColor = Color.Firebrick;
            txtCom_CompDescription.Visible = true;
            txtCom_CompDescription.Text = _repairTable.Rows[0]["Complaint_Description"].ToString();

            lblCom_TechNotes.Visible = true;
            lblCom_TechNotes.ForeColor = Color.Firebrick;
            txtCom_TechNotes.Visible = true;
            txtCom_TechNotes.Text = _repairTable.Rows[0]["Tech_Notes"].ToString();

            // The appeal panel is hidden and both appeal text boxes are emptied in every variant.
            panCom_AppealComments.Visible = false;
            txtCom_AppealComments.Text = "";
            txtCom_AppealReason.Text = "";

            tabClaimEntry.Tabs["Codes"].Enabled = true;

            grdCodes.Visible = true;

            lblC_CodeType.Visible = true;
            cmbC_CodeType.Visible = true;
            // The new-code inputs are reset, while grdCodes stays visible.
            cmbC_CodeType.SelectedIndex = -1;
            lblC_Code.Visible = true;
            txtC_Code.Visible = true;
            txtC_Code.Text = "";

            btnC_NewCode.Visible = true;
            btnC_ClearCode.Visible = true;

            lblC_MIL.Visible = true;
            lblC_MIL.ForeColor = Color.Black;
            chkC_MIL.Visible = true;
            // Engine_Light_Ind is cast directly to Boolean, so like the other cast columns it must
            // not be DBNull.
            chkC_MIL.Checked = (Boolean)_repairTable.Rows[0]["Engine_Light_Ind"];


            tabClaimEntry.Tabs["Labor"].Enabled = true;

            lblLT_LaborOp.ForeColor = Color.Black;

            lblLT_AppealCode.Visible = false;
            lblLT_AppealCode.ForeColor = Color.Black;
            cmbLT_AppealCode.Visible = false;
            // In all three variants the labor and part appeal code combos are hidden with no
            // selection, and the fleet discount editors are hidden and set to 0.
            cmbLT_AppealCode.SelectedIndex = -1;


            lblLT_FleetDiscount.Visible = false;
            lblLT_FleetDiscount.ForeColor = Color.Black;
            txtLT_FleetDiscount.Visible = false;
            txtLT_FleetDiscount.Value = 0;

            tabClaimEntry.Tabs["parts"].Enabled = true;

            lblP_PartNum.ForeColor = Color.Black;

            // All five part amount editors are set to 0 whichever variant is chosen.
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


            tabClaimEntry.Tabs["misc"].Enabled = true;

            txtM_ExpenseCode.Text = string.Empty;

            lblPR_CustPart.Visible = false;
            txtPR_CustPart.Visible = false;
            // txtPR_CustPart and txtPR_DealerPart are hidden and set to 0 in all three variants.
            txtPR_CustPart.Value = 0;

            lblPR_DealerPart.Visible = false;
            txtPR_DealerPart.Visible = false;
            txtPR_DealerPart.Value = 0;
        }

        /// <summary>
        /// Sets up the form for the 31 variant: the original-installation fields and the complaint
        /// code picker are hidden and emptied, the related-damage checkbox is shown and set from
        /// Related_Damage_Ind, and the service campaign group is shown and loaded. The transport
        /// and damage code controls are hidden, as in Enable_23_Fields. The row-0 and non-null cast
        /// rules of that method apply here too, and Related_Damage_Ind is added to them.
        /// </summary>
        private void Enable_31_Fields()
        {
            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            chkG_ManualReviewRequired.Checked = (bool)_repairTable.Rows[0]["Manual_Review_Ind"];

            //dates
            lblG_OrigInstallDate.Visible = false;
            dtG_OrigInstallDate.Visible = false;
            // No date check is needed here, because the hidden install date picker is blanked in
            // every case.
            dtG_OrigInstallDate.Value = string.Empty;

            lblG_OrigJobCardNum.Visible = false;
            txtG_OrigRONum.Visible = false;
            txtG_OrigRONum.Text = "";

            lblG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Text = "";

            chkG_RelatedDamageInd.Visible = true;
            // Related_Damage_Ind is cast directly, so row 0 must hold a non-null Boolean in that
            // column.
            chkG_RelatedDamageInd.Checked = (Boolean)_repairTable.Rows[0]["Related_Damage_Ind"];

            //RepairHead tab -> Service Campaign group
            gbG_ServiceCampaign.Visible = true;

            // The other two variants clear _fieldServiceCodesTable. This one instead calls
            // Create_FieldServiceCodes_Columns, Fill_FieldServiceCodesTable and
            // RefreshFieldActionCodes in that sequence, after emptying the entry text box.
            txtG_FieldServiceActionCode.Text = "";
            Create_FieldServiceCodes_Columns();
            Fill_FieldServiceCodesTable();
            RefreshFieldActionCodes();

            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();

            //complete dates
            if ((DateTime)_repairTable.Rows[0]["Completion_Date"] == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = string.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime)_repairTable.Rows[0]["Completion_Date"];
            }

            lblG_CompletionOdometer.Visible = true;
            // Here the completion odometer label is Firebrick, where Enable_23_Fields uses Black.
            lblG_CompletionOdometer.ForeColor = Color.Firebrick;
            txtG_CompletionOdometer.Visible = true;
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();

            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            lblG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Value = 0;

            //repairhead -> transportaion group 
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

            //repairhead -> damage codes group 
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

            // As in Enable_23_Fields, the damage codes table is emptied before RefreshDamageCodes
            // runs.
            _damageCodesTable.Rows.Clear();

            RefreshDamageCodes();


            tabClaimEntry.Tabs["Comments"].Enabled = true;
            panCom_NonAppealComments.Visible = true;

            // The complaint code picker and the concern code lookup are hidden and cleared. Only
            // the free-text description and tech notes stay visible, with Black labels.
            lblCom_ComplaintCode.Visible = false;
            lblCom_ComplaintCode.ForeColor = Color.Black;
            cmbCom_ComplaintCode.Visible = false;
            cmbCom_ComplaintCode_Mid.Visible = false;
            cmbCom_ComplaintCode_Top.Visible = false;
            cmbCom_ComplaintCode.SelectedIndex = -1;
            cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
            cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            btnCom_LookupConcernCode.Visible = false;
            txtCom_LookupConcernCode.Visible = false;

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

            tabClaimEntry.Tabs["Codes"].Enabled = true;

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
            chkC_MIL.Checked = (Boolean)_repairTable.Rows[0]["Engine_Light_Ind"];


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


            tabClaimEntry.Tabs["misc"].Enabled = true;

            txtM_ExpenseCode.Text = string.Empty;

            lblPR_CustPart.Visible = false;
            txtPR_CustPart.Visible = false;
            txtPR_CustPart.Value = 0;

            lblPR_DealerPart.Visible = false;
            txtPR_DealerPart.Visible = false;
            txtPR_DealerPart.Value = 0;
        }

        /// <summary>
        /// Sets up the form for the 51 variant: the original-installation, related-damage, service
        /// campaign and complaint code controls are hidden and emptied. Transport data is loaded
        /// into the transport fields, and the damage code inputs, grid and transport buttons are
        /// shown. The row-0 and non-null cast rules of Enable_23_Fields apply. In addition, a
        /// non-empty _transportTable needs a non-null DateTime in Delivery_Date.
        /// </summary>
        private void Enable_51_Fields()
        {
            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            chkG_ManualReviewRequired.Checked = (bool)_repairTable.Rows[0]["Manual_Review_Ind"];

            //dates
            lblG_OrigInstallDate.Visible = false;
            dtG_OrigInstallDate.Visible = false;
            dtG_OrigInstallDate.Value = string.Empty;

            lblG_OrigJobCardNum.Visible = false;
            txtG_OrigRONum.Visible = false;
            txtG_OrigRONum.Text = "";

            lblG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Visible = false;
            txtG_ElapsedOdometer.Text = "";

            chkG_RelatedDamageInd.Visible = false;
            chkG_RelatedDamageInd.Checked = false;

            //RepairHead tab -> Service Campaign group
            gbG_ServiceCampaign.Visible = false;

            txtG_FieldServiceActionCode.Text = "";
            // Clearing _fieldServiceCodesTable here, as Enable_23_Fields does, drops any rows
            // loaded by Enable_31_Fields.
            _fieldServiceCodesTable.Rows.Clear();

            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();

            //complete dates
            if ((DateTime)_repairTable.Rows[0]["Completion_Date"] == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = string.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime)_repairTable.Rows[0]["Completion_Date"];
            }

            lblG_CompletionOdometer.Visible = true;
            // The completion odometer label is Firebrick, as in Enable_31_Fields.
            lblG_CompletionOdometer.ForeColor = Color.Firebrick;
            txtG_CompletionOdometer.Visible = true;
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();

            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            lblG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Value = 0;

            // Fill_Transporation runs before any read of _transportTable, so the Rows.Count checks
            // below see whatever rows it loaded. This variant does not clear the table first.
            Fill_Transporation();

            //repairhead -> transportaion group 
            gbG_Transporation.Visible = true;



            lblG_DeliveryDoc.Visible = true;
            lblG_DeliveryDoc.ForeColor = Color.Firebrick;
            txtG_DeliveryDoc.Visible = true;

            // Only row 0 of _transportTable is used. Each of the three transport fields has its
            // own Rows.Count check, so an empty table leaves the delivery document, delivery date
            // and carrier code blank instead of failing on Rows[0].
            if (_transportTable.Rows.Count > 0)
            {
                txtG_DeliveryDoc.Text = _transportTable.Rows[0]["Invoice_Num"].ToString();
            }
            else
            {
                txtG_DeliveryDoc.Text = string.Empty;
            }

            lblG_DeliveryDate.Visible = true;
            lblG_DeliveryDate.ForeColor = Color.Firebrick;
            dtG_DeliveryDate.Visible = true;
            if (_transportTable.Rows.Count > 0)
            {
                // The 31 Dec 1977 value is blanked here in the same way as the repair dates.
                // Unlike the repair date pickers, blanking here sets Text rather than Value.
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

            lblG_CarrierCode.Visible = true;
            lblG_CarrierCode.ForeColor = Color.Firebrick;
            txtG_CarrierCode.Visible = true;

            if (_transportTable.Rows.Count > 0)
            {
                txtG_CarrierCode.Text = _transportTable.Rows[0]["Carrier_Code"].ToString();
            }
            else
            {
                txtG_CarrierCode.Text = string.Empty;
            }


            //repairhead -> damage codes group 
            lblG_DamageCode.Visible = true;
            lblG_DamageCode.ForeColor = Color.Firebrick;

            // The three damage code combos are shown next to grdG_DamageCodes but start with no
            // selection.
            cmbG_DamageAreaCode.Visible = true;
            cmbG_DamageTypeCode.Visible = true;
            cmbG_DamageSeverityCode.Visible = true;
            cmbG_DamageAreaCode.SelectedIndex = -1;
            cmbG_DamageTypeCode.SelectedIndex = -1;
            cmbG_DamageSeverityCode.SelectedIndex = -1;

            grdG_DamageCodes.Visible = true;

            // Among these methods, the add and clear transport buttons are shown only in this
            // variant.
            btnG_AddTransport.Visible = true;
            btnG_ClearTransport.Visible = true;

            // Unlike the other two variants, _damageCodesTable is not cleared before this call, so
            // RefreshDamageCodes runs against whatever rows the table already holds.
            RefreshDamageCodes();


            tabClaimEntry.Tabs["Comments"].Enabled = true;
            panCom_NonAppealComments.Visible = true;

            // The complaint code controls are hidden and cleared, as in Enable_31_Fields, so no
            // stale selection from Enable_23_Fields stays behind.
            lblCom_ComplaintCode.Visible = false;
            lblCom_ComplaintCode.ForeColor = Color.Black;
            cmbCom_ComplaintCode.Visible = false;
            cmbCom_ComplaintCode_Mid.Visible = false;
            cmbCom_ComplaintCode_Top.Visible = false;
            cmbCom_ComplaintCode.SelectedIndex = -1;
            cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
            cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            btnCom_LookupConcernCode.Visible = false;
            txtCom_LookupConcernCode.Visible = false;

            lblCom_ComplaintDesc.Visible = true;
            lblCom_ComplaintDesc.ForeColor = Color.Black;
            txtCom_CompDescription.Visible = true;
            // Description and tech notes are still shown and filled from row 0 with Black labels.
            // ToString turns a DBNull value into an empty box.
            txtCom_CompDescription.Text = _repairTable.Rows[0]["Complaint_Description"].ToString();

            lblCom_TechNotes.Visible = true;
            lblCom_TechNotes.ForeColor = Color.Black;
            txtCom_TechNotes.Visible = true;
            txtCom_TechNotes.Text = _repairTable.Rows[0]["Tech_Notes"].ToString();

            panCom_AppealComments.Visible = false;
            txtCom_AppealComments.Text = "";
            txtCom_AppealReason.Text = "";

            tabClaimEntry.Tabs["Codes"].Enabled = true;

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
            // Engine_Light_Ind is cast directly here too, so the same non-null rule applies.
            chkC_MIL.Checked = (Boolean)_repairTable.Rows[0]["Engine_Light_Ind"];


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

            tabClaimEntry.Tabs["parts"].Enabled = true;

            lblP_PartNum.ForeColor = Color.Black;

            // The part amounts are set to 0, the same as in the other variants.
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


            // The misc tab is enabled and the expense code is emptied in every variant.
            tabClaimEntry.Tabs["misc"].Enabled = true;

            txtM_ExpenseCode.Text = string.Empty;

            lblPR_CustPart.Visible = false;
            txtPR_CustPart.Visible = false;
            txtPR_CustPart.Value = 0;

            // As in the other variants, the last step hides both PR editors and sets them to 0.
            lblPR_DealerPart.Visible = false;
            txtPR_DealerPart.Visible = false;
            txtPR_DealerPart.Value = 0;
        }
    }
}

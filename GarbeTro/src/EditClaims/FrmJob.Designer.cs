namespace GarbeTro.EditClaims
{
    public partial class FrmJob
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tblForm = new System.Windows.Forms.TableLayoutPanel();
            this.tblDisplay = new System.Windows.Forms.TableLayoutPanel();
            this.tblButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.panPreviouslySubmitted = new System.Windows.Forms.Panel();
            this.lblPreviouslySubmitted = new System.Windows.Forms.Label();
            this.lboPreviouslySubmitted = new System.Windows.Forms.ListBox();
            this.tabClaimEntry = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tpSharedControls = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tpGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpComments = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpLaborTime = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpCodes = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpParts = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpMiscExpenses = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpPricingRequested = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblG_LineNumber = new System.Windows.Forms.Label();
            this.txtG_LineNum = new System.Windows.Forms.TextBox();
            this.lblG_TransactionType = new System.Windows.Forms.Label();
            this.cmbG_ClaimType = new System.Windows.Forms.ComboBox();
            this.cmbG_JobStatus = new System.Windows.Forms.ComboBox();
            this.lblG_SubCode = new System.Windows.Forms.Label();
            this.txtG_SubCode = new System.Windows.Forms.TextBox();
            this.chkG_ManualReviewRequired = new System.Windows.Forms.CheckBox();
            this.chkG_HoldAtPreValidation = new System.Windows.Forms.CheckBox();
            this.chkG_RelatedDamageInd = new System.Windows.Forms.CheckBox();
            this.lblG_CompletionDate = new System.Windows.Forms.Label();
            this.dtG_CompletionDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblG_CompletionOdometer = new System.Windows.Forms.Label();
            this.txtG_CompletionOdometer = new System.Windows.Forms.TextBox();
            this.lblG_CompletionEngineHours = new System.Windows.Forms.Label();
            this.txtG_CompletionEngineHours = new System.Windows.Forms.TextBox();
            this.lblG_PreDefinedRepairCode = new System.Windows.Forms.Label();
            this.txtG_PreDefinedRepairCode = new System.Windows.Forms.TextBox();
            this.lblG_FleetApprovedAmt = new System.Windows.Forms.Label();
            this.txtG_FleetApprovedAmt = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblG_OrigInstallDate = new System.Windows.Forms.Label();
            this.dtG_OrigInstallDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblG_OrigJobCardNum = new System.Windows.Forms.Label();
            this.txtG_OrigRONum = new System.Windows.Forms.TextBox();
            this.lblG_ElapsedOdometer = new System.Windows.Forms.Label();
            this.txtG_ElapsedOdometer = new System.Windows.Forms.TextBox();
            this.gbG_Transporation = new System.Windows.Forms.GroupBox();
            this.lblG_CarrierCode = new System.Windows.Forms.Label();
            this.txtG_CarrierCode = new System.Windows.Forms.TextBox();
            this.lblG_DeliveryDoc = new System.Windows.Forms.Label();
            this.txtG_DeliveryDoc = new System.Windows.Forms.TextBox();
            this.lblG_DeliveryDate = new System.Windows.Forms.Label();
            this.dtG_DeliveryDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblG_DamageCode = new System.Windows.Forms.Label();
            this.cmbG_DamageAreaCode = new System.Windows.Forms.ComboBox();
            this.cmbG_DamageTypeCode = new System.Windows.Forms.ComboBox();
            this.cmbG_DamageSeverityCode = new System.Windows.Forms.ComboBox();
            this.btnG_AddTransport = new System.Windows.Forms.Button();
            this.btnG_ClearTransport = new System.Windows.Forms.Button();
            this.grdG_DamageCodes = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbG_ServiceCampaign = new System.Windows.Forms.GroupBox();
            this.lblG_FieldServiceActionCode = new System.Windows.Forms.Label();
            this.txtG_FieldServiceActionCode = new System.Windows.Forms.TextBox();
            this.btnG_NewFSACode = new System.Windows.Forms.Button();
            this.btnG_ClearFSACode = new System.Windows.Forms.Button();
            this.grdG_FieldServiceActionCodes = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnG_Continue = new System.Windows.Forms.Button();
            this.panCom_NonAppealComments = new System.Windows.Forms.Panel();
            this.lblCom_ComplaintCode = new System.Windows.Forms.Label();
            this.cmbCom_ComplaintCode_Top = new System.Windows.Forms.ComboBox();
            this.cmbCom_ComplaintCode_Mid = new System.Windows.Forms.ComboBox();
            this.txtCom_LookupConcernCode = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.btnCom_LookupConcernCode = new System.Windows.Forms.Button();
            this.cmbCom_ComplaintCode = new System.Windows.Forms.ComboBox();
            this.lblCom_ComplaintDesc = new System.Windows.Forms.Label();
            this.txtCom_CompDescription = new System.Windows.Forms.RichTextBox();
            this.lblCom_TechNotes = new System.Windows.Forms.Label();
            this.txtCom_TechNotes = new System.Windows.Forms.RichTextBox();
            this.panCom_AppealComments = new System.Windows.Forms.Panel();
            this.lblCom_AppealReason = new System.Windows.Forms.Label();
            this.txtCom_AppealReason = new System.Windows.Forms.TextBox();
            this.lblCom_AppealComments = new System.Windows.Forms.Label();
            this.txtCom_AppealComments = new System.Windows.Forms.RichTextBox();
            this.btnCom_Back = new System.Windows.Forms.Button();
            this.btnCom_Continue = new System.Windows.Forms.Button();
            this.lblLT_LaborOp = new System.Windows.Forms.Label();
            this.txtLT_LaborOp = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbLT_LaborLevel = new System.Windows.Forms.ComboBox();
            this.lblG_LaborRate = new System.Windows.Forms.Label();
            this.txtLT_LaborRate = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblLT_Hours = new System.Windows.Forms.Label();
            this.txtLT_Hours = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblLT_LaborAmt = new System.Windows.Forms.Label();
            this.txtLT_LaborAmt = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblLT_AppealCode = new System.Windows.Forms.Label();
            this.cmbLT_AppealCode = new System.Windows.Forms.ComboBox();
            this.lblLT_FleetDiscount = new System.Windows.Forms.Label();
            this.txtLT_FleetDiscount = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblLT_Techs = new System.Windows.Forms.Label();
            this.clboLT_Techs = new System.Windows.Forms.CheckedListBox();
            this.gbLT_Sublet = new System.Windows.Forms.GroupBox();
            this.lblLT_SubletInvoice = new System.Windows.Forms.Label();
            this.txtLT_SubletInvoice = new System.Windows.Forms.TextBox();
            this.lblLT_SubletAmt = new System.Windows.Forms.Label();
            this.txtLT_SubletAmt = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.btnLT_AddSublet = new System.Windows.Forms.Button();
            this.btnLT_ClearSublet = new System.Windows.Forms.Button();
            this.grdLT_Sublets = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panSubletWarning = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnLT_NewLaborOp = new System.Windows.Forms.Button();
            this.btnLT_Clear = new System.Windows.Forms.Button();
            this.grdLaborOps = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnLT_Back = new System.Windows.Forms.Button();
            this.btnLT_Continue = new System.Windows.Forms.Button();
            this.lblC_CodeType = new System.Windows.Forms.Label();
            this.cmbC_CodeType = new System.Windows.Forms.ComboBox();
            this.lblC_Code = new System.Windows.Forms.Label();
            this.txtC_Code = new System.Windows.Forms.TextBox();
            this.btnC_NewCode = new System.Windows.Forms.Button();
            this.btnC_ClearCode = new System.Windows.Forms.Button();
            this.lblC_MIL = new System.Windows.Forms.Label();
            this.chkC_MIL = new System.Windows.Forms.CheckBox();
            this.grdCodes = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbC_ApprovalCodes = new System.Windows.Forms.GroupBox();
            this.lblC_ApprovalCode = new System.Windows.Forms.Label();
            this.txtC_ApprovalCode = new System.Windows.Forms.TextBox();
            this.btnC_AddApprovalCode = new System.Windows.Forms.Button();
            this.btnC_ClearApprovalCode = new System.Windows.Forms.Button();
            this.grdC_ApprovalCodes = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnC_Back = new System.Windows.Forms.Button();
            this.btnC_Continue = new System.Windows.Forms.Button();
            this.lblP_PartNum = new System.Windows.Forms.Label();
            this.txtP_PartPrefix = new System.Windows.Forms.TextBox();
            this.txtP_PartBase = new System.Windows.Forms.TextBox();
            this.txtP_PartSuffix = new System.Windows.Forms.TextBox();
            this.chkP_CausalPart = new System.Windows.Forms.CheckBox();
            this.lblP_Qty = new System.Windows.Forms.Label();
            this.txtP_Qty = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblP_UnitCost = new System.Windows.Forms.Label();
            this.txtP_UnitCost = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblP_UnitPrice = new System.Windows.Forms.Label();
            this.txtP_UnitPrice = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblP_CoreAmt = new System.Windows.Forms.Label();
            this.txtP_CoreAmt = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblP_ExtendedAmt = new System.Windows.Forms.Label();
            this.txtP_ExtendedAmt = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblP_AppealCode = new System.Windows.Forms.Label();
            this.cmbP_AppealCode = new System.Windows.Forms.ComboBox();
            this.lblP_FleetDiscount = new System.Windows.Forms.Label();
            this.txtP_FleetDiscount = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblP_OldSerialNum = new System.Windows.Forms.Label();
            this.txtP_OldSerialNumber = new System.Windows.Forms.TextBox();
            this.lblP_NewSerialNum = new System.Windows.Forms.Label();
            this.txtP_NewSerialNumber = new System.Windows.Forms.TextBox();
            this.lblP_InvoiceNum = new System.Windows.Forms.Label();
            this.txtP_InvoiceNum = new System.Windows.Forms.TextBox();
            this.lblP_ConditionCode = new System.Windows.Forms.Label();
            this.cmbP_ConditionCode = new System.Windows.Forms.ComboBox();
            this.btnP_Save = new System.Windows.Forms.Button();
            this.btnP_Clear = new System.Windows.Forms.Button();
            this.grdParts = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnP_Back = new System.Windows.Forms.Button();
            this.btnP_Continue = new System.Windows.Forms.Button();
            this.lblM_ExpenseCode = new System.Windows.Forms.Label();
            this.txtM_ExpenseCode = new System.Windows.Forms.TextBox();
            this.lblM_ExpenseDescription = new System.Windows.Forms.Label();
            this.txtM_ExpenseDescription = new System.Windows.Forms.TextBox();
            this.lblM_ExpenseAmt = new System.Windows.Forms.Label();
            this.txtM_ExpenseAmt = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblM_ExpenseHours = new System.Windows.Forms.Label();
            this.txtM_ExpenseHours = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblM_Days = new System.Windows.Forms.Label();
            this.txtM_Days = new System.Windows.Forms.TextBox();
            this.lblM_InvoiceNum = new System.Windows.Forms.Label();
            this.txtM_InvoiceNum = new System.Windows.Forms.TextBox();
            this.lblM_AppealCode = new System.Windows.Forms.Label();
            this.cmbM_AppealCode = new System.Windows.Forms.ComboBox();
            this.lblM_FleetDiscount = new System.Windows.Forms.Label();
            this.txtM_FleetDiscount = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.btnM_NewExpense = new System.Windows.Forms.Button();
            this.btnM_ClearExpense = new System.Windows.Forms.Button();
            this.panMiscWarning = new System.Windows.Forms.Panel();
            this.lblWarning = new System.Windows.Forms.Label();
            this.grdM_MiscExpenses = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnM_Back = new System.Windows.Forms.Button();
            this.btnM_Continue = new System.Windows.Forms.Button();
            this.lblNI_Table = new System.Windows.Forms.Label();
            this.lblPR_Labor = new System.Windows.Forms.Label();
            this.txtPR_Labor = new System.Windows.Forms.TextBox();
            this.lblPR_Parts = new System.Windows.Forms.Label();
            this.txtPR_Parts = new System.Windows.Forms.TextBox();
            this.lblPR_Handling = new System.Windows.Forms.Label();
            this.txtPR_MiscExpenses = new System.Windows.Forms.TextBox();
            this.lblPR_CustPart = new System.Windows.Forms.Label();
            this.txtPR_CustPart = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblPR_DealerPart = new System.Windows.Forms.Label();
            this.txtPR_DealerPart = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblPR_TransactionTotal = new System.Windows.Forms.Label();
            this.txtPR_TransTotal = new System.Windows.Forms.TextBox();
            this.btnPR_Back = new System.Windows.Forms.Button();
            this.tblForm.SuspendLayout();
            this.tblDisplay.SuspendLayout();
            this.tblButtons.SuspendLayout();
            this.panPreviouslySubmitted.SuspendLayout();
            this.tabClaimEntry.SuspendLayout();
            this.tpSharedControls.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpComments.SuspendLayout();
            this.tpLaborTime.SuspendLayout();
            this.tpCodes.SuspendLayout();
            this.tpParts.SuspendLayout();
            this.tpMiscExpenses.SuspendLayout();
            this.tpPricingRequested.SuspendLayout();
            this.gbG_Transporation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdG_DamageCodes)).BeginInit();
            this.gbG_ServiceCampaign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdG_FieldServiceActionCodes)).BeginInit();
            this.panCom_NonAppealComments.SuspendLayout();
            this.panCom_AppealComments.SuspendLayout();
            this.gbLT_Sublet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLT_Sublets)).BeginInit();
            this.panSubletWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLaborOps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCodes)).BeginInit();
            this.gbC_ApprovalCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdC_ApprovalCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdParts)).BeginInit();
            this.panMiscWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdM_MiscExpenses)).BeginInit();
            this.SuspendLayout();
            // 
            // tblForm
            // 
            this.tblForm.Controls.Add(this.tblDisplay, 0, 0);
            this.tblForm.Controls.Add(this.tblButtons, 0, 1);
            this.tblForm.ColumnCount = 1;
            this.tblForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblForm.Location = new System.Drawing.Point(0, 0);
            this.tblForm.Name = "tblForm";
            this.tblForm.RowCount = 2;
            this.tblForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tblForm.Size = new System.Drawing.Size(900, 640);
            this.tblForm.TabIndex = 0;
            // 
            // tblDisplay
            // 
            this.tblDisplay.Controls.Add(this.panPreviouslySubmitted, 0, 0);
            this.tblDisplay.Controls.Add(this.tabClaimEntry, 0, 1);
            this.tblDisplay.ColumnCount = 1;
            this.tblDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblDisplay.Location = new System.Drawing.Point(0, 0);
            this.tblDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.tblDisplay.Name = "tblDisplay";
            this.tblDisplay.RowCount = 2;
            this.tblDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tblDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDisplay.Size = new System.Drawing.Size(900, 602);
            this.tblDisplay.TabIndex = 0;
            // 
            // tblButtons
            // 
            this.tblButtons.Controls.Add(this.btnSave, 1, 0);
            this.tblButtons.Controls.Add(this.btnRemove, 2, 0);
            this.tblButtons.Controls.Add(this.btnExit, 3, 0);
            this.tblButtons.ColumnCount = 4;
            this.tblButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tblButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tblButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tblButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblButtons.Location = new System.Drawing.Point(0, 602);
            this.tblButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tblButtons.Name = "tblButtons";
            this.tblButtons.RowCount = 1;
            this.tblButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblButtons.Size = new System.Drawing.Size(900, 38);
            this.tblButtons.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(593, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnRemove.Location = new System.Drawing.Point(703, 7);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(100, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "&Remove Job";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnExit.Location = new System.Drawing.Point(813, 7);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(100, 23);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "E&xit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
            // 
            // panPreviouslySubmitted
            // 
            this.panPreviouslySubmitted.Controls.Add(this.lblPreviouslySubmitted);
            this.panPreviouslySubmitted.Controls.Add(this.lboPreviouslySubmitted);
            this.panPreviouslySubmitted.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPreviouslySubmitted.Location = new System.Drawing.Point(3, 3);
            this.panPreviouslySubmitted.Name = "panPreviouslySubmitted";
            this.panPreviouslySubmitted.Size = new System.Drawing.Size(894, 56);
            this.panPreviouslySubmitted.TabIndex = 0;
            this.panPreviouslySubmitted.Visible = false;
            // 
            // lblPreviouslySubmitted
            // 
            this.lblPreviouslySubmitted.ForeColor = System.Drawing.Color.Firebrick;
            this.lblPreviouslySubmitted.Location = new System.Drawing.Point(6, 6);
            this.lblPreviouslySubmitted.Name = "lblPreviouslySubmitted";
            this.lblPreviouslySubmitted.Size = new System.Drawing.Size(230, 17);
            this.lblPreviouslySubmitted.Text = "This job was previously submitted on:";
            // 
            // lboPreviouslySubmitted
            // 
            this.lboPreviouslySubmitted.FormattingEnabled = true;
            this.lboPreviouslySubmitted.Location = new System.Drawing.Point(240, 3);
            this.lboPreviouslySubmitted.Name = "lboPreviouslySubmitted";
            this.lboPreviouslySubmitted.Size = new System.Drawing.Size(220, 50);
            this.lboPreviouslySubmitted.TabIndex = 0;
            // 
            // tabClaimEntry
            // 
            this.tabClaimEntry.Controls.Add(this.tpSharedControls);
            this.tabClaimEntry.Controls.Add(this.tpGeneral);
            this.tabClaimEntry.Controls.Add(this.tpComments);
            this.tabClaimEntry.Controls.Add(this.tpLaborTime);
            this.tabClaimEntry.Controls.Add(this.tpCodes);
            this.tabClaimEntry.Controls.Add(this.tpParts);
            this.tabClaimEntry.Controls.Add(this.tpMiscExpenses);
            this.tabClaimEntry.Controls.Add(this.tpPricingRequested);
            this.tabClaimEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabClaimEntry.Location = new System.Drawing.Point(3, 65);
            this.tabClaimEntry.Name = "tabClaimEntry";
            this.tabClaimEntry.Size = new System.Drawing.Size(894, 534);
            this.tabClaimEntry.TabIndex = 1;
            this.tabClaimEntry.SharedControlsPage = this.tpSharedControls;
            ultraTab1.Key = "General";
            ultraTab1.TabPage = this.tpGeneral;
            ultraTab1.Text = "General";
            ultraTab2.Key = "Comments";
            ultraTab2.TabPage = this.tpComments;
            ultraTab2.Text = "Comments";
            ultraTab3.Key = "Labor";
            ultraTab3.TabPage = this.tpLaborTime;
            ultraTab3.Text = "Labor";
            ultraTab4.Key = "Codes";
            ultraTab4.TabPage = this.tpCodes;
            ultraTab4.Text = "Codes";
            ultraTab5.Key = "parts";
            ultraTab5.TabPage = this.tpParts;
            ultraTab5.Text = "Parts";
            ultraTab6.Key = "misc";
            ultraTab6.TabPage = this.tpMiscExpenses;
            ultraTab6.Text = "Misc. Expenses";
            ultraTab7.Key = "pricing";
            ultraTab7.TabPage = this.tpPricingRequested;
            ultraTab7.Text = "Pricing";
            this.tabClaimEntry.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7});
            // 
            // tpSharedControls
            // 
            this.tpSharedControls.Location = new System.Drawing.Point(0, 0);
            this.tpSharedControls.Name = "tpSharedControls";
            this.tpSharedControls.Size = new System.Drawing.Size(886, 508);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblG_LineNumber);
            this.tpGeneral.Controls.Add(this.txtG_LineNum);
            this.tpGeneral.Controls.Add(this.lblG_TransactionType);
            this.tpGeneral.Controls.Add(this.cmbG_ClaimType);
            this.tpGeneral.Controls.Add(this.cmbG_JobStatus);
            this.tpGeneral.Controls.Add(this.lblG_SubCode);
            this.tpGeneral.Controls.Add(this.txtG_SubCode);
            this.tpGeneral.Controls.Add(this.chkG_ManualReviewRequired);
            this.tpGeneral.Controls.Add(this.chkG_HoldAtPreValidation);
            this.tpGeneral.Controls.Add(this.chkG_RelatedDamageInd);
            this.tpGeneral.Controls.Add(this.lblG_CompletionDate);
            this.tpGeneral.Controls.Add(this.dtG_CompletionDate);
            this.tpGeneral.Controls.Add(this.lblG_CompletionOdometer);
            this.tpGeneral.Controls.Add(this.txtG_CompletionOdometer);
            this.tpGeneral.Controls.Add(this.lblG_CompletionEngineHours);
            this.tpGeneral.Controls.Add(this.txtG_CompletionEngineHours);
            this.tpGeneral.Controls.Add(this.lblG_PreDefinedRepairCode);
            this.tpGeneral.Controls.Add(this.txtG_PreDefinedRepairCode);
            this.tpGeneral.Controls.Add(this.lblG_FleetApprovedAmt);
            this.tpGeneral.Controls.Add(this.txtG_FleetApprovedAmt);
            this.tpGeneral.Controls.Add(this.lblG_OrigInstallDate);
            this.tpGeneral.Controls.Add(this.dtG_OrigInstallDate);
            this.tpGeneral.Controls.Add(this.lblG_OrigJobCardNum);
            this.tpGeneral.Controls.Add(this.txtG_OrigRONum);
            this.tpGeneral.Controls.Add(this.lblG_ElapsedOdometer);
            this.tpGeneral.Controls.Add(this.txtG_ElapsedOdometer);
            this.tpGeneral.Controls.Add(this.gbG_Transporation);
            this.tpGeneral.Controls.Add(this.gbG_ServiceCampaign);
            this.tpGeneral.Controls.Add(this.btnG_Continue);
            this.tpGeneral.Location = new System.Drawing.Point(1, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(886, 508);
            this.tpGeneral.TabIndex = 1;
            // 
            // tpComments
            // 
            this.tpComments.Controls.Add(this.panCom_NonAppealComments);
            this.tpComments.Controls.Add(this.panCom_AppealComments);
            this.tpComments.Controls.Add(this.btnCom_Back);
            this.tpComments.Controls.Add(this.btnCom_Continue);
            this.tpComments.Location = new System.Drawing.Point(1, 22);
            this.tpComments.Name = "tpComments";
            this.tpComments.Size = new System.Drawing.Size(886, 508);
            this.tpComments.TabIndex = 2;
            // 
            // tpLaborTime
            // 
            this.tpLaborTime.Controls.Add(this.lblLT_LaborOp);
            this.tpLaborTime.Controls.Add(this.txtLT_LaborOp);
            this.tpLaborTime.Controls.Add(this.label1);
            this.tpLaborTime.Controls.Add(this.cmbLT_LaborLevel);
            this.tpLaborTime.Controls.Add(this.lblG_LaborRate);
            this.tpLaborTime.Controls.Add(this.txtLT_LaborRate);
            this.tpLaborTime.Controls.Add(this.lblLT_Hours);
            this.tpLaborTime.Controls.Add(this.txtLT_Hours);
            this.tpLaborTime.Controls.Add(this.lblLT_LaborAmt);
            this.tpLaborTime.Controls.Add(this.txtLT_LaborAmt);
            this.tpLaborTime.Controls.Add(this.lblLT_AppealCode);
            this.tpLaborTime.Controls.Add(this.cmbLT_AppealCode);
            this.tpLaborTime.Controls.Add(this.lblLT_FleetDiscount);
            this.tpLaborTime.Controls.Add(this.txtLT_FleetDiscount);
            this.tpLaborTime.Controls.Add(this.lblLT_Techs);
            this.tpLaborTime.Controls.Add(this.clboLT_Techs);
            this.tpLaborTime.Controls.Add(this.gbLT_Sublet);
            this.tpLaborTime.Controls.Add(this.btnLT_NewLaborOp);
            this.tpLaborTime.Controls.Add(this.btnLT_Clear);
            this.tpLaborTime.Controls.Add(this.grdLaborOps);
            this.tpLaborTime.Controls.Add(this.btnLT_Back);
            this.tpLaborTime.Controls.Add(this.btnLT_Continue);
            this.tpLaborTime.Location = new System.Drawing.Point(1, 22);
            this.tpLaborTime.Name = "tpLaborTime";
            this.tpLaborTime.Size = new System.Drawing.Size(886, 508);
            this.tpLaborTime.TabIndex = 3;
            this.tpLaborTime.Paint += new System.Windows.Forms.PaintEventHandler(this.TpLtPaint);
            // 
            // tpCodes
            // 
            this.tpCodes.Controls.Add(this.lblC_CodeType);
            this.tpCodes.Controls.Add(this.cmbC_CodeType);
            this.tpCodes.Controls.Add(this.lblC_Code);
            this.tpCodes.Controls.Add(this.txtC_Code);
            this.tpCodes.Controls.Add(this.btnC_NewCode);
            this.tpCodes.Controls.Add(this.btnC_ClearCode);
            this.tpCodes.Controls.Add(this.lblC_MIL);
            this.tpCodes.Controls.Add(this.chkC_MIL);
            this.tpCodes.Controls.Add(this.grdCodes);
            this.tpCodes.Controls.Add(this.gbC_ApprovalCodes);
            this.tpCodes.Controls.Add(this.btnC_Back);
            this.tpCodes.Controls.Add(this.btnC_Continue);
            this.tpCodes.Location = new System.Drawing.Point(1, 22);
            this.tpCodes.Name = "tpCodes";
            this.tpCodes.Size = new System.Drawing.Size(886, 508);
            this.tpCodes.TabIndex = 4;
            // 
            // tpParts
            // 
            this.tpParts.Controls.Add(this.lblP_PartNum);
            this.tpParts.Controls.Add(this.txtP_PartPrefix);
            this.tpParts.Controls.Add(this.txtP_PartBase);
            this.tpParts.Controls.Add(this.txtP_PartSuffix);
            this.tpParts.Controls.Add(this.chkP_CausalPart);
            this.tpParts.Controls.Add(this.lblP_Qty);
            this.tpParts.Controls.Add(this.txtP_Qty);
            this.tpParts.Controls.Add(this.lblP_UnitCost);
            this.tpParts.Controls.Add(this.txtP_UnitCost);
            this.tpParts.Controls.Add(this.lblP_UnitPrice);
            this.tpParts.Controls.Add(this.txtP_UnitPrice);
            this.tpParts.Controls.Add(this.lblP_CoreAmt);
            this.tpParts.Controls.Add(this.txtP_CoreAmt);
            this.tpParts.Controls.Add(this.lblP_ExtendedAmt);
            this.tpParts.Controls.Add(this.txtP_ExtendedAmt);
            this.tpParts.Controls.Add(this.lblP_AppealCode);
            this.tpParts.Controls.Add(this.cmbP_AppealCode);
            this.tpParts.Controls.Add(this.lblP_FleetDiscount);
            this.tpParts.Controls.Add(this.txtP_FleetDiscount);
            this.tpParts.Controls.Add(this.lblP_OldSerialNum);
            this.tpParts.Controls.Add(this.txtP_OldSerialNumber);
            this.tpParts.Controls.Add(this.lblP_NewSerialNum);
            this.tpParts.Controls.Add(this.txtP_NewSerialNumber);
            this.tpParts.Controls.Add(this.lblP_InvoiceNum);
            this.tpParts.Controls.Add(this.txtP_InvoiceNum);
            this.tpParts.Controls.Add(this.lblP_ConditionCode);
            this.tpParts.Controls.Add(this.cmbP_ConditionCode);
            this.tpParts.Controls.Add(this.btnP_Save);
            this.tpParts.Controls.Add(this.btnP_Clear);
            this.tpParts.Controls.Add(this.grdParts);
            this.tpParts.Controls.Add(this.btnP_Back);
            this.tpParts.Controls.Add(this.btnP_Continue);
            this.tpParts.Location = new System.Drawing.Point(1, 22);
            this.tpParts.Name = "tpParts";
            this.tpParts.Size = new System.Drawing.Size(886, 508);
            this.tpParts.TabIndex = 5;
            this.tpParts.Paint += new System.Windows.Forms.PaintEventHandler(this.TpPartsPaint);
            // 
            // tpMiscExpenses
            // 
            this.tpMiscExpenses.Controls.Add(this.lblM_ExpenseCode);
            this.tpMiscExpenses.Controls.Add(this.txtM_ExpenseCode);
            this.tpMiscExpenses.Controls.Add(this.lblM_ExpenseDescription);
            this.tpMiscExpenses.Controls.Add(this.txtM_ExpenseDescription);
            this.tpMiscExpenses.Controls.Add(this.lblM_ExpenseAmt);
            this.tpMiscExpenses.Controls.Add(this.txtM_ExpenseAmt);
            this.tpMiscExpenses.Controls.Add(this.lblM_ExpenseHours);
            this.tpMiscExpenses.Controls.Add(this.txtM_ExpenseHours);
            this.tpMiscExpenses.Controls.Add(this.lblM_Days);
            this.tpMiscExpenses.Controls.Add(this.txtM_Days);
            this.tpMiscExpenses.Controls.Add(this.lblM_InvoiceNum);
            this.tpMiscExpenses.Controls.Add(this.txtM_InvoiceNum);
            this.tpMiscExpenses.Controls.Add(this.lblM_AppealCode);
            this.tpMiscExpenses.Controls.Add(this.cmbM_AppealCode);
            this.tpMiscExpenses.Controls.Add(this.lblM_FleetDiscount);
            this.tpMiscExpenses.Controls.Add(this.txtM_FleetDiscount);
            this.tpMiscExpenses.Controls.Add(this.btnM_NewExpense);
            this.tpMiscExpenses.Controls.Add(this.btnM_ClearExpense);
            this.tpMiscExpenses.Controls.Add(this.panMiscWarning);
            this.tpMiscExpenses.Controls.Add(this.grdM_MiscExpenses);
            this.tpMiscExpenses.Controls.Add(this.btnM_Back);
            this.tpMiscExpenses.Controls.Add(this.btnM_Continue);
            this.tpMiscExpenses.Location = new System.Drawing.Point(1, 22);
            this.tpMiscExpenses.Name = "tpMiscExpenses";
            this.tpMiscExpenses.Size = new System.Drawing.Size(886, 508);
            this.tpMiscExpenses.TabIndex = 6;
            this.tpMiscExpenses.Paint += new System.Windows.Forms.PaintEventHandler(this.TpMiscExpensesPaint);
            // 
            // tpPricingRequested
            // 
            this.tpPricingRequested.Controls.Add(this.lblNI_Table);
            this.tpPricingRequested.Controls.Add(this.lblPR_Labor);
            this.tpPricingRequested.Controls.Add(this.txtPR_Labor);
            this.tpPricingRequested.Controls.Add(this.lblPR_Parts);
            this.tpPricingRequested.Controls.Add(this.txtPR_Parts);
            this.tpPricingRequested.Controls.Add(this.lblPR_Handling);
            this.tpPricingRequested.Controls.Add(this.txtPR_MiscExpenses);
            this.tpPricingRequested.Controls.Add(this.lblPR_CustPart);
            this.tpPricingRequested.Controls.Add(this.txtPR_CustPart);
            this.tpPricingRequested.Controls.Add(this.lblPR_DealerPart);
            this.tpPricingRequested.Controls.Add(this.txtPR_DealerPart);
            this.tpPricingRequested.Controls.Add(this.lblPR_TransactionTotal);
            this.tpPricingRequested.Controls.Add(this.txtPR_TransTotal);
            this.tpPricingRequested.Controls.Add(this.btnPR_Back);
            this.tpPricingRequested.Location = new System.Drawing.Point(1, 22);
            this.tpPricingRequested.Name = "tpPricingRequested";
            this.tpPricingRequested.Size = new System.Drawing.Size(886, 508);
            this.tpPricingRequested.TabIndex = 7;
            // 
            // lblG_LineNumber
            // 
            this.lblG_LineNumber.Location = new System.Drawing.Point(10, 13);
            this.lblG_LineNumber.Name = "lblG_LineNumber";
            this.lblG_LineNumber.Size = new System.Drawing.Size(130, 17);
            this.lblG_LineNumber.Text = "Line Number:";
            // 
            // txtG_LineNum
            // 
            this.txtG_LineNum.Location = new System.Drawing.Point(145, 10);
            this.txtG_LineNum.Name = "txtG_LineNum";
            this.txtG_LineNum.ReadOnly = true;
            this.txtG_LineNum.Size = new System.Drawing.Size(50, 20);
            this.txtG_LineNum.TabIndex = 0;
            this.txtG_LineNum.TabStop = false;
            // 
            // lblG_TransactionType
            // 
            this.lblG_TransactionType.Location = new System.Drawing.Point(300, 13);
            this.lblG_TransactionType.Name = "lblG_TransactionType";
            this.lblG_TransactionType.Size = new System.Drawing.Size(140, 17);
            this.lblG_TransactionType.Text = "Claim Type:";
            // 
            // cmbG_ClaimType
            // 
            this.cmbG_ClaimType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbG_ClaimType.FormattingEnabled = true;
            this.cmbG_ClaimType.Items.AddRange(new object[] {
            "A1 - Appeal",
            "11 - Vehicle Coverages",
            "12 - Pre-Delivery Inspection",
            "13 - Policy",
            "14 - Mis-built",
            "21 - Service Parts",
            "22 - Over the Counter",
            "23 - Accessories",
            "31 - Field Service Action",
            "51 - Transit Damage",
            "61 - Fleet",
            "71 - Extended Service Contracts"});
            this.cmbG_ClaimType.Location = new System.Drawing.Point(445, 10);
            this.cmbG_ClaimType.Name = "cmbG_ClaimType";
            this.cmbG_ClaimType.Size = new System.Drawing.Size(260, 21);
            this.cmbG_ClaimType.TabIndex = 1;
            this.cmbG_ClaimType.SelectedIndexChanged += new System.EventHandler(this.CmbGClaimTypeSelectedIndexChanged);
            // 
            // cmbG_JobStatus
            // 
            this.cmbG_JobStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbG_JobStatus.Enabled = false;
            this.cmbG_JobStatus.FormattingEnabled = true;
            this.cmbG_JobStatus.Location = new System.Drawing.Point(715, 10);
            this.cmbG_JobStatus.Name = "cmbG_JobStatus";
            this.cmbG_JobStatus.Size = new System.Drawing.Size(130, 21);
            this.cmbG_JobStatus.TabIndex = 2;
            // 
            // lblG_SubCode
            // 
            this.lblG_SubCode.Location = new System.Drawing.Point(10, 41);
            this.lblG_SubCode.Name = "lblG_SubCode";
            this.lblG_SubCode.Size = new System.Drawing.Size(130, 17);
            this.lblG_SubCode.Text = "Sub Code:";
            // 
            // txtG_SubCode
            // 
            this.txtG_SubCode.Location = new System.Drawing.Point(145, 38);
            this.txtG_SubCode.MaxLength = 10;
            this.txtG_SubCode.Name = "txtG_SubCode";
            this.txtG_SubCode.Size = new System.Drawing.Size(50, 20);
            this.txtG_SubCode.TabIndex = 3;
            // 
            // chkG_ManualReviewRequired
            // 
            this.chkG_ManualReviewRequired.Location = new System.Drawing.Point(300, 38);
            this.chkG_ManualReviewRequired.Name = "chkG_ManualReviewRequired";
            this.chkG_ManualReviewRequired.Size = new System.Drawing.Size(180, 20);
            this.chkG_ManualReviewRequired.TabIndex = 4;
            this.chkG_ManualReviewRequired.Text = "Manual Review Required";
            this.chkG_ManualReviewRequired.UseVisualStyleBackColor = true;
            this.chkG_ManualReviewRequired.CheckedChanged += new System.EventHandler(this.ChkGManualReviewRequiredCheckedChanged);
            // 
            // chkG_HoldAtPreValidation
            // 
            this.chkG_HoldAtPreValidation.Location = new System.Drawing.Point(490, 38);
            this.chkG_HoldAtPreValidation.Name = "chkG_HoldAtPreValidation";
            this.chkG_HoldAtPreValidation.Size = new System.Drawing.Size(170, 20);
            this.chkG_HoldAtPreValidation.TabIndex = 5;
            this.chkG_HoldAtPreValidation.Text = "Hold at Pre-Validation";
            this.chkG_HoldAtPreValidation.UseVisualStyleBackColor = true;
            // 
            // chkG_RelatedDamageInd
            // 
            this.chkG_RelatedDamageInd.Location = new System.Drawing.Point(670, 38);
            this.chkG_RelatedDamageInd.Name = "chkG_RelatedDamageInd";
            this.chkG_RelatedDamageInd.Size = new System.Drawing.Size(150, 20);
            this.chkG_RelatedDamageInd.TabIndex = 6;
            this.chkG_RelatedDamageInd.Text = "Related Damage";
            this.chkG_RelatedDamageInd.UseVisualStyleBackColor = true;
            // 
            // lblG_CompletionDate
            // 
            this.lblG_CompletionDate.ForeColor = System.Drawing.Color.Firebrick;
            this.lblG_CompletionDate.Location = new System.Drawing.Point(10, 69);
            this.lblG_CompletionDate.Name = "lblG_CompletionDate";
            this.lblG_CompletionDate.Size = new System.Drawing.Size(130, 17);
            this.lblG_CompletionDate.Text = "Completion Date:";
            // 
            // dtG_CompletionDate
            // 
            this.dtG_CompletionDate.Location = new System.Drawing.Point(145, 66);
            this.dtG_CompletionDate.Name = "dtG_CompletionDate";
            this.dtG_CompletionDate.Size = new System.Drawing.Size(130, 20);
            this.dtG_CompletionDate.TabIndex = 7;
            this.dtG_CompletionDate.ValueChanged += new System.EventHandler(this.DtGCompletionDateValueChanged);
            // 
            // lblG_CompletionOdometer
            // 
            this.lblG_CompletionOdometer.Location = new System.Drawing.Point(300, 69);
            this.lblG_CompletionOdometer.Name = "lblG_CompletionOdometer";
            this.lblG_CompletionOdometer.Size = new System.Drawing.Size(140, 17);
            this.lblG_CompletionOdometer.Text = "Completion Odometer:";
            // 
            // txtG_CompletionOdometer
            // 
            this.txtG_CompletionOdometer.Location = new System.Drawing.Point(445, 66);
            this.txtG_CompletionOdometer.MaxLength = 7;
            this.txtG_CompletionOdometer.Name = "txtG_CompletionOdometer";
            this.txtG_CompletionOdometer.Size = new System.Drawing.Size(100, 20);
            this.txtG_CompletionOdometer.TabIndex = 8;
            this.txtG_CompletionOdometer.TextChanged += new System.EventHandler(this.TxtGCompletionOdometerTextChanged);
            this.txtG_CompletionOdometer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtGCompletionOdometerKeyPress);
            // 
            // lblG_CompletionEngineHours
            // 
            this.lblG_CompletionEngineHours.Location = new System.Drawing.Point(590, 69);
            this.lblG_CompletionEngineHours.Name = "lblG_CompletionEngineHours";
            this.lblG_CompletionEngineHours.Size = new System.Drawing.Size(120, 17);
            this.lblG_CompletionEngineHours.Text = "Engine Hours:";
            // 
            // txtG_CompletionEngineHours
            // 
            this.txtG_CompletionEngineHours.Location = new System.Drawing.Point(715, 66);
            this.txtG_CompletionEngineHours.MaxLength = 7;
            this.txtG_CompletionEngineHours.Name = "txtG_CompletionEngineHours";
            this.txtG_CompletionEngineHours.Size = new System.Drawing.Size(80, 20);
            this.txtG_CompletionEngineHours.TabIndex = 9;
            this.txtG_CompletionEngineHours.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtGCompletionEngineHoursKeyPress);
            // 
            // lblG_PreDefinedRepairCode
            // 
            this.lblG_PreDefinedRepairCode.Location = new System.Drawing.Point(10, 97);
            this.lblG_PreDefinedRepairCode.Name = "lblG_PreDefinedRepairCode";
            this.lblG_PreDefinedRepairCode.Size = new System.Drawing.Size(130, 17);
            this.lblG_PreDefinedRepairCode.Text = "Pre-Defined Repair Code:";
            // 
            // txtG_PreDefinedRepairCode
            // 
            this.txtG_PreDefinedRepairCode.Location = new System.Drawing.Point(145, 94);
            this.txtG_PreDefinedRepairCode.MaxLength = 10;
            this.txtG_PreDefinedRepairCode.Name = "txtG_PreDefinedRepairCode";
            this.txtG_PreDefinedRepairCode.Size = new System.Drawing.Size(100, 20);
            this.txtG_PreDefinedRepairCode.TabIndex = 10;
            // 
            // lblG_FleetApprovedAmt
            // 
            this.lblG_FleetApprovedAmt.Location = new System.Drawing.Point(300, 97);
            this.lblG_FleetApprovedAmt.Name = "lblG_FleetApprovedAmt";
            this.lblG_FleetApprovedAmt.Size = new System.Drawing.Size(140, 17);
            this.lblG_FleetApprovedAmt.Text = "Fleet Approved Amount:";
            // 
            // txtG_FleetApprovedAmt
            // 
            this.txtG_FleetApprovedAmt.Location = new System.Drawing.Point(445, 94);
            this.txtG_FleetApprovedAmt.Name = "txtG_FleetApprovedAmt";
            this.txtG_FleetApprovedAmt.Size = new System.Drawing.Size(100, 20);
            this.txtG_FleetApprovedAmt.TabIndex = 11;
            this.txtG_FleetApprovedAmt.ValueChanged += new System.EventHandler(this.TxtGFleetApprovedAmtValueChanged);
            // 
            // lblG_OrigInstallDate
            // 
            this.lblG_OrigInstallDate.Location = new System.Drawing.Point(10, 125);
            this.lblG_OrigInstallDate.Name = "lblG_OrigInstallDate";
            this.lblG_OrigInstallDate.Size = new System.Drawing.Size(130, 17);
            this.lblG_OrigInstallDate.Text = "Original Install Date:";
            // 
            // dtG_OrigInstallDate
            // 
            this.dtG_OrigInstallDate.Location = new System.Drawing.Point(145, 122);
            this.dtG_OrigInstallDate.Name = "dtG_OrigInstallDate";
            this.dtG_OrigInstallDate.Size = new System.Drawing.Size(130, 20);
            this.dtG_OrigInstallDate.TabIndex = 12;
            this.dtG_OrigInstallDate.ValueChanged += new System.EventHandler(this.DtGOrigInstallDateValueChanged);
            // 
            // lblG_OrigJobCardNum
            // 
            this.lblG_OrigJobCardNum.Location = new System.Drawing.Point(300, 125);
            this.lblG_OrigJobCardNum.Name = "lblG_OrigJobCardNum";
            this.lblG_OrigJobCardNum.Size = new System.Drawing.Size(140, 17);
            this.lblG_OrigJobCardNum.Text = "Original RO Number:";
            // 
            // txtG_OrigRONum
            // 
            this.txtG_OrigRONum.Location = new System.Drawing.Point(445, 122);
            this.txtG_OrigRONum.MaxLength = 10;
            this.txtG_OrigRONum.Name = "txtG_OrigRONum";
            this.txtG_OrigRONum.Size = new System.Drawing.Size(100, 20);
            this.txtG_OrigRONum.TabIndex = 13;
            this.txtG_OrigRONum.TextChanged += new System.EventHandler(this.TxtGOrigRoNumTextChanged);
            // 
            // lblG_ElapsedOdometer
            // 
            this.lblG_ElapsedOdometer.Location = new System.Drawing.Point(590, 125);
            this.lblG_ElapsedOdometer.Name = "lblG_ElapsedOdometer";
            this.lblG_ElapsedOdometer.Size = new System.Drawing.Size(120, 17);
            this.lblG_ElapsedOdometer.Text = "Elapsed Odometer:";
            // 
            // txtG_ElapsedOdometer
            // 
            this.txtG_ElapsedOdometer.Location = new System.Drawing.Point(715, 122);
            this.txtG_ElapsedOdometer.MaxLength = 7;
            this.txtG_ElapsedOdometer.Name = "txtG_ElapsedOdometer";
            this.txtG_ElapsedOdometer.Size = new System.Drawing.Size(80, 20);
            this.txtG_ElapsedOdometer.TabIndex = 14;
            this.txtG_ElapsedOdometer.TextChanged += new System.EventHandler(this.TxtGElapsedOdometerTextChanged);
            this.txtG_ElapsedOdometer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtGElapsedOdometerKeyPress);
            // 
            // gbG_Transporation
            // 
            this.gbG_Transporation.Controls.Add(this.lblG_CarrierCode);
            this.gbG_Transporation.Controls.Add(this.txtG_CarrierCode);
            this.gbG_Transporation.Controls.Add(this.lblG_DeliveryDoc);
            this.gbG_Transporation.Controls.Add(this.txtG_DeliveryDoc);
            this.gbG_Transporation.Controls.Add(this.lblG_DeliveryDate);
            this.gbG_Transporation.Controls.Add(this.dtG_DeliveryDate);
            this.gbG_Transporation.Controls.Add(this.lblG_DamageCode);
            this.gbG_Transporation.Controls.Add(this.cmbG_DamageAreaCode);
            this.gbG_Transporation.Controls.Add(this.cmbG_DamageTypeCode);
            this.gbG_Transporation.Controls.Add(this.cmbG_DamageSeverityCode);
            this.gbG_Transporation.Controls.Add(this.btnG_AddTransport);
            this.gbG_Transporation.Controls.Add(this.btnG_ClearTransport);
            this.gbG_Transporation.Controls.Add(this.grdG_DamageCodes);
            this.gbG_Transporation.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.gbG_Transporation.Location = new System.Drawing.Point(10, 152);
            this.gbG_Transporation.Name = "gbG_Transporation";
            this.gbG_Transporation.Size = new System.Drawing.Size(525, 300);
            this.gbG_Transporation.TabIndex = 15;
            this.gbG_Transporation.Text = "Transportation";
            // 
            // lblG_CarrierCode
            // 
            this.lblG_CarrierCode.Location = new System.Drawing.Point(10, 24);
            this.lblG_CarrierCode.Name = "lblG_CarrierCode";
            this.lblG_CarrierCode.Size = new System.Drawing.Size(100, 17);
            this.lblG_CarrierCode.Text = "Carrier Code:";
            // 
            // txtG_CarrierCode
            // 
            this.txtG_CarrierCode.Location = new System.Drawing.Point(115, 21);
            this.txtG_CarrierCode.MaxLength = 10;
            this.txtG_CarrierCode.Name = "txtG_CarrierCode";
            this.txtG_CarrierCode.Size = new System.Drawing.Size(120, 20);
            this.txtG_CarrierCode.TabIndex = 0;
            this.txtG_CarrierCode.TextChanged += new System.EventHandler(this.TxtGCarrierCodeTextChanged);
            // 
            // lblG_DeliveryDoc
            // 
            this.lblG_DeliveryDoc.Location = new System.Drawing.Point(250, 24);
            this.lblG_DeliveryDoc.Name = "lblG_DeliveryDoc";
            this.lblG_DeliveryDoc.Size = new System.Drawing.Size(90, 17);
            this.lblG_DeliveryDoc.Text = "Delivery Doc:";
            // 
            // txtG_DeliveryDoc
            // 
            this.txtG_DeliveryDoc.Location = new System.Drawing.Point(345, 21);
            this.txtG_DeliveryDoc.MaxLength = 15;
            this.txtG_DeliveryDoc.Name = "txtG_DeliveryDoc";
            this.txtG_DeliveryDoc.Size = new System.Drawing.Size(160, 20);
            this.txtG_DeliveryDoc.TabIndex = 1;
            this.txtG_DeliveryDoc.TextChanged += new System.EventHandler(this.TxtGDeliveryDocTextChanged);
            // 
            // lblG_DeliveryDate
            // 
            this.lblG_DeliveryDate.Location = new System.Drawing.Point(10, 52);
            this.lblG_DeliveryDate.Name = "lblG_DeliveryDate";
            this.lblG_DeliveryDate.Size = new System.Drawing.Size(100, 17);
            this.lblG_DeliveryDate.Text = "Delivery Date:";
            // 
            // dtG_DeliveryDate
            // 
            this.dtG_DeliveryDate.Location = new System.Drawing.Point(115, 49);
            this.dtG_DeliveryDate.Name = "dtG_DeliveryDate";
            this.dtG_DeliveryDate.Size = new System.Drawing.Size(120, 20);
            this.dtG_DeliveryDate.TabIndex = 2;
            this.dtG_DeliveryDate.ValueChanged += new System.EventHandler(this.DtGDeliveryDateValueChanged);
            // 
            // lblG_DamageCode
            // 
            this.lblG_DamageCode.Location = new System.Drawing.Point(10, 82);
            this.lblG_DamageCode.Name = "lblG_DamageCode";
            this.lblG_DamageCode.Size = new System.Drawing.Size(100, 17);
            this.lblG_DamageCode.Text = "Damage Code:";
            // 
            // cmbG_DamageAreaCode
            // 
            this.cmbG_DamageAreaCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbG_DamageAreaCode.FormattingEnabled = true;
            this.cmbG_DamageAreaCode.Location = new System.Drawing.Point(115, 79);
            this.cmbG_DamageAreaCode.Name = "cmbG_DamageAreaCode";
            this.cmbG_DamageAreaCode.Size = new System.Drawing.Size(130, 21);
            this.cmbG_DamageAreaCode.TabIndex = 3;
            this.cmbG_DamageAreaCode.SelectedIndexChanged += new System.EventHandler(this.CmbGDamageAreaCodeSelectedIndexChanged);
            // 
            // cmbG_DamageTypeCode
            // 
            this.cmbG_DamageTypeCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbG_DamageTypeCode.FormattingEnabled = true;
            this.cmbG_DamageTypeCode.Location = new System.Drawing.Point(250, 79);
            this.cmbG_DamageTypeCode.Name = "cmbG_DamageTypeCode";
            this.cmbG_DamageTypeCode.Size = new System.Drawing.Size(130, 21);
            this.cmbG_DamageTypeCode.TabIndex = 4;
            this.cmbG_DamageTypeCode.SelectedIndexChanged += new System.EventHandler(this.CmbGDamageTypeCodeSelectedIndexChanged);
            // 
            // cmbG_DamageSeverityCode
            // 
            this.cmbG_DamageSeverityCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbG_DamageSeverityCode.FormattingEnabled = true;
            this.cmbG_DamageSeverityCode.Location = new System.Drawing.Point(385, 79);
            this.cmbG_DamageSeverityCode.Name = "cmbG_DamageSeverityCode";
            this.cmbG_DamageSeverityCode.Size = new System.Drawing.Size(120, 21);
            this.cmbG_DamageSeverityCode.TabIndex = 5;
            this.cmbG_DamageSeverityCode.SelectedIndexChanged += new System.EventHandler(this.CmbGDamageSeverityCodeSelectedIndexChanged);
            // 
            // btnG_AddTransport
            // 
            this.btnG_AddTransport.Enabled = false;
            this.btnG_AddTransport.Location = new System.Drawing.Point(115, 108);
            this.btnG_AddTransport.Name = "btnG_AddTransport";
            this.btnG_AddTransport.Size = new System.Drawing.Size(90, 23);
            this.btnG_AddTransport.TabIndex = 6;
            this.btnG_AddTransport.Text = "&New Code";
            this.btnG_AddTransport.UseVisualStyleBackColor = true;
            this.btnG_AddTransport.Click += new System.EventHandler(this.BtnGAddTransportClick);
            // 
            // btnG_ClearTransport
            // 
            this.btnG_ClearTransport.Location = new System.Drawing.Point(210, 108);
            this.btnG_ClearTransport.Name = "btnG_ClearTransport";
            this.btnG_ClearTransport.Size = new System.Drawing.Size(75, 23);
            this.btnG_ClearTransport.TabIndex = 7;
            this.btnG_ClearTransport.Text = "Clear";
            this.btnG_ClearTransport.UseVisualStyleBackColor = true;
            this.btnG_ClearTransport.Click += new System.EventHandler(this.BtnGClearTransportClick);
            // 
            // grdG_DamageCodes
            // 
            this.grdG_DamageCodes.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.grdG_DamageCodes.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdG_DamageCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdG_DamageCodes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdG_DamageCodes.Location = new System.Drawing.Point(10, 140);
            this.grdG_DamageCodes.Name = "grdG_DamageCodes";
            this.grdG_DamageCodes.Size = new System.Drawing.Size(505, 150);
            this.grdG_DamageCodes.TabIndex = 8;
            this.grdG_DamageCodes.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GrdGDamageCodesInitializeLayout);
            this.grdG_DamageCodes.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GrdGDamageCodesInitializeRow);
            this.grdG_DamageCodes.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GrdGDamageCodesClickCellButton);
            // 
            // gbG_ServiceCampaign
            // 
            this.gbG_ServiceCampaign.Controls.Add(this.lblG_FieldServiceActionCode);
            this.gbG_ServiceCampaign.Controls.Add(this.txtG_FieldServiceActionCode);
            this.gbG_ServiceCampaign.Controls.Add(this.btnG_NewFSACode);
            this.gbG_ServiceCampaign.Controls.Add(this.btnG_ClearFSACode);
            this.gbG_ServiceCampaign.Controls.Add(this.grdG_FieldServiceActionCodes);
            this.gbG_ServiceCampaign.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.gbG_ServiceCampaign.Location = new System.Drawing.Point(545, 152);
            this.gbG_ServiceCampaign.Name = "gbG_ServiceCampaign";
            this.gbG_ServiceCampaign.Size = new System.Drawing.Size(320, 300);
            this.gbG_ServiceCampaign.TabIndex = 16;
            this.gbG_ServiceCampaign.Text = "Service Campaign";
            // 
            // lblG_FieldServiceActionCode
            // 
            this.lblG_FieldServiceActionCode.Location = new System.Drawing.Point(10, 24);
            this.lblG_FieldServiceActionCode.Name = "lblG_FieldServiceActionCode";
            this.lblG_FieldServiceActionCode.Size = new System.Drawing.Size(80, 17);
            this.lblG_FieldServiceActionCode.Text = "Action Code:";
            // 
            // txtG_FieldServiceActionCode
            // 
            this.txtG_FieldServiceActionCode.Location = new System.Drawing.Point(95, 21);
            this.txtG_FieldServiceActionCode.MaxLength = 10;
            this.txtG_FieldServiceActionCode.Name = "txtG_FieldServiceActionCode";
            this.txtG_FieldServiceActionCode.Size = new System.Drawing.Size(120, 20);
            this.txtG_FieldServiceActionCode.TabIndex = 0;
            this.txtG_FieldServiceActionCode.TextChanged += new System.EventHandler(this.TxtGFieldServiceActionCodeTextChanged);
            // 
            // btnG_NewFSACode
            // 
            this.btnG_NewFSACode.Enabled = false;
            this.btnG_NewFSACode.Location = new System.Drawing.Point(95, 50);
            this.btnG_NewFSACode.Name = "btnG_NewFSACode";
            this.btnG_NewFSACode.Size = new System.Drawing.Size(90, 23);
            this.btnG_NewFSACode.TabIndex = 1;
            this.btnG_NewFSACode.Text = "&New Code";
            this.btnG_NewFSACode.UseVisualStyleBackColor = true;
            this.btnG_NewFSACode.Click += new System.EventHandler(this.BtnGNewFsaCodeClick);
            // 
            // btnG_ClearFSACode
            // 
            this.btnG_ClearFSACode.Location = new System.Drawing.Point(190, 50);
            this.btnG_ClearFSACode.Name = "btnG_ClearFSACode";
            this.btnG_ClearFSACode.Size = new System.Drawing.Size(75, 23);
            this.btnG_ClearFSACode.TabIndex = 2;
            this.btnG_ClearFSACode.Text = "Clear";
            this.btnG_ClearFSACode.UseVisualStyleBackColor = true;
            this.btnG_ClearFSACode.Click += new System.EventHandler(this.BtnGClearFsaCodeClick);
            // 
            // grdG_FieldServiceActionCodes
            // 
            this.grdG_FieldServiceActionCodes.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.grdG_FieldServiceActionCodes.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdG_FieldServiceActionCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdG_FieldServiceActionCodes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdG_FieldServiceActionCodes.Location = new System.Drawing.Point(10, 82);
            this.grdG_FieldServiceActionCodes.Name = "grdG_FieldServiceActionCodes";
            this.grdG_FieldServiceActionCodes.Size = new System.Drawing.Size(300, 208);
            this.grdG_FieldServiceActionCodes.TabIndex = 3;
            this.grdG_FieldServiceActionCodes.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GrdGFieldServiceActionCodesInitializeLayout);
            this.grdG_FieldServiceActionCodes.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GrdGFieldServiceActionCodesInitializeRow);
            this.grdG_FieldServiceActionCodes.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GrdGFieldServiceActionCodesClickCellButton);
            // 
            // btnG_Continue
            // 
            this.btnG_Continue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnG_Continue.Location = new System.Drawing.Point(760, 462);
            this.btnG_Continue.Name = "btnG_Continue";
            this.btnG_Continue.Size = new System.Drawing.Size(90, 23);
            this.btnG_Continue.TabIndex = 17;
            this.btnG_Continue.Text = "&Continue >";
            this.btnG_Continue.UseVisualStyleBackColor = true;
            this.btnG_Continue.Click += new System.EventHandler(this.BtnGContinueClick);
            // 
            // panCom_NonAppealComments
            // 
            this.panCom_NonAppealComments.Controls.Add(this.lblCom_ComplaintCode);
            this.panCom_NonAppealComments.Controls.Add(this.cmbCom_ComplaintCode_Top);
            this.panCom_NonAppealComments.Controls.Add(this.cmbCom_ComplaintCode_Mid);
            this.panCom_NonAppealComments.Controls.Add(this.txtCom_LookupConcernCode);
            this.panCom_NonAppealComments.Controls.Add(this.btnCom_LookupConcernCode);
            this.panCom_NonAppealComments.Controls.Add(this.cmbCom_ComplaintCode);
            this.panCom_NonAppealComments.Controls.Add(this.lblCom_ComplaintDesc);
            this.panCom_NonAppealComments.Controls.Add(this.txtCom_CompDescription);
            this.panCom_NonAppealComments.Controls.Add(this.lblCom_TechNotes);
            this.panCom_NonAppealComments.Controls.Add(this.txtCom_TechNotes);
            this.panCom_NonAppealComments.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panCom_NonAppealComments.Location = new System.Drawing.Point(3, 3);
            this.panCom_NonAppealComments.Name = "panCom_NonAppealComments";
            this.panCom_NonAppealComments.Size = new System.Drawing.Size(880, 450);
            this.panCom_NonAppealComments.TabIndex = 0;
            // 
            // lblCom_ComplaintCode
            // 
            this.lblCom_ComplaintCode.ForeColor = System.Drawing.Color.Firebrick;
            this.lblCom_ComplaintCode.Location = new System.Drawing.Point(6, 9);
            this.lblCom_ComplaintCode.Name = "lblCom_ComplaintCode";
            this.lblCom_ComplaintCode.Size = new System.Drawing.Size(110, 17);
            this.lblCom_ComplaintCode.Text = "Complaint Code:";
            // 
            // cmbCom_ComplaintCode_Top
            // 
            this.cmbCom_ComplaintCode_Top.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCom_ComplaintCode_Top.FormattingEnabled = true;
            this.cmbCom_ComplaintCode_Top.Location = new System.Drawing.Point(120, 6);
            this.cmbCom_ComplaintCode_Top.Name = "cmbCom_ComplaintCode_Top";
            this.cmbCom_ComplaintCode_Top.Size = new System.Drawing.Size(240, 21);
            this.cmbCom_ComplaintCode_Top.TabIndex = 0;
            this.cmbCom_ComplaintCode_Top.SelectedIndexChanged += new System.EventHandler(this.cmbCom_ComplaintCode_Top_SelectedIndexChanged);
            // 
            // cmbCom_ComplaintCode_Mid
            // 
            this.cmbCom_ComplaintCode_Mid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCom_ComplaintCode_Mid.FormattingEnabled = true;
            this.cmbCom_ComplaintCode_Mid.Location = new System.Drawing.Point(370, 6);
            this.cmbCom_ComplaintCode_Mid.Name = "cmbCom_ComplaintCode_Mid";
            this.cmbCom_ComplaintCode_Mid.Size = new System.Drawing.Size(240, 21);
            this.cmbCom_ComplaintCode_Mid.TabIndex = 1;
            this.cmbCom_ComplaintCode_Mid.SelectedIndexChanged += new System.EventHandler(this.cmbCom_ComplaintCode_Mid_SelectedIndexChanged);
            // 
            // txtCom_LookupConcernCode
            // 
            this.txtCom_LookupConcernCode.Location = new System.Drawing.Point(625, 6);
            this.txtCom_LookupConcernCode.Name = "txtCom_LookupConcernCode";
            this.txtCom_LookupConcernCode.Size = new System.Drawing.Size(90, 20);
            this.txtCom_LookupConcernCode.TabIndex = 2;
            this.txtCom_LookupConcernCode.Enter += new System.EventHandler(this.txtCom_LookupConcernCode_Enter);
            // 
            // btnCom_LookupConcernCode
            // 
            this.btnCom_LookupConcernCode.Location = new System.Drawing.Point(720, 5);
            this.btnCom_LookupConcernCode.Name = "btnCom_LookupConcernCode";
            this.btnCom_LookupConcernCode.Size = new System.Drawing.Size(75, 23);
            this.btnCom_LookupConcernCode.TabIndex = 3;
            this.btnCom_LookupConcernCode.Text = "&Lookup";
            this.btnCom_LookupConcernCode.UseVisualStyleBackColor = true;
            this.btnCom_LookupConcernCode.Click += new System.EventHandler(this.BtnComLookupConcernCodeClick);
            // 
            // cmbCom_ComplaintCode
            // 
            this.cmbCom_ComplaintCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCom_ComplaintCode.FormattingEnabled = true;
            this.cmbCom_ComplaintCode.Location = new System.Drawing.Point(120, 34);
            this.cmbCom_ComplaintCode.Name = "cmbCom_ComplaintCode";
            this.cmbCom_ComplaintCode.Size = new System.Drawing.Size(490, 21);
            this.cmbCom_ComplaintCode.TabIndex = 4;
            this.cmbCom_ComplaintCode.SelectedIndexChanged += new System.EventHandler(this.CmbComComplaintCodeSelectedIndexChanged);
            // 
            // lblCom_ComplaintDesc
            // 
            this.lblCom_ComplaintDesc.ForeColor = System.Drawing.Color.Firebrick;
            this.lblCom_ComplaintDesc.Location = new System.Drawing.Point(6, 67);
            this.lblCom_ComplaintDesc.Name = "lblCom_ComplaintDesc";
            this.lblCom_ComplaintDesc.Size = new System.Drawing.Size(200, 17);
            this.lblCom_ComplaintDesc.Text = "Complaint Description:";
            // 
            // txtCom_CompDescription
            // 
            this.txtCom_CompDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtCom_CompDescription.Location = new System.Drawing.Point(6, 86);
            this.txtCom_CompDescription.MaxLength = 4000;
            this.txtCom_CompDescription.Name = "txtCom_CompDescription";
            this.txtCom_CompDescription.Size = new System.Drawing.Size(865, 160);
            this.txtCom_CompDescription.TabIndex = 5;
            this.txtCom_CompDescription.Text = "";
            this.txtCom_CompDescription.TextChanged += new System.EventHandler(this.TxtComCompDescriptionTextChanged);
            // 
            // lblCom_TechNotes
            // 
            this.lblCom_TechNotes.ForeColor = System.Drawing.Color.Firebrick;
            this.lblCom_TechNotes.Location = new System.Drawing.Point(6, 255);
            this.lblCom_TechNotes.Name = "lblCom_TechNotes";
            this.lblCom_TechNotes.Size = new System.Drawing.Size(200, 17);
            this.lblCom_TechNotes.Text = "Technician Notes:";
            // 
            // txtCom_TechNotes
            // 
            this.txtCom_TechNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtCom_TechNotes.Location = new System.Drawing.Point(6, 274);
            this.txtCom_TechNotes.MaxLength = 4000;
            this.txtCom_TechNotes.Name = "txtCom_TechNotes";
            this.txtCom_TechNotes.Size = new System.Drawing.Size(865, 170);
            this.txtCom_TechNotes.TabIndex = 6;
            this.txtCom_TechNotes.Text = "";
            this.txtCom_TechNotes.TextChanged += new System.EventHandler(this.TxtComTechNotesTextChanged);
            // 
            // panCom_AppealComments
            // 
            this.panCom_AppealComments.Controls.Add(this.lblCom_AppealReason);
            this.panCom_AppealComments.Controls.Add(this.txtCom_AppealReason);
            this.panCom_AppealComments.Controls.Add(this.lblCom_AppealComments);
            this.panCom_AppealComments.Controls.Add(this.txtCom_AppealComments);
            this.panCom_AppealComments.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panCom_AppealComments.Location = new System.Drawing.Point(3, 3);
            this.panCom_AppealComments.Name = "panCom_AppealComments";
            this.panCom_AppealComments.Size = new System.Drawing.Size(880, 450);
            this.panCom_AppealComments.TabIndex = 1;
            this.panCom_AppealComments.Visible = false;
            // 
            // lblCom_AppealReason
            // 
            this.lblCom_AppealReason.Location = new System.Drawing.Point(6, 9);
            this.lblCom_AppealReason.Name = "lblCom_AppealReason";
            this.lblCom_AppealReason.Size = new System.Drawing.Size(110, 17);
            this.lblCom_AppealReason.Text = "Appeal Reason:";
            // 
            // txtCom_AppealReason
            // 
            this.txtCom_AppealReason.Location = new System.Drawing.Point(120, 6);
            this.txtCom_AppealReason.MaxLength = 10;
            this.txtCom_AppealReason.Name = "txtCom_AppealReason";
            this.txtCom_AppealReason.Size = new System.Drawing.Size(120, 20);
            this.txtCom_AppealReason.TabIndex = 0;
            this.txtCom_AppealReason.TextChanged += new System.EventHandler(this.TxtComAppealReasonTextChanged);
            // 
            // lblCom_AppealComments
            // 
            this.lblCom_AppealComments.ForeColor = System.Drawing.Color.Firebrick;
            this.lblCom_AppealComments.Location = new System.Drawing.Point(6, 39);
            this.lblCom_AppealComments.Name = "lblCom_AppealComments";
            this.lblCom_AppealComments.Size = new System.Drawing.Size(200, 17);
            this.lblCom_AppealComments.Text = "Appeal Comments:";
            // 
            // txtCom_AppealComments
            // 
            this.txtCom_AppealComments.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtCom_AppealComments.Location = new System.Drawing.Point(6, 58);
            this.txtCom_AppealComments.MaxLength = 4000;
            this.txtCom_AppealComments.Name = "txtCom_AppealComments";
            this.txtCom_AppealComments.Size = new System.Drawing.Size(865, 386);
            this.txtCom_AppealComments.TabIndex = 1;
            this.txtCom_AppealComments.Text = "";
            this.txtCom_AppealComments.TextChanged += new System.EventHandler(this.TxtComAppealCommentsTextChanged);
            // 
            // btnCom_Back
            // 
            this.btnCom_Back.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCom_Back.Location = new System.Drawing.Point(665, 462);
            this.btnCom_Back.Name = "btnCom_Back";
            this.btnCom_Back.Size = new System.Drawing.Size(90, 23);
            this.btnCom_Back.TabIndex = 2;
            this.btnCom_Back.Text = "< &Back";
            this.btnCom_Back.UseVisualStyleBackColor = true;
            this.btnCom_Back.Click += new System.EventHandler(this.BtnComBackClick);
            // 
            // btnCom_Continue
            // 
            this.btnCom_Continue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCom_Continue.Location = new System.Drawing.Point(760, 462);
            this.btnCom_Continue.Name = "btnCom_Continue";
            this.btnCom_Continue.Size = new System.Drawing.Size(90, 23);
            this.btnCom_Continue.TabIndex = 3;
            this.btnCom_Continue.Text = "&Continue >";
            this.btnCom_Continue.UseVisualStyleBackColor = true;
            this.btnCom_Continue.Click += new System.EventHandler(this.BtnComContinueClick);
            // 
            // lblLT_LaborOp
            // 
            this.lblLT_LaborOp.Location = new System.Drawing.Point(10, 13);
            this.lblLT_LaborOp.Name = "lblLT_LaborOp";
            this.lblLT_LaborOp.Size = new System.Drawing.Size(90, 17);
            this.lblLT_LaborOp.Text = "Labor Op:";
            // 
            // txtLT_LaborOp
            // 
            this.txtLT_LaborOp.Location = new System.Drawing.Point(105, 10);
            this.txtLT_LaborOp.MaxLength = 13;
            this.txtLT_LaborOp.Name = "txtLT_LaborOp";
            this.txtLT_LaborOp.Size = new System.Drawing.Size(120, 20);
            this.txtLT_LaborOp.TabIndex = 0;
            this.txtLT_LaborOp.TextChanged += new System.EventHandler(this.TxtLtLaborOpTextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(240, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 17);
            this.label1.Text = "Labor Level:";
            // 
            // cmbLT_LaborLevel
            // 
            this.cmbLT_LaborLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLT_LaborLevel.FormattingEnabled = true;
            this.cmbLT_LaborLevel.Location = new System.Drawing.Point(335, 10);
            this.cmbLT_LaborLevel.Name = "cmbLT_LaborLevel";
            this.cmbLT_LaborLevel.Size = new System.Drawing.Size(180, 21);
            this.cmbLT_LaborLevel.TabIndex = 1;
            this.cmbLT_LaborLevel.SelectedIndexChanged += new System.EventHandler(this.CmbLtLaborLevelSelectedIndexChanged);
            // 
            // lblG_LaborRate
            // 
            this.lblG_LaborRate.Location = new System.Drawing.Point(530, 13);
            this.lblG_LaborRate.Name = "lblG_LaborRate";
            this.lblG_LaborRate.Size = new System.Drawing.Size(80, 17);
            this.lblG_LaborRate.Text = "Labor Rate:";
            // 
            // txtLT_LaborRate
            // 
            this.txtLT_LaborRate.Location = new System.Drawing.Point(615, 10);
            this.txtLT_LaborRate.Name = "txtLT_LaborRate";
            this.txtLT_LaborRate.Size = new System.Drawing.Size(90, 20);
            this.txtLT_LaborRate.TabIndex = 2;
            this.txtLT_LaborRate.ValueChanged += new System.EventHandler(this.TxtLtLaborRateValueChanged);
            // 
            // lblLT_Hours
            // 
            this.lblLT_Hours.Location = new System.Drawing.Point(10, 41);
            this.lblLT_Hours.Name = "lblLT_Hours";
            this.lblLT_Hours.Size = new System.Drawing.Size(90, 17);
            this.lblLT_Hours.Text = "Hours:";
            // 
            // txtLT_Hours
            // 
            this.txtLT_Hours.Location = new System.Drawing.Point(105, 38);
            this.txtLT_Hours.Name = "txtLT_Hours";
            this.txtLT_Hours.Size = new System.Drawing.Size(70, 20);
            this.txtLT_Hours.TabIndex = 3;
            this.txtLT_Hours.ValueChanged += new System.EventHandler(this.TxtLtHoursValueChanged);
            // 
            // lblLT_LaborAmt
            // 
            this.lblLT_LaborAmt.Location = new System.Drawing.Point(240, 41);
            this.lblLT_LaborAmt.Name = "lblLT_LaborAmt";
            this.lblLT_LaborAmt.Size = new System.Drawing.Size(90, 17);
            this.lblLT_LaborAmt.Text = "Labor Amount:";
            // 
            // txtLT_LaborAmt
            // 
            this.txtLT_LaborAmt.Location = new System.Drawing.Point(335, 38);
            this.txtLT_LaborAmt.Name = "txtLT_LaborAmt";
            this.txtLT_LaborAmt.ReadOnly = true;
            this.txtLT_LaborAmt.Size = new System.Drawing.Size(100, 20);
            this.txtLT_LaborAmt.TabIndex = 4;
            this.txtLT_LaborAmt.TabStop = false;
            // 
            // lblLT_AppealCode
            // 
            this.lblLT_AppealCode.Location = new System.Drawing.Point(530, 41);
            this.lblLT_AppealCode.Name = "lblLT_AppealCode";
            this.lblLT_AppealCode.Size = new System.Drawing.Size(80, 17);
            this.lblLT_AppealCode.Text = "Appeal Code:";
            // 
            // cmbLT_AppealCode
            // 
            this.cmbLT_AppealCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLT_AppealCode.FormattingEnabled = true;
            this.cmbLT_AppealCode.Items.AddRange(new object[] {
            "Add",
            "Charge Back",
            "Change",
            "Reverse Charge Back"});
            this.cmbLT_AppealCode.Location = new System.Drawing.Point(615, 38);
            this.cmbLT_AppealCode.Name = "cmbLT_AppealCode";
            this.cmbLT_AppealCode.Size = new System.Drawing.Size(150, 21);
            this.cmbLT_AppealCode.TabIndex = 5;
            this.cmbLT_AppealCode.SelectedIndexChanged += new System.EventHandler(this.CmbLtAppealCodeSelectedIndexChanged);
            // 
            // lblLT_FleetDiscount
            // 
            this.lblLT_FleetDiscount.Location = new System.Drawing.Point(10, 69);
            this.lblLT_FleetDiscount.Name = "lblLT_FleetDiscount";
            this.lblLT_FleetDiscount.Size = new System.Drawing.Size(90, 17);
            this.lblLT_FleetDiscount.Text = "Fleet Discount %:";
            // 
            // txtLT_FleetDiscount
            // 
            this.txtLT_FleetDiscount.Location = new System.Drawing.Point(105, 66);
            this.txtLT_FleetDiscount.Name = "txtLT_FleetDiscount";
            this.txtLT_FleetDiscount.Size = new System.Drawing.Size(70, 20);
            this.txtLT_FleetDiscount.TabIndex = 6;
            this.txtLT_FleetDiscount.ValueChanged += new System.EventHandler(this.TxtLtFleetDiscountValueChanged);
            // 
            // lblLT_Techs
            // 
            this.lblLT_Techs.Location = new System.Drawing.Point(10, 97);
            this.lblLT_Techs.Name = "lblLT_Techs";
            this.lblLT_Techs.Size = new System.Drawing.Size(90, 17);
            this.lblLT_Techs.Text = "Technicians:";
            // 
            // clboLT_Techs
            // 
            this.clboLT_Techs.CheckOnClick = true;
            this.clboLT_Techs.FormattingEnabled = true;
            this.clboLT_Techs.Location = new System.Drawing.Point(105, 96);
            this.clboLT_Techs.Name = "clboLT_Techs";
            this.clboLT_Techs.Size = new System.Drawing.Size(200, 94);
            this.clboLT_Techs.TabIndex = 7;
            // 
            // gbLT_Sublet
            // 
            this.gbLT_Sublet.Controls.Add(this.lblLT_SubletInvoice);
            this.gbLT_Sublet.Controls.Add(this.txtLT_SubletInvoice);
            this.gbLT_Sublet.Controls.Add(this.lblLT_SubletAmt);
            this.gbLT_Sublet.Controls.Add(this.txtLT_SubletAmt);
            this.gbLT_Sublet.Controls.Add(this.btnLT_AddSublet);
            this.gbLT_Sublet.Controls.Add(this.btnLT_ClearSublet);
            this.gbLT_Sublet.Controls.Add(this.grdLT_Sublets);
            this.gbLT_Sublet.Controls.Add(this.panSubletWarning);
            this.gbLT_Sublet.Location = new System.Drawing.Point(320, 66);
            this.gbLT_Sublet.Name = "gbLT_Sublet";
            this.gbLT_Sublet.Size = new System.Drawing.Size(545, 190);
            this.gbLT_Sublet.TabIndex = 8;
            this.gbLT_Sublet.Text = "Sublets";
            // 
            // lblLT_SubletInvoice
            // 
            this.lblLT_SubletInvoice.Location = new System.Drawing.Point(10, 24);
            this.lblLT_SubletInvoice.Name = "lblLT_SubletInvoice";
            this.lblLT_SubletInvoice.Size = new System.Drawing.Size(60, 17);
            this.lblLT_SubletInvoice.Text = "Invoice:";
            // 
            // txtLT_SubletInvoice
            // 
            this.txtLT_SubletInvoice.Location = new System.Drawing.Point(75, 21);
            this.txtLT_SubletInvoice.MaxLength = 15;
            this.txtLT_SubletInvoice.Name = "txtLT_SubletInvoice";
            this.txtLT_SubletInvoice.Size = new System.Drawing.Size(110, 20);
            this.txtLT_SubletInvoice.TabIndex = 0;
            this.txtLT_SubletInvoice.TextChanged += new System.EventHandler(this.TxtLtSubletInvoiceTextChanged);
            // 
            // lblLT_SubletAmt
            // 
            this.lblLT_SubletAmt.Location = new System.Drawing.Point(195, 24);
            this.lblLT_SubletAmt.Name = "lblLT_SubletAmt";
            this.lblLT_SubletAmt.Size = new System.Drawing.Size(60, 17);
            this.lblLT_SubletAmt.Text = "Amount:";
            // 
            // txtLT_SubletAmt
            // 
            this.txtLT_SubletAmt.Location = new System.Drawing.Point(260, 21);
            this.txtLT_SubletAmt.Name = "txtLT_SubletAmt";
            this.txtLT_SubletAmt.Size = new System.Drawing.Size(90, 20);
            this.txtLT_SubletAmt.TabIndex = 1;
            // 
            // btnLT_AddSublet
            // 
            this.btnLT_AddSublet.Enabled = false;
            this.btnLT_AddSublet.Location = new System.Drawing.Point(360, 20);
            this.btnLT_AddSublet.Name = "btnLT_AddSublet";
            this.btnLT_AddSublet.Size = new System.Drawing.Size(85, 23);
            this.btnLT_AddSublet.TabIndex = 2;
            this.btnLT_AddSublet.Text = "&New Sublet";
            this.btnLT_AddSublet.UseVisualStyleBackColor = true;
            this.btnLT_AddSublet.Click += new System.EventHandler(this.BtnLtAddSubletClick);
            // 
            // btnLT_ClearSublet
            // 
            this.btnLT_ClearSublet.Enabled = false;
            this.btnLT_ClearSublet.Location = new System.Drawing.Point(450, 20);
            this.btnLT_ClearSublet.Name = "btnLT_ClearSublet";
            this.btnLT_ClearSublet.Size = new System.Drawing.Size(75, 23);
            this.btnLT_ClearSublet.TabIndex = 3;
            this.btnLT_ClearSublet.Text = "Clear";
            this.btnLT_ClearSublet.UseVisualStyleBackColor = true;
            this.btnLT_ClearSublet.Click += new System.EventHandler(this.BtnLtClearSubletClick);
            // 
            // grdLT_Sublets
            // 
            this.grdLT_Sublets.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdLT_Sublets.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdLT_Sublets.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdLT_Sublets.Location = new System.Drawing.Point(10, 50);
            this.grdLT_Sublets.Name = "grdLT_Sublets";
            this.grdLT_Sublets.Size = new System.Drawing.Size(525, 100);
            this.grdLT_Sublets.TabIndex = 4;
            this.grdLT_Sublets.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GrdLtSubletsInitializeLayout);
            this.grdLT_Sublets.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GrdLtSubletsInitializeRow);
            this.grdLT_Sublets.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GrdLtSubletsClickCellButton);
            // 
            // panSubletWarning
            // 
            this.panSubletWarning.Controls.Add(this.label2);
            this.panSubletWarning.Location = new System.Drawing.Point(10, 155);
            this.panSubletWarning.Name = "panSubletWarning";
            this.panSubletWarning.Size = new System.Drawing.Size(525, 26);
            this.panSubletWarning.TabIndex = 5;
            this.panSubletWarning.Visible = false;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Firebrick;
            this.label2.Location = new System.Drawing.Point(3, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(400, 17);
            this.label2.Text = "Every sublet needs an invoice number.";
            // 
            // btnLT_NewLaborOp
            // 
            this.btnLT_NewLaborOp.Enabled = false;
            this.btnLT_NewLaborOp.Location = new System.Drawing.Point(105, 200);
            this.btnLT_NewLaborOp.Name = "btnLT_NewLaborOp";
            this.btnLT_NewLaborOp.Size = new System.Drawing.Size(100, 23);
            this.btnLT_NewLaborOp.TabIndex = 9;
            this.btnLT_NewLaborOp.Text = "&New Labor Op";
            this.btnLT_NewLaborOp.UseVisualStyleBackColor = true;
            this.btnLT_NewLaborOp.Click += new System.EventHandler(this.BtnLtNewLaborOpClick);
            // 
            // btnLT_Clear
            // 
            this.btnLT_Clear.Location = new System.Drawing.Point(210, 200);
            this.btnLT_Clear.Name = "btnLT_Clear";
            this.btnLT_Clear.Size = new System.Drawing.Size(75, 23);
            this.btnLT_Clear.TabIndex = 10;
            this.btnLT_Clear.Text = "Clear";
            this.btnLT_Clear.UseVisualStyleBackColor = true;
            this.btnLT_Clear.Click += new System.EventHandler(this.BtnLtClearClick);
            // 
            // grdLaborOps
            // 
            this.grdLaborOps.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.grdLaborOps.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdLaborOps.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdLaborOps.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdLaborOps.Location = new System.Drawing.Point(10, 264);
            this.grdLaborOps.Name = "grdLaborOps";
            this.grdLaborOps.Size = new System.Drawing.Size(855, 190);
            this.grdLaborOps.TabIndex = 11;
            this.grdLaborOps.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GrdLaborOpsInitializeLayout);
            this.grdLaborOps.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GrdLaborOpsInitializeRow);
            this.grdLaborOps.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GrdLaborOpsClickCellButton);
            // 
            // btnLT_Back
            // 
            this.btnLT_Back.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnLT_Back.Location = new System.Drawing.Point(665, 462);
            this.btnLT_Back.Name = "btnLT_Back";
            this.btnLT_Back.Size = new System.Drawing.Size(90, 23);
            this.btnLT_Back.TabIndex = 12;
            this.btnLT_Back.Text = "< &Back";
            this.btnLT_Back.UseVisualStyleBackColor = true;
            this.btnLT_Back.Click += new System.EventHandler(this.BtnLtBackClick);
            // 
            // btnLT_Continue
            // 
            this.btnLT_Continue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnLT_Continue.Location = new System.Drawing.Point(760, 462);
            this.btnLT_Continue.Name = "btnLT_Continue";
            this.btnLT_Continue.Size = new System.Drawing.Size(90, 23);
            this.btnLT_Continue.TabIndex = 13;
            this.btnLT_Continue.Text = "&Continue >";
            this.btnLT_Continue.UseVisualStyleBackColor = true;
            this.btnLT_Continue.Click += new System.EventHandler(this.BtnLtContinueClick);
            // 
            // lblC_CodeType
            // 
            this.lblC_CodeType.Location = new System.Drawing.Point(10, 13);
            this.lblC_CodeType.Name = "lblC_CodeType";
            this.lblC_CodeType.Size = new System.Drawing.Size(80, 17);
            this.lblC_CodeType.Text = "Code Type:";
            // 
            // cmbC_CodeType
            // 
            this.cmbC_CodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbC_CodeType.FormattingEnabled = true;
            this.cmbC_CodeType.Items.AddRange(new object[] {
            "Other DTC",
            "Body DTC",
            "Chassis DTC",
            "Undefined DTC",
            "Powertrain KOEO DTC",
            "Powertrain KOEC DTC",
            "Powertrain KOER DTC",
            "Required Measurement or Results",
            "Batt Code",
            "Replaced Tire Dot Code",
            "Replacement Tire Dot Code"});
            this.cmbC_CodeType.Location = new System.Drawing.Point(95, 10);
            this.cmbC_CodeType.Name = "cmbC_CodeType";
            this.cmbC_CodeType.Size = new System.Drawing.Size(230, 21);
            this.cmbC_CodeType.TabIndex = 0;
            this.cmbC_CodeType.SelectedIndexChanged += new System.EventHandler(this.CmbCCodeTypeSelectedIndexChanged);
            // 
            // lblC_Code
            // 
            this.lblC_Code.Location = new System.Drawing.Point(340, 13);
            this.lblC_Code.Name = "lblC_Code";
            this.lblC_Code.Size = new System.Drawing.Size(45, 17);
            this.lblC_Code.Text = "Code:";
            // 
            // txtC_Code
            // 
            this.txtC_Code.Location = new System.Drawing.Point(390, 10);
            this.txtC_Code.MaxLength = 15;
            this.txtC_Code.Name = "txtC_Code";
            this.txtC_Code.Size = new System.Drawing.Size(140, 20);
            this.txtC_Code.TabIndex = 1;
            this.txtC_Code.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtC_Code_KeyPress);
            // 
            // btnC_NewCode
            // 
            this.btnC_NewCode.Location = new System.Drawing.Point(540, 9);
            this.btnC_NewCode.Name = "btnC_NewCode";
            this.btnC_NewCode.Size = new System.Drawing.Size(90, 23);
            this.btnC_NewCode.TabIndex = 2;
            this.btnC_NewCode.Text = "&New Code";
            this.btnC_NewCode.UseVisualStyleBackColor = true;
            this.btnC_NewCode.Click += new System.EventHandler(this.BtnCNewCodeClick);
            // 
            // btnC_ClearCode
            // 
            this.btnC_ClearCode.Location = new System.Drawing.Point(635, 9);
            this.btnC_ClearCode.Name = "btnC_ClearCode";
            this.btnC_ClearCode.Size = new System.Drawing.Size(75, 23);
            this.btnC_ClearCode.TabIndex = 3;
            this.btnC_ClearCode.Text = "Clear";
            this.btnC_ClearCode.UseVisualStyleBackColor = true;
            this.btnC_ClearCode.Click += new System.EventHandler(this.BtnCClearClick);
            // 
            // lblC_MIL
            // 
            this.lblC_MIL.Location = new System.Drawing.Point(10, 41);
            this.lblC_MIL.Name = "lblC_MIL";
            this.lblC_MIL.Size = new System.Drawing.Size(180, 17);
            this.lblC_MIL.Text = "Malfunction indicator lamp on:";
            // 
            // chkC_MIL
            // 
            this.chkC_MIL.Location = new System.Drawing.Point(195, 38);
            this.chkC_MIL.Name = "chkC_MIL";
            this.chkC_MIL.Size = new System.Drawing.Size(20, 20);
            this.chkC_MIL.TabIndex = 4;
            this.chkC_MIL.Text = "";
            this.chkC_MIL.UseVisualStyleBackColor = true;
            // 
            // grdCodes
            // 
            this.grdCodes.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.grdCodes.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdCodes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdCodes.Location = new System.Drawing.Point(10, 68);
            this.grdCodes.Name = "grdCodes";
            this.grdCodes.Size = new System.Drawing.Size(525, 386);
            this.grdCodes.TabIndex = 5;
            this.grdCodes.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GrdCodesInitializeLayout);
            this.grdCodes.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GrdCodesInitializeRow);
            this.grdCodes.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GrdCodesClickCellButton);
            // 
            // gbC_ApprovalCodes
            // 
            this.gbC_ApprovalCodes.Controls.Add(this.lblC_ApprovalCode);
            this.gbC_ApprovalCodes.Controls.Add(this.txtC_ApprovalCode);
            this.gbC_ApprovalCodes.Controls.Add(this.btnC_AddApprovalCode);
            this.gbC_ApprovalCodes.Controls.Add(this.btnC_ClearApprovalCode);
            this.gbC_ApprovalCodes.Controls.Add(this.grdC_ApprovalCodes);
            this.gbC_ApprovalCodes.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.gbC_ApprovalCodes.Location = new System.Drawing.Point(545, 62);
            this.gbC_ApprovalCodes.Name = "gbC_ApprovalCodes";
            this.gbC_ApprovalCodes.Size = new System.Drawing.Size(320, 392);
            this.gbC_ApprovalCodes.TabIndex = 6;
            this.gbC_ApprovalCodes.Text = "Approval Codes";
            // 
            // lblC_ApprovalCode
            // 
            this.lblC_ApprovalCode.Location = new System.Drawing.Point(10, 24);
            this.lblC_ApprovalCode.Name = "lblC_ApprovalCode";
            this.lblC_ApprovalCode.Size = new System.Drawing.Size(90, 17);
            this.lblC_ApprovalCode.Text = "Approval Code:";
            // 
            // txtC_ApprovalCode
            // 
            this.txtC_ApprovalCode.Location = new System.Drawing.Point(105, 21);
            this.txtC_ApprovalCode.MaxLength = 20;
            this.txtC_ApprovalCode.Name = "txtC_ApprovalCode";
            this.txtC_ApprovalCode.Size = new System.Drawing.Size(120, 20);
            this.txtC_ApprovalCode.TabIndex = 0;
            this.txtC_ApprovalCode.TextChanged += new System.EventHandler(this.TxtCApprovalCodeTextChanged);
            // 
            // btnC_AddApprovalCode
            // 
            this.btnC_AddApprovalCode.Enabled = false;
            this.btnC_AddApprovalCode.Location = new System.Drawing.Point(105, 48);
            this.btnC_AddApprovalCode.Name = "btnC_AddApprovalCode";
            this.btnC_AddApprovalCode.Size = new System.Drawing.Size(90, 23);
            this.btnC_AddApprovalCode.TabIndex = 1;
            this.btnC_AddApprovalCode.Text = "&New Code";
            this.btnC_AddApprovalCode.UseVisualStyleBackColor = true;
            this.btnC_AddApprovalCode.Click += new System.EventHandler(this.BtnCAddApprovalCodeClick);
            // 
            // btnC_ClearApprovalCode
            // 
            this.btnC_ClearApprovalCode.Location = new System.Drawing.Point(200, 48);
            this.btnC_ClearApprovalCode.Name = "btnC_ClearApprovalCode";
            this.btnC_ClearApprovalCode.Size = new System.Drawing.Size(75, 23);
            this.btnC_ClearApprovalCode.TabIndex = 2;
            this.btnC_ClearApprovalCode.Text = "Clear";
            this.btnC_ClearApprovalCode.UseVisualStyleBackColor = true;
            this.btnC_ClearApprovalCode.Click += new System.EventHandler(this.BtnCClearApprovalCodeClick);
            // 
            // grdC_ApprovalCodes
            // 
            this.grdC_ApprovalCodes.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.grdC_ApprovalCodes.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdC_ApprovalCodes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdC_ApprovalCodes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdC_ApprovalCodes.Location = new System.Drawing.Point(10, 80);
            this.grdC_ApprovalCodes.Name = "grdC_ApprovalCodes";
            this.grdC_ApprovalCodes.Size = new System.Drawing.Size(300, 302);
            this.grdC_ApprovalCodes.TabIndex = 3;
            this.grdC_ApprovalCodes.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GrdCApprovalCodesInitializeLayout);
            this.grdC_ApprovalCodes.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GrdCApprovalCodesInitializeRow);
            this.grdC_ApprovalCodes.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GrdCApprovalCodesClickCellButton);
            // 
            // btnC_Back
            // 
            this.btnC_Back.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnC_Back.Location = new System.Drawing.Point(665, 462);
            this.btnC_Back.Name = "btnC_Back";
            this.btnC_Back.Size = new System.Drawing.Size(90, 23);
            this.btnC_Back.TabIndex = 7;
            this.btnC_Back.Text = "< &Back";
            this.btnC_Back.UseVisualStyleBackColor = true;
            this.btnC_Back.Click += new System.EventHandler(this.BtnCBackClick);
            // 
            // btnC_Continue
            // 
            this.btnC_Continue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnC_Continue.Location = new System.Drawing.Point(760, 462);
            this.btnC_Continue.Name = "btnC_Continue";
            this.btnC_Continue.Size = new System.Drawing.Size(90, 23);
            this.btnC_Continue.TabIndex = 8;
            this.btnC_Continue.Text = "&Continue >";
            this.btnC_Continue.UseVisualStyleBackColor = true;
            this.btnC_Continue.Click += new System.EventHandler(this.BtnCContinueClick);
            // 
            // lblP_PartNum
            // 
            this.lblP_PartNum.Location = new System.Drawing.Point(10, 13);
            this.lblP_PartNum.Name = "lblP_PartNum";
            this.lblP_PartNum.Size = new System.Drawing.Size(90, 17);
            this.lblP_PartNum.Text = "Part Number:";
            // 
            // txtP_PartPrefix
            // 
            this.txtP_PartPrefix.Location = new System.Drawing.Point(105, 10);
            this.txtP_PartPrefix.MaxLength = 6;
            this.txtP_PartPrefix.Name = "txtP_PartPrefix";
            this.txtP_PartPrefix.Size = new System.Drawing.Size(60, 20);
            this.txtP_PartPrefix.TabIndex = 0;
            this.txtP_PartPrefix.TextChanged += new System.EventHandler(this.TxtPPartPrefixTextChanged);
            // 
            // txtP_PartBase
            // 
            this.txtP_PartBase.Location = new System.Drawing.Point(170, 10);
            this.txtP_PartBase.MaxLength = 8;
            this.txtP_PartBase.Name = "txtP_PartBase";
            this.txtP_PartBase.Size = new System.Drawing.Size(80, 20);
            this.txtP_PartBase.TabIndex = 1;
            this.txtP_PartBase.TextChanged += new System.EventHandler(this.TxtPPartBaseTextChanged);
            // 
            // txtP_PartSuffix
            // 
            this.txtP_PartSuffix.Location = new System.Drawing.Point(255, 10);
            this.txtP_PartSuffix.MaxLength = 8;
            this.txtP_PartSuffix.Name = "txtP_PartSuffix";
            this.txtP_PartSuffix.Size = new System.Drawing.Size(60, 20);
            this.txtP_PartSuffix.TabIndex = 2;
            this.txtP_PartSuffix.TextChanged += new System.EventHandler(this.TxtPPartSuffixTextChanged);
            // 
            // chkP_CausalPart
            // 
            this.chkP_CausalPart.Location = new System.Drawing.Point(335, 10);
            this.chkP_CausalPart.Name = "chkP_CausalPart";
            this.chkP_CausalPart.Size = new System.Drawing.Size(110, 20);
            this.chkP_CausalPart.TabIndex = 3;
            this.chkP_CausalPart.Text = "Causal Part";
            this.chkP_CausalPart.UseVisualStyleBackColor = true;
            // 
            // lblP_Qty
            // 
            this.lblP_Qty.Location = new System.Drawing.Point(10, 41);
            this.lblP_Qty.Name = "lblP_Qty";
            this.lblP_Qty.Size = new System.Drawing.Size(90, 17);
            this.lblP_Qty.Text = "Qty:";
            // 
            // txtP_Qty
            // 
            this.txtP_Qty.Location = new System.Drawing.Point(105, 38);
            this.txtP_Qty.Name = "txtP_Qty";
            this.txtP_Qty.Size = new System.Drawing.Size(70, 20);
            this.txtP_Qty.TabIndex = 4;
            this.txtP_Qty.ValueChanged += new System.EventHandler(this.TxtPQtyValueChanged);
            // 
            // lblP_UnitCost
            // 
            this.lblP_UnitCost.Location = new System.Drawing.Point(190, 41);
            this.lblP_UnitCost.Name = "lblP_UnitCost";
            this.lblP_UnitCost.Size = new System.Drawing.Size(75, 17);
            this.lblP_UnitCost.Text = "Unit Cost:";
            // 
            // txtP_UnitCost
            // 
            this.txtP_UnitCost.Location = new System.Drawing.Point(270, 38);
            this.txtP_UnitCost.Name = "txtP_UnitCost";
            this.txtP_UnitCost.Size = new System.Drawing.Size(90, 20);
            this.txtP_UnitCost.TabIndex = 5;
            this.txtP_UnitCost.ValueChanged += new System.EventHandler(this.TxtPUnitCostValueChanged);
            // 
            // lblP_UnitPrice
            // 
            this.lblP_UnitPrice.Location = new System.Drawing.Point(375, 41);
            this.lblP_UnitPrice.Name = "lblP_UnitPrice";
            this.lblP_UnitPrice.Size = new System.Drawing.Size(75, 17);
            this.lblP_UnitPrice.Text = "Unit Price:";
            // 
            // txtP_UnitPrice
            // 
            this.txtP_UnitPrice.Location = new System.Drawing.Point(455, 38);
            this.txtP_UnitPrice.Name = "txtP_UnitPrice";
            this.txtP_UnitPrice.Size = new System.Drawing.Size(90, 20);
            this.txtP_UnitPrice.TabIndex = 6;
            this.txtP_UnitPrice.ValueChanged += new System.EventHandler(this.TxtPUnitPriceValueChanged);
            // 
            // lblP_CoreAmt
            // 
            this.lblP_CoreAmt.Location = new System.Drawing.Point(560, 41);
            this.lblP_CoreAmt.Name = "lblP_CoreAmt";
            this.lblP_CoreAmt.Size = new System.Drawing.Size(85, 17);
            this.lblP_CoreAmt.Text = "Core Amount:";
            // 
            // txtP_CoreAmt
            // 
            this.txtP_CoreAmt.Location = new System.Drawing.Point(650, 38);
            this.txtP_CoreAmt.Name = "txtP_CoreAmt";
            this.txtP_CoreAmt.Size = new System.Drawing.Size(90, 20);
            this.txtP_CoreAmt.TabIndex = 7;
            this.txtP_CoreAmt.ValueChanged += new System.EventHandler(this.TxtPCoreAmtValueChanged);
            // 
            // lblP_ExtendedAmt
            // 
            this.lblP_ExtendedAmt.Location = new System.Drawing.Point(10, 69);
            this.lblP_ExtendedAmt.Name = "lblP_ExtendedAmt";
            this.lblP_ExtendedAmt.Size = new System.Drawing.Size(90, 17);
            this.lblP_ExtendedAmt.Text = "Extended Amt:";
            // 
            // txtP_ExtendedAmt
            // 
            this.txtP_ExtendedAmt.Location = new System.Drawing.Point(105, 66);
            this.txtP_ExtendedAmt.Name = "txtP_ExtendedAmt";
            this.txtP_ExtendedAmt.ReadOnly = true;
            this.txtP_ExtendedAmt.Size = new System.Drawing.Size(90, 20);
            this.txtP_ExtendedAmt.TabIndex = 8;
            this.txtP_ExtendedAmt.TabStop = false;
            // 
            // lblP_AppealCode
            // 
            this.lblP_AppealCode.Location = new System.Drawing.Point(210, 69);
            this.lblP_AppealCode.Name = "lblP_AppealCode";
            this.lblP_AppealCode.Size = new System.Drawing.Size(75, 17);
            this.lblP_AppealCode.Text = "Appeal Code:";
            // 
            // cmbP_AppealCode
            // 
            this.cmbP_AppealCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbP_AppealCode.FormattingEnabled = true;
            this.cmbP_AppealCode.Items.AddRange(new object[] {
            "Add",
            "Charge Back",
            "Change",
            "Reverse Charge Back"});
            this.cmbP_AppealCode.Location = new System.Drawing.Point(290, 66);
            this.cmbP_AppealCode.Name = "cmbP_AppealCode";
            this.cmbP_AppealCode.Size = new System.Drawing.Size(150, 21);
            this.cmbP_AppealCode.TabIndex = 9;
            this.cmbP_AppealCode.SelectedIndexChanged += new System.EventHandler(this.CmbPAppealCodeSelectedIndexChanged);
            // 
            // lblP_FleetDiscount
            // 
            this.lblP_FleetDiscount.Location = new System.Drawing.Point(455, 69);
            this.lblP_FleetDiscount.Name = "lblP_FleetDiscount";
            this.lblP_FleetDiscount.Size = new System.Drawing.Size(100, 17);
            this.lblP_FleetDiscount.Text = "Fleet Discount %:";
            // 
            // txtP_FleetDiscount
            // 
            this.txtP_FleetDiscount.Location = new System.Drawing.Point(560, 66);
            this.txtP_FleetDiscount.Name = "txtP_FleetDiscount";
            this.txtP_FleetDiscount.Size = new System.Drawing.Size(70, 20);
            this.txtP_FleetDiscount.TabIndex = 10;
            this.txtP_FleetDiscount.ValueChanged += new System.EventHandler(this.TxtPFleetDiscountValueChanged);
            // 
            // lblP_OldSerialNum
            // 
            this.lblP_OldSerialNum.Location = new System.Drawing.Point(10, 97);
            this.lblP_OldSerialNum.Name = "lblP_OldSerialNum";
            this.lblP_OldSerialNum.Size = new System.Drawing.Size(90, 17);
            this.lblP_OldSerialNum.Text = "Old Serial #:";
            this.lblP_OldSerialNum.Visible = false;
            // 
            // txtP_OldSerialNumber
            // 
            this.txtP_OldSerialNumber.Location = new System.Drawing.Point(105, 94);
            this.txtP_OldSerialNumber.MaxLength = 30;
            this.txtP_OldSerialNumber.Name = "txtP_OldSerialNumber";
            this.txtP_OldSerialNumber.Size = new System.Drawing.Size(150, 20);
            this.txtP_OldSerialNumber.TabIndex = 11;
            this.txtP_OldSerialNumber.Visible = false;
            // 
            // lblP_NewSerialNum
            // 
            this.lblP_NewSerialNum.Location = new System.Drawing.Point(270, 97);
            this.lblP_NewSerialNum.Name = "lblP_NewSerialNum";
            this.lblP_NewSerialNum.Size = new System.Drawing.Size(85, 17);
            this.lblP_NewSerialNum.Text = "New Serial #:";
            this.lblP_NewSerialNum.Visible = false;
            // 
            // txtP_NewSerialNumber
            // 
            this.txtP_NewSerialNumber.Location = new System.Drawing.Point(360, 94);
            this.txtP_NewSerialNumber.MaxLength = 30;
            this.txtP_NewSerialNumber.Name = "txtP_NewSerialNumber";
            this.txtP_NewSerialNumber.Size = new System.Drawing.Size(150, 20);
            this.txtP_NewSerialNumber.TabIndex = 12;
            this.txtP_NewSerialNumber.Visible = false;
            // 
            // lblP_InvoiceNum
            // 
            this.lblP_InvoiceNum.Location = new System.Drawing.Point(10, 125);
            this.lblP_InvoiceNum.Name = "lblP_InvoiceNum";
            this.lblP_InvoiceNum.Size = new System.Drawing.Size(90, 17);
            this.lblP_InvoiceNum.Text = "Invoice #:";
            this.lblP_InvoiceNum.Visible = false;
            // 
            // txtP_InvoiceNum
            // 
            this.txtP_InvoiceNum.Location = new System.Drawing.Point(105, 122);
            this.txtP_InvoiceNum.MaxLength = 10;
            this.txtP_InvoiceNum.Name = "txtP_InvoiceNum";
            this.txtP_InvoiceNum.Size = new System.Drawing.Size(100, 20);
            this.txtP_InvoiceNum.TabIndex = 13;
            this.txtP_InvoiceNum.Visible = false;
            // 
            // lblP_ConditionCode
            // 
            this.lblP_ConditionCode.Location = new System.Drawing.Point(270, 125);
            this.lblP_ConditionCode.Name = "lblP_ConditionCode";
            this.lblP_ConditionCode.Size = new System.Drawing.Size(85, 17);
            this.lblP_ConditionCode.Text = "Condition Code:";
            this.lblP_ConditionCode.Visible = false;
            // 
            // cmbP_ConditionCode
            // 
            this.cmbP_ConditionCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbP_ConditionCode.FormattingEnabled = true;
            this.cmbP_ConditionCode.Location = new System.Drawing.Point(360, 122);
            this.cmbP_ConditionCode.Name = "cmbP_ConditionCode";
            this.cmbP_ConditionCode.Size = new System.Drawing.Size(250, 21);
            this.cmbP_ConditionCode.TabIndex = 14;
            this.cmbP_ConditionCode.Visible = false;
            // 
            // btnP_Save
            // 
            this.btnP_Save.Enabled = false;
            this.btnP_Save.Location = new System.Drawing.Point(105, 152);
            this.btnP_Save.Name = "btnP_Save";
            this.btnP_Save.Size = new System.Drawing.Size(90, 23);
            this.btnP_Save.TabIndex = 15;
            this.btnP_Save.Text = "New Part";
            this.btnP_Save.UseVisualStyleBackColor = true;
            this.btnP_Save.Click += new System.EventHandler(this.BtnPSaveClick);
            // 
            // btnP_Clear
            // 
            this.btnP_Clear.Location = new System.Drawing.Point(200, 152);
            this.btnP_Clear.Name = "btnP_Clear";
            this.btnP_Clear.Size = new System.Drawing.Size(75, 23);
            this.btnP_Clear.TabIndex = 16;
            this.btnP_Clear.Text = "Clear";
            this.btnP_Clear.UseVisualStyleBackColor = true;
            this.btnP_Clear.Click += new System.EventHandler(this.BtnPClearClick);
            // 
            // grdParts
            // 
            this.grdParts.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.grdParts.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdParts.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdParts.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdParts.Location = new System.Drawing.Point(10, 186);
            this.grdParts.Name = "grdParts";
            this.grdParts.Size = new System.Drawing.Size(855, 268);
            this.grdParts.TabIndex = 17;
            this.grdParts.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GrdPartsInitializeLayout);
            this.grdParts.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GrdPartsInitializeRow);
            this.grdParts.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GrdPartsClickCellButton);
            // 
            // btnP_Back
            // 
            this.btnP_Back.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnP_Back.Location = new System.Drawing.Point(665, 462);
            this.btnP_Back.Name = "btnP_Back";
            this.btnP_Back.Size = new System.Drawing.Size(90, 23);
            this.btnP_Back.TabIndex = 18;
            this.btnP_Back.Text = "< &Back";
            this.btnP_Back.UseVisualStyleBackColor = true;
            this.btnP_Back.Click += new System.EventHandler(this.BtnPBackClick);
            // 
            // btnP_Continue
            // 
            this.btnP_Continue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnP_Continue.Location = new System.Drawing.Point(760, 462);
            this.btnP_Continue.Name = "btnP_Continue";
            this.btnP_Continue.Size = new System.Drawing.Size(90, 23);
            this.btnP_Continue.TabIndex = 19;
            this.btnP_Continue.Text = "&Continue >";
            this.btnP_Continue.UseVisualStyleBackColor = true;
            this.btnP_Continue.Click += new System.EventHandler(this.BtnPContinueClick);
            // 
            // lblM_ExpenseCode
            // 
            this.lblM_ExpenseCode.Location = new System.Drawing.Point(10, 13);
            this.lblM_ExpenseCode.Name = "lblM_ExpenseCode";
            this.lblM_ExpenseCode.Size = new System.Drawing.Size(90, 17);
            this.lblM_ExpenseCode.Text = "Expense Code:";
            // 
            // txtM_ExpenseCode
            // 
            this.txtM_ExpenseCode.Location = new System.Drawing.Point(105, 10);
            this.txtM_ExpenseCode.MaxLength = 11;
            this.txtM_ExpenseCode.Name = "txtM_ExpenseCode";
            this.txtM_ExpenseCode.Size = new System.Drawing.Size(100, 20);
            this.txtM_ExpenseCode.TabIndex = 0;
            this.txtM_ExpenseCode.TextChanged += new System.EventHandler(this.TxtMExpenseCodeTextChanged);
            // 
            // lblM_ExpenseDescription
            // 
            this.lblM_ExpenseDescription.Location = new System.Drawing.Point(220, 13);
            this.lblM_ExpenseDescription.Name = "lblM_ExpenseDescription";
            this.lblM_ExpenseDescription.Size = new System.Drawing.Size(80, 17);
            this.lblM_ExpenseDescription.Text = "Description:";
            this.lblM_ExpenseDescription.Visible = false;
            // 
            // txtM_ExpenseDescription
            // 
            this.txtM_ExpenseDescription.Location = new System.Drawing.Point(305, 10);
            this.txtM_ExpenseDescription.MaxLength = 50;
            this.txtM_ExpenseDescription.Name = "txtM_ExpenseDescription";
            this.txtM_ExpenseDescription.Size = new System.Drawing.Size(300, 20);
            this.txtM_ExpenseDescription.TabIndex = 1;
            this.txtM_ExpenseDescription.Visible = false;
            // 
            // lblM_ExpenseAmt
            // 
            this.lblM_ExpenseAmt.Location = new System.Drawing.Point(10, 41);
            this.lblM_ExpenseAmt.Name = "lblM_ExpenseAmt";
            this.lblM_ExpenseAmt.Size = new System.Drawing.Size(90, 17);
            this.lblM_ExpenseAmt.Text = "Amount:";
            this.lblM_ExpenseAmt.Visible = false;
            // 
            // txtM_ExpenseAmt
            // 
            this.txtM_ExpenseAmt.Location = new System.Drawing.Point(105, 38);
            this.txtM_ExpenseAmt.Name = "txtM_ExpenseAmt";
            this.txtM_ExpenseAmt.Size = new System.Drawing.Size(90, 20);
            this.txtM_ExpenseAmt.TabIndex = 2;
            this.txtM_ExpenseAmt.Visible = false;
            // 
            // lblM_ExpenseHours
            // 
            this.lblM_ExpenseHours.Location = new System.Drawing.Point(220, 41);
            this.lblM_ExpenseHours.Name = "lblM_ExpenseHours";
            this.lblM_ExpenseHours.Size = new System.Drawing.Size(80, 17);
            this.lblM_ExpenseHours.Text = "Hours:";
            this.lblM_ExpenseHours.Visible = false;
            // 
            // txtM_ExpenseHours
            // 
            this.txtM_ExpenseHours.Location = new System.Drawing.Point(305, 38);
            this.txtM_ExpenseHours.Name = "txtM_ExpenseHours";
            this.txtM_ExpenseHours.Size = new System.Drawing.Size(70, 20);
            this.txtM_ExpenseHours.TabIndex = 3;
            this.txtM_ExpenseHours.Visible = false;
            // 
            // lblM_Days
            // 
            this.lblM_Days.Location = new System.Drawing.Point(390, 41);
            this.lblM_Days.Name = "lblM_Days";
            this.lblM_Days.Size = new System.Drawing.Size(40, 17);
            this.lblM_Days.Text = "Days:";
            this.lblM_Days.Visible = false;
            // 
            // txtM_Days
            // 
            this.txtM_Days.Location = new System.Drawing.Point(435, 38);
            this.txtM_Days.MaxLength = 3;
            this.txtM_Days.Name = "txtM_Days";
            this.txtM_Days.Size = new System.Drawing.Size(40, 20);
            this.txtM_Days.TabIndex = 4;
            this.txtM_Days.Visible = false;
            // 
            // lblM_InvoiceNum
            // 
            this.lblM_InvoiceNum.Location = new System.Drawing.Point(10, 69);
            this.lblM_InvoiceNum.Name = "lblM_InvoiceNum";
            this.lblM_InvoiceNum.Size = new System.Drawing.Size(90, 17);
            this.lblM_InvoiceNum.Text = "Invoice #:";
            this.lblM_InvoiceNum.Visible = false;
            // 
            // txtM_InvoiceNum
            // 
            this.txtM_InvoiceNum.Location = new System.Drawing.Point(105, 66);
            this.txtM_InvoiceNum.MaxLength = 15;
            this.txtM_InvoiceNum.Name = "txtM_InvoiceNum";
            this.txtM_InvoiceNum.Size = new System.Drawing.Size(100, 20);
            this.txtM_InvoiceNum.TabIndex = 5;
            this.txtM_InvoiceNum.Visible = false;
            // 
            // lblM_AppealCode
            // 
            this.lblM_AppealCode.Location = new System.Drawing.Point(220, 69);
            this.lblM_AppealCode.Name = "lblM_AppealCode";
            this.lblM_AppealCode.Size = new System.Drawing.Size(80, 17);
            this.lblM_AppealCode.Text = "Appeal Code:";
            this.lblM_AppealCode.Visible = false;
            // 
            // cmbM_AppealCode
            // 
            this.cmbM_AppealCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbM_AppealCode.FormattingEnabled = true;
            this.cmbM_AppealCode.Items.AddRange(new object[] {
            "Add",
            "Charge Back",
            "Change",
            "Reverse Charge Back"});
            this.cmbM_AppealCode.Location = new System.Drawing.Point(305, 66);
            this.cmbM_AppealCode.Name = "cmbM_AppealCode";
            this.cmbM_AppealCode.Size = new System.Drawing.Size(150, 21);
            this.cmbM_AppealCode.TabIndex = 6;
            this.cmbM_AppealCode.Visible = false;
            this.cmbM_AppealCode.SelectedIndexChanged += new System.EventHandler(this.CmbMAppealCodeSelectedIndexChanged);
            // 
            // lblM_FleetDiscount
            // 
            this.lblM_FleetDiscount.Location = new System.Drawing.Point(470, 69);
            this.lblM_FleetDiscount.Name = "lblM_FleetDiscount";
            this.lblM_FleetDiscount.Size = new System.Drawing.Size(100, 17);
            this.lblM_FleetDiscount.Text = "Fleet Discount %:";
            this.lblM_FleetDiscount.Visible = false;
            // 
            // txtM_FleetDiscount
            // 
            this.txtM_FleetDiscount.Location = new System.Drawing.Point(575, 66);
            this.txtM_FleetDiscount.Name = "txtM_FleetDiscount";
            this.txtM_FleetDiscount.Size = new System.Drawing.Size(70, 20);
            this.txtM_FleetDiscount.TabIndex = 7;
            this.txtM_FleetDiscount.Visible = false;
            this.txtM_FleetDiscount.ValueChanged += new System.EventHandler(this.TxtMFleetDiscountValueChanged);
            // 
            // btnM_NewExpense
            // 
            this.btnM_NewExpense.Enabled = false;
            this.btnM_NewExpense.Location = new System.Drawing.Point(105, 96);
            this.btnM_NewExpense.Name = "btnM_NewExpense";
            this.btnM_NewExpense.Size = new System.Drawing.Size(90, 23);
            this.btnM_NewExpense.TabIndex = 8;
            this.btnM_NewExpense.Text = "New Expense";
            this.btnM_NewExpense.UseVisualStyleBackColor = true;
            this.btnM_NewExpense.Click += new System.EventHandler(this.BtnMNewExpenseClick);
            // 
            // btnM_ClearExpense
            // 
            this.btnM_ClearExpense.Location = new System.Drawing.Point(200, 96);
            this.btnM_ClearExpense.Name = "btnM_ClearExpense";
            this.btnM_ClearExpense.Size = new System.Drawing.Size(75, 23);
            this.btnM_ClearExpense.TabIndex = 9;
            this.btnM_ClearExpense.Text = "Clear";
            this.btnM_ClearExpense.UseVisualStyleBackColor = true;
            this.btnM_ClearExpense.Click += new System.EventHandler(this.BtnMClearExpenseClick);
            // 
            // panMiscWarning
            // 
            this.panMiscWarning.Controls.Add(this.lblWarning);
            this.panMiscWarning.Location = new System.Drawing.Point(290, 96);
            this.panMiscWarning.Name = "panMiscWarning";
            this.panMiscWarning.Size = new System.Drawing.Size(420, 24);
            this.panMiscWarning.TabIndex = 10;
            this.panMiscWarning.Visible = false;
            // 
            // lblWarning
            // 
            this.lblWarning.ForeColor = System.Drawing.Color.Firebrick;
            this.lblWarning.Location = new System.Drawing.Point(3, 4);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(400, 17);
            this.lblWarning.Text = "Every misc. expense needs an expense code.";
            // 
            // grdM_MiscExpenses
            // 
            this.grdM_MiscExpenses.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.grdM_MiscExpenses.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdM_MiscExpenses.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grdM_MiscExpenses.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdM_MiscExpenses.Location = new System.Drawing.Point(10, 130);
            this.grdM_MiscExpenses.Name = "grdM_MiscExpenses";
            this.grdM_MiscExpenses.Size = new System.Drawing.Size(855, 324);
            this.grdM_MiscExpenses.TabIndex = 11;
            this.grdM_MiscExpenses.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GrdMMiscExpensesInitializeLayout);
            this.grdM_MiscExpenses.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GrdMMiscExpensesInitializeRow);
            this.grdM_MiscExpenses.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GrdMMiscExpensesClickCellButton);
            // 
            // btnM_Back
            // 
            this.btnM_Back.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnM_Back.Location = new System.Drawing.Point(665, 462);
            this.btnM_Back.Name = "btnM_Back";
            this.btnM_Back.Size = new System.Drawing.Size(90, 23);
            this.btnM_Back.TabIndex = 12;
            this.btnM_Back.Text = "< &Back";
            this.btnM_Back.UseVisualStyleBackColor = true;
            this.btnM_Back.Click += new System.EventHandler(this.BtnMBackClick);
            // 
            // btnM_Continue
            // 
            this.btnM_Continue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnM_Continue.Location = new System.Drawing.Point(760, 462);
            this.btnM_Continue.Name = "btnM_Continue";
            this.btnM_Continue.Size = new System.Drawing.Size(90, 23);
            this.btnM_Continue.TabIndex = 13;
            this.btnM_Continue.Text = "&Continue >";
            this.btnM_Continue.UseVisualStyleBackColor = true;
            this.btnM_Continue.Click += new System.EventHandler(this.BtnMContinueClick);
            // 
            // lblNI_Table
            // 
            this.lblNI_Table.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNI_Table.Location = new System.Drawing.Point(10, 13);
            this.lblNI_Table.Name = "lblNI_Table";
            this.lblNI_Table.Size = new System.Drawing.Size(200, 17);
            this.lblNI_Table.Text = "Claim Totals";
            // 
            // lblPR_Labor
            // 
            this.lblPR_Labor.Location = new System.Drawing.Point(10, 43);
            this.lblPR_Labor.Name = "lblPR_Labor";
            this.lblPR_Labor.Size = new System.Drawing.Size(150, 17);
            this.lblPR_Labor.Text = "Labor:";
            // 
            // txtPR_Labor
            // 
            this.txtPR_Labor.Location = new System.Drawing.Point(165, 40);
            this.txtPR_Labor.Name = "txtPR_Labor";
            this.txtPR_Labor.ReadOnly = true;
            this.txtPR_Labor.Size = new System.Drawing.Size(110, 20);
            this.txtPR_Labor.TabIndex = 0;
            this.txtPR_Labor.TabStop = false;
            this.txtPR_Labor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPR_Parts
            // 
            this.lblPR_Parts.Location = new System.Drawing.Point(10, 71);
            this.lblPR_Parts.Name = "lblPR_Parts";
            this.lblPR_Parts.Size = new System.Drawing.Size(150, 17);
            this.lblPR_Parts.Text = "Parts:";
            // 
            // txtPR_Parts
            // 
            this.txtPR_Parts.Location = new System.Drawing.Point(165, 68);
            this.txtPR_Parts.Name = "txtPR_Parts";
            this.txtPR_Parts.ReadOnly = true;
            this.txtPR_Parts.Size = new System.Drawing.Size(110, 20);
            this.txtPR_Parts.TabIndex = 1;
            this.txtPR_Parts.TabStop = false;
            this.txtPR_Parts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPR_Handling
            // 
            this.lblPR_Handling.Location = new System.Drawing.Point(10, 99);
            this.lblPR_Handling.Name = "lblPR_Handling";
            this.lblPR_Handling.Size = new System.Drawing.Size(150, 17);
            this.lblPR_Handling.Text = "Misc. Expenses:";
            // 
            // txtPR_MiscExpenses
            // 
            this.txtPR_MiscExpenses.Location = new System.Drawing.Point(165, 96);
            this.txtPR_MiscExpenses.Name = "txtPR_MiscExpenses";
            this.txtPR_MiscExpenses.ReadOnly = true;
            this.txtPR_MiscExpenses.Size = new System.Drawing.Size(110, 20);
            this.txtPR_MiscExpenses.TabIndex = 2;
            this.txtPR_MiscExpenses.TabStop = false;
            this.txtPR_MiscExpenses.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPR_CustPart
            // 
            this.lblPR_CustPart.Location = new System.Drawing.Point(10, 127);
            this.lblPR_CustPart.Name = "lblPR_CustPart";
            this.lblPR_CustPart.Size = new System.Drawing.Size(150, 17);
            this.lblPR_CustPart.Text = "Customer Participation:";
            // 
            // txtPR_CustPart
            // 
            this.txtPR_CustPart.Location = new System.Drawing.Point(165, 124);
            this.txtPR_CustPart.Name = "txtPR_CustPart";
            this.txtPR_CustPart.Size = new System.Drawing.Size(110, 20);
            this.txtPR_CustPart.TabIndex = 3;
            this.txtPR_CustPart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPR_CustPart.ValueChanged += new System.EventHandler(this.TxtPrCustPartValueChanged);
            // 
            // lblPR_DealerPart
            // 
            this.lblPR_DealerPart.Location = new System.Drawing.Point(10, 155);
            this.lblPR_DealerPart.Name = "lblPR_DealerPart";
            this.lblPR_DealerPart.Size = new System.Drawing.Size(150, 17);
            this.lblPR_DealerPart.Text = "Dealer Participation:";
            // 
            // txtPR_DealerPart
            // 
            this.txtPR_DealerPart.Location = new System.Drawing.Point(165, 152);
            this.txtPR_DealerPart.Name = "txtPR_DealerPart";
            this.txtPR_DealerPart.Size = new System.Drawing.Size(110, 20);
            this.txtPR_DealerPart.TabIndex = 4;
            this.txtPR_DealerPart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPR_DealerPart.ValueChanged += new System.EventHandler(this.TxtPrDealerPartValueChanged);
            // 
            // lblPR_TransactionTotal
            // 
            this.lblPR_TransactionTotal.Location = new System.Drawing.Point(10, 183);
            this.lblPR_TransactionTotal.Name = "lblPR_TransactionTotal";
            this.lblPR_TransactionTotal.Size = new System.Drawing.Size(150, 17);
            this.lblPR_TransactionTotal.Text = "Transaction Total:";
            // 
            // txtPR_TransTotal
            // 
            this.txtPR_TransTotal.Location = new System.Drawing.Point(165, 180);
            this.txtPR_TransTotal.Name = "txtPR_TransTotal";
            this.txtPR_TransTotal.ReadOnly = true;
            this.txtPR_TransTotal.Size = new System.Drawing.Size(110, 20);
            this.txtPR_TransTotal.TabIndex = 5;
            this.txtPR_TransTotal.TabStop = false;
            this.txtPR_TransTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnPR_Back
            // 
            this.btnPR_Back.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnPR_Back.Location = new System.Drawing.Point(665, 462);
            this.btnPR_Back.Name = "btnPR_Back";
            this.btnPR_Back.Size = new System.Drawing.Size(90, 23);
            this.btnPR_Back.TabIndex = 6;
            this.btnPR_Back.Text = "< &Back";
            this.btnPR_Back.UseVisualStyleBackColor = true;
            this.btnPR_Back.Click += new System.EventHandler(this.BtnPrBackClick);
            // 
            // FrmJob
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.Controls.Add(this.tblForm);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(916, 678);
            this.Name = "FrmJob";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Edit Job";
            this.Load += new System.EventHandler(this.FrmJobLoad);
            this.Shown += new System.EventHandler(this.FrmJobShown);
            ((System.ComponentModel.ISupportInitialize)(this.grdM_MiscExpenses)).EndInit();
            this.panMiscWarning.ResumeLayout(false);
            this.panMiscWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdC_ApprovalCodes)).EndInit();
            this.gbC_ApprovalCodes.ResumeLayout(false);
            this.gbC_ApprovalCodes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLaborOps)).EndInit();
            this.panSubletWarning.ResumeLayout(false);
            this.panSubletWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLT_Sublets)).EndInit();
            this.gbLT_Sublet.ResumeLayout(false);
            this.gbLT_Sublet.PerformLayout();
            this.panCom_AppealComments.ResumeLayout(false);
            this.panCom_AppealComments.PerformLayout();
            this.panCom_NonAppealComments.ResumeLayout(false);
            this.panCom_NonAppealComments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdG_FieldServiceActionCodes)).EndInit();
            this.gbG_ServiceCampaign.ResumeLayout(false);
            this.gbG_ServiceCampaign.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdG_DamageCodes)).EndInit();
            this.gbG_Transporation.ResumeLayout(false);
            this.gbG_Transporation.PerformLayout();
            this.tpPricingRequested.ResumeLayout(false);
            this.tpPricingRequested.PerformLayout();
            this.tpMiscExpenses.ResumeLayout(false);
            this.tpMiscExpenses.PerformLayout();
            this.tpParts.ResumeLayout(false);
            this.tpParts.PerformLayout();
            this.tpCodes.ResumeLayout(false);
            this.tpCodes.PerformLayout();
            this.tpLaborTime.ResumeLayout(false);
            this.tpLaborTime.PerformLayout();
            this.tpComments.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpSharedControls.ResumeLayout(false);
            this.tabClaimEntry.ResumeLayout(false);
            this.panPreviouslySubmitted.ResumeLayout(false);
            this.panPreviouslySubmitted.PerformLayout();
            this.tblButtons.ResumeLayout(false);
            this.tblDisplay.ResumeLayout(false);
            this.tblForm.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * Provides the edit form for one repair-order job line, split across Infragistics tabs for general
 * details, comments, codes, labor, parts, miscellaneous expenses and pricing. Each child record
 * (damage codes, field service action codes and sublets) is built in a DataTable and stamped with
 * the same BAC, RO_Num, Open_Date and Line_Number keys held in the form's fields. The code and
 * sublet buttons work in two modes chosen by their caption: add a new row, or overwrite the row
 * whose index is held in the button's Tag. Loading fills lookup lists, initializes each tab and
 * recomputes which Continue and Save buttons are enabled. Showing the form locks every tab when
 * the repair row is already marked "K". Save and Remove close the form only after their work and
 * confirmations succeed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using VeltaRio.Utilities;
using GarbeTro.Common;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinTabControl;

namespace GarbeTro.EditClaims
{
    public partial class FrmJob : Form
    {
        /// <summary>
        /// Backing field for LINENUMBER. Load shows it in txtG_LineNum, and every damage code,
        /// field service action code and sublet row created here copies it into Line_Number.
        /// </summary>
        private int _lineNumber;

        #region Controls

        /// <summary>
        /// Container for the designer-created components.
        /// </summary>
        private IContainer components;
        private Button btnExit;
        private Button btnRemove;
        private Button btnSave;
        private UltraTabPageControl tpAuthorizationComments;
        private UltraTabPageControl tpPricingRequested;
        private Label lblPR_TransactionTotal;
        private TextBox txtPR_TransTotal;
        private Label lblPR_CustPart;
        private Label lblPR_Parts;
        private TextBox txtPR_Parts;
        private Label lblPR_Handling;
        private TextBox txtPR_MiscExpenses;
        private Label lblPR_Labor;
        private TextBox txtPR_Labor;
        private UltraTabPageControl tpMiscExpenses;
        private UltraTabPageControl tpParts;
        private Button btnP_Save;
        private Label lblP_OldSerialNum;
        private Label lblP_UnitPrice;
        private Label lblP_PartNum;
        private Label lblP_Qty;
        private CheckBox chkP_CausalPart;
        private UltraTabPageControl tpLaborTime;
        private UltraTabPageControl tpLabor;
        private UltraTabPageControl tpGeneral;
        private Label lblG_TransactionType;
        private ComboBox cmbG_ClaimType;
        private TextBox txtG_LineNum;
        private Label lblG_LineNumber;
        private UltraTabSharedControlsPage tpSharedControls;
        private UltraTabControl tabClaimEntry;
        private Button btnG_Continue;
        private Button btnLT_Clear;
        private Button btnLT_Continue;
        private Button btnLT_Back;
        private Button btnP_Clear;
        private Button btnP_Continue;
        private Button btnP_Back;
        private Button btnM_ClearExpense;
        private Button btnM_Continue;
        private Button btnM_Back;
        private UltraMaskedEdit txtP_UnitPrice;
        private UltraMaskedEdit txtPR_CustPart;
        private Label lblNI_Table;
        private Button btnPR_Back;
        private ComboBox cmbG_JobStatus;
        private TextBox txtP_OldSerialNumber;
        private TextBox txtP_PartSuffix;
        private TextBox txtP_PartBase;
        private TextBox txtP_PartPrefix;
        private UltraGrid grdParts;
        private ComboBox cmbLT_LaborLevel;
        private Label lblG_LaborRate;
        private TextBox txtLT_LaborOp;
        private Label lblLT_LaborOp;
        private UltraTabPageControl tpCodes;
        private UltraTabPageControl tpComments;
        private Button btnC_Continue;
        private Button btnC_Back;
        private UltraGrid grdLaborOps;
        private Panel panPreviouslySubmitted;
        private ListBox lboPreviouslySubmitted;
        private Label lblPreviouslySubmitted;
        private Label lblC_MIL;
        private CheckBox chkC_MIL;
        private UltraGrid grdCodes;
        private Button btnC_NewCode;
        private Label lblC_Code;
        private TextBox txtC_Code;
        private Label lblC_CodeType;
        private ComboBox cmbC_CodeType;
        private Button btnC_ClearCode;
        private Label lblLT_Hours;
        private UltraMaskedEdit txtLT_Hours;
        private UltraMaskedEdit txtLT_LaborAmt;
        private Label lblLT_LaborAmt;
        private Label lblLT_Techs;
        /// <summary>
        /// Internal rather than private, so other types in the assembly can read or set the
        /// technicians checked for the labor operation.
        /// </summary>
        internal CheckedListBox clboLT_Techs;
        private TextBox txtLT_SubletInvoice;
        private Label lblLT_SubletInvoice;
        private GroupBox gbLT_Sublet;
        private Button btnLT_AddSublet;
        private Button btnLT_NewLaborOp;
        private ComboBox cmbLT_AppealCode;
        private Label lblLT_AppealCode;
        private UltraMaskedEdit txtLT_FleetDiscount;
        private Label lblLT_FleetDiscount;
        private Button btnLT_ClearSublet;
        private UltraMaskedEdit txtLT_LaborRate;
        private Label label1;
        private UltraGrid grdLT_Sublets;
        private UltraMaskedEdit txtP_CoreAmt;
        private Label lblP_CoreAmt;
        private UltraMaskedEdit txtP_ExtendedAmt;
        private Label lblP_ExtendedAmt;
        private Label lblP_ConditionCode;
        private TextBox txtP_NewSerialNumber;
        private Label lblP_NewSerialNum;
        private UltraMaskedEdit txtP_FleetDiscount;
        private Label lblP_FleetDiscount;
        private TextBox txtP_InvoiceNum;
        private Label lblP_InvoiceNum;
        private UltraMaskedEdit txtP_Qty;
        private ComboBox cmbP_AppealCode;
        private Label lblP_AppealCode;
        private TextBox txtG_SubCode;
        private Label lblG_SubCode;
        /// <summary>
        /// Internal, so code elsewhere in the assembly can reach the original install date editor
        /// directly, like the other internal date editors on the General tab.
        /// </summary>
        internal UltraDateTimeEditor dtG_OrigInstallDate;
        private Label lblG_OrigInstallDate;
        private TextBox txtG_ElapsedOdometer;
        private Label lblG_ElapsedOdometer;
        private TextBox txtG_OrigRONum;
        private Label lblG_OrigJobCardNum;
        private CheckBox chkG_ManualReviewRequired;
        private CheckBox chkG_RelatedDamageInd;
        private Button btnCom_Continue;
        private Button btnCom_Back;
        private Panel panCom_AppealComments;
        private Label lblCom_AppealReason;
        private TextBox txtCom_AppealReason;
        private RichTextBox txtCom_AppealComments;
        private Label lblCom_AppealComments;
        private Panel panCom_NonAppealComments;
        private RichTextBox txtCom_CompDescription;
        private Label lblCom_ComplaintCode;
        private Label lblCom_ComplaintDesc;
        private RichTextBox txtCom_TechNotes;
        private Label lblCom_TechNotes;
        private ComboBox cmbCom_ComplaintCode;
        internal UltraDateTimeEditor dtG_CompletionDate;
        private Label lblG_CompletionDate;
        private UltraGrid grdM_MiscExpenses;
        private TextBox txtM_ExpenseCode;
        private Label lblM_ExpenseCode;
        private UltraMaskedEdit txtM_ExpenseAmt;
        private Label lblM_ExpenseAmt;
        private Label lblM_ExpenseHours;
        private UltraMaskedEdit txtM_ExpenseHours;
        private TextBox txtM_InvoiceNum;
        private Label lblM_InvoiceNum;
        private TextBox txtM_Days;
        private Label lblM_Days;
        private UltraMaskedEdit txtM_FleetDiscount;
        private Label lblM_FleetDiscount;
        private ComboBox cmbM_AppealCode;
        private Label lblM_AppealCode;
        private CheckBox chkG_HoldAtPreValidation;
        private Label lblG_CompletionEngineHours;
        private TextBox txtG_CompletionEngineHours;
        private TextBox txtG_CompletionOdometer;
        private Label lblG_CompletionOdometer;
        private TextBox txtG_PreDefinedRepairCode;
        private Label lblG_PreDefinedRepairCode;
        private UltraMaskedEdit txtG_FleetApprovedAmt;
        private Label lblG_FleetApprovedAmt;
        private UltraMaskedEdit txtPR_DealerPart;
        private Label lblPR_DealerPart;
        private GroupBox gbG_ServiceCampaign;
        private GroupBox gbG_Transporation;
        private Button btnG_ClearTransport;
        private Button btnG_AddTransport;
        private Label lblG_DamageCode;
        private UltraGrid grdG_DamageCodes;
        private Button btnG_ClearFSACode;
        private TextBox txtG_FieldServiceActionCode;
        private Button btnG_NewFSACode;
        private Label lblG_FieldServiceActionCode;
        private UltraGrid grdG_FieldServiceActionCodes;
        private GroupBox gbC_ApprovalCodes;
        private Button btnC_ClearApprovalCode;
        private TextBox txtC_ApprovalCode;
        private Button btnC_AddApprovalCode;
        private Label lblC_ApprovalCode;
        private UltraGrid grdC_ApprovalCodes;
        internal UltraDateTimeEditor dtG_DeliveryDate;
        private Label lblG_DeliveryDate;
        private Label lblG_DeliveryDoc;
        private TextBox txtG_DeliveryDoc;
        private Label lblG_CarrierCode;
        private TextBox txtG_CarrierCode;
        private Button btnM_NewExpense;
        private TextBox txtM_ExpenseDescription;
        private Label lblM_ExpenseDescription;
        private ComboBox cmbP_ConditionCode;
        private ComboBox cmbG_DamageSeverityCode;
        private ComboBox cmbG_DamageTypeCode;
        private ComboBox cmbG_DamageAreaCode;
        private ComboBox cmbCom_ComplaintCode_Top;
        private ComboBox cmbCom_ComplaintCode_Mid;
        private Panel panMiscWarning;
        private Label lblWarning;
        private UltraMaskedEdit txtP_UnitCost;
        private Label lblP_UnitCost;
        private Button btnCom_LookupConcernCode;
        private UltraMaskedEdit txtCom_LookupConcernCode;
        private UltraMaskedEdit txtLT_SubletAmt;
        private Label lblLT_SubletAmt;
        private Panel panSubletWarning;
        private Label label2;
        private TableLayoutPanel tblForm;
        private TableLayoutPanel tblButtons;
        private TableLayoutPanel tblDisplay;

        #endregion

        /// <summary>
        /// F1 is taken over for context help. The topic sent to FormManager.ShowVeltaRioHelp is the
        /// visible caption of the selected tab, so renaming a tab caption changes which help page
        /// opens.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // Marks the key as handled and returns before base.OnKeyUp, so KeyUp subscribers
                // never see F1.
                e.Handled = true;
                FormManager.ShowVeltaRioHelp(tabClaimEntry.SelectedTab.Text);
                return;
            }

            e.Handled = false;
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Readonly, so the reference is fixed for the form's lifetime.
        /// </summary>
        private readonly RepairOrderData _roData = new RepairOrderData();
        /// <summary>
        /// _ro, _bac and _openDate are the job's key values. They start empty or at
        /// DateTime.MinValue and must be set through the properties before Load. Every child row
        /// added here copies them.
        /// </summary>
        private string _ro = string.Empty;
        private string _bac = string.Empty;
        private DateTime _openDate = new DateTime();

        /// <summary>
        /// Each table starts with no columns. The add and edit handlers index columns by name, so
        /// the relevant tables must have their schema before those buttons are used, or the indexer
        /// throws.
        /// </summary>
        private DataTable _repairTable = new DataTable();
        private DataTable _laborTable = new DataTable();
        private DataTable _techTable = new DataTable();
        private DataTable _subletTable = new DataTable();
        /// <summary>
        /// Sublets entered on the Labor tab are written here rather than to _subletTable.
        /// </summary>
        private DataTable _tempSubletTable = new DataTable();
        private DataTable _codesTable = new DataTable();
        private DataTable _partsTable = new DataTable();
        private DataTable _splitTable = new DataTable();
        private DataTable _fieldServiceCodesTable = new DataTable();
        private DataTable _miscExpensesTable = new DataTable();
        private DataTable _approvalCodesTable = new DataTable();
        private DataTable _damageCodesTable = new DataTable();
        private DataTable _transportTable = new DataTable();

        #region Public Properties

        public FrmJob()
        {
            InitializeComponent();
        }

        internal string Ro
        {
            get { return _ro; }
            set { _ro = value; }
        }

        internal string Bac
        {
            get { return _bac; }
            set { _bac = value; }
        }

        internal DateTime OpenDate
        {
            get { return _openDate; }
            set { _openDate = value; }
        }

        /// <summary>
        /// Upper-case property over _lineNumber. Set it before the form loads, because FrmJobLoad
        /// copies it into the line number text box once.
        /// </summary>
        internal int LINENUMBER
        {
            get { return _lineNumber; }
            set { _lineNumber = value; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs the setup in a fixed order. The tab and line number are set first, then the combo
        /// lists are filled, then each tab is initialized. Only after that are the Continue and
        /// Save states evaluated.
        /// </summary>
        private void FrmJobLoad(object sender, EventArgs e)
        {
            SetContextMenus();

            FormManager.CenterForm(this);

            // Always opens on the first tab, whatever was selected in the designer.
            tabClaimEntry.SelectedTab = tabClaimEntry.Tabs[0];
            txtG_LineNum.Text = LINENUMBER.ToString();

            Fill_JobStatus();
            Fill_LaborRate();
            Fill_DamageCodes();
            Fill_ConditionCodes();
            Fill_Complaint();

            Initialize_General();
            Initialize_Labor();
            Initialize_Codes();
            Initialize_MiscExpenses();
            Initialize_Parts();
            CanContinueGeneral();
            CanContinueComments();

            //Let continues reflect validity.
            ExpensesValid();
            SubletsValid();

            // CanSave runs last so it sees the state left by all the checks above.
            CanSave();
        }

        /// <summary>
        /// Load has already set the cursor back to default. CanSave is evaluated again now that the
        /// form is visible.
        /// </summary>
        private void FrmJobShown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
            CanSave();

            //Lock down if already submitted.
            if (_repairTable.Rows[0]["Repair_Download_Status"].ToString().Trim() == "K")
            {
                // Tabs are looked up by key. Keys are case-sensitive, which is why the keys differ
                // in case, such as "parts", "misc" and "pricing".
                tabClaimEntry.Tabs["General"].Enabled = false;
                tabClaimEntry.Tabs["Comments"].Enabled = false;
                tabClaimEntry.Tabs["Codes"].Enabled = false;
                tabClaimEntry.Tabs["Labor"].Enabled = false;
                tabClaimEntry.Tabs["parts"].Enabled = false;
                tabClaimEntry.Tabs["misc"].Enabled = false;
                tabClaimEntry.Tabs["pricing"].Enabled = false;
                // With every tab disabled, Save and Remove are also disabled, so a locked job can
                // only be viewed and exited.
                btnSave.Enabled = false;
                btnRemove.Enabled = false;
            }

            // Totals are calculated whether or not the job is locked, so the pricing figures stay
            // correct for viewing.
            CalcTotals();
        }

        /// <summary>
        /// Only OK closes the form. Cancel keeps it open with unsaved edits intact, and nothing is
        /// saved on exit.
        /// </summary>
        private void BtnExitClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to exit without saving your changes?", "EXIT",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Close();
            }
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            // A failed save has been reported already; the form stays open with the edits.
            if (!SaveData())
                return;
            // Unlike the lock check in FrmJobShown, this status is not trimmed, so only an exact
            // "R" selects the ready-to-send message.
            if (_repairTable.Rows[0]["Repair_Download_Status"].ToString() == "R")
            {
                FormManager.ShowMessageDialog("Saved Sucessfully",
                                              false, true, "The job has been successfully saved and is ready to send.", this);
            }
            else
            {
                FormManager.ShowMessageDialog("Saved Sucessfully",
                                              false, true, "The job has been successfully saved.", this);
            }
            // The form closes after either message, so a successful save ends the edit session.
            Close();
        }

        /// <summary>
        /// Deleting always asks for confirmation. When ModComm.PasswordRequired reports that a
        /// delete password is needed, the password dialog must return Yes before the confirmation
        /// is shown.
        /// </summary>
        private void BtnRemoveClick(object sender, EventArgs e)
        {
            if (ModComm.PasswordRequired(CacheManager.PasswordType.DeletePassword))
            {
                var frmPassword = new FrmPass
                    {
                        PasswordType = CacheManager.PasswordType.DeletePassword
                    };

                // Any result other than Yes, including closing the password dialog, is reported as
                // an incorrect password and the job is kept.
                if (frmPassword.ShowDialog(this) == DialogResult.Yes)
                {
                    if (MessageBox.Show("Are you sure you want to delete this job?", "DELETE",
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // The form closes only after RemoveRepair returns, and only on OK. Cancel
                        // at the confirmation leaves the form open.
                        RemoveRepair();
                        Close();
                    }
                }
                else
                {
                    FormManager.ShowMessageDialog("Password Incorrect",
                                                  false, false, "Password Incorrect.  Delete could not be completed.", this);
                }
            }
            else
            {
                if (MessageBox.Show("Are you sure you want to delete this job?", "DELETE",
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    RemoveRepair();
                    Close();
                }
            }
        }

        #endregion Event Handlers

        #region General

        #region Event Handlers

        /// <summary>
        /// The caption selects the mode. "&amp;New Code" appends a damage code row. "Save Code"
        /// with a non-empty Tag overwrites the row whose index is in Tag. "Save Code" with an empty
        /// Tag changes nothing and only refreshes the grid.
        /// </summary>
        private void BtnGAddTransportClick(object sender, EventArgs e)
        {
            if (btnG_AddTransport.Text == "&New Code")
            {
                DataRow newRow = _damageCodesTable.NewRow();

                newRow["BAC"] = Bac;
                newRow["RO_Num"] = Ro;
                newRow["Open_Date"] = OpenDate;
                newRow["Line_Number"] = LINENUMBER;

                // The damage code is the first 2 characters of the area item, then 2 of the type
                // item, then 1 of the severity item. For example, items "AB …", "CD …" and "E …"
                // give "ABCDE". All three combos need a selection, and each item text must be at
                // least that long, or the call throws.
                var damageCode = new StringBuilder();
                damageCode.Append(cmbG_DamageAreaCode.SelectedItem.ToString().Substring(0, 2));
                damageCode.Append(cmbG_DamageTypeCode.SelectedItem.ToString().Substring(0, 2));
                damageCode.Append(cmbG_DamageSeverityCode.SelectedItem.ToString().Substring(0, 1));

                newRow["Damage_Code"] = damageCode.ToString();

                _damageCodesTable.Rows.Add(newRow);

                // Clearing Tag means the next "Save Code" click cannot overwrite a row until a row
                // index is stored again.
                btnG_AddTransport.Tag = "";

                cmbG_DamageAreaCode.SelectedIndex = -1;
                cmbG_DamageTypeCode.SelectedIndex = -1;
                cmbG_DamageSeverityCode.SelectedIndex = -1;

                // The caption returns to add mode after either branch, so the button ends every
                // successful add or edit ready to add a new code.
                btnG_AddTransport.Text = "&New Code";
            }
            else if (btnG_AddTransport.Text == "Save Code" && btnG_AddTransport.Tag.ToString() != "")
            {
                int i;
                // A Tag that is not a number falls back to row 0, so the first damage code is the
                // one overwritten.
                if (!int.TryParse(btnG_AddTransport.Tag.ToString(), out i))
                    i = 0;

                var damageCode = new StringBuilder();
                damageCode.Append(cmbG_DamageAreaCode.SelectedItem.ToString().Substring(0, 2));
                damageCode.Append(cmbG_DamageTypeCode.SelectedItem.ToString().Substring(0, 2));
                damageCode.Append(cmbG_DamageSeverityCode.SelectedItem.ToString().Substring(0, 1));

                _damageCodesTable.Rows[i]["Damage_Code"] = damageCode.ToString();

                btnG_AddTransport.Tag = "";

                cmbG_DamageAreaCode.SelectedIndex = -1;
                cmbG_DamageTypeCode.SelectedIndex = -1;
                cmbG_DamageSeverityCode.SelectedIndex = -1;

                btnG_AddTransport.Text = "&New Code";
            }

            // Rebuilds the damage code grid from _damageCodesTable after any add or edit.
            RefreshDamageCodes();
        }

        /// <summary>
        /// Resets only the three combos. Tag and caption are untouched, so an edit in progress
        /// stays in "Save Code" mode.
        /// </summary>
        private void BtnGClearTransportClick(object sender, EventArgs e)
        {
            cmbG_DamageAreaCode.SelectedIndex = -1;
            cmbG_DamageTypeCode.SelectedIndex = -1;
            cmbG_DamageSeverityCode.SelectedIndex = -1;
        }

        /// <summary>
        /// Clears the text only. The button's mode and Tag are left as they are.
        /// </summary>
        private void BtnGClearFsaCodeClick(object sender, EventArgs e)
        {
            txtG_FieldServiceActionCode.Text = string.Empty;
        }

        /// <summary>
        /// Same caption and Tag protocol as the damage code button, applied to
        /// _fieldServiceCodesTable.
        /// </summary>
        private void BtnGNewFsaCodeClick(object sender, EventArgs e)
        {
            if (btnG_NewFSACode.Text == "&New Code")
            {
                DataRow newRow = _fieldServiceCodesTable.NewRow();

                newRow["BAC"] = Bac;
                newRow["RO_Num"] = Ro;
                newRow["Open_Date"] = OpenDate;
                newRow["Line_Number"] = LINENUMBER;
                // The text box value is stored as typed, with no trimming or emptiness check, so
                // an empty action code can be added.
                newRow["Action_Code"] = txtG_FieldServiceActionCode.Text;

                _fieldServiceCodesTable.Rows.Add(newRow);

                btnG_NewFSACode.Tag = "";

                txtG_FieldServiceActionCode.Text = "";

                btnG_NewFSACode.Text = "&New Code";
            }
            else if (btnG_NewFSACode.Text == "Save Code" && btnG_NewFSACode.Tag.ToString() != "")
            {
                int i;
                // A non-numeric Tag falls back to row 0.
                if (!int.TryParse(btnG_NewFSACode.Tag.ToString(), out i))
                    i = 0;

                _fieldServiceCodesTable.Rows[i]["Action_Code"] = txtG_FieldServiceActionCode.Text;

                btnG_NewFSACode.Tag = "";

                txtG_FieldServiceActionCode.Text = "";

                btnG_NewFSACode.Text = "&New Code";
            }

            // Rebuilds the field service action code grid after any change.
            RefreshFieldActionCodes();
        }

        #endregion Event Handlers

        #endregion General

        #region Comments

        #region Event Handlers

        /// <summary>
        /// Fills the three-level complaint selection from one typed concern code. The code is
        /// uppercased, GetParentCode is applied once for its parent and again for the top-level
        /// parent, and each level's combo is selected by prefix match.
        /// </summary>
        private void BtnComLookupConcernCodeClick(object sender, EventArgs e)
        {
            // Uppercasing does not change whether the text is empty, so this is a plain check for
            // non-empty input.
            if (txtCom_LookupConcernCode.Text.ToUpper() != "")
            {
                string parentCode = GetParentCode(txtCom_LookupConcernCode.Text.ToUpper());
                // The top-level code is derived from the parent. If the concern code has no
                // parent, GetParentCode is called with an empty string.
                string topParentCode = GetParentCode(parentCode);

                if (topParentCode != string.Empty)
                    cmbCom_ComplaintCode_Top.SelectedIndex = cmbCom_ComplaintCode_Top.FindString(topParentCode.Replace("^", ""));
                else
                    cmbCom_ComplaintCode_Top.SelectedIndex = -1;

                if (parentCode != string.Empty)
                    cmbCom_ComplaintCode_Mid.SelectedIndex = cmbCom_ComplaintCode_Mid.FindString(parentCode.Replace("^", ""));
                else
                    cmbCom_ComplaintCode_Mid.SelectedIndex = -1;

                // The leaf combo is matched on the typed code itself, so a code with no matching
                // item leaves the leaf unselected while the upper levels may still be set.
                cmbCom_ComplaintCode.SelectedIndex = cmbCom_ComplaintCode.FindString(txtCom_LookupConcernCode.Text.ToUpper());
            }
            else
            {
                // Empty input clears all three levels.
                cmbCom_ComplaintCode.SelectedIndex = -1;
                cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            }

            // The lookup box is emptied after every click, whether or not a match was found.
            txtCom_LookupConcernCode.Text = string.Empty;
        }

        #endregion Event Handlers

        #endregion Comments

        #region Labor
        #region Event Handlers

        /// <summary>
        /// Uses the same caption and Tag protocol as the code buttons, for sublet rows in
        /// _tempSubletTable. Each sublet is tied to a labor operation through Labor_Auto_ID.
        /// </summary>
        private void BtnLtAddSubletClick(object sender, EventArgs e)
        {
            if (btnLT_AddSublet.Text == "&New Sublet")
            {
                DataRow newRow = _tempSubletTable.NewRow();

                newRow["BAC"] = Bac;
                newRow["RO_Num"] = Ro;
                newRow["Open_Date"] = OpenDate;
                newRow["Line_Number"] = LINENUMBER;
                // While the labor op button is in add mode, the sublet takes the current labor row
                // count as its Labor_Auto_ID. For example, with 3 labor rows it gets 3, matching a
                // labor operation that has not been added yet.
                if (btnLT_NewLaborOp.Text == "&New Labor Op")
                {
                    newRow["Labor_Auto_ID"] = _laborTable.Rows.Count;
                }
                else
                {
                    // When editing a labor op, its Tag holds the row index and that row's
                    // Labor_Auto_ID is copied. If Tag is empty, Labor_Auto_ID is left unset on the
                    // new row.
                    if (btnLT_NewLaborOp.Tag.ToString() != "")
                    {
                        int i;
                        if (!int.TryParse(btnLT_NewLaborOp.Tag.ToString(), out i))
                            i = 0;
                        newRow["Labor_Auto_ID"] = _laborTable.Rows[i]["Labor_Auto_ID"].ToString();
                    }
                }

                newRow["Invoice_Num"] = txtLT_SubletInvoice.Text;
                // The '$' is replaced by a space rather than removed. The stored value is not
                // trimmed, so "$125.00" is written as " 125.00". A blank amount is stored as 0
                // rather than left empty.
                if (txtLT_SubletAmt.Text.Replace('$', ' ').Trim() != "")
                    newRow["Sublet_Amt"] = txtLT_SubletAmt.Text.Replace('$', ' ');
                else
                    newRow["Sublet_Amt"] = 0;

                _tempSubletTable.Rows.Add(newRow);

                // Clearing Tag means the next "Save Sublet" click cannot overwrite a row until a
                // row index is stored again.
                btnLT_AddSublet.Tag = "";

                txtLT_SubletInvoice.Text = "";
                txtLT_SubletAmt.Text = "";

                btnLT_AddSublet.Text = "&New Sublet";
            }
            else if (btnLT_AddSublet.Text == "Save Sublet" && btnLT_AddSublet.Tag.ToString() != "")
            {
                int i;
                // A non-numeric Tag falls back to row 0. The Labor_Auto_ID of an edited sublet is
                // not changed.
                if (!int.TryParse(btnLT_AddSublet.Tag.ToString(), out i))
                    i = 0;

                _tempSubletTable.Rows[i]["Invoice_Num"] = txtLT_SubletInvoice.Text;
                if (txtLT_SubletAmt.Text.Replace('$', ' ').Trim() != "")
                    _tempSubletTable.Rows[i]["Sublet_Amt"] = txtLT_SubletAmt.Text.Replace('$', ' ');
                else
                    _tempSubletTable.Rows[i]["Sublet_Amt"] = 0;

                btnLT_AddSublet.Tag = "";

                txtLT_SubletInvoice.Text = "";
                txtLT_SubletAmt.Text = "";

                btnLT_AddSublet.Text = "&New Sublet";
            }

            // Refreshes the sublet grid, then recalculates the labor amount so it reflects the
            // changed sublet amounts.
            RefreshSublets();
            Calculate_Labor_Amt();
        }

        #endregion
        #endregion Labor
    }
}

/*
 * Builds the job editor's in-memory tables, fills its lookup lists, writes the edited job back to
 * the database and sets up the tabs for claim types 61 and 71. The Create_ methods get each table
 * from _roData, and the Enable_ and Update_ methods read those tables afterwards, so the tables
 * must be created first. Enable_61_Fields and Enable_71_Fields copy row 0 of _repairTable and the
 * first split row into the controls. They also empty the transport, damage-code and field-service
 * tables, which the Update_ methods later write. Each Update_ method runs on the caller's
 * connection and transaction, so a failure anywhere lets the caller roll back the whole save. All
 * except Update_Repair first delete the job's rows and then insert one row per table row, going
 * through ExecuteJobCommand, which adds the job key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using GarbeTro.Common;

namespace GarbeTro.EditClaims
{
    public partial class FrmJob : Form
    {
        #region Table Columns

        /// <summary>
        /// The repair row, as RepairOrderData builds it. The two dates default to 12/31/1977, the
        /// form's "no date", so the blank row Initialize_General adds for a job with no saved line
        /// survives the direct casts of the Enable_ methods.
        /// </summary>
        private void Create_Repair_Columns()
        {
            // Each call assigns a new table from _roData, so rows held by the previous
            // _repairTable are dropped. Update_Repair also casts both date columns straight to
            // DateTime, so a DBNull there would throw during a save.
            _repairTable = _roData.CreateRepairDT();
            // DefaultValue only affects rows made by NewRow after this point, so this must run
            // before any blank row is added.
            _repairTable.Columns["Install_Date"].DefaultValue = new DateTime(1977, 12, 31);
            _repairTable.Columns["Completion_Date"].DefaultValue = new DateTime(1977, 12, 31);
        }

        private void Create_Splits_Columns()
        {
            // The Enable_ methods read DealerParticipation and Customer_Participation from row 0
            // of this table only when it has rows; with no rows they show 0.
            _splitTable = _roData.CreateSplitsDT();
        }

        private void Create_FieldServiceCodes_Columns()
        {
            // Holds one Action_Code per row. Update_ServiceCampaign writes each row as a
            // VarChar(10) insert, and both Enable_ methods empty the table.
            _fieldServiceCodesTable = _roData.CreateFieldServiceCodesDT();
        }

        private void Create_Transporation_Columns()
        {
            // Update_Transport casts Delivery_Date straight to DateTime, so every row added here
            // needs a date value, not DBNull.
            _transportTable = _roData.CreateTransportationDT();
        }

        private void Create_DamageCode_Columns()
        {
            // Each row's Damage_Code is sent by Update_Transport as a VarChar(5) parameter, one
            // insert per row.
            _damageCodesTable = _roData.CreateDamageCodesDT();
        }

        /// <summary>
        /// The labor ops and the techs and sublets keyed to them by Labor_Auto_ID. The temporary
        /// sublet table is built the same way as the sublet table, because rows are copied
        /// between the two through ItemArray.
        /// </summary>
        private void Create_Labor_Columns()
        {
            // Update_LaborTime casts Labor_Auto_ID to int and Time, Labor_Rate, Labor_Amt and
            // Fleet_Discount to decimal. Every labor row must therefore carry values in those
            // columns, and every tech and sublet row needs a Labor_Auto_ID.
            _laborTable = _roData.CreateLaborDT();
            _techTable = _roData.CreateTechDT();
            _subletTable = _roData.CreateSubletDT();
            _tempSubletTable = _roData.CreateSubletDT();
        }

        private void Create_Codes_Columns()
        {
            // Update_Codes stores each row's position as CODE_ID, so the row order here is the
            // order the codes are saved with.
            _codesTable = _roData.CreateDiagnosticCodesDT();
        }

        private void Create_ApprovalCodes_Columns()
        {
            // As with the diagnostic codes, the row index becomes the stored CODE_ID for each
            // approval code.
            _approvalCodesTable = _roData.CreateApprovalCodesDT();
        }

        private void Create_Parts_Columns()
        {
            _partsTable = _roData.CreatePartsDT();
        }

        private void Create_Misc_Columns()
        {
            _miscExpensesTable = _roData.CreateMiscExpensesDT();
        }

        #endregion

        #region Lookups

        /// <summary>
        /// Binds the status combo to the cached job statuses, so SelectedValue is the one-letter
        /// status ("R", "K", ...) and the text its display name.
        /// </summary>
        private void Fill_JobStatus()
        {
            // Display and value members are set before DataSource, so the combo binds once with
            // the right members instead of binding with defaults and then rebinding.
            cmbG_JobStatus.DisplayMember = "display";
            cmbG_JobStatus.ValueMember = "value";
            cmbG_JobStatus.DataSource = CacheManager.JOBSTATUS;
        }

        /// <summary>
        /// Binds the labor level combo to the dealer's labor rates read from the DMS: desc is
        /// what the combo shows (its first letter is stored as the level) and WCSR the rate that
        /// picking it copies into the rate box. Nothing is picked at first.
        /// </summary>
        private void Fill_LaborRate()
        {
            // worker.LaborRates is read right after GetLaborRates returns, so the rates must be
            // loaded by the time that call comes back.
            var worker = new Worker();
            worker.GetLaborRates();

            cmbLT_LaborLevel.DisplayMember = "desc";
            // Both members are desc, so SelectedValue is the description text itself, not the
            // rate.
            cmbLT_LaborLevel.ValueMember = "desc";
            cmbLT_LaborLevel.DataSource = worker.LaborRates;
            // Binding a DataSource selects the first row, so the index is reset afterwards to
            // leave the combo empty until the user picks a level.
            cmbLT_LaborLevel.SelectedIndex = -1;
        }

        /// <summary>
        /// Fills the three damage combos from the cached damage codes by their type (AREA, TYPE,
        /// SEVERITY). Items read "code - description", so the fixed-width prefixes that
        /// BtnGAddTransportClick cuts are the codes.
        /// </summary>
        private void Fill_DamageCodes()
        {
            // The three lists are cleared first, so calling this again rebuilds them rather than
            // appending duplicates.
            cmbG_DamageAreaCode.Items.Clear();
            cmbG_DamageTypeCode.Items.Clear();
            cmbG_DamageSeverityCode.Items.Clear();
            foreach (DataRow dr in CacheManager.DAMAGECODES.Rows)
            {
                // Both parts are trimmed, so code "01" with description "Desc " gives the item "01
                // - Desc".
                string item = dr["DamageCode"].ToString().Trim() + " - " + dr["DamageCodeDesc"].ToString().Trim();
                // The type is trimmed and upper-cased before matching, so "Area" and "area " both
                // land in the area combo. A row of any other type is skipped.
                switch (dr["DamageCodeType"].ToString().Trim().ToUpper())
                {
                    case "AREA":
                        cmbG_DamageAreaCode.Items.Add(item);
                        break;
                    case "TYPE":
                        cmbG_DamageTypeCode.Items.Add(item);
                        break;
                    case "SEVERITY":
                        cmbG_DamageSeverityCode.Items.Add(item);
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the part condition combo from the cached condition codes, as "code - description".
        /// </summary>
        private void Fill_ConditionCodes()
        {
            // Clearing first keeps a second call from duplicating the items.
            cmbP_ConditionCode.Items.Clear();
            foreach (DataRow dr in CacheManager.CONDITIONCODES.Rows)
            {
                // Code and description are both trimmed before they are joined with " - ".
                cmbP_ConditionCode.Items.Add(dr["ConditionCode"].ToString().Trim() + " - " + dr["ConditionCodeDesc"].ToString().Trim());
            }
        }

        /// <summary>
        /// Fills the top complaint combo from the cached top-level concern codes. The '^' is left
        /// out and the text before the dash is the code, as the top combo's handler expects when it
        /// asks for the children.
        /// </summary>
        private void Fill_Complaint()
        {
            // Cleared first, so a refill replaces the items rather than adding to them.
            cmbCom_ComplaintCode_Top.Items.Clear();
            foreach (DataRow dr in CacheManager.COMPLAINTCODESTOP.Rows)
            {
                // Only '^' is removed and nothing is trimmed, so "^AB" with "Desc" becomes "AB -
                // Desc". The Enable_ methods search this combo with the parent code, also stripped
                // of '^', and FindString matches on that prefix.
                cmbCom_ComplaintCode_Top.Items.Add(dr["ConcernCode"].ToString().Replace("^", "") + " - " + dr["ConcernCodeDesc"]);
            }
        }

        /// <summary>
        /// Binds the tech list to the dealer's technicians (ID is the DMS tech id that the labor
        /// techs store as TechID_DMS).
        /// </summary>
        private void Fill_TechNum()
        {
            // Any failure, from the query or the binding, goes to ModComm.HandleException, and the
            // list keeps whatever it was bound to before.
            try
            {
                // The BAC goes as VarChar(15) and the employee type as a single character "T".
                // Both are passed as parameters and not pasted into the SQL text.
                SqlParameter[] prms = {
                    MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac),
                    MSSQLDbHelper.CreateSqlParameter("@EMPTYPE", SqlDbType.VarChar, 1, "T") };
                // The procedure's own parameter names are mapped to the local ones inside the
                // EXECUTE text, so the local names only need to match the SqlParameter names.
                DataTable techs = MSSQLDbHelper.ExecuteDataTable("EXECUTE Select_Advisor_Tech_Info @BAC_CODE = @BAC, @EMP_TYPE = @EMPTYPE", prms);
                // The members are set before DataSource, so the list binds once, showing EmpName
                // and using ID as each item's value.
                clboLT_Techs.DisplayMember = "EmpName";
                clboLT_Techs.ValueMember = "ID";
                clboLT_Techs.DataSource = techs;
            }
            catch (Exception exc)
            {
                ModComm.HandleException(exc, "Fill_TechNum");
            }
        }

        #endregion

        #region Updates

        /// <summary>
        /// Writes row 0 of _repairTable, as Save_RO_Jobs_Data left it, to the job through
        /// Update_Job, on the save transaction.
        /// </summary>
        private void Update_Repair(ref SqlConnection conn, ref SqlTransaction trans)
        {
            // Rows[0] throws if _repairTable is empty, so a row must exist before a save reaches
            // this point.
            DataRow dr = _repairTable.Rows[0];
            // The command joins the caller's transaction. It adds the same four key parameters
            // that ExecuteJobCommand adds, then one parameter per job column.
            SqlCommand command = new SqlCommand(
                "EXECUTE Update_Job @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @CLAIM_TYPE = @CLAIMTYPE, @SUB_CODE = @SUBCODE, @COMPLAINT_CODE = @COMPLAINTCODE, @COMPLAINT_DESC = @COMPLAINTDESC, @TECH_NOTES = @TECHNOTES, @ENGINE_LIGHT = @EngineLightInd, @RELATED_DAMAGE = @RELATEDDAMAGEIND, @MANUAL_REVIEW = @MANUALREVIEWIND, @ORIGINAL_RO = @ORIGINALRONUM, @INSTALL_DATE = @INSTALLDATE, @ELAPSED_ODOMETER = @ELAPSEDODOMETER, @APPEAL_REASON = @APPEALREASONCODE, @APPEAL_COMMENTS = @APPEALCOMMENTS, @LABOR_TOTAL = @LABORTOTAL, @PRE_DEFINED_REPAIR_CODE = @PREDEFINEDREPAIRCODE, @HOLD_AT_PRE_VALIDATION = @HOLDATPREVALIDATION, @COMPLETION_DATE = @COMPLETIONDATE, @COMPLETION_ODOMETER = @COMPLETIONODOMETER, @COMPLETION_ENGINE_HOURS = @COMPLETIONENGINEHOURS, @FLEET_APPROVED_AMT = @FLEETAPPROVEDAMT, @LINE_TOTAL = @LINETOTAL, @LINE_STATUS = @LineStatus", conn, trans);
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
            // For text columns, ToString turns DBNull into an empty string, so a null column is
            // sent as "" rather than as SQL NULL.
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@CLAIMTYPE", SqlDbType.VarChar, 2, dr["Claim_Type"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@SUBCODE", SqlDbType.VarChar, 10, dr["Sub_Code"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@COMPLAINTCODE", SqlDbType.VarChar, 20, dr["Complaint_Code"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@COMPLAINTDESC", SqlDbType.VarChar, 4000, dr["Complaint_Description"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@TECHNOTES", SqlDbType.VarChar, 4000, dr["Tech_Notes"].ToString()));
            // The bool, DateTime and decimal casts that follow throw InvalidCastException on
            // DBNull, so those columns must hold values in row 0.
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@EngineLightInd", SqlDbType.Bit, 1, (bool)dr["Engine_Light_Ind"]));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RELATEDDAMAGEIND", SqlDbType.Bit, 1, (bool)dr["Related_Damage_Ind"]));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@MANUALREVIEWIND", SqlDbType.Bit, 1, (bool)dr["Manual_Review_Ind"]));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@ORIGINALRONUM", SqlDbType.VarChar, 10, dr["Original_RO"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@INSTALLDATE", SqlDbType.DateTime, 0, (DateTime)dr["Install_Date"]));
            // The odometer values and the engine hours are sent as text (VarChar(7)), not as
            // numbers.
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@ELAPSEDODOMETER", SqlDbType.VarChar, 7, dr["Elapsed_Odometer"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@APPEALREASONCODE", SqlDbType.VarChar, 10, dr["Appeal_Reason_Code"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@APPEALCOMMENTS", SqlDbType.VarChar, 4000, dr["Appeal_Comments"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@LABORTOTAL", SqlDbType.Money, 0, (decimal)dr["Labor_Total"]));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@PREDEFINEDREPAIRCODE", SqlDbType.VarChar, 10, dr["PreDefined_Repair_Code"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@HOLDATPREVALIDATION", SqlDbType.Bit, 1, (bool)dr["Hold_At_PreValidation"]));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@COMPLETIONDATE", SqlDbType.DateTime, 0, (DateTime)dr["Completion_Date"]));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@COMPLETIONODOMETER", SqlDbType.VarChar, 7, dr["Completion_Odometer"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@COMPLETIONENGINEHOURS", SqlDbType.VarChar, 7, dr["Completion_Engine_Hours"].ToString()));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@FLEETAPPROVEDAMT", SqlDbType.Money, 0, (decimal)dr["Fleet_Approval_Amt"]));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@LINETOTAL", SqlDbType.Money, 0, (decimal)dr["Line_Total"]));
            // The line status comes from the Repair_Download_Status column and is sent as a single
            // character.
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@LineStatus", SqlDbType.VarChar, 1, dr["Repair_Download_Status"].ToString()));
            // The affected-row count is ignored; only an exception stops the save.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Replaces the job's transport row and damage codes with those of _transportTable and
        /// _damageCodesTable, as Save_Transport_Data left them for the claim type.
        /// </summary>
        private void Update_Transport(ref SqlConnection conn, ref SqlConnection deleteconn, ref SqlTransaction trans)
        {
            // The deletes run first, so afterwards the job holds exactly the table's rows; an
            // empty table leaves it with none. If an insert throws, the deletes are still pending
            // in the transaction, and the caller's rollback brings the old rows back.
            ExecuteJobCommand("EXECUTE Delete_Job_Trans @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);
            ExecuteJobCommand("EXECUTE Delete_Job_Trans_DamageCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);

            // One insert per transport row; for example, two rows in _transportTable give two
            // Insert_Job_Trans calls with their own carrier, invoice and date.
            for (int i = 0; i < _transportTable.Rows.Count; i++)
            {
                ExecuteJobCommand("EXECUTE Insert_Job_Trans @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @CARRIER_CODE = @CARRIERCODE, @INVOICE_NUM = @INVOICENUM, @DELIVERY_DATE = @DELIVERYDATE", conn, trans,
                    MSSQLDbHelper.CreateSqlParameter("@CARRIERCODE", SqlDbType.VarChar, 10, _transportTable.Rows[i]["Carrier_Code"].ToString()),
                    MSSQLDbHelper.CreateSqlParameter("@INVOICENUM", SqlDbType.VarChar, 15, _transportTable.Rows[i]["Invoice_Num"].ToString()),
                    MSSQLDbHelper.CreateSqlParameter("@DELIVERYDATE", SqlDbType.DateTime, 0, (DateTime)_transportTable.Rows[i]["Delivery_Date"]));
            }
            // Each damage-code row is inserted on its own, with nothing removing duplicates, so a
            // code listed twice is sent twice.
            for (int i = 0; i < _damageCodesTable.Rows.Count; i++)
            {
                ExecuteJobCommand("EXECUTE Insert_Job_Trans_DamageCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @DAMAGE_CODE = @DAMAGECODE", conn, trans,
                    MSSQLDbHelper.CreateSqlParameter("@DAMAGECODE", SqlDbType.VarChar, 5, _damageCodesTable.Rows[i]["Damage_Code"].ToString()));
            }
        }

        /// <summary>
        /// Replaces the job's field service action codes with the rows of _fieldServiceCodesTable.
        /// </summary>
        private void Update_ServiceCampaign(ref SqlConnection conn, ref SqlConnection deleteconn, ref SqlTransaction trans)
        {
            // The same delete-then-insert replace is used here: an emptied
            // _fieldServiceCodesTable, as both Enable_ methods leave it, removes every saved
            // action code.
            ExecuteJobCommand("EXECUTE Delete_Job_ServiceCampaign @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);

            for (int i = 0; i < _fieldServiceCodesTable.Rows.Count; i++)
            {
                ExecuteJobCommand("EXECUTE Insert_Job_ServiceCampaign @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @ACTION_CODE = @ACTIONCODE", conn, trans,
                    MSSQLDbHelper.CreateSqlParameter("@ACTIONCODE", SqlDbType.VarChar, 10, _fieldServiceCodesTable.Rows[i]["Action_Code"].ToString()));
            }
        }

        /// <summary>
        /// Replaces the job's labor ops, their techs and their sublets with the rows of the three
        /// tables, each keyed by its Labor_Auto_ID.
        /// </summary>
        private void Update_LaborTime(ref SqlConnection conn, ref SqlConnection deleteconn, ref SqlTransaction trans)
        {
            // All three child sets are deleted before any insert. Techs and sublets are then
            // inserted from their own tables without checking _laborTable, so a row keyed to a
            // removed labor op is still written unless it is removed from its table too.
            ExecuteJobCommand("EXECUTE Delete_Job_Labor @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);
            ExecuteJobCommand("EXECUTE Delete_Job_Labor_Techs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);
            ExecuteJobCommand("EXECUTE Delete_Job_Labor_Sublets @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);

            // Labor_Auto_ID is taken from each row, not generated by the insert, so the ids that
            // tech and sublet rows carry line up with the saved labor ops.
            for (int i = 0; i < _laborTable.Rows.Count; i++)
            {
                ExecuteJobCommand("EXECUTE Insert_Job_Labor @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @LABOR_AUTO_ID = @LABORAUTOID, @LABOR_OP = @LABOROP, @APPEAL_CODE = @APPEALCODE, @LABOR_TIME = @LABORTIME, @LABOR_LEVEL = @LABORLEVEL, @LABOR_RATE = @LABORRATE, @LABOR_AMT = @LABORAMT, @FLEET_DISCOUNT = @FLEETDISCOUNT", conn, trans,
                    MSSQLDbHelper.CreateSqlParameter("@LABORAUTOID", SqlDbType.Int, 0, (int)_laborTable.Rows[i]["Labor_Auto_ID"]),
                    MSSQLDbHelper.CreateSqlParameter("@LABOROP", SqlDbType.VarChar, 13, _laborTable.Rows[i]["Labor_Op"].ToString()),
                    MSSQLDbHelper.CreateSqlParameter("@APPEALCODE", SqlDbType.VarChar, 1, _laborTable.Rows[i]["Appeal_Code"].ToString()),
                    MSSQLDbHelper.CreateSqlParameter("@LABORTIME", SqlDbType.Decimal, 0, (decimal)_laborTable.Rows[i]["Time"]),
                    MSSQLDbHelper.CreateSqlParameter("@LABORLEVEL", SqlDbType.VarChar, 1, _laborTable.Rows[i]["Labor_Level"].ToString()),
                    MSSQLDbHelper.CreateSqlParameter("@LABORRATE", SqlDbType.Money, 0, (decimal)_laborTable.Rows[i]["Labor_Rate"]),
                    MSSQLDbHelper.CreateSqlParameter("@LABORAMT", SqlDbType.Money, 0, (decimal)_laborTable.Rows[i]["Labor_Amt"]),
                    MSSQLDbHelper.CreateSqlParameter("@FLEETDISCOUNT", SqlDbType.Decimal, 0, (decimal)_laborTable.Rows[i]["Fleet_Discount"]));
            }
            // Each tech row is sent with its op's Labor_Auto_ID and a TechID_DMS as VarChar(5).
            for (int i = 0; i < _techTable.Rows.Count; i++)
            {
                ExecuteJobCommand("EXECUTE Insert_Job_Labor_Techs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @LABOR_AUTO_ID = @LABORAUTOID, @TECH_ID_DMS = @TECHIDDMS", conn, trans,
                    MSSQLDbHelper.CreateSqlParameter("@LABORAUTOID", SqlDbType.Int, 0, (int)_techTable.Rows[i]["Labor_Auto_ID"]),
                    MSSQLDbHelper.CreateSqlParameter("@TECHIDDMS", SqlDbType.VarChar, 5, _techTable.Rows[i]["TechID_DMS"].ToString()));
            }
            // Sublets are written in table order, each with its invoice number and a Money amount
            // cast straight from the row.
            for (int i = 0; i < _subletTable.Rows.Count; i++)
            {
                ExecuteJobCommand("EXECUTE Insert_Job_Labor_Sublets @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @LABOR_AUTO_ID = @LABORAUTOID, @INVOICE_NUM = @INVOICENUM, @SUBLET_AMT = @SUBLETAMT", conn, trans,
                    MSSQLDbHelper.CreateSqlParameter("@LABORAUTOID", SqlDbType.Int, 0, (int)_subletTable.Rows[i]["Labor_Auto_ID"]),
                    MSSQLDbHelper.CreateSqlParameter("@INVOICENUM", SqlDbType.VarChar, 15, _subletTable.Rows[i]["Invoice_Num"].ToString()),
                    MSSQLDbHelper.CreateSqlParameter("@SUBLETAMT", SqlDbType.Money, 0, (decimal)_subletTable.Rows[i]["Sublet_Amt"]));
            }
        }

        /// <summary>
        /// Replaces the job's diagnostic codes and approval codes. Each code's position in its
        /// table is stored as its CodeID, which is the order they are read back in.
        /// </summary>
        private void Update_Codes(ref SqlConnection conn, ref SqlConnection deleteconn, ref SqlTransaction trans)
        {
            // Both code sets are deleted and rebuilt, so their CODE_IDs always restart from zero
            // on every save.
            ExecuteJobCommand("EXECUTE Delete_Job_DiagnosticCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);
            ExecuteJobCommand("EXECUTE Delete_Job_ApprovalCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM", conn, trans);

            // CODE_ID is the zero-based row index, so three diagnostic codes are saved with ids 0,
            // 1 and 2, whatever ids they had before.
            for (int i = 0; i < _codesTable.Rows.Count; i++)
            {
                ExecuteJobCommand("EXECUTE Insert_Job_DiagnosticCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @CODE_TYPE = @CODETYPE, @CODE_ID = @CODEID, @CODE_STRING = @CODESTRING", conn, trans,
                    MSSQLDbHelper.CreateSqlParameter("@CODETYPE", SqlDbType.VarChar, 50, _codesTable.Rows[i]["Code_Type"].ToString()),
                    MSSQLDbHelper.CreateSqlParameter("@CODEID", SqlDbType.Int, 0, i),
                    MSSQLDbHelper.CreateSqlParameter("@CODESTRING", SqlDbType.VarChar, 15, _codesTable.Rows[i]["Code"].ToString()));
            }
            // The approval codes number their own rows from zero, separately from the diagnostic
            // codes.
            for (int i = 0; i < _approvalCodesTable.Rows.Count; i++)
            {
                ExecuteJobCommand("EXECUTE Insert_Job_ApprovalCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @APPROVAL_CODE = @APPROVALCODE, @CODE_ID = @CODEID", conn, trans,
                    MSSQLDbHelper.CreateSqlParameter("@APPROVALCODE", SqlDbType.VarChar, 20, _approvalCodesTable.Rows[i]["Approval_Code"].ToString()),
                    MSSQLDbHelper.CreateSqlParameter("@CODEID", SqlDbType.Int, 0, i));
            }
        }

        /// <summary>
        /// Runs one job statement on the save transaction with the job's key (RO number, open date,
        /// BAC and line number) and the given parameters.
        /// </summary>
        private void ExecuteJobCommand(string sql, SqlConnection conn, SqlTransaction trans, params SqlParameter[] prms)
        {
            // Every statement passed in must use the names @RONUM, @OPENDATE, @BAC and @JOBNUM for
            // the job key. The extra parameters must use other names, or the batch would declare
            // the same variable twice.
            SqlCommand command = new SqlCommand(sql, conn, trans);
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
            command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
            // With no extra parameters, as in the delete calls, an empty array is added and only
            // the key is sent.
            command.Parameters.AddRange(prms);
            // No result is read; an exception here passes up to the caller, which owns the
            // transaction.
            command.ExecuteNonQuery();
        }

        #endregion

        #region Parts

        /// <summary>
        /// The serial numbers, invoice number and condition code of a part are shown only once a
        /// part number (prefix, base or suffix) has been typed.
        /// </summary>
        private void Optional_Part_Fields_Visible()
        {
            // The three boxes are joined and then trimmed, so a prefix of spaces with an empty
            // base and suffix counts as no part. The optional fields then hide.
            bool partEntered = (txtP_PartPrefix.Text + txtP_PartBase.Text + txtP_PartSuffix.Text).Trim() != string.Empty;

            // Hiding the fields does not clear them, so text typed before the part number was
            // erased stays in the boxes.
            lblP_OldSerialNum.Visible = partEntered;
            txtP_OldSerialNumber.Visible = partEntered;
            lblP_NewSerialNum.Visible = partEntered;
            txtP_NewSerialNumber.Visible = partEntered;
            lblP_InvoiceNum.Visible = partEntered;
            txtP_InvoiceNum.Visible = partEntered;
            lblP_ConditionCode.Visible = partEntered;
            cmbP_ConditionCode.Visible = partEntered;
        }

        #endregion

        #region Claim Types 61, 71

        /// <summary>
        /// Sets up the editor for claim type 61 (fleet). The completion odometer and the complaint
        /// code are required; the fleet approved amount and the labor, part and misc. expense fleet
        /// discounts are shown; there is no transportation, and only the dealer share of the cost
        /// split is kept. Like the others it needs a first row in _repairTable.
        /// </summary>
        private void Enable_61_Fields()
        {
            // General tab
            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            // Direct cast: a DBNull in Manual_Review_Ind throws here, which is why row 0 must be a
            // full row.
            chkG_ManualReviewRequired.Checked = (bool)_repairTable.Rows[0]["Manual_Review_Ind"];

            // The original-repair fields are hidden and emptied, so values entered under a
            // previously selected claim type do not stay behind in hidden controls.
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

            // Clearing _fieldServiceCodesTable means Update_ServiceCampaign will delete the job's
            // action codes on the next save and insert none.
            gbG_ServiceCampaign.Visible = false;
            txtG_FieldServiceActionCode.Text = "";
            _fieldServiceCodesTable.Rows.Clear();

            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();
            // A completion date equal to the column's "no date" default shows as an empty picker.
            // Any other value is loaded into it.
            if ((DateTime)_repairTable.Rows[0]["Completion_Date"] == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = String.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime)_repairTable.Rows[0]["Completion_Date"];
            }

            lblG_CompletionOdometer.Visible = true;
            // Firebrick marks a required field here and Black an optional one. The completion
            // odometer is shown and required for this claim type.
            lblG_CompletionOdometer.ForeColor = Color.Firebrick;
            txtG_CompletionOdometer.Visible = true;
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();
            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            // The fleet approved amount is the one general field only this claim type shows.
            lblG_FleetApprovedAmt.Visible = true;
            txtG_FleetApprovedAmt.Visible = true;
            // Direct decimal cast of Fleet_Approval_Amt; the row must hold a value.
            txtG_FleetApprovedAmt.Value = (decimal)_repairTable.Rows[0]["Fleet_Approval_Amt"];

            // Emptying _transportTable, and _damageCodesTable below, means Update_Transport will
            // remove the job's transport and damage rows on the next save.
            _transportTable.Rows.Clear();
            gbG_Transporation.Visible = false;

            // Each transport field is hidden, reset to Black and emptied, so nothing from an
            // earlier claim type stays in it.
            lblG_DeliveryDoc.Visible = false;
            lblG_DeliveryDoc.ForeColor = Color.Black;
            txtG_DeliveryDoc.Visible = false;
            txtG_DeliveryDoc.Text = String.Empty;

            lblG_DeliveryDate.Visible = false;
            lblG_DeliveryDate.ForeColor = Color.Black;
            dtG_DeliveryDate.Visible = false;
            dtG_DeliveryDate.Text = String.Empty;

            lblG_CarrierCode.Visible = false;
            lblG_CarrierCode.ForeColor = Color.Black;
            txtG_CarrierCode.Visible = false;
            txtG_CarrierCode.Text = String.Empty;

            lblG_DamageCode.Visible = false;
            lblG_DamageCode.ForeColor = Color.Black;
            cmbG_DamageAreaCode.Visible = false;
            cmbG_DamageTypeCode.Visible = false;
            cmbG_DamageSeverityCode.Visible = false;
            // SelectedIndex -1 clears each damage combo without removing its items.
            cmbG_DamageAreaCode.SelectedIndex = -1;
            cmbG_DamageTypeCode.SelectedIndex = -1;
            cmbG_DamageSeverityCode.SelectedIndex = -1;
            grdG_DamageCodes.Visible = false;
            btnG_AddTransport.Visible = false;
            btnG_ClearTransport.Visible = false;
            _damageCodesTable.Rows.Clear();
            // RefreshDamageCodes runs after the clear, so it sees the emptied damage table.
            RefreshDamageCodes();

            // Comments tab: only the complaint code is required; description and notes are
            // optional (Black labels).
            tabClaimEntry.Tabs["Comments"].Enabled = true;
            // The non-appeal comments panel is shown and, further down, the appeal panel is hidden
            // and cleared.
            panCom_NonAppealComments.Visible = true;

            lblCom_ComplaintCode.Visible = true;
            lblCom_ComplaintCode.ForeColor = Color.Firebrick;
            cmbCom_ComplaintCode.Visible = true;
            cmbCom_ComplaintCode_Mid.Visible = true;
            cmbCom_ComplaintCode_Top.Visible = true;
            btnCom_LookupConcernCode.Visible = true;
            txtCom_LookupConcernCode.Visible = true;

            // The saved code is the lowest level. GetParentCode is called twice to get the mid
            // parent and the top parent, and an empty result means there is no parent at that
            // level.
            if (_repairTable.Rows[0]["Complaint_Code"].ToString() != "")
            {
                string midParent = GetParentCode(_repairTable.Rows[0]["Complaint_Code"].ToString());
                string topParent = GetParentCode(midParent);
                if (topParent != string.Empty)
                {
                    // FindString picks the first item that starts with the code, matching the
                    // "code - description" items; it returns -1 when nothing matches, which leaves
                    // the combo unselected.
                    cmbCom_ComplaintCode_Top.SelectedIndex = cmbCom_ComplaintCode_Top.FindString(topParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Top.SelectedIndex = -1;
                }
                // The combos are set top first, then mid, then the leaf, so each search runs after
                // the combo above it has taken its selection.
                if (midParent != string.Empty)
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = cmbCom_ComplaintCode_Mid.FindString(midParent.Replace("^", ""));
                }
                else
                {
                    cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                }
                // The leaf code is searched as stored, without removing '^'.
                cmbCom_ComplaintCode.SelectedIndex = cmbCom_ComplaintCode.FindString(_repairTable.Rows[0]["Complaint_Code"].ToString());
            }
            else
            {
                // With no saved complaint code, all three levels are cleared.
                cmbCom_ComplaintCode.SelectedIndex = -1;
                cmbCom_ComplaintCode_Mid.SelectedIndex = -1;
                cmbCom_ComplaintCode_Top.SelectedIndex = -1;
            }

            lblCom_ComplaintDesc.Visible = true;
            lblCom_ComplaintDesc.ForeColor = Color.Black;
            txtCom_CompDescription.Visible = true;
            txtCom_CompDescription.Text = _repairTable.Rows[0]["Complaint_Description"].ToString();

            lblCom_TechNotes.Visible = true;
            lblCom_TechNotes.ForeColor = Color.Black;
            txtCom_TechNotes.Visible = true;
            txtCom_TechNotes.Text = _repairTable.Rows[0]["Tech_Notes"].ToString();

            // Appeal comments and reason are cleared, so no appeal text is carried into this claim
            // type.
            panCom_AppealComments.Visible = false;
            txtCom_AppealComments.Text = "";
            txtCom_AppealReason.Text = "";

            // Codes tab
            tabClaimEntry.Tabs["Codes"].Enabled = true;
            grdCodes.Visible = true;
            lblC_CodeType.Visible = true;
            cmbC_CodeType.Visible = true;
            // The code entry controls are reset; the saved codes themselves stay in _codesTable.
            cmbC_CodeType.SelectedIndex = -1;
            lblC_Code.Visible = true;
            txtC_Code.Visible = true;
            txtC_Code.Text = "";
            btnC_NewCode.Visible = true;
            btnC_ClearCode.Visible = true;

            lblC_MIL.Visible = true;
            lblC_MIL.ForeColor = Color.Black;
            chkC_MIL.Visible = true;
            // The MIL box takes Engine_Light_Ind from row 0, which is the value Update_Repair
            // writes back.
            chkC_MIL.Checked = (bool)_repairTable.Rows[0]["Engine_Light_Ind"];

            // Labor tab: the fleet discount is shown, the appeal code hidden.
            tabClaimEntry.Tabs["Labor"].Enabled = true;
            lblLT_LaborOp.ForeColor = Color.Black;

            // The labor appeal code is hidden and cleared for this claim type.
            lblLT_AppealCode.Visible = false;
            lblLT_AppealCode.ForeColor = Color.Black;
            cmbLT_AppealCode.Visible = false;
            cmbLT_AppealCode.SelectedIndex = -1;

            // The labor fleet discount entry is shown and starts at zero.
            lblLT_FleetDiscount.Visible = true;
            lblLT_FleetDiscount.ForeColor = Color.Black;
            txtLT_FleetDiscount.Visible = true;
            txtLT_FleetDiscount.Value = 0;

            // Parts tab
            tabClaimEntry.Tabs["parts"].Enabled = true;
            lblP_PartNum.ForeColor = Color.Black;
            // The part entry amounts are reset to zero; saved part rows are not touched.
            txtP_Qty.Value = 0;
            txtP_UnitPrice.Value = 0;
            txtP_UnitCost.Value = 0;
            txtP_ExtendedAmt.Value = 0;
            txtP_CoreAmt.Value = 0;

            // The part appeal code is hidden and cleared; the part fleet discount below is shown
            // and starts at zero.
            lblP_AppealCode.Visible = false;
            lblP_AppealCode.ForeColor = Color.Black;
            cmbP_AppealCode.Visible = false;
            cmbP_AppealCode.SelectedIndex = -1;

            lblP_FleetDiscount.Visible = true;
            lblP_FleetDiscount.ForeColor = Color.Black;
            txtP_FleetDiscount.Visible = true;
            txtP_FleetDiscount.Value = 0;

            // Misc tab
            tabClaimEntry.Tabs["misc"].Enabled = true;
            // Only the expense code entry is reset on the misc tab.
            txtM_ExpenseCode.Text = String.Empty;

            // Only the dealer share is kept for a fleet claim (Save_Splits_Data).
            lblPR_CustPart.Visible = false;
            // The customer share is hidden and set to zero, so only the dealer share is entered.
            txtPR_CustPart.Visible = false;
            txtPR_CustPart.Value = 0;

            lblPR_DealerPart.Visible = true;
            txtPR_DealerPart.Visible = true;
            // With no split row the dealer share shows 0. Otherwise it is cast straight from
            // DealerParticipation, which must not be DBNull.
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
        /// Sets up the editor for claim type 71 (extended service contracts). It asks for what
        /// type 11 asks for (completion odometer, complaint code, description and tech notes)
        /// and keeps both shares of the cost split, but has no transportation.
        /// </summary>
        private void Enable_71_Fields()
        {
            // General tab
            txtG_SubCode.Text = _repairTable.Rows[0]["Sub_Code"].ToString();
            // Enable_71_Fields follows Enable_61_Fields step for step. It differs only in the
            // fleet approved amount, the comment labels, the fleet discounts and the customer
            // share.
            chkG_ManualReviewRequired.Checked = (bool)_repairTable.Rows[0]["Manual_Review_Ind"];

            lblG_OrigInstallDate.Visible = false;
            dtG_OrigInstallDate.Visible = false;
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
            _fieldServiceCodesTable.Rows.Clear();

            // The completion date is loaded the same way as for type 61: the "no date" default
            // shows as an empty picker.
            txtG_PreDefinedRepairCode.Text = _repairTable.Rows[0]["PreDefined_Repair_Code"].ToString();
            if ((DateTime)_repairTable.Rows[0]["Completion_Date"] == new DateTime(1977, 12, 31))
            {
                dtG_CompletionDate.Value = String.Empty;
            }
            else
            {
                dtG_CompletionDate.DateTime = (DateTime)_repairTable.Rows[0]["Completion_Date"];
            }

            lblG_CompletionOdometer.Visible = true;
            lblG_CompletionOdometer.ForeColor = Color.Firebrick;
            txtG_CompletionOdometer.Visible = true;
            txtG_CompletionOdometer.Text = _repairTable.Rows[0]["Completion_Odometer"].ToString();

            txtG_CompletionEngineHours.Text = _repairTable.Rows[0]["Completion_Engine_Hours"].ToString();
            chkG_HoldAtPreValidation.Checked = (bool)_repairTable.Rows[0]["Hold_At_PreValidation"];

            // The fleet approved amount is hidden and set to zero, so a fleet amount from type 61
            // does not stay in the box.
            lblG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Visible = false;
            txtG_FleetApprovedAmt.Value = 0;

            // As for type 61, the transport and damage tables are emptied, so a save removes that
            // data from the job.
            _transportTable.Rows.Clear();
            gbG_Transporation.Visible = false;

            lblG_DeliveryDoc.Visible = false;
            lblG_DeliveryDoc.ForeColor = Color.Black;
            txtG_DeliveryDoc.Visible = false;
            txtG_DeliveryDoc.Text = String.Empty;

            lblG_DeliveryDate.Visible = false;
            lblG_DeliveryDate.ForeColor = Color.Black;
            dtG_DeliveryDate.Visible = false;
            dtG_DeliveryDate.Text = String.Empty;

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
            _damageCodesTable.Rows.Clear();
            RefreshDamageCodes();

            // Comments tab
            tabClaimEntry.Tabs["Comments"].Enabled = true;
            panCom_NonAppealComments.Visible = true;

            lblCom_ComplaintCode.Visible = true;
            lblCom_ComplaintCode.ForeColor = Color.Firebrick;
            cmbCom_ComplaintCode.Visible = true;
            cmbCom_ComplaintCode_Mid.Visible = true;
            cmbCom_ComplaintCode_Top.Visible = true;
            btnCom_LookupConcernCode.Visible = true;
            txtCom_LookupConcernCode.Visible = true;

            // The complaint code tree is restored the same way as for type 61: top, then mid, then
            // leaf.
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
            // Unlike type 61, the complaint description is marked required here.
            lblCom_ComplaintDesc.ForeColor = Color.Firebrick;
            txtCom_CompDescription.Visible = true;
            txtCom_CompDescription.Text = _repairTable.Rows[0]["Complaint_Description"].ToString();

            lblCom_TechNotes.Visible = true;
            // The tech notes are also marked required for this claim type.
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
            cmbC_CodeType.SelectedIndex = -1;
            lblC_Code.Visible = true;
            txtC_Code.Visible = true;
            txtC_Code.Text = "";
            btnC_NewCode.Visible = true;
            btnC_ClearCode.Visible = true;

            lblC_MIL.Visible = true;
            lblC_MIL.ForeColor = Color.Black;
            chkC_MIL.Visible = true;
            chkC_MIL.Checked = (bool)_repairTable.Rows[0]["Engine_Light_Ind"];

            // Labor tab
            tabClaimEntry.Tabs["Labor"].Enabled = true;
            lblLT_LaborOp.ForeColor = Color.Black;

            lblLT_AppealCode.Visible = false;
            lblLT_AppealCode.ForeColor = Color.Black;
            cmbLT_AppealCode.Visible = false;
            cmbLT_AppealCode.SelectedIndex = -1;

            // The labor fleet discount is hidden and zeroed for this claim type.
            lblLT_FleetDiscount.Visible = false;
            lblLT_FleetDiscount.ForeColor = Color.Black;
            txtLT_FleetDiscount.Visible = false;
            txtLT_FleetDiscount.Value = 0;

            // Parts tab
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

            // The part fleet discount is hidden and zeroed for this claim type.
            lblP_FleetDiscount.Visible = false;
            lblP_FleetDiscount.ForeColor = Color.Black;
            txtP_FleetDiscount.Visible = false;
            txtP_FleetDiscount.Value = 0;

            // Misc tab
            tabClaimEntry.Tabs["misc"].Enabled = true;
            txtM_ExpenseCode.Text = String.Empty;

            // Both shares are shown for this claim type. Each one is read from the first split row
            // when there is one, and is 0 otherwise.
            lblPR_CustPart.Visible = true;
            txtPR_CustPart.Visible = true;
            if (_splitTable.Rows.Count > 0)
            {
                // Direct decimal cast: Customer_Participation must hold a value when a split row
                // exists.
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

        #endregion
    }
}

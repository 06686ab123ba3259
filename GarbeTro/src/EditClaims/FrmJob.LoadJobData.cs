/*
 * Loads one job line's data from SQL Server stored procedures into the form's in-memory
 * DataTables, then sets up the General, Labor and Codes tabs from those tables. Each Fill method
 * opens its own connection and runs a Select_Job* procedure keyed by the same four values: Ro,
 * OpenDate, Bac and LINENUMBER. It copies every result row into a table row that also stores those
 * four keys. The Initialize_* methods fix the order: a table's columns are created before it is
 * filled, and refresh and default steps run after the data is in. Loader exceptions are caught and
 * passed to ModComm.HandleException with a label, so a failed query leaves a table partly or
 * wholly unfilled and the form keeps going.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using GarbeTro.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

#endregion

namespace GarbeTro.EditClaims
{
	public partial class FrmJob
    {
        #region Repair Misc

        /// <summary>
        /// Reads the job's repair header from Select_Job into _repairTable. Initialize_General
        /// reads Rows[0] of that table, so at most the first returned row drives the General tab.
        /// </summary>
        private void FillRepairTable()
        {
            // The table is cleared first so that calling this again replaces the rows instead of
            // appending a second copy.
            _repairTable.Rows.Clear();
            // The using declaration disposes the connection when the method exits, after the catch
            // has run, so the connection is released on both the success and the failure path.
            using var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                conn.Open();
                // The procedure's named arguments are bound to command parameters rather than
                // spliced into the text. The same four-key pattern is repeated in every loader
                // below.
                SqlCommand cmd = new SqlCommand("EXECUTE Select_Job " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                // The reader is disposed at method exit, before the connection, because using
                // declarations unwind in reverse order.
                using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var newRow = _repairTable.NewRow();
                        // GetOrdinal throws if the result set lacks the named column. That throw
                        // lands in the catch below, and any rows already added stay in the table.
                        var iEngineLight = reader.GetOrdinal("EngineLightInd");
                        var iRelatedDmg = reader.GetOrdinal("RelatedDamageInd");
                        var iManReview = reader.GetOrdinal("ManualReviewInd");
                        var iInstallDate = reader.GetOrdinal("InstallDate");
                        var iLaborTotal = reader.GetOrdinal("LaborTotal");
                        var iHold = reader.GetOrdinal("HoldAtPreValidation");
                        var iCompleteDate = reader.GetOrdinal("CompletionDate");
                        var iFleetApp = reader.GetOrdinal("FleetApprovedAmt");
                        var iLineTotal = reader.GetOrdinal("LineTotal");

                        newRow["BAC"] = Bac;
                        newRow["RO_Num"] = Ro;
                        newRow["Open_Date"] = OpenDate;
                        newRow["Line_Number"] = LINENUMBER;
                        // Calling ToString on a DBNull value gives an empty string, so NULL text
                        // columns become "" rather than failing.
                        newRow["Claim_Type"] = reader["ClaimType"].ToString();
                        newRow["Sub_Code"] = reader["SubCode"].ToString();
                        newRow["Complaint_Code"] = reader["ComplaintCode"].ToString();
                        newRow["Complaint_Description"] = reader["ComplaintDesc"].ToString();
                        newRow["Tech_Notes"] = reader["TechNotes"].ToString();
                        // The typed getters (GetBoolean, GetDateTime, GetDecimal) throw on a NULL
                        // value. A NULL in any of these columns stops the loop at that row, which
                        // is different from how the ToString columns behave.
                        newRow["Engine_Light_Ind"] = reader.GetBoolean(iEngineLight);
                        newRow["Related_Damage_Ind"] = reader.GetBoolean(iRelatedDmg);
                        newRow["Manual_Review_Ind"] = reader.GetBoolean(iManReview);
                        newRow["Original_RO"] = reader["OriginalRONum"].ToString();
                        newRow["Install_Date"] = reader.GetDateTime(iInstallDate);
                        // The odometer, engine hours and similar numeric-looking fields are stored
                        // as text through ToString, so NULL turns into "" instead of raising an
                        // error.
                        newRow["Elapsed_Odometer"] = reader["ElapsedOdometer"].ToString();
                        newRow["Appeal_Reason_Code"] = reader["AppealReasonCode"].ToString();
                        newRow["Appeal_Comments"] = reader["AppealComments"].ToString();
                        newRow["Labor_Total"] = reader.GetDecimal(iLaborTotal);
                        newRow["PreDefined_Repair_Code"] = reader["PreDefinedRepairCode"].ToString();
                        newRow["Hold_At_PreValidation"] = reader.GetBoolean(iHold);
                        newRow["Completion_Date"] = reader.GetDateTime(iCompleteDate);
                        newRow["Completion_Odometer"] = reader["CompletionOdometer"].ToString();
                        newRow["Completion_Engine_Hours"] = reader["CompletionEngineHours"].ToString();
                        newRow["Fleet_Approval_Amt"] = reader.GetDecimal(iFleetApp);
                        newRow["Line_Total"] = reader.GetDecimal(iLineTotal);
                        newRow["Repair_Download_Status"] = reader["LineStatus"].ToString();
                        newRow["Default_Tech"] = reader["DefaultTech"].ToString();
                        _repairTable.Rows.Add(newRow);
                    }
            }
            catch (Exception exc)
            {
                // The label identifies which loader failed. The exception is not rethrown, so
                // Initialize_General continues with whatever rows were loaded.
                ModComm.HandleException(exc, "Fill_RepairTable");
            }
        }

        /// <summary>
        /// Loads the customer and dealer participation amounts for the job from Select_Job_Splits,
        /// replacing any earlier rows in _splitTable.
        /// </summary>
        private void Fill_SplitsTable()
        {
            _splitTable.Rows.Clear();
            using var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("EXECUTE Select_Job_Splits " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var newRow = _splitTable.NewRow();
                        var iCust = reader.GetOrdinal("CustomerParticipation");
                        var iDealer = reader.GetOrdinal("DealerParticipation");
                        newRow["BAC"] = Bac;
                        newRow["RO_Num"] = Ro;
                        newRow["Open_Date"] = OpenDate;
                        newRow["Line_Number"] = LINENUMBER;
                        // Both amounts use GetDecimal, so a NULL participation value ends the load
                        // with an exception rather than storing zero.
                        newRow["Customer_Participation"] = reader.GetDecimal(iCust);
                        // The column name DealerParticipation has no underscore, unlike
                        // Customer_Participation. It must match the column created for _splitTable
                        // exactly, or the assignment throws.
                        newRow["DealerParticipation"] = reader.GetDecimal(iDealer);
                        _splitTable.Rows.Add(newRow);
                    }
            }
            catch (Exception exc)
            {
                ModComm.HandleException(exc, "Fill_SplitsTable");
            }
        }

        /// <summary>
        /// Loads the job's field service action codes from Select_Job_ServiceCampaigns, giving one
        /// table row per ActionCode.
        /// </summary>
        private void Fill_FieldServiceCodesTable()
        {
            _fieldServiceCodesTable.Rows.Clear();
            using var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("EXECUTE Select_Job_ServiceCampaigns " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var newRow = _fieldServiceCodesTable.NewRow();
                        newRow["BAC"] = Bac;
                        newRow["RO_Num"] = Ro;
                        newRow["Open_Date"] = OpenDate;
                        newRow["Line_Number"] = LINENUMBER;
                        newRow["Action_Code"] = reader["ActionCode"].ToString();
                        _fieldServiceCodesTable.Rows.Add(newRow);
                    }
            }
            catch (Exception exc)
            {
                ModComm.HandleException(exc, "Fill_FieldServiceCodesTable");
            }
        }

        /// <summary>
        /// Fills two tables over a single connection: transport rows from Select_Job_Trans, then
        /// damage codes from Select_Job_Trans_DamageCodes. Both tables are cleared up front, so a
        /// failure in the first query still leaves the second table empty rather than holding stale
        /// rows.
        /// </summary>
        private void Fill_Transporation()
        {
            _transportTable.Rows.Clear();
            _damageCodesTable.Rows.Clear();
            using var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            // The reader is declared outside the try blocks because the same variable is
            // reassigned to the second query's reader.
            SqlDataReader reader = null;
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("EXECUTE Select_Job_Trans " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                reader = cmd.ExecuteReader();
                // This inner try limits a read failure to the transport rows. After it is handled,
                // execution still reaches the damage-code query.
                try
                {
                    while (reader.Read())
                    {
                        var newRow = _transportTable.NewRow();
                        var iDelivery = reader.GetOrdinal("DeliveryDate");
                        newRow["BAC"] = Bac;
                        newRow["RO_Num"] = Ro;
                        newRow["Open_Date"] = OpenDate;
                        newRow["Line_Number"] = LINENUMBER;
                        newRow["Carrier_Code"] = reader["CarrierCode"].ToString();
                        newRow["Invoice_Num"] = reader["InvoiceNum"].ToString();
                        // GetDateTime throws on a NULL DeliveryDate, and the inner catch handles
                        // it under the SELECT_JOB_TRANS label.
                        newRow["Delivery_Date"] = reader.GetDateTime(iDelivery);
                        _transportTable.Rows.Add(newRow);
                    }
                }
                catch (Exception exc)
                {
                    ModComm.HandleException(exc, "SELECT_JOB_TRANS");
                }
                // The first reader must be closed before the second ExecuteReader on the same
                // connection. SqlConnection allows only one open reader unless multiple active
                // result sets are enabled, and the second call would fail otherwise.
                reader.Close();
                    var cmdDamages = new SqlCommand("EXECUTE Select_Job_Trans_DamageCodes " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                    cmdDamages.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                    cmdDamages.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                    cmdDamages.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                    cmdDamages.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                    // If this ExecuteReader throws, control jumps to the outer catch with the
                    // Fill_Transporation label, and no damage codes are loaded.
                    reader = cmdDamages.ExecuteReader();
                    try
                    {
                        while (reader.Read())
                        {
                            var newRow = _damageCodesTable.NewRow();
                            newRow["BAC"] = Bac;
                            newRow["RO_Num"] = Ro;
                            newRow["Open_Date"] = OpenDate;
                            newRow["Line_Number"] = LINENUMBER;
                            newRow["Damage_Code"] = reader["DamageCode"].ToString();
                            _damageCodesTable.Rows.Add(newRow);
                        }
                    }
                    catch (Exception exc)
                    {
                        ModComm.HandleException(exc, "SELECT_JOB_TRANS_DAMAGECODES");
                    }
                    reader.Close();
                }
                catch (Exception exc)
                {
                    // This outer catch handles failures in opening the connection or executing
                    // either command, since the inner catches only wrap the read loops.
                    ModComm.HandleException(exc, "Fill_Transporation");
                }
        }

        #endregion

        #region Codes

        /// <summary>
        /// Loads typed codes from Select_Job_Codes into _codesTable, mapping CodeType and
        /// CodeString. Unlike the repair loaders, this method does not clear the table, so each
        /// call adds its rows to whatever is already there.
        /// </summary>
        private void Fill_CodeTable()
        {
            using var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("EXECUTE Select_Job_Codes " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var newRow = _codesTable.NewRow();
                        newRow["BAC"] = Bac;
                        newRow["RO_Num"] = Ro;
                        newRow["Open_Date"] = OpenDate;
                        newRow["Line_Number"] = LINENUMBER;
                        newRow["Code_Type"] = reader["CodeType"].ToString();
                        newRow["Code"] = reader["CodeString"].ToString();
                        _codesTable.Rows.Add(newRow);
                    }
            }
            catch (Exception exc)
            {
                ModComm.HandleException(exc, "Fill_CodeTable");
            }
        }

        /// <summary>
        /// Loads approval codes from Select_Job_ApprovalCodes. Like Fill_CodeTable, it appends to
        /// _approvalCodesTable without clearing it.
        /// </summary>
        private void Fill_ApprovalCodeTable()
        {
            using var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("EXECUTE Select_Job_ApprovalCodes " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var newRow = _approvalCodesTable.NewRow();
                        newRow["BAC"] = Bac;
                        newRow["RO_Num"] = Ro;
                        newRow["Open_Date"] = OpenDate;
                        newRow["Line_Number"] = LINENUMBER;
                        newRow["Approval_Code"] = reader["ApprovalCode"].ToString();
                        _approvalCodesTable.Rows.Add(newRow);
                    }
            }
            catch (Exception exc)
            {
                ModComm.HandleException(exc, "Fill_ApprovalCodeTable");
            }
        }

        #endregion

        #region Labor

        /// <summary>
        /// Runs three queries in order on one connection: labor operations, the technicians per
        /// operation, and sublets per operation. Tech and sublet rows carry Labor_Auto_ID, which
        /// ties each of them back to a row in _laborTable. None of the three tables is cleared
        /// first.
        /// </summary>
        private void Fill_LaborTables()
        {
            using var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            SqlDataReader reader = null;
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("EXECUTE Select_Job_Labor " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                // The same reader variable is reused for all three queries. Each reader is closed
                // before the next ExecuteReader, because only one open reader per connection is
                // allowed.
                reader = cmd.ExecuteReader();
                // Each read loop has its own try. A bad row in one result set does not stop the
                // queries that follow, although all three report under the same Fill_LaborTables
                // label.
                try
                {
                    while (reader.Read())
                    {
                        var newRow = _laborTable.NewRow();
                        var iLaborId = reader.GetOrdinal("LaborAutoID");
                        var iLaborT = reader.GetOrdinal("LaborTime");
                        var iLaborR = reader.GetOrdinal("LaborRate");
                        var iLaborA = reader.GetOrdinal("LaborAmt");
                        var iFleetD = reader.GetOrdinal("FleetDiscount");
                        newRow["BAC"] = Bac;
                        newRow["RO_Num"] = Ro;
                        newRow["Open_Date"] = OpenDate;
                        newRow["Line_Number"] = LINENUMBER;
                        // GetInt32 requires the column to be a non-NULL int. Labor_Auto_ID is the
                        // key that the tech and sublet rows refer to.
                        newRow["Labor_Auto_ID"] = reader.GetInt32(iLaborId);
                        newRow["Labor_Op"] = reader["LaborOp"].ToString();
                        newRow["Labor_Level"] = reader["LaborLevel"].ToString();
                        newRow["Appeal_Code"] = reader["AppealCode"].ToString();
                        // The database column LaborTime is stored in the column named Time.
                        newRow["Time"] = reader.GetDecimal(iLaborT);
                        newRow["Labor_Rate"] = reader.GetDecimal(iLaborR);
                        newRow["Labor_Amt"] = reader.GetDecimal(iLaborA);
                        newRow["Fleet_Discount"] = reader.GetDecimal(iFleetD);
                        _laborTable.Rows.Add(newRow);
                    }
                }
                catch (Exception exc)
                {
                    ModComm.HandleException(exc, "Fill_LaborTables");
                }
                // This reader must be closed before cmdTech executes on the same connection.
                reader.Close();
                    var cmdTech = new SqlCommand("EXECUTE Select_Job_Labor_Techs " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                    cmdTech.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                    cmdTech.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                    cmdTech.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                    cmdTech.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                    reader = cmdTech.ExecuteReader();
                    try
                    {
                        while (reader.Read())
                        {
                            var newRow = _techTable.NewRow();
                            var iLaborId2 = reader.GetOrdinal("LaborAutoID");
                            newRow["BAC"] = Bac;
                            newRow["RO_Num"] = Ro;
                            newRow["Open_Date"] = OpenDate;
                            newRow["Line_Number"] = LINENUMBER;
                            // A labor operation can have several tech rows. They are matched to
                            // their operation only through this shared Labor_Auto_ID.
                            newRow["Labor_Auto_ID"] = reader.GetInt32(iLaborId2);
                            newRow["TechID_DMS"] = reader["TechIdDMS"].ToString();
                            _techTable.Rows.Add(newRow);
                        }
                    }
                    catch (Exception exc)
                    {
                        ModComm.HandleException(exc, "Fill_LaborTables");
                    }
                // This reader must be closed before the sublet query runs on the same connection.
                reader.Close();
                    // Sublets
                    var cmdsub = new SqlCommand("EXECUTE Select_Job_Labor_Sublets " +
                        "@RO_NUM = @RONUM, " +
                        "@OPEN_DATE = @OPENDATE, " +
                        "@BAC_CODE = @BAC, " +
                        "@JOB_NUMBER = @JOBNUM", conn);
                    cmdsub.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.Ro));
                    cmdsub.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, this.OpenDate));
                    cmdsub.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, this.Bac));
                    cmdsub.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, this.LINENUMBER));
                    reader = cmdsub.ExecuteReader();
                    try
                    {
                        while (reader.Read())
                        {
                            var newRow = _subletTable.NewRow();
                            var iLaborId2 = reader.GetOrdinal("LaborAutoID");
                            var iSubletA = reader.GetOrdinal("SubletAmt");
                            newRow["BAC"] = this.Bac;
                            newRow["RO_Num"] = this.Ro;
                            newRow["Open_Date"] = this.OpenDate;
                            newRow["Line_Number"] = this.LINENUMBER;
                            // Sublets are also linked to their labor operation by Labor_Auto_ID.
                            newRow["Labor_Auto_ID"] = reader.GetInt32(iLaborId2);
                            newRow["Invoice_Num"] = reader["InvoiceNum"].ToString();
                            newRow["Sublet_Amt"] = reader.GetDecimal(iSubletA);
                            _subletTable.Rows.Add(newRow);
                        }
                    }
                    catch (Exception exc)
                    {
                        ModComm.HandleException(exc, "Fill_LaborTables");
                    }
                reader.Close();
                }
                catch (Exception exc)
                {
                    // Reached when opening the connection or executing one of the three commands
                    // fails. Queries after the failing one do not run.
                    ModComm.HandleException(exc, "Fill_LaborTables");
                }
            }
            #endregion
            #region Parts
        /// <summary>
        /// Loads part lines from Select_Job_Parts into _partsTable, one row per part. The table is
        /// not cleared, so repeated calls append.
        /// </summary>
        private void Fill_PartsTable()
        {
            using var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            SqlDataReader reader = null;
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("EXECUTE Select_Job_Parts " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    var newRow = _partsTable.NewRow();
                    var iQty = reader.GetOrdinal("Qty");
                    var iDiscount = reader.GetOrdinal("DiscountPercent");
                    var iCore = reader.GetOrdinal("CoreAmt");
                    var iExtendedAmt = reader.GetOrdinal("PartExtendedAmt");
                    var iCost = reader.GetOrdinal("UnitCost");
                    var iUnitPrice = reader.GetOrdinal("UnitPrice");
                    var iCausal = reader.GetOrdinal("CausalPart");
                    var iIndex = reader.GetOrdinal("PartLineIndex");
                    newRow["BAC"] = Bac;
                    newRow["RO_Num"] = Ro;
                    newRow["Open_Date"] = OpenDate;
                    newRow["Line_Number"] = LINENUMBER;
                    // The part row's ID comes from PartLineIndex, not from a column named like
                    // Part_Auto_ID.
                    newRow["Part_Auto_ID"] = reader.GetInt32(iIndex);
                    // The full part number is prefix, base and suffix joined with no separator.
                    // For example, "AB" + "123" + "X" gives "AB123X". String concatenation treats
                    // a DBNull part as empty text, so missing pieces are dropped.
                    newRow["Part_Number"] = reader["ItemPrefix"].ToString() + reader["ItemBase"] + reader["ItemSuffix"];
                    newRow["Part_Prefix"] = reader["ItemPrefix"].ToString();
                    newRow["Part_Base"] = reader["ItemBase"].ToString();
                    newRow["Part_Suffix"] = reader["ItemSuffix"].ToString();
                    newRow["Item_Quantity"] = reader.GetDecimal(iQty);
                    newRow["Original_Serial_Num"] = reader["OriginalSerialNum"].ToString();
                    newRow["New_Serial_Num"] = reader["NewSerialNum"].ToString();
                    newRow["Part_Invoice_Num"] = reader["InvoiceNum"].ToString();
                    // CausalPart is stored as Failed_Part. GetBoolean throws if it is NULL.
                    newRow["Failed_Part"] = reader.GetBoolean(iCausal);
                    newRow["Condition_Code"] = reader["ConditionCode"].ToString();
                    newRow["Discount_Percent"] = reader.GetDecimal(iDiscount);
                    newRow["Core_Amt"] = reader.GetDecimal(iCore);
                    newRow["Part_Extended_Amt"] = reader.GetDecimal(iExtendedAmt);
                    newRow["Unit_Cost"] = reader.GetDecimal(iCost);
                    newRow["Unit_Price"] = reader.GetDecimal(iUnitPrice);
                    // The database column AppealAction feeds the column named Appeal_Code.
                    newRow["Appeal_Code"] = reader["AppealAction"].ToString();
                    _partsTable.Rows.Add(newRow);
                }
            }
            catch (Exception exc)
            {
                ModComm.HandleException(exc, "Fill_PartsTable");
            }
        }
        #endregion
        #region Misc (Labor, Sublet, Parts By Time)
        /// <summary>
        /// Loads miscellaneous expenses from Select_Job_MiscExpenses into _miscExpensesTable, keyed
        /// by Expense_Auto_ID. Amounts and hours are decimals, while Expense_Days is kept as text.
        /// Existing rows are not cleared.
        /// </summary>
        private void Fill_MiscTable()
        {
            using var conn = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("EXECUTE Select_Job_MiscExpenses " + "@RO_NUM = @RONUM, " + "@OPEN_DATE = @OPENDATE, " + "@BAC_CODE = @BAC, " + "@JOB_NUMBER = @JOBNUM", conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, Ro));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, OpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, Bac));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, LINENUMBER));
                using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var newRow = _miscExpensesTable.NewRow();
                        var iExpAutoID = reader.GetOrdinal("ExpenseAutoID");
                        var iExpAmt = reader.GetOrdinal("ExpenseAmt");
                        var iExpHour = reader.GetOrdinal("ExpenseHours");
                        var iFleetD = reader.GetOrdinal("FleetDiscount");
                        newRow["BAC"] = Bac;
                        newRow["RO_Num"] = Ro;
                        newRow["Open_Date"] = OpenDate;
                        newRow["Line_Number"] = LINENUMBER;
                        newRow["Expense_Auto_ID"] = reader.GetInt32(iExpAutoID);
                        newRow["Expense_Description"] = reader["ExpenseDesc"].ToString();
                        newRow["Expense_Code"] = reader["ExpenseCode"].ToString();
                        newRow["Expense_Amt"] = reader.GetDecimal(iExpAmt);
                        newRow["Expense_Hours"] = reader.GetDecimal(iExpHour);
                        newRow["Appeal_Code"] = reader["AppealCode"].ToString();
                        newRow["Invoice_Num"] = reader["InvoiceNum"].ToString();
                        newRow["Expense_Days"] = reader["ExpenseDays"].ToString();
                        // FleetDiscount is read with GetDecimal, so a NULL discount ends the loop
                        // at this row and earlier rows are kept.
                        newRow["Fleet_Discount"] = reader.GetDecimal(iFleetD);
                        _miscExpensesTable.Rows.Add(newRow);
                    }
                }
                catch (Exception exc)
                {
                    ModComm.HandleException(exc, "Fill_MiscTable");
                }
            }
            #endregion
            #region Form Loaders
        /// <summary>
        /// Builds and loads the General tab's tables, guarantees _repairTable has a first row, and
        /// then sets the claim type and job status combos from that row.
        /// </summary>
        private void Initialize_General()
        {
            // Create the columns throughout the file.
            Create_Repair_Columns();
            // Columns must exist before the fill, because the row assignments index columns by
            // name and throw if a name is missing.
            FillRepairTable();
            Create_Splits_Columns();
            Fill_SplitsTable();
            Create_FieldServiceCodes_Columns();
            Create_Transporation_Columns();
            Create_DamageCode_Columns();
            // Job Previously Submitted.
            Job_Previously_Submitted();
            // When Select_Job returned no rows, or the load failed, a placeholder row holding only
            // the four keys is added. This keeps the Rows[0] reads below from throwing.
            if (_repairTable.Rows.Count == 0)
            {
                DataRow newrow = _repairTable.NewRow();
                newrow["RO_Num"] = Ro;
                newrow["Open_Date"] = OpenDate;
                newrow["BAC"] = Bac;
                newrow["Line_Number"] = LINENUMBER;
                _repairTable.Rows.Add(newrow);
            }
            // In a placeholder row Claim_Type is DBNull, whose text is "", so that case goes to
            // the default branch.
            if (_repairTable.Rows[0]["Claim_Type"].ToString() != "")
            {
                // FindString returns the index of the first item that starts with the given text,
                // or -1 when none does.
                cmbG_ClaimType.SelectedIndex = cmbG_ClaimType.FindString(_repairTable.Rows[0]["Claim_Type"].ToString());
                if (cmbG_ClaimType.SelectedIndex == -1)
                {
                    // An unknown stored claim type falls back to the item found for "11", the same
                    // default used when the value is empty.
                    cmbG_ClaimType.SelectedIndex = cmbG_ClaimType.FindString("11");
                }
            }
            else
            {
                cmbG_ClaimType.SelectedIndex = cmbG_ClaimType.FindString("11");
            }
            // The status is trimmed before it is matched against the combo's values. A placeholder
            // row gives "".
            cmbG_JobStatus.SelectedValue = _repairTable.Rows[0]["Repair_Download_Status"].ToString().Trim();
            Available_Fields();
        }

        /// <summary>
        /// Sets up the Labor tab: create the columns, load the tech numbers, fill the labor, tech
        /// and sublet tables, refresh the labor and sublet views, and finally apply the default
        /// tech once the data is loaded.
        /// </summary>
        private void Initialize_Labor()
        {
            Create_Labor_Columns();
            Fill_TechNum();
            // Fill_LaborTables does not clear its tables, so calling Initialize_Labor again adds
            // duplicate labor, tech and sublet rows.
            Fill_LaborTables();
            RefreshLabor();
            RefreshSublets();
            Set_Default_Tech();
        }

        /// <summary>
        /// Sets up the Codes tab in two create-fill-refresh passes, first for the general codes and
        /// then for the approval codes. Each table's columns are created before it is filled and
        /// refreshed.
        /// </summary>
        private void Initialize_Codes()
        {
            Create_Codes_Columns();
            Fill_CodeTable();
            RefreshCodes();
            // Approvals.
            Create_ApprovalCodes_Columns();
            Fill_ApprovalCodeTable();
            RefreshApprovalCodes();
        }

        #endregion
    }
}

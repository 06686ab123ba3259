/*
 * Holds one repair order in memory as a DataSet of thirteen DataTables that all carry the RO
 * number, BAC and open date, fills them from SQL Server through MSSQLDbHelper, and writes the
 * header row back. Clear rebuilds the empty schema. Load and LoadBasicLineData call Clear, store
 * the key arguments and read the header row first, which throws if none exists. They then fill the
 * child tables, accept changes, take the key fields from the header row and total the job lines.
 * Per-job helpers copy labor, parts and expense rows out to detached tables and import them back
 * under a line number, while the static members act on the database directly and leave any loaded
 * instance untouched.
 */
namespace GarbeTro
{
    using GarbeTro.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    internal class RepairOrderData
    {
        /// <summary>
        /// Open date used as a query key. Clear and GetKeyValues reset it to today, and text that a
        /// load method cannot parse leaves it at DateTime.MinValue.
        /// </summary>
        private DateTime _ROOpenDate;
        /// <summary>
        /// Single container for every table. Clear replaces the tables inside it, so this DataSet
        /// object lives as long as the instance.
        /// </summary>
        private DataSet _RepairOrder = new DataSet("RepairOrder");
        private string _RONum = "";
        private string _VIN = "";
        /// <summary>
        /// Messages from the last ValidateRo call. It is null rather than an empty array when there
        /// were none, and after Clear.
        /// </summary>
        private string[] _ValidationErrors;
        private string _BAC = "";
        /// <summary>
        /// Sum of Line_Total over job rows that are not deleted, rebuilt from zero by each
        /// CalcTotals call.
        /// </summary>
        private decimal _TotalClaim;
        private decimal _TotalLabor;
        private decimal _TotalNetItems;
        private decimal _TotalParts;
        private decimal _TotalDeductible;
        private decimal _BaseTime;

        public RepairOrderData()
        {
            // Building the tables here lets every table property return a table right after
            // construction instead of null.
            this.Clear();
        }

        ~RepairOrderData()
        {
        }

        /// <summary>
        /// Gets RONum
        /// </summary>
        public string RONUM
        {
            get
            {
                // Load, LoadBasicLineData and ReloadRepairOrderJobs first set this from their
                // trimmed argument. The two load methods and ValidateRo then overwrite it with
                // RO_Num from the header row as stored.
                return this._RONum;
            }
        }
        /// <summary>
        /// Gets BAC
        /// </summary>
        public string BAC
        {
            get
            {
                return this._BAC;
            }
        }
        /// <summary>
        /// Gets Vin
        /// </summary>
        public string VIN
        {
            get
            {
                // Filled only by GetKeyValues from the header row. ReloadRepairOrderJobs leaves
                // whatever value was there before.
                return this._VIN;
            }
        }
        /// <summary>
        /// Gets Open Date
        /// </summary>
        public DateTime ROOPENDATE
        {
            get
            {
                // Today after Clear. DateTime.MinValue when a load method was given text that
                // DateTime.TryParse rejects.
                return this._ROOpenDate;
            }
        }

        // data table wrappers
        /// <summary>
        /// Gets repair order
        /// </summary>
        public DataTable REPAIRORDER
        {
            get
            {
                // The table is looked up by name on each get. Clear swaps in new table objects, so
                // a reference taken from any of these properties before Clear or a load points at
                // a table that is no longer in the DataSet.
                return this._RepairOrder.Tables["repairorder"];
            }
        }
        /// <summary>
        /// Gets repair jobs
        /// </summary>
        public DataTable REPAIRORDERJOB
        {
            get
            {
                // Job lines, one row per Line_Number under the repair order key. Most job helpers
                // in this class find rows by that number.
                return this._RepairOrder.Tables["repairs"];
            }
        }

        /// <summary>
        /// Gets splits
        /// </summary>
        public DataTable SPLITS
        {
            get
            {
                // Customer and dealer participation per job line. The table key allows one row per
                // line.
                return this._RepairOrder.Tables["splits"];
            }
        }

        /// <summary>
        /// Gets service campaigns
        /// </summary>
        public DataTable SERVICECAMPAIGNS
        {
            get
            {
                // Filled from Select_ServiceCampaigns into the table built by
                // CreateFieldServiceCodesDT. It has no primary key, so it may hold several action
                // codes for one line.
                return this._RepairOrder.Tables["service_campaigns"];
            }
        }

        /// <summary>
        /// Gets diagnostic codes
        /// </summary>
        public DataTable DIAGNOSTIC_CODES
        {
            get
            {
                return this._RepairOrder.Tables["diagnostic_codes"];
            }
        }

        /// <summary>
        /// Gets approval codes
        /// </summary>
        public DataTable APPROVAL_CODES
        {
            get
            {
                return this._RepairOrder.Tables["approval_codes"];
            }
        }

        /// <summary>
        /// Gets transportation
        /// </summary>
        public DataTable TRANSPORTATION
        {
            get
            {
                return this._RepairOrder.Tables["transportation"];
            }
        }

        /// <summary>
        /// Gets damage codes
        /// </summary>
        public DataTable DAMAGE_CODES
        {
            get
            {
                return this._RepairOrder.Tables["damage_codes"];
            }
        }

        /// <summary>
        /// Gets labor
        /// </summary>
        public DataTable SERVICELABOR
        {
            get
            {
                // Labor operations per job line. Labor_Auto_ID is the value that ties rows in the
                // tech and sublet tables to a labor row.
                return this._RepairOrder.Tables["labor"];
            }
        }

        /// <summary>
        /// Gets labor tech
        /// </summary>
        public DataTable SERVICELABOR_TECH
        {
            get
            {
                // Technician IDs read by LoadRepairOrderLabor, matched to labor rows through
                // Line_Number and Labor_Auto_ID.
                return this._RepairOrder.Tables["tech"];
            }
        }

        /// <summary>
        /// Gets labor sublets
        /// </summary>
        public DataTable SERVICELABOR_SUBLET
        {
            get
            {
                // Sublet invoices read by LoadRepairOrderLabor, carrying the same Labor_Auto_ID
                // column as the labor rows.
                return this._RepairOrder.Tables["sublet"];
            }
        }

        /// <summary>
        /// Gets parts
        /// </summary>
        public DataTable SERVICEPARTS
        {
            get
            {
                return this._RepairOrder.Tables["parts"];
            }
        }

        /// <summary>
        /// Gets Expenses
        /// </summary>
        public DataTable MISCEXPENSES
        {
            get
            {
                // Also used by the NetItems helpers, which copy, remove and import rows of this
                // table by line number.
                return this._RepairOrder.Tables["misc_expenses"];
            }
        }

        /// <summary>
        /// Gets validation errors
        /// </summary>
        public string[] VALIDATIONERRORS
        {
            get
            {
                // The field's array itself is returned. A caller that changes an element changes
                // the stored messages until the next ValidateRo or Clear.
                return this._ValidationErrors;
            }
        }

        internal void Clear()
        {
            // clear header values
            this._RONum = "";
            // Same starting value GetKeyValues uses when there is no header row.
            this._ROOpenDate = DateTime.Today;
            this._BAC = "";
            this._VIN = "";
            this._ValidationErrors = null;
            // Existing tables must go first. Adding a table whose name is already in the DataSet
            // throws DuplicateNameException, and every Create method returns a table with a fixed
            // name.
            this._RepairOrder.Tables.Clear();
            // The thirteen tables are added empty. The properties look them up by name, so this
            // order matters for the order in which WriteDataSetXml writes them.
            this._RepairOrder.Tables.Add(this.CreateRepairOrderDT());
            this._RepairOrder.Tables.Add(this.CreateRepairDT());
            this._RepairOrder.Tables.Add(this.CreateApprovalCodesDT());
            this._RepairOrder.Tables.Add(this.CreatePartsDT());
            this._RepairOrder.Tables.Add(this.CreateDiagnosticCodesDT());
            this._RepairOrder.Tables.Add(this.CreateLaborDT());
            this._RepairOrder.Tables.Add(this.CreateTechDT());
            this._RepairOrder.Tables.Add(this.CreateSubletDT());
            this._RepairOrder.Tables.Add(this.CreateMiscExpensesDT());
            this._RepairOrder.Tables.Add(this.CreateFieldServiceCodesDT());
            this._RepairOrder.Tables.Add(this.CreateSplitsDT());
            this._RepairOrder.Tables.Add(this.CreateTransportationDT());
            this._RepairOrder.Tables.Add(this.CreateDamageCodesDT());
        }

        // Create tables

        internal DataTable CreateRepairOrderDT()
        {
            // Header table. Columns added without a type are strings, so Year, Odometer and
            // EngineHoursOpenRO hold text.
            DataTable dtRepairOrder = new DataTable("repairorder");
            dtRepairOrder.Columns.Add("RO_Num");
            dtRepairOrder.Columns.Add("BAC");
            dtRepairOrder.Columns.Add("DriverCard");
            dtRepairOrder.Columns.Add("DriverName");
            dtRepairOrder.Columns.Add("SpecialVehicleDesc");
            dtRepairOrder.Columns.Add("EngineHoursOpenRO");
            dtRepairOrder.Columns.Add("VIN");
            dtRepairOrder.Columns.Add("Year");
            dtRepairOrder.Columns.Add("Make");
            dtRepairOrder.Columns.Add("Model");
            dtRepairOrder.Columns.Add("Fleet", typeof(bool));
            dtRepairOrder.Columns.Add("FleetCoName");
            dtRepairOrder.Columns.Add("FleetPONum");
            dtRepairOrder.Columns.Add("OpenDate", typeof(System.DateTime));
            dtRepairOrder.Columns.Add("AdvisorID_DMS");
            dtRepairOrder.Columns.Add("FranchiseVehicle", typeof(bool));
            dtRepairOrder.Columns.Add("Odometer");
            dtRepairOrder.Columns.Add("CustName");
            dtRepairOrder.Columns.Add("VehicleLicense");
            dtRepairOrder.Columns.Add("VehicleLicenseState");
            dtRepairOrder.Columns.Add("Flagged", typeof(bool));
            // Setting a primary key makes these three columns reject DBNull, and Rows.Add throws
            // ConstraintException for a second row with the same RO_Num, BAC and OpenDate.
            // OpenDate gets no default, so a header row must have it set before being added.
            dtRepairOrder.PrimaryKey = new DataColumn[]{dtRepairOrder.Columns["RO_Num"],
                                                        dtRepairOrder.Columns["BAC"],
                                                        dtRepairOrder.Columns["OpenDate"]};
            // Runs after the columns are added because it only walks the columns present at call
            // time.
            SetDataTableDefaultValues(ref dtRepairOrder);
            return dtRepairOrder;
        }
        /// <summary>
        /// One row per job line. Line_Number is an int, and the other key columns match the header,
        /// so a job row ties to its repair order through RO_Num, BAC and Open_Date.
        /// </summary>
        internal DataTable CreateRepairDT()
        {
            DataTable dtRepair = new DataTable("repairs");

            dtRepair.Columns.Add("RO_Num");
            dtRepair.Columns.Add("BAC");
            dtRepair.Columns.Add("Line_Number", typeof(System.Int32));
            dtRepair.Columns.Add("Repair_Download_Status");
            dtRepair.Columns.Add("Open_Date", typeof(System.DateTime));
            dtRepair.Columns.Add("Claim_Type");
            dtRepair.Columns.Add("Sub_Code");
            dtRepair.Columns.Add("Complaint_Code");
            dtRepair.Columns.Add("Complaint_Description");
            dtRepair.Columns.Add("Tech_Notes");
            dtRepair.Columns.Add("Engine_Light_Ind", typeof(bool));
            dtRepair.Columns.Add("Related_Damage_Ind", typeof(bool));
            dtRepair.Columns.Add("Manual_Review_Ind", typeof(bool));
            dtRepair.Columns.Add("Original_RO");
            dtRepair.Columns.Add("Install_Date", typeof(DateTime));
            dtRepair.Columns.Add("Elapsed_Odometer");
            dtRepair.Columns.Add("Appeal_Reason_Code");
            dtRepair.Columns.Add("Appeal_Comments");
            dtRepair.Columns.Add("Labor_Total", typeof(System.Decimal));
            dtRepair.Columns.Add("PreDefined_Repair_Code");
            dtRepair.Columns.Add("Hold_At_PreValidation", typeof(bool));
            dtRepair.Columns.Add("Completion_Date", typeof(System.DateTime));
            dtRepair.Columns.Add("Completion_Odometer");
            dtRepair.Columns.Add("Completion_Engine_Hours");
            dtRepair.Columns.Add("Fleet_Approval_Amt", typeof(System.Decimal));
            dtRepair.Columns.Add("Line_Total", typeof(System.Decimal));
            dtRepair.Columns.Add("Default_Tech");
            // Four-column key: two rows for the same line of the same repair order make Rows.Add
            // throw ConstraintException. Open_Date has no default, so it must be set before a row
            // is added.
            dtRepair.PrimaryKey = new DataColumn[]{ dtRepair.Columns["RO_Num"] ,
                                                    dtRepair.Columns["BAC"] ,
                                                    dtRepair.Columns["Open_Date"],
                                                    dtRepair.Columns["Line_Number"]};
            SetDataTableDefaultValues(ref dtRepair);
            return dtRepair;
        }

        internal DataTable CreateSplitsDT()
        {
            // Uses the same four-column key as the job table, so there is at most one split row
            // per job line.
            DataTable dt = new DataTable("splits");

            dt.Columns.Add("RO_Num");
            dt.Columns.Add("BAC");
            dt.Columns.Add("Line_Number", typeof(System.Int32));
            dt.Columns.Add("Open_Date", typeof(System.DateTime));
            dt.Columns.Add("Customer_Participation", typeof(System.Decimal));
            dt.Columns.Add("DealerParticipation", typeof(System.Decimal));
            dt.PrimaryKey = new DataColumn[]{ dt.Columns["RO_Num"] ,
                                                    dt.Columns["BAC"] ,
                                                    dt.Columns["Open_Date"],
                                                    dt.Columns["Line_Number"]};
            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        internal DataTable CreateFieldServiceCodesDT()
        {
            // Neither this table nor any table created after it in this class gets a primary key,
            // so several rows per line, and identical rows, are accepted.
            DataTable dt = new DataTable("service_campaigns");

            dt.Columns.Add("RO_Num");
            dt.Columns.Add("BAC");
            dt.Columns.Add("Line_Number", typeof(System.Int32));
            dt.Columns.Add("Open_Date", typeof(System.DateTime));
            dt.Columns.Add("Action_Code");

            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        internal DataTable CreateTransportationDT()
        {
            DataTable dt = new DataTable("transportation");

            dt.Columns.Add("RO_Num");
            dt.Columns.Add("BAC");
            dt.Columns.Add("Line_Number", typeof(System.Int32));
            dt.Columns.Add("Open_Date", typeof(System.DateTime));
            dt.Columns.Add("Carrier_Code");
            dt.Columns.Add("Invoice_Num");
            // Delivery_Date is a DateTime column and so gets no default.
            // LoadRepairOrderTransportation casts the reader value, which needs a non-null date.
            dt.Columns.Add("Delivery_Date", typeof(System.DateTime));

            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        internal DataTable CreateDamageCodesDT()
        {
            DataTable dt = new DataTable("damage_codes");

            dt.Columns.Add("RO_Num");
            dt.Columns.Add("BAC");
            dt.Columns.Add("Line_Number", typeof(System.Int32));
            dt.Columns.Add("Open_Date", typeof(System.DateTime));
            // Damage codes hang off a job line by the same four key columns but carry no column
            // linking them to a particular transportation row.
            dt.Columns.Add("Damage_Code");

            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        internal DataTable CreatePartsDT()
        {
            DataTable dtServiceParts = new DataTable("parts");

            dtServiceParts.Columns.Add("Line_Number", typeof(System.Int32));
            dtServiceParts.Columns.Add("RO_Num");
            dtServiceParts.Columns.Add("Open_Date", typeof(System.DateTime));
            dtServiceParts.Columns.Add("BAC");
            // Part_Auto_ID identifies a part row within its line. The loader fills it from
            // partlineindex.
            dtServiceParts.Columns.Add("Part_Auto_ID", typeof(System.Int32));
            // Part_Number holds the prefix, base and suffix joined together, and the three pieces
            // are also kept in their own columns.
            dtServiceParts.Columns.Add("Part_Number");
            dtServiceParts.Columns.Add("Part_Prefix");
            dtServiceParts.Columns.Add("Part_Base");
            dtServiceParts.Columns.Add("Part_Suffix");
            dtServiceParts.Columns.Add("Item_Quantity", typeof(System.Decimal));
            dtServiceParts.Columns.Add("Original_Serial_Num");
            dtServiceParts.Columns.Add("New_Serial_Num");
            dtServiceParts.Columns.Add("Part_Invoice_Num");
            dtServiceParts.Columns.Add("Failed_Part", typeof(System.Boolean));
            dtServiceParts.Columns.Add("Condition_Code");
            dtServiceParts.Columns.Add("Discount_Percent", typeof(System.Decimal));
            dtServiceParts.Columns.Add("Core_Amt", typeof(System.Decimal));
            dtServiceParts.Columns.Add("Part_Extended_Amt", typeof(System.Decimal));
            dtServiceParts.Columns.Add("Unit_Price", typeof(System.Decimal));
            dtServiceParts.Columns.Add("Unit_Cost", typeof(System.Decimal));
            dtServiceParts.Columns.Add("Appeal_Code");

            SetDataTableDefaultValues(ref dtServiceParts);
            return dtServiceParts;
        }

        internal DataTable CreateDiagnosticCodesDT()
        {
            DataTable dt = new DataTable("diagnostic_codes");

            dt.Columns.Add("Line_Number", typeof(System.Int32));
            dt.Columns.Add("RO_Num");
            dt.Columns.Add("Open_Date", typeof(System.DateTime));
            dt.Columns.Add("BAC");
            dt.Columns.Add("Code_Type");
            dt.Columns.Add("Code");

            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        internal DataTable CreateApprovalCodesDT()
        {
            DataTable dt = new DataTable("approval_codes");

            dt.Columns.Add("Line_Number", typeof(System.Int32));
            dt.Columns.Add("RO_Num");
            dt.Columns.Add("Open_Date", typeof(System.DateTime));
            dt.Columns.Add("BAC");
            dt.Columns.Add("Approval_Code");

            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        /// <summary>
        /// Labor_Auto_ID here is the value the tech and sublet tables repeat, so those rows have to
        /// be kept in step when labor rows are renumbered or replaced.
        /// </summary>
        internal DataTable CreateLaborDT()
        {
            DataTable dtServiceLabor = new DataTable("labor");

            dtServiceLabor.Columns.Add("Line_Number", typeof(System.Int32));
            dtServiceLabor.Columns.Add("RO_Num");
            dtServiceLabor.Columns.Add("Open_Date", typeof(System.DateTime));
            dtServiceLabor.Columns.Add("BAC");
            dtServiceLabor.Columns.Add("Labor_Auto_ID", typeof(System.Int32));
            dtServiceLabor.Columns.Add("Labor_Op");
            dtServiceLabor.Columns.Add("Appeal_Code");
            // Time, rate and amount columns are decimal and default to 0 through
            // SetDataTableDefaultValues.
            dtServiceLabor.Columns.Add("Time", typeof(System.Decimal));
            dtServiceLabor.Columns.Add("Labor_Level");
            dtServiceLabor.Columns.Add("Labor_Rate", typeof(System.Decimal));
            dtServiceLabor.Columns.Add("Labor_Amt", typeof(System.Decimal));
            dtServiceLabor.Columns.Add("Fleet_Discount", typeof(System.Decimal));

            SetDataTableDefaultValues(ref dtServiceLabor);
            return dtServiceLabor;
        }

        internal DataTable CreateTechDT()
        {
            DataTable dtServiceTech = new DataTable("tech");

            dtServiceTech.Columns.Add("Line_Number", typeof(System.Int32));
            dtServiceTech.Columns.Add("RO_Num");
            dtServiceTech.Columns.Add("Open_Date", typeof(System.DateTime));
            dtServiceTech.Columns.Add("BAC");
            dtServiceTech.Columns.Add("Labor_Auto_ID", typeof(System.Int32));
            // A labor row can have several tech rows, since this table has no key.
            dtServiceTech.Columns.Add("TechID_DMS");

            SetDataTableDefaultValues(ref dtServiceTech);
            return dtServiceTech;
        }

        internal DataTable CreateSubletDT()
        {
            DataTable dtServiceSublet = new DataTable("sublet");

            dtServiceSublet.Columns.Add("Line_Number", typeof(System.Int32));
            dtServiceSublet.Columns.Add("RO_Num");
            dtServiceSublet.Columns.Add("Open_Date", typeof(System.DateTime));
            dtServiceSublet.Columns.Add("BAC");
            dtServiceSublet.Columns.Add("Labor_Auto_ID", typeof(System.Int32));
            dtServiceSublet.Columns.Add("Invoice_Num");
            dtServiceSublet.Columns.Add("Sublet_Amt", typeof(System.Decimal));

            SetDataTableDefaultValues(ref dtServiceSublet);
            return dtServiceSublet;
        }

        internal DataTable CreateMiscExpensesDT()
        {
            DataTable dtNetItems = new DataTable("misc_expenses");

            dtNetItems.Columns.Add("Line_Number", typeof(System.Int32));
            dtNetItems.Columns.Add("RO_Num");
            dtNetItems.Columns.Add("Open_Date", typeof(System.DateTime));
            dtNetItems.Columns.Add("BAC");
            dtNetItems.Columns.Add("Expense_Auto_ID", typeof(System.Int32));
            dtNetItems.Columns.Add("Expense_Description");
            dtNetItems.Columns.Add("Expense_Code");
            dtNetItems.Columns.Add("Expense_Amt", typeof(System.Decimal));
            dtNetItems.Columns.Add("Expense_Hours", typeof(System.Decimal));
            dtNetItems.Columns.Add("Appeal_Code");
            dtNetItems.Columns.Add("Invoice_Num");
            // Expense_Days is added without a type, so it holds text, while Expense_Hours and
            // Expense_Amt are decimal.
            dtNetItems.Columns.Add("Expense_Days");
            dtNetItems.Columns.Add("Fleet_Discount", typeof(System.Decimal));

            SetDataTableDefaultValues(ref dtNetItems);
            return dtNetItems;
        }

        /// <summary>
        /// Gives each column a DefaultValue by its data type, so rows made by NewRow start with ""
        /// for strings, false for booleans and 0 for numbers instead of DBNull. For example, a new
        /// labor row has Labor_Op "" and Time 0. Only the column defaults change; rows already in
        /// the table keep their values.
        /// </summary>
        internal void SetDataTableDefaultValues(ref DataTable dt)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                // Type.Name is the short name, such as "String" or "Decimal". Upper-casing it
                // gives the STRING, BOOLEAN, INT32 and DECIMAL labels matched below.
                switch (dc.DataType.Name.ToUpper())
                {
                    case "STRING":
                    case "SYSTEM.STRING":
                        dc.DefaultValue = "";
                        break;
                    case "BOOLEAN":
                    case "SYSTEM.BOOLEAN":
                        dc.DefaultValue = false;
                        break;
                    case "INT32":
                    case "SYSTEM.INT32":
                    case "DOUBLE":
                    case "SYSTEM.DOUBLE":
                    case "DECIMAL":
                    case "SYSTEM.DECIMAL":
                        dc.DefaultValue = 0;
                        break;
                    // DateTime columns keep DBNull as their default. That is why every key date
                    // column has to be set explicitly before a row is added to a keyed table.
                    case "DATETIME":
                    case "SYSTEM.DATETIME":
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Inserts a new job through the Insert_Job procedure using the header keys and returns its
        /// line number, which comes from GetNextJobNumber. The row is written only to the database
        /// and REPAIRORDERJOB is not changed. The jobs have to be reloaded, for example with
        /// ReloadRepairOrderJobs, before another call will count the new line.
        /// </summary>
        internal int AddJob()
        {
            // Created outside the try so the finally block can always reach it. Close does nothing
            // harmful on a connection that never opened.
            SqlConnection cnn = new SqlConnection(OWSConfigManager.ConnectionString);
            int jobNum = this.GetNextJobNumber();
            try
            {
                // open connection
                cnn.Open();

                // create command to insert new record in table
                SqlCommand cmd = new SqlCommand(
                                                "EXECUTE Insert_Job @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @COMPLETION_DATE = @COMPLETIONDATE",
                                                cnn);
                // create parameters
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM));
                // Key values come from the properties, which hold what the last load or
                // GetKeyValues set.
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, this.ROOPENDATE));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, this.BAC));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, jobNum));
                // the completion date is set to the open date
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@COMPLETIONDATE", SqlDbType.DateTime, 3, this.ROOPENDATE));
                // execute the command
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Errors go to ModComm.HandleException under the label "Fill_RepairTable" and are
                // not rethrown here. The method therefore still returns jobNum after a failed
                // insert.
                ModComm.HandleException(ex, "Fill_RepairTable");
            }
            finally
            {
                cnn.Close();
            }
            // return
            return jobNum;
        }
        /// <summary>
        /// Adds a caller-built row to the job table and gives it the next free line number. The row
        /// has to come from REPAIRORDERJOB.NewRow with RO_Num, BAC and Open_Date filled, since the
        /// key rejects DBNull.
        /// </summary>
        internal int AddJob(DataRow value)
        {
            this.REPAIRORDERJOB.Rows.Add(value);
            // Changing a key column of an added row re-checks the key. The check passes because
            // the new number is one past the highest existing line.
            value["Line_Number"] = this.GetNextJobNumber();
            return (int)value["Line_Number"];
        }

        // delete job from repairorderjobs
        internal void RemoveJob(int lineNumber)
        {
            // Deletes only the first live row with the given line number. It touches no labor,
            // parts or other child rows of that line.
            foreach (DataRow dr in this.REPAIRORDERJOB.Rows)
            {
                // Reading fields of a Deleted row throws DeletedRowInaccessibleException, so such
                // rows are skipped.
                if (dr.RowState != DataRowState.Deleted)
                {
                    if ((int)dr["Line_Number"] == lineNumber)
                    {
                        // Delete removes a row added since the last AcceptChanges at once and only
                        // marks other rows Deleted. Returning right away keeps the foreach from
                        // continuing over a collection that may have just shrunk.
                        dr.Delete();
                        return;
                    }
                }
            }
        }

        private int GetNextJobNumber()
        {
            int jobnum = 0;
            foreach (DataRow dr in this.REPAIRORDERJOB.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if ((int)dr["Line_Number"] > jobnum)
                    {
                        jobnum = (int)dr["Line_Number"];
                    }
                }
            }
            jobnum++;
            return jobnum;
        }

        // load repairorderjobs
        internal void LoadBasicLineData(string ro, string roOpenDate, string Bac)
        {
            // Clearing first discards all rows and earlier changes, including unsaved ones.
            this.Clear();
            // The RO number is trimmed and the BAC is stored as given. Both are replaced by the
            // header values in GetKeyValues once the header is found.
            this._RONum = ro.Trim();
            // TryParse uses the current culture. On failure the out field is already
            // DateTime.MinValue, and LoadRepairOrder then throws unless a header exists for that
            // date.
            if (!DateTime.TryParse(roOpenDate, out this._ROOpenDate))
            {
                this._ROOpenDate = new DateTime();
            }
            this._BAC = Bac;
            // Throws when no header row matches. The exception leaves this instance cleared, with
            // the key fields still set from the arguments.
            this.LoadRepairOrder();
            this.LoadRepairOrderJobs();
            // After this every loaded row is Unchanged, so later row states reflect only the
            // caller's edits.
            this._RepairOrder.AcceptChanges();
            // Replaces the argument-based keys with the values stored in the header row, untrimmed
            // as read from the database, and sets VIN.
            this.GetKeyValues();
            // Needs a non-null Line_Total on every live job row, since Convert.ToDecimal rejects
            // DBNull.
            this.CalcTotals();
        }

        // load repairorderjobs
        internal void Load(string ro, string roOpenDate, string Bac)
        {
            this.Clear();
            this._RONum = ro.Trim();
            if (!DateTime.TryParse(roOpenDate, out this._ROOpenDate))
            {
                this._ROOpenDate = new DateTime();
            }
            this._BAC = Bac;
            // The header comes first, so a missing repair order stops the load before any of the
            // other queries run.
            this.LoadRepairOrder();
            this.LoadRepairOrderJobs();
            this.LoadRepairOrderDiagnosticCodes();
            this.LoadRepairOrderApprovalCodes();
            // Fills three tables: labor, then techs, then sublets.
            this.LoadRepairOrderLabor();
            this.LoadRepairOrderParts();
            this.LoadRepairOrderServiceCampaigns();
            this.LoadRepairOrderMiscExpenses();
            this.LoadRepairOrderSplits();
            // Also fills DAMAGE_CODES from a second query in the same method.
            this.LoadRepairOrderTransportation();
            // now that repair order is loaded, mark all changes as accepted.
            this._RepairOrder.AcceptChanges();
            // As in LoadBasicLineData, the key fields end up as stored in the header row rather
            // than as passed.
            this.GetKeyValues();
            this.CalcTotals();
        }

        /// <summary>
        /// Refreshes only the job rows from Select_Repairs and leaves every other table as it is.
        /// Rows.Clear drops the old job rows outright rather than marking them Deleted, and no
        /// AcceptChanges follows, so the new rows stay in Added state. Only eleven columns are
        /// read; the rest keep their defaults, such as "" for Sub_Code and DBNull for Install_Date.
        /// The key fields keep the argument values because GetKeyValues is not called.
        /// </summary>
        internal void ReloadRepairOrderJobs(string ro, string roOpenDate, string Bac)
        {
            this.REPAIRORDERJOB.Rows.Clear();
            this._RONum = ro.Trim();
            if (!DateTime.TryParse(roOpenDate, out this._ROOpenDate))
            {
                this._ROOpenDate = new DateTime();
            }
            this._BAC = Bac;
            DataRow drNew;
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, this.BAC);
            // Uses the same procedure and parameters as LoadRepairOrderJobs, so it returns the
            // rows a full load would return for the same keys.
            SqlDataReader rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_Repairs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.REPAIRORDERJOB.NewRow();
                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["Open_Date"] = rdTemp["opendate"];
                drNew["Claim_Type"] = rdTemp["claimtype"];
                drNew["Complaint_Code"] = rdTemp["complaintcode"];
                drNew["Complaint_Description"] = rdTemp["complaintdesc"];
                drNew["Tech_Notes"] = rdTemp["technotes"];
                drNew["Engine_Light_Ind"] = rdTemp["enginelightind"];
                drNew["Repair_Download_Status"] = rdTemp["linestatus"];
                drNew["Line_Total"] = rdTemp["linetotal"];
                // Duplicate jobnum values in the result would make this Add throw
                // ConstraintException, since Line_Number is part of the job key.
                this.REPAIRORDERJOB.Rows.Add(drNew);
            }
            rdTemp.Close();
        }

        /// <summary>
        /// Reads the header row for the current keys from [ro] into REPAIRORDER. It is the only
        /// loader that fails on an empty result.
        /// </summary>
        private void LoadRepairOrder()
        {
            DataRow drNew;
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, this.BAC);
            SqlDataReader rdTemp = MSSQLDbHelper.ExecuteReader("SELECT * FROM [ro] WHERE [ronum]=@RONUM AND [opendate] = @OPENDATE AND BAC = @BAC", cp);
            // An empty result throws with the RO number in the message, and callers of Load see
            // this exception directly.
            if (!rdTemp.HasRows)
            {
                throw new Exception("Invalid repair order number. '" + this.RONUM + "'");
            }
            // Only the first row is read; any further matching rows are ignored.
            rdTemp.Read();
            drNew = this.REPAIRORDER.NewRow();
            drNew["RO_Num"] = rdTemp["ronum"];
            drNew["BAC"] = rdTemp["bac"];
            drNew["DriverCard"] = rdTemp["drivercardid"];
            drNew["DriverName"] = rdTemp["drivergivenname"];
            drNew["SpecialVehicleDesc"] = rdTemp["specialvehicledesc"];
            drNew["EngineHoursOpenRO"] = rdTemp["enginehoursopenro"];
            drNew["VIN"] = rdTemp["vin"];
            drNew["Year"] = rdTemp["year"];
            drNew["Make"] = rdTemp["make"];
            drNew["Model"] = rdTemp["model"];
            drNew["Fleet"] = rdTemp["fleet"];
            drNew["FleetCoName"] = rdTemp["fleetconame"];
            drNew["FleetPONum"] = rdTemp["fleetponum"];
            drNew["OpenDate"] = rdTemp["opendate"];
            // Advisor IDs are left-padded with zeros to two characters: "7" becomes "07" and "12"
            // stays "12". A DBNull value, whose ToString is empty, becomes "00". SaveRepairOrder
            // writes the value back as a two-character string.
            drNew["AdvisorID_DMS"] = rdTemp["advisorid"].ToString().PadLeft(2, '0');
            drNew["Odometer"] = rdTemp["odometer"];
            drNew["FranchiseVehicle"] = rdTemp["franchisevehicle"];
            drNew["CustName"] = rdTemp["custname"];
            drNew["VehicleLicense"] = rdTemp["licenseNum"];
            // A blank or whitespace-only license state falls back to the configured dealer state.
            // A repair order saved afterwards therefore carries that state even if none was
            // stored.
            if (rdTemp["licensestate"].ToString().Trim() == string.Empty)
            {
                drNew["VehicleLicenseState"] = OWSConfigManager.Settings.DealerState;
            }
            else
            {
                drNew["VehicleLicenseState"] = rdTemp["licensestate"];
            }
            drNew["Flagged"] = rdTemp["flagged"];

            // Rows.Add enforces the header key, so a null opendate from the query would throw
            // here.
            this.REPAIRORDER.Rows.Add(drNew);
            rdTemp.Close();
        }

        /// <summary>
        /// Fills every job column except Default_Tech from Select_Repairs, with each reader column
        /// looked up by name.
        /// </summary>
        private void LoadRepairOrderJobs()
        {
            DataRow drNew;
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, this.BAC);
            SqlDataReader rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_Repairs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.REPAIRORDERJOB.NewRow();
                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["Open_Date"] = rdTemp["opendate"];
                drNew["Claim_Type"] = rdTemp["claimtype"];
                drNew["Sub_Code"] = rdTemp["subcode"];
                drNew["Complaint_Code"] = rdTemp["complaintcode"];
                drNew["Complaint_Description"] = rdTemp["complaintdesc"];
                drNew["Tech_Notes"] = rdTemp["technotes"];
                drNew["Engine_Light_Ind"] = rdTemp["enginelightind"];
                drNew["Related_Damage_Ind"] = rdTemp["relateddamageind"];
                drNew["Manual_Review_Ind"] = rdTemp["manualreviewind"];
                drNew["Original_RO"] = rdTemp["originalronum"];
                // A DBNull install date is copied as DBNull, which this non-key column allows.
                drNew["Install_Date"] = rdTemp["installdate"];
                drNew["Elapsed_Odometer"] = rdTemp["elapsedodometer"];
                drNew["Appeal_Reason_Code"] = rdTemp["appealreasoncode"];
                drNew["Appeal_Comments"] = rdTemp["appealcomments"];
                drNew["Labor_Total"] = rdTemp["labortotal"];
                drNew["PreDefined_Repair_Code"] = rdTemp["predefinedrepaircode"];
                drNew["Hold_At_PreValidation"] = rdTemp["holdatprevalidation"];
                // Completion_Date may likewise be DBNull; only the key columns refuse it.
                drNew["Completion_Date"] = rdTemp["completiondate"];
                drNew["Completion_Odometer"] = rdTemp["completionodometer"];
                drNew["Completion_Engine_Hours"] = rdTemp["completionenginehours"];
                drNew["Fleet_Approval_Amt"] = rdTemp["fleetapprovedamt"];
                drNew["Repair_Download_Status"] = rdTemp["linestatus"];
                drNew["Line_Total"] = rdTemp["linetotal"];
                this.REPAIRORDERJOB.Rows.Add(drNew);
            }
            rdTemp.Close();
        }

        // load in Diagnostic Codes
        private void LoadRepairOrderDiagnosticCodes()
        {
            DataRow drNew;
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, this.BAC);
            SqlDataReader rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_DiagnosticCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.DIAGNOSTIC_CODES.NewRow();
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["BAC"] = rdTemp["bac"];
                // The explicit cast throws InvalidCastException for DBNull, so this query must
                // return a date for every row. SqlDataReader's name lookup falls back to a
                // case-insensitive match, so "OpenDate" finds an "opendate" column.
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["Code_Type"] = rdTemp["codetype"];
                drNew["Code"] = rdTemp["codestring"];
                this.DIAGNOSTIC_CODES.Rows.Add(drNew);
            }
            rdTemp.Close();
        }

        // load in Approval Codes
        private void LoadRepairOrderApprovalCodes()
        {
            DataRow drNew;
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, this.BAC);
            SqlDataReader rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_ApprovalCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.APPROVAL_CODES.NewRow();
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["Approval_Code"] = rdTemp["approvalcode"];
                this.APPROVAL_CODES.Rows.Add(drNew);
            }
            rdTemp.Close();
        }

        // load in Service Labor
        private void LoadRepairOrderLabor()
        {
            DataRow drNew;
            // create parameters
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, this.BAC);
            SqlDataReader rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_Labor @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.SERVICELABOR.NewRow();

                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["BAC"] = rdTemp["bac"];
                // The tech and sublet rows below store laborautoid in the same column, which is
                // the link between them and this labor row.
                drNew["Labor_Auto_ID"] = rdTemp["laborautoid"];
                drNew["Labor_Op"] = rdTemp["laborop"];
                drNew["Labor_Level"] = rdTemp["laborlevel"];
                drNew["Labor_Rate"] = rdTemp["laborrate"];
                drNew["Labor_Amt"] = rdTemp["laboramt"];
                drNew["Fleet_Discount"] = rdTemp["fleetdiscount"];
                drNew["Appeal_Code"] = rdTemp["appealCode"];
                drNew["Time"] = rdTemp["labortime"];

                this.SERVICELABOR.Rows.Add(drNew);
            }
            rdTemp.Close();

            // create parameters
            cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, this.BAC);
            rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_Labor_Techs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.SERVICELABOR_TECH.NewRow();

                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["Labor_Auto_ID"] = rdTemp["laborautoid"];
                drNew["TechID_DMS"] = rdTemp["techiddms"];

                this.SERVICELABOR_TECH.Rows.Add(drNew);
            }
            rdTemp.Close();

            // create parameters
            cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, this.BAC);
            rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_Labor_Sublets @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.SERVICELABOR_SUBLET.NewRow();

                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["Labor_Auto_ID"] = rdTemp["laborautoid"];
                drNew["Invoice_Num"] = rdTemp["invoicenum"];
                drNew["Sublet_Amt"] = rdTemp["subletamt"];

                this.SERVICELABOR_SUBLET.Rows.Add(drNew);
            }
            rdTemp.Close();

        }

        /// <summary>
        /// Reads parts for every job line from Select_Parts.
        /// </summary>
        private void LoadRepairOrderParts()
        {
            DataRow drNew;
            SqlDataReader rdTemp;
            // create parameters
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, this.BAC);
            rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_Parts @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.SERVICEPARTS.NewRow();
                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["Part_Auto_ID"] = rdTemp["partlineindex"];
                // Concatenates prefix, base and suffix with nothing between them: "AB", "1234" and
                // "X" give "AB1234X". A DBNull piece adds nothing, since its ToString is empty.
                drNew["Part_Number"] = rdTemp["ItemPrefix"].ToString() + rdTemp["ItemBase"].ToString() + rdTemp["ItemSuffix"].ToString();
                drNew["Part_Prefix"] = rdTemp["ItemPrefix"];
                drNew["Part_Base"] = rdTemp["ItemBase"];
                drNew["Part_Suffix"] = rdTemp["ItemSuffix"];
                // The decimal and bool casts here need non-null values of exactly those types. A
                // DBNull, or a value boxed as another numeric type, throws InvalidCastException.
                drNew["Item_Quantity"] = (decimal)rdTemp["qty"];
                drNew["Original_Serial_Num"] = rdTemp["OriginalSerialNum"];
                drNew["New_Serial_Num"] = rdTemp["NewSerialNum"];
                drNew["Part_Invoice_Num"] = rdTemp["InvoiceNum"];
                // CausalPart from the query fills Failed_Part.
                drNew["Failed_Part"] = (bool)rdTemp["CausalPart"];
                drNew["Condition_Code"] = rdTemp["ConditionCode"];
                drNew["Discount_Percent"] = (decimal)rdTemp["DiscountPercent"];
                drNew["Unit_Price"] = (decimal)rdTemp["UnitPrice"];
                drNew["Unit_Cost"] = (decimal)rdTemp["UnitCost"];
                drNew["Core_Amt"] = (decimal)rdTemp["CoreAmt"];
                drNew["Part_Extended_Amt"] = (decimal)rdTemp["PartExtendedAmt"];
                // AppealAction from the query fills Appeal_Code.
                drNew["Appeal_Code"] = rdTemp["AppealAction"];
                this.SERVICEPARTS.Rows.Add(drNew);
            }
            rdTemp.Close();
        }

        /// <summary>
        /// Adds one row per action code returned by Select_ServiceCampaigns.
        /// </summary>
        private void LoadRepairOrderServiceCampaigns()
        {
            DataRow drNew;
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, this.BAC);
            SqlDataReader rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_ServiceCampaigns @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);

            while (rdTemp.Read())
            {
                drNew = this.SERVICECAMPAIGNS.NewRow();
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["Action_Code"] = rdTemp["ActionCode"];

                this.SERVICECAMPAIGNS.Rows.Add(drNew);
            }
            rdTemp.Close();
        }

        /// <summary>
        /// Expense_Auto_ID and Expense_Description are not read here and keep their defaults of 0
        /// and "".
        /// </summary>
        private void LoadRepairOrderMiscExpenses()
        {
            DataRow drNew;
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, this.BAC);
            SqlDataReader rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_MiscExpenses @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.MISCEXPENSES.NewRow();
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["Expense_Code"] = rdTemp["expensecode"];
                drNew["Expense_Amt"] = rdTemp["expenseamt"];
                drNew["Expense_Hours"] = rdTemp["expensehours"];
                drNew["Appeal_Code"] = rdTemp["appealcode"];
                drNew["Invoice_Num"] = rdTemp["invoicenum"];
                drNew["Expense_Days"] = rdTemp["expensedays"];
                drNew["Fleet_Discount"] = rdTemp["fleetdiscount"];

                this.MISCEXPENSES.Rows.Add(drNew);
            }
            rdTemp.Close();
        }

        /// <summary>
        /// Fills TRANSPORTATION and then DAMAGE_CODES from two queries, closing the first reader
        /// before opening the second.
        /// </summary>
        private void LoadRepairOrderTransportation()
        {
            DataRow drNew;
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, this.BAC);
            SqlDataReader rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_Transportation @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.TRANSPORTATION.NewRow();
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["Carrier_Code"] = rdTemp["carriercode"];
                drNew["Invoice_Num"] = rdTemp["invoicenum"];
                // A transportation row with no delivery date makes this cast throw.
                drNew["Delivery_Date"] = (DateTime)rdTemp["deliverydate"];

                this.TRANSPORTATION.Rows.Add(drNew);
            }
            rdTemp.Close();

            cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, this.BAC);
            rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_Transportation_DamageCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.DAMAGE_CODES.NewRow();
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["Damage_Code"] = rdTemp["damagecode"];
                this.DAMAGE_CODES.Rows.Add(drNew);
            }
            rdTemp.Close();
        }

        /// <summary>
        /// Splits use the four-column key, so two result rows for the same jobnum make Rows.Add
        /// throw ConstraintException.
        /// </summary>
        private void LoadRepairOrderSplits()
        {
            DataRow drNew;
            SqlParameter[] cp = new SqlParameter[3];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, this.RONUM);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, this.ROOPENDATE);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, this.BAC);
            SqlDataReader rdTemp = MSSQLDbHelper.ExecuteReader("EXECUTE Select_Splits @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC", cp);
            while (rdTemp.Read())
            {
                drNew = this.SPLITS.NewRow();
                drNew["RO_Num"] = rdTemp["ronum"];
                drNew["BAC"] = rdTemp["bac"];
                drNew["Open_Date"] = (DateTime)rdTemp["OpenDate"];
                drNew["Line_Number"] = rdTemp["jobnum"];
                drNew["Customer_Participation"] = rdTemp["CustomerParticipation"];
                drNew["DealerParticipation"] = rdTemp["DealerParticipation"];

                this.SPLITS.Rows.Add(drNew);
            }
            rdTemp.Close();
        }

        // save repairorderjobs
        internal void Save(string origBAC, string RONum, string ROOpenDate, string BAC)
        {
            // ValidateRo also reloads the key fields from the header row through GetKeyValues.
            this.ValidateRo();
            this.CalcTotals();
            // Keys come from the arguments, not the stored fields, and origBAC goes into the key
            // parameter set.
            this.SaveRepairOrder(origBAC, RONum, ROOpenDate, BAC);
            // now that repair order has been saved, mark all changes as accepted.
            this._RepairOrder.AcceptChanges();
        }

        /// <summary>
        /// Sends fourteen header values and three key parameters to MSSQLDbHelper.ExecuteSqlUpdate
        /// for table "RO". It needs a header row at index 0; an empty REPAIRORDER throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void SaveRepairOrder(string origBAC, string RONum, string ROOpenDate, string BAC)
        {

            // get datarow
            DataRow dr = this.REPAIRORDER.Rows[0];
            SqlParameter[] cp = new SqlParameter[3];
            SqlParameter[] cv = new SqlParameter[14];
            // set keys
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, RONum);
            // The open date is passed in its string form with SqlDbType.DateTime.
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, ROOpenDate);
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@ORIGINALBAC", SqlDbType.VarChar, 15, origBAC);
            cv[0] = MSSQLDbHelper.CreateSqlParameter("@DRIVERCARDID", SqlDbType.VarChar, 30, dr["DriverCard"]);
            cv[1] = MSSQLDbHelper.CreateSqlParameter("@DRIVERGIVENNAME", SqlDbType.VarChar, 30, dr["DriverName"]);
            cv[2] = MSSQLDbHelper.CreateSqlParameter("@SPECIALVEHICLEDESC", SqlDbType.VarChar, 50, dr["SpecialVehicleDesc"]);
            cv[3] = MSSQLDbHelper.CreateSqlParameter("@ENGINEHOURSOPENRO", SqlDbType.VarChar, 10, dr["EngineHoursOpenRO"]);
            cv[4] = MSSQLDbHelper.CreateSqlParameter("@VIN", SqlDbType.VarChar, 17, dr["VIN"]);
            cv[5] = MSSQLDbHelper.CreateSqlParameter("@FLEET", SqlDbType.Bit, 17, dr["Fleet"]);
            cv[6] = MSSQLDbHelper.CreateSqlParameter("@FLEETCONAME", SqlDbType.VarChar, 50, dr["FleetCoName"]);
            cv[7] = MSSQLDbHelper.CreateSqlParameter("@FLEETPONUM", SqlDbType.VarChar, 16, dr["FleetPONum"]);
            cv[8] = MSSQLDbHelper.CreateSqlParameter("@LICENSENUM", SqlDbType.VarChar, 10, dr["VehicleLicense"]);
            cv[9] = MSSQLDbHelper.CreateSqlParameter("@LICENSESTATE", SqlDbType.VarChar, 2, dr["VehicleLicenseState"]);
            // Two characters, the width LoadRepairOrder pads advisor IDs to.
            cv[10] = MSSQLDbHelper.CreateSqlParameter("@ADVISORID", SqlDbType.VarChar, 2, dr["AdvisorID_DMS"]);
            cv[11] = MSSQLDbHelper.CreateSqlParameter("@ODOMETER", SqlDbType.VarChar, 7, dr["Odometer"]);
            cv[12] = MSSQLDbHelper.CreateSqlParameter("@FRANCHISEVEHICLE", SqlDbType.Bit, 0, dr["FranchiseVehicle"]);
            // Stamped with local time at the moment of saving, not taken from the row.
            cv[13] = MSSQLDbHelper.CreateSqlParameter("@LASTUPDATED", SqlDbType.DateTime, 0, DateTime.Now);

            MSSQLDbHelper.ExecuteSqlUpdate("RO", cv, cp);
        }

        /// <summary>
        /// Rebuilds the error list from scratch and returns how many messages it found, or 0 when
        /// there are none. With no header row, GetKeyValues leaves the RO number and BAC empty,
        /// which gives two messages and a return of 2.
        /// </summary>
        internal int ValidateRo()
        {
            this._ValidationErrors = null;
            ArrayList alErrorList = new ArrayList();
            // Validation looks at the header row's values, not at whatever the key fields held
            // before.
            this.GetKeyValues();

            if (this._RONum.Trim() == "")
            {
                alErrorList.Add("Missing repair order number.");
            }
            if (this._BAC.Trim() == "")
            {
                alErrorList.Add("Missing FDC code.");
            }
            if (this._ROOpenDate.ToString().Trim() == "")
            {
                alErrorList.Add("Missing repair order open date.");
            }

            // set validation errors
            if (alErrorList.Count > 0)
            {
                // The ArrayList is copied into a string array, and the count returned equals its
                // length.
                this._ValidationErrors = (string[])alErrorList.ToArray(typeof(string));
                return this._ValidationErrors.Length;
            }
            return 0;
        }

        /// <summary>
        /// Writes the current rows of all thirteen tables as XML without schema to the named file.
        /// DataSet.WriteXml creates the file or overwrites it.
        /// </summary>
        internal void WriteDataSetXml(string fileName)
        {
            this._RepairOrder.WriteXml(fileName);
        }

        /// <summary>
        /// Returns a detached copy of one job's labor rows in a new table with the labor schema, so
        /// they can be edited apart from SERVICELABOR. It pairs with RemoveLaborForJob and
        /// ImportLaborForJob: after editing the copy, remove the job's rows and then import the
        /// copy, in that order. The labor table has no key, so importing first would leave both
        /// sets.
        /// </summary>
        internal DataTable GetLaborForJob(int lineNumber)
        {
            DataTable dt = CreateLaborDT();
            // DataTable.Select skips deleted rows by default. The filter is built from an int, for
            // example "Line_Number=3".
            DataRow[] drArray = this.SERVICELABOR.Select("Line_Number=" + lineNumber.ToString());
            for (int i = 0; i < drArray.Length; i++)
            {
                // ImportRow copies values and row state, so rows that were Unchanged stay
                // Unchanged in the copy.
                dt.ImportRow(drArray[i]);
            }
            return dt;
        }

        /// <summary>
        /// Takes a job's labor rows out of SERVICELABOR entirely. Rows.Remove leaves no Deleted row
        /// behind, unlike the Delete used in RemoveJob.
        /// </summary>
        internal void RemoveLaborForJob(int lineNumber)
        {
            DataRow dr;
            // Walks backwards because each Remove shifts later rows down. Going forwards would
            // skip the row after each removal.
            for (int i = this.SERVICELABOR.Rows.Count - 1; i >= 0; i--)
            {
                dr = this.SERVICELABOR.Rows[i];
                if (lineNumber == (int)dr["Line_Number"])
                {
                    this.SERVICELABOR.Rows.Remove(dr);
                }
            }
        }

        internal void ImportLaborForJob(int lineNumber, DataTable dtLabor)
        {
            foreach (DataRow dr in dtLabor.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                dr["Line_Number"] = lineNumber;
                // ImportRow keeps each row's state, so rows added to the copy arrive as Added.
                this.SERVICELABOR.ImportRow(dr);
            }
        }

        /// <summary>
        /// Parts counterpart of GetLaborForJob, built on the parts schema. It pairs with
        /// RemovePartsForJob and ImportPartsForJob in the same copy, remove, import order.
        /// </summary>
        internal DataTable GetPartsForJob(int lineNumber)
        {
            DataTable dt = CreatePartsDT();
            DataRow[] drArray = this.SERVICEPARTS.Select("Line_Number=" + lineNumber.ToString());
            for (int i = 0; i < drArray.Length; i++)
            {
                dt.ImportRow(drArray[i]);
            }
            return dt;
        }

        /// <summary>
        /// Removes parts rows backwards, in the same way RemoveLaborForJob removes labor rows.
        /// </summary>
        internal void RemovePartsForJob(int lineNumber)
        {
            DataRow dr;
            for (int i = this.SERVICEPARTS.Rows.Count - 1; i >= 0; i--)
            {
                dr = this.SERVICEPARTS.Rows[i];
                if (lineNumber == (int)dr["Line_Number"])
                {
                    this.SERVICEPARTS.Rows.Remove(dr);
                }
            }
        }

        /// <summary>
        /// Works like ImportLaborForJob for parts, including the change to Line_Number on the
        /// caller's rows.
        /// </summary>
        internal void ImportPartsForJob(int lineNumber, DataTable dtParts)
        {
            foreach (DataRow dr in dtParts.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    dr["Line_Number"] = lineNumber;
                    this.SERVICEPARTS.ImportRow(dr);
                }
            }
        }

        /// <summary>
        /// Net items are the misc_expenses rows and follow the same copy, remove, import cycle as
        /// labor and parts.
        /// </summary>
        internal DataTable GetNetItemsForJob(int lineNumber)
        {
            DataTable dt = CreateMiscExpensesDT();
            DataRow[] drArray = this.MISCEXPENSES.Select("Line_Number=" + lineNumber.ToString());
            for (int i = 0; i < drArray.Length; i++)
            {
                dt.ImportRow(drArray[i]);
            }
            return dt;
        }

        /// <summary>
        /// Removes misc_expenses rows backwards so that no index is skipped.
        /// </summary>
        internal void RemoveNetItemsForJob(int lineNumber)
        {
            DataRow dr;
            for (int i = this.MISCEXPENSES.Rows.Count - 1; i >= 0; i--)
            {
                dr = this.MISCEXPENSES.Rows[i];
                if (lineNumber == (int)dr["Line_Number"])
                {
                    this.MISCEXPENSES.Rows.Remove(dr);
                }
            }
        }

        /// <summary>
        /// Imports net items under the given line number, skipping deleted rows and renumbering the
        /// caller's rows in place.
        /// </summary>
        internal void ImportNetItemsForJob(int lineNumber, DataTable dtNetItems)
        {
            foreach (DataRow dr in dtNetItems.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    dr["Line_Number"] = lineNumber;
                    this.MISCEXPENSES.ImportRow(dr);
                }
            }
        }

        /// <summary>
        /// Recomputes the claim total from scratch as the sum of Line_Total over live job rows.
        /// Lines of 100.50 and 49.50 plus a deleted line of 20 give 150.00, and an empty job table
        /// gives 0.
        /// </summary>
        internal void CalcTotals()
        {
            this.CalcClear();
            foreach (DataRow dr in this.REPAIRORDERJOB.Rows)
            {
                // Compares the state's name as text. A Deleted row would throw when Line_Total is
                // read.
                if (dr.RowState.ToString() != "Deleted")
                {
                    // Convert.ToDecimal throws on DBNull, so every live job row needs a
                    // Line_Total. Rows made by NewRow start at 0.
                    this._TotalClaim += Convert.ToDecimal(dr["Line_Total"]);
                }
            }
        }

        /// <summary>
        /// Resets the five running totals to zero.
        /// </summary>
        internal void CalcClear()
        {
            this._TotalClaim = 0;
            this._TotalLabor = 0;
            this._TotalNetItems = 0;
            this._TotalParts = 0;
            this._TotalDeductible = 0;
        }

        /// <summary>
        /// Reads common yes/no spellings case-insensitively after trimming: " yes " and "t" give
        /// true, while "0", "N", "no" and "" give false. A null argument throws
        /// NullReferenceException at ToUpper.
        /// </summary>
        private bool GetBoolean(string value)
        {
            value = value.ToUpper().Trim();
            switch (value)
            {
                case "1":
                case "Y":
                case "T":
                case "TRUE":
                case "YES":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the RO number, BAC, open date and VIN from the first header row. They are reset
        /// first, so an empty header table leaves empty strings and today's date.
        /// </summary>
        private void GetKeyValues()
        {
            this._RONum = "";
            this._BAC = "";
            this._ROOpenDate = DateTime.Today;
            this._VIN = "";

            if (this.REPAIRORDER.Rows.Count == 0)
            {
                return;
            }
            DataRow roRow = this.REPAIRORDER.Rows[0];
            // The direct casts need real values; a DBNull in any of these four columns throws
            // InvalidCastException.
            this._RONum = (string)roRow["RO_Num"];
            this._BAC = (string)roRow["BAC"];
            this._ROOpenDate = (DateTime)roRow["OpenDate"];
            this._VIN = (string)roRow["VIN"];
        }

        /// <summary>
        /// Returns the live row itself, so changes made through it go straight into REPAIRORDERJOB.
        /// Returns null when no undeleted row has that line number.
        /// </summary>
        internal DataRow GetJobDataRow(int lineNumber)
        {
            foreach (DataRow dr in this.REPAIRORDERJOB.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if ((int)dr["Line_Number"] == lineNumber)
                    {
                        return dr;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Recomputes a repair order's status from its job rows in the database and writes it back.
        /// The query selects by RO number alone, across all open dates and BAC values. It renames
        /// status to Repair_Download_Status so GetRepairOrderStatus can read it. The same RO number
        /// parameter array is then passed as the key set for the update of "repairorder".
        /// </summary>
        internal static void SetRepairOrderStatus(string ronum)
        {
            SqlParameter[] cp = new SqlParameter[1];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, ronum);
            DataTable dtStatus = MSSQLDbHelper.ExecuteDataTable("SELECT [jobnum], [status] AS [Repair_Download_Status] FROM [repairorderjob] WHERE [ronum]=@RONUM", cp);
            // Works on database rows only; an instance loaded in memory is not updated.
            string strStatus = RepairOrderData.GetRepairOrderStatus(dtStatus);
            SqlParameter[] cv = new SqlParameter[1];
            cv[0] = MSSQLDbHelper.CreateSqlParameter("@ROSTATUS", SqlDbType.VarChar, 1, strStatus);
            MSSQLDbHelper.ExecuteSqlUpdate("repairorder", cv, cp);
        }

        /// <summary>
        /// Maps the status letters of a set of job rows to one repair order status. If every live
        /// row is paid the result is "P", otherwise any rejected row gives "R", and everything else
        /// gives "". For example, P and P give "P", P, R and U give "R", and P and U give "". A
        /// table with no live rows also gives "P", since 0 rows equals 0 paid.
        /// </summary>
        internal static string GetRepairOrderStatus(DataTable repairorderjob)
        {
            string status = "";
            int linecount = 0;
            int linecount_New = 0;
            int linecount_Reject = 0;
            int linecount_Paid = 0;
            int linecount_Error = 0;
            int linecount_Pending = 0;
            int linecount_Kept = 0;


            foreach (DataRow dr in repairorderjob.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    linecount++;
                    // Statuses are trimmed and upper-cased before matching, and blank, H and N all
                    // count as new. Letters outside the listed ones are counted in linecount only,
                    // so they keep the result from being "P".
                    switch (dr["Repair_Download_Status"].ToString().Trim().ToUpper())
                    {
                        case "":
                        case "H":
                        case "N":
                            linecount_New++;
                            break;
                        case "R":
                            linecount_Reject++;
                            break;
                        case "P":
                            linecount_Paid++;
                            break;
                        case "E":
                            linecount_Error++;
                            break;
                        case "U":
                            linecount_Pending++;
                            break;
                        case "K":
                            linecount_Kept++;
                            break;
                        default:
                            break;
                    }

                }
            }
            // Checked first, so a fully paid order is never reported as rejected.
            if (linecount == linecount_Paid)
            {
                status = "P";
            }
            else if (linecount_Reject > 0) // at least one rejected line
            {
                status = "R";
            }
            else if (linecount_Pending > 0)
            {
                status = "";
            }
            else
            {
                status = "";
            }
            return status;
        }

        /// <summary>
        /// Deletes without a transaction by passing null to the overload below.
        /// </summary>
        internal static void Delete(string ro, string opendate, string bac)
        {
            RepairOrderData.Delete(ro, opendate, bac, null);
        }

        /// <summary>
        /// Deletes the header row from [ro] that matches the RO number, open date and BAC; job and
        /// other rows are not removed here. Table names come from a fixed array and are joined into
        /// the SQL text, while all values are bound as parameters.
        /// </summary>
        internal static void Delete(string ro, string opendate, string bac, SqlTransaction st)
        {
            // delete from database
            string[] arrTables = { "ro" };
            foreach (string strTable in arrTables)
            {
                SqlParameter[] cp = new SqlParameter[3];
                cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, ro);
                cp[1] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, opendate);
                cp[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, bac);
                string strSql = "DELETE FROM [" + strTable + "] WHERE [ronum] = @RONUM AND [opendate] = @OPENDATE AND [bac] = @BAC";
                // The transaction argument, possibly null, is passed unchanged to ExecuteNonQuery.
                MSSQLDbHelper.ExecuteNonQuery(strSql, cp, st);

            }
        }

        /// <summary>
        /// Deletes one job line from seven tables in the listed order, matching each on RO number,
        /// job number, open date and BAC. Every statement receives the same parameter array and the
        /// same transaction. The in-memory job table is not touched, so a loaded instance still
        /// shows the line until RemoveJob or a reload.
        /// </summary>
        internal static void DeleteJob(string ro, int lineNumber, string ROOpenDate, string origBAC, SqlTransaction st)
        {
            string[] arrTables = { "repairorderjob", "repairorderjobs_serviceparts", "servicelabor", "servicenetitems", "warrantyclaim", "transportation", "sublets" };
            SqlParameter[] cp = new SqlParameter[4];
            cp[0] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, ro);
            cp[1] = MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, lineNumber);
            // Every listed table must have ronum, jobnum, ROOpenDate and BAC columns, since one
            // WHERE clause is used for all seven.
            cp[2] = MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 11, ROOpenDate);
            cp[3] = MSSQLDbHelper.CreateSqlParameter("@Bac", SqlDbType.VarChar, 11, origBAC);
            for (int i = 0; i < arrTables.Length; i++)
            {
                string strSQL = "DELETE FROM [" + arrTables[i] + "] WHERE [ronum]=@RONUM AND [jobnum]=@JOBNUM AND [ROOpenDate] = @ROOpenDate AND BAC = @BAC";
                MSSQLDbHelper.ExecuteNonQuery(strSQL, cp, st);
            }
        }
    }
}

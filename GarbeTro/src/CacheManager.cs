/*
 * Holds session-wide state in static fields, so that forms can pass values to each other without
 * holding references to each other, and caches lookup tables that are read many times. A keyed
 * store made of AddDynamicData, RemoveDynamicData and GetDynamicData lets callers share any object
 * under a string key. LoadCachedTables builds the job-status table in memory and fills the
 * condition, complaint and damage tables from stored procedures. UnloadCachedTables empties those
 * tables again. Status lookups take two steps: GetJobStatusByStatusCode maps an incoming status
 * code to a one-letter job status, and GetJobStatusDisplayByCode turns that letter into display
 * text through JOBSTATUS.
 */
using System;
using System.Collections;
using System.Data;
namespace GarbeTro
{
    internal class CacheManager
    {
        //Constants
        public enum PasswordType { DeletePassword, SystemSettingsPassword, ActiviationPassword, SetupPassword, RODays };
        public enum PrintPreview { Print, Preview };
        public enum StandardCodeType { Concern_Codes, Condition_Codes, Damage_Codes };

        //Variables
        internal static DataTable CONDITIONCODES = new DataTable();
        internal static DataTable COMPLAINTCODESTOP = new DataTable();
        internal static DateTime CSDisplay_GenerationDate = new DateTime();
        internal static string CSDisplay_RONum = string.Empty;
        internal static string CSDisplay_BAC = string.Empty;
        internal static DateTime CRDisplay_ClaimPaidDate = new DateTime();
        internal static decimal CRDisplay_ESPRegistrationAmt = new decimal();
        internal static string CRDisplay_BAC = string.Empty;
        internal static DateTime CRDisplay_GenerationDate = new DateTime();
        internal static string CRDisplay_RONum = string.Empty;

        //This will provide a generic "cache" for sharing data across forms
        //Common list variables all in once place for easy cache clearing
        private static Hashtable dynamicTable = new Hashtable();
        
        internal static DataTable DAMAGECODES = new DataTable();
        internal static string frmSelectRO_RONum = string.Empty;
        internal static DataTable frmSelectRO_ROList = new DataTable();
        internal static string frmSelectRO_OpenDate = string.Empty;
        internal static string frmSelectRO_BAC = string.Empty;
        internal static bool FromROList = false;
        internal static bool FromSummary = false;
        internal static string JobCardNum = string.Empty;
        /// <summary>
        /// Stays null until LoadJobStatus runs, and GetJobStatusDisplayByCode and
        /// UnloadCachedTables both dereference it, so LoadJobStatus or LoadCachedTables must run
        /// before either of them.
        /// </summary>
        internal static DataTable JOBSTATUS = null;
        internal static bool LookupRO_Used = false;
        internal static string Make = string.Empty;
        internal static string Model = string.Empty;
        internal static string Name = string.Empty;
        /// <summary>
        /// Null here, so GetNetItemDescriptionByCode needs it assigned first, to a table that has a
        /// primary key and a netitemdescription column.
        /// </summary>
        internal static DataTable NETITEMCODES = null;
        internal static DateTime OpenDate = DateTime.Today;
        internal static bool SendErrors = false;
        internal static DataTable SUBLETNETITEMS = null;
        internal static bool UploadROs = false;
        internal static string Year = string.Empty;
        /// <summary>
        /// The explicit values fix each member's integer, so adding or reordering members does not
        /// change the numbers of existing ones.
        /// </summary>
        public enum CodeType
        {
            Diagnostic = 0,
            Required_Mesurement = 1,
            Battery = 2,
            Body = 3,
            Chassis = 4,
            Undefined = 5,
            KOEO = 6,
            KOEC = 7,
            KOER = 8,
            ReplacedTire = 9,
            ReplacementTire = 10
        };

        internal static void AddDynamicData(string key, object value)
        {
            // Removing any existing entry first turns this into an overwrite, because
            // Hashtable.Add throws on a duplicate key and a second call with the same key would
            // otherwise fail.
            RemoveDynamicData(key);
            dynamicTable.Add(key, value);
        }

        internal static void RemoveDynamicData(string key)
        {
            if (dynamicTable.ContainsKey(key))
            {
                dynamicTable.Remove(key);
            }
        }

        internal static object GetDynamicData(string key)
        {
            if (dynamicTable.ContainsKey(key))
            {
                return dynamicTable[key];
            }
            // A missing key returns null, which cannot be told apart from a key stored with a null
            // value, and callers must cast the result back to the type they stored.
            return null;
        }

		//This sub attempts to load tables that will not change during the session.  ncrease efficiency
		//of program by preventing multiple calls to server for data that will not change during entire
		//session.
		internal static void LoadCachedTables()
		{
			// If one of the database loads throws, the loads after it do not run and their tables
			// keep their previous contents.
			LoadJobStatus();
			LoadConditionCodes();
			LoadComplaintCodes();
            LoadDamageCodes();
		}

		//If cache is background loaded when server not live or new server with no data this clear cache
		//may need to be invoked.
		internal static void UnloadCachedTables()
		{
			// JOBSTATUS is emptied in place and keeps its columns and primary key, while the other
			// three are replaced with new tables that have no columns, so JOBSTATUS must already
			// be non-null here.
			JOBSTATUS.Clear();
			CONDITIONCODES = new DataTable();
			COMPLAINTCODESTOP = new DataTable();
			DAMAGECODES = new DataTable();
		}


        internal static void LoadJobStatus()
        {
            DataTable JobStatus = new DataTable();
            JobStatus.Columns.Add("value");
            JobStatus.Columns.Add("display");
            // The primary key on value is what lets Rows.Find in GetJobStatusDisplayByCode look
            // rows up by code, and without it Find throws.
            JobStatus.PrimaryKey = new DataColumn[] { JobStatus.Columns["value"] };
            // Because a primary key is set, LoadDataRow updates a row with a matching value
            // instead of adding a duplicate, and the empty string is a real key that means
            // Working.
            JobStatus.LoadDataRow(new object[] { "", "Working" }, LoadOption.OverwriteChanges);
            JobStatus.LoadDataRow(new object[] { "R", "Ready"}, LoadOption.OverwriteChanges);
            JobStatus.LoadDataRow(new object[] { "P", "Paid" }, LoadOption.OverwriteChanges);
            JobStatus.LoadDataRow(new object[] { "E", "Rejected" }, LoadOption.OverwriteChanges);
            JobStatus.LoadDataRow(new object[] { "U", "Unaccepted" }, LoadOption.OverwriteChanges);
            JobStatus.LoadDataRow(new object[] { "N", "Pending" }, LoadOption.OverwriteChanges);
            JobStatus.LoadDataRow(new object[] { "H", "Hold" }, LoadOption.OverwriteChanges);
            JobStatus.LoadDataRow(new object[] { "K", "Deleted" }, LoadOption.OverwriteChanges);
            JobStatus.LoadDataRow(new object[] { "D", "Sent" }, LoadOption.OverwriteChanges);
            // Marks every loaded row as Unchanged, so the table holds no pending edits.
            JobStatus.AcceptChanges();
            // The table is published only once it is complete, so readers never see a half-filled
            // JOBSTATUS.
            JOBSTATUS = JobStatus; 
        }

        internal static string GetJobStatusDisplayByCode(string value)
        {          
            // Find matches on the value primary key, and an unknown code returns empty text
            // instead of throwing; for example, R finds its row and yields Ready.
            DataRow dr = JOBSTATUS.Rows.Find(value);
            if (dr == null)
            {
                return "";
            }
            return dr["display"].ToString();
        }

        internal static string GetJobStatusByStatusCode(string value)
        {
            // Trim lets padded codes match: " 05 " becomes 05 and maps to N, which
            // GetJobStatusDisplayByCode shows as Pending. The value must not be null. Any unlisted
            // code returns the empty string, which in JOBSTATUS is the key for Working.
            switch (value.Trim())
            {
                case "01":
                    {
                        return "P";
                    }
                case "02":
                    {
                        return "E";
                    }
                case "03":
                case "05":
                case "06":
                    {
                        return "N";
                    }
                case "04":
                    {
                        return "K";
                    }
                case "E":
                    {
                        return "U";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        internal static string GetNetItemDescriptionByCode(string value)
        {
            // Rows.Find needs NETITEMCODES to be non-null with a primary key on the code column,
            // and a code with no matching row gives empty text.
            DataRow dr = NETITEMCODES.Rows.Find(value);
            if (dr == null)
            {
                return "";
            }
            return dr["netitemdescription"].ToString();
        }

        internal static void LoadDamageCodes()
        {
            // Each loader replaces the whole table reference with the stored procedure result, so
            // code that still holds the old reference keeps seeing the old data.
            DAMAGECODES = MSSQLDbHelper.ExecuteDataTable("EXECUTE Select_DamageCodes", null);
        }
     
        internal static void LoadConditionCodes()
        {
            CONDITIONCODES = MSSQLDbHelper.ExecuteDataTable("EXECUTE Select_ConditionCodes", null);
        }
        
        internal static void LoadComplaintCodes()
        {          
            COMPLAINTCODESTOP = MSSQLDbHelper.ExecuteDataTable("EXECUTE Select_TopLevel_ConcernCodes", null);  
        }
    }
}

/*
 * Holds, as compile-time string constants, the parameter placeholder names and SQL text that the
 * program sends to its database. SqlParameters supplies placeholder names, and the other nested
 * classes hold statements that reference them. The statements are of two kinds: inline SELECT,
 * INSERT and UPDATE text against tables, and T-SQL EXECUTE batches that call stored procedures by
 * name. Nothing here runs a query or keeps state. A caller picks a statement, builds a command
 * from it, and adds one parameter for each @ placeholder in the text, usually taking the name from
 * SqlParameters. Most statements are keyed by repair order number, open date and BAC, with a job
 * number added for job-level rows.
 */
namespace GarbeTro
{
    /// <summary>
    /// Acts only as a container and declares no members of its own, so every use names a nested
    /// class, as in SqlConstants.SqlParameters.RO_NUM. It is a non-static class, so it can be
    /// instantiated, but an instance carries nothing.
    /// </summary>
    class SqlConstants
    {
        /// <summary>
        /// Maps C# names to the placeholder text used in the statements below. Because these are
        /// const, each use is replaced by the literal at compile time. What must equal a
        /// statement's placeholder is the value, not the field name. A field can therefore be
        /// renamed freely, but an edited value must be matched in every statement that uses it.
        /// </summary>
        internal class SqlParameters
        {
            internal const string ACTION_CODE = "@ACTIONCODE";
            internal const string ADDRESS1 = "@ADDRESS1";
            internal const string ADDRESS2 = "@ADDRESS2";
            internal const string ADDRESS3 = "@ADDRESS3";
            internal const string ADVISOR_DMS = "@ADVISORID";
            internal const string APPEAL_CODE = "@APPEALCODE";
            internal const string APPEAL_COMMENTS = "@APPEALCOMMENTS";
            internal const string APPEAL_REASON_CODE = "@APPEALREASONCODE";
            internal const string APPROVAL_CODE = "@APPROVALCODE";
            internal const string APPROVED_AMT = "@APPROVEDAMOUNT";
            internal const string A_YEAR_AGO = "@AYEARAGO";
            internal const string BAC = "@BAC";
            /// <summary>
            /// Unlike most values, this one and several others below are in mixed case. Keep the
            /// text exactly as written, because it is what a caller puts in the parameter name.
            /// </summary>
            internal const string BATTERY_CODES = "@BatteryCodes";
            internal const string BODY_CODES = "@BodyCodes";
            internal const string CARRIER_CODE = "@CARRIERCODE";
            internal const string CAUSAL_PART = "@CAUSALPART";
            internal const string CHASSIS_CODES = "@ChassisCodes";
            internal const string CITY = "@CITY";
            /// <summary>
            /// Claim id placeholder. Together with BAC, DATE_CLAIM_PAID, RO_NUM and JOB_NUM it keys
            /// most of the per-job CR procedure calls.
            /// </summary>
            internal const string CLAIM_ID = "@CLAIMID";
            internal const string CLAIM_ORIGIN = "@CLAIMORIGIN";
            internal const string CLAIM_PROCESSING_PERIOD = "@CLAIMPROCESSINGPERIOD";
            internal const string CLAIM_SOURCE = "@CLAIMSOURCE";
            internal const string CLAIM_STATUS = "@CLAIMSTATUS";
            internal const string CLAIM_TYPE = "@CLAIMTYPE";
            /// <summary>
            /// Generic code value shared by the concern, condition and damage code inserts. The
            /// concern-code selects use CONCERN_CODE and CONCERN_CODE_VALUE instead, so the same
            /// code is bound under different names depending on the statement.
            /// </summary>
            internal const string CODE = "@CODE";
            internal const string CODE_ID = "@CODEID";
            internal const string CODE_STRING = "@CODESTRING";
            internal const string CODE_TYPE = "@CODETYPE";
            internal const string COMMENTS = "@COMMENTS";
            internal const string COMPLAINT_CODE = "@COMPLAINTCODE";
            internal const string COMPLAINT_DESC = "@COMPLAINTDESC";
            internal const string COMPLETION_DATE = "@COMPLETIONDATE";
            internal const string COMPLETION_ENGINE_HOURS = "@COMPLETIONENGINEHOURS";
            internal const string COMPLETION_ODOMETER = "@COMPLETIONODOMETER";
            internal const string CONCERN_CODE = "@CONCERNCODE";
            internal const string CONCERN_CODE_VALUE = "@CONCERNCODEVALUE";
            internal const string CONDITION_CODE = "@CONDITIONCODE";
            internal const string CORE_AMT = "@COREAMT";
            internal const string COST = "@COST";
            internal const string CUST_NAME = "@CUSTNAME";
            internal const string CUSTOMER_PARTICIPATION = "@CUSTOMERPARTICIPATION";
            internal const string DAMAGE_CODE = "@DAMAGECODE";
            /// <summary>
            /// Forms part of the key of every CR statement below. With BAC it identifies a paid CR,
            /// and RO_NUM narrows that to one repair order.
            /// </summary>
            internal const string DATE_CLAIM_PAID = "@DATECLAIMPAID";
            internal const string DEALER_NAME = "@DEALERNAME";
            internal const string DEALER_PARTICIPATION = "@DEALERPARTICIPATION";
            internal const string DEBIT_REASON = "@DEBITREASON";
            internal const string DEDUCTIBLE_AMT = "@DEDUCTIBLEAMT";
            internal const string DEDUCTIBLE_AUTO_ID = "@DEDUCTIBLEAUTOID";
            internal const string DEDUCTIBLE_TYPE = "@DEDUCTIBLETYPE";
            internal const string DEFAULT_TECH = "@DEFAULTTECH";
            internal const string DELIVERY_DATE = "@DELIVERYDATE";
            internal const string DESCRIPTION = "@DESCRIPTION";
            internal const string DIAGNOSTIC_CODES = "@DiagnosticCodes";
            internal const string DISCOUNT_PERCENT = "@DISCOUNTPERCENT";
            internal const string DRIVER_CARD_ID = "@DRIVERCARDID";
            internal const string DRIVER_GIVEN_NAME = "@DRIVERGIVENNAME";
            internal const string ELAPSED_ODOMETER = "@ELAPSEDODOMETER";
            internal const string EMP_FORDID = "@EMPFORDID";
            internal const string EMP_ID = "@EMPID";
            internal const string EMP_NAME = "@EMPNAME";
            /// <summary>
            /// Employee type filter for the advisor and technician selects.
            /// Select.ADVISOR_TECH_INFO filters by BAC and this alone, and
            /// Select.ADVISOR_TECH_FORD_ID adds EMP_ID.
            /// </summary>
            internal const string EMP_TYPE = "@EMPTYPE";
            /// <summary>
            /// Upper end of a date range, paired with START_DATE in the BY_DATE selects and in
            /// Select.JOB_FROM_STATUS.
            /// </summary>
            internal const string END_DATE = "@ENDDATE";
            internal const string ENGINE_HOURS = "@ENGINEHOURSOPENRO";
            internal const string ENGINE_LIGHT_IND = "@EngineLightInd";
            internal const string ESP_REGISTRATION_AMT = "@ESPREGISTRATIONAMT";
            internal const string EXCEPTION_AUTO_ID = "@EXCEPTIONAUTOID";
            internal const string EXCEPTION_CODE = "@EXCEPTIONCODE";
            internal const string EXCEPTION_TEXT = "@EXCEPTIONTEXT";
            internal const string EXPENSE_AMT = "@EXPENSEAMT";
            internal const string EXPENSE_AUTO_ID = "@EXPENSEAUTOID";
            internal const string EXPENSE_CODE = "@EXPENSECODE";
            internal const string EXPENSE_DAYS = "@EXPENSEDAYS";
            internal const string EXPENSE_DESC = "@EXPENSEDESC";
            internal const string EXPENSE_HOURS = "@EXPENSEHOURS";
            internal const string FLAGGED = "@FLAGGED";
            internal const string FLEET = "@FLEET";
            internal const string FLEET_APPROVED_AMT = "@FLEETAPPROVEDAMT";
            internal const string FLEET_CO_NAME = "@FLEETCONAME";
            internal const string FLEET_DISCOUNT = "@FLEETDISCOUNT";
            internal const string FLEET_PO_NUM = "@FLEETPONUM";
            internal const string FRANCHISE_VEHICLE = "@FRANCHISEVEHICLE";
            /// <summary>
            /// Generation date placeholder. With RO_NUM, BAC and, at job level, JOB_NUM it keys the
            /// claim-status calls. The CR_DISPOSITION insert and update also take it.
            /// </summary>
            internal const string GENERATION_DATE = "@GENERATIONDATE";
            internal const string HOLD_AT_PREVALIDATION = "@HOLDATPREVALIDATION";
            internal const string HOURS = "@HOURS";
            internal const string INVOICE_NUM = "@INVOICENUM";
            internal const string INSERT_DATE = "@INSERTDATE";
            internal const string ITEM_BASE = "@ITEMBASE";
            internal const string ITEM_PREFIX = "@ITEMPREFIX";
            internal const string ITEM_SUFFIX = "@ITEMSUFFIX";
            internal const string JOB_NUM = "@JOBNUM";
            internal const string KOEC_CODES = "@KOECCodes";
            internal const string KOEO_CODES = "@KOEOCodes";
            internal const string KOER_CODES = "@KOERCodes";
            internal const string LABOR_AMT = "@LABORAMT";
            internal const string LABOR_AUTO_ID = "@LABORAUTOID";
            internal const string LABOR_HOURS = "@LABORHOURS";
            internal const string LABOR_LEVEL = "@LABORLEVEL";
            internal const string LABOR_OP = "@LABOROP";
            internal const string LABOR_OP_TYPE = "@LABOROPTYPE";
            internal const string LABOR_RATE = "@LABORRATE";
            internal const string LABOR_TIME = "@LABORTIME";
            internal const string LABOR_TOTAL = "@LABORTOTAL";
            internal const string LANGUAGE = "@LANGUAGE";
            internal const string LAST_UPDATED = "@LASTUPDATED";
            internal const string LICENSE_NUM = "@LICENSENUM";
            internal const string LICENSE_STATE = "@LICENSESTATE";
            internal const string LINE_STATUS = "@LineStatus";
            internal const string LINE_TOTAL = "@LINETOTAL";
            internal const string MAKE = "@MAKE";
            internal const string MANUAL_REVIEW_IND = "@MANUALREVIEWIND";
            internal const string MISC_AMT = "@MISCAMT";
            internal const string MISC_EXPENSE_AUTO_ID = "@MISCEXPENSEAUTOID";
            internal const string MODEL = "@MODEL";
            internal const string NEW_SERIAL = "@NEWSERIAL";
            internal const string NEXT_DATE = "@NEXTDATE";
            internal const string ODOMETER = "@ODOMETER";
            /// <summary>
            /// Repair order open date; with RO_NUM and BAC it forms the three-part repair order
            /// key. SQL_Insert_Record.SERVICE_LABOR stores it in a column named ROOpenDate.
            /// </summary>
            internal const string OPEN_DATE = "@OPENDATE";
            internal const string ORIGINAL_BAC = "@ORIGINALBAC";
            internal const string ORIGINAL_INSTALL_DATE = "@INSTALLDATE";
            internal const string ORIGINAL_RO_NUM = "@ORIGINALRONUM";
            internal const string ORIGINAL_SERIAL = "@ORIGINALSERIAL";
            internal const string OTHER_OEM = "@OTHEROEM";
            internal const string PART_AMT = "@PARTAMT";
            internal const string PART_AUTO_ID = "@PARTAUTOID";
            internal const string PART_EXTENDED_AMT = "@PARTEXTENDEDAMT";
            internal const string PART_LINE_INDEX = "@PARTLINEINDEX";
            internal const string PART_NUM = "@PARTNUM";
            internal const string PARTS_AMT = "@PARTSAMT";
            internal const string PASS = "@PASS";
            internal const string PREDEFINED_REPAIR_CODE = "@PREDEFINEDREPAIRCODE";
            internal const string PRICE = "@PRICE";
            internal const string PRICE_CURR = "@PRICECURR";
            internal const string QTY = "@QTY";
            internal const string RELATED_DAMAGE_IND = "@RELATEDDAMAGEIND";
            internal const string REPLACED_TIRE_DOT_CODE = "@ReplacedTireDotCode";
            internal const string REPLACEMENT_TIRE_DOT_CODE = "@ReplacementTireDotCode";
            internal const string REQUIRED_MEASUREMENT_OR_RESULT = "@RequiredMeasurementOrResult";
            internal const string RETURN_DESTINATION_CODE = "@RETURNDESTINATIONCODE";
            internal const string RO_NUM = "@RONUM";
            internal const string SALE = "@SALE";
            internal const string SCHEDULED_DELETE_DATE = "@SCHEDULEDDELETEDATE";
            internal const string SECTION = "@SECTION";
            internal const string SERVICE_CODE = "@SERVICECODE";
            internal const string SOURCE = "@SOURCE";
            internal const string SPECIAL_VEHICLE_DESC = "@SPECIALVEHICLEDESC";
            internal const string START_DATE = "@STARTDATE";
            internal const string STATE = "@STATE";
            internal const string STATUS = "@STATUS";
            internal const string STATUS_CODE = "@STATUSCODE";
            internal const string STATUS_DATE = "@STATUSDATE";
            internal const string STATUS_DESC = "@STATUSDESC";
            internal const string SUB_CODE = "@SUBCODE";
            internal const string SUB_NUM = "@SUBNUM";
            internal const string SUBLET_AMT = "@SUBLETAMT";
            internal const string SUBMITTED_DATE = "@CLAIMSUBMITTEDDATE";
            internal const string TAX_AMT = "@TAXAMT";
            internal const string TAX_AUTO_ID = "@TAXAUTOID";
            internal const string TAX_DESC = "@TAXDESC";
            internal const string TAX_RATE = "@TAXRATE";
            internal const string TECH_ID_DMS = "@TECHIDDMS";
            internal const string TECH_NOTES = "@TechNotes";
            internal const string TODAY = "@TODAY";
            internal const string TOTAL_CLAIM_AMT = "@TOTALCLAIMAMT";
            internal const string UPDATED_DATE = "@UPDATEDDATE";
            internal const string UNDEFINED_CODES = "@UndefinedCodes";
            internal const string UNIT_COST = "@UNITCOST";
            internal const string UNIT_PRICE = "@UNITPRICE";
            internal const string VALUE = "@VALUE";
            internal const string VENDOR = "@VENDOR";
            internal const string VIN = "@VIN";
            internal const string YEAR = "@YEAR";
            internal const string ZIP = "@ZIP";
        }

        /// <summary>
        /// Inline queries whose result rows tell the caller whether a record is already stored; an
        /// empty result means no match. They return rows rather than a count, so existence is
        /// judged by reading the result.
        /// </summary>
        internal class SQL_Record_Exists
        {
            /// <summary>
            /// Matches repair orders on the full key of number, open date and BAC. SELECT * returns
            /// every column, so a non-empty result also carries the row's data.
            /// </summary>
            internal const string RO = @"SELECT * FROM RO WHERE RONum = @RONUM AND OpenDate = @OPENDATE AND BAC = @BAC";

            /// <summary>
            /// Looks up a repair order number without knowing its BAC or open date, and returns
            /// those two key parts for each match opened after the cutoff. Several rows can come
            /// back when the same number appears under more than one BAC or open date in that
            /// window. An order opened exactly at the cutoff is left out because the comparison is
            /// &gt; rather than &gt;=.
            /// </summary>
            internal const string RO_NUM = @"SELECT BAC, OpenDate FROM RO WHERE RONum = @RONUM AND OpenDAte > @AYEARAGO";

            internal const string SERVICE_NET_ITEMS = @"SELECT * FROM ServiceNetItems WHERE JobNum = @LINENUM AND RONum = @RONUM AND OpenDate = @OPENDATE AND BAC = @BAC AND ServiceCode = @SERVICECODE";

            internal const string SUBLETS = @"SELECT * FROM Sublets WHERE JobNum = @LINENUM AND RONum = @RONUM AND OpenDate = @OPENDATE AND BAC = @BAC AND SubNum = @SUBNUM";
        }

        /// <summary>
        /// Inline SELECT text that runs directly against tables rather than through stored
        /// procedures.
        /// </summary>
        internal class SQL_Select_Statments
        {
            /// <summary>
            /// Returns the description of one debit reason code in one language. Both filters must
            /// match, so a code with no row for the requested language gives an empty result.
            /// </summary>
            internal const string ADJUSTMENT_REASON = @"SELECT DebitReasonCode, ReasonDescription FROM AdjustmentReasonCodes WHERE LanguageCode = @LANGUAGE AND DebitReasonCode = @DEBITREASON";

            /// <summary>
            /// The application name is a literal in the query, so this always reads the single
            /// VersionData row for 'GarbeTro'.
            /// </summary>
            internal const string CAN_SEND = @"SELECT CanSend FROM VersionData WHERE AppName = 'GarbeTro'";

            /// <summary>
            /// Reads repair order rows by the three-part key, using bracketed identifiers. It
            /// filters on the same columns as SQL_Record_Exists.RO.
            /// </summary>
            internal const string REPAIR_ORDER = @"SELECT * FROM [ro] WHERE [ronum]=@RONUM AND [opendate] = @OPENDATE AND BAC = @BAC";

            /// <summary>
            /// Takes no parameters, because the section name is the literal 'RODays'. It returns
            /// the Pass column of every SetupData row in that section, or an empty result when
            /// there is none.
            /// </summary>
            internal const string RODays = @"SELECT Pass FROM SetupData WHERE Section = 'RODays'";

            /// <summary>
            /// Applies the same three-part key to the service labor table and returns every
            /// matching row.
            /// </summary>
            internal const string SERVICE_LABOR = @"SELECT * FROM [RO_Jobs_servicelabor] WHERE [ronum]=@RONUM AND [opendate] = @OPENDATE AND BAC = @BAC";

            /// <summary>
            /// Returns the transportation rows for one repair order, keyed the same way.
            /// </summary>
            internal const string TRANSPORTATION = @"SELECT * FROM [transportation] WHERE [ronum]=@RONUM AND [opendate] = @OPENDATE AND BAC = @BAC";

            /// <summary>
            /// Returns the warranty claim rows for one repair order, keyed the same way.
            /// </summary>
            internal const string WARRANTY_CLAIM = @"SELECT * FROM [warrantyclaim] WHERE [ronum]=@RONUM AND [opendate] = @OPENDATE AND BAC = @BAC";
        }

        /// <summary>
        /// Inline data-changing statements that run directly against tables, with no stored
        /// procedure in between.
        /// </summary>
        internal class SQL_Insert_Record
        {
            internal const string SERVICE_LABOR = @"INSERT INTO RO_Jobs_ServiceLabor (JobNum, RONum, ROOpenDate, BAC, LaborOperationIDType, LaborOperationID, LaborAllowanceHours, LaborOperationComment) VALUES (@LINENUM, @RONUM, @OPENDATE, @BAC, @LABOROPTYPE, @LABOROP, @HOURS, @COMMENTS)";

            internal const string SERVICE_PART = @"INSERT INTO RO_Jobs_ServiceParts (RONum, OpenDate, BAC, JobNum, PartLineIndex, ItemPrefix, ItemBase, ItemSuffix, Qty, OriginalSerialNum, NewSerialNum, InvoiceNum, CausalPart, ConditionCode, DiscountPercent, CoreAmt, PartExtendedAmt, UnitPrice, UnitCost, AppealAction) VALUES (@RONUM, @OPENDATE, @BAC, @JOBNUM, @PARTLINEINDEX, @ITEMPREFIX, @ITEMBASE, @ITEMSUFFIX, @QTY, @ORIGINALSERIAL, @NEWSERIAL, @INVOICENUM, @CAUSALPART, @CONDITIONCODE, @DISCOUNTPERCENT, @COREAMT, @PARTEXTENDEDAMT, @UNITPRICE, @UNITCOST, @APPEALCODE)";

            /// <summary>
            /// Although grouped with the inserts, this is an UPDATE. It sets Flagged on repair
            /// order rows that match the three-part key and changes no row when the key is not
            /// found.
            /// </summary>
            internal const string UpdateROFlagged = @"UPDATE RO set Flagged = @FLAGGED WHERE ronum=@RONUM AND opendate = @OPENDATE AND BAC = @BAC";
        }

        /// <summary>
        /// Stored procedure calls written as EXECUTE batches. In each, the name left of = is the
        /// procedure's own parameter and the placeholder on the right is the client-side one.
        /// Arguments are passed by name, so their order in the text need not follow the procedure's
        /// declaration, but every left-hand name must match it exactly.
        /// </summary>
        internal class Execute_Command
        {
            /// <summary>
            /// Delete procedure calls. Most are scoped by the repair order key plus a job number,
            /// and the CR ones by BAC, paid date and repair order. Five take either no arguments or
            /// a BAC alone.
            /// </summary>
            internal class Delete
            {
                internal const string BAC = @"EXECUTE Delete_BAC @BAC_CODE = @BAC";

                /// <summary>
                /// Scoped to one job's claim-status exceptions, keyed by generation date rather
                /// than open date.
                /// </summary>
                internal const string CLAIM_STATUS_JOB_EXCEPTIONS = @"EXECUTE Delete_ClaimStatus_Jobs_Exceptions @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM";

                internal const string CR_RO_DEDUCTIBLES = @"EXECUTE Delete_CR_RO_Deductibles @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM";

                internal const string CR_RO_JOBS = @"EXECUTE Delete_CR_RO_JOBS @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM";

                internal const string CR_RO_JOB_EXCEPTIONS = @"EXECUTE Delete_CR_RO_Job_Exceptions @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_LABOR = @"EXECUTE Delete_CR_RO_Job_Labor @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_MISC = @"EXECUTE Delete_CR_RO_Job_MiscExpenses @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_PARTS = @"EXECUTE Delete_CR_RO_Job_Parts @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_TAXES = @"EXECUTE Delete_CR_RO_Job_Taxes @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @CLAIM_ID = @CLAIMID";

                /// <summary>
                /// Takes no arguments, so nothing on the client side narrows what it removes. The
                /// same holds for CONDITION_CODES and DAMAGE_CODES below.
                /// </summary>
                internal const string CONCERN_CODES = @"EXECUTE Delete_ConcernCodes";

                internal const string CONDITION_CODES = @"EXECUTE Delete_ConditionCodes";

                internal const string DAMAGE_CODES = @"EXECUTE Delete_DamageCodes";

                /// <summary>
                /// Keyed by dealer code only, like BAC above.
                /// </summary>
                internal const string EMP_INFO = @"EXECUTE Delete_Emp_Info @BAC_CODE = @BAC";

                internal const string JOB = @"EXECUTE Delete_Job @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_APPROVAL_CODES = @"EXECUTE Delete_Job_ApprovalCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_DIAGNOSTIC_CODES = @"EXECUTE Delete_Job_DiagnosticCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_LABOR = @"EXECUTE Delete_Job_Labor @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_LABOR_SUBLETS = @"EXECUTE Delete_Job_Labor_Sublets @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_LABOR_TECHS = @"EXECUTE Delete_Job_Labor_Techs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_MISC_EXPENSES = @"EXECUTE Delete_Job_MiscExpenses @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_PARTS = @"EXECUTE Delete_Job_Parts @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_SERVICE_CAMPAIGN = @"EXECUTE Delete_Job_ServiceCampaign @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_SPLITS = @"EXECUTE Delete_Job_Splits @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_TRANS = @"EXECUTE Delete_Job_Trans @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_TRANS_DAMAGE_CODES = @"EXECUTE Delete_Job_Trans_DamageCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";
            }

            /// <summary>
            /// Insert procedure calls. Several have an Update counterpart with an identical
            /// argument list, so one set of bound parameters serves either call.
            /// </summary>
            internal class Insert
            {
                internal const string ADVISOR_TECH_INFO = @"EXECUTE Insert_Advisor_Tech_Info @BAC_CODE = @BAC, @EMP_ID = @EMPID, @EMP_TYPE = @EMPTYPE, @EMP_NAME = @EMPNAME, @EMP_FORD_ID = @EMPFORDID";

                internal const string BAC = @"EXECUTE Insert_BAC @BAC_CODE = @BAC, @DEALER_NAME = @DEALERNAME, @ADDRESS_ONE = @ADDRESS1, @ADDRESS_TWO = @ADDRESS2, @ADDRESS_THREE = @ADDRESS3, @CITY_NAME = @CITY, @STATE_ABB = @STATE, @ZIP_CODE = @ZIP";

                internal const string CLAIM_STATUS = @"EXECUTE Insert_ClaimStatus @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC";

                internal const string CLAIM_STATUS_JOB = @"EXECUTE Insert_ClaimStatus_Job @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM, @APPROVED_AMT = @APPROVEDAMOUNT, @STATUS_DESC = @STATUSDESC, @STATUS_CODE = @STATUSCODE, @CLAIM_SOURCE = @CLAIMSOURCE, @SCHEDULED_DELETE_DATE = @SCHEDULEDDELETEDATE, @CLAIM_PROCESSING_PERIOD = @CLAIMPROCESSINGPERIOD";

                internal const string CLAIM_STATUS_JOB_EXCEPTION = @"EXECUTE Insert_ClaimStatus_Job_Exception @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM, @EXCEPTION_AUTO_ID = @EXCEPTIONAUTOID, @EXCEPTION_CODE = @EXCEPTIONCODE, @EXCEPTION_TEXT = @EXCEPTIONTEXT";

                internal const string CONCERN_CODE = @"EXECUTE Insert_ConcernCodes @CONCERN_CODE = @CODE, @LANGUAGE_CODE = @LANGUAGE, @CONCERN_CODE_DESC = @DESCRIPTION, @UPDATED_DATE = @UPDATEDDATE";

                internal const string CONCERN_CODE_VALUE = @"EXECUTE Insert_ConcernCodeValues @CONCERN_CODE = @CODE, @LANGUAGE_CODE = @LANGUAGE, @CONCERN_CODE_VALUE = @VALUE";

                internal const string CONDITION_CODE = @"EXECUTE Insert_ConditionCodes @CONDITION_CODE = @CODE, @LANGUAGE_CODE = @LANGUAGE, @CONDITION_CODE_DESC = @DESCRIPTION, @UPDATED_DATE = @UPDATEDDATE";

                internal const string CR_RO_DEDUCTIBLE = @"EXECUTE Insert_CR_RO_Deductible @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @DEDUCTIBLE_AUTO_ID = @DEDUCTIBLEAUTOID, @DEDUCTIBLE_TYPE = @DEDUCTIBLETYPE, @DEDUCTIBLE_AMT = @DEDUCTIBLEAMT";

                /// <summary>
                /// Disposition for a BAC and paid date that also carries the generation date and an
                /// ESP registration amount. Update.CR_DISPOSITION has the same four arguments,
                /// while Select.CR_DISPOSITION needs only BAC and paid date.
                /// </summary>
                internal const string CR_DISPOSITION = @"EXECUTE Insert_CR_DISPOSITION @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @ESP_REGISITRATION_AMT = @ESPREGISTRATIONAMT";

                internal const string CR_RO = @"EXECUTE Insert_CR_RO @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @VIN_STRING = @VIN";

                /// <summary>
                /// Takes twelve arguments, identical to Update.CR_RO_JOB, with separate labor,
                /// parts and misc amounts next to the total claim amount.
                /// </summary>
                internal const string CR_RO_JOB = @"EXECUTE Insert_CR_RO_Job @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @TOTAL_CLAIM_AMT = @TOTALCLAIMAMT, @LABOR_AMT = @LABORAMT, @PARTS_AMT = @PARTSAMT, @MISC_AMT = @MISCAMT, @CLAIM_TYPE = @CLAIMTYPE, @CLAIM_STATUS = @CLAIMSTATUS, @CLAIM_ORIGIN = @CLAIMORIGIN, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_EXCEPTION = @"EXECUTE Insert_CR_RO_Job_Exception @RO_NUM = @RONUM, @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @JOB_NUM = @JOBNUM, @EXCEPTION_AUTO_ID = @EXCEPTIONAUTOID, @EXCEPTION_CODE = @EXCEPTIONCODE, @EXCEPTION_TEXT = @EXCEPTIONTEXT, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_LABOR = @"EXECUTE Insert_CR_RO_Job_Labor @RO_NUM = @RONUM, @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @JOB_NUM = @JOBNUM, @LABOR_AUTO_ID = @LABORAUTOID, @LABOR_OP = @LABOROP, @LABOR_HOURS = @LABORHOURS, @LABOR_AMT = @LABORAMT, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_MISCEXPENSE = @"EXECUTE Insert_CR_RO_Job_MiscExpense @RO_NUM = @RONUM, @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @JOB_NUM = @JOBNUM, @MISC_EXPENSE_AUTO_ID = @MISCEXPENSEAUTOID, @EXPENSE_CODE = @EXPENSECODE, @EXPENSE_AMT = @EXPENSEAMT, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_PART = @"EXECUTE Insert_CR_RO_Job_Part @RO_NUM = @RONUM, @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @JOB_NUM = @JOBNUM, @PART_AUTO_ID = @PARTAUTOID, @PART_NUM = @PARTNUM, @RETURN_DESTINATION_CODE = @RETURNDESTINATIONCODE, @ITEM_QTY = @QTY, @PART_AMT = @PARTAMT, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_TAX = @"EXECUTE Insert_CR_RO_Job_Tax @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @TAX_AUTO_ID = @TAXAUTOID, @TAX_DESC = @TAXDESC, @TAX_AMT = @TAXAMT, @TAX_RATE = @TAXRATE, @CLAIM_ID = @CLAIMID";

                internal const string DAMAGE_CODE = @"EXECUTE Insert_DamageCodes @DAMAGE_CODE = @CODE, @DAMAGE_CODE_TYPE = @VALUE, @LANGUAGE_CODE = @LANGUAGE, @DAMAGE_CODE_DESC = @DESCRIPTION, @UPDATED_DATE = @UPDATEDDATE";

                /// <summary>
                /// Creates a job with only its key and completion date; the remaining job fields
                /// are carried by Update.JOB.
                /// </summary>
                internal const string JOB = @"EXECUTE Insert_Job @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @COMPLETION_DATE = @COMPLETIONDATE";

                internal const string JOB_APPROVAL_CODES = @"EXECUTE Insert_Job_ApprovalCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @APPROVAL_CODE = @APPROVALCODE, @CODE_ID = @CODEID";

                /// <summary>
                /// Diagnostic code row for one job: a code type, a code id and the code text.
                /// </summary>
                internal const string JOB_DIAGNOSTIC_CODES = @"EXECUTE Insert_Job_DiagnosticCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @CODE_TYPE = @CODETYPE, @CODE_ID = @CODEID, @CODE_STRING = @CODESTRING";

                internal const string JOB_LABOR = @"EXECUTE Insert_Job_Labor @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @LABOR_AUTO_ID = @LABORAUTOID, @LABOR_OP = @LABOROP, @APPEAL_CODE = @APPEALCODE, @LABOR_TIME = @LABORTIME, @LABOR_LEVEL = @LABORLEVEL, @LABOR_RATE = @LABORRATE, @LABOR_AMT = @LABORAMT, @FLEET_DISCOUNT = @FLEETDISCOUNT";

                internal const string JOB_LABOR_SUBLET = @"EXECUTE Insert_Job_Labor_Sublets @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @LABOR_AUTO_ID = @LABORAUTOID, @INVOICE_NUM = @INVOICENUM, @SUBLET_AMT = @SUBLETAMT";

                internal const string JOB_LABOR_TECH = @"EXECUTE Insert_Job_Labor_Techs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @LABOR_AUTO_ID = @LABORAUTOID, @TECH_ID_DMS = @TECHIDDMS";

                internal const string JOB_MISC_EXPENSES = @"EXECUTE Insert_Job_MiscExpenses @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @EXPENSE_AUTO_ID = @EXPENSEAUTOID, @EXPENSE_DESC = @EXPENSEDESC, @EXPENSE_CODE = @EXPENSECODE, @EXPENSE_AMT = @EXPENSEAMT, @EXPENSE_HOURS = @EXPENSEHOURS, @APPEAL_CODE = @APPEALCODE, @INVOICE_NUM = @INVOICENUM, @EXPENSE_DAYS = @EXPENSEDAYS, @FLEET_DISCOUNT = @FLEETDISCOUNT";

                internal const string JOB_PARTS = @"EXECUTE Insert_Job_Parts @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @PART_LINE_INDEX = @PARTLINEINDEX, @ITEM_PREFIX = @ITEMPREFIX, @ITEM_BASE = @ITEMBASE, @ITEM_SUFFIX = @ITEMSUFFIX, @ITEM_QTY = @QTY, @ORIGINAL_SERIAL_NUM = @ORIGINALSERIAL, @NEW_SERIAL_NUM = @NEWSERIAL, @INVOICE_NUM = @INVOICENUM, @CAUSAL_PART = @CAUSALPART, @CONDITION_CODE = @CONDITIONCODE,@DISCOUNT_PERCENT = @DISCOUNTPERCENT, @CORE_AMT = @COREAMT, @PART_EXTENDED_AMT = @PARTEXTENDEDAMT, @UNIT_PRICE = @UNITPRICE, @UNIT_COST = @UNITCOST, @APPEAL_ACTION = @ACTIONCODE";

                /// <summary>
                /// The service campaign row for a job takes only an action code besides the job
                /// key.
                /// </summary>
                internal const string JOB_SERVICE_CAMPAIGN = @"EXECUTE Insert_Job_ServiceCampaign @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @ACTION_CODE = @ACTIONCODE";

                internal const string JOB_SPLIT = @"EXECUTE Insert_Job_Split @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @CUSTOMER_PART = @CUSTOMERPARTICIPATION, @DEALER_PART = @DEALERPARTICIPATION";

                /// <summary>
                /// Transportation for one job: carrier, invoice number and delivery date. Its
                /// damage codes go through JOB_TRANS_DAMAGE_CODES, one code per call.
                /// </summary>
                internal const string JOB_TRANS = @"EXECUTE Insert_Job_Trans @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @CARRIER_CODE = @CARRIERCODE, @INVOICE_NUM = @INVOICENUM, @DELIVERY_DATE = @DELIVERYDATE";

                internal const string JOB_TRANS_DAMAGE_CODES = @"EXECUTE Insert_Job_Trans_DamageCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @DAMAGE_CODE = @DAMAGECODE";

                /// <summary>
                /// Writes a section and value pair; Update.SETUP_DATA takes the same two arguments.
                /// </summary>
                internal const string SETUP_DATA = @"EXECUTE Insert_SetupData @SECTION_NAME = @SECTION, @PASS_TEXT = @PASS";
            }

            /// <summary>
            /// Update procedure calls, most keyed the same way as their Insert counterparts.
            /// </summary>
            internal class Update
            {
                internal const string BAC = @"EXECUTE Update_BAC @BAC_CODE = @BAC, @DEALER_NAME = @DEALERNAME, @ADDRESS_ONE = @ADDRESS1, @ADDRESS_TWO = @ADDRESS2, @ADDRESS_THREE = @ADDRESS3, @CITY_NAME = @CITY, @STATE_ABB = @STATE, @ZIP_CODE = @ZIP";

                /// <summary>
                /// Takes no arguments. The shown query that reads CanSend is
                /// SQL_Select_Statments.CAN_SEND.
                /// </summary>
                internal const string CAN_SEND = @"EXECUTE Update_CanSend";

                internal const string CLAIM_STATUS_JOB = @"EXECUTE Update_ClaimStatus_Job @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM, @APPROVED_AMT = @APPROVEDAMOUNT, @STATUS_DESC = @STATUSDESC, @STATUS_CODE = @STATUSCODE, @CLAIM_SOURCE = @CLAIMSOURCE, @SCHEDULED_DELETE_DATE = @SCHEDULEDDELETEDATE, @CLAIM_PROCESSING_PERIOD = @CLAIMPROCESSINGPERIOD";

                internal const string CLAIM_STATUS_JOB_EXCEPTION = @"EXECUTE Update_ClaimStatus_Job_Exception @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM, @EXCEPTION_AUTO_ID = @EXCEPTIONAUTOID, @EXCEPTION_CODE = @EXCEPTIONCODE, @EXCEPTION_TEXT = @EXCEPTIONTEXT";

                internal const string CR_DISPOSITION = @"EXECUTE Update_CR_DISPOSITION @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @ESP_REGISITRATION_AMT = @ESPREGISTRATIONAMT";

                internal const string CR_RO_JOB = @"EXECUTE Update_CR_RO_Job @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @TOTAL_CLAIM_AMT = @TOTALCLAIMAMT, @LABOR_AMT = @LABORAMT, @PARTS_AMT = @PARTSAMT, @MISC_AMT = @MISCAMT, @CLAIM_TYPE = @CLAIMTYPE, @CLAIM_STATUS = @CLAIMSTATUS, @CLAIM_ORIGIN = @CLAIMORIGIN, @CLAIM_ID = @CLAIMID";

                /// <summary>
                /// Sets one tax amount for a CR job and claim, unlike Insert.CR_RO_JOB_TAX, which
                /// adds individual tax lines.
                /// </summary>
                internal const string CR_RO_JOB_TAXTOTAL = @"EXECUTE Update_CR_RO_Job_TaxTotal @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @TAX_AMT = @TAXAMT, @CLAIM_ID = @CLAIMID";

                internal const string JOB = @"EXECUTE Update_Job @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @CLAIM_TYPE = @CLAIMTYPE, @SUB_CODE = @SUBCODE, @COMPLAINT_CODE = @COMPLAINTCODE, @COMPLAINT_DESC = @COMPLAINTDESC, @TECH_NOTES = @TECHNOTES,	@ENGINE_LIGHT = @EngineLightInd, @RELATED_DAMAGE = @RELATEDDAMAGEIND, @MANUAL_REVIEW = @MANUALREVIEWIND, @ORIGINAL_RO = @ORIGINALRONUM, @INSTALL_DATE = @INSTALLDATE, @ELAPSED_ODOMETER = @ELAPSEDODOMETER, @APPEAL_REASON = @APPEALREASONCODE, @APPEAL_COMMENTS = @APPEALCOMMENTS,	@LABOR_TOTAL = @LABORTOTAL, @PRE_DEFINED_REPAIR_CODE = @PREDEFINEDREPAIRCODE, @HOLD_AT_PRE_VALIDATION = @HOLDATPREVALIDATION, @COMPLETION_DATE = @COMPLETIONDATE,	@COMPLETION_ODOMETER = @COMPLETIONODOMETER, @COMPLETION_ENGINE_HOURS = @COMPLETIONENGINEHOURS, @FLEET_APPROVED_AMT = @FLEETAPPROVEDAMT, @LINE_TOTAL	= @LINETOTAL, @LINE_STATUS = @LineStatus";

                internal const string REPAIR_ORDER = @"EXECUTE Update_RepairOrder @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @ORIGINAL_BAC = @ORIGINALBAC, @BAC_CODE = @BAC, @DRIVER_CARD_ID = @DRIVERCARDID, @DRIVER_GIVEN_NAME = @DRIVERGIVENNAME, @SPECIAL_VEHICLE_DESC = @SPECIALVEHICLEDESC, @ENGINE_HOURS = @ENGINEHOURSOPENRO, @VIN_NUM = @VIN, @FLEET_IND = @FLEET, @FLEET_CO_NAME = @FLEETCONAME, @FLEET_PO_NUM = @FLEETPONUM, @LICENSE_NUM = @LICENSENUM, @LICENSE_STATE = @LICENSESTATE, @SERVICE_ADVISOR_ID = @ADVISORID, @ODOMETER_VALUE = @ODOMETER, @FRANCHISE_VEHICLE = @FRANCHISEVEHICLE, @CUST_NAME = @CUSTNAME";

                internal const string SETUP_DATA = @"EXECUTE Update_SetupData @SECTION_NAME = @SECTION, @PASS_TEXT = @PASS";

                /// <summary>
                /// Passes only a status date and line status besides the four-part job key.
                /// </summary>
                internal const string STATUS_DATE = @"EXECUTE Update_Status_Date @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM, @STATUS_DATE = @STATUSDATE, @LINE_STATUS = @LineStatus";
            }

            /// <summary>
            /// Select procedure calls; the row sets they produce are whatever the procedures
            /// return.
            /// </summary>
            internal class Select
            {
                /// <summary>
                /// Narrowest employee lookup, by BAC, employee type and employee id.
                /// ADVISOR_TECH_INFO drops the id, and EMP_INFO keeps only BAC.
                /// </summary>
                internal const string ADVISOR_TECH_FORD_ID = @"EXECUTE Select_Advisor_Tech_Ford_Id @BAC_CODE = @BAC, @EMP_TYPE = @EMPTYPE, @EMP_ID = @EMPID";

                internal const string ADVISOR_TECH_INFO = @"EXECUTE Select_Advisor_Tech_Info @BAC_CODE = @BAC, @EMP_TYPE = @EMPTYPE";

                /// <summary>
                /// ALL_BACS and ALL_SETUP_DATA take no arguments, while SETUP_DATA further down
                /// takes a section name.
                /// </summary>
                internal const string ALL_BACS = @"EXECUTE Select_All_BACs";

                internal const string ALL_SETUP_DATA = @"EXECUTE Select_All_SetupData";

                internal const string APPROVAL_CODES = @"EXECUTE Select_ApprovalCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                internal const string BAC = @"EXECUTE Select_Bac @BAC_CODE = @BAC";

                internal const string CLAIM_STATUS = @"EXECUTE Select_ClaimStatus @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC";

                internal const string CLAIM_STATUS_BY_DATE = @"EXECUTE Select_ClaimStatus_By_Date @START_DATE = @STARTDATE, @END_DATE = @ENDDATE, @BAC_CODE = @BAC";

                internal const string CLAIM_STATUS_BY_RONUM = @"EXECUTE Select_ClaimStatus_By_RONum @RO_NUM = @RONUM, @BAC_CODE = @BAC, @LAST_YEAR = @AYEARAGO";

                /// <summary>
                /// Constant and procedure names cross over here. CLAIM_STATUS_JOB calls
                /// Select_ClaimStatus_Jobs for one job, while CLAIM_STATUS_JOBS calls
                /// Select_ClaimStatus_All_Jobs without a job number, so choose by the arguments
                /// rather than by the plural.
                /// </summary>
                internal const string CLAIM_STATUS_JOB = @"EXECUTE Select_ClaimStatus_Jobs @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM";

                /// <summary>
                /// Selects one exception by its auto id, whereas CLAIM_STATUS_JOB_EXCEPTIONS below
                /// passes no id and covers the whole job.
                /// </summary>
                internal const string CLAIM_STATUS_JOB_EXCEPTION = @"EXECUTE Select_ClaimStatus_Job_Exception @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM, @EXCEPTION_AUTO_ID = @EXCEPTIONAUTOID";

                internal const string CLAIM_STATUS_JOB_EXCEPTIONS = @"EXECUTE Select_ClaimStatus_Job_Exceptions @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @JOB_NUM = @JOBNUM";

                internal const string CLAIM_STATUS_JOBS = @"EXECUTE Select_ClaimStatus_All_Jobs @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC";

                internal const string CLAIM_STATUS_RO_EXCEPTIONS = @"EXECUTE Select_ClaimStatus_RO_Exceptions @RO_NUM = @RONUM, @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC";

                internal const string CLAIM_STATUS_SUMMARY = @"EXECUTE Select_ClaimStatus_Summary_Detail @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC, @NEXT_DATE = @NEXTDATE";

                internal const string CLAIM_STATUSES = @"EXECUTE Select_ClaimStatuses @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC";

                /// <summary>
                /// The COMPLAINT_ constants call ConcernCode procedures. CHILDREN goes down from a
                /// code, PARENT goes up from a value, and TOP takes no arguments.
                /// </summary>
                internal const string COMPLAINT_CODE_CHILDREN = @"EXECUTE Select_ConcernCode_Children @CONCERN_CODE = @CONCERNCODE";

                internal const string COMPLAINT_CODE_PARENT = @"EXECUTE Select_ConcernCode_Parent @CONCERN_CODE_VALUE = @CONCERNCODEVALUE";

                internal const string COMPLAINT_CODES_TOP = @"EXECUTE Select_TopLevel_ConcernCodes";

                internal const string CONDITION_CODES = @"EXECUTE Select_ConditionCodes";

                /// <summary>
                /// Selects a CR by generation date and BAC, while the CR_RO selects below are keyed
                /// on the paid date.
                /// </summary>
                internal const string CR = @"EXECUTE Select_CR @GENERATION_DATE = @GENERATIONDATE, @BAC_CODE = @BAC";

                internal const string CR_BY_RONUM = @"EXECUTE Select_CR_By_RONum @RO_NUM = @RONUM, @BAC_CODE = @BAC, @LAST_YEAR = @AYEARAGO";

                internal const string CR_DISPOSITION = @"EXECUTE Select_CR_Disposition @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID";

                internal const string CR_DISPOSITIONS_BY_DATE = @"EXECUTE Select_CR_Dispositions_By_Date @START_DATE = @STARTDATE, @END_DATE = @ENDDATE, @BAC_CODE = @BAC";

                internal const string CR_RO = @"EXECUTE Select_CR_RO @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM";

                internal const string CR_RO_DEDUCTIBLES = @"EXECUTE Select_CR_RO_Deductibles @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM";

                internal const string CR_ROS = @"EXECUTE Select_CR_ROs @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID";

                internal const string CR_RO_EXCEPTIONS = @"EXECUTE Select_CR_RO_Exceptions @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM";

                internal const string CR_RO_JOB = @"EXECUTE Select_CR_RO_Job @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_EXCEPTIONS = @"EXECUTE Select_CR_RO_Job_Exceptions @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_LABOR = @"EXECUTE Select_CR_RO_Job_Labor @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_MISC = @"EXECUTE Select_CR_RO_Job_MiscExpenses @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_PARTS = @"EXECUTE Select_CR_RO_Job_Parts @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM, @CLAIM_ID = @CLAIMID";

                internal const string CR_RO_JOB_TAXES = @"EXECUTE Select_CR_RO_Job_Taxes @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM, @JOB_NUM = @JOBNUM";

                internal const string CR_RO_JOBS = @"EXECUTE Select_CR_RO_Jobs @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM";

                /// <summary>
                /// CR_RO_LABOR through CR_RO_TAXES cover a whole repair order within a paid CR,
                /// with no job number or claim id.
                /// </summary>
                internal const string CR_RO_LABOR = @"EXECUTE Select_CR_RO_Labor @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM";

                internal const string CR_RO_MISC = @"EXECUTE Select_CR_RO_MiscExpenses @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM";

                internal const string CR_RO_PARTS = @"EXECUTE Select_CR_RO_Parts @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM";

                internal const string CR_RO_TAXES = @"EXECUTE Select_CR_RO_Taxes @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID, @RO_NUM = @RONUM";

                /// <summary>
                /// Keyed only by BAC and paid date, like CR_ROS.
                /// </summary>
                internal const string CR_TOTAL = @"EXECUTE Select_CR_Total @BAC_CODE = @BAC, @DATE_CLAIM_PAID = @DATECLAIMPAID";

                internal const string DAMAGE_CODES = @"EXECUTE Select_DamageCodes";

                /// <summary>
                /// Repair-order-level diagnostic codes; JOB_CODES narrows the lookup to one job by
                /// job number.
                /// </summary>
                internal const string DIAGNOSTIC_CODES = @"EXECUTE Select_DiagnosticCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                internal const string EMP_INFO = @"EXECUTE Select_Emp_Info @BAC_CODE = @BAC";

                internal const string JOB = @"EXECUTE Select_Job @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_APPROVAL_CODES = @"EXECUTE Select_Job_ApprovalCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_CODES = @"EXECUTE Select_Job_Codes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                /// <summary>
                /// Has no open date. It takes a start and end date together with the repair order
                /// number, BAC and job number.
                /// </summary>
                internal const string JOB_FROM_STATUS = @"EXECUTE Select_Job_From_Status @RO_NUM = @RONUM, @START_DATE = @STARTDATE, @END_DATE = @ENDDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_LABOR = @"EXECUTE Select_Job_Labor @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_LABOR_SUBLETS = @"EXECUTE Select_Job_Labor_Sublets @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_LABOR_TECHS = @"EXECUTE Select_Job_Labor_Techs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_MISC_EXPENSES = @"EXECUTE Select_Job_MiscExpenses @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_PARTS = @"EXECUTE Select_Job_Parts @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_SERVICE_CAMPAIGNS = @"EXECUTE Select_Job_ServiceCampaigns @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_SPLITS = @"EXECUTE Select_Job_Splits @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                /// <summary>
                /// The constant is named for submission dates but calls Select_Job_SubmittedHistory
                /// with the four-part job key.
                /// </summary>
                internal const string JOB_SUBMISSION_DATES = @"EXECUTE Select_Job_SubmittedHistory @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_TRANS = @"EXECUTE Select_Job_Trans @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                internal const string JOB_TRANS_DAMAGE_CODES = @"EXECUTE Select_Job_Trans_DamageCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC, @JOB_NUMBER = @JOBNUM";

                /// <summary>
                /// From JOBS onward, every select except READY_ROS and SETUP_DATA takes only the
                /// three-part repair order key, with no job number.
                /// </summary>
                internal const string JOBS = @"EXECUTE Select_Jobs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                internal const string LABOR = @"EXECUTE Select_Labor @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                internal const string LABOR_SUBLETS = @"EXECUTE Select_Labor_Sublets @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                internal const string LABOR_TECHS = @"EXECUTE Select_Labor_Techs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                internal const string MISC_EXPENSES = @"EXECUTE Select_MiscExpenses @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                internal const string PARTS = @"EXECUTE Select_Parts @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                /// <summary>
                /// Takes no arguments, so which orders it returns is decided entirely inside the
                /// procedure.
                /// </summary>
                internal const string READY_ROS = @"EXECUTE Select_Ready_ROs";

                internal const string REPAIRS = @"EXECUTE Select_Repairs @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                internal const string SERVICE_CAMPAIGNS = @"EXECUTE Select_ServiceCampaigns @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                internal const string SETUP_DATA = @"EXECUTE Select_SetupData @SECTION_NAME = @SECTION";

                internal const string SPLITS = @"EXECUTE Select_Splits @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                internal const string TRANSPORTATION = @"EXECUTE Select_Transportation @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";

                /// <summary>
                /// Repair-order-level damage codes for transportation;
                /// Select.JOB_TRANS_DAMAGE_CODES narrows the lookup to one job.
                /// </summary>
                internal const string TRANSPORTATION_DAMAGE_CODES = @"EXECUTE Select_Transportation_DamageCodes @RO_NUM = @RONUM, @OPEN_DATE = @OPENDATE, @BAC_CODE = @BAC";
            }
        }
    }
}

/*
 * Holds the program's fixed strings, grouped by purpose under nested classes. The groups cover XML
 * element and attribute names, namespace URIs and schema locations for building or reading
 * messages, database column names, and the titles, prompts, captions, grid headers and number
 * formats shown to users. Every member is an internal const, so each use is replaced by its
 * literal text when the referencing code compiles, and an edited value takes effect only after
 * that code is rebuilt. The classes hold no state and have no methods; callers reach a value
 * through its full nested path, for example StringConstants.XmlTags.VIN.
 */
namespace GarbeTro
{
/// <summary>
/// Only an outer name for the nested groups: it declares no instance members, so an instance of it
/// carries nothing. Several groups reuse a member name with different text, such as MILES, OAGIS,
/// VIN, RONum and DESTINATION_SOFTWARE. The enclosing nested class therefore decides which value a
/// reference gets, and a reference through the wrong class still compiles.
/// </summary>
internal class StringConstants
{  
    /// <summary>
    /// Holds two kinds of entry. Some are attribute names such as currencyID, unitCode and
    /// versionID. Others hold data rather than a name, such as CountryCode, TRUE, Never, the
    /// DESTINATION_ values and the ows-prefixed type names. XML names and values compare
    /// case-sensitively, so each text must keep its exact spelling and casing to match the
    /// documents it is used with.
    /// </summary>
    internal class XmlAttributes
    {
        internal const string CurrencyAttribute = "currencyID";
        /// <summary>
        /// A three-letter country code ("USA"), unlike the two-letter codes in OWSCountryCodes; the
        /// two forms are separate constants and are not interchangeable where a fixed length is
        /// expected.
        /// </summary>
        internal const string CountryCode = "USA";
        internal const string DescAttribute = "desc";
        internal const string EXPRESSION_LANGUAGE = "expressionLanguage";
        internal const string LanguageCode = "languageCode";
        internal const string ReleaseID = "releaseID"; 
        internal const string SchemaLocation = "schemaLocation";
        internal const string SystemEnviroCode = "systemEnvironmentCode";
        internal const string TypeAttribute = "type";
        internal const string UOMAttribute = "unitCode";
        internal const string VersionID = "versionID";
        /// <summary>
        /// The prefix conventionally bound to XmlSchema.W3OrgSchemaInstance. Joined with
        /// SchemaLocation or TypeAttribute, it forms the xsi:schemaLocation and xsi:type attributes
        /// that this namespace defines.
        /// </summary>
        internal const string XSI = "xsi";
        /// <summary>
        /// OdometerAttribute holds the same text as UOMAttribute, so both name the unitCode
        /// attribute. Const values are not linked, so editing one leaves the other unchanged.
        /// </summary>
        internal const string OdometerAttribute = "unitCode";
        /// <summary>
        /// The reserved prefix used for namespace declarations. For example, xmlns:ows binds the
        /// ows prefix named by OWS below, and that binding is what lets the ows-prefixed type names
        /// resolve.
        /// </summary>
        internal const string XMLNS = "xmlns";
        internal const string ErrorProcessMessage = "errorProcessMessage";
        internal const string ErrorDate = "errorDate";
        /// <summary>
        /// DESTINATION_SOFTWARE_CODE, DESTINATION_NAME_CODE and DESTINATION_SOFTWARE here hold data
        /// values. The members of the same names in XmlTags hold the element names
        /// DestinationSoftwareCode, DestinationNameCode and DestinationSoftware. Picking the wrong
        /// class compiles without error but emits the wrong text.
        /// </summary>
        internal const string DESTINATION_SOFTWARE_CODE = "OWS";
        /// <summary>
        /// Each ows-prefixed qualified name here resolves only in a document that declares the ows
        /// prefix. Its local part is the exact text of an XmlTags entry. For example,
        /// ServicePartsType's local part ServicePartsExtended equals
        /// XmlTags.SERVICE_PARTS_EXTENDED, and JobType's JobExtended equals XmlTags.JOB_EXTENDED.
        /// </summary>
        internal const string ServiceComponentType = "ows:ServiceComponentsExtended";
        internal const string ServicePartsType = "ows:ServicePartsExtended";
        internal const string ServiceLaborType = "ows:ServiceLaborExtended";
        internal const string WarrantyClaimType = "ows:WarrantyClaimExtended";
        /// <summary>
        /// Same member name as XmlTags.DIAGNOSTICS_EXTENDED, but this one carries the ows prefix
        /// and that one does not; one is a qualified type name and the other a bare local name.
        /// </summary>
        internal const string DIAGNOSTICS_EXTENDED = "ows:DiagnosticsExtended";
        internal const string VehicleType = "ows:RepairOrderVehicleLineItemExtended";
        internal const string DealerOrderNumber = "dealerOrderNumber";
        internal const string JobType = "ows:JobExtended";
        internal const string DESTINATION_NAME_CODE = "FM";
        internal const string DESTINATION_SOFTWARE = "1.00";
        /// <summary>
        /// The namespace prefix, whereas XmlSchema.OAGIS holds the namespace URI itself. A prefix
        /// is only an alias, so the two must be paired in an xmlns:oagis declaration for qualified
        /// names using this prefix to resolve.
        /// </summary>
        internal const string OAGIS = "oagis";
        /// <summary>
        /// Same text as OWSDistanceUnits.MILES. The two are independent consts, so a change to one
        /// is not reflected in the other.
        /// </summary>
        internal const string MILES = "mile";
        internal const string AcknowledgeCode = "acknowledgeCode";
        /// <summary>
        /// The prefix that every ows-prefixed type name above begins with. Changing this text
        /// without changing those strings leaves them bound to a prefix that is no longer declared.
        /// </summary>
        internal const string OWS = "ows";
        internal const string TOKEN = "token";
        internal const string AND = "and";
        /// <summary>
        /// Lowercase because XML Schema's boolean type accepts only the lexical forms true, false,
        /// 1 and 0. A capitalised True would not validate as a boolean.
        /// </summary>
        internal const string TRUE = "true";
        internal const string CONNECTION_ID = "connectionID";
        internal const string OPERATION = "operation";
        internal const string QUEUE_LIST_INDICATOR = "queueListIndicator";
        internal const string Star = "star";
        internal const string DESTROY = "destroy";
        internal const string Never = "Never";
    } // Attributes    

    /// <summary>
    /// Namespace URIs and schema-location strings. XML compares namespace names as plain strings,
    /// so any change in case, punctuation or trailing segment yields a different namespace, which
    /// no longer matches what a receiving schema declares.
    /// </summary>
    internal class XmlSchema
    {
        /// <summary>
        /// The fixed XML Schema instance namespace. Parsers recognise xsi:type and
        /// xsi:schemaLocation only under this exact URI, so the text must not change.
        /// </summary>
        internal const string W3OrgSchemaInstance = "http://www.w3.org/2001/XMLSchema-instance";
        internal const string StarStandardOrg = "http://www.starstandard.org/STAR/5";        
        internal const string StarTransport = "http://www.starstandards.org/webservices/2005/10/transport";
        /// <summary>
        /// Each urn: value is its own namespace. Strings that share a leading part, such as the
        /// RepairOrder and ProcessRepairOrderExt forms, are unrelated to a parser, because
        /// namespaces are not matched by prefix.
        /// </summary>
        internal const string OWSSchema = "urn:ford/WarrantyClaim/Extended/ProcessRepairOrderExt";
        internal const string OWSSchemaRepairOrder = "urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0";
        internal const string OWSSchemaConcernCodes = "urn:ford/star/services/v1/GetConcernCodes";
        internal const string OWSSchemaConditionCodes = "urn:ford/star/services/v1/GetConditionCodes";
        internal const string OWSSchemaDamageCodes = "urn:ford/star/services/v1/GetDamageCodes";
        internal const string OWSSchemaClaimReconciliation = "urn:ford/WarrantyClaim/Extended/ServiceProcessingAdvisory/v1.0";
        /// <summary>
        /// The namespace URI matching the oagis prefix in XmlAttributes.OAGIS; declaring
        /// xmlns:oagis with this value is what gives that prefix meaning.
        /// </summary>
        internal const string OAGIS = "http://www.openapplications.org/oagis/9";
        /// <summary>
        /// Each XSD_ value contains exactly one space, fitting the schemaLocation form: a namespace
        /// URI, then a schema location. The escaped backslashes become single backslashes at run
        /// time, so the first location reads ..\BODs\ProcessRepairOrderExt.xsd. Relative locations
        /// are resolved against the instance document's base URI. This value and
        /// XSD_GetReconciliation both start with the namespace held by OWSSchemaRepairOrder, so
        /// changing that URI means editing all three strings.
        /// </summary>
        internal const string XSD_ProcessRepairOrder = "urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0 ..\\BODs\\ProcessRepairOrderExt.xsd";
        internal const string XSD_GetStandardCodes = "http://www.starstandards.org/STAR/5 ..\\STAR\\Rev5.2.4\\BODs\\Standalone\\GetStandardCodes.xsd";
        /// <summary>
        /// As a schemaLocation pair, the space splits this value after STAR. The token after the
        /// space is the location, taken relative to the document's base URI.
        /// </summary>
        internal const string XSD_GetSummary = "http://www.starstandards.org/STAR v1.01/GetServiceProcessingAdvisory.xsd";
        internal const string XSD_GetReconciliation = "urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0 ..\\BODs\\GetServiceProcessingAdvisory.xsd";
    } // Schema

    /// <summary>
    /// Local element and attribute names, written without prefixes. Most are PascalCase, but
    /// criteria, criteriaList, filter, filterConnection, filterCriteria, noun, verb, receiptID,
    /// receiptIDs and serviceID are lower camel case. XML names are case-sensitive, so each must
    /// keep its casing exactly. Many names come in pairs such as JOB and JOB_EXTENDED, whose texts
    /// differ only by the Extended suffix.
    /// </summary>
    internal class XmlTags
    {
        internal const string APPEAL_ACTION_CODE = "AppealActionCode";
        internal const string APPEAL_COMMENTS = "AppealComments";
        internal const string APPEAL_REASON_CODE = "AppealReasonCode";
        internal const string APPLICATION_AREA = "ApplicationArea";
        internal const string APPROVAL_CODE = "ApprovalCode";
        internal const string APPROVED_AMT = "ApprovedAmount";
        internal const string BATTERY_CODES = "BatteryCodes";
        internal const string BODY_CODES = "BodyCodes";
        internal const string CAMPAIGN_OPTION_CODE = "CampaignOptionCode";
        internal const string CAUSAL_PART_IND = "CausalPartIndicator";
        internal const string CHASSIS_CODES = "ChassisCodes";
        internal const string CHARGE_AMOUNT = "ChargeAmount";
        internal const string CLAIM_ORIGIN = "ClaimOrigin";
        internal const string CLAIM_PROCESSING_PERIOD = "ClaimProcessingPeriod";
        internal const string CLAIM_STATUS_CODE = "ClaimStatusCode";
        /// <summary>
        /// The constant name and the element text can differ. Several values carry a String or
        /// Numeric suffix that the member name omits, as here and in DEDUCTIBLE_TYPE, JOB_NUMBER
        /// and EXPENSE_DAYS, so search by value when matching against a schema.
        /// </summary>
        internal const string CLAIM_TYPE = "ClaimTypeString";
        internal const string CODE = "Code";
        internal const string CODE_DESCRIPTION = "CodeDescription";
        internal const string CODE_SUPPLEMENTAL_DESCRIPTION = "CodeSupplementalDescription";
        internal const string CODE_VALUE = "CodeValue";
        internal const string CODES_AND_COMMENTS = "CodesAndCommentsExpanded";
        internal const string COMPLAINT_CODE = "ComplaintCode";
        internal const string COMPLAINT_DESC = "ComplaintDescription";
        internal const string COMPONENT_ID = "ComponentID";
        internal const string COMPONENT_TYPE = "ComponentTypeCode";
        internal const string CONDITION_CODE = "ConditionCode";
        internal const string CONFIRMATION_CODE = "ConfirmationCode";
        internal const string COUPON = "Coupon";
        internal const string CREATION_DATE_TIME = "CreationDateTime";
        internal const string CREATOR_NAME_CODE = "CreatorNameCode";
        internal const string CRITERIA = "criteria";
        internal const string CRITERIA_LIST = "criteriaList";
        internal const string CUSTOMER_MAX_AMT = "CustomerMaximumAmount";
        internal const string DAMAGE = "Damage";
        internal const string DAMAGE_CODE = "DamageCode";
        /// <summary>
        /// DEALER and DEALER_PARTY both hold DealerParty, so either reference produces the same
        /// element name, and editing one does not change the other.
        /// </summary>
        internal const string DEALER = "DealerParty";
        internal const string DEALER_COUNTRY = "DealerCountryCode";
        internal const string DEALER_NUMBER = "DealerNumberID";
        internal const string DEALER_PARTY = "DealerParty";
        internal const string DEDUCTIBLE_AMT = "DeductibleAmount";
        internal const string DEDUCTIBLE_TYPE = "DeductibleTypeString";
        internal const string DESTINATION = "Destination";
        internal const string DESTINATION_NAME_CODE = "DestinationNameCode";
        internal const string DESTINATION_SOFTWARE = "DestinationSoftware";
        internal const string DESTINATION_SOFTWARE_CODE = "DestinationSoftwareCode";
        internal const string DIAGNOSTICS = "Diagnostics";
        /// <summary>
        /// Unprefixed local name. The prefixed form of the same text lives in
        /// XmlAttributes.DIAGNOSTICS_EXTENDED.
        /// </summary>
        internal const string DIAGNOSTICS_EXTENDED = "DiagnosticsExtended";
        internal const string DISPOSITION_PAYMENTS = "DispositionPayments";
        internal const string DISPOSITION_PAYMENTS_EXTENDED = "DispositionPaymentsExtended";
        internal const string DISPOSITION_REASON = "DispositionReason";
        internal const string DISPOSITION_REASON_EXTENDED = "DispositionReasonExtended";
        internal const string DISPOSITION_STATUS = "DispositionStatusString";
        internal const string DISPOSITION_STATUS_CODE = "DispositionStatusCode";
        internal const string DOCUMENT_DATE_TIME = "DocumentDateTime";
        internal const string DOCUMENT_ID = "DocumentID";
        internal const string DOCUMENT_IDENTIFICATION = "DocumentIdentification";
        internal const string DOCUMENT_IDENTIFICATION_GROUP = "DocumentIdentificationGroup";
        internal const string DRIVER_PARTY = "DriverParty";
        internal const string ENGINE = "Engine";
        internal const string ENGINE_LIGHT_IND = "EngineLightIndicator";
        internal const string DIAGNOSTIC_CODES = "DiagnosticCodes";
        internal const string ESC_FRANCHISE_IND = "ESCFranchiseIndicator";
        internal const string ESP_REGISTRATION_AMT = "ESPRegistrationAmount";
        internal const string EXCEPTION_CODES = "ExceptionCodes";
        internal const string EXCEPTION_TEXT = "ExceptionText";
        internal const string EXPENSE_DAYS = "ExpenseDaysNumeric";
        internal const string EXPENSE_HOURS = "ExpenseHoursNumeric";
        internal const string EXPRESSION = "Expression";
        internal const string FLEET_ACCOUNT = "FleetAccount";
        internal const string FLEET_ACCOUNT_STRING = "FleetAccountString";
        internal const string FLEET_APPROVED_AMT = "FleetApprovedAmount";
        internal const string FLEET_DISCOUNT_PERCENT = "FleetDiscountPercent";
        internal const string FLEET_PURCHASE_ORDER_NUMBER = "FleetPurchaseOrderNumberString";
        internal const string FILTER = "filter";
        internal const string FILTER_CONNECTION = "filterConnection";
        internal const string FILTER_CRITERIA = "filterCriteria";
        internal const string GET = "Get";
        internal const string GET_SERVICE_PROCESSING_ADVISORY = "GetServiceProcessingAdvisory";
        internal const string GET_SERVICE_PROCESSING_ADVISORY_DATA_AREA = "GetServiceProcessingAdvisoryDataArea";
        internal const string GET_STANDARD_CODES = "GetStandardCodes";
        internal const string GET_STANDARD_CODES_DATA_AREA = "GetStandardCodesDataArea";
        internal const string GIVEN_NAME = "GivenName";
        internal const string HOLD_AT_PRE_VALIDATION = "HoldAtPreValidationIndicator";
        internal const string IN_DISTANCE_MEASURE = "InDistanceMeasure";
        internal const string INTERNAL_MAX_AMT = "InternalMaximumAmount";
        internal const string ITEM_ID = "ItemID";
        internal const string ITEM_IDENTIFICATION = "ItemIdentification";
        internal const string ITEM_IDENTIFICATION_GROUP = "ItemIdentificationGroup";
        internal const string ITEM_QTY = "ItemQuantity";
        internal const string JOB = "Job";
        internal const string JOB_EXTENDED = "JobExtended";
        internal const string JOB_COMPLETION_DATE = "JobCompletionDate";
        internal const string JOB_NUMBER = "JobNumberString";
        /// <summary>
        /// The reconciliation names come in plain and Extended pairs: job, repair order and
        /// warranty claim entries, among others. The two members of a pair are distinct elements.
        /// </summary>
        internal const string JOB_RECONCILIATION = "JobReconciliation";
        internal const string JOB_RECONCILIATION_EXTENDED = "JobReconciliationExtended";
        internal const string JOB_TYPE = "JobTypeString";
        internal const string KOEC_CODES = "KOECCodes";
        internal const string KOEO_CODES = "KOEOCodes";
        internal const string KOER_CODES = "KOERCodes";
        internal const string LABOR_ACTUAL_HOURS = "LaborActualHoursNumeric";
        internal const string LABOR_AMT = "LaborAmount";
        internal const string LABOR_OP_ID = "LaborOperationID";
        internal const string LANGUAGE_CODE = "LanguageCode";
        internal const string LICENSE_GEO_LOCATION = "LicenseGeoLocationString";
        internal const string LICENSE_NUMBER = "LicenseNumberString";
        internal const string LOCATION_ID = "LocationID";
        internal const string MANUAL_REVIEW_CODE = "ManualReviewCode";
        internal const string NOUN = "noun";
        internal const string OP_ID = "OperationID";
        internal const string OP_NAME = "OperationName";
        internal const string ORIGINAL_SERIAL_NUMBER = "OriginalSerialNumberString";
        internal const string ORIGINAL_REPAIR_ORDER = "OriginalRepairOrderNumberString";
        internal const string OTHER_AMT = "OtherAmount";
        internal const string OUT_DISTANCE_MEASURE = "OutDistanceMeasure";
        internal const string OUT_ENG_OPERATING_HOURS = "OutEngOperatingHoursNumeric";
        internal const string OUTSIDE_PART_INVOICE_NUMBER = "OutsidePartsInvoiceNumber";
        internal const string PART_AMT = "PartAmount";
        internal const string PART_RETURN_DESTINATION_CODE = "PartsReturnDestinationCode";
        internal const string PARTS_AMT = "PartsAmount";
        internal const string PARTY_ID = "PartyID";
        internal const string PAYMENT_CYCLE_END_DATE = "PaymentCycleEndDate";
        internal const string PAYMENT_CYCLE_START_DATE = "PaymentCycleStartDate";
        internal const string PRE_DEFINED_REPAIR_CODE = "PreDefinedRepairCode";
        internal const string PROCESS_DATE = "ProcessDate";
        internal const string PROCESS_REPAIR_ORDER = "ProcessRepairOrder";
        internal const string PROCESS_REPAIR_ORDER_DATA_AREA = "ProcessRepairOrderDataArea";
        internal const string PRICE = "Price";
        internal const string PRICE_DESCRIPTION = "PriceDescription";
        internal const string PRICING = "Pricing";
        internal const string PRIMARY_DRIVER = "PrimaryDriver";
        internal const string PULL_MESSAGE = "PullMessage";
        /// <summary>
        /// Lower camel case like SERVICE_ID and the filter entries, unlike RECEIPT_NUMBER just
        /// below, which is PascalCase with a String suffix.
        /// </summary>
        internal const string RECEIPT_ID = "receiptID";
        internal const string RECEIPT_IDS = "receiptIDs";
        internal const string RECEIPT_NUMBER = "ReceiptNumberString";
        internal const string RELATED_DAMAGE = "RelatedDamageIndicator";
        internal const string REPAIR_OPEN_DATE = "RepairOrderOpenedDate";
        internal const string REPAIR_ORDER_HEADER = "RepairOrderHeader";
        internal const string REPAIR_ORDER_RECONCILIATION = "RepairOrderReconciliation";
        internal const string REPAIR_ORDER_RECONCILIATION_EXTENDED = "RepairOrderReconciliationExtended";
        internal const string REPAIR_ORDER_VEHICLE_LINE_ITEM = "RepairOrderVehicleLineItem";
        internal const string REPAIR_ORDER_VEHICLE_LINE_ITEM_EXTENDED = "RepairOrderVehicleLineItemExtended";
        internal const string REPLACED_TIRE_DOT_CODE = "ReplacedTireDOTCode";
        internal const string REPLACEMENT_SERIAL_NUMBER = "ReplacementSerialNumberString";
        internal const string REPLACEMENT_SERIAL_NUMBERS = "ReplacementSerialNumbers";
        internal const string REPLACEMENT_TIRE_DOT_CODE = "ReplacementTireDOTCode";
        internal const string REQ_MEASUREMENT_OR_RESULTS = "ReqMeasurementOrResults";
        internal const string SCHEDULED_DELETE_DATE = "ScheduledDeleteDate";
        internal const string SENDER = "Sender";
        internal const string SENDER_NAME_CODE = "SenderNameCode";
        internal const string SERVICE_ADVISOR_PARTY = "ServiceAdvisorParty";
        internal const string SERVICE_ADVISORY = "";
        internal const string SERVICE_CAMPAIGN = "ServiceCampaign";
        internal const string SERVICE_CODE = "ServiceCode";
        internal const string SERVICE_COMPONENT_AMT = "ServiceComponentAmount";
        internal const string SERVICE_COMPONENTS = "ServiceComponents";
        internal const string SERVICE_COMPONENTS_EXTENDED = "ServiceComponentsExtended";
        internal const string SERVICE_ID = "serviceID";
        internal const string SERVICE_LABOR = "ServiceLabor";
        internal const string SERVICE_LABOR_EXTENDED = "ServiceLaborExtended";
        internal const string SERVICE_MESSAGE_ID = "ServiceMessageID";
        internal const string SERVICE_PARTS = "ServiceParts";
        internal const string SERVICE_PARTS_EXTENDED = "ServicePartsExtended";
        internal const string SERVICE_PROCESSING_ADVISORY = "ServiceProcessingAdvisory";
        internal const string SERVICE_PROCESSING_ADVISORY_HEADER = "ServiceProcessingAdvisoryHeader";
        internal const string SERVICE_PROCESSING_ADVISORY_HEADER_EXTENDED = "ServiceProcessingAdvisoryHeaderExtended";
        internal const string SERVICE_TECH_PARTY = "ServiceTechnicianParty";
        internal const string SHOW_SERVICE_PROCESSING_ADVISORY = "ShowServiceProcessingAdvisory";
        internal const string SPARE_PART_DATE = "SparePartDate";
        internal const string SPARE_PART_DISTANCE = "SparePartDistanceMeasure";
        internal const string SPECIFIED_PERSON = "SpecifiedPerson";
        internal const string SPLITS = "Splits";
        internal const string SPLITS_TYPE_CODE = "SplitsTypeCode";
        internal const string STANDARD_CODES = "StandardCodes";
        internal const string STANDARD_CODES_HEADER = "StandardCodesHeader";
        internal const string STANDARD_CODES_LINE_ITEMS = "StandardCodesLineItems";
        internal const string SUBLET = "Sublet";
        internal const string SUBLET_CODE = "SubletCode";
        internal const string SUBLET_INVOICE_NUM = "SubletInvoiceNumberString";
        internal const string SUBLET_WORK_DESC = "SubletWorkDescription";
        internal const string SYSTEM_VERSION = "SystemVersion";
        internal const string TABLE_NAME = "TableName";
        internal const string TASK_ID = "TaskID";
        internal const string TAX = "Tax";
        internal const string TAX_AMT = "TaxAmount";
        internal const string TAX_DESCRIPTION = "TaxDescription";
        internal const string TAX_RATE_PERCENT = "TaxRatePercent";
        internal const string TECH_NOTES = "TechnicianNotes";
        internal const string TOTAL_ENGINE_HOURS = "TotalEngineHoursNumeric";
        internal const string TRANSPORTATION = "Transportation";
        internal const string TRANSPORTATION_CARRIER = "TransportationCarrierName";
        internal const string UNDEFINED_DIAGNOSTIC_CODES = "UndefinedDiagnosticCodes";
        internal const string VALUES = "Values";
        internal const string VEHICLE = "Vehicle";
        internal const string VEHICLE_ARRIVAL_DATE = "VehicleArrivalDate";
        internal const string VEHICLE_ID = "VehicleID";
        internal const string VEHICLE_NOTE = "VehicleNote";
        internal const string VERB = "verb";
        internal const string VIN = "VIN";
        internal const string WARRANTY_CLAIM = "WarrantyClaim";
        internal const string WARRANTY_CLAIM_DEDUCTIBLE = "WarrantyClaimDeductible";
        internal const string WARRANTY_CLAIM_EXTENDED = "WarrantyClaimExtended";
        internal const string WARRANTY_CLAIM_RECONCILIATION = "WarrantyClaimReconciliation";
    }  // XmlTags

    /// <summary>
    /// Readable message names. The first three values repeat the three StandarCodeTableNames values
    /// character for character, but they are separate constants, so an edit in one class does not
    /// carry over to the other.
    /// </summary>
    internal class XmlServiceMessages
    {
        internal const string CLAIM_RECONCILIATION  = "OWS Claim RECONCILIATION";       
        internal const string CONCERN_CODES = "OWS Standard Codes CUSTOMER CONCERN CODE";
        internal const string CONDITION_CODES = "OWS Standard Codes CONDITION CODE";
        internal const string DAMAGE_CODES = "OWS Standard Codes DAMAGE CODE";
        internal const string ONE_WARRANTY_SOLUTION = "ONE Warranty Solution";
    }

    /// <summary>
    /// Table names used as lookup keys, matched as exact strings, including their spaces and
    /// uppercase words.
    /// </summary>
    internal class StandarCodeTableNames
    {
        internal const string CONCERN_CODES = "OWS Standard Codes CUSTOMER CONCERN CODE";
        internal const string CONDITION_CODES = "OWS Standard Codes CONDITION CODE";
        internal const string DAMAGE_CODES = "OWS Standard Codes DAMAGE CODE";
    }

    /// <summary>
    /// Column names for one table. OpenDate here is the text OpenDate without an underscore, unlike
    /// the Open_Date used by JobCardColumns and the per-line column classes. RONum and BAC, by
    /// contrast, share their spelling with those classes.
    /// </summary>
    internal class JobCardTableColumns
    {
        internal const string RONum = "RO_Num";
        internal const string BAC = "BAC";
        internal const string DriverCard = "DriverCard";
        internal const string DriverName = "DriverName";
        internal const string SpecialVehicleDesc = "SpecialVehicleDesc";
        internal const string EngineHoursOpenRO = "EngineHoursOpenRO";
        internal const string VIN = "VIN";
        internal const string Year = "Year";
        internal const string Make = "Make";
        internal const string Model = "Model";
        internal const string Fleet = "Fleet";
        internal const string FleetCoName = "FleetCoName";
        internal const string FleetPONum = "FleetPONum";
        internal const string OpenDate = "OpenDate";
        internal const string AdvisorID_DMS = "AdvisorID_DMS";
        internal const string FranchiseVehicle = "FranchiseVehicle";
        internal const string Odometer = "Odometer";
        internal const string CustName = "CustName";
        internal const string VehicleLicense = "VehicleLicense";
        internal const string VehicleLicenseState = "VehicleLicenseState";
        internal const string Flagged = "Flagged";
    }

    /// <summary>
    /// Begins with RO_Num, Open_Date, Line_Number and BAC. These four recur in every per-line
    /// column class below: split, transport, damage code, parts, code, labor time, labor techs,
    /// approval code, misc expense, sublet and service campaign. Renaming one of those columns
    /// needs an edit in each class that repeats it. The member names vary (LineNum or LineNumber),
    /// but the text is identical.
    /// </summary>
    internal class JobTableColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string LineNum = "Line_Number";
        internal const string BAC = "BAC";
        internal const string RepairDLStatus = "Repair_Download_Status";
        internal const string ClaimType = "Claim_Type";
        internal const string SubCode = "Sub_Code";
        internal const string ComplaintCode = "Complaint_Code";
        internal const string ComplaintDesc = "Complaint_Description";
        internal const string TechNotes = "Tech_Notes";
        internal const string EngineLightInd = "Engine_Light_Ind";
        internal const string RelatedDamageInd = "Related_Damage_Ind";
        internal const string ManualReviewInd = "Manual_Review_Ind";
        internal const string OriginalRO = "Original_RO";
        internal const string InstallDate = "Install_Date";
        internal const string ElapsedOdometer = "Elapsed_Odometer";
        internal const string AppealReasonCode = "Appeal_Reason_Code";
        internal const string AppealComments = "Appeal_Comments";
        internal const string LaborTotal = "Labor_Total";
        internal const string PreDefinedRepairCode = "PreDefined_Repair_Code";
        internal const string HoldAtPreValidation = "Hold_At_PreValidation";
        internal const string CompletionDate = "Completion_Date";
        internal const string CompletionOdometer = "Completion_Odometer";
        internal const string CompletionEngineHours = "Completion_Engine_Hours";
        internal const string FleetApprovalAmt = "Fleet_Approval_Amt";
        internal const string LineTotal = "Line_Total";
        internal const string DefaultTech = "Default_Tech";
    }

    internal class SplitTableColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string LineNum = "Line_Number";
        internal const string BAC = "BAC";
        internal const string CustomerParticipation = "Customer_Participation";
        /// <summary>
        /// The text has no underscore, unlike Customer_Participation above. Column names are used
        /// as written, so each must match the table exactly.
        /// </summary>
        internal const string DealerParticipation = "DealerParticipation";
    }

    internal class TransportTableColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string LineNum = "Line_Number";
        internal const string BAC = "BAC";
        internal const string CarrierCode = "Carrier_Code";
        internal const string InvoiceNum = "Invoice_Num";
        internal const string DeliveryDate = "Delivery_Date";
    }

    internal class DamageCodeTableColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string LineNum = "Line_Number";
        internal const string BAC = "BAC";
        internal const string DamageCode = "Damage_Code";
    }

    internal class PartsTableColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string LineNumber = "Line_Number";
        internal const string BAC = "BAC";
        /// <summary>
        /// Auto ID columns sit beside the four shared columns. Labor_Auto_ID appears in
        /// LaborTimeColumns, LaborTechsColumns and SubletColumns, and Part_Auto_ID and
        /// Expense_Auto_ID are each in one class.
        /// </summary>
        internal const string PartAutoID = "Part_Auto_ID";
        internal const string PartNumber = "Part_Number";
        internal const string PartPrefix = "Part_Prefix";
        internal const string PartBase= "Part_Base";
        internal const string PartSuffix = "Part_Suffix";
        internal const string ItemQty = "Item_Quantity";
        internal const string OriginalSerialNum = "Original_Serial_Num";
        internal const string NewSerialNum = "New_Serial_Num";
        internal const string PartInvoiceNum = "Part_Invoice_Num";
        /// <summary>
        /// The member name and the column text differ: CausalPart maps to the Failed_Part column,
        /// so a search for the column must use the value.
        /// </summary>
        internal const string CausalPart = "Failed_Part";
        internal const string ConditionCode = "Condition_Code";
        internal const string DiscountPercent = "Discount_Percent";
        internal const string UnitCost = "Unit_Cost";
        internal const string UnitPrice = "Unit_Price";
        internal const string CoreAmt = "Core_Amt";
        internal const string PartExtendedAmt = "Part_Extended_Amt";
        /// <summary>
        /// Appeal_Code also appears in LaborTimeColumns and MiscExpenseColumns. Each class keeps
        /// its own copy, so the copies change independently.
        /// </summary>
        internal const string AppealCode = "Appeal_Code";
    }

    internal class CodeTableColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string LineNumber = "Line_Number";
        internal const string BAC = "BAC";
        /// <summary>
        /// Code_Type holds one value for each code row; CodeTypeNames supplies names with the same
        /// underscore style.
        /// </summary>
        internal const string CodeType = "Code_Type";
        internal const string Code = "Code";
    }

    internal class LaborTimeColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string BAC = "BAC";
        internal const string LineNumber = "Line_Number";
        internal const string LaborAutoID = "Labor_Auto_ID";
        internal const string LaborOp = "Labor_Op";
        internal const string LaborLevel = "Labor_Level";
        internal const string LaborRate = "Labor_Rate";
        internal const string LaborAmt = "Labor_Amt";
        internal const string AppealCode = "Appeal_Code";
        internal const string Time = "Time";
        internal const string FleetDiscount = "Fleet_Discount";
    }

    internal class LaborTechsColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string BAC = "BAC";
        internal const string LineNumber = "Line_Number";
        internal const string LaborAutoID = "Labor_Auto_ID";
        /// <summary>
        /// A column whose member name and text are the same TechID_DMS, mixing casing and an
        /// underscore. The same style appears in JobCardTableColumns.AdvisorID_DMS.
        /// </summary>
        internal const string TechID_DMS = "TechID_DMS";
    }

    internal class ApprovalCodeColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string BAC = "BAC";
        internal const string LineNumber = "Line_Number";
        internal const string ApprovalCode = "Approval_Code";
    }

    internal class MiscExpenseColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string BAC = "BAC";
        internal const string LineNumber = "Line_Number";
        internal const string ExpenseAutoID = "Expense_Auto_ID";
        internal const string ExpenseDescription = "Expense_Description";
        internal const string ExpenseCode = "Expense_Code";
        internal const string ExpenseAmt = "Expense_Amt";
        internal const string ExpenseHours = "Expense_Hours";
        internal const string AppealCode = "Appeal_Code";
        internal const string InvoiceNum = "Invoice_Num";
        internal const string ExpenseDays = "Expense_Days";
        internal const string FleetDiscount = "Fleet_Discount";
    }

    /// <summary>
    /// A column set separate from JobCardTableColumns. It shares names such as VIN, Year, Make,
    /// Model and Odometer, but spells the date column Open_Date and has no BAC column.
    /// </summary>
    internal class JobCardColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string SB = "SB";
        internal const string Name = "Name";
        internal const string FirstName = "First_Name";
        internal const string MiddleInit = "Middle_Init";
        internal const string LastName = "Last_Name";
        internal const string HomePhone = "Home_Phone";
        internal const string WorkPhone = "Work_Phone";
        internal const string Year = "Year";
        internal const string Make = "Make";
        internal const string VIN = "VIN";
        internal const string NonFord = "Non_Ford";
        internal const string Odometer = "Odometer";
        /// <summary>
        /// DLStat maps to DL_Status, while DLStatDesc maps to DLStatDesc with no underscore, so the
        /// two columns follow different spelling styles.
        /// </summary>
        internal const string DLStat = "DL_Status";
        internal const string Advisor = "Advisor";
        internal const string CloseDate = "Close_Date";
        internal const string Model = "Model";
        internal const string TotalClaim = "TotalClaim";
        internal const string DLStatDesc = "DLStatDesc";
    }

    internal class SubletColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string BAC = "BAC";
        internal const string LineNumber = "Line_Number";
        internal const string LaborAutoID = "Labor_Auto_ID";
        internal const string InvoiceNum = "Invoice_Num";
        internal const string SubletAmt = "Sublet_Amt";
    }

    internal class ServiceCampaignColumns
    {
        internal const string RONum = "RO_Num";
        internal const string OpenDate = "Open_Date";
        internal const string BAC = "BAC";
        internal const string LineNum = "Line_Number";
        internal const string ActionCode = "Action_Code";
    }

    /// <summary>
    /// Each title covers the same topic as a text in MessageText: UserPasswordError goes with
    /// UserError, NotAuthTitle with AuthorizationError, and TimeoutTitle with TimeoutError.
    /// </summary>
    internal class MessageTitles
    {
        internal const string UserPasswordError = "Username/Password Error";
        internal const string NotAuthTitle = "User Not Authorized";
        internal const string TimeoutTitle = "Communications Timed Out";
    }

    /// <summary>
    /// Message bodies; the double spaces between sentences are part of each value and appear as
    /// written.
    /// </summary>
    internal class MessageText
    {
        internal const string UserError = "The username or password was entered incorrectly.  Click OK to try again.";
        internal const string AuthorizationError = "The user is not authorized to use the resource.";
        internal const string TimeoutError = "The Communications with Ford timed out.  Please try resending the transaction.";
    }

    /// <summary>
    /// Two-letter country codes of the ISO 3166 alpha-2 form, unlike the three-letter
    /// XmlAttributes.CountryCode.
    /// </summary>
    internal class OWSCountryCodes
    {
        internal const string US = "US";
        internal const string CA = "CA";
    }

    /// <summary>
    /// Qualified names written with the s prefix. They resolve only where s is bound to a
    /// namespace, for example through a namespace manager or an xmlns:s declaration.
    /// </summary>
    internal class Star
    {
        internal const string Description = "s:Description";
        internal const string DocumentDateTime = "s:DocumentDateTime";
    }

    internal class OWSLanguages
    {
        /// <summary>
        /// An IETF language tag: a language subtag, a hyphen, then a region subtag.
        /// </summary>
        internal const string US_ENGLISH = "en-US";
    }

    internal class OWSDistanceUnits
    {
        /// <summary>
        /// Same text as XmlAttributes.MILES. The two are independent consts.
        /// </summary>
        internal const string MILES = "mile";
    }

    internal class OWSCurrency
    {
        /// <summary>
        /// The ISO 4217 three-letter currency code for the US dollar.
        /// </summary>
        internal const string USDollar = "USD";
    }
    
    /// <summary>
    /// Code category names. Some values contain underscores that their member names omit; for
    /// example, ReplacedTire holds Replaced_Tire. The texts loosely mirror XmlTags entries such as
    /// BATTERY_CODES, KOEO_CODES, REPLACED_TIRE_DOT_CODE and REQ_MEASUREMENT_OR_RESULTS.
    /// </summary>
    internal class CodeTypeNames
    {
        internal const string Diagnostic = "Diagnostic";
        internal const string Required_Measurement = "Required_Measurement";
        internal const string Battery = "Battery";
        internal const string Body = "Body";
        internal const string Chassis = "Chassis";
        internal const string Undefined = "Undefined";
        internal const string KOEO = "KOEO";
        internal const string KOEC = "KOEC";
        internal const string KOER = "KOER";
        internal const string ReplacedTire = "Replaced_Tire";
        internal const string ReplacementTire = "Replacement_Tire";
    }

    /// <summary>
    /// Plain keys. Each value is exactly its member name: DeletePassword, SetupPassword,
    /// SystemSettings and RODays.
    /// </summary>
    internal class Password_Sections
    {
        internal const string DeletePassword = "DeletePassword";
        internal const string SetupPassword = "SetupPassword";
        internal const string SystemSettings = "SystemSettings";
        internal const string RODays = "RODays";
    }

    /// <summary>
    /// Messages holds the texts, while Titles declares no members, so none of these messages has a
    /// matching title here.
    /// </summary>
    internal class ErrorMessages
    {
        internal class Messages
        {
            /// <summary>
            /// Each message names one blank or invalid field and repeats the same advice to submit
            /// repair orders one at a time. Changing that advice means editing every entry.
            /// </summary>
            internal const string Invalid_InvoiceNum = "One of the claims you are submitting contains an invalid Invoice Number on a Misc Expense.  If you are submitting multiple Repair Orders we suggest submitting them one at a time until you find the Repair Order that has the invalid Invoice Number.  This error often indicates that there are spaces in the invoice field that shouldn't be.";
            internal const string Missing_Appeal_Action_Code = "You are trying to submit an Appeal that is missing an action code on one of the labor, part, or miscellaneous expense lines.  If you are submitting multiple Repair Orders we suggest submitting them one at a time until you find the Repair Order that is missing the Appeal Action Code.";
            internal const string Missing_EMPID = "One of the claims you are submitting contains a blank employee id meaning that the employee id for either a Service Advisor or Tech has not been entered.  If you are submitting multiple Repair Orders we suggest submitting them one at a time until you find the Repair Order that is missing the employee id.";
            internal const string Missing_Expense_Code = "One of the claims you are submitting contains a blank Expense Code.  If you are submitting multiple Repair Orders we suggest submitting them one at a time until you find the Repair Order that is missing the Expense Code.";
            internal const string Missing_Expense_Days = "One of the claims you are submitting contains a blank Expense Days.  If you are submitting multiple Repair Orders we suggest submitting them one at a time until you find the Repair Order that is missing the Expense Days.";
            internal const string Missing_KOEO_Code = "One of the claims you are submitting contains a blank KOEO Code.  If you are submitting multiple Repair Orders we suggest submitting them one at a time until you find the Repair Order that is missing the KOEO Code.  The blank KOEO codes will need to be replaced with valid KOEO Codes or the KOEO Code lines should be deleted.";
            internal const string Missing_KOER_Code = "One of the claims you are submitting contains a blank KOER Code.  If you are submitting multiple Repair Orders we suggest submitting them one at a time until you find the Repair Order that is missing the KOER Code.  The blank KOER codes will need to be replaced with valid KOER Codes or the KOER Code lines should be deleted.";
            internal const string Missing_LOP = "One of the claims you are submitting contains a blank LOP.  If you are submitting multiple Repair Orders we suggest submitting them one at a time until you find the Repair Order that is missing the LOP.";
            internal const string Missing_VIN = "One of the claims you are submitting is missing a required VIN.  If you are submitting multiple Repair Orders we suggest submitting them one at a time until you find the Repair Order that is missing the required VIN.";
        }

        internal class Titles
        {

        }
    }

    internal class DialogMessages
    {
        internal class Messages
        {
            /// <summary>
            /// Each limit appears only as literal text inside the message: 200 parts here, 25
            /// expenses, 100 labor ops and 4 approval codes below. Changing a limit needs a
            /// matching edit to its text.
            /// </summary>
            internal const string MaxParts = "There is a max number of 200 Parts allowed.  You must edit one of the existing Parts.";
            internal const string MaxExpenses = "There is a max number of 25 Misc Expenses allowed.  You must edit one of the existing Misc Expenses";
            internal const string DeleteConfirm = "Are you sure you want to delete this job?";
            internal const string ExitWithoutSaving = "Are you sure you want to exit without saving your changes?";
            internal const string IncorrectPasswordDelete = "Password Incorrect.  Delete could not be completed."; 
            internal const string JobSaved = "The job has been successfully saved.";
            internal const string JobSavedReady = "The job has been successfully saved and is ready to send.";
            internal const string MaxLaborOps = "There is a max number of 100 Labor Ops allowed.  You must edit one of the existing Labor Op.";
            /// <summary>
            /// The number in each MaxCodes member name equals the limit written in its text (2, 7,
            /// 10 or 16). The same closing advice appears in all four strings.
            /// </summary>
            internal const string MaxCodes2 = "There is a max of 2 codes allowed for this type.  Please edit an existing code or choose a different code type.";
            internal const string MaxCodes7 = "There is a max of 7 codes allowed for this type.  Please edit an existing code or choose a different code type.";
            internal const string MaxCodes10 = "There is a max of 10 codes allowed for this type.  Please edit an existing code or choose a different code type.";
            internal const string MaxCodes16 = "There is a max of 16 codes allowed for this type.  Please edit an existing code or choose a different code type.";
            internal const string MaxApprovalCodes = "There is a max number of 4 Approval Codes allowed.  You must edit one of the existing Approval Codes";
        }

        internal class Titles
        {
            internal const string IncorrectPassword = "Password Incorrect";
            internal const string SuccessfulSave = "Saved Sucessfully";
            internal const string CannotAddPart = "Cannot Add Parts";
            internal const string CannotAddLaborOp = "Cannot Add Labor Op";
            internal const string CannotAddCode = "Cannot Add Code";
            internal const string CannotAddExpense = "Cannot Add Misc Expense";
            internal const string CannotAddApprovalCode = "Cannot Add Approval Code";
        }

        /// <summary>
        /// Captions that start with an ampersand (NewLaborOp, NewSublet and NewCode) mark N as a
        /// keyboard access key when shown by a control that honours mnemonics; that control
        /// displays the caption without the ampersand. The other captions carry no access key.
        /// </summary>
        internal class ButtonCaptions
        {
            internal const string NewPart = "New Part";
            internal const string SavePart = "Save Part";
            internal const string NewLaborOp = "&New Labor Op";
            internal const string SaveLaborOp = "Save Labor Op";
            internal const string NewSublet = "&New Sublet";
            internal const string SaveSublet = "Save Sublet";
            internal const string NewCode = "&New Code";
            internal const string SaveCode = "Save Code";
            internal const string NewExpense = "New Expense";
            internal const string SaveExpense = "Save Expense";
            internal const string Exit = "EXIT";
            internal const string Delete = "DELETE";
        }
    }

    internal class GridConstants
    {
        /// <summary>
        /// Display headers, not column names. They differ from the database column constants, for
        /// example Labor Amount against Labor_Amt, so grid headers and data columns cannot be
        /// looked up with the same strings.
        /// </summary>
        internal class ColumnHeaders
        {
            internal const string ActionCode = "Action Code";
            internal const string AppealCode = "Appeal Code";
            internal const string ApprovalCode = "Approval Code";
            internal const string CausalPart = "Causal Part";
            internal const string CodeType = "Code Type";
            internal const string Code = "Code";
            internal const string ConditionCode = "Condition Code";
            internal const string ExpenseAmt = "Expense Amt";
            internal const string DamageCode = "Damage Code";
            internal const string Description = "Description";
            internal const string ExpenseCode = "Expense Code";
            internal const string Hours = "Hours";
            internal const string InvoiceNum = "Invoice Num";
            internal const string LaborAmt = "Labor Amount";
            internal const string LaborRate = "Labor Rate";
            internal const string PartNum = "Part Number";
            internal const string Qty = "Qty";
            internal const string CoreAmt = "Core Amount";
            internal const string ExpenseDays = "Expense Days";
            internal const string SubletAmt = "Sublet Amount";
            internal const string SubletInvoice = "Sublet Invoice";
            internal const string LaborOp = "Labor Op";
            internal const string ExpenseHours = "Expense Hours";
            internal const string FleetDiscount = "Fleet Discount";
        }

        /// <summary>
        /// .NET custom numeric format strings. In them, # prints a digit only when one is needed, 0
        /// always prints a digit, a period stands for the culture's decimal separator, and a comma
        /// between digit placeholders turns on culture-defined grouping.
        /// </summary>
        internal class ValueFormats
        {
            /// <summary>
            /// The dollar sign is a literal, not the culture currency symbol, and extra commas do
            /// not set group sizes. In en-US, 1234567.891 gives $1,234,567.89 and 0.5 gives $.50,
            /// because no # forces a leading zero.
            /// </summary>
            internal const string DollarFormat = "$##,###,###,###.00";
            /// <summary>
            /// Up to two decimals, dropped when not needed, with no grouping. For example, 12.5
            /// gives 12.5, 15 gives 15 with no decimal point, 1500 gives 1500, and zero yields no
            /// digits at all.
            /// </summary>
            internal const string DiscountFormat = "###.##";
            /// <summary>
            /// Exactly one decimal, always shown. For example, 2.46 gives 2.5, 12 gives 12.0, and
            /// 0.3 gives .3, because no leading zero is forced.
            /// </summary>
            internal const string DecimalHours = "###.0";
            /// <summary>
            /// Grouping with exactly two decimals. For example, 1234 gives 1,234.00, 0.75 gives
            /// .75, and 0 gives .00, because the integer part uses # rather than 0.
            /// </summary>
            internal const string DecimalZeroRequired = "#,###.00";
        }
    }
}
}

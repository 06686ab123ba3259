/*
 * Holds one repair order's header values, turns rows from a set of DataTables into Job objects,
 * and writes the whole order as XML. AddJobs reads the Repairs table and, for each row it keeps,
 * pulls that line's codes, parts, labor, campaigns, splits, transport and damage data from the
 * other tables by matching line number. CreateRepairOrder then writes the RepairOrder element:
 * first the header from this object's fields, then each stored job in the order it was added. The
 * jobs list is the state the two halves share, so AddJobs must run before CreateRepairOrder.
 * Running it first also lets the header see the jobs' claim types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;

namespace GarbeTro {
    class RepairOrder {
        #region Private Data

        /// <summary>
        /// The string fields start as empty, and CreateHeader treats an empty value as absent, so
        /// an optional header element is left out until its value is set.
        /// </summary>
        string _RONum = string.Empty;
        string _BAC = string.Empty;
        string _DriverCard = string.Empty;
        string _DriverName = string.Empty;
        string _SpecialVehicleDesc = string.Empty;
        string _EngineHours = string.Empty;
        string _VIN = string.Empty;
        /// <summary>
        /// When true, this allows the PrimaryDriver block and the FleetAccount block in the header;
        /// each also needs its own values to be non-empty.
        /// </summary>
        bool _Fleet;
        string _FleetCoName = string.Empty;
        string _FleetPONum = string.Empty;
        /// <summary>
        /// A new DateTime() is DateTime.MinValue, so an order whose open date is never set is
        /// written as 0001-01-01.
        /// </summary>
        DateTime _JobCardOpenDate = new DateTime();
        string _AdvisorID = string.Empty;
        string _Odometer = string.Empty;
        /// <summary>
        /// Written only as ESCFranchiseIndicator, and only when some job has claim type "71".
        /// </summary>
        bool _FranchiseVehicle;
        string _CustName = string.Empty;
        string _VehicleLicense = string.Empty;
        string _VehicleLicenseState = string.Empty;

        /// <summary>
        /// Keys are the insertion positions 0, 1, 2 and so on. CreateRepairOrder and
        /// ContainsClaimType71 look jobs up by counting from 0 to Count - 1, so the keys must stay
        /// contiguous.
        /// </summary>
        Dictionary<int, Job> _jobList = new Dictionary<int, Job>();
        public bool IncludeCounts = true;

        #endregion

        #region Internal Properties

        /// <summary>
        /// The RO number has two uses: it is the header's DocumentID, padded to six characters, and
        /// it is part of the RO_Num filter that picks codes in AddJobs. Set it before calling
        /// AddJobs, or the code lookups match the wrong rows.
        /// </summary>
        internal string RoNum {
            get {
                return _RONum;
            }
            set {
                _RONum = value;
            }
        }

        internal string BAC {
            get { return _BAC; }
            set { _BAC = value; }
        }

        internal string DriverCard {
            get { return _DriverCard; }
            set { _DriverCard = value; }
        }

        internal string DriverName {
            get { return _DriverName; }
            set { _DriverName = value; }
        }

        internal string SpecialVehicleDesc {
            get { return _SpecialVehicleDesc; }
            set { _SpecialVehicleDesc = value; }
        }

        internal string EngineHours {
            get { return _EngineHours; }
            set { _EngineHours = value; }
        }

        internal string VIN {
            get { return _VIN; }
            set { _VIN = value; }
        }

        internal bool Fleet {
            get { return _Fleet; }
            set { _Fleet = value; }
        }

        internal string FleetCoName {
            get { return _FleetCoName; }
            set { _FleetCoName = value; }
        }

        internal string FleetPONum {
            get { return _FleetPONum; }
            set { _FleetPONum = value; }
        }

        internal DateTime JobCardOpenDate {
            get { return _JobCardOpenDate; }
            set { _JobCardOpenDate = value; }
        }

        internal string AdvisorID {
            get { return _AdvisorID; }
            set { _AdvisorID = value; }
        }

        internal string Odometer {
            get { return _Odometer; }
            set { _Odometer = value; }
        }

        internal bool FranchiseVehicle {
            get { return _FranchiseVehicle; }
            set { _FranchiseVehicle = value; }
        }

        internal string CustName {
            get { return _CustName; }
            set { _CustName = value; }
        }

        internal string VehicleLicense {
            get { return _VehicleLicense; }
            set { _VehicleLicense = value; }
        }

        internal string VehicleLicenseState {
            get { return _VehicleLicenseState; }
            set { _VehicleLicenseState = value; }
        }

        /// <summary>
        /// Each read builds a new array of the stored jobs, so resizing or reassigning the array
        /// does not change the job list. The result is null only when the list itself is null.
        /// </summary>
        internal Job[] Jobs {
            get {
                if (_jobList == null) {
                    return null;
                } else {
                    Job[] myArr = new Job[_jobList.Count];
                    _jobList.Values.CopyTo(myArr, 0);
                    return myArr;
                }
            }
        }

        #endregion

        #region Public/Internal Methods

        #region Data methods

        /// <summary>
        /// Only Repairs rows whose Repair_Download_Status is "R" become jobs. Every other table is
        /// linked to a job by comparing its Line_Number text with the job's JobNum; the eleven code
        /// groups are also filtered by this order's RO number. The (bool), (decimal) and (DateTime)
        /// casts unbox column values directly. A DBNull in any of those columns throws
        /// InvalidCastException, and that stops the loop partway, with the earlier jobs already
        /// added.
        /// </summary>
        internal void AddJobs(DataTable Repairs, DataTable Parts, DataTable LaborTime, DataTable LaborTechs, DataTable LaborSublets, DataTable NetItems, DataTable Codes, DataTable ApprovalCodes, DataTable ServiceCampaigns, DataTable MiscExpenses, DataTable Splits, DataTable TransportationDT, DataTable DamageCodesDT) {
            for (int rows = 0; rows < Repairs.Rows.Count; rows++) {
                if (Repairs.Rows[rows]["Repair_Download_Status"].ToString() == "R") {
                    if (_jobList == null) {
                        _jobList = new Dictionary<int, Job>();
                    }
                    Job newJob = new Job();
                    newJob.JobNum = Repairs.Rows[rows]["Line_Number"].ToString();
                    newJob.ComplaintCode = Repairs.Rows[rows]["Complaint_Code"].ToString();
                    newJob.ComplaintDesc = Repairs.Rows[rows]["Complaint_Description"].ToString();
                    newJob.TechNotes = Repairs.Rows[rows]["Tech_Notes"].ToString();
                    // With an empty Codes table, all eleven filtered selects are skipped and the
                    // job gets no codes of any kind.
                    if (Codes.Rows.Count > 0) {
                        DataRow[] rows1;
                        // Each call returns only the rows for this RO, this line and one Code_Type
                        // label, so each code lands in the list for its own category.
                        rows1 = GetCodesByType(CacheManager.CodeType.Diagnostic, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddDiagnosticCodes(rows1[arrInc]["Code"].ToString());
                        }
                        rows1 = GetCodesByType(CacheManager.CodeType.Required_Mesurement, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddRequiredMeasurement(rows1[arrInc]["Code"].ToString());
                        }
                        rows1 = GetCodesByType(CacheManager.CodeType.Battery, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddBatteryCodes(rows1[arrInc]["Code"].ToString());
                        }
                        rows1 = GetCodesByType(CacheManager.CodeType.Body, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddBodyCodes(rows1[arrInc]["Code"].ToString());
                        }
                        rows1 = GetCodesByType(CacheManager.CodeType.Chassis, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddChassisCodes(rows1[arrInc]["Code"].ToString());
                        }
                        rows1 = GetCodesByType(CacheManager.CodeType.Undefined, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddUndefinedCodes(rows1[arrInc]["Code"].ToString());
                        }
                        rows1 = GetCodesByType(CacheManager.CodeType.KOEO, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddKOEOCodes(rows1[arrInc]["Code"].ToString());
                        }
                        rows1 = GetCodesByType(CacheManager.CodeType.KOEC, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddKOECCodes(rows1[arrInc]["Code"].ToString());
                        }
                        rows1 = GetCodesByType(CacheManager.CodeType.KOER, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddKOERCodes(rows1[arrInc]["Code"].ToString());
                        }
                        rows1 = GetCodesByType(CacheManager.CodeType.ReplacedTire, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddReplacedTireCodes(rows1[arrInc]["Code"].ToString());
                        }
                        rows1 = GetCodesByType(CacheManager.CodeType.ReplacementTire, _RONum, newJob.JobNum, Codes);
                        for (int arrInc = 0; arrInc < rows1.Length; arrInc++) {
                            newJob.AddReplacementTireCodes(rows1[arrInc]["Code"].ToString());
                        }
                    }

                    // Engine_Light_Ind is unboxed straight to bool, so this column must hold a
                    // real boolean for every kept row.
                    newJob.EngineLightInd = (bool)Repairs.Rows[rows]["Engine_Light_Ind"];
                    newJob.ClaimType = Repairs.Rows[rows]["Claim_Type"].ToString();
                    // Passing JobNum lets the Job choose its own rows from the shared parts and
                    // labor tables.
                    newJob.AddParts(newJob.JobNum, Parts);
                    newJob.AddLabor(newJob.JobNum, LaborTime, LaborTechs, LaborSublets);
                    // Warranty-claim values come from the same Repairs row. InstallDate and the
                    // two indicator flags must be non-null, because they are cast directly.
                    newJob.WarrClaim.SubCode = Repairs.Rows[rows]["Sub_Code"].ToString();
                    newJob.WarrClaim.InstallDate = (DateTime)Repairs.Rows[rows]["Install_Date"];
                    newJob.WarrClaim.ElapsedOdometer = Repairs.Rows[rows]["Elapsed_Odometer"].ToString();
                    newJob.WarrClaim.AppealReasonCode = Repairs.Rows[rows]["Appeal_Reason_Code"].ToString();
                    newJob.WarrClaim.ManualReviewCode = (bool)Repairs.Rows[rows]["Manual_Review_Ind"];
                    newJob.WarrClaim.RelatedDamage = (bool)Repairs.Rows[rows]["Related_Damage_Ind"];
                    newJob.WarrClaim.OriginalRONum = Repairs.Rows[rows]["Original_RO"].ToString();
                    // Approval codes are looked up only when the table has rows, and the Job
                    // filters them by line number.
                    if (ApprovalCodes.Rows.Count > 0) {
                        newJob.WarrClaim.AddApprovalCode(newJob.JobNum, ApprovalCodes);
                    }
                    newJob.WarrClaim.AppealComments = Repairs.Rows[rows]["Appeal_Comments"].ToString();
                    newJob.LaborTotal = (decimal)Repairs.Rows[rows]["Labor_Total"];
                    if (ServiceCampaigns.Rows.Count > 0) {
                        // Each job scans the whole campaign table, and every row with a matching
                        // line adds one Action_Code. A line with three matching rows gets three
                        // campaigns.
                        for (int lineNum = 0; lineNum < ServiceCampaigns.Rows.Count; lineNum++) {
                            if (ServiceCampaigns.Rows[lineNum]["Line_Number"].ToString() == newJob.JobNum) {
                                newJob.AddServiceCampaigns(ServiceCampaigns.Rows[lineNum]["Action_Code"].ToString());
                            }
                        }
                    }
                    if (MiscExpenses.Rows.Count > 0) {
                        newJob.AddMiscExpenses(newJob.JobNum, MiscExpenses);
                    }
                    if (Splits.Rows.Count > 0) {
                        // Each matching split row overwrites both participation amounts, so if two
                        // rows share a line number, the later row's values stay.
                        for (int lineNum = 0; lineNum < Splits.Rows.Count; lineNum++) {
                            if (Splits.Rows[lineNum]["Line_Number"].ToString() == newJob.JobNum) {
                                newJob.CustomerParticipation = (decimal)Splits.Rows[lineNum]["Customer_Participation"];
                                newJob.DealerParticipation = (decimal)Splits.Rows[lineNum]["DealerParticipation"];
                            }
                        }
                    }
                    if (TransportationDT.Rows.Count > 0) {
                        // Likewise, when several transport rows match a line, the last one sets
                        // carrier, invoice and delivery date. Delivery_Date must be a non-null
                        // DateTime.
                        for (int lineNum = 0; lineNum < TransportationDT.Rows.Count; lineNum++) {
                            if (TransportationDT.Rows[lineNum]["Line_Number"].ToString() == newJob.JobNum) {
                                newJob.CarrierCode = TransportationDT.Rows[lineNum]["Carrier_Code"].ToString();
                                newJob.VehicleInvoiceNum = TransportationDT.Rows[lineNum]["Invoice_Num"].ToString();
                                newJob.DeliveryDate = (DateTime)TransportationDT.Rows[lineNum]["Delivery_Date"];
                            }
                        }
                    }
                    if (DamageCodesDT.Rows.Count > 0) {
                        for (int lineNum = 0; lineNum < DamageCodesDT.Rows.Count; lineNum++) {
                            // Every matching damage row adds its code, so duplicates in the table
                            // become duplicate codes on the job.
                            if (DamageCodesDT.Rows[lineNum]["Line_Number"].ToString() == newJob.JobNum) {
                                newJob.AddDamageCodes(DamageCodesDT.Rows[lineNum]["Damage_Code"].ToString());
                            }
                        }
                    }
                    // These completion and fleet values are cast or copied last. A null
                    // Completion_Date or Fleet_Approval_Amt throws here, after all the job's other
                    // data has been gathered but before the job is stored.
                    newJob.CompletionDate = (DateTime)Repairs.Rows[rows]["Completion_Date"];
                    newJob.PreDefinedRepairCode = Repairs.Rows[rows]["PreDefined_Repair_Code"].ToString();
                    newJob.CompletionOdometer = Repairs.Rows[rows]["Completion_Odometer"].ToString();
                    newJob.CompletionEngineHours = Repairs.Rows[rows]["Completion_Engine_Hours"].ToString();
                    newJob.HoldAtPreValidation = (bool)Repairs.Rows[rows]["Hold_At_PreValidation"];
                    newJob.FleetApprovedAmt = (decimal)Repairs.Rows[rows]["Fleet_Approval_Amt"];
                    // The key is the count before adding. If five Repairs rows exist and three of
                    // them are "R", they are stored under keys 0, 1 and 2, in table order.
                    _jobList.Add(_jobList.Count, newJob);
                }
            }
        }

        #endregion

        #region CreateRepairOrder

        /// <summary>
        /// Writes a RepairOrder start element, then the header, then each job's own XML, then
        /// closes the element. All of it goes in the STAR namespace literal given here. The writer
        /// must be at a point where an element may start; the caller ends the document.
        /// </summary>
        internal void CreateRepairOrder(XmlWriter writer, string STAR) {
            writer.WriteStartElement("RepairOrder", "http://www.starstandard.org/STAR/5");
            CreateHeader(writer, "http://www.starstandard.org/STAR/5");
            // Index lookup from 0 to Count - 1 writes jobs in the order AddJobs stored them. A gap
            // in the keys would throw KeyNotFoundException.
            for (int i = 0; i < _jobList.Count; i++) {
                _jobList[i].CreateJob(writer, "http://www.starstandard.org/STAR/5");
            }
            writer.WriteEndElement(); //RepairOrder
        }
        #endregion

        #endregion

        #region Private Methods

        #region CreateHeader

        /// <summary>
        /// Child elements are written in a fixed sequence: document ID, dealer, optional driver,
        /// optional extended vehicle block, open date, advisor, optional odometer, optional
        /// franchise flag. Reordering the writes changes the element order in the output.
        /// </summary>
        private void CreateHeader(XmlWriter writer, string STAR) {
            writer.WriteStartElement("RepairOrderHeader", STAR);
            writer.WriteStartElement("DocumentIdentificationGroup", STAR);
            writer.WriteStartElement("DocumentIdentification", STAR);
            writer.WriteStartElement("DocumentID", STAR);
            // Pads on the left with zeros to six characters, so "1234" becomes "001234". A value
            // of six or more characters is written unchanged.
            writer.WriteValue(_RONum.PadLeft(6, '0'));
            writer.WriteEndElement(); //DocID
            writer.WriteEndElement(); //DocIdentification
            writer.WriteEndElement(); //DocIdentificationGroup
            writer.WriteStartElement("DealerParty", STAR);
            writer.WriteStartElement("PartyID", STAR);
            StringBuilder BACNum = new StringBuilder(_BAC);
            writer.WriteValue(BACNum.ToString());
            writer.WriteEndElement(); //Party
            writer.WriteStartElement("LocationID", STAR);
            writer.WriteValue("USA");
            writer.WriteEndElement(); //Location
            writer.WriteEndElement(); //Dealer
            // The driver block needs both the fleet flag and a non-empty driver card. The driver
            // name is written even when it is empty.
            if (_Fleet && _DriverCard != "") {
                writer.WriteStartElement("PrimaryDriver", STAR);
                writer.WriteStartElement("DriverParty", STAR);
                writer.WriteStartElement("PartyID", STAR);
                writer.WriteValue(_DriverCard);
                writer.WriteEndElement(); //PartyID
                writer.WriteStartElement("SpecifiedPerson", STAR);
                writer.WriteStartElement("GivenName", STAR);
                writer.WriteValue(_DriverName);
                writer.WriteEndElement(); //GivenName
                writer.WriteEndElement(); //SpecifiedPerson
                writer.WriteEndElement(); //DriverParty
                writer.WriteEndElement(); //PrimaryDriver
            }
            // The extended wrapper appears if any one of these seven fields is non-empty. The
            // fleet fields count here even when _Fleet is false. For example, with _Fleet false
            // and only FleetCoName set, the wrapper is written with no children, because the
            // FleetAccount block below is skipped.
            if (_SpecialVehicleDesc != "" || _EngineHours != "" || _VIN != "" || _FleetCoName != "" || _FleetPONum != "" || _VehicleLicense != "" || _VehicleLicenseState != "") {
                // The wrapper element and LicenseGeoLocationString use the extended namespace. The
                // elements nested in them use the STAR namespace passed in.
                writer.WriteStartElement("RepairOrderVehicleLineItemExtended", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
                // Vehicle is opened only when one of its three possible children will be written,
                // so it is never emitted empty.
                if (_SpecialVehicleDesc != "" || _EngineHours != "" || _VIN != "") {
                    writer.WriteStartElement("Vehicle", STAR);
                    if (_SpecialVehicleDesc != "") {
                        writer.WriteStartElement("VehicleNote", STAR);
                        writer.WriteValue(_SpecialVehicleDesc);
                        writer.WriteEndElement(); //VehicleNote
                    }
                    if (_EngineHours != "") {
                        writer.WriteStartElement("Engine", STAR);
                        writer.WriteStartElement("TotalEngineHoursNumeric", STAR);
                        writer.WriteValue(_EngineHours);
                        writer.WriteEndElement(); //TotalEngineHoursNumeric
                        writer.WriteEndElement(); //Engine
                    }
                    if (_VIN != "") {
                        writer.WriteStartElement("VehicleID", STAR);
                        writer.WriteValue(_VIN);
                        writer.WriteEndElement(); //VehicleID
                    }
                    writer.WriteEndElement(); //Vehicle
                }
                if (_Fleet) {
                    //Fleet Account
                    if (_FleetCoName != "" || _FleetPONum != "") {
                        writer.WriteStartElement("FleetAccount", STAR);
                        if (_FleetCoName != "") {
                            writer.WriteStartElement("FleetAccountString", STAR);
                            writer.WriteValue(_FleetCoName);
                            writer.WriteEndElement(); //FleetAccountString
                        }
                        if (_FleetPONum != "") {
                            writer.WriteStartElement("FleetPurchaseOrderNumberString", STAR);
                            writer.WriteValue(_FleetPONum);
                            writer.WriteEndElement(); //FleetPurchaseOrderString
                        }
                        writer.WriteEndElement(); //FleetAccount
                    }
                }
                if (_VehicleLicense != "") {
                    writer.WriteStartElement("LicenseNumberString", STAR);
                    writer.WriteValue(_VehicleLicense);
                    writer.WriteEndElement(); //LicenseNumbString
                }
                if (_VehicleLicenseState != "") {
                    writer.WriteStartElement("LicenseGeoLocationString", @"urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(_VehicleLicenseState);
                    writer.WriteEndElement(); //LicenseGeoLocationString
                }
                writer.WriteEndElement(); //RepairOrderVehicleLineItemExtended
            }
            writer.WriteStartElement("RepairOrderOpenedDate", STAR);
            // The custom format gives a fixed four-digit year, two-digit month and two-digit day,
            // such as 2005-03-07.
            writer.WriteValue(_JobCardOpenDate.ToString(@"yyyy-MM-dd"));
            writer.WriteEndElement(); //RepairOrderOpenedDate
            // ServiceAdvisorParty is always written, so an unset advisor ID gives an empty
            // PartyID.
            writer.WriteStartElement("ServiceAdvisorParty", STAR);
            writer.WriteStartElement("PartyID", STAR);
            writer.WriteValue(_AdvisorID);
            writer.WriteEndElement(); //PartyID
            writer.WriteEndElement(); //ServiceAdvisor
            // The odometer is written as text, with a fixed unitCode of "mile" and no check that
            // the text is numeric.
            if (_Odometer != string.Empty) {
                writer.WriteStartElement("InDistanceMeasure", STAR);
                writer.WriteAttributeString("unitCode", "mile");
                writer.WriteValue(_Odometer);
                writer.WriteEndElement(); //InDistance
            }
            // This depends on jobs already being loaded. With no jobs, or no job of claim type
            // "71", the franchise indicator is left out.
            if (ContainsClaimType71()) {
                writer.WriteStartElement("ESCFranchiseIndicator", STAR);
                // XmlWriter writes a bool value as "true" or "false".
                writer.WriteValue(_FranchiseVehicle);
                writer.WriteEndElement(); //ESCFranchInd
            }
            writer.WriteEndElement(); //Header 
        }
        #endregion

        #region ContainsClaimType71

        /// <summary>
        /// Returns at the first job whose ClaimType is exactly the string "71"; values such as "
        /// 71" do not match. An empty job list returns false.
        /// </summary>
        private bool ContainsClaimType71() {
            for (int i = 0; i < _jobList.Count; i++) {
                if (_jobList[i].ClaimType == "71") {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region GetCodesByType

        /// <summary>
        /// Builds a DataTable.Select filter of the form RO_Num = '...' AND Line_Number = '...' AND
        /// Code_Type = '...'. Single quotes inside the values are doubled so they stay inside the
        /// literals. For example, RONum "12'3", line "2" and Diagnostic give RO_Num = '12''3' AND
        /// Line_Number = '2' AND Code_Type = 'Other DTC'.
        /// </summary>
        private DataRow[] GetCodesByType(CacheManager.CodeType CodeType, string RONum, string LineNum, DataTable Codes) {
            StringBuilder filter = new StringBuilder();
            filter.Append("RO_Num");
            filter.Append(" = '");
            // A null RO number is appended as nothing, so the filter compares RO_Num with an empty
            // string.
            filter.Append(RONum == null ? RONum : RONum.Replace("'", "''"));
            filter.Append("' AND ");
            filter.Append("Line_Number");
            filter.Append(" = '");
            filter.Append(LineNum == null ? LineNum : LineNum.Replace("'", "''"));
            filter.Append("' AND ");

            filter.Append("Code_Type");
            filter.Append(" = '");            
            // Maps each enum value to the label stored in the Code_Type column. An enum value not
            // listed here appends nothing, so the filter becomes Code_Type = '' .
            switch (CodeType) {
                case CacheManager.CodeType.Diagnostic:
                    filter.Append("Other DTC");
                    break;
                case CacheManager.CodeType.Required_Mesurement:
                    filter.Append("Required Measurement or Results");
                    break;
                case CacheManager.CodeType.Battery:
                    filter.Append("Batt Code");
                    break;
                case CacheManager.CodeType.Body:
                    filter.Append("Body DTC");
                    break;
                case CacheManager.CodeType.Chassis:
                    filter.Append("Chassis DTC");
                    break;
                case CacheManager.CodeType.Undefined:
                    filter.Append("Undefined DTC");
                    break;
                case CacheManager.CodeType.KOEO:
                    filter.Append("Powertrain KOEO DTC");
                    break;
                case CacheManager.CodeType.KOEC:
                    filter.Append("Powertrain KOEC DTC");
                    break;
                case CacheManager.CodeType.KOER:
                    filter.Append("Powertrain KOER DTC");
                    break;
                case CacheManager.CodeType.ReplacedTire:
                    filter.Append("Replaced Tire Dot Code");
                    break;
                case CacheManager.CodeType.ReplacementTire:
                    filter.Append("Replacement Tire Dot Code");
                    break;
            }
            filter.Append("'");
            // Returns the matching rows as an array. The array is empty when nothing matches, so
            // the callers' loops simply do not run.
            return Codes.Select(filter.ToString());
        }

        #endregion

        #endregion
    }
}

/*
 * Builds one repair job from loose codes and from DataTable rows, then serializes it as a
 * "JobExtended" XML element through a caller-supplied XmlWriter. Callers fill the job through the
 * property setters and the Add methods, then call CreateJob once. CreateJob writes its fixed
 * header, then hands off to the private Write_ helpers and to each Part, Labor and MiscExpense,
 * then writes the trailing elements. Most branches depend on the ClaimType string. Each list is a
 * Dictionary keyed 0, 1, 2… by insertion order, and the writer loops look entries up by that
 * index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace GarbeTro
{
    /// <summary>
    /// Holds one job's input and writes nothing until CreateJob is called. The order of the write
    /// calls inside CreateJob fixes the order of the elements in the output, so moving a call moves
    /// the element.
    /// </summary>
    class Job
    {
        #region Properties

        /// <summary>
        /// Written as JobNumberString, left-padded with zeros to at least two characters.
        /// </summary>
        string _JobNum = string.Empty;
        internal string JobNum
        {
            get
            {
                return _JobNum;
            }
            set
            {
                _JobNum = value;
            }
        }

        /// <summary>
        /// Omitted from the output when empty and upper-cased when written.
        /// </summary>
        string _ComplaintCode = string.Empty;
        internal string ComplaintCode
        {
            get
            {
                return _ComplaintCode;
            }
            set
            {
                _ComplaintCode = value;
            }
        }

        string _ComplaintDesc = string.Empty;
        internal string ComplaintDesc
        {
            get
            {
                return _ComplaintDesc;
            }
            set
            {
                _ComplaintDesc = value;
            }
        }

        string _TechNotes = string.Empty;
        internal string TechNotes
        {
            get
            {
                return _TechNotes;
            }
            set
            {
                _TechNotes = value;
            }
        }

        /// <summary>
        /// Every code list follows one pattern: the Add method uses the current Count as the key,
        /// so the keys stay 0..Count-1 and Write_Diagnostics can read entry i by key. Removing an
        /// entry would leave a gap and make those index lookups throw KeyNotFoundException.
        /// </summary>
        Dictionary<int, string> _DiagnosticCodes = new Dictionary<int, string>();
        /// <summary>
        /// Returns a new array on each call, so changing the array does not change the job. The
        /// null branch applies only if the field has been set to null, since it starts as an empty
        /// dictionary.
        /// </summary>
        internal string[] DiagnosticCodes
        {
            get
            {
                if (_DiagnosticCodes == null)
                    return null;
                string[] list = new string[_DiagnosticCodes.Count];
                _DiagnosticCodes.Values.CopyTo(list, 0);

                return list;
            }
        }

        /// <summary>
        /// EngineLightIndicator is written only when this is true. A false value writes nothing at
        /// all, not "false".
        /// </summary>
        bool _EngineLightInd = false;
        internal bool EngineLightInd
        {
            get
            {
                return _EngineLightInd;
            }
            set
            {
                _EngineLightInd = value;
            }
        }

        /// <summary>
        /// Written as ReqMeasurementOrResults, upper-cased, after the undefined codes.
        /// </summary>
        Dictionary<int, string> _RequiredMeasurementOrResult = new Dictionary<int, string>();
        internal string[] RequiredMeasurementOrResult
        {
            get
            {
                if (_RequiredMeasurementOrResult == null)
                    return null;
                string[] list = new string[_RequiredMeasurementOrResult.Count];
                _RequiredMeasurementOrResult.Values.CopyTo(list, 0);

                return list;
            }
        }

        /// <summary>
        /// Battery codes are the only diagnostic list written without upper-casing.
        /// </summary>
        Dictionary<int, string> _BatteryCodes = new Dictionary<int, string>();
        internal string[] BatteryCodes
        {
            get
            {
                if (_BatteryCodes == null)
                    return null;
                string[] list = new string[_BatteryCodes.Count];
                _BatteryCodes.Values.CopyTo(list, 0);

                return list;
            }
        }

        Dictionary<int, string> _BodyCodes = new Dictionary<int, string>();
        internal string[] BodyCodes
        {
            get
            {
                if (_BodyCodes == null)
                    return null;
                string[] list = new string[_BodyCodes.Count];
                _BodyCodes.Values.CopyTo(list, 0);

                return list;
            }
        }

        Dictionary<int, string> _ChassisCodes = new Dictionary<int, string>();
        internal string[] ChassisCodes
        {
            get
            {
                if (_ChassisCodes == null)
                    return null;
                string[] list = new string[_ChassisCodes.Count];
                _ChassisCodes.Values.CopyTo(list, 0);

                return list;
            }
        }

        Dictionary<int, string> _UndefinedCodes = new Dictionary<int, string>();
        internal string[] UndefinedCodes
        {
            get
            {
                if (_UndefinedCodes == null)
                    return null;
                string[] list = new string[_UndefinedCodes.Count];
                _UndefinedCodes.Values.CopyTo(list, 0);

                return list;
            }
        }

        /// <summary>
        /// The KOEO, KOEC and KOER lists are each written, upper-cased, in that order, after the
        /// measurement results.
        /// </summary>
        Dictionary<int, string> _KOEOCodes = new Dictionary<int, string>();
        internal string[] KOEOCodes
        {
            get
            {
                if (_KOEOCodes == null)
                    return null;
                string[] list = new string[_KOEOCodes.Count];
                _KOEOCodes.Values.CopyTo(list, 0);

                return list;
            }
        }

        Dictionary<int, string> _KOECCodes = new Dictionary<int, string>();
        internal string[] KOECCodes
        {
            get
            {
                if (_KOECCodes == null)
                    return null;
                string[] list = new string[_KOECCodes.Count];
                _KOECCodes.Values.CopyTo(list, 0);

                return list;
            }
        }

        Dictionary<int, string> _KOERCodes = new Dictionary<int, string>();
        internal string[] KOERCodes
        {
            get
            {
                if (_KOERCodes == null)
                    return null;
                string[] list = new string[_KOERCodes.Count];
                _KOERCodes.Values.CopyTo(list, 0);

                return list;
            }
        }

        /// <summary>
        /// The replaced and replacement tire lists come last inside DiagnosticsExtended. Both are
        /// upper-cased.
        /// </summary>
        Dictionary<int, string> _ReplacedTireDotCode = new Dictionary<int, string>();
        internal string[] ReplacedTireDotCode
        {
            get
            {
                if (_ReplacedTireDotCode == null)
                    return null;
                string[] list = new string[_ReplacedTireDotCode.Count];
                _ReplacedTireDotCode.Values.CopyTo(list, 0);

                return list;
            }
        }

        Dictionary<int, string> _ReplacementTireDotCode = new Dictionary<int, string>();
        internal string[] ReplacementTireDotCode
        {
            get
            {
                if (_ReplacementTireDotCode == null)
                    return null;
                string[] list = new string[_ReplacementTireDotCode.Count];
                _ReplacementTireDotCode.Values.CopyTo(list, 0);

                return list;
            }
        }

        /// <summary>
        /// Filled only by AddParts. Write_ServiceParts asks each Part to write itself, in key
        /// order.
        /// </summary>
        Dictionary<int, Part> _partsList = new Dictionary<int, Part>();
        internal Part[] Parts
        {
            get
            {
                if (_partsList == null)
                    return null;
                Part[] list = new Part[_partsList.Count];
                _partsList.Values.CopyTo(list, 0);

                return list;
            }
        }

        /// <summary>
        /// Filled only by AddLabor. A non-empty list also makes CreateJob write the Pricing block.
        /// </summary>
        Dictionary<int, Labor> _laborList = new Dictionary<int, Labor>();
        internal Labor[] LaborTime
        {
            get
            {
                if (_laborList == null)
                    return null;
                Labor[] list = new Labor[_laborList.Count];
                _laborList.Values.CopyTo(list, 0);

                return list;
            }
        }

        /// <summary>
        /// Starts as a fresh WarrantyClaim. Write_WarrantyClaim reads its SubCode, dates, approval
        /// codes and flags to decide whether WarrantyClaimExtended appears at all.
        /// </summary>
        WarrantyClaim _WarrClaim = new WarrantyClaim();
        internal WarrantyClaim WarrClaim
        {
            get
            {
                return _WarrClaim;
            }
            set
            {
                _WarrClaim = value;
            }
        }

        /// <summary>
        /// Not computed from the labor entries in this class. CreateJob writes whatever value was
        /// set, as the labor ChargeAmount.
        /// </summary>
        decimal _LaborTotal = 0.0m;
        internal decimal LaborTotal
        {
            get
            {
                return _LaborTotal;
            }
            set
            {
                _LaborTotal = value;
            }
        }

        /// <summary>
        /// Chooses most of CreateJob's optional elements. The codes tested here are "11"–"14",
        /// "21"–"24", "31", "41", "51", "61", "71" and "A1". Any other value skips every branch
        /// that depends on the claim type.
        /// </summary>
        string _ClaimType = string.Empty;
        internal string ClaimType
        {
            get
            {
                return _ClaimType;
            }
            set
            {
                _ClaimType = value;
            }
        }

        /// <summary>
        /// Written as separate ServiceCampaign elements only when ClaimType is "31".
        /// </summary>
        Dictionary<int, string> _ServiceCampaigns = new Dictionary<int, string>();
        internal string[] ServiceCampaigns
        {
            get
            {
                if (_ServiceCampaigns == null)
                    return null;
                string[] list = new string[_ServiceCampaigns.Count];
                _ServiceCampaigns.Values.CopyTo(list, 0);

                return list;
            }
        }

        /// <summary>
        /// Has no accessor. AddMiscExpenses fills it and Write_MiscExpenses reads it.
        /// </summary>
        Dictionary<int, MiscExpense> _miscExpenseList = new Dictionary<int, MiscExpense>();

        /// <summary>
        /// Each participation amount is written only when it is above zero. If both are zero or
        /// negative, no Splits element appears.
        /// </summary>
        decimal _CustomerParticipation = 0.0m;
        internal decimal CustomerParticipation
        {
            get
            {
                return _CustomerParticipation;
            }
            set
            {
                _CustomerParticipation = value;
            }
        }

        decimal _DealerParticipation = 0.0m;
        internal decimal DealerParticipation
        {
            get
            {
                return _DealerParticipation;
            }
            set
            {
                _DealerParticipation = value;
            }
        }

        /// <summary>
        /// CarrierCode, VehicleInvoiceNum and the damage codes reach the output only for claim type
        /// "51".
        /// </summary>
        string _CarrierCode = string.Empty;
        internal string CarrierCode
        {
            get
            {
                return _CarrierCode;
            }
            set
            {
                _CarrierCode = value;
            }
        }

        string _VehicleInvoiceNum = string.Empty;
        internal string VehicleInvoiceNum
        {
            get
            {
                return _VehicleInvoiceNum;
            }
            set
            {
                _VehicleInvoiceNum = value;
            }
        }

        /// <summary>
        /// The default is 1 January of year 1. For types "11"–"14", that default fails the
        /// 12/31/1977 cutoff and suppresses Transportation.
        /// </summary>
        DateTime _DeliveryDate = new DateTime();
        internal DateTime DeliveryDate
        {
            get
            {
                return _DeliveryDate;
            }
            set
            {
                _DeliveryDate = value;
            }
        }

        Dictionary<int, string> _DamageCodes = new Dictionary<int, string>();
        internal string[] DamageCodes
        {
            get
            {
                if (_DamageCodes == null)
                    return null;
                string[] list = new string[_DamageCodes.Count];
                _DamageCodes.Values.CopyTo(list, 0);

                return list;
            }
        }

        /// <summary>
        /// Always written as yyyy-MM-dd. If it is never set, it comes out as "0001-01-01".
        /// </summary>
        DateTime _CompletionDate = new DateTime();
        internal DateTime CompletionDate
        {
            get
            {
                return _CompletionDate;
            }
            set
            {
                _CompletionDate = value;
            }
        }

        /// <summary>
        /// Written only when not empty, in the extended namespace rather than STAR.
        /// </summary>
        string _PreDefinedRepairCode = string.Empty;
        internal string PreDefinedRepairCode
        {
            get
            {
                return _PreDefinedRepairCode;
            }
            set
            {
                _PreDefinedRepairCode = value;
            }
        }

        /// <summary>
        /// Kept as text and written unchanged, with a "mile" unit. Whether it is required depends
        /// on ClaimType (see the OutDistanceMeasure switch).
        /// </summary>
        string _CompletionOdometer = string.Empty;
        internal string CompletionOdometer
        {
            get
            {
                return _CompletionOdometer;
            }
            set
            {
                _CompletionOdometer = value;
            }
        }

        /// <summary>
        /// Written only when not empty. The string is not checked as a number.
        /// </summary>
        string _CompletionEngineHours = string.Empty;
        internal string CompletionEngineHours
        {
            get
            {
                return _CompletionEngineHours;
            }
            set
            {
                _CompletionEngineHours = value;
            }
        }

        /// <summary>
        /// When true, HoldAtPreValidationIndicator is written as "true". Otherwise it is omitted.
        /// </summary>
        bool _HoldAtPreValidation = false;
        internal bool HoldAtPreValidation
        {
            get
            {
                return _HoldAtPreValidation;
            }
            set
            {
                _HoldAtPreValidation = value;
            }
        }

        /// <summary>
        /// Written only for claim type "61", even when zero (as "0.00").
        /// </summary>
        decimal _FleetApprovedAmt = 0.0m;
        internal decimal FleetApprovedAmt
        {
            get
            {
                return _FleetApprovedAmt;
            }
            set
            {
                _FleetApprovedAmt = value;
            }
        }

        #endregion Properties

        /// <summary>
        /// Appends with key = current Count, so a duplicate code is stored again rather than
        /// rejected. A null Code is accepted here but makes ToUpper throw NullReferenceException
        /// when CreateJob writes it.
        /// </summary>
        internal void AddDiagnosticCodes(string Code)
        {
            if (_DiagnosticCodes == null)
                _DiagnosticCodes = new Dictionary<int, string>();

            // Example: the first call stores key 0 and the second stores key 1. Write_Diagnostics
            // later reads keys 0 and 1 in that order.
            _DiagnosticCodes.Add(_DiagnosticCodes.Count,Code);
        }

        internal void AddRequiredMeasurement(string Code)
        {
            if (_RequiredMeasurementOrResult == null)
                _RequiredMeasurementOrResult = new Dictionary<int, string>();

            _RequiredMeasurementOrResult.Add(_RequiredMeasurementOrResult.Count, Code);
        }

        internal void AddBatteryCodes(string Code)
        {
            if (_BatteryCodes == null)
                _BatteryCodes = new Dictionary<int, string>();

            _BatteryCodes.Add(_BatteryCodes.Count, Code);
        }

        internal void AddBodyCodes(string Code)
        {
            if (_BodyCodes == null)
                _BodyCodes = new Dictionary<int, string>();

            _BodyCodes.Add(_BodyCodes.Count, Code);
        }

        internal void AddChassisCodes(string Code)
        {
            if (_ChassisCodes == null)
                _ChassisCodes = new Dictionary<int, string>();

            _ChassisCodes.Add(_ChassisCodes.Count, Code);
        }

        internal void AddUndefinedCodes(string Code)
        {
            if (_UndefinedCodes == null)
                _UndefinedCodes = new Dictionary<int, string>();

            _UndefinedCodes.Add(_UndefinedCodes.Count, Code);
        }

        internal void AddKOEOCodes(string Code)
        {
            if (_KOEOCodes == null)
                _KOEOCodes = new Dictionary<int, string>();

            _KOEOCodes.Add(_KOEOCodes.Count, Code);
        }

        internal void AddKOECCodes(string Code)
        {
            if (_KOECCodes == null)
                _KOECCodes = new Dictionary<int, string>();

            _KOECCodes.Add(_KOECCodes.Count, Code);
        }

        internal void AddKOERCodes(string Code)
        {
            if (_KOERCodes == null)
                _KOERCodes = new Dictionary<int, string>();

            _KOERCodes.Add(_KOERCodes.Count, Code);
        }

        internal void AddReplacedTireCodes(string Code)
        {
            if (_ReplacedTireDotCode == null)
                _ReplacedTireDotCode = new Dictionary<int, string>();

            _ReplacedTireDotCode.Add(_ReplacedTireDotCode.Count, Code);
        }

        internal void AddReplacementTireCodes(string Code)
        {
            if (_ReplacementTireDotCode == null)
                _ReplacementTireDotCode = new Dictionary<int, string>();

            _ReplacementTireDotCode.Add(_ReplacementTireDotCode.Count, Code);
        }

        /// <summary>
        /// Copies every row whose Line_Number matches into a new Part, in table order. A table with
        /// no matching rows adds nothing, and calling this twice for the same line adds the parts
        /// twice.
        /// </summary>
        internal void AddParts(string LineNumber, DataTable Parts)
        {
            for (int i = 0; i < Parts.Rows.Count; i++)
            {
                // Compares the two as exact text, so "1" does not match "01" or " 1".
                if (Parts.Rows[i]["Line_Number"].ToString() == LineNumber)
                {
                    if (_partsList == null)
                        _partsList = new Dictionary<int, Part>();

                    Part part = new Part();

                    part.PartPrefix = Parts.Rows[i]["Part_Prefix"].ToString();
                    part.PartBase = Parts.Rows[i]["Part_Base"].ToString();
                    part.PartSuffix = Parts.Rows[i]["Part_Suffix"].ToString();
                    // These casts unbox, so each column must hold a boxed decimal. An int, double
                    // or DBNull value throws InvalidCastException, and Failed_Part must likewise
                    // hold a bool.
                    part.ItemQty = (decimal)Parts.Rows[i]["Item_Quantity"];
                    part.CoreAmt = (decimal)Parts.Rows[i]["Core_Amt"];
                    part.ExtendedAmt = (decimal)Parts.Rows[i]["Part_Extended_Amt"];
                    part.AppealActionCode = Parts.Rows[i]["Appeal_Code"].ToString();
                    part.OldSerialNum = Parts.Rows[i]["Original_Serial_Num"].ToString();
                    part.NewSerialNum = Parts.Rows[i]["New_Serial_Num"].ToString();
                    part.InvoiceNum = Parts.Rows[i]["Part_Invoice_Num"].ToString();
                    part.CausalPart = (bool)Parts.Rows[i]["Failed_Part"];
                    part.ConditionCode = Parts.Rows[i]["Condition_Code"].ToString();
                    part.DiscountPercent = (decimal)Parts.Rows[i]["Discount_Percent"];

                    _partsList.Add(_partsList.Count, part);
                }
            }
        }

        /// <summary>
        /// Builds one Labor per time row for this line. Technician and sublet rows attach to it
        /// when both Line_Number and Labor_Auto_ID match. Each time row scans the full tech and
        /// sublet tables, so the work grows with rows × techs plus rows × sublets.
        /// </summary>
        internal void AddLabor(string LineNumber,DataTable LaborTime, DataTable LaborTechs, DataTable LaborSublets)
        {
            for (int i = 0; i < LaborTime.Rows.Count; i++)
            {
                // A row whose Time is just "." (after trimming) is skipped entirely and adds no
                // Labor entry.
                if (LineNumber == LaborTime.Rows[i]["Line_Number"].ToString() && LaborTime.Rows[i]["Time"].ToString().Trim() != ".")
                {
                    if (_laborList == null)
                        _laborList = new Dictionary<int, Labor>();

                    Labor lTime = new Labor();

                    lTime.LaborOpID = LaborTime.Rows[i]["Labor_Op"].ToString();
                    lTime.AppealActionCode = LaborTime.Rows[i]["Appeal_Code"].ToString();
                    if (LaborTime.Rows[i]["Time"].ToString().Trim() != ".")
                    {
                        decimal hours = 0;
                        // The hours are parsed with the current culture. Unparseable text becomes
                        // 0.
                        if (!decimal.TryParse(LaborTime.Rows[i]["Time"].ToString(), out hours))
                            hours = 0;
                        // "{0:#0.0}" keeps one decimal place and at least one integer digit. For
                        // example, "2" gives "2.0", "0.75" gives "0.8", and "abc" gives "0.0".
                        lTime.LaborHours = string.Format("{0:#0.0}", hours);
                    }
                    else
                        lTime.LaborHours = string.Format("{0:#0.0}", 0);

                    if (LaborTechs.Rows.Count > 0)
                    {
                        for (int k = 0; k < LaborTechs.Rows.Count; k++)
                        {
                            // A technician row belongs to this labor only when both Line_Number
                            // and Labor_Auto_ID match. Matching the line alone would attach every
                            // technician on the line to every operation.
                            if (LaborTechs.Rows[k]["Line_Number"].ToString() == LineNumber && LaborTechs.Rows[k]["Labor_Auto_ID"].ToString() == LaborTime.Rows[i]["Labor_Auto_ID"].ToString())
                            {
                                // Converts the DMS technician ID together with the row's BAC value
                                // through the clsGCla helper, passing "T", and stores what it
                                // returns.
                                lTime.AddTech(clsGCla.GetFordID(LaborTechs.Rows[k]["TechID_DMS"].ToString(), LaborTechs.Rows[k]["BAC"].ToString(), "T"));
                            }
                        }
                    }

                    if (LaborSublets.Rows.Count > 0)
                    {
                        for (int k = 0; k < LaborSublets.Rows.Count; k++)
                        {
                            if (LaborSublets.Rows[k]["Line_Number"].ToString() == LineNumber && LaborSublets.Rows[k]["Labor_Auto_ID"].ToString() == LaborTime.Rows[i]["Labor_Auto_ID"].ToString())
                            {
                                // Sublet_Amt is unboxed as decimal, so the column must hold
                                // decimals. Each matching row adds one sublet.
                                lTime.AddSublet(LaborSublets.Rows[k]["Invoice_Num"].ToString(), (decimal)LaborSublets.Rows[k]["Sublet_Amt"]);
                            }
                        }
                    }
                    // Set after the techs and sublets are attached. Fleet_Discount must also be a
                    // boxed decimal.
                    lTime.DiscountPercent = (decimal)LaborTime.Rows[i]["Fleet_Discount"];

                    _laborList.Add(_laborList.Count, lTime);
                }
            }
        }

        internal void AddServiceCampaigns(string Code)
        {
            if (_ServiceCampaigns == null)
                _ServiceCampaigns = new Dictionary<int, string>();
            _ServiceCampaigns.Add(_ServiceCampaigns.Count, Code);
        }

        /// <summary>
        /// Adds one MiscExpense per row whose Line_Number matches as text. The same
        /// decimal-unboxing rule as in AddParts applies to Expense_Amt, Expense_Hours and
        /// Fleet_Discount.
        /// </summary>
        internal void AddMiscExpenses(string LineNumber, DataTable MiscExpenses)
        {
            for (int i = 0; i < MiscExpenses.Rows.Count; i++)
            {
                if (LineNumber == MiscExpenses.Rows[i]["Line_Number"].ToString())
                {
                    if (_miscExpenseList == null)
                        _miscExpenseList = new Dictionary<int, MiscExpense>();

                    MiscExpense mExp = new MiscExpense();
                    mExp.ExpenseCode = MiscExpenses.Rows[i]["Expense_Code"].ToString();
                    mExp.ExpenseAmount = (decimal)MiscExpenses.Rows[i]["Expense_Amt"];
                    mExp.ExpenseHours = (decimal)MiscExpenses.Rows[i]["Expense_Hours"];
                    mExp.AppealActionCode = MiscExpenses.Rows[i]["Appeal_Code"].ToString();
                    mExp.ExpenseInvoice = MiscExpenses.Rows[i]["Invoice_Num"].ToString();
                    // Expense_Days is kept as text, unlike hours and amount, so any value,
                    // including an empty one, passes through unconverted.
                    mExp.ExpenseDays = MiscExpenses.Rows[i]["Expense_Days"].ToString();
                    mExp.FleetDiscount = (decimal)MiscExpenses.Rows[i]["Fleet_Discount"];
                    _miscExpenseList.Add(_miscExpenseList.Count, mExp);
                }

            }
        }

        internal void AddDamageCodes(string Code)
        {
            if (_DamageCodes == null)
                _DamageCodes = new Dictionary<int, string>();
            _DamageCodes.Add(_DamageCodes.Count, Code);
        }

        /// <summary>
        /// Writes the whole JobExtended element. STAR is the namespace for most child elements, and
        /// the element order below is fixed by the sequence of calls. The writer must be positioned
        /// where an element may start, and the caller remains responsible for the rest of the
        /// document.
        /// </summary>
        internal void CreateJob(XmlWriter writer, string STAR)
        {
            // The outer element uses the extended namespace. Most children use STAR, except the
            // elements explicitly given the extended URI further down.
            writer.WriteStartElement("JobExtended", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");

            writer.WriteStartElement("JobNumberString", STAR);
            // Example: "5" becomes "05". "123" stays "123", because PadLeft never truncates.
            writer.WriteValue(_JobNum.PadLeft(2, '0'));
            writer.WriteEndElement();

            writer.WriteStartElement("OperationID", STAR);
            // OperationID and OperationName are always the literal "Default" and do not depend on
            // the job data.
            writer.WriteValue("Default");
            writer.WriteEndElement();

            writer.WriteStartElement("OperationName", STAR);
            writer.WriteValue("Default");
            writer.WriteEndElement();

            // The codes, diagnostics, parts, labor and warranty sections come first, in this
            // order, before Pricing.
            Write_CCC(writer, STAR);

            Write_Diagnostics(writer, STAR);

            Write_ServiceParts(writer, STAR, _ClaimType);

            Write_Labor(writer, STAR, _ClaimType);

            Write_WarrantyClaim(writer, STAR, _ClaimType);

            // Pricing appears only when at least one labor entry was added. LaborTotal alone, even
            // if non-zero, does not trigger it.
            if (_laborList.Count > 0)
            {
                writer.WriteStartElement("Pricing", STAR);

                writer.WriteStartElement("Price", STAR);

                writer.WriteStartElement("ChargeAmount", STAR);
                // Passing an empty prefix and a null namespace writes a plain, unqualified
                // currencyID attribute.
                writer.WriteAttributeString(string.Empty, "currencyID", null, "USD");
                // "{0:0.00}" always gives two decimal places. For example, 12.5 becomes "12.50"
                // and 3.456 becomes "3.46". The decimal separator follows the current culture.
                writer.WriteValue(string.Format("{0:0.00}", _LaborTotal));
                writer.WriteEndElement();

                writer.WriteStartElement("PriceDescription", STAR);
                // Upper-cased, so the text written is "LABOR TOTAL".
                writer.WriteValue("Labor Total".ToUpper());
                writer.WriteEndElement();

                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            // Always "0.0", whatever labor was added.
            writer.WriteStartElement("LaborActualHoursNumeric", STAR);
            writer.WriteValue("0.0");
            writer.WriteEndElement();

            writer.WriteStartElement("JobTypeString", STAR);
            writer.WriteValue(_ClaimType);
            writer.WriteEndElement();
            
            #region ServiceCampaign 
            // For type "31", each campaign gets its own ServiceCampaign element, read by key
            // 0..Count-1. Any other type, or no campaigns, falls to the single empty element
            // below.
            if (_ClaimType == "31" && _ServiceCampaigns.Count > 0)
            {
                for (int i = 0; i < _ServiceCampaigns.Count; i++)
                {
                    writer.WriteStartElement("ServiceCampaign", STAR);

                    writer.WriteStartElement("CampaignOptionCode", STAR);
                    writer.WriteValue(_ServiceCampaigns[i].ToString());
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
            }
            else
            {
                // An empty ServiceCampaign is still written, so the element is present in every
                // output.
                writer.WriteStartElement("ServiceCampaign", STAR);
                writer.WriteEndElement();
            }
            #endregion ServiceCampaign
            
            // Coupon and ServiceTechnicianParty are always written empty.
            writer.WriteStartElement("Coupon", STAR);
            writer.WriteEndElement();

            writer.WriteStartElement("ServiceTechnicianParty", STAR);
            writer.WriteEndElement();
          
            // Misc expenses come after the technician party and before Splits.
            Write_MiscExpenses(writer, STAR);
            
            #region Participation
            // Example: customer 50 and dealer 0 gives a Splits element with only SplitsTypeCode
            // "Job" and CustomerMaximumAmount "50.00".
            if (_CustomerParticipation > 0 || _DealerParticipation > 0)
            {
                writer.WriteStartElement("Splits", STAR);

                writer.WriteStartElement("SplitsTypeCode", STAR);
                writer.WriteValue("Job");
                writer.WriteEndElement();

                if (_CustomerParticipation > 0)
                {
                    writer.WriteStartElement("CustomerMaximumAmount", STAR);
                    writer.WriteAttributeString(string.Empty, "currencyID", null, "USD");
                    writer.WriteValue(string.Format("{0:0.00}", _CustomerParticipation));
                    writer.WriteEndElement();
                }
                if (_DealerParticipation > 0)
                {
                    writer.WriteStartElement("InternalMaximumAmount", STAR);
                    writer.WriteAttributeString(string.Empty, "currencyID", null, "USD");
                    writer.WriteValue(string.Format("{0:0.00}", _DealerParticipation));
                    writer.WriteEndElement();
                }


                writer.WriteEndElement();
            }
            #endregion Participation

            #region Transportation
            // && binds tighter than ||, so this reads as "51" OR (11–14 AND the date is after
            // 12/31/1977). Type "51" writes Transportation whatever the delivery date, even the
            // year-1 default. The cutoff is built from year, month and day, so the current
            // culture does not affect it.
            if ((ClaimType == "51") || (ClaimType == "11" ||
                ClaimType == "12" || ClaimType == "13" || ClaimType == "14")
                && _DeliveryDate > new DateTime(1977, 12, 31))
            {
                // The outer test lets only "51" and "11"–"14" reach this point, so the inner
                // if/else-if covers every case that arrives here.
                writer.WriteStartElement("Transportation", STAR);
                if (ClaimType == "51")
                {
                    writer.WriteStartElement("TransportationCarrierName", STAR);
                    writer.WriteValue(_CarrierCode);
                    writer.WriteEndElement();

                    writer.WriteStartElement("ReceiptNumberString", STAR);
                    writer.WriteValue(_VehicleInvoiceNum);
                    writer.WriteEndElement();

                    writer.WriteStartElement("VehicleArrivalDate", STAR);
                    writer.WriteValue(_DeliveryDate.ToString("yyyy-MM-dd"));
                    writer.WriteEndElement();

                    // One Damage element wraps each damage code, read by key in insertion order.
                    // No codes means no Damage elements.
                    for (int i = 0; i < _DamageCodes.Count; i++)
                    {
                        writer.WriteStartElement("Damage", STAR);
                        writer.WriteStartElement("DamageCode", STAR);
                        writer.WriteValue(_DamageCodes[i].ToString());
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }
                else if (ClaimType == "11" || ClaimType == "12" ||
                    ClaimType == "13" || ClaimType == "14")
                {
                    // Types "11"–"14" get only the arrival date. The carrier, receipt number and
                    // damage codes are never written for them.
                    writer.WriteStartElement("VehicleArrivalDate", STAR);
                    writer.WriteValue(_DeliveryDate.ToString("yyyy-MM-dd"));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            #endregion Transportation

            writer.WriteStartElement("JobCompletionDate", STAR);
            // Written for every job, including the year-1 default when the date was never set.
            writer.WriteValue(_CompletionDate.ToString("yyyy-MM-dd"));
            writer.WriteEndElement();

            // Omitted when empty. An unset value is string.Empty, so it is omitted by default.
            if (_PreDefinedRepairCode != string.Empty)
            {
                writer.WriteStartElement("PreDefinedRepairCode", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                writer.WriteValue(_PreDefinedRepairCode);
                writer.WriteEndElement();
            }

            #region OutDistanceMeasure
            // For the types listed first, the odometer is always written, even when empty. For
            // "21"–"23" it is written only when present. Every other type, such as "24" or "A1",
            // never writes OutDistanceMeasure.
            switch (ClaimType)
            {
                case "11":
                case "12":
                case "13":
                case "14":
                case "31":
                case "41":
                case "61":
                case "71":
                case "51":
                    writer.WriteStartElement("OutDistanceMeasure", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteAttributeString(string.Empty, "unitCode", null, "mile");
                    writer.WriteValue(_CompletionOdometer);
                    writer.WriteEndElement();
                    break;
                // Repeats the write above behind an emptiness check. For example, type "22" with
                // an empty odometer writes nothing, while type "11" would write an empty element.
                case "21":
                case "22":
                case "23":
                    if (_CompletionOdometer != string.Empty)
                    {
                        writer.WriteStartElement("OutDistanceMeasure", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                        writer.WriteAttributeString(string.Empty, "unitCode", null, "mile");
                        writer.WriteValue(_CompletionOdometer);
                        writer.WriteEndElement();
                    }
                    break;
            }
            #endregion OutDistanceMeasure

            #region OutEngOperatingHoursNumeric
            // Written for any claim type, but only when not empty.
            if (_CompletionEngineHours != string.Empty)
            {
                writer.WriteStartElement("OutEngOperatingHoursNumeric", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                writer.WriteValue(_CompletionEngineHours);
                writer.WriteEndElement();
            }
            #endregion OutEngOperatingHoursNumeric

            // Omitted entirely when false.
            if(_HoldAtPreValidation)
            { 
                writer.WriteStartElement("HoldAtPreValidationIndicator", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                writer.WriteValue("true");
                writer.WriteEndElement();
            }

            // The fleet amount depends only on the claim type. A non-zero FleetApprovedAmt on
            // another type is not written.
            if (ClaimType == "61")
            {
                writer.WriteStartElement("FleetApprovedAmount", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                writer.WriteAttributeString(string.Empty, "currencyID", null, "USD");
                writer.WriteValue(string.Format("{0:0.00}", _FleetApprovedAmt));
                writer.WriteEndElement();
            }

            // Closes JobExtended. Any enclosing elements stay open for the caller to finish.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Always writes CodesAndCommentsExpanded, even when all three values are empty. In that
        /// case the element comes out empty.
        /// </summary>
        private void Write_CCC(XmlWriter writer, string STAR)
        {
            writer.WriteStartElement("CodesAndCommentsExpanded", STAR);

            if (_ComplaintCode != "")
            {
                writer.WriteStartElement("ComplaintCode", STAR);
                writer.WriteValue(_ComplaintCode.ToUpper());
                writer.WriteEndElement();
            }
            if (_ComplaintDesc != "")
            {
                writer.WriteStartElement("ComplaintDescription", STAR);
                writer.WriteValue(_ComplaintDesc);
                writer.WriteEndElement();
            }
            if (_TechNotes != "")
            {
                writer.WriteStartElement("TechnicianNotes", STAR);
                writer.WriteValue(_TechNotes);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        void Write_Diagnostics(XmlWriter writer, string STAR)
        {
            // The container is in the extended namespace and is always written. DiagnosticCodes
            // and EngineLightIndicator use STAR, while the remaining code lists use the extended
            // namespace.
            writer.WriteStartElement("DiagnosticsExtended", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");

            if (_DiagnosticCodes.Count > 0)
            {
                for (int i = 0; i < _DiagnosticCodes.Count; i++)
                {
                    writer.WriteStartElement("DiagnosticCodes", STAR);
                    // ToUpper uses the current culture, so the result can vary between cultures
                    // for some letters.
                    writer.WriteValue(_DiagnosticCodes[i].ToUpper());
                    writer.WriteEndElement();
                }
            }

            if (_EngineLightInd)
            {
                writer.WriteStartElement("EngineLightIndicator", STAR);
                writer.WriteValue("true");
                writer.WriteEndElement();
            }

            if (_BatteryCodes.Count > 0)
            {
                for (int i = 0; i < _BatteryCodes.Count; i++)
                {
                    writer.WriteStartElement("BatteryCodes", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    // Written as entered, without upper-casing.
                    writer.WriteValue(_BatteryCodes[i]);
                    writer.WriteEndElement();
                }
            }

            if (_BodyCodes.Count > 0)
            {
                for (int i = 0; i < _BodyCodes.Count; i++)
                {
                    writer.WriteStartElement("BodyCodes", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(_BodyCodes[i].ToUpper());
                    writer.WriteEndElement();
                }
            }

            if (_ChassisCodes.Count > 0)
            {
                for (int i = 0; i < _ChassisCodes.Count; i++)
                {
                    writer.WriteStartElement("ChassisCodes", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(_ChassisCodes[i].ToUpper());
                    writer.WriteEndElement();
                }
            }

            if (_UndefinedCodes.Count > 0)
            {
                for (int i = 0; i < _UndefinedCodes.Count; i++)
                {
                    writer.WriteStartElement("UndefinedDiagnosticCodes", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(_UndefinedCodes[i].ToUpper());
                    writer.WriteEndElement();
                }
            }

            if (_RequiredMeasurementOrResult.Count > 0)
            {
                for (int i = 0; i < _RequiredMeasurementOrResult.Count; i++)
                {
                    writer.WriteStartElement("ReqMeasurementOrResults", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(_RequiredMeasurementOrResult[i].ToUpper());
                    writer.WriteEndElement();
                }
            }

            if (_KOEOCodes.Count > 0)
            {
                for (int i = 0; i < _KOEOCodes.Count; i++)
                {
                    writer.WriteStartElement("KOEOCodes", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(_KOEOCodes[i].ToUpper());
                    writer.WriteEndElement();
                }
            }

            if (_KOECCodes.Count > 0)
            {
                for (int i = 0; i < _KOECCodes.Count; i++)
                {
                    writer.WriteStartElement("KOECCodes", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(_KOECCodes[i].ToUpper());
                    writer.WriteEndElement();
                }
            }

            if (_KOERCodes.Count > 0)
            {
                for (int i = 0; i < _KOERCodes.Count; i++)
                {
                    writer.WriteStartElement("KOERCodes", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(_KOERCodes[i].ToUpper());
                    writer.WriteEndElement();
                }
            }

            if (_ReplacedTireDotCode.Count > 0)
            {
                for (int i = 0; i < _ReplacedTireDotCode.Count; i++)
                {
                    writer.WriteStartElement("ReplacedTireDOTCode", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(_ReplacedTireDotCode[i].ToUpper());
                    writer.WriteEndElement();
                }
            }

            if (_ReplacementTireDotCode.Count > 0)
            {
                for (int i = 0; i < _ReplacementTireDotCode.Count; i++)
                {
                    writer.WriteStartElement("ReplacementTireDOTCode", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(_ReplacementTireDotCode[i].ToUpper());
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Lets each Part write its own elements in key order. The ClaimType argument is forwarded
        /// to every part.
        /// </summary>
        void Write_ServiceParts(XmlWriter writer, string STAR, string ClaimType)
        {
            if (_partsList.Count > 0)
            {
                for (int i = 0; i < _partsList.Count; i++)
                {
                    // The namespace handed to each part is the literal written here, so the STAR
                    // argument does not reach the part elements.
                    _partsList[i].CreatePartsList(writer, "http://www.starstandard.org/STAR/5", ClaimType);
                }
            }
        }

        /// <summary>
        /// Same pattern as the parts: each Labor writes itself in key order with the claim type,
        /// using the literal namespace rather than STAR.
        /// </summary>
        void Write_Labor(XmlWriter writer, string STAR, string ClaimType)
        {
            if (_laborList.Count > 0)
            {
                for (int i = 0; i < _laborList.Count; i++)
                {
                    _laborList[i].CreateLabor(writer, "http://www.starstandard.org/STAR/5", ClaimType);
                }
            }
        }

        /// <summary>
        /// The container is written if any of these holds: a sub-code is set; the type is "21"–"23"
        /// or "A1"; approval codes exist; type "31" with related damage; or type "24" with an
        /// install date after 12/31/1977. Otherwise nothing is written. Example: type "24" with the
        /// default install date and no other data writes nothing.
        /// </summary>
        void Write_WarrantyClaim(XmlWriter writer, string STAR, string ClaimType)
        {
            if (WarrClaim.SubCode != string.Empty || ClaimType == "21" || ClaimType == "22" || ClaimType == "23" || ClaimType == "A1"
                || WarrClaim.ApprovalCodeList.Length > 0 || (ClaimType == "31" && WarrClaim.RelatedDamage) || (ClaimType == "24" && WarrClaim.InstallDate > new DateTime(1977, 12, 31)))
            {
                writer.WriteStartElement("WarrantyClaimExtended", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");                

                if (WarrClaim.SubCode != string.Empty)
                {
                    writer.WriteStartElement("ClaimTypeString", STAR);
                    writer.WriteValue(WarrClaim.SubCode);
                    writer.WriteEndElement();
                }

                // Type "24" gets SparePartDate only past the same cutoff that admitted it above,
                // so the year-1 default is never written for it.
                if (ClaimType == "22" || ClaimType == "23" || ClaimType == "21" || (ClaimType == "24" && WarrClaim.InstallDate > new DateTime(1977, 12, 31)))
                {
                    writer.WriteStartElement("SparePartDate", STAR);
                    writer.WriteValue(WarrClaim.InstallDate.ToString("yyyy-MM-dd"));
                    writer.WriteEndElement();
                }

                // The spare-part distance and the original repair order number are written only
                // for "21"–"23". ElapsedOdometer is written as it stands.
                if (ClaimType == "22" || ClaimType == "23" || ClaimType == "21")
                {
                    writer.WriteStartElement("SparePartDistanceMeasure", STAR);
                    writer.WriteAttributeString(string.Empty, "unitCode", null, "mile");
                    writer.WriteValue(WarrClaim.ElapsedOdometer);
                    writer.WriteEndElement();
                }

                if (ClaimType == "A1")
                {
                    writer.WriteStartElement("AppealReasonCode", STAR);
                    writer.WriteValue(WarrClaim.AppealReasonCode);
                    writer.WriteEndElement();
                }

                // Written whenever the container exists. It uses capitalized "True"/"False",
                // unlike the lowercase "true" used by the other indicators in this class.
                writer.WriteStartElement("ManualReviewCode", STAR);
                if (WarrClaim.ManualReviewCode)
                    writer.WriteValue("True");
                else
                    writer.WriteValue("False");
                writer.WriteEndElement();

                if (ClaimType == "22" || ClaimType == "23" || ClaimType == "21")
                {
                    writer.WriteStartElement("OriginalRepairOrderNumberString", STAR);
                    writer.WriteValue(WarrClaim.OriginalRONum);
                    writer.WriteEndElement();
                }

                // One ApprovalCode per entry, in array order. ElementAt-style index access relies
                // on ApprovalCodeList being an array.
                if (WarrClaim.ApprovalCodeList.Length > 0)
                {
                    for (int i = 0; i < WarrClaim.ApprovalCodeList.Length; i++)
                    {
                        writer.WriteStartElement("ApprovalCode", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                        writer.WriteValue(WarrClaim.ApprovalCodeList[i].ToString());
                        writer.WriteEndElement();
                    }
                }

                if (ClaimType == "A1")
                {
                    writer.WriteStartElement("AppealComments", "urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue(WarrClaim.AppealComments);
                    writer.WriteEndElement();
                }

                // Written only as "true". A false value, or any type other than "31", omits the
                // indicator.
                if (ClaimType == "31" && WarrClaim.RelatedDamage)
                {
                    writer.WriteStartElement("RelatedDamageIndicator","urn:lanromex/WarrantyClaim/Extended/RepairOrder/v1.0");
                    writer.WriteValue("true");
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Each MiscExpense writes itself in key order. The claim type comes from the ClaimType
        /// property, which returns the same field that CreateJob passes to the other helpers.
        /// </summary>
        void Write_MiscExpenses(XmlWriter writer, string STAR)
        {
            if (_miscExpenseList.Count > 0)
            {
                for (int i = 0; i < _miscExpenseList.Count; i++)
                {
                    _miscExpenseList[i].CreateMiscExpenses(writer, "http://www.starstandard.org/STAR/5", ClaimType);
                }
            }
        }

    }
}

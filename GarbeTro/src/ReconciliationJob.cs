/*
 * Holds one job line parsed from the reply. ReconciliationRepairOrder.ReadJobReconciliation
 * creates the job, sets its amounts and codes directly, and hands each repeating child node to the
 * matching Read method here. Each Read method creates its dictionary on the first call, builds one
 * entry from the child elements it recognises by local name and stores it under the dictionary's
 * current Count. Decimal fields are parsed with the invariant culture, and text that will not
 * parse becomes 0. The list getters copy the stored entries into a new array on every call.
 */
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using GarbeTro.Common;

namespace GarbeTro
{
    /// <summary>
    /// One job line with its amounts, claim codes and child lists. Every list stays null until its
    /// first child is read.
    /// </summary>
    class ReconciliationJob
    {
        /// <summary>
        /// All four amounts start at 0, so a job whose reply omits an amount element cannot be told
        /// apart from one that sent 0 or an unparseable value.
        /// </summary>
        decimal _TotalAmt = 0;
        decimal _LaborAmt = 0;
        decimal _PartsAmt = 0;
        decimal _MiscAmt = 0;
        private string _JobNum = string.Empty;
        /// <summary>
        /// Every dictionary below is keyed by its own Count at the moment of insertion, so keys run
        /// 0, 1, 2 with no gaps. Nothing here removes entries, which keeps that true.
        /// </summary>
        private Dictionary<int, ReconciliationTaxes> _taxList = null;
        private Dictionary<int, ExceptionCodes> _exceptionList = null;
        /// <summary>
        /// ClaimType, StatusCode and ClaimSource stay empty strings when the reply has no matching
        /// element, so callers never see null for them.
        /// </summary>
        private string _ClaimType = string.Empty;
        private Dictionary<int, ReconciliationParts> _partsList = null;
        private Dictionary<int, ReconciliationLabor> _laborList = null;
        private Dictionary<int, ReconciliationMiscExpense> _miscList = null;
        private string _StatusCode = string.Empty;
        private string _ClaimSource = string.Empty;

        internal string JobNum
        {
            get { return _JobNum; }
            set { _JobNum = value; }
        }

        internal decimal TotalAmt
        {
            get { return _TotalAmt; }
            set { _TotalAmt = value; }
        }

        internal decimal LaborAmt
        {
            get { return _LaborAmt; }
            set { _LaborAmt = value; }
        }

        internal decimal PartsAmt
        {
            get { return _PartsAmt; }
            set { _PartsAmt = value; }
        }

        internal decimal MiscAmt
        {
            get { return _MiscAmt; }
            set { _MiscAmt = value; }
        }

        /// <summary>
        /// Each list getter copies the entries into a new array in the order they were read, or
        /// returns null when nothing has been read.
        /// </summary>
        internal ReconciliationTaxes[] TaxList
        {
            get 
            {
                if (_taxList == null) { return null; }

                // The array is sized to Count and filled by CopyTo, so replacing an element of the
                // returned array leaves the stored dictionary unchanged.
                ReconciliationTaxes[] list = new ReconciliationTaxes[_taxList.Count];
                _taxList.Values.CopyTo(list, 0);

                return list;
            }
        }

        internal ExceptionCodes[] ExceptionList
        {
            get
            {
                if (_exceptionList == null) { return null; }

                ExceptionCodes[] list = new ExceptionCodes[_exceptionList.Count];
                _exceptionList.Values.CopyTo(list, 0);

                return list;
            }
        }

        internal string ClaimType
        {
            get { return _ClaimType; }
            set { _ClaimType = value; }
        }

        internal ReconciliationParts[] PartsList
        {
            get
            {
                if (_partsList == null) { return null; }

                ReconciliationParts[] list = new ReconciliationParts[_partsList.Count];
                _partsList.Values.CopyTo(list, 0);

                return list;
            }
        }

        internal ReconciliationLabor[] LaborList
        {
            get
            {
               if (_laborList == null) { return null; }

                ReconciliationLabor[] list = new ReconciliationLabor[_laborList.Count];
                _laborList.Values.CopyTo(list, 0);

                return list;
            }
        }

        /// <summary>
        /// This getter's lower-case name differs from the other list properties, so callers must
        /// use miscList.
        /// </summary>
        internal ReconciliationMiscExpense[] miscList
        {
            get
            {
                if (_miscList == null) { return null; }

                ReconciliationMiscExpense[] list = new ReconciliationMiscExpense[_miscList.Count];
                _miscList.Values.CopyTo(list, 0);

                return list;
            }
        }

        internal string StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }

        internal string ClaimSource
        {
            get { return _ClaimSource; }
            set { _ClaimSource = value; }
        }

        /// <summary>
        /// One Tax node becomes one entry. The rate and the amount are stored separately and are
        /// not cross-checked.
        /// </summary>
        internal void ReadTaxes(XmlNode Node)
        {
            // A job with no Tax element never reaches this point, so its TaxList stays null rather
            // than an empty array.
            if (_taxList == null)
            {   // Adds only once at the first instance
                _taxList = new Dictionary<int, ReconciliationTaxes>();
            }

            // One entry is made per call even if the Tax node has none of the three known
            // children, so such a node still adds an entry with default values.
            ReconciliationTaxes item = new ReconciliationTaxes();

            foreach (XmlNode child in Node)
            {
                switch (child.LocalName)
                {
                    case "TaxDescription":
                        item.TaxDesc = child.InnerText.ToString();
                        break;
                    case "TaxAmount":
                        decimal taxAmt = 0;
                        // NumberStyles.Number with the invariant culture allows a leading sign,
                        // surrounding spaces, a period as the decimal point and commas as
                        // thousands separators, so "1,234.50" parses as 1234.50 on any machine.
                        // Currency symbols and exponents fail and give 0.
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out taxAmt)) { taxAmt = 0; }
                        item.TaxAmount = taxAmt;
                        break;
                    case "TaxRatePercent":
                        decimal taxrate = 0;
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out taxrate)) { taxrate = 0; }
                        item.TaxRate = taxrate;
                        break;
                    default:
                        break;
                }

            }

            _taxList.Add(_taxList.Count, item);
        }

        /// <summary>
        /// Adds one exception entry, with its code and text, for each ExceptionCodes child.
        /// </summary>
        internal void ReadException(XmlNode Node)
        {
            // Unlike the other lists, this one is created before any entry is found. A reason node
            // whose children are not ExceptionCodes leaves ExceptionList as an empty array, not
            // null.
            if (_exceptionList == null)
            {   // Add only once at the first instance
                _exceptionList = new Dictionary<int, ExceptionCodes>();
            }

            // One reason node can add several entries, one for each ExceptionCodes child. The
            // other Read methods add exactly one entry per call.
            foreach (XmlNode claimNode in Node)
            {
                switch (claimNode.LocalName)
                {
                    case "ExceptionCodes":
                        ExceptionCodes item = new ExceptionCodes();

                        // Within one ExceptionCodes element, a repeated Code or ExceptionText
                        // child overwrites the earlier value, so the last one read is kept.
                        foreach (XmlNode child in claimNode)
                        {
                            switch (child.LocalName)
                            {
                                case "Code":
                                    item.ExceptionCode = child.InnerText.ToString();
                                    break;
                                case "ExceptionText":
                                    item.ExceptionText = child.InnerText.ToString();
                                    break;
                                default:
                                    break;
                            }

                        }

                        _exceptionList.Add(_exceptionList.Count, item);
                        break;
                    default:
                        break;
                }

            }
        }

        internal void ReadParts(XmlNode Node)
        {
            if (_partsList == null)
            {   // Adds only once at the first instance
                _partsList = new Dictionary<int, ReconciliationParts>();
            }

            // One part per ServiceParts node. Repeated children of the same name overwrite each
            // other.
            ReconciliationParts item = new ReconciliationParts();

            foreach (XmlNode child in Node)
            {
                switch (child.LocalName)
                {
                    case "ItemIdentification":
                        // All spaces are removed, so "AB 123 C" becomes "AB123C", which lets part
                        // numbers compare with the dealer's own records.
                        item.PartNum = child.InnerText.ToString().Replace(" ", "");
                        break;
                    case "PartsReturnDestinationCode":
                        // The return destination code is stored as sent, without the space removal
                        // applied to the part number.
                        item.ReturnDestinationCode = child.InnerText.ToString();
                        break;
                    case "ItemQuantity":
                        decimal qty = 0;
                        // Quantity is a decimal, so fractional amounts such as 1.5 are kept.
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out qty)) { qty = 0; }
                        // With a quantity of 2 and a part amount of 30.00, both values are stored
                        // as sent, and this code never multiplies them or checks one against the
                        // other.
                        item.Qty = qty;
                        break;
                    case "PartAmount":
                        decimal partamt = 0;
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out partamt)) { partamt = 0; }
                        item.PartAmt = partamt;
                        break;
                    default:
                        break;
                }
            }

            // The part is added even when no known child was present, so an empty ServiceParts
            // node still adds an entry.
            _partsList.Add(_partsList.Count, item);
        }

        internal void ReadLabor(XmlNode Node)
        {
            if (_laborList == null)
            {   // Adds only once at the first instance
                _laborList = new Dictionary<int, ReconciliationLabor>();
            }

            // One labour entry per ServiceLabor node, filled from the three children recognised
            // below.
            ReconciliationLabor item = new ReconciliationLabor();

            foreach (XmlNode child in Node)
            {
                switch (child.LocalName)
                {
                    case "LaborOperationID":
                        // The labour operation ID keeps its spaces and leading zeros, unlike the
                        // part number and the job number.
                        item.LaborOp = child.InnerText.ToString();
                        break;
                    // Hours keep their decimal fraction, so 0.3 stays 0.3.
                    case "LaborActualHoursNumeric":
                        decimal hours = 0;
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out hours)) { hours = 0; }
                        item.LaborHours = hours;
                        break;
                    case "LaborAmount":
                        decimal laboram = 0;
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out laboram)) { laboram = 0; }
                        // The labour amount is stored as sent and is not compared with the
                        // job-level LaborAmt set by the caller.
                        item.LaborAmt = laboram;
                        break;
                    default:
                        break;
                }

            }

            _laborList.Add(_laborList.Count, item);
        }

        /// <summary>
        /// Each ServiceComponents node becomes one expense, made of a type code and an amount.
        /// </summary>
        internal void ReadMiscExpenses(XmlNode Node)
        {
            if (_miscList == null)
            {   // Adds only once at the first instance
                _miscList = new Dictionary<int, ReconciliationMiscExpense>();
            }

            // The expense is added even if neither child is present, so an empty ServiceComponents
            // node still adds an entry.
            ReconciliationMiscExpense item = new ReconciliationMiscExpense();

            foreach (XmlNode child in Node)
            {
                switch (child.LocalName)
                {
                    case "ComponentTypeCode":
                        // The component type code is stored as sent, with no trimming or case
                        // change.
                        item.ExpenseCode = child.InnerText.ToString();
                        break;
                    case "ServiceComponentAmount":
                        decimal expense = 0;
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out expense)) { expense = 0; }
                        item.ExpenseAmt = expense;
                        break;
                    default:
                        break;
                }

            }

            // Appending under Count keeps the misc entries in step with the order of the
            // ServiceComponents nodes in the reply.
            _miscList.Add(_miscList.Count, item);
        }



        
    }
}

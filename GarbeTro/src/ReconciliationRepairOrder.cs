/*
 * Holds one repair order inside a disposition: its number, VIN, jobs, and warranty-claim
 * deductibles. ReconciliationDisposition.ReadRepairOrder calls ReadJobReconciliation for each
 * JobReconciliationExtended element and ReadWarrantyClaims for each WarrantyClaimReconciliation
 * element. Each call appends exactly one entry to the matching dictionary, keyed by the running
 * count. JobList and DeductibleList return null until the first such call, and after that a new
 * array on every read.
 */
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using GarbeTro.Common;

namespace GarbeTro
{
    class ReconciliationRepairOrder
    {
        private string _RONum = string.Empty;
        private string _VIN = string.Empty;
        private Dictionary<int, ReconciliationJob> _jobList = null;
        private Dictionary<int, ReconciliationWarrantyClaimDeductible> _deductibleList = null;

        internal string RONum
        {
            get { return _RONum; }
            set { _RONum = value; }
        }

        /// <summary>
        /// Null when no JobReconciliationExtended element was read for this order, which is
        /// different from an empty list.
        /// </summary>
        internal ReconciliationJob[] JobList
        {
            get 
            {
                if (_jobList == null) { return null; }

                ReconciliationJob[] list = new ReconciliationJob[_jobList.Count];
                _jobList.Values.CopyTo(list, 0);

                return list;
            }
        }

        internal ReconciliationWarrantyClaimDeductible[] DeductibleList
        {
            get
            {
                if (_deductibleList == null) { return null; }

                ReconciliationWarrantyClaimDeductible[] list = new ReconciliationWarrantyClaimDeductible[_deductibleList.Count];
                _deductibleList.Values.CopyTo(list, 0);

                return list;
            }
        }

        internal string Vin
        {
            get { return _VIN; }
            set { _VIN = value; }
        }

        /// <summary>
        /// Builds one ReconciliationJob from the element's direct children. Scalar amounts and
        /// codes are set here, while tax, exception, parts, labour, and component children are
        /// passed whole to the job's own readers.
        /// </summary>
        internal void ReadJobReconciliation(XmlNode Node)
        {
            if (_jobList == null)
            {   // Adds only once at the first instance
                _jobList = new Dictionary<int, ReconciliationJob>();
            }

            ReconciliationJob item = new ReconciliationJob();

            foreach (XmlNode child in Node)
            {
                switch (child.LocalName)
                {
                    case "JobNumberString":
                        // Leading zeros are removed, so "0012" becomes "12"; an all-zero value
                        // such as "000" becomes an empty string.
                        item.JobNum = child.InnerText.ToString().TrimStart('0');
                        break;
                    case "ApprovedAmount":
                        decimal totalAmt = 0;
                        // Amounts use the invariant culture with NumberStyles.Number, so
                        // "1,250.00" becomes 1250.00. Blank or malformed text leaves 0, the same
                        // as a genuine zero.
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out totalAmt)) { totalAmt = 0; }
                        item.TotalAmt = totalAmt;
                        break;
                    case "LaborAmount":
                        decimal laborAmt = 0;
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out laborAmt)) { laborAmt = 0; }
                        item.LaborAmt = laborAmt;
                        break;
                    case "PartsAmount":
                        decimal partsAmt = 0;
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out partsAmt)) { partsAmt = 0; }
                        item.PartsAmt = partsAmt;
                        break;
                    case "OtherAmount":
                        decimal otherAmt = 0;
                        if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out otherAmt)) { otherAmt = 0; }
                        // The OtherAmount element is stored in the job's MiscAmt property.
                        item.MiscAmt = otherAmt;
                        break;
                    case "Tax":
                        item.ReadTaxes(child);
                        break;
                    case "DispositionReasonExtended":
                        // An empty element such as <DispositionReasonExtended/> is skipped, so
                        // ReadException only ever receives an element that has children.
                        if (!child.HasChildNodes) { break; }
                        item.ReadException(child);
                        break;
                    case "ClaimTypeString":
                        item.ClaimType = child.InnerText.ToString();
                        break;
                    case "ServiceParts":
                        item.ReadParts(child);
                        break;
                    case "ServiceLabor":
                        item.ReadLabor(child);
                        break;
                    case "ServiceComponents":
                        item.ReadMiscExpenses(child);
                        break;
                    case "ClaimOrigin":
                        item.ClaimSource = child.InnerText.ToString();
                        break;
                    case "ClaimStatusCode":
                        item.StatusCode = child.InnerText.ToString();
                        break;
                    default:
                        break;
                }

            }

            // Every call adds a job, even when none of the expected children were present.
            _jobList.Add(_jobList.Count, item);
        }

        /// <summary>
        /// Creates exactly one deductible per call. If the element has several
        /// WarrantyClaimDeductible children, later values overwrite earlier ones on the same
        /// object, so only the last amount and type remain.
        /// </summary>
        internal void ReadWarrantyClaims(XmlNode Node)
        {
            if (_deductibleList == null)
            {   // Adds only once at the first instance
                _deductibleList = new Dictionary<int, ReconciliationWarrantyClaimDeductible>();
            }

            ReconciliationWarrantyClaimDeductible deductible = new ReconciliationWarrantyClaimDeductible();

            foreach (XmlNode claimNode in Node)
            {
                switch (claimNode.LocalName)
                {
                    case "WarrantyClaimDeductible":

                        foreach (XmlNode child in claimNode)
                        {
                            switch (child.LocalName)
                            {
                                case "DeductibleAmount":
                                    decimal deductibleAmt = 0;
                                    // Same parsing as the job amounts: invariant culture, and 0 on
                                    // failure.
                                    if (!decimal.TryParse(child.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out deductibleAmt)) { deductibleAmt = 0; }
                                    deductible.DeductibleAmt = deductibleAmt;
                                    break;
                                case "DeductibleTypeString":
                                    deductible.DeductibleType = child.InnerText.ToString();
                                    break;
                                default:
                                    break;
                            }
                        
                        }

                        break;
                    default:
                        break;
                }

            }

            // Added even when no WarrantyClaimDeductible child was found, leaving a deductible
            // with an empty type and a zero amount.
            _deductibleList.Add(_deductibleList.Count, deductible);
        }



        
    }
}

// Stands in for the manufacturer's warranty message service (STARMS). This file builds the reply BODs from the
// kept claims (Claims.cs) and the code lists (codes.xml); nothing here is a canned reply.
//
// Amounts of a kept job:
//   labor  = the job's "LABOR TOTAL"
//   parts  = sum of the parts' "PART EXTENDED AMOUNT" (core amounts are not paid)
//   other  = sum of the misc expense amounts + sum of the labor lines' sublet amounts
//   total  = labor + parts + other
//
// ClaimStatus rule (per job, in this order):
//   total = 0                      -> "02" Rejected, ApprovedAmount 0.00,
//                                     exception E001 "No labor, parts or expense amount claimed"
//   no labor operation on the job  -> "03" Pending,  ApprovedAmount 0.00,
//                                     exception E002 "No labor operation claimed; held for review"
//   otherwise                      -> "01" Paid,     ApprovedAmount = total
//   ClaimOrigin "D"; ClaimProcessingPeriod = the day the job was received; ScheduledDeleteDate = that day + 90.
//   All of a dealer's kept repair orders go into one disposition; RO and job numbers are returned as sent.
//
// ClaimReconciliation rule: only the jobs the status rule pays ("01"); the paid date (ProcessDate) is the day the
// job was received, and a job is listed only when that day lies within the requested PaymentCycleStartDate ..
// PaymentCycleEndDate (a bound that is missing or unreadable does not filter). One disposition per paid date,
// ESPRegistrationAmount 0.00 (the stand-in registers no service plans). Per job:
//   ApprovedAmount = total, LaborAmount = labor, PartsAmount = parts, OtherAmount = other, ClaimStatusCode "01";
//   Tax: one row "Sales Tax" at 6.00 % of total (rounded to cents), and "Claim Tax Total Amount" = the same amount;
//   ServiceParts: ItemID, quantity, extended amount, return destination "RETURN" for a causal part, else "SCRAP";
//   ServiceLabor: op, hours, and the job's labor split over its ops by hours (equally when no op has hours; the
//     last op takes the rounding remainder);
//   ServiceComponents: one per misc expense (its code and amount) and one "SUBLET" per sublet amount.
// Per repair order in a disposition: one WarrantyClaimDeductible "PER REPAIR ORDER" of 10 % of its paid jobs'
// totals, at most 100.00.
using System.Globalization;
using System.Xml.Linq;

namespace StarmsStandIn
{
    /// <summary>
    /// The reply BODs.
    /// </summary>
    internal static class Replies
    {
        internal static readonly XNamespace Star = "http://www.starstandard.org/STAR/5";
        private static readonly XNamespace OwsRepairOrder = "urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0";
        private static readonly XNamespace OwsAdvisory = "urn:ford/WarrantyClaim/Extended/ServiceProcessingAdvisory/v1.0";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private const decimal TaxRatePercent = 6.00m;
        private const decimal DeductiblePercent = 10m;
        private const decimal DeductibleLimit = 100.00m;

        #region Claims

        /// <summary>
        /// star:AcknowledgeRepairOrder naming each repair order that was kept.
        /// </summary>
        internal static XElement Acknowledge(List<KeptClaim> claims)
        {
            return Bod("AcknowledgeRepairOrder", OwsRepairOrder,
                new XElement(Star + "AcknowledgeRepairOrderDataArea",
                    new XElement(Star + "Acknowledge"),
                    claims.Select(c => new XElement(Star + "RepairOrder",
                        new XElement(Star + "RepairOrderHeader",
                            new XElement(Star + "DocumentIdentificationGroup",
                                new XElement(Star + "DocumentIdentification",
                                    new XElement(Star + "DocumentID", c.RepairOrderNumber))),
                            new XElement(Star + "DealerParty",
                                new XElement(Star + "PartyID", c.DealerBac)))))));
        }

        /// <summary>
        /// star:ShowServiceProcessingAdvisory with the status of every kept job of the dealer, as clsReadStatus reads
        /// it. With no kept claims the data area is empty (the program then reports "No Status Returned").
        /// </summary>
        internal static XElement Status(string bac, List<KeptClaim> claims)
        {
            var dataArea = new XElement(Star + "ShowServiceProcessingAdvisoryDataArea", new XElement(Star + "Show"));
            if (claims.Count > 0)
            {
                dataArea.Add(Advisory(bac, null, null,
                    new XElement(OwsAdvisory + "DispositionPaymentsExtended",
                        claims.Select(c => new XElement(OwsAdvisory + "RepairOrderReconciliation",
                            new XElement(Star + "DocumentID", c.RepairOrderNumber),
                            c.Jobs.Select(StatusJob))))));
            }
            return Bod("ShowServiceProcessingAdvisory", OwsAdvisory, dataArea);
        }

        /// <summary>
        /// star:ShowServiceProcessingAdvisory with the payments for the dealer's paid jobs, as clsReadReconciliation
        /// and the Reconciliation* classes read it.
        /// </summary>
        internal static XElement Reconciliation(string bac, string startText, string endText, List<KeptClaim> claims)
        {
            DateTime? start = ParseDate(startText);
            DateTime? end = ParseDate(endText);
            var paid = claims.SelectMany(c => c.Jobs.Select(j => new { Claim = c, Job = j }))
                             .Where(p => Decide(p.Job).Code == "01")
                             .Where(p => (start == null || Day(p.Job.ReceivedDate) >= start) && (end == null || Day(p.Job.ReceivedDate) <= end))
                             .ToList();

            var dataArea = new XElement(Star + "ShowServiceProcessingAdvisoryDataArea", new XElement(Star + "Show"));
            if (paid.Count > 0)
            {
                dataArea.Add(Advisory(bac, DateText(startText, start), DateText(endText, end),
                    paid.GroupBy(p => p.Job.ReceivedDate).OrderBy(g => g.Key, StringComparer.Ordinal).Select(day =>
                        new XElement(OwsAdvisory + "DispositionPaymentsExtended",
                            new XElement(Star + "ProcessDate", day.Key),
                            new XElement(OwsAdvisory + "ESPRegistrationAmount", Money(0)),
                            day.GroupBy(p => p.Claim).Select(ro => new XElement(OwsAdvisory + "RepairOrderReconciliation",
                                new XElement(Star + "DocumentID", ro.Key.RepairOrderNumber),
                                new XElement(Star + "VIN", ro.Key.Vin),
                                ro.Select(p => ReconciliationJob(p.Job)),
                                Deductible(ro.Sum(p => Amounts(p.Job).Total))))))));
            }
            return Bod("ShowServiceProcessingAdvisory", OwsAdvisory, dataArea);
        }

        /// <summary>
        /// The advisory element both readers look up by the tag name "star:ServiceProcessingAdvisory".
        /// </summary>
        private static XElement Advisory(string bac, string start, string end, object dispositions)
        {
            return new XElement(Star + "ServiceProcessingAdvisory",
                new XElement(OwsAdvisory + "ServiceProcessingAdvisoryHeaderExtended",
                    new XElement(Star + "DocumentDateTime", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)),
                    end == null ? null : new XElement(Star + "PaymentCycleEndDate", end),
                    new XElement(Star + "DealerParty",
                        new XElement(Star + "PartyID", bac),
                        new XElement(Star + "LocationID", "USA")),
                    start == null ? null : new XElement(OwsAdvisory + "PaymentCycleStartDate", start),
                    dispositions));
        }

        private static XElement StatusJob(KeptJob job)
        {
            Decision decision = Decide(job);
            DateTime received = Day(job.ReceivedDate);
            return new XElement(OwsAdvisory + "JobReconciliationExtended",
                new XElement(Star + "JobNumberString", job.JobNumber),
                new XElement(Star + "ApprovedAmount", new XAttribute("currencyID", "USD"), Money(decision.Approved)),
                new XElement(OwsAdvisory + "DispositionReasonExtended",
                    new XElement(Star + "DispositionStatusString", decision.Text),
                    new XElement(Star + "DispositionStatusCode", decision.Code),
                    decision.ExceptionCode == null ? null : new XElement(OwsAdvisory + "ExceptionCodes",
                        new XElement(Star + "Code", decision.ExceptionCode),
                        new XElement(Star + "ExceptionText", decision.ExceptionText))),
                new XElement(OwsAdvisory + "ClaimOrigin", "D"),
                new XElement(OwsAdvisory + "ScheduledDeleteDate", received.AddDays(90).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new XElement(OwsAdvisory + "ClaimProcessingPeriod", received.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));
        }

        private static XElement ReconciliationJob(KeptJob job)
        {
            JobAmounts amounts = Amounts(job);
            decimal tax = Round(amounts.Total * TaxRatePercent / 100m);
            return new XElement(OwsAdvisory + "JobReconciliationExtended",
                new XElement(Star + "JobNumberString", job.JobNumber),
                new XElement(Star + "ApprovedAmount", Money(amounts.Total)),
                new XElement(Star + "LaborAmount", Money(amounts.Labor)),
                new XElement(Star + "PartsAmount", Money(amounts.Parts)),
                new XElement(Star + "OtherAmount", Money(amounts.Other)),
                new XElement(Star + "Tax",
                    new XElement(Star + "TaxDescription", "Sales Tax"),
                    new XElement(Star + "TaxAmount", Money(tax)),
                    new XElement(Star + "TaxRatePercent", Money(TaxRatePercent))),
                new XElement(Star + "Tax",
                    new XElement(Star + "TaxDescription", "Claim Tax Total Amount"),
                    new XElement(Star + "TaxAmount", Money(tax))),
                new XElement(Star + "ClaimTypeString", job.ClaimType),
                new XElement(OwsAdvisory + "ClaimOrigin", "D"),
                new XElement(OwsAdvisory + "ClaimStatusCode", "01"),
                job.Parts.Select(p => new XElement(Star + "ServiceParts",
                    new XElement(Star + "ItemIdentification", p.PartNumber),
                    new XElement(OwsAdvisory + "PartsReturnDestinationCode", p.Causal ? "RETURN" : "SCRAP"),
                    new XElement(Star + "ItemQuantity", p.Quantity.ToString("0.##", CultureInfo.InvariantCulture)),
                    new XElement(Star + "PartAmount", Money(p.ExtendedAmount)))),
                LaborLines(job),
                job.MiscExpenses.Select(m => Component(m.ExpenseCode, m.Amount)),
                job.Labor.SelectMany(l => l.SubletAmounts).Select(s => Component("SUBLET", s)));
        }

        /// <summary>
        /// ServiceLabor per labor line, with the job's labor amount split over them by hours.
        /// </summary>
        private static IEnumerable<XElement> LaborLines(KeptJob job)
        {
            decimal hours = job.Labor.Sum(l => l.Hours);
            decimal left = job.LaborTotal;
            for (int i = 0; i < job.Labor.Count; i++)
            {
                KeptLabor labor = job.Labor[i];
                decimal share = i == job.Labor.Count - 1 ? left
                              : Round(job.LaborTotal * (hours > 0 ? labor.Hours / hours : 1m / job.Labor.Count));
                left -= share;
                yield return new XElement(Star + "ServiceLabor",
                    new XElement(Star + "LaborOperationID", labor.LaborOperation),
                    new XElement(Star + "LaborActualHoursNumeric", labor.Hours.ToString("0.0#", CultureInfo.InvariantCulture)),
                    new XElement(Star + "LaborAmount", Money(share)));
            }
        }

        private static XElement Component(string code, decimal amount)
        {
            return new XElement(Star + "ServiceComponents",
                new XElement(Star + "ComponentTypeCode", code),
                new XElement(Star + "ServiceComponentAmount", Money(amount)));
        }

        private static XElement Deductible(decimal paidTotal)
        {
            return new XElement(OwsAdvisory + "WarrantyClaimReconciliation",
                new XElement(OwsAdvisory + "WarrantyClaimDeductible",
                    new XElement(Star + "DeductibleAmount", Money(Math.Min(DeductibleLimit, Round(paidTotal * DeductiblePercent / 100m)))),
                    new XElement(Star + "DeductibleTypeString", "PER REPAIR ORDER")));
        }

        #endregion

        #region Rules

        private struct JobAmounts
        {
            internal decimal Labor;
            internal decimal Parts;
            internal decimal Other;
            internal decimal Total { get { return Labor + Parts + Other; } }
        }

        private struct Decision
        {
            internal string Code;
            internal string Text;
            internal decimal Approved;
            internal string ExceptionCode;
            internal string ExceptionText;
        }

        private static JobAmounts Amounts(KeptJob job)
        {
            return new JobAmounts
            {
                Labor = job.LaborTotal,
                Parts = job.Parts.Sum(p => p.ExtendedAmount),
                Other = job.MiscExpenses.Sum(m => m.Amount) + job.Labor.Sum(l => l.SubletAmounts.Sum())
            };
        }

        /// <summary>
        /// The status rule at the top of this file.
        /// </summary>
        private static Decision Decide(KeptJob job)
        {
            decimal total = Amounts(job).Total;
            if (total == 0)
            {
                return new Decision { Code = "02", Text = "Rejected", ExceptionCode = "E001", ExceptionText = "No labor, parts or expense amount claimed" };
            }
            if (job.Labor.Count == 0)
            {
                return new Decision { Code = "03", Text = "Pending", ExceptionCode = "E002", ExceptionText = "No labor operation claimed; held for review" };
            }
            return new Decision { Code = "01", Text = "Paid", Approved = total };
        }

        #endregion

        #region Code lists

        /// <summary>
        /// star:ShowStandardCodes with one StandardCodesLineItems per code, as clsReadStandardCodes reads it.
        /// </summary>
        internal static XElement StandardCodes(CodeList list)
        {
            return Bod("ShowStandardCodes", list.Namespace,
                new XElement(Star + "ShowStandardCodesDataArea",
                    new XElement(Star + "Show"),
                    new XElement(Star + "StandardCodes",
                        new XElement(Star + "StandardCodesHeader",
                            new XElement(Star + "DocumentDateTime", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)),
                            new XElement(Star + "LanguageCode", list.LanguageCode),
                            new XElement(Star + "TableName", list.TableName)),
                        list.Codes.Select(c => new XElement(Star + "StandardCodesLineItems",
                            new XElement(Star + "Code", c.Code),
                            new XElement(Star + "CodeDescription", c.Description),
                            c.Values.Count == 0 ? null : new XElement(Star + "Values",
                                c.Values.Select(v => new XElement(Star + "CodeValue", v))))))));
        }

        #endregion

        #region Envelopes

        /// <summary>
        /// A SOAP fault payload; the program looks for the tag name "soapenv:Fault" and records faultstring.
        /// </summary>
        internal static XElement Fault(string code, string text)
        {
            return new XElement(Soap + "Fault",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soap),
                new XElement("faultcode", code),
                new XElement("faultstring", text));
        }

        /// <summary>
        /// A STAR BOD root with the star and ows prefixes declared on it, an ApplicationArea and the data area.
        /// </summary>
        private static XElement Bod(string name, XNamespace ows, XElement dataArea)
        {
            return new XElement(Star + name,
                new XAttribute(XNamespace.Xmlns + "star", Star),
                new XAttribute(XNamespace.Xmlns + "ows", ows),
                new XAttribute("releaseID", "5.2.4"),
                new XAttribute("languageCode", "en-US"),
                new XElement(Star + "ApplicationArea",
                    new XElement(Star + "Sender",
                        new XElement(Star + "ComponentID", "STARMS")),
                    new XElement(Star + "CreationDateTime", DateTime.Now.ToString("s", CultureInfo.InvariantCulture))),
                dataArea);
        }

        #endregion

        #region Values

        private static string Money(decimal value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static decimal Round(decimal value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        private static DateTime Day(string date)
        {
            return DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A requested payment cycle date ("MM/dd/yyyy", "yyyy-MM-dd", ...), or null when missing or unreadable.
        /// </summary>
        private static DateTime? ParseDate(string text)
        {
            DateTime value;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value.Date : (DateTime?)null;
        }

        /// <summary>
        /// The requested date as it goes back in the header: normalized when readable, as sent otherwise, left out
        /// when not sent.
        /// </summary>
        private static string DateText(string text, DateTime? value)
        {
            if (value != null)
            {
                return value.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            return text.Length == 0 ? null : text;
        }

        #endregion
    }
}

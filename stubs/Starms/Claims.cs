// Stands in for the manufacturer's warranty message service (STARMS). This file reads the claims out of a
// star:ProcessRepairOrder BOD (as clsGCla/RepairOrder/Job/Labor/Part/MiscExpense write it) and keeps them in the
// state folder, one JSON file per repair order (dealer BAC + RO number + open date).
//
// What a claim document carries and where it is read from (elements matched by local name, since the
// document mixes the STAR, urn:ford and urn:lanromex namespaces):
//   RepairOrder/RepairOrderHeader: DocumentIdentificationGroup/DocumentIdentification/DocumentID (RO number),
//     DealerParty/PartyID (BAC), .../Vehicle/VehicleID (VIN), RepairOrderOpenedDate.
//   RepairOrder/JobExtended (one per job): JobNumberString, JobTypeString (claim type), JobCompletionDate,
//     Pricing/Price with PriceDescription "LABOR TOTAL" (the job's labor amount; labor lines carry no amount),
//     ServiceLaborExtended: LaborOperationID, LaborActualHoursNumeric, Sublet/Pricing/Price/ChargeAmount;
//     ServicePartsExtended: ItemQuantity, ItemIdentificationGroup/ItemIdentification/ItemID,
//       Pricing/Price "PART EXTENDED AMOUNT" and "CORE AMOUNT", CodesAndCommentsExpanded/CausalPartIndicator;
//     ServiceComponentsExtended: ServiceCode (expense code), Pricing/Price/ChargeAmount, ExpenseHoursNumeric.
// When the same repair order is sent again, its header is replaced, and the jobs it carries replace the kept
// jobs with the same number; kept jobs it does not carry stay (the program re-sends only the jobs it marks "R").
using System.Globalization;
using System.Text.Json;
using System.Xml.Linq;

namespace StarmsStandIn
{
    /// <summary>
    /// One repair order as received.
    /// </summary>
    internal sealed class KeptClaim
    {
        public string DealerBac { get; set; } = string.Empty;
        public string RepairOrderNumber { get; set; } = string.Empty;
        public string Vin { get; set; } = string.Empty;
        public string OpenDate { get; set; } = string.Empty;
        public List<KeptJob> Jobs { get; set; } = new List<KeptJob>();
    }

    /// <summary>
    /// One job (claim line) of a repair order, with the day it was received.
    /// </summary>
    internal sealed class KeptJob
    {
        public string JobNumber { get; set; } = string.Empty;
        public string ClaimType { get; set; } = string.Empty;
        public string CompletionDate { get; set; } = string.Empty;
        public string ReceivedDate { get; set; } = string.Empty;
        public decimal LaborTotal { get; set; }
        public List<KeptLabor> Labor { get; set; } = new List<KeptLabor>();
        public List<KeptPart> Parts { get; set; } = new List<KeptPart>();
        public List<KeptExpense> MiscExpenses { get; set; } = new List<KeptExpense>();
    }

    internal sealed class KeptLabor
    {
        public string LaborOperation { get; set; } = string.Empty;
        public decimal Hours { get; set; }
        public List<decimal> SubletAmounts { get; set; } = new List<decimal>();
    }

    internal sealed class KeptPart
    {
        public string PartNumber { get; set; } = string.Empty;
        public decimal Quantity { get; set; }
        public decimal ExtendedAmount { get; set; }
        public decimal CoreAmount { get; set; }
        public bool Causal { get; set; }
    }

    internal sealed class KeptExpense
    {
        public string ExpenseCode { get; set; } = string.Empty;
        public decimal Amount { get; set; }
        public decimal Hours { get; set; }
    }

    /// <summary>
    /// Reads the repair orders out of a ProcessRepairOrder BOD.
    /// </summary>
    internal static class ClaimReader
    {
        /// <summary>
        /// Every RepairOrder of the data area. A payload that is no ProcessRepairOrder, holds no repair order, or
        /// has a repair order without number or dealer throws FormatException (answered with a fault).
        /// </summary>
        internal static List<KeptClaim> ReadRepairOrders(XElement bod, DateTime received)
        {
            if (bod.Name.LocalName != "ProcessRepairOrder")
            {
                throw new FormatException("The payload is a " + bod.Name.LocalName + ", not a ProcessRepairOrder.");
            }
            var claims = new List<KeptClaim>();
            foreach (XElement repairOrder in Xml.Children(Xml.Child(bod, "ProcessRepairOrderDataArea"), "RepairOrder"))
            {
                XElement header = Xml.Child(repairOrder, "RepairOrderHeader");
                var claim = new KeptClaim
                {
                    RepairOrderNumber = Xml.Text(Xml.Path(header, "DocumentIdentificationGroup", "DocumentIdentification", "DocumentID")),
                    DealerBac = Xml.Text(Xml.Path(header, "DealerParty", "PartyID")),
                    Vin = Xml.Text(Xml.First(header, "VehicleID")),
                    OpenDate = Xml.Text(Xml.Child(header, "RepairOrderOpenedDate"))
                };
                if (claim.RepairOrderNumber.Length == 0 || claim.DealerBac.Length == 0)
                {
                    throw new FormatException("A repair order has no DocumentID or no DealerParty/PartyID.");
                }
                foreach (XElement job in Xml.Children(repairOrder, "JobExtended"))
                {
                    claim.Jobs.Add(ReadJob(job, received));
                }
                claims.Add(claim);
            }
            if (claims.Count == 0)
            {
                throw new FormatException("The ProcessRepairOrder holds no repair order.");
            }
            return claims;
        }

        private static KeptJob ReadJob(XElement job, DateTime received)
        {
            var kept = new KeptJob
            {
                JobNumber = Xml.Text(Xml.Child(job, "JobNumberString")),
                ClaimType = Xml.Text(Xml.Child(job, "JobTypeString")),
                CompletionDate = Xml.Text(Xml.Child(job, "JobCompletionDate")),
                ReceivedDate = received.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                LaborTotal = PricedAmount(job, "LABOR TOTAL")
            };
            foreach (XElement labor in Xml.Children(job, "ServiceLaborExtended"))
            {
                var line = new KeptLabor
                {
                    LaborOperation = Xml.Text(Xml.Child(labor, "LaborOperationID")),
                    Hours = Xml.Number(Xml.Child(labor, "LaborActualHoursNumeric"))
                };
                foreach (XElement sublet in Xml.Children(labor, "Sublet"))
                {
                    line.SubletAmounts.Add(PricedAmount(sublet, null));
                }
                kept.Labor.Add(line);
            }
            foreach (XElement part in Xml.Children(job, "ServicePartsExtended"))
            {
                kept.Parts.Add(new KeptPart
                {
                    PartNumber = Xml.Text(Xml.Path(part, "ItemIdentificationGroup", "ItemIdentification", "ItemID")),
                    Quantity = Xml.Number(Xml.Child(part, "ItemQuantity")),
                    ExtendedAmount = PricedAmount(part, "PART EXTENDED AMOUNT"),
                    CoreAmount = PricedAmount(part, "CORE AMOUNT"),
                    Causal = string.Equals(Xml.Text(Xml.Path(part, "CodesAndCommentsExpanded", "CausalPartIndicator")), "true", StringComparison.OrdinalIgnoreCase)
                });
            }
            foreach (XElement expense in Xml.Children(job, "ServiceComponentsExtended"))
            {
                kept.MiscExpenses.Add(new KeptExpense
                {
                    ExpenseCode = Xml.Text(Xml.Child(expense, "ServiceCode")),
                    Amount = PricedAmount(expense, null),
                    Hours = Xml.Number(Xml.Child(expense, "ExpenseHoursNumeric"))
                });
            }
            return kept;
        }

        /// <summary>
        /// Sum of the Pricing/Price/ChargeAmount children of <paramref name="parent"/> whose PriceDescription is
        /// <paramref name="description"/> (any Price when null).
        /// </summary>
        private static decimal PricedAmount(XElement parent, string description)
        {
            decimal sum = 0;
            foreach (XElement price in Xml.Children(parent, "Pricing").SelectMany(p => Xml.Children(p, "Price")))
            {
                if (description == null || string.Equals(Xml.Text(Xml.Child(price, "PriceDescription")), description, StringComparison.OrdinalIgnoreCase))
                {
                    sum += Xml.Number(Xml.Child(price, "ChargeAmount"));
                }
            }
            return sum;
        }
    }

    /// <summary>
    /// The state folder: one JSON file per repair order.
    /// </summary>
    internal sealed class ClaimStore
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { WriteIndented = true };
        private readonly string _folder;

        internal ClaimStore(string folder)
        {
            _folder = folder;
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// Writes each repair order to its file, merged with the one kept before (see the top of this file).
        /// </summary>
        internal void Keep(IEnumerable<KeptClaim> claims)
        {
            foreach (KeptClaim claim in claims)
            {
                string file = FileFor(claim);
                if (File.Exists(file))
                {
                    KeptClaim before = JsonSerializer.Deserialize<KeptClaim>(File.ReadAllText(file));
                    var numbers = new HashSet<string>(claim.Jobs.Select(j => j.JobNumber));
                    claim.Jobs.InsertRange(0, before.Jobs.Where(j => !numbers.Contains(j.JobNumber)));
                    claim.Jobs.Sort((a, b) => string.CompareOrdinal(a.JobNumber, b.JobNumber));
                }
                File.WriteAllText(file, JsonSerializer.Serialize(claim, Options));
            }
        }

        /// <summary>
        /// The kept repair orders of one dealer, by RO number. Dealers are compared by the part of the BAC before
        /// the first '!' (the program's BACCode setting is "site!suffix"; the RO rows may carry either form).
        /// </summary>
        internal List<KeptClaim> ForDealer(string bac)
        {
            return Directory.GetFiles(_folder, "*.json")
                            .Select(f => JsonSerializer.Deserialize<KeptClaim>(File.ReadAllText(f)))
                            .Where(c => Site(c.DealerBac) == Site(bac))
                            .OrderBy(c => c.RepairOrderNumber, StringComparer.Ordinal)
                            .ThenBy(c => c.OpenDate, StringComparer.Ordinal)
                            .ToList();
        }

        private static string Site(string bac)
        {
            int mark = bac.IndexOf('!');
            return (mark < 0 ? bac : bac.Substring(0, mark)).Trim();
        }

        private string FileFor(KeptClaim claim)
        {
            string name = claim.DealerBac + "_" + claim.RepairOrderNumber + "_" + claim.OpenDate;
            return Path.Combine(_folder, new string(name.Select(c => char.IsLetterOrDigit(c) || c == '-' ? c : '_').ToArray()) + ".json");
        }
    }

    /// <summary>
    /// Element lookups by local name, for documents whose namespaces cannot be relied on.
    /// </summary>
    internal static class Xml
    {
        internal static XElement Child(XElement parent, string localName)
        {
            return parent?.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        internal static IEnumerable<XElement> Children(XElement parent, string localName)
        {
            return parent == null ? Enumerable.Empty<XElement>() : parent.Elements().Where(e => e.Name.LocalName == localName);
        }

        internal static XElement Path(XElement parent, params string[] localNames)
        {
            foreach (string localName in localNames)
            {
                parent = Child(parent, localName);
            }
            return parent;
        }

        /// <summary>
        /// The first descendant with that local name, at any depth.
        /// </summary>
        internal static XElement First(XElement parent, string localName)
        {
            return parent?.Descendants().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        internal static string Text(XElement element)
        {
            return element == null ? string.Empty : element.Value.Trim();
        }

        /// <summary>
        /// The element's number, or 0 when it is missing or not a number.
        /// </summary>
        internal static decimal Number(XElement element)
        {
            decimal value;
            return decimal.TryParse(Text(element), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}

/*
 * Loads a response file and turns each advisory header it contains into a ReconciliationAdvisory.
 * Parsing runs from LoadFile to ReadDisposition here, then ReconciliationAdvisory.ReadDisposition,
 * ReconciliationDisposition.ReadRepairOrder, and the repair order's job and deductible readers.
 * Results collect in one dictionary that is never cleared, so calling LoadFile twice on the same
 * instance appends the second file's advisories to the first.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using GarbeTro.Common;

namespace GarbeTro
{
    class clsReadReconciliation
    {
        /// <summary>
        /// Stays null until a header is read, so ServiceAdvisory returns null rather than an empty
        /// array when none were found.
        /// </summary>
        private Dictionary<int, ReconciliationAdvisory> _serviceAdvisoryList = null;


        internal ReconciliationAdvisory[] ServiceAdvisory
        {
            get 
            {
                if (_serviceAdvisoryList == null) { return null; }

                ReconciliationAdvisory[] list = new ReconciliationAdvisory[_serviceAdvisoryList.Count];
                _serviceAdvisoryList.Values.CopyTo(list, 0);

                return list;
            }
        }

        internal bool LoadFile(string FileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlNodeList node;

                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                doc.XmlResolver = null;
                doc.Load(FileName);

                // GetElementsByTagName matches the qualified name, so only elements written with
                // the literal "star" prefix are found; the same namespace under another prefix
                // would not match.
                node = doc.GetElementsByTagName("star:ServiceProcessingAdvisory");
                if (node.Count > 0)
                {

                    foreach (XmlNode valueNode in node)
                    {
                        foreach (XmlNode item in valueNode)
                        {
                            // Only the direct children named
                            // ServiceProcessingAdvisoryHeaderExtended are read; each one becomes a
                            // separate advisory.
                            switch (item.LocalName)
                            {
                                case "ServiceProcessingAdvisoryHeaderExtended":
                                    ReadDisposition(item);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // If there are no advisories but the data area exists, the method returns true
                    // and ServiceAdvisory stays null. If neither is present, the document is
                    // handed to ModComm.HandleBod and the result is false.
                    node = doc.GetElementsByTagName("star:ShowServiceProcessingAdvisoryDataArea");
                    if (node.Count == 0)
                    {
                        ModComm.HandleBod(doc, true);
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // A missing file or malformed XML also ends here and returns false, but advisories
                // added before the failure remain stored.
                ModComm.HandleException(e, "clsTransSum");
                return false;
            }
            return true;
        }

        internal void ReadDisposition(XmlNode node)
        {
            if (_serviceAdvisoryList == null)
            {   // Adds only once at the first instance
                _serviceAdvisoryList = new Dictionary<int, ReconciliationAdvisory>();
            }

            ReconciliationAdvisory advisory = new ReconciliationAdvisory();

            foreach (XmlNode item in node)
            {
                switch (item.LocalName)
                {
                    case "DocumentDateTime":
                        DateTime generationDate;
                        // On failure this falls back to DateTime.MinValue, not the 1977-12-31
                        // value used for the cycle dates.
                        if (!DateTime.TryParse(item.InnerText, out generationDate)) { generationDate = new DateTime(); }
                        // Text with an offset is parsed to local time, and text without one is
                        // treated as local; in both cases the value is then converted to UTC.
                        advisory.GenerationDate = generationDate.ToUniversalTime();
                        break;
                    case "PaymentCycleEndDate":
                        DateTime rangeEndDate;
                        // The fallback is also converted, so it may not equal the field default;
                        // on a machine at UTC+2, for example, it becomes 1977-12-30 22:00.
                        if (!DateTime.TryParse(item.InnerText, out rangeEndDate)) { rangeEndDate = new DateTime(1977, 12, 31); }
                        advisory.RangeEndDate = rangeEndDate.ToUniversalTime();
                        break;
                    case "PaymentCycleStartDate":
                        DateTime rangeStartDate;
                        if (!DateTime.TryParse(item.InnerText, out rangeStartDate)) { rangeStartDate = new DateTime(1977, 12, 31); }
                        advisory.RangeStartDate = rangeStartDate.ToUniversalTime();
                        break;
                    case "DealerParty":

                        // Only PartyID and LocationID are taken from the dealer party; any other
                        // children are ignored.
                        foreach (XmlNode partyNode in item)
                        {
                            switch (partyNode.LocalName)
                            {
                                case "PartyID":
                                    advisory.Bac = partyNode.InnerText.ToString();
                                    break;
                                case "LocationID":
                                    advisory.LocationId = partyNode.InnerText.ToString();
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case "DispositionPaymentsExtended":
                        advisory.ReadDisposition(item);
                        break;
                    default:
                        break;
                }
            }
            
            // Keyed by the running count, so keys continue from earlier LoadFile calls instead of
            // restarting at 0.
            _serviceAdvisoryList.Add(_serviceAdvisoryList.Count, advisory);

        }

        
    }
}

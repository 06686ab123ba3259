/*
 * Holds one advisory header read from a response document: when it was generated, the payment
 * cycle it covers, the dealer identifiers, and the dispositions found under it. The reader sets
 * the scalar properties directly and calls ReadDisposition once for each disposition element. Each
 * call builds a new ReconciliationDisposition and stores it under the next integer key, so the
 * first disposition gets 0, the second 1, and so on.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using GarbeTro.Common;

namespace GarbeTro
{
    class ReconciliationAdvisory
    {
        /// <summary>
        /// Left as DateTime.MinValue when the header has no DocumentDateTime element.
        /// </summary>
        private DateTime _generationDate = new DateTime();
        /// <summary>
        /// The fallback date is built from its parts, so its meaning does not depend on the
        /// machine's regional settings.
        /// </summary>
        private DateTime _rangeStartDate = new DateTime(1977, 12, 31);
        private DateTime _rangeEndDate = new DateTime(1977, 12, 31);
        private string _bac = string.Empty;
        private string _locationId = string.Empty;
        private Dictionary<int, ReconciliationDisposition> _dispositionList = null;

        internal DateTime GenerationDate
        {
            get { return _generationDate; }
            set { _generationDate = value; }
        }

        internal DateTime RangeStartDate
        {
            get { return _rangeStartDate; }
            set { _rangeStartDate = value; }
        }

        internal DateTime RangeEndDate
        {
            get { return _rangeEndDate; }
            set { _rangeEndDate = value; }
        }

        internal string Bac
        {
            get { return _bac; }
            set { _bac = value; }
        }

        internal string LocationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }

        /// <summary>
        /// Returns null until the first ReadDisposition call, then a new array on every read; the
        /// array is fresh but the disposition objects in it are the stored ones.
        /// </summary>
        internal ReconciliationDisposition[] Dispositions
        {
            get 
            {
                if (_dispositionList == null) { return null; }

                ReconciliationDisposition[] list = new ReconciliationDisposition[_dispositionList.Count];
                _dispositionList.Values.CopyTo(list, 0);

                return list;
            }
        }

        internal void ReadDisposition(XmlNode node)
        {
            if (_dispositionList == null)
            {   // Adds only once at the first instance
                _dispositionList = new Dictionary<int, ReconciliationDisposition>();
            }

            ReconciliationDisposition disposition = new ReconciliationDisposition();

            foreach (XmlNode item in node)
            {
                switch (item.LocalName)
                {
                    case "ProcessDate":
                        DateTime dateClaimPaid;
                        // Unparseable text falls back to the same 1977-12-31 value the disposition
                        // starts with. TryParse uses the current culture, and unlike the header
                        // dates this value is not converted to UTC.
                        if (!DateTime.TryParse(item.InnerText, out dateClaimPaid)) { dateClaimPaid = new DateTime(1977, 12, 31); }
                        disposition.DateClaimPaid = dateClaimPaid;
                        break;
                    case "ESPRegistrationAmount":
                        decimal espRegistrationAmt;
                        // With the invariant culture and NumberStyles.Number, "1,234.50" parses to
                        // 1234.50; blank or malformed text gives 0, so a bad value looks the same
                        // as a real zero.
                        if (!decimal.TryParse(item.InnerText, NumberStyles.Number, CultureInfo.InvariantCulture, out espRegistrationAmt)) { espRegistrationAmt = 0; }
                        disposition.EspRegistrationAmt = espRegistrationAmt;
                        break;
                    case "RepairOrderReconciliation":
                        disposition.ReadRepairOrder(item);
                        break;
                }
            }

            // The key is the count before adding, so keys stay 0..n-1 and never collide while
            // nothing is removed.
            _dispositionList.Add(_dispositionList.Count, disposition);
        }

        
    }
}

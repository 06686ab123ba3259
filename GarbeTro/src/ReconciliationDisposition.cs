/*
 * Holds one disposition payment: the date the claim was paid, an ESP registration amount, and the
 * repair orders it covers. ReconciliationAdvisory.ReadDisposition fills the scalar values and
 * calls ReadRepairOrder once per RepairOrderReconciliation element. Each call appends one
 * ReconciliationRepairOrder and hands job and warranty-claim children on to that order's own
 * readers.
 */
using System.Xml;
using System;
using System.Collections.Generic;
using GarbeTro.Common;

namespace GarbeTro
{
    class ReconciliationDisposition
    {
        private Dictionary<int, ReconciliationRepairOrder> _repairOrderList;
        /// <summary>
        /// The 1977-12-31 value stands for a date that was missing or could not be parsed.
        /// </summary>
        private DateTime _dateClaimPaid = new DateTime(1977, 12, 31);

        public ReconciliationDisposition()
        {
            EspRegistrationAmt = 0;
  
        }

        internal DateTime DateClaimPaid
        {
            get { return _dateClaimPaid; }
            set { _dateClaimPaid = value; }
        }

        internal decimal EspRegistrationAmt { get; set; }

        /// <summary>
        /// Null until ReadRepairOrder has run at least once; afterwards each read builds a new
        /// array over the stored orders.
        /// </summary>
        internal ReconciliationRepairOrder[] RepairOrder
        {
            get 
                {
                    if (_repairOrderList == null) { return null; }

                    ReconciliationRepairOrder[] list = new ReconciliationRepairOrder[_repairOrderList.Count];
                    _repairOrderList.Values.CopyTo(list, 0);

                    return list;
                }
        }

        internal void ReadRepairOrder(XmlNode Node)
        {
            if (_repairOrderList == null)
            {   // Adds only once at the first instance
                _repairOrderList = new Dictionary<int, ReconciliationRepairOrder>();
            }

            ReconciliationRepairOrder repairOrder = new ReconciliationRepairOrder();

            // Unrecognised children are ignored. If DocumentID or VIN is absent, the order keeps
            // its empty-string defaults.
            foreach (XmlNode item in Node)
            {
                switch (item.LocalName)
                {
                    case "DocumentID":
                        repairOrder.RONum = item.InnerText;
                        break;
                    case "JobReconciliationExtended":
                        repairOrder.ReadJobReconciliation(item);
                        break;
                    case "WarrantyClaimReconciliation":
                        repairOrder.ReadWarrantyClaims(item);
                        break;
                    case "VIN":
                        repairOrder.Vin = item.InnerText;
                        break;
                    default:
                        break;
                }
            }

            // Keyed by the running count, giving 0, 1, 2… in the order the elements were read.
            _repairOrderList.Add(_repairOrderList.Count, repairOrder);
        }



        
    }
}

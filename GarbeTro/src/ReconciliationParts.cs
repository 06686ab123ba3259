/*
 * Plain holder for one parts line: a part number, a return destination code, a quantity, and an
 * amount, with text defaulting to empty and numbers to zero.
 */
using GarbeTro.Common;

namespace GarbeTro
{
    class ReconciliationParts
    {
        private string _PartNum = string.Empty;
        private string _ReturnDestinationCode = string.Empty;
        /// <summary>
        /// Stored as decimal, so fractional quantities such as 1.5 can be held.
        /// </summary>
        private decimal _Qty = 0;
        private decimal _PartAmt = 0;

        internal string PartNum
        {
            get { return _PartNum; }
            set { _PartNum = value; }
        }

        internal string ReturnDestinationCode
        {
            get { return _ReturnDestinationCode; }
            set { _ReturnDestinationCode = value; }
        }

        internal decimal Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }

        internal decimal PartAmt
        {
            get { return _PartAmt; }
            set { _PartAmt = value; }
        }

    }
}

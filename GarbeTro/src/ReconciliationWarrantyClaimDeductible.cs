/*
 * Plain holder for one warranty-claim deductible: its type text and its amount, defaulting to
 * empty and zero.
 */
using GarbeTro.Common;

namespace GarbeTro
{
    class ReconciliationWarrantyClaimDeductible
    {
        private string _DeductibleType = string.Empty;
        private decimal _DeductibleAmt = 0;

        internal string DeductibleType
        {
            get { return _DeductibleType; }
            set { _DeductibleType = value; }
        }

        internal decimal DeductibleAmt
        {
            get { return _DeductibleAmt; }
            set { _DeductibleAmt = value; }
        }

    }
}

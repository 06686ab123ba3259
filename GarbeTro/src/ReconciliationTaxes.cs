/*
 * Plain holder for one tax line: a description, an amount, and a rate, with the text defaulting to
 * empty and the numbers to zero.
 */
using GarbeTro.Common;

namespace GarbeTro
{
    class ReconciliationTaxes
    {
        private string _TaxDesc = string.Empty;
        private decimal _TaxAmount = 0;
        private decimal _TaxRate = 0;

        internal string TaxDesc
        {
            get { return _TaxDesc; }
            set { _TaxDesc = value; }
        }

        internal decimal TaxAmount
        {
            get { return _TaxAmount; }
            set { _TaxAmount = value; }
        }

        internal decimal TaxRate
        {
            get { return _TaxRate; }
            set { _TaxRate = value; }
        }

        
    }
}

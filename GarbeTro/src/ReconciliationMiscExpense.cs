/*
 * Plain holder for one miscellaneous expense: a code and an amount, defaulting to empty and zero.
 */
using GarbeTro.Common;

namespace GarbeTro
{
    class ReconciliationMiscExpense
    {
        private string _ExpenseCode = string.Empty;
        private decimal _ExpenseAmt = 0;

        internal string ExpenseCode
        {
            get { return _ExpenseCode; }
            set { _ExpenseCode = value; }
        }

        internal decimal ExpenseAmt
        {
            get { return _ExpenseAmt; }
            set { _ExpenseAmt = value; }
        }

    }
}

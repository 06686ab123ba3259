/*
 * Plain holder for one labour line: an operation code, hours, and an amount, with the text
 * defaulting to empty and the numbers to zero.
 */
using GarbeTro.Common;

namespace GarbeTro
{
    class ReconciliationLabor
    {
        private string _LaborOp = string.Empty;
        private decimal _LaborHours = 0;
        private decimal _LaborAmt = 0;

        internal string LaborOp
        {
            get { return _LaborOp; }
            set { _LaborOp = value; }
        }

        internal decimal LaborHours
        {
            get { return _LaborHours; }
            set { _LaborHours = value; }
        }

        internal decimal LaborAmt
        {
            get { return _LaborAmt; }
            set { _LaborAmt = value; }
        }

    }
}

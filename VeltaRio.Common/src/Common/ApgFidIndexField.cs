/*
 * Holds one key part of an index: the record field name found at the same offset (empty if none),
 * its offset and length, and the descending, numeric and case-sensitive flags.
 */
namespace VeltaRio.Common
{
    public class ApgFidIndexField
    {

        #region  Instance Variables 

        public string NAME;
        public int LENGTH;
        public int OFFSET;
        public bool DESCENDING;
        public bool CASESENSITIVE;
        public bool NUMERIC;

        #endregion

        public ApgFidIndexField()
        {

            this.NAME = "";
            this.LENGTH = 0;
            this.OFFSET = 0;
            this.DESCENDING = false;
            this.CASESENSITIVE = false;
            this.NUMERIC = false;
        }
    }

}

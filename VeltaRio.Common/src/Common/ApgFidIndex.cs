/*
 * Holds one index read by ApgFidFile: its name, its length byte and its key parts as
 * ApgFidIndexField objects keyed by field name.
 */
using Microsoft.VisualBasic;

namespace VeltaRio.Common
{
    public class ApgFidIndex
    {

        #region  Instance Variables 

        public string NAME;
        public int LENGTH;
        public Collection INDEXFIELDS;

        #endregion

        public ApgFidIndex()
        {

            NAME = "";
            LENGTH = 0;
            this.INDEXFIELDS = new Microsoft.VisualBasic.Collection();
        }
    }

}

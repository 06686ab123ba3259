/*
 * Holds one field read from a file's field table by ApgFidFile: its name, type and justification
 * codes, byte offset, size, repeat count and description.
 */
using System.Runtime.CompilerServices;

namespace VeltaRio.Common
{
    public class ApgFidField
    {
        public string NAME;
        public string TYPE;
        public string JUST;
        public long OFFSET;
        public int SIZE;
        public long REPS;
        public string ALIGNEDWITH;
        public string DESCRIPTION;
        public ApgFidField()
        {
            NAME = "";
            TYPE = "";
            JUST = "";
            OFFSET = 0L;
            SIZE = 0;
            REPS = 0L;
            ALIGNEDWITH = "";
            DESCRIPTION = "";
        }
    }

}

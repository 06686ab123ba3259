namespace VeltaRio.Common
{
    /// <summary>
    /// Open modes passed to ApgFile.Open/Openmake. Integer constants, not an enum, because callers
    /// add them together (aAPGLOCKNONE + aAPGLOCKREAD). The values are the ones the avb32
    /// stand-in (stubs/avb32/avb32.c) accepts; it takes every mode and ignores the locks.
    /// </summary>
    public static class AVBFILEMODES
    {
        public const int AVBRANDOM = 0;
        public const int AVBOPEN_INPUT_OUTPUT = 1;
        public const int AVBOPEN_EXTEND = 2;
        public const int aAPGLOCKNONE = 16;
        public const int aAPGLOCKREAD = 32;
    }
}

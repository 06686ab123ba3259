namespace VeltaRio.Common
{
    /// <summary>
    /// Open flags passed to ApgFile.Open/Openmake; the values must match stubs/avb32/avb32.c.
    /// </summary>
    public static class AVBFILEFLAGS
    {
        /// <summary>
        /// Opens the data file read-only; Write and Delete then fail with 20-20.
        /// </summary>
        public const int AVBREADONLY = 1;
        /// <summary>
        /// Private (unshared) file; accepted and otherwise ignored.
        /// </summary>
        public const int aAPG_PVT = 2;
    }
}

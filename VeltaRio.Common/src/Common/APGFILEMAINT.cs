namespace VeltaRio.Common
{
    /// <summary>
    /// Operations of ApgFile.Filemate (afh32 filemaint); the values must match
    /// stubs/avb32/avb32.c.
    /// </summary>
    public static class APGFILEMAINT
    {
        /// <summary>
        /// Rebuilds the data file to the record length of its layout and drops deleted records;
        /// the remedy for error 20-27.
        /// </summary>
        public const int FILE_REBUILD = 1;
    }
}

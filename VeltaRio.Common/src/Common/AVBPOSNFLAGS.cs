namespace VeltaRio.Common
{
    /// <summary>
    /// Flags of ApgFile.Posn; the values must match stubs/avb32/avb32.c. Without a flag Posn looks
    /// for a record whose whole key equals the given key.
    /// </summary>
    public static class AVBPOSNFLAGS
    {
        /// <summary>
        /// Positions on the first record whose key is at or after the given key ("" = the start of
        /// the index); the reads that follow are not limited to that key.
        /// </summary>
        public const int aAPG_FIRST = 1;
        /// <summary>
        /// The given key is a prefix: positions on the first record whose key starts with it.
        /// </summary>
        public const int aAPG_PARTIAL = 2;
    }
}

namespace VeltaRio.Common
{
    /// <summary>
    /// Flags of ApgFile.Read and of the native write call; the values must match
    /// stubs/avb32/avb32.c. A read takes the record at the position and then moves past it.
    /// Without aAPG_FIND_NEXT it fails with 20-10 when that record does not match the key given
    /// to Posn (exactly, or as a prefix with aAPG_PARTIAL).
    /// </summary>
    public static class AVBREADWRITEFLAGS
    {
        /// <summary>
        /// Reads the record at the position without moving past it.
        /// </summary>
        public const int NOADVANCE = 1;
        /// <summary>
        /// Reads the next record in key order, whether it matches the Posn key or not.
        /// </summary>
        public const int aAPG_FIND_NEXT = 2;
        /// <summary>
        /// Reads the record found by Posn on any index (a prime or secondary key).
        /// </summary>
        public const int aAPG_PRIME_INDEX = 4;
        /// <summary>
        /// Write flag: deletes the current record (used by ApgFile.Delete).
        /// </summary>
        public const int aAPG_DELETE = 8;
    }
}

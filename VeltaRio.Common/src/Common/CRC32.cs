/*
 * Computes the standard CRC-32 (reflected polynomial 0xEDB88320, register preset to all ones and
 * inverted at the end) over a stream's remaining bytes. The constructor builds a 256-entry lookup
 * table once, and GetCrc32 reads the stream in 1024-byte chunks, folding each byte through that
 * table.
 */
namespace VeltaRio.Common
{
    public class CRC32
    {
        public int GetCrc32(ref System.IO.Stream stream)
        {
            byte[] buf = new byte[BUFFER_SIZE + 1];
            int size;
            int crc32 = unchecked((int)0xFFFFFFFF);

            // Reading starts at the stream's current position and leaves it at the end; an empty
            // remainder returns ~0xFFFFFFFF, which is 0.
            size = stream.Read(buf, 0, BUFFER_SIZE);

            while (size > 0)
            {
               int i;
               for (i = 0; i < size; i++)
               {
                  int index = (crc32 & 0xFF) ^ buf[i];
                  // The mask clears bits copied in by the signed shift, so the int behaves like an
                  // unsigned 32-bit shift.
                  crc32 = (crc32 >> 8) & 0xFFFFFF;
                  crc32 = crc32 ^ crc32Table[index];
               }
               size = stream.Read(buf, 0, BUFFER_SIZE);
            }
                
            return ~crc32;
        }

        private int[] crc32Table;
        private const int BUFFER_SIZE = 1024;

        public CRC32()
        {
            int polynomial = unchecked((int)0xEDB88320);
            crc32Table = new int[256 + 1];
            int i = 0;
            do 
            {
                int temp = i;
                int j = 8;
                do 
                {
                    if ((temp & 1) != 0)
                    {
                        // The same mask as in GetCrc32 keeps the top bit zero after the shift.
                        temp = (int)((temp >> 1) & 0x7FFFFFFFL);
                        temp ^= polynomial;
                    } 
                    else
                    {
                        temp = (int)((temp >> 1) & 0x7FFFFFFFL);
                    }
                    j -= 1;
                } while (j >= 1);
                // Each entry is the remainder for byte value i after eight bit steps.
                crc32Table[i] = temp;
                i += 1;
            } while (i <= 255);
        }
  
    }

}

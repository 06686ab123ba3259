/*
 * Reads a binary description of fixed-length records into a list of fields and a list of indexes.
 * Load calls Parse, which checks a 20-byte header, reads one entry per field and one 84-byte
 * record per index, and fills FIELDS and INDEXES, both keyed by name. Each index field is tied to
 * a record field by matching byte offset, and RECORDLENGTH is worked out from the last field read.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VeltaRio.Common
{
    public class ApgFidFile
    {

        #region  Private Member Variables 

        private Collection mFields;
        private Collection mIndexes;
        private string mFilename;
        private int mRecordLength;

        #endregion
        #region  Constants 

        /// <summary>
        /// Bit flags in the fourth byte of each index field entry; for example, a flag byte of 5
        /// sets DESCENDING and CASESENSITIVE.
        /// </summary>
        private const int INDEX_DESCENDING = 1;
        private const int INDEX_NUMERIC = 2;
        private const int INDEX_CASESENSITIVE = 4;
        private const int INDEX_NUMERICFIELD = 8;

        #endregion

        public string FILENAME
        {
            get
            {
                return mFilename;
            }
        }

        public int RECORDLENGTH
        {
            get
            {
                return mRecordLength;
            }
        }

        public Collection FIELDS
        {
            get
            {
                return mFields;
            }
        }

        public Collection INDEXES
        {
            get
            {
                return mIndexes;
            }
        }

        public ApgFidFile()
        {

            mFilename = "";
            this.mFields = new Microsoft.VisualBasic.Collection();
            this.mIndexes = new Microsoft.VisualBasic.Collection();
            Clear();
        }

        public ApgFidFile(string Filename)
        {

            mFilename = "";
            this.mFields = new Microsoft.VisualBasic.Collection();
            this.mIndexes = new Microsoft.VisualBasic.Collection();
            Load(Filename);

        }

        public void Clear()
        {

            this.mFilename = "";
            this.mFields = new Microsoft.VisualBasic.Collection();
            this.mIndexes = new Microsoft.VisualBasic.Collection();

        }

        public void Load(string Filename)
        {

            Parse(Filename);
        }

        /// <summary>
        /// The header is laid out as the ASCII text BRI, one skipped byte, a version byte that must
        /// be 96, a type byte that must be 2, a two-byte little-endian record length, a two-byte
        /// little-endian field count, a one-byte index count and nine skipped bytes.
        /// </summary>
        private void Parse(string Filename)
        {
            var brFid = new BinaryReader(new FileStream(Filename, FileMode.Open, FileAccess.Read));

            int offset, recordLength;

            int indexCount, fieldCount;

            // mFilename is set right after Clear, so a parse that throws later leaves the name set
            // and the collections empty or partly filled.
            Clear();

            mFilename = Filename;

            string buffer;
            buffer = Encoding.ASCII.GetString(brFid.ReadBytes(3));
            if (string.Compare("BRI", buffer) != 0)
                throw new Exception("Invalid file type");

            brFid.BaseStream.Seek(1L, System.IO.SeekOrigin.Current);
            byte g = brFid.ReadByte();
            if (g != 96)
                throw new Exception("Invalid file version");

            g = brFid.ReadByte();
            if (g != 2)
                throw new Exception("Invalid file type");

            byte[] b = brFid.ReadBytes(2);
            // Two bytes little-endian: high byte then low byte, each padded to two hex digits, e.g.
            // 0x34,0x12 gives "12"+"34" = 0x1234 = 4660.
            buffer = Conversion.Hex(b[1]).PadLeft(2, '0');
            buffer += Conversion.Hex(b[0]).PadLeft(2, '0');
            recordLength = System.Convert.ToInt32(buffer, 16);

            b = brFid.ReadBytes(2);
            buffer = Conversion.Hex(b[1]).PadLeft(2, '0');
            buffer += Conversion.Hex(b[0]).PadLeft(2, '0');
            fieldCount = System.Convert.ToInt32(buffer, 16);

            g = brFid.ReadByte();
            buffer = Conversion.Hex(g).PadLeft(2, '0');
            indexCount = System.Convert.ToInt32(buffer, 16);

            brFid.BaseStream.Seek(9L, System.IO.SeekOrigin.Current);

            int i;
            var loopTo = fieldCount;
            // Each field entry holds a 10-byte name, one byte each for type and justification,
            // then two-byte little-endian offset, size and repeat count, two skipped bytes, and a
            // description that ends at a newline byte (10).
            for (i = 1; i <= loopTo; i++)
            {
                var fld = new VeltaRio.Common.ApgFidField();
                fld.NAME = GetByteString(brFid.ReadBytes(10));
                fld.TYPE = GetByteString(brFid.ReadBytes(1));
                fld.JUST = GetByteString(brFid.ReadBytes(1));
                b = brFid.ReadBytes(2);
                // Only the low byte needs padding, since a missing leading zero on the high byte
                // does not change the value: 0x05,0x01 gives "1"+"05" = 0x105 = 261.
                buffer = Conversion.Hex(b[0]).PadLeft(2, '0');
                buffer = Conversion.Hex(b[1]) + buffer;
                fld.OFFSET = System.Convert.ToInt32(buffer, 16);
                b = brFid.ReadBytes(2);
                buffer = Conversion.Hex(b[0]).PadLeft(2, '0');
                buffer = Conversion.Hex(b[1]) + buffer;
                fld.SIZE = System.Convert.ToInt32(buffer, 16);
                b = brFid.ReadBytes(2);
                buffer = Conversion.Hex(b[0]).PadLeft(2, '0');
                buffer = Conversion.Hex(b[1]) + buffer;
                fld.REPS = System.Convert.ToInt32(buffer, 16);

                brFid.BaseStream.Seek(2L, System.IO.SeekOrigin.Current);

                // GetByteString stops at a zero byte, so a zero adds nothing to the description.
                // The stream must reach a newline before it ends, because at the end ReadBytes
                // returns an empty array and b[0] is out of range.
                while (true)
                {
                    b = brFid.ReadBytes(1);
                    if (b[0] == 10)
                        break;
                    fld.DESCRIPTION += GetByteString(b);
                }

                // Fields are keyed by name, so a repeated name makes Add throw ArgumentException.
                this.mFields.Add(fld, fld.NAME);
                // This value is overwritten for each field, so the one kept comes from the last
                // field: offset 40, size 5 and 3 repeats give 40 + 15 + 1 = 56.
                this.mRecordLength = checked((int)(fld.OFFSET + fld.SIZE * fld.REPS + 1L));
            }

            ApgFidField t;
            var loopTo1 = indexCount;
            for (i = 1; i <= loopTo1; i++)
            {
                int j;
                // Each index record is a 10-byte name, a length byte and a field-count byte, then
                // four bytes per field starting at position 12, which leaves room for 18 fields.
                b = brFid.ReadBytes(84);
                var idx = new ApgFidIndex();
                byte[] b2 = new byte[10];
                j = 0;
                do
                {
                    b2[j] = b[j];
                    j += 1;
                }
                while (j <= 9);
                idx.NAME = GetByteString(b2);

                // An index with no name is named from its 1-based position, for example IDX2, so
                // it can still serve as a key.
                if (idx.NAME.Length == 0)
                    idx.NAME = "IDX" + Conversions.ToString(i);

                idx.LENGTH = b[10];

                fieldCount = b[11];

                var loopTo2 = fieldCount;
                for (j = 1; j <= loopTo2; j++)
                {
                    var ifld = new VeltaRio.Common.ApgFidIndexField();
                    // Field j starts at 12 + (j-1)*4, so the third field starts at byte 20.
                    offset = System.Convert.ToByte(12 + (j - 1) * 4);

                    buffer = Conversion.Hex(b[offset + 1]).PadLeft(2, '0');
                    buffer += Conversion.Hex(b[offset]).PadLeft(2, '0');
                    ifld.OFFSET = System.Convert.ToInt32(buffer, 16);
                    ifld.LENGTH = b[offset + 2];
                    ifld.DESCENDING = (b[offset + 3] & INDEX_DESCENDING) != 0;
                    ifld.NUMERIC = (b[offset + 3] & INDEX_NUMERIC) != 0;
                    ifld.CASESENSITIVE = (b[offset + 3] & INDEX_CASESENSITIVE) != 0;
                    ifld.NAME = "";

                    // The first record field with the same offset supplies the name; if none
                    // matches, the name stays empty.
                    var listEnumerator = mFields.GetEnumerator();
                    while (listEnumerator.MoveNext())
                    {
                        t = (ApgFidField)listEnumerator.Current;
                        if (t.OFFSET == ifld.OFFSET)
                        {
                            ifld.NAME = t.NAME;
                            break;
                        }
                    }
                    idx.INDEXFIELDS.Add(ifld, ifld.NAME);
                }

                this.mIndexes.Add(idx, idx.NAME);
            }

            brFid.Close();
        }

        /// <summary>
        /// Turns a fixed-width, zero-padded byte field into text by cutting at the first zero byte,
        /// or keeps all bytes when there is none; for example, CUST followed by six zeros gives
        /// "CUST".
        /// </summary>
        private string GetByteString(byte[] bytArray)
        {
            var endChar = (byte)0;
            int pos;
            pos = Array.IndexOf(bytArray, endChar);
            if (pos == -1)
                pos = bytArray.Length;
            return Encoding.ASCII.GetString(bytArray, 0, pos);
        }

    }

}

// Stands in for MS SQL Server (TDS endpoint) and forwards every statement to PostgreSQL through Npgsql.
// This file holds the TDS 7.4 wire format: packets, the tokens the server sends, and the typed values a
// client sends in RPC parameters.
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// TDS packet types used by SqlClient.
    /// </summary>
    internal static class PacketType
    {
        internal const byte SqlBatch = 1;
        internal const byte Rpc = 3;
        internal const byte Reply = 4;
        internal const byte Attention = 6;
        internal const byte TransactionManager = 14;
        internal const byte Login7 = 16;
        internal const byte PreLogin = 18;
    }

    /// <summary>
    /// Status bits of DONE, DONEPROC and DONEINPROC tokens.
    /// </summary>
    internal static class DoneStatus
    {
        internal const ushort Final = 0x00;
        internal const ushort More = 0x01;
        internal const ushort Error = 0x02;
        internal const ushort Count = 0x10;
        internal const ushort Attention = 0x20;
    }

    /// <summary>
    /// An error that goes back to the client as an ERROR token (SqlException on its side).
    /// </summary>
    internal sealed class TdsError : Exception
    {
        internal int Number { get; }

        internal TdsError(int number, string message) : base(message)
        {
            Number = number;
        }
    }

    /// <summary>
    /// Reads whole messages from a client and sends replies cut into packets.
    /// </summary>
    internal sealed class TdsConnection
    {
        private readonly NetworkStream _stream;
        private readonly ushort _spid;

        /// <summary>
        /// Size of the packets the server sends; the client asks for one in LOGIN7.
        /// </summary>
        internal int PacketSize { get; set; } = 4096;

        internal TdsConnection(NetworkStream stream, ushort spid)
        {
            _stream = stream;
            _spid = spid;
        }

        /// <summary>
        /// Reads packets up to the end-of-message bit. Returns null when the client has gone. Status
        /// is the status byte of the first packet (it carries the reset-connection bits).
        /// </summary>
        internal byte[] ReadMessage(out byte type, out byte status)
        {
            var message = new MemoryStream();
            type = 0;
            status = 0;
            bool first = true;
            while (true)
            {
                byte[] header = ReadExact(8);
                if (header == null)
                {
                    return null;
                }
                if (first)
                {
                    type = header[0];
                    status = header[1];
                    first = false;
                }
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExact(length - 8);
                if (body == null)
                {
                    return null;
                }
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                {
                    return message.ToArray();
                }
            }
        }

        /// <summary>
        /// Sends a reply message, split into packets of PacketSize.
        /// </summary>
        internal void Send(byte[] payload)
        {
            int chunk = PacketSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(chunk, payload.Length - offset);
                bool last = offset + length >= payload.Length;
                var packet = new byte[length + 8];
                packet[0] = PacketType.Reply;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[4] = (byte)(_spid >> 8);
                packet[5] = (byte)_spid;
                packet[6] = packetId++;
                Buffer.BlockCopy(payload, offset, packet, 8, length);
                _stream.Write(packet, 0, packet.Length);
                offset += length;
            }
            while (offset < payload.Length);
            _stream.Flush();
        }

        private byte[] ReadExact(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }
    }

    /// <summary>
    /// Kinds of result columns, each sent as a real TDS type.
    /// </summary>
    internal enum ColumnKind
    {
        Int,
        SmallInt,
        BigInt,
        Decimal,
        DateTime,
        Bit,
        Float,
        Real,
        NVarChar
    }

    /// <summary>
    /// One column of a result set as described in COLMETADATA.
    /// </summary>
    internal sealed class ResultColumn
    {
        internal string Name;
        internal ColumnKind Kind;
        internal byte Precision;
        internal byte Scale;
        /// <summary>
        /// NVARCHAR(MAX), sent as partially length-prefixed data; used when a value is longer than
        /// NVARCHAR(4000) allows.
        /// </summary>
        internal bool Max;
    }

    /// <summary>
    /// Builds the token stream of one reply.
    /// </summary>
    internal sealed class TokenWriter
    {
        /// <summary>
        /// SQL_Latin1_General_CP1_CI_AS, the default collation of a SQL Server install.
        /// </summary>
        internal static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly MemoryStream _buffer = new MemoryStream();
        private readonly BinaryWriter _w;
        private readonly List<long> _doneOffsets = new List<long>();

        internal TokenWriter()
        {
            _w = new BinaryWriter(_buffer, Encoding.Unicode);
        }

        internal int DoneCount => _doneOffsets.Count;

        /// <summary>
        /// Returns the reply. In a batch every DONE but the last gets the MORE bit.
        /// </summary>
        internal byte[] ToArray()
        {
            byte[] bytes = _buffer.ToArray();
            for (int i = 0; i < _doneOffsets.Count - 1; i++)
            {
                bytes[_doneOffsets[i] + 1] |= (byte)DoneStatus.More;
            }
            return bytes;
        }

        #region Login and environment

        internal void LoginAck()
        {
            // The product name and the version written below are fixed here, whereas SQL Server
            // reports the product and build it actually runs in LOGINACK.
            const string program = "Microsoft SQL Server";
            _w.Write((byte)0xAD);
            _w.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
            _w.Write((byte)0x01);
            // TDS 7.4, written high byte first.
            _w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(program);
            // Server version 15.0.2000.
            _w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        }

        internal void EnvChange(byte type, string newValue, string oldValue)
        {
            _w.Write((byte)0xE3);
            _w.Write((ushort)(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2));
            _w.Write(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        internal void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            _w.Write((byte)0xE3);
            _w.Write((ushort)(1 + 1 + newValue.Length + 1 + oldValue.Length));
            _w.Write(type);
            _w.Write((byte)newValue.Length);
            _w.Write(newValue);
            _w.Write((byte)oldValue.Length);
            _w.Write(oldValue);
        }

        #endregion

        #region Completion and errors

        internal void Done(ushort status, ushort command, long count)
        {
            DoneToken(0xFD, status, command, count);
        }

        internal void DoneInProc(ushort status, ushort command, long count)
        {
            DoneToken(0xFF, (ushort)(status | DoneStatus.More), command, count);
        }

        internal void DoneProc(ushort status)
        {
            DoneToken(0xFE, status, 0, 0);
        }

        internal void ReturnStatus(int value)
        {
            _w.Write((byte)0x79);
            _w.Write(value);
        }

        internal void Error(int number, string message)
        {
            const string server = "127.0.0.1";
            if (message.Length > 4000)
            {
                message = message.Substring(0, 4000);
            }
            _w.Write((byte)0xAA);
            _w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            _w.Write(number);
            _w.Write((byte)1);
            _w.Write((byte)16);
            _w.Write((ushort)message.Length);
            _w.Write(Encoding.Unicode.GetBytes(message));
            BVarChar(server);
            BVarChar(string.Empty);
            _w.Write(1);
        }

        private void DoneToken(byte token, ushort status, ushort command, long count)
        {
            if (token == 0xFD)
            {
                _doneOffsets.Add(_buffer.Position);
            }
            _w.Write(token);
            _w.Write(status);
            _w.Write(command);
            _w.Write(count);
        }

        #endregion

        #region Result sets

        internal void ColumnMetadata(IReadOnlyList<ResultColumn> columns)
        {
            _w.Write((byte)0x81);
            _w.Write((ushort)columns.Count);
            foreach (ResultColumn column in columns)
            {
                // Every column is described with user type 0 and only the nullable flag set,
                // unlike SQL Server, which sets each column's flags from its definition, such as
                // non-nullable, identity or computed.
                _w.Write(0);                // user type
                _w.Write((ushort)0x0001);   // nullable
                switch (column.Kind)
                {
                    case ColumnKind.Int: _w.Write((byte)0x26); _w.Write((byte)4); break;
                    case ColumnKind.SmallInt: _w.Write((byte)0x26); _w.Write((byte)2); break;
                    case ColumnKind.BigInt: _w.Write((byte)0x26); _w.Write((byte)8); break;
                    // Decimal columns always declare a 17-byte length here, whereas SQL Server
                    // sizes it from the precision (5, 9, 13 or 17 bytes).
                    case ColumnKind.Decimal: _w.Write((byte)0x6A); _w.Write((byte)17); _w.Write(column.Precision); _w.Write(column.Scale); break;
                    case ColumnKind.DateTime: _w.Write((byte)0x6F); _w.Write((byte)8); break;
                    case ColumnKind.Bit: _w.Write((byte)0x68); _w.Write((byte)1); break;
                    case ColumnKind.Float: _w.Write((byte)0x6D); _w.Write((byte)8); break;
                    case ColumnKind.Real: _w.Write((byte)0x6D); _w.Write((byte)4); break;
                    default:
                        // Text columns always declare 8000 bytes (or MAX) and the fixed collation,
                        // whatever length and collation the source column has, unlike SQL Server,
                        // which sends the column's declared length and collation.
                        _w.Write((byte)0xE7);
                        _w.Write((ushort)(column.Max ? 0xFFFF : 8000));
                        _w.Write(Collation);
                        break;
                }
                BVarChar(column.Name);
            }
        }

        internal void Row(IReadOnlyList<ResultColumn> columns, object[] values)
        {
            _w.Write((byte)0xD1);
            for (int i = 0; i < columns.Count; i++)
            {
                Value(columns[i], values[i]);
            }
        }

        private void Value(ResultColumn column, object value)
        {
            bool isNull = value == null || value is DBNull;
            switch (column.Kind)
            {
                case ColumnKind.Int:
                case ColumnKind.SmallInt:
                case ColumnKind.BigInt:
                case ColumnKind.Bit:
                case ColumnKind.Float:
                case ColumnKind.Real:
                case ColumnKind.DateTime:
                case ColumnKind.Decimal:
                    if (isNull)
                    {
                        _w.Write((byte)0);
                        return;
                    }
                    break;
            }
            switch (column.Kind)
            {
                case ColumnKind.Int: _w.Write((byte)4); _w.Write((int)value); break;
                case ColumnKind.SmallInt: _w.Write((byte)2); _w.Write((short)value); break;
                case ColumnKind.BigInt: _w.Write((byte)8); _w.Write((long)value); break;
                case ColumnKind.Bit: _w.Write((byte)1); _w.Write((byte)((bool)value ? 1 : 0)); break;
                case ColumnKind.Float: _w.Write((byte)8); _w.Write((double)value); break;
                case ColumnKind.Real: _w.Write((byte)4); _w.Write((float)value); break;
                case ColumnKind.DateTime: DateTimeValue((DateTime)value); break;
                case ColumnKind.Decimal: DecimalValue((decimal)value, column.Scale); break;
                default: StringValue(isNull ? null : (string)value, column.Max); break;
            }
        }

        /// <summary>
        /// DATETIME: days since 1900-01-01 and three-hundredths of a second since midnight.
        /// </summary>
        private void DateTimeValue(DateTime value)
        {
            var epoch = new DateTime(1900, 1, 1);
            int days = (int)Math.Floor((value.Date - epoch).TotalDays);
            long ticks = (long)Math.Round(value.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
            if (ticks >= 300L * 86400)
            {
                days++;
                ticks = 0;
            }
            _w.Write((byte)8);
            _w.Write(days);
            _w.Write((uint)ticks);
        }

        /// <summary>
        /// DECIMAL(38 or the column's precision, scale): a sign byte and the scaled integer, 16 bytes
        /// little-endian.
        /// </summary>
        private void DecimalValue(decimal value, byte scale)
        {
            decimal rounded = Math.Round(value, scale, MidpointRounding.AwayFromZero);
            int[] bits = decimal.GetBits(rounded);
            int valueScale = (bits[3] >> 16) & 0xFF;
            var magnitude = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
            magnitude *= BigInteger.Pow(10, scale - valueScale);
            byte[] raw = magnitude.ToByteArray(isUnsigned: true, isBigEndian: false);
            var data = new byte[16];
            Buffer.BlockCopy(raw, 0, data, 0, Math.Min(16, raw.Length));
            _w.Write((byte)17);
            _w.Write((byte)(rounded < 0 ? 0 : 1));
            _w.Write(data);
        }

        private void StringValue(string value, bool max)
        {
            if (!max)
            {
                if (value == null)
                {
                    _w.Write((ushort)0xFFFF);
                    return;
                }
                _w.Write((ushort)(value.Length * 2));
                _w.Write(Encoding.Unicode.GetBytes(value));
                return;
            }
            if (value == null)
            {
                _w.Write(ulong.MaxValue);
                return;
            }
            byte[] data = Encoding.Unicode.GetBytes(value);
            _w.Write((ulong)data.Length);
            if (data.Length > 0)
            {
                _w.Write(data.Length);
                _w.Write(data);
            }
            _w.Write(0);
        }

        #endregion

        private void BVarChar(string value)
        {
            _w.Write((byte)value.Length);
            _w.Write(Encoding.Unicode.GetBytes(value));
        }
    }

    /// <summary>
    /// Reads the little-endian fields of a client message.
    /// </summary>
    internal sealed class PayloadReader
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly byte[] _data;

        internal int Position;

        internal PayloadReader(byte[] data)
        {
            _data = data;
        }

        internal bool AtEnd => Position >= _data.Length;

        internal byte Peek() => _data[Position];

        internal byte Byte() => _data[Position++];

        internal ushort UShort()
        {
            ushort v = BitConverter.ToUInt16(_data, Position);
            Position += 2;
            return v;
        }

        internal int Int()
        {
            int v = BitConverter.ToInt32(_data, Position);
            Position += 4;
            return v;
        }

        internal byte[] Bytes(int count)
        {
            var v = new byte[count];
            Buffer.BlockCopy(_data, Position, v, 0, count);
            Position += count;
            return v;
        }

        internal string Chars(int count)
        {
            string v = Encoding.Unicode.GetString(_data, Position, count * 2);
            Position += count * 2;
            return v;
        }

        internal string BVarChar() => Chars(Byte());

        /// <summary>
        /// Skips the ALL_HEADERS block that starts batches, RPCs and transaction requests.
        /// </summary>
        internal void SkipAllHeaders()
        {
            // Only the total length is read and the whole block is skipped, so transaction
            // descriptors and the other headers have no effect here; SQL Server reads them, for
            // instance to tie a request to an open transaction.
            int total = BitConverter.ToInt32(_data, Position);
            Position += total;
        }

        /// <summary>
        /// The rest of the message as UCS-2 text (the SQL of a batch).
        /// </summary>
        internal string RestAsText()
        {
            string v = Encoding.Unicode.GetString(_data, Position, _data.Length - Position);
            Position = _data.Length;
            return v;
        }

        #region RPC parameter values

        /// <summary>
        /// Reads a TYPE_INFO and its value, and returns the value in the text form PostgreSQL reads
        /// (null for NULL): dates as yyyy-MM-dd HH:mm:ss.fff, bits as true/false, numbers in the
        /// invariant culture.
        /// </summary>
        internal string TypedValueAsText()
        {
            byte type = Byte();
            byte scale = 0;
            int fixedLength = FixedLength(type);
            byte[] data;
            if (type == 0x1F)
            {
                return null;
            }
            if (fixedLength > 0)
            {
                data = Bytes(fixedLength);
            }
            else
            {
                switch (type)
                {
                    case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                        Byte();
                        break;
                    case 0x37: case 0x3F: case 0x6A: case 0x6C:
                        Byte();
                        Byte();
                        scale = Byte();
                        break;
                    case 0x28:
                        break;
                    case 0x29: case 0x2A: case 0x2B:
                        scale = Byte();
                        break;
                    case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    {
                        ushort maxLength = UShort();
                        if (type != 0xA5 && type != 0xAD)
                        {
                            Bytes(5);
                        }
                        data = maxLength == 0xFFFF ? PartiallyLengthPrefixed() : ShortLengthData();
                        return data == null ? null : BytesAsText(type, data);
                    }
                    case 0x22: case 0x23: case 0x63:
                    {
                        Int();
                        if (type != 0x22)
                        {
                            Bytes(5);
                        }
                        int length = Int();
                        return length < 0 ? null : BytesAsText(type, Bytes(length));
                    }
                    default:
                        // Types not listed above, such as XML, sql_variant, user-defined types and
                        // table-valued parameters, end the call with error 8016 here, whereas SQL
                        // Server accepts them as parameters.
                        throw new TdsError(8016, string.Format(Inv, "Parameter type 0x{0:X2} is not supported.", type));
                }
                int valueLength = Byte();
                if (valueLength == 0)
                {
                    return null;
                }
                data = Bytes(valueLength);
            }
            return FixedAsText(type, data, scale);
        }

        private static int FixedLength(byte type)
        {
            switch (type)
            {
                case 0x30: case 0x32: return 1;
                case 0x34: return 2;
                case 0x38: case 0x3A: case 0x3B: case 0x7A: return 4;
                case 0x3C: case 0x3D: case 0x3E: case 0x7F: return 8;
                default: return 0;
            }
        }

        private byte[] ShortLengthData()
        {
            ushort length = UShort();
            return length == 0xFFFF ? null : Bytes(length);
        }

        private byte[] PartiallyLengthPrefixed()
        {
            ulong total = BitConverter.ToUInt64(_data, Position);
            Position += 8;
            if (total == ulong.MaxValue)
            {
                return null;
            }
            var data = new MemoryStream();
            while (true)
            {
                int chunk = Int();
                if (chunk == 0)
                {
                    return data.ToArray();
                }
                data.Write(_data, Position, chunk);
                Position += chunk;
            }
        }

        private static string BytesAsText(byte type, byte[] data)
        {
            switch (type)
            {
                case 0xA7: case 0xAF: case 0x23:
                    return Encoding.GetEncoding(1252).GetString(data);
                case 0xE7: case 0xEF: case 0x63:
                    return Encoding.Unicode.GetString(data);
                default:
                    return "\\x" + Convert.ToHexString(data);
            }
        }

        private static string FixedAsText(byte type, byte[] d, byte scale)
        {
            switch (type)
            {
                case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                    switch (d.Length)
                    {
                        case 1: return d[0].ToString(Inv);
                        case 2: return BitConverter.ToInt16(d, 0).ToString(Inv);
                        case 4: return BitConverter.ToInt32(d, 0).ToString(Inv);
                        default: return BitConverter.ToInt64(d, 0).ToString(Inv);
                    }
                case 0x32: case 0x68:
                    return d[0] != 0 ? "true" : "false";
                case 0x3B: case 0x3E: case 0x6D:
                    return d.Length == 4 ? BitConverter.ToSingle(d, 0).ToString("R", Inv) : BitConverter.ToDouble(d, 0).ToString("R", Inv);
                case 0x3C: case 0x7A: case 0x6E:
                {
                    long units = d.Length == 4 ? BitConverter.ToInt32(d, 0) : ((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4);
                    return (units / 10000m).ToString(Inv);
                }
                case 0x3A: case 0x3D: case 0x6F:
                {
                    DateTime value = d.Length == 4
                        ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, 4) * (TimeSpan.TicksPerSecond / 300.0)));
                    return value.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                }
                case 0x37: case 0x3F: case 0x6A: case 0x6C:
                {
                    byte[] magnitude = new byte[d.Length - 1];
                    Buffer.BlockCopy(d, 1, magnitude, 0, magnitude.Length);
                    string digits = new BigInteger(magnitude, isUnsigned: true).ToString(Inv).PadLeft(scale + 1, '0');
                    if (scale > 0)
                    {
                        digits = digits.Insert(digits.Length - scale, ".");
                    }
                    return (d[0] == 0 ? "-" : string.Empty) + digits;
                }
                case 0x24:
                    return new Guid(d).ToString();
                case 0x28:
                    return Date(d, 0).ToString("yyyy-MM-dd", Inv);
                case 0x29:
                    return new DateTime(Time(d, d.Length, scale)).ToString("HH:mm:ss.fffffff", Inv);
                case 0x2A:
                    return Date(d, d.Length - 3).AddTicks(Time(d, d.Length - 3, scale)).ToString("yyyy-MM-dd HH:mm:ss.fffffff", Inv);
                default:
                {
                    // DATETIMEOFFSET: UTC time, date, then the offset in minutes.
                    var offset = TimeSpan.FromMinutes(BitConverter.ToInt16(d, d.Length - 2));
                    DateTime utc = Date(d, d.Length - 5).AddTicks(Time(d, d.Length - 5, scale));
                    return new DateTimeOffset(utc + offset, offset).ToString("yyyy-MM-dd HH:mm:ss.fffffffzzz", Inv);
                }
            }
        }

        private static DateTime Date(byte[] d, int offset)
        {
            return new DateTime(1, 1, 1).AddDays(d[offset] | (d[offset + 1] << 8) | (d[offset + 2] << 16));
        }

        private static long Time(byte[] d, int length, byte scale)
        {
            long units = 0;
            for (int i = length - 1; i >= 0; i--)
            {
                units = (units << 8) | d[i];
            }
            for (int i = scale; i < 7; i++)
            {
                units *= 10;
            }
            return units;
        }

        #endregion
    }
}

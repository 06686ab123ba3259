// Stands in for MS SQL Server (TDS endpoint) and forwards every statement to PostgreSQL through Npgsql.
// This file serves one client connection: PRELOGIN and LOGIN7, SQL batches, RPCs (sp_executesql and
// procedures by name), transaction requests and attention, all on the session's own Npgsql connection.
using System.Data;
using System.Globalization;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    /// <summary>
    /// One client connection and the PostgreSQL connection behind it.
    /// </summary>
    internal sealed class Session
    {
        private static int s_nextSpid = 50;
        private static long s_nextTransaction;

        private readonly TcpClient _client;
        private readonly string _postgres;
        private TdsConnection _tds;
        private NpgsqlConnection _pg;
        private NpgsqlTransaction _tx;
        private byte[] _txDescriptor;

        internal Session(TcpClient client, string postgres)
        {
            _client = client;
            _postgres = postgres;
        }

        internal void Run()
        {
            try
            {
                _tds = new TdsConnection(_client.GetStream(), (ushort)Interlocked.Increment(ref s_nextSpid));
                if (!Login())
                {
                    return;
                }
                while (true)
                {
                    byte[] message = _tds.ReadMessage(out byte type, out byte status);
                    if (message == null)
                    {
                        return;
                    }
                    // RESETCONNECTION: SqlClient reuses a pooled connection; what it left open is
                    // rolled back.
                    if ((status & 0x08) != 0)
                    {
                        // Only the open transaction is rolled back here, whereas SQL Server's
                        // connection reset also clears other session state, such as SET options
                        // and temporary tables.
                        EndTransaction(false);
                    }
                    _tds.Send(Handle(type, message));
                }
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                Program.Log("session ended: " + e);
            }
            finally
            {
                _tx?.Dispose();
                _pg?.Dispose();
                _client.Dispose();
            }
        }

        #region Login

        /// <summary>
        /// PRELOGIN (no encryption) then LOGIN7: any user is accepted; the database is the login's
        /// Initial Catalog in lower case.
        /// </summary>
        private bool Login()
        {
            byte[] message = _tds.ReadMessage(out byte type, out _);
            if (message != null && type == PacketType.PreLogin)
            {
                _tds.Send(PreLoginReply());
                message = _tds.ReadMessage(out type, out _);
            }
            if (message == null || type != PacketType.Login7)
            {
                return false;
            }

            var reader = new PayloadReader(message) { Position = 8 };
            int packetSize = reader.Int();
            reader.Position = 68;
            int databaseOffset = reader.UShort();
            int databaseLength = reader.UShort();
            reader.Position = databaseOffset;
            string database = reader.Chars(databaseLength);
            if (packetSize < 512 || packetSize > 32767)
            {
                packetSize = 4096;
            }

            var w = new TokenWriter();
            try
            {
                var builder = new NpgsqlConnectionStringBuilder(_postgres);
                if (database.Length > 0)
                {
                    builder.Database = database.ToLowerInvariant();
                }
                _pg = new NpgsqlConnection(builder.ConnectionString);
                _pg.Open();
            }
            catch (Exception e)
            {
                w.Error(4060, string.Format(CultureInfo.InvariantCulture, "Cannot open database \"{0}\" requested by the login. {1}", database, e.Message));
                w.Done(DoneStatus.Error, 0, 0);
                _tds.Send(w.ToArray());
                return false;
            }

            w.EnvChange(1, database, "master");
            w.EnvChange(7, TokenWriter.Collation, Array.Empty<byte>());
            w.LoginAck();
            w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            w.Done(DoneStatus.Final, 0, 0);
            _tds.Send(w.ToArray());
            _tds.PacketSize = packetSize;
            return true;
        }

        /// <summary>
        /// VERSION, ENCRYPTION = not supported (so the client sends everything in clear), INSTOPT and
        /// MARS = off.
        /// </summary>
        private static byte[] PreLoginReply()
        {
            return new byte[]
            {
                0x00, 0x00, 0x15, 0x00, 0x06,
                0x01, 0x00, 0x1B, 0x00, 0x01,
                0x02, 0x00, 0x1C, 0x00, 0x01,
                0x04, 0x00, 0x1D, 0x00, 0x01,
                0xFF,
                15, 0, 0x07, 0xD0, 0, 0,
                0x02,
                0x00,
                0x00
            };
        }

        #endregion

        #region Requests

        private byte[] Handle(byte type, byte[] message)
        {
            var w = new TokenWriter();
            var reader = new PayloadReader(message);
            switch (type)
            {
                case PacketType.SqlBatch:
                {
                    reader.SkipAllHeaders();
                    string batch = reader.RestAsText();
                    bool ok = Run(() => SqlTranslator.TranslateBatch(batch), new Dictionary<string, string>(), w, false);
                    if (!ok)
                    {
                        w.Done(DoneStatus.Error, 0, 0);
                    }
                    else if (w.DoneCount == 0)
                    {
                        w.Done(DoneStatus.Final, 0, 0);
                    }
                    break;
                }
                case PacketType.Rpc:
                    Rpc(reader, w);
                    break;
                case PacketType.TransactionManager:
                    TransactionRequest(reader, w);
                    break;
                case PacketType.Attention:
                    // Attention is only acknowledged with a DONE carrying the attention bit. Each
                    // request runs to completion before the next message is read, so nothing is
                    // cancelled, whereas SQL Server stops the request in progress.
                    w.Done(DoneStatus.Attention, 0, 0);
                    break;
                default:
                    w.Error(50000, "Unsupported TDS packet type " + type + ".");
                    w.Done(DoneStatus.Error, 0, 0);
                    break;
            }
            return w.ToArray();
        }

        /// <summary>
        /// sp_executesql (by name or ProcID 10): its statement text runs with the typed parameter
        /// values; any other name is a stored procedure called with its parameters.
        /// </summary>
        private void Rpc(PayloadReader reader, TokenWriter w)
        {
            var parameters = new List<KeyValuePair<string, string>>();
            Func<List<Statement>> translate;
            var variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                reader.SkipAllHeaders();
                int nameLength = reader.UShort();
                string procedure = nameLength == 0xFFFF ? (reader.UShort() == 10 ? "sp_executesql" : "?") : reader.Chars(nameLength);
                reader.UShort();
                while (!reader.AtEnd && reader.Peek() != 0x80 && reader.Peek() != 0xFF)
                {
                    string name = reader.BVarChar();
                    // The parameter status flags are read and ignored, so output parameters never
                    // come back as RETURNVALUE tokens, unlike SQL Server, which returns their
                    // final values after the call.
                    reader.Byte();
                    parameters.Add(new KeyValuePair<string, string>(name, reader.TypedValueAsText()));
                }

                procedure = Regex.Replace(procedure, @"[\[\]]|^(sys|dbo)\.", string.Empty, RegexOptions.IgnoreCase);
                if (procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    string text = parameters.Count > 0 ? parameters[0].Value : string.Empty;
                    foreach (KeyValuePair<string, string> p in parameters.Skip(2))
                    {
                        variables[p.Key.TrimStart('@')] = p.Value;
                    }
                    translate = () => SqlTranslator.TranslateBatch(text);
                }
                else
                {
                    foreach (KeyValuePair<string, string> p in parameters)
                    {
                        variables[p.Key.TrimStart('@')] = p.Value;
                    }
                    translate = () => new List<Statement> { SqlTranslator.TranslateCall(procedure, parameters.Select(p => "@" + p.Key.TrimStart('@'))) };
                }
            }
            catch (TdsError e)
            {
                w.Error(e.Number, e.Message);
                w.DoneProc(DoneStatus.Error);
                return;
            }

            if (Run(translate, variables, w, true))
            {
                // The return status is always 0 in this stub, whereas SQL Server sends the value
                // the procedure gives with RETURN.
                w.ReturnStatus(0);
                w.DoneProc(DoneStatus.Final);
            }
            else
            {
                w.DoneProc(DoneStatus.Error);
            }
        }

        /// <summary>
        /// Translates and runs statements in order; the first failure is written as an ERROR token
        /// and stops the rest. Returns false after a failure.
        /// </summary>
        private bool Run(Func<List<Statement>> translate, Dictionary<string, string> variables, TokenWriter w, bool inProc)
        {
            try
            {
                foreach (Statement statement in translate())
                {
                    if (statement.Ignored || (statement.Condition != null && !IsTrue(statement.Condition, variables)))
                    {
                        continue;
                    }
                    Execute(statement, variables, w, inProc);
                }
                return true;
            }
            catch (TdsError e)
            {
                w.Error(e.Number, e.Message);
            }
            catch (PostgresException e)
            {
                // Every PostgreSQL failure is reported as number 50000. A client that checks
                // SqlException.Number for SQL Server's own codes, such as 2627 for a duplicate
                // key, sees 50000 instead.
                w.Error(50000, e.MessageText + (string.IsNullOrEmpty(e.Detail) ? string.Empty : " " + e.Detail));
            }
            catch (Exception e) when (!(e is IOException))
            {
                w.Error(50000, e.Message);
            }
            return false;
        }

        #endregion

        #region Statements

        private NpgsqlCommand Command(Statement statement, Dictionary<string, string> variables)
        {
            Program.Trace(statement.Sql);
            var command = new NpgsqlCommand(statement.Sql, _pg);
            foreach (string name in statement.Variables)
            {
                if (!variables.TryGetValue(name, out string value))
                {
                    command.Dispose();
                    throw new TdsError(137, "Must declare the scalar variable \"@" + name + "\".");
                }
                // Unknown type: PostgreSQL reads the text form and infers the type from the context.
                command.Parameters.Add(new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Unknown, Value = (object)value ?? DBNull.Value });
            }
            return command;
        }

        private bool IsTrue(Statement condition, Dictionary<string, string> variables)
        {
            using NpgsqlCommand command = Command(condition, variables);
            return command.ExecuteScalar() is bool value && value;
        }

        /// <summary>
        /// Runs one statement and writes its result: rows with COLMETADATA and a DONE carrying the row
        /// count, or a DONE with the affected count. A function returning void yields only a DONE.
        /// </summary>
        private void Execute(Statement statement, Dictionary<string, string> variables, TokenWriter w, bool inProc)
        {
            using NpgsqlCommand command = Command(statement, variables);
            using NpgsqlDataReader reader = command.ExecuteReader();
            do
            {
                if (reader.FieldCount == 0)
                {
                    int affected = reader.RecordsAffected;
                    Done(w, inProc, affected >= 0 ? DoneStatus.Count : DoneStatus.Final, CommandCode(statement.Verb), Math.Max(affected, 0));
                }
                else if (reader.FieldCount == 1 && reader.GetDataTypeName(0) == "void")
                {
                    while (reader.Read())
                    {
                    }
                    Done(w, inProc, DoneStatus.Final, 0, 0);
                }
                else
                {
                    List<ResultColumn> columns = Columns(reader);
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var values = new object[columns.Count];
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = Value(reader, i, columns[i]);
                        }
                        rows.Add(values);
                    }
                    FitColumns(columns, rows);
                    w.ColumnMetadata(columns);
                    foreach (object[] row in rows)
                    {
                        w.Row(columns, row);
                    }
                    Done(w, inProc, DoneStatus.Count, 0xC1, rows.Count);
                }
            }
            while (reader.NextResult());
        }

        private static void Done(TokenWriter w, bool inProc, ushort status, ushort command, long count)
        {
            if (inProc)
            {
                w.DoneInProc(status, command, count);
            }
            else
            {
                w.Done(status, command, count);
            }
        }

        /// <summary>
        /// The TDS CurCmd value; SqlClient adds the counts of everything but SELECT to
        /// RecordsAffected.
        /// </summary>
        private static ushort CommandCode(string verb)
        {
            switch (verb)
            {
                case "SELECT": return 0xC1;
                case "INSERT": return 0xC3;
                case "DELETE": return 0xC4;
                case "UPDATE": return 0xC5;
                default: return 0;
            }
        }

        /// <summary>
        /// integer/smallint/bigint -> INTN, numeric/money -> DECIMALN, timestamp/date -> DATETIMN,
        /// boolean -> BITN, double/real -> FLTN, everything else -> NVARCHAR text.
        /// </summary>
        private static List<ResultColumn> Columns(NpgsqlDataReader reader)
        {
            var columns = new List<ResultColumn>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                var column = new ResultColumn { Name = reader.GetName(i), Kind = ColumnKind.NVarChar };
                switch (reader.GetPostgresType(i).InternalName)
                {
                    case "int4": column.Kind = ColumnKind.Int; break;
                    case "int2": column.Kind = ColumnKind.SmallInt; break;
                    case "int8": column.Kind = ColumnKind.BigInt; break;
                    case "numeric":
                    case "money":
                        column.Kind = ColumnKind.Decimal;
                        Match typmod = Regex.Match(reader.GetDataTypeName(i), @"\((\d+),\s*(\d+)\)");
                        if (typmod.Success && int.Parse(typmod.Groups[1].Value, CultureInfo.InvariantCulture) <= 28)
                        {
                            column.Precision = byte.Parse(typmod.Groups[1].Value, CultureInfo.InvariantCulture);
                            column.Scale = byte.Parse(typmod.Groups[2].Value, CultureInfo.InvariantCulture);
                        }
                        break;
                    case "timestamp":
                    case "timestamptz":
                    case "date":
                        column.Kind = ColumnKind.DateTime;
                        break;
                    case "bool": column.Kind = ColumnKind.Bit; break;
                    case "float8": column.Kind = ColumnKind.Float; break;
                    case "float4": column.Kind = ColumnKind.Real; break;
                }
                columns.Add(column);
            }
            return columns;
        }

        /// <summary>
        /// Reads a value as the CLR type its TDS kind is written from, so that writing the row cannot
        /// fail half-way.
        /// </summary>
        private static object Value(NpgsqlDataReader reader, int ordinal, ResultColumn column)
        {
            if (reader.IsDBNull(ordinal))
            {
                return null;
            }
            object value = reader.GetValue(ordinal);
            switch (column.Kind)
            {
                case ColumnKind.Int: return Convert.ToInt32(value);
                case ColumnKind.SmallInt: return Convert.ToInt16(value);
                case ColumnKind.BigInt: return Convert.ToInt64(value);
                case ColumnKind.Decimal: return Convert.ToDecimal(value);
                case ColumnKind.Bit: return Convert.ToBoolean(value);
                case ColumnKind.Float: return Convert.ToDouble(value);
                case ColumnKind.Real: return Convert.ToSingle(value);
                case ColumnKind.DateTime:
                    switch (value)
                    {
                        case DateOnly date: return date.ToDateTime(TimeOnly.MinValue);
                        case DateTime time when time.Kind == DateTimeKind.Utc: return time.ToLocalTime();
                        default: return (DateTime)value;
                    }
            }
            switch (value)
            {
                case string text:
                    return text;
                case DateTime dateTime:
                    return dateTime.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
                case TimeSpan span:
                    return span.ToString("c", CultureInfo.InvariantCulture);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        /// <summary>
        /// A numeric without a declared precision that decimal holds gets DECIMAL(38, largest scale in
        /// the data); a text column with a value longer than 4000 characters becomes NVARCHAR(MAX).
        /// </summary>
        private static void FitColumns(List<ResultColumn> columns, List<object[]> rows)
        {
            for (int i = 0; i < columns.Count; i++)
            {
                ResultColumn column = columns[i];
                if (column.Kind == ColumnKind.Decimal && column.Precision == 0)
                {
                    column.Precision = 38;
                    column.Scale = (byte)rows.Where(r => r[i] != null).Select(r => (decimal.GetBits(Convert.ToDecimal(r[i]))[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
                }
                else if (column.Kind == ColumnKind.NVarChar)
                {
                    column.Max = rows.Any(r => r[i] is string text && text.Length > 4000);
                }
            }
        }

        #endregion

        #region Transactions

        /// <summary>
        /// TM_REQUEST from SqlTransaction: begin, commit, rollback (whole or to a save point) and
        /// save, each answered with the ENVCHANGE SqlClient tracks its transaction by.
        /// </summary>
        private void TransactionRequest(PayloadReader reader, TokenWriter w)
        {
            try
            {
                reader.SkipAllHeaders();
                ushort request = reader.UShort();
                switch (request)
                {
                    case 5:
                    {
                        byte isolation = reader.Byte();
                        if (_tx != null)
                        {
                            throw new TdsError(50000, "A transaction is already open on this connection.");
                        }
                        _tx = _pg.BeginTransaction(IsolationFromTds(isolation));
                        _txDescriptor = BitConverter.GetBytes(Interlocked.Increment(ref s_nextTransaction));
                        w.EnvChange(8, _txDescriptor, Array.Empty<byte>());
                        break;
                    }
                    case 7:
                        if (_tx == null)
                        {
                            throw new TdsError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                        }
                        w.EnvChange(9, Array.Empty<byte>(), _txDescriptor);
                        EndTransaction(true);
                        break;
                    case 8:
                    {
                        string savePoint = reader.AtEnd ? string.Empty : reader.BVarChar();
                        if (_tx == null)
                        {
                            throw new TdsError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                        }
                        if (savePoint.Length > 0)
                        {
                            _tx.Rollback(savePoint);
                        }
                        else
                        {
                            w.EnvChange(10, Array.Empty<byte>(), _txDescriptor);
                            EndTransaction(false);
                        }
                        break;
                    }
                    case 9:
                        if (_tx == null)
                        {
                            throw new TdsError(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
                        }
                        _tx.Save(reader.BVarChar());
                        break;
                    default:
                        throw new TdsError(50000, "Transaction request " + request + " is not supported.");
                }
                w.Done(DoneStatus.Final, 0, 0);
            }
            catch (Exception e) when (e is TdsError || e is NpgsqlException)
            {
                w.Error(e is TdsError t ? t.Number : 50000, e is PostgresException p ? p.MessageText : e.Message);
                w.Done(DoneStatus.Error, 0, 0);
            }
        }

        private void EndTransaction(bool commit)
        {
            if (_tx == null)
            {
                return;
            }
            try
            {
                if (commit)
                {
                    _tx.Commit();
                }
                else
                {
                    _tx.Rollback();
                }
            }
            finally
            {
                _tx.Dispose();
                _tx = null;
            }
        }

        private static IsolationLevel IsolationFromTds(byte level)
        {
            switch (level)
            {
                case 1: return IsolationLevel.ReadUncommitted;
                case 3: return IsolationLevel.RepeatableRead;
                case 4: return IsolationLevel.Serializable;
                case 5: return IsolationLevel.Snapshot;
                default: return IsolationLevel.ReadCommitted;
            }
        }

        #endregion
    }
}

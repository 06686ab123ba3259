/*
 * Builds SqlParameter objects and, for INSERT statements, collects matching lists of column and
 * parameter names. CreateParameter applies a size only to string and binary types and sends null
 * as DBNull. AddInsertParameter skips values it counts as empty; otherwise it adds the parameter
 * through CreateParameter and appends a name to each builder, with every entry followed by a comma
 * and space.
 */
namespace SelraVan
{
    using System;
    using System.Data;
    using System.Text;
    using System.Data.SqlClient;

    internal class DbHelper
    {
        /// <summary>
        /// Each list entry is the name plus ", ", so "Amount" becomes "Amount, ", and both lists
        /// end with a trailing separator.
        /// </summary>
        private const string ADDFIELD = "{0}, ";

        internal static SqlParameter CreateParameter(string paramName, SqlDbType dataType, int size, object paramValue)
        {
            SqlParameter parameter = new SqlParameter(paramName, dataType);
            // Only the variable-length types below take the size argument; every other type
            // ignores it, so callers may pass 0.
            switch (dataType)
            {
                case SqlDbType.VarChar:
                case SqlDbType.VarBinary:
                case SqlDbType.Char:
                case SqlDbType.NVarChar:
                case SqlDbType.NChar:
                case SqlDbType.Text:
                case SqlDbType.NText:
                    parameter.Size = size;
                    break;
                case SqlDbType.Timestamp:
                case SqlDbType.TinyInt:
                default:
                    break;
            }
            parameter.Value = paramValue;
            if (parameter.Value == null)
            {
                parameter.Value = System.DBNull.Value;
            }
            return parameter;
        }

        internal static void AddInsertParameter(string fieldName, string paramName, SqlDbType dataType,
                                                int size, object paramValue, SqlCommand insertCommand,
                                                StringBuilder names, StringBuilder values)
        {
            // A null value adds nothing, so the column is left out of the INSERT entirely.
            if (paramValue != null)
            {
                if (dataType == SqlDbType.DateTime)
                {
                    DateTime dte = (DateTime)(paramValue);
                    // DateTime.MinValue counts as unset; the cast above throws if the value is not
                    // a boxed DateTime.
                    if (dte == DateTime.MinValue)
                    {
                        return;
                    }
                }
                else if (dataType == SqlDbType.Money || dataType == SqlDbType.Decimal)
                {
                    decimal amt = (decimal)(paramValue);
                    // A zero amount is skipped just like a missing one; the value must be a boxed
                    // decimal or the cast throws.
                    if (amt == 0)
                    {
                        return;
                    }
                }
                else if (dataType == SqlDbType.Text || dataType == SqlDbType.VarChar || dataType == SqlDbType.Char)
                {
                    // Empty strings are skipped only for these three types; an empty NVarChar or
                    // NChar value is still added.
                    if (paramValue.ToString().Length == 0)
                    {
                        return;
                    }
                }
                else if (dataType == SqlDbType.Image || dataType == SqlDbType.Binary)
                {
                    byte[] bytes = (byte[])paramValue;
                    if (bytes.Length == 0)
                    {
                        return;
                    }
                }

                // exception will be triggered somewhere : let it pass up
                insertCommand.Parameters.Add(CreateParameter(paramName, dataType, size, paramValue));
                names.AppendFormat(ADDFIELD, fieldName);
                values.AppendFormat(ADDFIELD, paramName);
            }
        }
    }
}

/*
 * Stores and reads error records in the SQL tables Exceptions and BODErrors, mapping each row to a
 * GmException or BODError object. Each method opens its own connection from
 * OWSConfigManager.ConnectionString, runs one statement and lets the connection go when it
 * returns, so no state is shared between calls apart from the constant names. Reads pass the data
 * reader to ReadExceptions or ReadBodErrors, which find columns by name and return dictionaries
 * keyed by the row ID. Inserts collect a column list and a matching value list through
 * DbHelper.AddInsertParameter, trim the trailing separator and format both into an INSERT
 * template. Deletes clear a whole table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;


namespace GarbeTro
{
    /// <summary>
    /// Reads, inserts and deletes rows in the Exceptions and BODErrors tables. Database failures
    /// are rethrown as a plain Exception that carries only the inner message.
    /// </summary>
    internal class ErrorTrackingManager
    {
        /// <summary>
        /// Column names used in INSERT text and looked up with GetOrdinal, so each must match a
        /// table column exactly.
        /// </summary>
        private const string F_BODERRORINDEX = "BODErrorIndex";
        private const string F_ERRORPROCESSMESSAGE = "ErrorProcessMessage";
        private const string F_BODDESCRIPTION = "BODDescription";
        private const string F_DESCRIPTION = "Description";
        private const string F_NOTE = "Note";
        private const string F_REASONCODE = "ReasonCode";
        private const string F_DATE = "ErrorDate";
        private const string F_EXCEPTIONID = "ExceptionID";
        private const string F_TYPE = "ErrorType";
        private const string F_MESSAGE = "ErrorMessage";
        private const string F_ADDITIONALINFO = "AdditionalInfo";

        private const string P_BODERRORINDEX = "@BODErrorIndex";
        private const string P_ERRORPROCESSMESSAGE = "@ErrorProcessMessage";
        private const string P_DESCRIPTION = "@Description";
        private const string P_NOTE = "@Note";
        private const string P_REASONCODE = "@ReasonCode";
        private const string P_DATE = "@Date";
        private const string P_EXCEPTIONID = "@ExceptionID";
        private const string P_TYPE = "@Type";
        private const string P_MESSAGE = "@Message";
        private const string P_ADDITIONALINFO = "@AdditionalInfo";

        /// <summary>
        /// Columns are found by name in the readers, so their order in the table does not matter
        /// and extra columns are ignored.
        /// </summary>
        const string SQL_FINDALLEXCEPTIONS = "SELECT * FROM dbo.Exceptions";
        /// <summary>
        /// Selects the single row with the highest ExceptionID, which is the newest one only if IDs
        /// rise with each insert.
        /// </summary>
        const string SQL_FINDLASTEXCEPTION = "SELECT * FROM dbo.Exceptions WHERE ExceptionID = (SELECT MAX(ExceptionID) from dbo.Exceptions)";
        const string SQL_INSERTEXCEPTION = "INSERT INTO dbo.Exceptions ({0}) VALUES ({1})";
        /// <summary>
        /// With no WHERE clause this removes every row of the table.
        /// </summary>
        const string SQL_DELETEEXCEPTIONS = "DELETE FROM dbo.Exceptions";

        const string SQL_FINDALLBODERRORS = "SELECT * FROM dbo.BODErrors";
        const string SQL_INSERTBODERROR = "INSERT INTO dbo.BODErrors ({0}) VALUES ({1})";
        const string SQL_DELETEBODERRORS = "DELETE FROM dbo.BODErrors";

        /// <summary>
        /// Returns an empty dictionary when the table has no rows; on any failure it throws instead
        /// of returning partial results.
        /// </summary>
        internal static Dictionary<int, BODError> FindAllBodErrors()
        {
            Dictionary<int, BODError> bodErrors = new Dictionary<int, BODError>();
            // The using block disposes the connection even when the catch below rethrows.
            using (SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();
                    SqlCommand command = new SqlCommand(SQL_FINDALLBODERRORS, conn);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // The reader is consumed here, inside the open connection, because it
                        // cannot be read after the connection is disposed.
                        bodErrors = ReadBodErrors(reader);
                    }
                }
                catch (Exception ex)
                {
                    // This catch also wraps errors raised while reading, such as a duplicate key
                    // or a NULL date in ReadBodErrors, for example "Error finding all BOD Errors :
                    // <inner message>".
                    throw new Exception(string.Format("Error finding all BOD Errors : {0}", ex.Message));
                }
            }
            return bodErrors;
        }

        /// <summary>
        /// Same pattern as FindAllBodErrors, but for the Exceptions table keyed by ExceptionID.
        /// </summary>
        internal static Dictionary<int, GmException> FindAllExceptions()
        {
            Dictionary<int, GmException> errors = new Dictionary<int, GmException>();
            using (SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();
                    SqlCommand command = new SqlCommand(SQL_FINDALLEXCEPTIONS, conn);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        errors = ReadExceptions(reader);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Error finding all Exceptions : {0}", ex.Message));
                }
            }
            return errors;
        }

        /// <summary>
        /// Returns null when the table is empty, because MAX yields NULL, the WHERE matches no row
        /// and the dictionary stays empty.
        /// </summary>
        internal static GmException FindLastException()
        {
            GmException error = null;
            using (SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();
                    SqlCommand command = new SqlCommand(SQL_FINDLASTEXCEPTION, conn);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        Dictionary<int, GmException> errors = ReadExceptions(reader);
                        // Skipping the copy when the count is zero keeps the result null rather
                        // than reading past an empty array.
                        if (errors.Count > 0)
                        {
                            GmException[] errorList = new GmException[errors.Count];
                            errors.Values.CopyTo(errorList, 0);
                            // The query returns at most one row, so the first dictionary value is
                            // that row.
                            error = errorList[0];
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Error finding last Exception : {0}", ex.Message));
                }
            }
            return error;
        }

        /// <summary>
        /// Returns false for a null argument or when no column was added, and true when the INSERT
        /// affects at least one row; database failures throw.
        /// </summary>
        internal static bool InsertException(GmException gmError)
        {
            if (gmError == null)
            {
                return false;
            }

            // Parameters accumulate on this command first; it gets its connection only after the
            // connection is opened.
            SqlCommand command = new SqlCommand();
            StringBuilder names = new StringBuilder();
            StringBuilder values = new StringBuilder();

            DbHelper.AddInsertParameter(F_TYPE, P_TYPE, SqlDbType.Char, 500, gmError.ExceptionType, command, names, values);
            DbHelper.AddInsertParameter(F_MESSAGE, P_MESSAGE, SqlDbType.Char, 500, gmError.Message, command, names, values);
            // ErrorProcessMessage must not be null here, because its Length is read before the
            // null check in AddInsertParameter.
            DbHelper.AddInsertParameter(F_ERRORPROCESSMESSAGE, P_ERRORPROCESSMESSAGE, SqlDbType.Text, gmError.ErrorProcessMessage.Length, gmError.ErrorProcessMessage, command, names, values);
            // DealerOrderNumber is stored in the AdditionalInfo column, and ReadExceptions maps
            // that column back to DealerOrderNumber.
            DbHelper.AddInsertParameter(F_ADDITIONALINFO, P_ADDITIONALINFO, SqlDbType.VarChar, 100, gmError.DealerOrderNumber, command, names, values);
            // The error date is stamped with local time on the object itself, so the caller sees
            // the stored value.
            gmError.ErrorDate = DateTime.Now;
            // Size 0 is passed for the DateTime parameter, where the length argument carries no
            // text limit.
            DbHelper.AddInsertParameter(F_DATE, P_DATE, SqlDbType.DateTime, 0, gmError.ErrorDate, command, names, values);

            // Both lists are empty only when every value was skipped; then nothing is inserted and
            // false is returned.
            if (names.Length > 0 && values.Length > 0)
            {
                // Trims the trailing ", ", for example "ErrorType, ErrorDate, " becomes
                // "ErrorType, ErrorDate".
                names = names.Remove(names.Length - 2, 2);
                values = values.Remove(values.Length - 2, 2);

                // A connection is opened only when there is something to insert.
                using (SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString))
                {
                    try
                    {
                        conn.Open();
                        command.Connection = conn;
                        command.CommandText = string.Format(SQL_INSERTEXCEPTION, names.ToString(), values.ToString());
                        // Column names come only from the constants and values travel as
                        // parameters, so the formatted SQL contains no caller text.
                        return (command.ExecuteNonQuery() > 0);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format("Error inserting Exception : {0}", ex.Message));
                    }
                    finally
                    {
                        // Close runs whether the INSERT returns or throws, before the using block
                        // disposes the connection.
                        conn.Close();
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes every row from Exceptions and reports nothing back; a failure is rethrown with
        /// the wrapped message.
        /// </summary>
        internal static void DeleteAllExceptions()
        {
            using (SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();
                    SqlCommand command = new SqlCommand(SQL_DELETEEXCEPTIONS, conn);
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Error deleting all Exceptions : {0}", ex.Message));
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Mirrors InsertException for the BODErrors table with its own column set, returning false
        /// for a null argument.
        /// </summary>
        internal static bool InsertBODError(BODError bError)
        {
            if (bError == null)
            {
                return false;
            }

            SqlCommand command = new SqlCommand();
            StringBuilder names = new StringBuilder();
            StringBuilder values = new StringBuilder();

            // Here the process message is bound as Char 500, so no Length is read and a null value
            // does not throw at this line.
            DbHelper.AddInsertParameter(F_ERRORPROCESSMESSAGE, P_ERRORPROCESSMESSAGE, SqlDbType.Char, 500, bError.ErrorProcessMessage, command, names, values);
            DbHelper.AddInsertParameter(F_BODDESCRIPTION, P_DESCRIPTION, SqlDbType.Char, 500, bError.Description, command, names, values);
            // A single space is passed because AddInsertParameter drops an empty Char value, and
            // this keeps Note and ReasonCode in the insert.
            DbHelper.AddInsertParameter(F_NOTE, P_NOTE, SqlDbType.Char, 500, " ", command, names, values);
            DbHelper.AddInsertParameter(F_REASONCODE, P_REASONCODE, SqlDbType.Char, 5, " ", command, names, values);
            // The document date-time string is stored in the AdditionalInfo column, which
            // ReadBodErrors maps back to DocumentDateTime.
            DbHelper.AddInsertParameter(F_ADDITIONALINFO, P_ADDITIONALINFO, SqlDbType.VarChar, 100, bError.DocumentDateTime, command, names, values);
            // The date is set before any connection is opened, so the object keeps the new date
            // even if the insert fails or adds no row.
            bError.ErrorDate = DateTime.Now;
            DbHelper.AddInsertParameter(F_DATE, P_DATE, SqlDbType.DateTime, 0, bError.ErrorDate, command, names, values);

            // The same empty-list guard as in InsertException returns false without touching the
            // database.
            if (names.Length > 0 && values.Length > 0)
            {
                // Removes the trailing ", " from both lists, as in InsertException.
                names = names.Remove(names.Length - 2, 2);
                values = values.Remove(values.Length - 2, 2);

                using (SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString))
                {
                    try
                    {
                        conn.Open();
                        command.Connection = conn;
                        command.CommandText = string.Format(SQL_INSERTBODERROR, names.ToString(), values.ToString());
                        // ExecuteNonQuery returns the number of rows affected, so any positive
                        // count means the row was stored.
                        return (command.ExecuteNonQuery() > 0);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format("Error inserting BOD Error : {0}", ex.Message));
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes every row from BODErrors, with the same connection handling and error wrapping
        /// as DeleteAllExceptions.
        /// </summary>
        internal static void DeleteAllBODErrors()
        {
            using (SqlConnection conn = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                try
                {
                    conn.Open();
                    SqlCommand command = new SqlCommand(SQL_DELETEBODERRORS, conn);
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Error deleting all BOD Errors : {0}", ex.Message));
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Builds a dictionary keyed by BODErrorIndex; a duplicate index would throw from
        /// Dictionary.Add.
        /// </summary>
        private static Dictionary<int, BODError> ReadBodErrors(SqlDataReader reader)
        {
            // A null reader yields an empty dictionary, which callers treat as no rows.
            if (reader == null)
            {
                return new Dictionary<int, BODError>();
            }

            Dictionary<int, BODError> errors = new Dictionary<int, BODError>();

            // GetOrdinal throws if a column is missing, so every listed column must exist even
            // where its value is not read.
            int indexOrdinal = reader.GetOrdinal(F_BODERRORINDEX);
            int processOrdinal = reader.GetOrdinal(F_ERRORPROCESSMESSAGE);
            int descriptionOrdinal = reader.GetOrdinal(F_BODDESCRIPTION);
            int noteOrdinal = reader.GetOrdinal(F_NOTE);
            int reasonOrdinal = reader.GetOrdinal(F_REASONCODE);
            int additionalOrdinal = reader.GetOrdinal(F_ADDITIONALINFO);
            int dateOrdinal = reader.GetOrdinal(F_DATE);

            while (reader.Read())
            {
                BODError bError = new BODError();
                // GetInt32 needs a non-null integer column; a NULL index throws and aborts the
                // whole read.
                bError.ErrorIndex = reader.GetInt32(indexOrdinal);
                // Each IsDBNull check leaves the property at its default when the column is NULL.
                if (!reader.IsDBNull(processOrdinal))
                {
                    bError.ErrorProcessMessage = reader.GetString(processOrdinal);
                }
                if (!reader.IsDBNull(descriptionOrdinal))
                {
                    bError.Description = reader.GetString(descriptionOrdinal);
                }
                if (!reader.IsDBNull(additionalOrdinal))
                {
                    bError.DocumentDateTime = reader.GetString(additionalOrdinal);
                }
                // ErrorDate is read without a null check, so a NULL date in the row throws.
                bError.ErrorDate = reader.GetDateTime(dateOrdinal);
                errors.Add(bError.ErrorIndex, bError);
            }
            return errors;
        }

        /// <summary>
        /// Builds a dictionary keyed by ExceptionID; the ID and date columns must be non-null,
        /// while the text columns may be NULL.
        /// </summary>
        private static Dictionary<int, GmException> ReadExceptions(SqlDataReader reader)
        {
            if (reader == null)
            {
                return new Dictionary<int, GmException>();
            }

            Dictionary<int, GmException> errors = new Dictionary<int, GmException>();

            int idOrdinal = reader.GetOrdinal(F_EXCEPTIONID);
            int typeOrdinal = reader.GetOrdinal(F_TYPE);
            int messageOrdinal = reader.GetOrdinal(F_MESSAGE);
            int processOrdinal = reader.GetOrdinal(F_ERRORPROCESSMESSAGE);
            int additionalOrdinal = reader.GetOrdinal(F_ADDITIONALINFO);
            int dateOrdinal = reader.GetOrdinal(F_DATE);

            while (reader.Read())
            {
                GmException gmException = new GmException();
                // The ID read here is also the dictionary key, so FindLastException gets back a
                // dictionary with at most one entry.
                gmException.ExceptionID = reader.GetInt32(idOrdinal);
                if (!reader.IsDBNull(typeOrdinal))
                {
                    gmException.ExceptionType = reader.GetString(typeOrdinal);
                }
                if (!reader.IsDBNull(messageOrdinal))
                {
                    gmException.Message = reader.GetString(messageOrdinal);
                }
                if (!reader.IsDBNull(processOrdinal))
                {
                    gmException.ErrorProcessMessage = reader.GetString(processOrdinal);
                }
                if (!reader.IsDBNull(additionalOrdinal))
                {
                    // AdditionalInfo comes back as DealerOrderNumber, the reverse of the mapping
                    // in InsertException.
                    gmException.DealerOrderNumber = reader.GetString(additionalOrdinal);
                }
                gmException.ErrorDate = reader.GetDateTime(dateOrdinal);
                errors.Add(gmException.ExceptionID, gmException);
            }
            return errors;
        }
    }
}

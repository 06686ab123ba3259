/*
 * Builds SqlParameter objects and assembles the column list and parameter list of a dynamic INSERT
 * statement. AddInsertParameter drops values it treats as empty, creates the parameter through
 * CreateParameter and adds it to the caller's command. It then appends the field name and the
 * parameter name to two StringBuilders, which the caller joins into the INSERT text.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Data;


namespace GarbeTro
{
    //This class contains helper funtions, etc.
    internal class DbHelper
    {
        /// <summary>
        /// Each append leaves a trailing comma and space, which the caller must trim before using
        /// the lists.
        /// </summary>
        private const string ADDFIELD = "{0}, ";

        //Helper methods  
        internal static SqlParameter CreateParameter(string paramName, SqlDbType dataType, int size, object paramValue)
        {
            SqlParameter myParam = new SqlParameter(paramName, dataType);
            // Size is set only for character and variable-binary types, and for every other type
            // the size argument is ignored.
            switch (dataType)
            {
                case (SqlDbType.Char):
                case (SqlDbType.NChar):
                case (SqlDbType.NVarChar):
                case (SqlDbType.NText):
                case (SqlDbType.Text):
                case (SqlDbType.VarChar):
                case (SqlDbType.VarBinary):
                    {
                        myParam.Size = size;
                        break;
                    }
                case (SqlDbType.Timestamp):
                    {
                        break;
                    }
                case (SqlDbType.TinyInt):
                    {
                        break;
                    }
            }
            myParam.Value = paramValue;
            // A null value becomes DBNull.Value, so the parameter is sent as SQL NULL.
            if (myParam.Value == null)
            {
                myParam.Value = DBNull.Value;
            }
            return myParam;
        }

        internal static void AddInsertParameter(string fieldName, string paramName, SqlDbType dataType, int size, object paramValue, SqlCommand insertCommand, StringBuilder names, StringBuilder values)
        {
            // Empty values are skipped, so their column is left out of the INSERT entirely: null,
            // DateTime.MinValue, a zero Money or Decimal, an empty Text, VarChar or Char string,
            // or an empty Image or Binary array. The casts need the exact boxed type, so passing
            // an int for Money throws InvalidCastException.
            if (paramValue == null)
            {
                return;
            }
            if (dataType == SqlDbType.DateTime)
            {
                DateTime tempDate = (DateTime)paramValue;
                if (tempDate == DateTime.MinValue)
                {
                    return;
                }
            }
            else if (dataType == SqlDbType.Money || dataType == SqlDbType.Decimal)
            {
                decimal tempDecimal = (decimal)paramValue;
                if (tempDecimal == 0)
                {
                    return;
                }
            }
            else if (dataType == SqlDbType.Text || dataType == SqlDbType.VarChar || dataType == SqlDbType.Char)
            {
                if (paramValue.ToString().Length == 0)
                {
                    return;
                }
            }
            else if (dataType == SqlDbType.Image || dataType == SqlDbType.Binary)
            {
                byte[] tempbyte = (byte[])paramValue;
                if (tempbyte.Length == 0)
                {
                    return;
                }
            }
            insertCommand.Parameters.Add(CreateParameter(paramName, dataType, size, paramValue));
            // For example, fieldName RONum and paramName @RONum append "RONum, " and "@RONum, ",
            // which keeps both lists in the same order.
            names.AppendFormat(ADDFIELD, fieldName);
            values.AppendFormat(ADDFIELD, paramName);
        }
    }
}

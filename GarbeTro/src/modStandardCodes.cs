using System;
using System.Data;
using System.Data.SqlClient;
using GarbeTro.Common;
using P = GarbeTro.SqlConstants.SqlParameters;

namespace GarbeTro
{
    /// <summary>
    /// This module stores one downloaded standard code list (clsReadStandardCodes) in place of the
    /// stored one: the old codes of the list are deleted and the received codes inserted in one
    /// transaction, then the cached code table of the list is reloaded.
    /// </summary>
    internal class modStandardCodes
    {
        #region Methods - Main Processing

        /// <summary>
        /// Stores the codes of the reply as the list named by codeType. A reply without codes
        /// keeps the stored list and only shows a message. Returns true when the list was stored.
        /// </summary>
        internal static bool ProcessStandardCodes(clsReadStandardCodes codes, CacheManager.StandardCodeType codeType)
        {
            if (codes.StandardCodeList == null)
            {
                FormManager.ShowMessageDialog("No Codes Returned", true, false, "The transaction completed successfully however there are no standard codes available at this time.", null);
                return false;
            }

            using (var conn = new SqlConnection(OWSConfigManager.ConnectionString))
            {
                SqlTransaction trans = null;
                try
                {
                    conn.Open();
                    // Delete and inserts share one transaction, so a failure keeps the old list.
                    trans = conn.BeginTransaction();
                    switch (codeType)
                    {
                        case CacheManager.StandardCodeType.Concern_Codes:
                            Store_Concern_Codes(codes, trans);
                            break;
                        case CacheManager.StandardCodeType.Condition_Codes:
                            Store_Condition_Codes(codes, trans);
                            break;
                        case CacheManager.StandardCodeType.Damage_Codes:
                            Store_Damage_Codes(codes, trans);
                            break;
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans != null && trans.Connection != null)
                    {
                        trans.Rollback();
                    }
                    ModComm.HandleException(ex, "StandardCodes: " + codeType);
                    return false;
                }
            }

            switch (codeType)
            {
                case CacheManager.StandardCodeType.Concern_Codes:
                    CacheManager.LoadComplaintCodes();
                    break;
                case CacheManager.StandardCodeType.Condition_Codes:
                    CacheManager.LoadConditionCodes();
                    break;
                case CacheManager.StandardCodeType.Damage_Codes:
                    CacheManager.LoadDamageCodes();
                    break;
            }
            return true;
        }

        #endregion
        #region Methods - Database Updates

        /// <summary>
        /// Each concern code is stored with its values; a value is the code of one of its
        /// children, which is how the three levels are linked.
        /// </summary>
        private static void Store_Concern_Codes(clsReadStandardCodes codes, SqlTransaction trans)
        {
            MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Delete.CONCERN_CODES, null, trans);
            foreach (clsReadStandardCodes.StandCode code in codes.StandardCodeList)
            {
                MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Insert.CONCERN_CODE, new SqlParameter[] {
                    MSSQLDbHelper.CreateSqlParameter(P.CODE, SqlDbType.VarChar, 20, code.Code),
                    MSSQLDbHelper.CreateSqlParameter(P.LANGUAGE, SqlDbType.VarChar, 10, codes.LanguageCode),
                    MSSQLDbHelper.CreateSqlParameter(P.DESCRIPTION, SqlDbType.VarChar, 255, code.Description),
                    UpdatedDate(codes) }, trans);
                foreach (string value in code.ValueList)
                {
                    MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Insert.CONCERN_CODE_VALUE, new SqlParameter[] {
                        MSSQLDbHelper.CreateSqlParameter(P.CODE, SqlDbType.VarChar, 20, code.Code),
                        MSSQLDbHelper.CreateSqlParameter(P.LANGUAGE, SqlDbType.VarChar, 10, codes.LanguageCode),
                        MSSQLDbHelper.CreateSqlParameter(P.VALUE, SqlDbType.VarChar, 20, value) }, trans);
                }
            }
        }

        private static void Store_Condition_Codes(clsReadStandardCodes codes, SqlTransaction trans)
        {
            MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Delete.CONDITION_CODES, null, trans);
            foreach (clsReadStandardCodes.StandCode code in codes.StandardCodeList)
            {
                MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Insert.CONDITION_CODE, new SqlParameter[] {
                    MSSQLDbHelper.CreateSqlParameter(P.CODE, SqlDbType.VarChar, 20, code.Code),
                    MSSQLDbHelper.CreateSqlParameter(P.LANGUAGE, SqlDbType.VarChar, 10, codes.LanguageCode),
                    MSSQLDbHelper.CreateSqlParameter(P.DESCRIPTION, SqlDbType.VarChar, 255, code.Description),
                    UpdatedDate(codes) }, trans);
            }
        }

        /// <summary>
        /// A damage code's first value is its type (AREA, TYPE or SEVERITY).
        /// </summary>
        private static void Store_Damage_Codes(clsReadStandardCodes codes, SqlTransaction trans)
        {
            MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Delete.DAMAGE_CODES, null, trans);
            foreach (clsReadStandardCodes.StandCode code in codes.StandardCodeList)
            {
                string[] values = code.ValueList;
                MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Insert.DAMAGE_CODE, new SqlParameter[] {
                    MSSQLDbHelper.CreateSqlParameter(P.CODE, SqlDbType.VarChar, 20, code.Code),
                    MSSQLDbHelper.CreateSqlParameter(P.VALUE, SqlDbType.VarChar, 20, values.Length > 0 ? values[0] : null),
                    MSSQLDbHelper.CreateSqlParameter(P.LANGUAGE, SqlDbType.VarChar, 10, codes.LanguageCode),
                    MSSQLDbHelper.CreateSqlParameter(P.DESCRIPTION, SqlDbType.VarChar, 255, code.Description),
                    UpdatedDate(codes) }, trans);
            }
        }

        /// <summary>
        /// The list's generation date from the reply header; a reply without one stores no date.
        /// </summary>
        private static SqlParameter UpdatedDate(clsReadStandardCodes codes)
        {
            return MSSQLDbHelper.CreateSqlParameter(P.UPDATED_DATE, SqlDbType.DateTime, 0, codes.GeneratedDate == DateTime.MinValue ? (object)null : codes.GeneratedDate);
        }

        #endregion
    }
}

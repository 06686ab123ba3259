/*
 * Parameter names and SQL text for logging an exception through Insert_Exception and for reading
 * the database version.
 */
namespace SelraVan
{
    internal class SqlConstants
    {
        internal const string Type = "@TYPE"; 
        internal const string Message = "@MESSAGE";
        internal const string FullMess = "@FULLMESSAGE"; 
        internal const string AdditionalInfo = "@ADDITIONALINFO";
        internal const string Version = "@VERSION";

        //Sql Statements
        internal const string InsertException = "EXECUTE Insert_Exception @ERROR_TYPE = @TYPE, @ERROR_MESSAGE = @MESSAGE, @ERROR_PROCESS_MESSAGE = @FULLMESSAGE, @ADDITIONAL_INFO = @ADDITIONALINFO";
        /// <summary>
        /// The IF EXISTS guard means a database without VersionData returns no result set instead
        /// of an error.
        /// </summary>
        internal const string FindVersion = "IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.tables WHERE table_name = 'VersionData') EXECUTE Select_VersionData";
    }
}

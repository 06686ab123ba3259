/*
 * Tests the SQL helper against the program's schema: a stored procedure read with a BAC parameter,
 * inline insert, update, select and delete on the RO table, and a SqlException from a failing
 * statement. RO rows are keyed by RO number, open date and the configured BAC, and Key builds
 * those three parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// MSSQLDbHelper against the SQL Server stand-in and the program's schema.
	/// </summary>
	public class DatabaseTests
	{
		public DatabaseTests()
		{
			// xUnit creates a new instance for each test, so this runs before every test.
			ProgramFolder.Use();
		}

		[Fact]
		public void ProcedureWithParameterReturnsTypedColumns()
		{
			SqlParameter[] prms = { MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, OWSConfigManager.Settings.BACCode) };
			SqlDataReader reader = MSSQLDbHelper.ExecuteReader(SqlConstants.Execute_Command.Select.BAC, prms);
			try
			{
				Assert.True(reader.Read());
				// The DealerName column returned for the configured BAC must equal the configured
				// dealership name.
				Assert.Equal(OWSConfigManager.Settings.DealershipName, reader.GetString(reader.GetOrdinal("DealerName")));
			}
			finally
			{
				reader.Close();
			}
		}

		[Fact]
		public void InlineStatementsInsertAndUpdateByParameters()
		{
			// The time gives a fresh RO number, such as DB140509 at 14:05:09: 8 characters, within
			// the VarChar(10) parameter.
			string ro = "DB" + DateTime.Now.ToString("HHmmss");
			DateTime openDate = DateTime.Today;
			// Key builds new parameters on each call, because a SqlParameter already attached to
			// one command cannot be added to another.
			MSSQLDbHelper.ExecuteNonQuery("INSERT INTO RO (RONum, OpenDate, BAC) VALUES (@RONUM, @OPENDATE, @BAC)", Key(ro, openDate), null);
			MSSQLDbHelper.ExecuteSqlUpdate("RO", new[] { MSSQLDbHelper.CreateSqlParameter("@CUSTNAME", SqlDbType.VarChar, 30, "Jane Doe") }, Key(ro, openDate));

			DataTable row = MSSQLDbHelper.ExecuteDataTable(SqlConstants.SQL_Record_Exists.RO, Key(ro, openDate));
			Assert.Equal("Jane Doe", row.Rows[0]["CustName"]);
			Assert.Equal(openDate, (DateTime)row.Rows[0]["OpenDate"]);
			// The row is deleted at the end, so later runs do not meet the same key.
			MSSQLDbHelper.ExecuteNonQuery("DELETE FROM RO WHERE RONum = @RONUM AND OpenDate = @OPENDATE AND BAC = @BAC", Key(ro, openDate), null);
		}

		[Fact]
		public void FailingStatementThrowsSqlException()
		{
			Assert.Throws<SqlException>(() => MSSQLDbHelper.ExecuteNonQuery("EXECUTE Select_No_Such_Procedure", null, null));
		}

		private static SqlParameter[] Key(string ro, DateTime openDate)
		{
			// Size 0 is given for the DateTime parameter, whose type has a fixed size.
			return new[] {
				MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 10, ro),
				MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, openDate),
				MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 15, OWSConfigManager.Settings.BACCode) };
		}
	}
}

/*
 * Calls the main window's static GetStandardCodes for each code list, which requests the list from
 * the service configured as StarmsUrl, reads the reply and stores it. The tests then check the
 * stored rows through the cached tables and through the concern-code child and parent procedures.
 * Dispose empties all three code tables and reloads the caches. One test wraps its call in
 * EmptyReplyService to get a reply without payload.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// Downloading the standard code lists from the warranty service stand-in (its codes.xml) and
	/// storing them, through the main window's request → reply → store path.
	/// </summary>
	public class StandardCodesTests : IDisposable
	{
		private readonly DialogWatch _dialogs = new DialogWatch();

		public StandardCodesTests()
		{
			ProgramFolder.Use();
			XmlFileNames.VerifyXmlDirectory();
		}

		public void Dispose()
		{
			// The sample database starts with empty code lists; leave them so.
			MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Delete.CONCERN_CODES, null, null);
			MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Delete.CONDITION_CODES, null, null);
			MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Delete.DAMAGE_CODES, null, null);
			// Reloading after the deletes keeps the cached tables in step with the emptied tables
			// for later tests.
			CacheManager.LoadCachedTables();
			_dialogs.Dispose();
		}

		[Fact]
		public void DownloadedListsReplaceTheStoredOnesAndFillTheCache()
		{
			Assert.True(Main.FrmMain.GetStandardCodes(CacheManager.StandardCodeType.Concern_Codes));
			Assert.True(Main.FrmMain.GetStandardCodes(CacheManager.StandardCodeType.Condition_Codes));
			Assert.True(Main.FrmMain.GetStandardCodes(CacheManager.StandardCodeType.Damage_Codes));
			// Condition codes are fetched twice, and the assert below still expects four rows, so
			// a second download replaces the list instead of adding to it.
			Assert.True(Main.FrmMain.GetStandardCodes(CacheManager.StandardCodeType.Condition_Codes));
			Assert.Equal(string.Empty, _dialogs.Messages);

			// Each entry is code, a space, and its description; the cached concern table holds
			// only top-level codes such as ^A and ^B.
			Assert.Equal(new[] { "^A Noise", "^B Leak" }, Rows(CacheManager.COMPLAINTCODESTOP, "ConcernCode", "ConcernCodeDesc"));
			Assert.Equal(new[] { "01 Part failed in service", "02 Part damaged in shipping", "03 Wrong part supplied", "04 Part missing from kit" },
				Rows(CacheManager.CONDITIONCODES, "ConditionCode", "ConditionCodeDesc"));
			// Damage codes are listed as type and code, sorted by type; DN's description is
			// checked apart from them.
			Assert.Equal(new[] { "AREA 01", "AREA 02", "AREA 03", "SEVERITY 1", "SEVERITY 2", "SEVERITY 3", "TYPE CH", "TYPE DN", "TYPE SC" },
				Rows(CacheManager.DAMAGECODES, "DamageCodeType", "DamageCode"));
			Assert.Equal("Dent", CacheManager.DAMAGECODES.Select("DamageCode = 'DN'")[0]["DamageCodeDesc"]);
		}

		[Fact]
		public void ConcernCodeValuesAreStoredAsTheirChildren()
		{
			Assert.True(Main.FrmMain.GetStandardCodes(CacheManager.StandardCodeType.Concern_Codes));

			// Concern codes form a tree: ^A holds ^A1 and ^A2, ^A1 holds A10 and A11, and A10 has
			// no children; Parent walks the same links upward.
			Assert.Equal(new[] { "^A1 Engine noise", "^A2 Brake noise" }, Children("^A"));
			Assert.Equal(new[] { "A10 Engine knocks when cold", "A11 Engine ticks at idle" }, Children("^A1"));
			Assert.Equal(new[] { "B20 Coolant leaks at the radiator" }, Children("^B2"));
			Assert.Empty(Children("A10"));
			Assert.Equal("^A1", Parent("A10"));
			Assert.Equal("^A", Parent("^A1"));
		}

		[Fact]
		public void ReplyWithoutPayloadLeavesTheStoredCodes()
		{
			Assert.True(Main.FrmMain.GetStandardCodes(CacheManager.StandardCodeType.Condition_Codes));
			// Emptying the stored list lets the reload below show whether anything was written
			// again.
			MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Delete.CONDITION_CODES, null, null);

			using (new EmptyReplyService())
			{
				// A reply with an empty FOWSResponse makes GetStandardCodes return false.
				Assert.False(Main.FrmMain.GetStandardCodes(CacheManager.StandardCodeType.Condition_Codes));
			}

			// The earlier reply is not read and stored again.
			CacheManager.LoadCachedTables();
			Assert.Empty(CacheManager.CONDITIONCODES.Rows);
		}

		private static string[] Rows(DataTable table, string first, string second)
		{
			// Concatenating object with string turns DBNull into empty text, so a null column
			// leaves just the space.
			return table.Rows.Cast<DataRow>().Select(r => r[first] + " " + r[second]).ToArray();
		}

		private static string[] Children(string code)
		{
			return Rows(MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.COMPLAINT_CODE_CHILDREN,
				new[] { MSSQLDbHelper.CreateSqlParameter("@CONCERNCODE", SqlDbType.VarChar, 20, code) }), "ConcernCode", "ConcernCodeDesc");
		}

		private static string Parent(string code)
		{
			// Rows[0] needs a parent row; a code without one makes the indexer throw.
			return MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.COMPLAINT_CODE_PARENT,
				new[] { MSSQLDbHelper.CreateSqlParameter("@CONCERNCODEVALUE", SqlDbType.VarChar, 20, code) }).Rows[0]["ConcernCode"].ToString();
		}
	}
}

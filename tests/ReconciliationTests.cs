/*
 * Runs claim reconciliation against a fresh sample DMS and database. In the full path, a repair
 * order is written into the sample DMS data files, loaded by Worker, and sent through clsGCla and
 * ClsCommunications. FrmMain.GetReconciliation then fetches the payment, stores it in SQL and
 * writes the DMS payment files. Other tests call narrower pieces directly:
 * Worker.WriteAmfcspadtoDms, modResendRecToDMS with the server name blanked, clsReadReconciliation
 * on a hand-built reply, and PrintReconciliation previewed to count its pages. Stored rows are
 * read back with the CR_ Select procedures, and DMS records with ApgFile field reads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using GarbeTro.ClaimReconciliation;
using GarbeTro.Communications;
using VeltaRio.Common;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// Claim reconciliation: a claim submitted through the program's submit code and paid by the
	/// warranty service stand-in is requested, stored and written to the DMS payment files
	/// (FrmMain.GetReconciliation); the reader, the DMS write and the report mended here.
	/// </summary>
	public class ReconciliationTests : IDisposable
	{
		/// <summary>
		/// The root of the fresh sample DMS. Every ApgFile path is built under its APG folder.
		/// </summary>
		private readonly string _dms;
		private readonly string _bac;
		/// <summary>
		/// Next's upper bound is exclusive, so this is always six digits, 200000 to 999999.
		/// Appended to the 11-character VIN prefix, it makes a 17-character VIN.
		/// </summary>
		private readonly string _ro = new Random().Next(200000, 1000000).ToString();
		private readonly DialogWatch _dialogs = new DialogWatch();

		public ReconciliationTests()
		{
			ProgramFolder.Use();
			XmlFileNames.VerifyXmlDirectory();
			_dms = SampleDms.Fresh();
			_bac = OWSConfigManager.Settings.BACCode;
		}

		public void Dispose()
		{
			_dialogs.Dispose();
		}

		[Fact]
		public void PaidClaimIsStoredWithItsAmountsPartsLaborTaxAndDeductible()
		{
			SubmitClaim();
			// Today is both the from date and the to date. The false-or-true result and the empty
			// message log are both checked.
			Assert.True(Main.FrmMain.GetReconciliation(DateTime.Today, DateTime.Today));
			Assert.Equal(string.Empty, _dialogs.Messages);

			// Single requires exactly one reconciliation of this repair order within the past
			// year. Its paid date then keys every later Select.
			DateTime paid = (DateTime)Select(SqlConstants.Execute_Command.Select.CR_BY_RONUM,
				Prm("@AYEARAGO", SqlDbType.DateTime, 0, DateTime.Today.AddYears(-1))).Rows.Cast<DataRow>().Single()["DateClaimPaid"];
			Assert.Equal(DateTime.Today, paid);
			DataRow job = Select(SqlConstants.Execute_Command.Select.CR_RO_JOBS, PaidDate(paid)).Rows.Cast<DataRow>().Single();
			Assert.Equal("1", job["JobNum"]);
			// The total 302.40 is labor 240.00 plus parts 62.40 from SubmitClaim. Misc is 0 and
			// tax is counted separately.
			Assert.Equal(new[] { 302.40m, 240.00m, 62.40m, 0m, 18.14m }, new[] { "TotalClaimAmt", "LaborAmt", "PartsAmt", "MiscAmt", "TaxAmt" }.Select(c => (decimal)job[c]).ToArray());
			Assert.Equal(new[] { "11", "01", "D" }, new[] { job["ClaimType"], job["ClaimStatus"], job["ClaimOrigin"] });

			DataRow tax = Select(SqlConstants.Execute_Command.Select.CR_RO_TAXES, PaidDate(paid)).Rows.Cast<DataRow>().Single();
			Assert.Equal("Sales Tax", tax["TaxDesc"]);
			Assert.Equal(18.14m, (decimal)tax["TaxAmt"]);
			DataRow part = Select(SqlConstants.Execute_Command.Select.CR_RO_PARTS, PaidDate(paid)).Rows.Cast<DataRow>().Single();
			Assert.Equal(new object[] { "SCRAP", 1m, 62.40m }, new[] { part["ReturnDestinationCode"], part["Qty"], part["PartAmt"] });
			DataRow labor = Select(SqlConstants.Execute_Command.Select.CR_RO_LABOR, PaidDate(paid)).Rows.Cast<DataRow>().Single();
			Assert.Equal(new object[] { "12A05A", 2m, 240.00m }, new[] { labor["LaborOp"], labor["LaborHours"], labor["LaborAmt"] });
			DataRow deductible = Select(SqlConstants.Execute_Command.Select.CR_RO_DEDUCTIBLES, PaidDate(paid)).Rows.Cast<DataRow>().Single();
			Assert.Equal(30.24m, (decimal)deductible["DeductibleAmt"]);
		}

		[Fact]
		public void PaidClaimIsWrittenToTheDmsPaymentFiles()
		{
			SubmitClaim();
			Assert.True(Main.FrmMain.GetReconciliation(DateTime.Today, DateTime.Today));
			Assert.Equal(string.Empty, _dialogs.Messages);
			// PRDT holds the paid date in the packed form JDPack gives, so today is packed the
			// same way for the comparison.
			string paid = new ApgFile().JDPack(DateTime.Today, false).ToString();

			ApgFile payment = Find("AMFCSPA", f => f.FidGet("PAC").Trim() == _bac && f.FidGet("PRDT").Trim() == paid);
			Assert.Equal("0.00", payment.FidGet("ESPREG").Trim());
			payment.Close();

			ApgFile ro = Find("AMFCSPAM", f => f.FidGet("RO").Trim() == _ro);
			// The VIN is built the same way as in SubmitClaim. WDED is expected to equal the
			// deductible stored in SQL.
			Assert.Equal(new[] { _bac, paid, "1FTFW1E50NF" + _ro, "30.24" }, new[] { "PAC", "PRDT", "VIN", "WDED" }.Select(n => ro.FidGet(n).Trim()).ToArray());
			ro.Close();

			ApgFile job = Find("AMFCSPAD", f => f.FidGet("RO").Trim() == _ro);
			Assert.Equal(new[] { paid, "1", "302.40", "240.00", "62.40", "0.00", "18.14", "1" },
				new[] { "PRDT", "REPNO", "TCLM", "TLAB", "TPAR", "TMISC", "TTAX", "REPNOC" }.Select(n => job.FidGet(n).Trim()).ToArray());
			// Index 0 reads the first occurrence of the repeating part and labor fields.
			// Quantities have three decimals and amounts two, and the part number is expected in
			// the form the write stores.
			Assert.Equal(new[] { "ML3Z!6701!A", "1.000", "62.40" }, new[] { "PN", "PQTY", "PCOS" }.Select(n => job.FidGet(n, 0).Trim()).ToArray());
			Assert.Equal(new[] { "12A05A", "2.000", "240.00" }, new[] { "LOP", "AU", "LSAL" }.Select(n => job.FidGet(n, 0).Trim()).ToArray());
			job.Close();
		}

		[Fact]
		public void TaxTotalGoesToTheTaxFieldAndLeavesTheMiscTotal()
		{
			Worker worker = new Worker();
			worker.SetWorkingFolders();
			// The arguments are total 120.50, labor 80, parts 28, misc 12.50 and tax 7.23. 80 + 28
			// + 12.50 = 120.50, so the tax lies outside the total and must not land in TMISC.
			worker.WriteAmfcspadtoDms(_bac, DateTime.Today, _ro, "1", 120.50m, 80m, 28m, 12.50m, 7.23m, null, null, null, 1);

			ApgFile job = Find("AMFCSPAD", f => f.FidGet("RO").Trim() == _ro);
			Assert.Equal("12.50", job.FidGet("TMISC").Trim());
			Assert.Equal("7.23", job.FidGet("TTAX").Trim());
			job.Close();
		}

		[Fact]
		public void FailedLookupStopsTheWriteToTheDms()
		{
			StoreJobWithExceptions();
			DateTime paid = new DateTime(2001, 2, 3);
			// The rows are loaded before the server name is blanked, because this query itself
			// needs the connection.
			DataTable ros = MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.CR_ROS, new[] { Bac(), PaidDate(paid) });
			string server = OWSConfigManager.Settings.ServerName;
			// With no server named, the lookups' connections cannot be opened.
			OWSConfigManager.Settings.ServerName = string.Empty;
			try
			{
				Assert.ThrowsAny<Exception>(() => new modResendRecToDMS().ResendRecToDms(_bac, paid, 0m, ros));
			}
			finally
			{
				// Restored in finally because the settings object is shared, and later tests must
				// be able to connect again.
				OWSConfigManager.Settings.ServerName = server;
			}
		}

		[Fact]
		public void EveryExceptionCodeOfAJobIsRead()
		{
			clsReadReconciliation reply = Read("<ows:JobReconciliationExtended><star:JobNumberString>01</star:JobNumberString><ows:DispositionReasonExtended>" +
				"<ows:ExceptionCodes><star:Code>W101</star:Code><star:ExceptionText>Labor time reduced</star:ExceptionText></ows:ExceptionCodes>" +
				"<ows:ExceptionCodes><star:Code>W205</star:Code><star:ExceptionText>Part price adjusted</star:ExceptionText></ows:ExceptionCodes>" +
				"</ows:DispositionReasonExtended></ows:JobReconciliationExtended>");

			// Both ExceptionCodes elements of the job are expected, in document order.
			ExceptionCodes[] exceptions = reply.ServiceAdvisory[0].Dispositions[0].RepairOrder[0].JobList[0].ExceptionList;
			Assert.Equal(new[] { "W101 Labor time reduced", "W205 Part price adjusted" }, exceptions.Select(x => x.ExceptionCode + " " + x.ExceptionText).ToArray());
		}

		[Fact]
		public void PaidDateIsTheDayTheReplyNames()
		{
			// An empty job list still gives one disposition, whose paid date comes from
			// ProcessDate.
			DateTime paid = Read(string.Empty).ServiceAdvisory[0].Dispositions[0].DateClaimPaid;
			Assert.Equal(new DateTime(2015, 3, 6), paid);
			// The date-only value must not be marked as UTC, so it does not shift when converted
			// to local time.
			Assert.NotEqual(DateTimeKind.Utc, paid.Kind);
		}

		[Fact]
		public void ExceptionsThatOverflowThePageGoOnTheNextPage()
		{
			StoreJobWithExceptions(Enumerable.Range(1, 80).Select(n => "Exception " + n).ToArray());
			// 80 exceptions cannot fit on one or two pages.
			Assert.True(PreviewPages() >= 3);
			Assert.Equal(string.Empty, _dialogs.Messages);
		}

		[Fact]
		public void LongExceptionTextWithoutASpaceInItsFirstLineIsWrapped()
		{
			// 120 characters with no space must be broken to fit, and the whole job still has to
			// fit on one page.
			StoreJobWithExceptions(new string('X', 120) + " reviewed");
			Assert.Equal(1, PreviewPages());
			Assert.Equal(string.Empty, _dialogs.Messages);
		}

		#region Helpers

		/// <summary>
		/// Puts a repair order with one warranty job (labor 240.00, one part 62.40) into the sample
		/// DMS, loads it with the program's DMS load, marks the job ready (claim type 11) and
		/// submits it with the program's claim document (clsGCla) to the warranty service
		/// stand-in, which pays it; the job is then marked sent, as the program does.
		/// </summary>
		private void SubmitClaim()
		{
			// The layout folder and file number are passed through to ApgFile.Open. FidPut takes
			// the value first and the field name second.
			ApgFile header = OpenSample("ASROFWM", "S", 60);
			header.RClear();
			foreach (string[] field in new[] {
				new[] { "RO", _ro }, new[] { "OMO", DateTime.Today.ToString("MM") }, new[] { "ODAY", DateTime.Today.ToString("dd") },
				new[] { "OYR", DateTime.Today.ToString("yyyy") }, new[] { "DLST", " " }, new[] { "YR", "2022" }, new[] { "MAKE", "FORD" },
				new[] { "MODEL", "F-150 XLT" }, new[] { "NAME", "Reconciliation Test" }, new[] { "VIN", "1FTFW1E50NF" + _ro },
				new[] { "ADVC", "07" }, new[] { "ODOM", "42118" } })
			{
				header.FidPut(field[1], field[0]);
			}
			// Write returns 0 on success, and this is asserted before the file is closed.
			Assert.Equal(0, header.Write());
			header.Close();
			ApgFile line = OpenSample("ASROFWD", "S", 61);
			line.RClear();
			foreach (string[] field in new[] {
				new[] { "RO", _ro }, new[] { "JOB", "1" }, new[] { "PAY", "W" }, new[] { "LOP", "12A05A" }, new[] { "DESC", "Engine oil leak" },
				new[] { "HRS", "2.0" }, new[] { "LAMT", "240.00" }, new[] { "TECC", "03" }, new[] { "PAMT", "62.40" } })
			{
				line.FidPut(field[1], field[0]);
			}
			// The part fields repeat, so the first part goes in at index 0.
			line.FidPut("ML3Z-6701-A", "PN", 0);
			line.FidPut("1", "PQTY", 0);
			line.FidPut("62.40", "PCOS", 0);
			Assert.Equal(0, line.Write());
			line.Close();

			// LoadNewRosFromDms reads the new DMS repair order into SQL. The job is then marked R
			// with claim type 11 so the claim document picks it up.
			new Worker().LoadNewRosFromDms();
			Execute("UPDATE RO_Jobs SET LineStatus = 'R', ClaimType = '11' WHERE RONum = @RONUM AND BAC = @BAC", Ro(), Bac());

			RepairOrderData repairOrder = new RepairOrderData();
			repairOrder.Load(_ro, DateTime.Today.ToString("MM/dd/yyyy"), _bac);
			clsGCla claims = new clsGCla();
			claims.AddRepairOrder(repairOrder);
			string batch = Path.GetTempFileName();
			using (FileStream file = File.Create(batch))
			{
				claims.WriteXml(file);
			}
			// The reply is written next to the batch file with ".reply" added, and it must name
			// this repair order.
			Assert.True(ClsCommunications.Communications(batch, batch + ".reply", "TransmitWarrantyClaim", "ProcessRepairOrder", "5.2.4"));
			Assert.Contains(_ro, File.ReadAllText(batch + ".reply"));
			File.Delete(batch);
			File.Delete(batch + ".reply");
			// The job is then marked D, as sent, before reconciliation runs.
			Execute("UPDATE RO_Jobs SET LineStatus = 'D' WHERE RONum = @RONUM AND BAC = @BAC", Ro(), Bac());
		}

		/// <summary>
		/// A reconciliation reply, paid 2015-03-06, for this test's repair order with these jobs,
		/// read by clsReadReconciliation.
		/// </summary>
		private clsReadReconciliation Read(string jobs)
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file,
				"<star:ShowServiceProcessingAdvisory xmlns:star=\"http://www.starstandard.org/STAR/5\" xmlns:ows=\"urn:ford/WarrantyClaim/Extended/ServiceProcessingAdvisory/v1.0\">" +
				"<star:ShowServiceProcessingAdvisoryDataArea><star:ServiceProcessingAdvisory><ows:ServiceProcessingAdvisoryHeaderExtended>" +
				"<ows:DispositionPaymentsExtended><star:ProcessDate>2015-03-06</star:ProcessDate><ows:RepairOrderReconciliation>" +
				"<star:DocumentID>" + _ro + "</star:DocumentID>" + jobs + "</ows:RepairOrderReconciliation></ows:DispositionPaymentsExtended>" +
				"</ows:ServiceProcessingAdvisoryHeaderExtended></star:ServiceProcessingAdvisory></star:ShowServiceProcessingAdvisoryDataArea>" +
				"</star:ShowServiceProcessingAdvisory>");
			clsReadReconciliation reply = new clsReadReconciliation();
			Assert.True(reply.LoadFile(file));
			File.Delete(file);
			return reply;
		}

		/// <summary>
		/// Stores a reconciliation of one job (paid 2001-02-03) with these exception texts.
		/// </summary>
		private void StoreJobWithExceptions(params string[] texts)
		{
			DateTime paid = new DateTime(2001, 2, 3);
			// The disposition for this BAC and paid date is shared by every test and run, so it is
			// inserted only if missing. The RO and job rows are added for this test's own repair
			// order.
			if (MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.CR_DISPOSITION, new[] { Bac(), PaidDate(paid) }).Rows.Count == 0)
			{
				Execute(SqlConstants.Execute_Command.Insert.CR_DISPOSITION, Bac(), PaidDate(paid),
					Prm("@GENERATIONDATE", SqlDbType.DateTime, 0, paid), Prm("@ESPREGISTRATIONAMT", SqlDbType.Money, 0, 0m));
			}
			Execute(SqlConstants.Execute_Command.Insert.CR_RO, Bac(), PaidDate(paid), Ro(), Prm("@VIN", SqlDbType.VarChar, 17, "1FTFW1E50NF" + _ro));
			Execute(SqlConstants.Execute_Command.Insert.CR_RO_JOB, Bac(), PaidDate(paid), Ro(), Prm("@JOBNUM", SqlDbType.VarChar, 2, "1"),
				Prm("@TOTALCLAIMAMT", SqlDbType.Money, 0, 100m), Prm("@LABORAMT", SqlDbType.Money, 0, 100m), Prm("@PARTSAMT", SqlDbType.Money, 0, 0m),
				Prm("@MISCAMT", SqlDbType.Money, 0, 0m), Prm("@CLAIMTYPE", SqlDbType.VarChar, 2, "11"), Prm("@CLAIMSTATUS", SqlDbType.VarChar, 2, "02"),
				Prm("@CLAIMORIGIN", SqlDbType.VarChar, 2, "D"), Prm("@CLAIMID", SqlDbType.Int, 0, 1));
			// Codes are "W0", "W1" and so on, with auto IDs starting at 1. With no texts, the job
			// has no exceptions.
			for (int n = 0; n < texts.Length; n++)
			{
				Execute(SqlConstants.Execute_Command.Insert.CR_RO_JOB_EXCEPTION, Bac(), PaidDate(paid), Ro(), Prm("@JOBNUM", SqlDbType.VarChar, 2, "1"),
					Prm("@CLAIMID", SqlDbType.Int, 0, 1), Prm("@EXCEPTIONAUTOID", SqlDbType.Int, 0, n + 1),
					Prm("@EXCEPTIONCODE", SqlDbType.VarChar, 4, "W" + n), Prm("@EXCEPTIONTEXT", SqlDbType.VarChar, 2000, texts[n]));
			}
		}

		/// <summary>
		/// The number of pages of the reconciliation report of the stored job, as its preview
		/// draws them.
		/// </summary>
		private int PreviewPages()
		{
			PrintReconciliation report = new PrintReconciliation();
			report.Bac = _bac;
			report.RoNum = _ro;
			report.ClaimPaidDate = new DateTime(2001, 2, 3);
			// Uses the same fixed paid date as StoreJobWithExceptions, with the generation date in
			// its current-culture string form.
			report.GenerationDate = new DateTime(2001, 2, 3).ToString();
			report.Deductible = string.Empty;
			PrintDocument document = report.PrintOrPreview(CacheManager.PrintPreview.Preview);
			// The test attaches the report's page handler itself. The preview controller then
			// collects each page drawn in memory, so the count is the number of pages drawn.
			document.PrintPage += report.PrtDocPrintPage;
			PreviewPrintController preview = new PreviewPrintController();
			document.PrintController = preview;
			document.Print();
			return preview.GetPreviewPageInfo().Length;
		}

		/// <summary>
		/// The first record of the DMS file (in this test's sample DMS) that matches.
		/// </summary>
		private ApgFile Find(string name, Func<ApgFile, bool> match)
		{
			ApgFile file = OpenSample(name, "FF", 62);
			// Positions at the first record, then reads forward until Read returns nonzero.
			file.Posn("", AVBPOSNFLAGS.aAPG_FIRST);
			while (file.Read(AVBREADWRITEFLAGS.aAPG_FIND_NEXT) == 0)
			{
				if (match(file))
				{
					// The file is returned still open, positioned on the match; the caller reads
					// fields from it and closes it.
					return file;
				}
			}
			// If nothing matched, the file is closed here and the test fails with the file's name.
			file.Close();
			throw new Xunit.Sdk.XunitException("No matching record in " + name + ".DAT");
		}

		private ApgFile OpenSample(string name, string layoutFolder, int fileNum)
		{
			ApgFile file = new ApgFile();
			// The data file is DATA/name.DAT and its layout is AD/layoutFolder/name.FID, opened in
			// random mode. Open must return 0.
			Assert.Equal(0, file.Open(Path.Combine(_dms, "APG", "DATA", name + ".DAT"), Path.Combine(_dms, "APG", "AD", layoutFolder, name + ".FID"), "",
				fileNum, AVBFILEMODES.AVBRANDOM, 0));
			return file;
		}

		/// <summary>
		/// The rows of a Select procedure for this test's repair order (@BAC, @RONUM and the
		/// given parameters).
		/// </summary>
		private DataTable Select(string procedure, params SqlParameter[] prms)
		{
			// BAC and RONUM are always passed first, followed by the extra parameters.
			return MSSQLDbHelper.ExecuteDataTable(procedure, new[] { Bac(), Ro() }.Concat(prms).ToArray());
		}

		private static void Execute(string procedure, params SqlParameter[] prms)
		{
			MSSQLDbHelper.ExecuteNonQuery(procedure, prms, null);
		}

		private SqlParameter Bac()
		{
			return Prm("@BAC", SqlDbType.VarChar, 15, _bac);
		}

		private SqlParameter Ro()
		{
			return Prm("@RONUM", SqlDbType.VarChar, 10, _ro);
		}

		private static SqlParameter PaidDate(DateTime paid)
		{
			return Prm("@DATECLAIMPAID", SqlDbType.DateTime, 0, paid);
		}

		private static SqlParameter Prm(string name, SqlDbType type, int size, object value)
		{
			return MSSQLDbHelper.CreateSqlParameter(name, type, size, value);
		}

		#endregion
	}
}

/*
 * Tests for the common library's file formats, logging, checksum, layout reader and date box, plus
 * its error reports and event logs as posted over HTTP to a local receiver. Three static helpers
 * serve both classes: TempFile gives a unique temp path, Run starts a program and fails the test
 * on a nonzero exit code, and Items reads a collection member through reflection. The post tests
 * share one Receiver per class, which starts the receiver on a free loopback port, reads back the
 * newest saved post and kills the receiver on disposal. The error report is sent from a separate
 * application domain, because only that domain's configuration file holds the submit address.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VeltaRio.Canada.Controls;
using VeltaRio.Common;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// The common library's own jobs: the dealer record, CSV and INI files, the log, CRC-32, layout
	/// files and the data-entry box. The dealer test reads the sample DMS at AVB32_ROOT
	/// (stubs/avb32/make-sample-dms.sh).
	/// </summary>
	public class CommonLibraryTests
	{
		[Fact]
		public void DealerInfoReadsTheDealerRecord()
		{
			DealerInfo dealer = new DealerInfo(@"C:\APG\DATA");

			Assert.Equal("73541201", dealer.ACNO);
			Assert.Equal("Riverside Motors", dealer.NM);
			Assert.Equal("Springfield, IL 62701", dealer.CS);
		}

		[Fact]
		public void CsvFileRoundTripKeepsQuotedCommas()
		{
			string file = TempFile(".csv");
			// The stream is disposed before the file is read back, so both rows are flushed and
			// the file is no longer held open.
			using (FileStream output = new FileStream(file, FileMode.Create))
			{
				CsvFile.WriteLine(new string[] { "RO", "CUSTOMER", "CITY" }, output);
				CsvFile.WriteLine(new string[] { "100101", "Carter, John", "Springfield, IL 62701" }, output);
			}
			DataTable table = new DataTable();
			// The assertions below expect one row of three columns, so with true the header line
			// is not loaded as a data row.
			CsvFile.LoadDataTable(ref table, file, true);

			// Only fields that hold a comma are quoted, and every line ends in CRLF.
			Assert.Equal("RO,CUSTOMER,CITY\r\n100101,\"Carter, John\",\"Springfield, IL 62701\"\r\n", File.ReadAllText(file));
			Assert.Single(table.Rows.Cast<DataRow>());
			Assert.Equal(new object[] { "100101", "Carter, John", "Springfield, IL 62701" }, table.Rows[0].ItemArray);
		}

		[Fact]
		public void IniFileRoundTrip()
		{
			IniFile ini = new IniFile();
			ini.FILE = TempFile(".ini");
			ini.WriteKey("Dealer", "ACNO", "73541201");
			ini.WriteKey("Dealer", "Name", "Riverside");
			ini.WriteKey("Upload", "Retries", "3");
			// Writing Name a second time replaces its value rather than adding a key, so the
			// Dealer section ends with two keys, ACNO and Name.
			ini.WriteKey("Dealer", "Name", "Riverside Motors");

			Assert.Equal("Riverside Motors", IniFile.ReadKey(ini.FILE, "Dealer", "Name"));
			Assert.Equal(3, ini.ReadKeyInt("Upload", "Retries"));
			// A key that is not in the file reads as an empty string, not null.
			Assert.Equal("", ini.ReadKey("Upload", "Missing"));
			Hashtable dealer = IniFile.ReadSectionHashTable(ini.FILE, "Dealer");
			Assert.Equal(2, dealer.Count);
			Assert.Equal("73541201", dealer["ACNO"]);
			Assert.Equal("Riverside Motors", dealer["Name"]);
		}

		[Fact]
		public void LogCommonWriteLogAppendsACsvRowWithDateAndTime()
		{
			string file = TempFile(".log");
			LogCommon.WriteLog(file, new string[] { "Claim 7, RO 100101", "sent" });
			LogCommon.WriteLog(file, "say \"hi\"");

			string[] lines = File.ReadAllLines(file);
			Assert.Equal(2, lines.Length);
			// Each row begins with a yyyy-MM-dd date and an HH:mm:ss time; the value with a comma
			// is quoted and the plain value is not.
			Assert.Matches("^\\d{4}-\\d{2}-\\d{2},\\d{2}:\\d{2}:\\d{2},\"Claim 7, RO 100101\",sent$", lines[0]);
			// The quotes of the value are doubled once.
			Assert.EndsWith(",\"say \"\"hi\"\"\"", lines[1]);
		}

		[Fact]
		public void Crc32OfKnownText()
		{
			Stream text = new MemoryStream(Encoding.ASCII.GetBytes("123456789"));

			// CBF43926 is the standard CRC-32 check value of "123456789"; it exceeds int.MaxValue,
			// hence the unchecked cast, and the stream goes by ref, so it must be a Stream
			// variable.
			Assert.Equal(unchecked((int)0xCBF43926), new CRC32().GetCrc32(ref text));
		}

		[Fact]
		public void ApgFidFileReadsALayout()
		{
			// A key part past offset 255 (CODE at 0x105) is read at its full offset.
			string fid = TempFile(".FID");
			string top = SampleDms.Top();
			// Builds avbtool quietly with make, then runs it to write a layout of three fields and
			// two keys.
			Run("make", "-s -C " + Path.Combine(top, "stubs", "avb32") + " avbtool");
			// Traced offsets: RO takes 0 to 5, NOTE (255 bytes) starts at 6, so CODE (size 2,
			// three repetitions) starts at 6 + 255 = 261.
			Run(Path.Combine(top, "stubs", "avb32", "avbtool"), "fid " + fid + " \"RO:6:RO number\" \"NOTE:255:Note\" \"CODE:2x3:Code\" key=RO key=RO+CODE");

			ApgFidFile layout = new ApgFidFile(fid);

			Assert.Equal(268, layout.RECORDLENGTH);
			Assert.Equal(3, Items(layout, "FIELDS").Count);
			ApgFidField code = Items(layout, "FIELDS").Cast<ApgFidField>().Single(f => f.NAME == "CODE");
			Assert.Equal(261, code.OFFSET);
			Assert.Equal(2, code.SIZE);
			Assert.Equal(3, code.REPS);
			Assert.Equal("Code", code.DESCRIPTION);
			Assert.Equal(2, Items(layout, "INDEXES").Count);
			ApgFidIndex key2 = Items(layout, "INDEXES").Cast<ApgFidIndex>().Single(i => i.NAME == "KEY2");
			// KEY2's length is 12: the 6 bytes of RO plus the 2 × 3 bytes of CODE.
			Assert.Equal(12, key2.LENGTH);
			Assert.Equal(new[] { "RO", "CODE" }, Items(key2, "INDEXFIELDS").Cast<ApgFidIndexField>().Select(f => f.NAME));
			// CODE keeps its field offset of 261 inside the index as well.
			Assert.Equal(261, Items(key2, "INDEXFIELDS").Cast<ApgFidIndexField>().Last().OFFSET);
		}

		[Fact]
		public void AscTextBoxRefusesABadDate()
		{
			Form form = new Form();
			AscTextBox box = new AscTextBox();
			box.FIELDTYPE = E_FIELDTYPE.D_Date;
			box.MaxLength = 8;
			form.Controls.Add(box);
			try
			{
				// The form is shown before validation and closed in finally, even when an
				// assertion fails.
				form.Show();
				Color normal = box.BackColor;
				// Month 13 and day 45 make the date invalid, so validation fails and the box turns
				// light red (255, 192, 192).
				box.Text = "13/45/99";

				Assert.False(form.ValidateChildren());
				Assert.Equal(Color.FromArgb(255, 192, 192), box.BackColor);
				// A valid date passes and restores the colour read before any text was entered.
				box.Text = "12/31/99";
				Assert.True(form.ValidateChildren());
				Assert.Equal(normal, box.BackColor);
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// The items of a Microsoft.VisualBasic.Collection property or field, as a list (this project
		/// does not reference Microsoft.VisualBasic).
		/// </summary>
		internal static IList Items(object owner, string member)
		{
			// A property is tried first and a field second; if the member is neither, GetField
			// returns null and the call throws NullReferenceException.
			PropertyInfo property = owner.GetType().GetProperty(member);
			// The cast holds for the Visual Basic Collection because that type implements IList,
			// which also lets callers Add to it.
			return (IList)(property != null ? property.GetValue(owner) : owner.GetType().GetField(member).GetValue(owner));
		}

		internal static string TempFile(string extension)
		{
			// Format "N" gives 32 hex digits with no dashes, so names do not collide; with an
			// empty extension the path serves as the receiver's folder.
			return Path.Combine(Path.GetTempPath(), "common-" + Guid.NewGuid().ToString("N") + extension);
		}

		internal static void Run(string program, string arguments)
		{
			ProcessStartInfo start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			using (Process p = Process.Start(start))
			{
				// Both streams are read to their end before waiting, and their text becomes the
				// failure message when the exit code is not 0.
				string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
				p.WaitForExit();
				Assert.True(p.ExitCode == 0, program + " " + arguments + ": " + output);
			}
		}
	}

	/// <summary>
	/// What the library posts to the vendor, received by the local receiver stubs/ErrorReceiver,
	/// which the fixture starts through its run.sh on a free port and stops afterwards.
	/// </summary>
	public class CommonLibraryPostTests : IClassFixture<CommonLibraryPostTests.Receiver>
	{
		/// <summary>
		/// xUnit makes one Receiver for the whole class and passes the same instance to each test.
		/// </summary>
		private readonly Receiver mReceiver;

		public CommonLibraryPostTests(Receiver receiver)
		{
			mReceiver = receiver;
		}

		[Fact]
		public void ErrorReportReachesTheReceiverSetInAppSettings()
		{
			// The setting is read from the program's configuration file, so the report is sent from
			// a domain whose configuration file holds it.
			string config = CommonLibraryTests.TempFile(".config");
			File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"ASIErrorSubmitUrl\" value=\"" + mReceiver.Url + "webrequests/default.aspx\" /></appSettings></configuration>");
			AppDomainSetup setup = new AppDomainSetup();
			// The new domain's base folder is the test assembly's folder, so it can load
			// ReportSender from there.
			setup.ApplicationBase = Path.GetDirectoryName(typeof(ReportSender).Assembly.Location);
			setup.ConfigurationFile = config;
			AppDomain domain = AppDomain.CreateDomain("ErrorReport", null, setup);
			string response;
			try
			{
				// ReportSender derives from MarshalByRefObject, so this returns a proxy, and Send
				// runs inside the new domain, where the configuration file is read.
				ReportSender sender = (ReportSender)domain.CreateInstanceAndUnwrap(typeof(ReportSender).Assembly.FullName, typeof(ReportSender).FullName);
				response = sender.Send("73541201", 42, "Claim file locked");
			}
			finally
			{
				// The domain is unloaded even if sending throws; the response string has already
				// been copied back across the boundary.
				AppDomain.Unload(domain);
			}

			Assert.Equal("OK", response);
			string post = mReceiver.LastPost();
			Assert.StartsWith("<ASIXML><APPERROR><ACNO>73541201</ACNO>", post);
			Assert.Contains("<ERRORS><ERROR><CODE>42</CODE><DESC>Claim file locked</DESC>", post);
			Assert.Contains("<APPPATH>" + typeof(ReportSender).Assembly.Location + "</APPPATH>", post);
		}

		[Fact]
		public void EventLogReachesTheReceiverSetInPostEventLogUrl()
		{
			// POSTEVENTLOGURL is static, so the old address is restored in finally, and other code
			// that uses the setting sees it unchanged.
			string url = LogCommon.POSTEVENTLOGURL;
			LogCommon.POSTEVENTLOGURL = mReceiver.Url + "services/postel.php";
			string response;
			try
			{
				response = LogCommon.PostEventLog("73541201", "GT", 1, "Claims sent", "3");
			}
			finally
			{
				LogCommon.POSTEVENTLOGURL = url;
			}

			Assert.Equal("OK", response);
			Assert.StartsWith("<ASC><error><acno>73541201</acno><appcode>GT</appcode><msgtype>1</msgtype><message>Claims sent</message><value>3</value>", mReceiver.LastPost());
		}

		/// <summary>
		/// Sends an error report in the domain it is created in.
		/// </summary>
		public class ReportSender : MarshalByRefObject
		{
			public string Send(string acno, int code, string description)
			{
				ASIErrorSubmit report = new ASIErrorSubmit();
				report.ACNO = acno;
				ASIErrorItem item = new ASIErrorItem();
				item.CODE = code;
				item.DESCRIPTION = description;
				// The report's ERRORS collection is reached through reflection, with Items.
				CommonLibraryTests.Items(report, "ERRORS").Add(item);
				report.Send();
				return report.RESPONSETEXT;
			}
		}

		/// <summary>
		/// stubs/ErrorReceiver on a free port, keeping the posts in a new folder.
		/// </summary>
		public class Receiver : IDisposable
		{
			/// <summary>
			/// A unique temp path with no extension; run.sh is given it as the folder where the
			/// posts are kept.
			/// </summary>
			private readonly string mFolder = CommonLibraryTests.TempFile("");

			public string Url { get; }

			public Receiver()
			{
				// Binding port 0 lets the system pick a free port, and the probe stops so that the
				// receiver can bind that port.
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				// Run waits for run.sh to exit, so the receiver lives on in another process, whose
				// id Dispose reads from errorreceiver.pid in the folder.
				CommonLibraryTests.Run("bash", Path.Combine(SampleDms.Top(), "stubs", "ErrorReceiver", "run.sh") + " " + port + " " + mFolder);
				Url = "http://127.0.0.1:" + port + "/";
			}

			/// <summary>
			/// The body of the last post received.
			/// </summary>
			public string LastPost()
			{
				// The last .post file in ordinal name order is taken as the newest; if there are
				// none, Last throws.
				return File.ReadAllText(Directory.GetFiles(mFolder, "*.post").OrderBy(f => f, StringComparer.Ordinal).Last());
			}

			public void Dispose()
			{
				Process.GetProcessById(int.Parse(File.ReadAllText(Path.Combine(mFolder, "errorreceiver.pid")).Trim())).Kill();
			}
		}
	}
}

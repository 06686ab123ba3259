/*
 * Each test starts a local FTP server on port 2121 that writes uploads into its own temp folder,
 * calls ExceptionTracker.SendExceptionsToASI, then checks what arrived in that folder. The first
 * test records an exception and a fault reply before sending and looks for both in the uploaded
 * zip. The second uses another password, expects nothing uploaded, the failure recorded and an
 * frmErr dialog. Every test must call StartServer, because Dispose stops _server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using GarbeTro.Common;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// Send Error Logs: the error tables exported, zipped and uploaded to the local FTP server
	/// (Debian's python3-pyftpdlib on the FtpServer setting's port).
	/// </summary>
	public class SendErrorsTests : IDisposable
	{
		private readonly DialogWatch _dialogs = new DialogWatch();
		/// <summary>
		/// The Guid suffix gives each test instance a fresh upload folder, so a zip left by another
		/// run can't satisfy the Single() lookup.
		/// </summary>
		private readonly string _uploads = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
		private Process _server;

		public SendErrorsTests()
		{
			ProgramFolder.Use();
			SampleDms.Fresh();
			Directory.CreateDirectory(_uploads);
		}

		public void Dispose()
		{
			_server.Kill();
			_server.WaitForExit();
			_dialogs.Dispose();
		}

		[Fact]
		public void UploadsTheExportedErrorTablesAsAZip()
		{
			StartServer("<FTP_PASSWORD>");
			string message = "export me " + Guid.NewGuid();
			// The exception and the fault reply carry the same unique message, so each exported
			// table can be matched to this run.
			ModComm.HandleException(new InvalidOperationException(message), "SendErrorsTests", false);
			XmlDocument reply = new XmlDocument();
			reply.LoadXml("<Fault><faultstring>" + message + "</faultstring></Fault>");
			ModComm.HandleBod(reply, false);

			ExceptionTracker.SendExceptionsToASI();

			// Single() throws unless exactly one zip matching the prefix pattern was uploaded.
			string zipFile = Directory.GetFiles(_uploads, "735412_*.zip").Single();
			using (ZipFile zip = new ZipFile(zipFile))
			{
				using (StreamReader bodErrors = new StreamReader(zip.GetInputStream(zip.GetEntry("BODErrors.xml"))))
				{
					// The fault XML is stored inside an attribute value, so its angle brackets
					// show up escaped as &lt; and &gt;.
					Assert.Contains("errorProcessMessage=\"&lt;Fault&gt;&lt;faultstring&gt;" + message, bodErrors.ReadToEnd());
				}
				using (StreamReader exceptions = new StreamReader(zip.GetInputStream(zip.GetEntry("Exceptions.xml"))))
				{
					Assert.Contains(message, exceptions.ReadToEnd());
				}
			}
		}

		[Fact]
		public void RefusedUploadIsRecordedAndShown()
		{
			StartServer("another password");

			ExceptionTracker.SendExceptionsToASI();

			Assert.Empty(Directory.GetFiles(_uploads));
			// The refused upload is itself recorded as an exception whose DealerOrderNumber is
			// ErrorTracking, with padding that Trim removes.
			Assert.Equal("ErrorTracking", ErrorTrackingManager.FindLastException().DealerOrderNumber.Trim());
			Assert.StartsWith("frmErr", _dialogs.Messages);
		}

		private void StartServer(string password)
		{
			// The -w flag grants write access and -d sets the upload folder. Stderr is redirected
			// and drained through the handler below, so a full pipe can't stall the server's
			// logging.
			_server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 2121 -w -d " + _uploads + " -u \"<FTP_USERNAME>\" -P \"" + password + "\"") { UseShellExecute = false, RedirectStandardError = true });
			_server.ErrorDataReceived += delegate { };
			_server.BeginErrorReadLine();
			// The loop polls up to 50 times at 100 ms, about 5 seconds, and returns even if the
			// port never opens.
			for (int i = 0; i < 50 && !Listening(); i++)
			{
				Thread.Sleep(100);
			}
		}

		private static bool Listening()
		{
			try
			{
				// A completed connect means the server is accepting, and a SocketException means
				// it isn't listening yet.
				new System.Net.Sockets.TcpClient("127.0.0.1", 2121).Close();
				return true;
			}
			catch (System.Net.Sockets.SocketException)
			{
				return false;
			}
		}
	}
}

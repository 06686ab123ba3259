using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// The updater SelraVan as the user starts it: SelraVan.exe run by Mono (MONO_IOMAP=all) from its install
	/// folder &lt;drive&gt;\ASIP\Lanromex\GarbeTro beside a GarbeTro.exe of version 1.0.0.0, against the
	/// database stand-in (ServerName 127.0.0.1,$SQLSERVER_PORT, else 1433), with a sample feed from
	/// stubs/UpdateSite/make-feed.sh. The drive is /t, a link to a temporary folder; each test puts the
	/// database version back and drops the feed's table.
	/// </summary>
	public class SelraVanTests : IDisposable
	{
		/// <summary>
		/// Fixed, so every instance replaces the same link; the logged script path uses it with
		/// backslashes.
		/// </summary>
		private const string Drive = "/t";
		private const string InstallFolder = Drive + "/ASIP/Lanromex/GarbeTro";
		private const string FailedTitle = "Update Failed";

		private readonly string _root;
		private readonly string _feed;
		private readonly string _connectionString;
		/// <summary>
		/// Read before any feed runs: the assertions' baseline and what Dispose writes back.
		/// </summary>
		private readonly DateTime _dbVersion;
		/// <summary>
		/// The path Exceptions.AdditionalInfo holds when the script named two days past the
		/// database version D, SQL\(D+2).txt, fails.
		/// </summary>
		private readonly string _failingScript;

		public SelraVanTests()
		{
			string tests = Path.GetDirectoryName(typeof(SelraVanTests).Assembly.Location);
			// For a test assembly in bin/Debug/net48 the parent's name is Debug, so the same
			// SelraVan configuration is used.
			string selraVanBuild = Path.Combine(RepoFolder, "SelraVan", "bin", new DirectoryInfo(tests).Parent.Name, "net48");
			string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
			_connectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=GarbeTro;User ID=sa;Password=sa";

			_root = Path.Combine(Path.GetTempPath(), "selravan-tests-" + Guid.NewGuid().ToString("N"));
			_feed = Path.Combine(_root, "feed");
			string install = Path.Combine(_root, "ASIP", "Lanromex", "GarbeTro");
			Directory.CreateDirectory(install);
			Directory.CreateDirectory(Path.Combine(_root, "ASIP", "VALRABEX", "GWM"));
			// -n replaces an existing /t link rather than descending into its target; Run asserts
			// a zero exit.
			Run("ln", "-sfn " + _root + " " + Drive);

			foreach (string file in Directory.GetFiles(selraVanBuild))
			{
				File.Copy(file, Path.Combine(install, Path.GetFileName(file)));
			}

			// Rewritten in place; if the config lacks that exact text it is left unchanged.
			File.WriteAllText(Path.Combine(install, "SelraVan.exe.config"), File.ReadAllText(Path.Combine(install, "SelraVan.exe.config"))
				.Replace("file:///tmp/selravan-feed/", "file://" + _feed + "/"));
			File.WriteAllText(Path.Combine(install, "OWS.xml"), "<SetupInfo><LocalSetup><BACCode>12345!01</BACCode></LocalSetup>"
				+ "<SqlSetup><ServerName>127.0.0.1," + port + "</ServerName></SqlSetup></SetupInfo>");

			// the installed program: GarbeTro.exe 1.0.0.0 from a feed of the database's version
			_dbVersion = (DateTime)Scalar("SELECT VersionDate FROM VersionData WHERE AppName = 'GarbeTro'");
			_failingScript = Drive + @"\ASIP\Lanromex\GarbeTro\SQL\" + _dbVersion.AddDays(2).ToString("yyyy-MM-dd") + ".txt";
			// At the database's own version MakeFeed passes D-3 as current; this feed's zip then
			// installs GarbeTro.exe 1.0.0.0.
			MakeFeed("1.0.0.0", _dbVersion, false);
			new FastZip().ExtractZip(Path.Combine(_feed, "GarbeTro.zip"), install, null);
		}

		public void Dispose()
		{
			// xUnit calls Dispose after every test, passed or failed.
			Scalar("UPDATE VersionData SET VersionDate = @VALUE WHERE AppName = 'GarbeTro'", _dbVersion);
			Scalar("DROP TABLE IF EXISTS UpdaterSample");
			Scalar("DELETE FROM Exceptions WHERE AdditionalInfo = @VALUE", _failingScript);
			File.Delete(Drive);
			Directory.Delete(_root, true);
		}

		[Fact]
		public void NewerFeedInstallsProgramAndRunsNewerScripts()
		{
			MakeFeed("1.0.0.1", _dbVersion.AddDays(3), false);

			RunSelraVan(false);

			Assert.Equal("1.0.0.1", FileVersionInfo.GetVersionInfo(InstallFolder + "/GarbeTro.exe").FileVersion);
			Assert.Equal("from " + _dbVersion.AddDays(1).ToString("yyyy-MM-dd") + ".txt", Scalar("SELECT Note FROM UpdaterSample WHERE Id = 1"));
			Assert.Equal(_dbVersion.AddDays(3), Scalar("SELECT VersionDate FROM VersionData WHERE AppName = 'GarbeTro'"));
		}

		[Fact]
		public void SameVersionChangesNothing()
		{
			// The constructor's feed matches what is installed, so the updater must change
			// nothing.
			RunSelraVan(false);

			Assert.Equal("1.0.0.0", FileVersionInfo.GetVersionInfo(InstallFolder + "/GarbeTro.exe").FileVersion);
			Assert.False(Directory.Exists(InstallFolder + "/SQL"));
			Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM INFORMATION_SCHEMA.tables WHERE table_name = 'updatersample'")));
			Assert.Equal(_dbVersion, Scalar("SELECT VersionDate FROM VersionData WHERE AppName = 'GarbeTro'"));
		}

		[Fact]
		public void FailingScriptIsLoggedAndTheLaterScriptsDoNotRun()
		{
			// Same program at D+3 with the failing script; expects its SqlException logged and
			// VersionData left at D.
			MakeFeed("1.0.0.0", _dbVersion.AddDays(3), true);

			// Closing the "Update Failed" boxes lets the updater end within the minute.
			RunSelraVan(true);

			Assert.Equal("SqlException", ((string)Scalar("SELECT ErrorType FROM Exceptions WHERE AdditionalInfo = @VALUE", _failingScript)).Trim());
			Assert.Equal(_dbVersion, Scalar("SELECT VersionDate FROM VersionData WHERE AppName = 'GarbeTro'"));
		}

		#region Helpers

		private static string RepoFolder
		{
			get
			{
				string folder = Path.GetDirectoryName(typeof(SelraVanTests).Assembly.Location);
				// Walks up to the first folder holding SelraVan; if none exists GetDirectoryName
				// reaches null and Path.Combine throws.
				while (!Directory.Exists(Path.Combine(folder, "SelraVan")))
				{
					folder = Path.GetDirectoryName(folder);
				}

				return folder;
			}
		}

		/// <summary>
		/// Writes the feed: program appVersion, database version dbVersion over the database's version now,
		/// with or without the failing script.
		/// </summary>
		private void MakeFeed(string appVersion, DateTime dbVersion, bool withFailingScript)
		{
			// MakeFeed(..., D) passes current = D-3; MakeFeed(..., D+3) passes current = D.
			string current = (dbVersion == _dbVersion ? _dbVersion.AddDays(-3) : _dbVersion).ToString("yyyy-MM-dd");
			// Arguments are joined by single spaces without quotes, so none may contain a space.
			ProcessStartInfo start = new ProcessStartInfo("bash", string.Join(" ", Path.Combine(RepoFolder, "stubs", "UpdateSite", "make-feed.sh"),
				appVersion, dbVersion.ToString("yyyy-MM-dd"), current, _feed));
			start.EnvironmentVariables["WITH_FAILING_SCRIPT"] = withFailingScript ? "1" : "0";
			Run(start);
		}

		/// <summary>
		/// Starts SelraVan.exe by its path on the drive and waits (at most a minute) until it ends; with
		/// closeMessages its "Update Failed" message boxes are closed as the window's close button does.
		/// </summary>
		private static void RunSelraVan(bool closeMessages)
		{
			// MONO_IOMAP=all makes Mono accept backslashes and ignore letter case in paths.
			ProcessStartInfo start = new ProcessStartInfo("mono", InstallFolder + "/SelraVan.exe");
			start.UseShellExecute = false;
			start.WorkingDirectory = InstallFolder;
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process process = Process.Start(start))
			{
				DateTime end = DateTime.Now.AddMinutes(1);
				// Polls every 500 ms until exit or the one-minute deadline, closing matching
				// message boxes on each pass when asked.
				while (!process.WaitForExit(500) && DateTime.Now < end)
				{
					if (closeMessages)
					{
						X11.CloseWindows(FailedTitle);
					}
				}

				if (!process.HasExited)
				{
					process.Kill();
					throw new TimeoutException("SelraVan did not end within a minute");
				}
			}
		}

		private static void Run(string fileName, string arguments)
		{
			Run(new ProcessStartInfo(fileName, arguments));
		}

		private static void Run(ProcessStartInfo start)
		{
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			using (Process process = Process.Start(start))
			{
				string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
				process.WaitForExit();
				Assert.True(process.ExitCode == 0, start.FileName + " " + start.Arguments + ": " + output);
			}
		}

		/// <summary>
		/// Runs sql on the database stand-in, with @VALUE set to value when given; returns the first value.
		/// </summary>
		private object Scalar(string sql, object value = null)
		{
			using (SqlConnection connection = new SqlConnection(_connectionString))
			{
				connection.Open();
				SqlCommand command = new SqlCommand(sql, connection);
				// Without a value no parameter is added; AddWithValue types it from the object,
				// such as DateTime or string.
				if (value != null)
				{
					command.Parameters.AddWithValue("@VALUE", value);
				}

				// First column of the first row, or null for UPDATE, DROP and DELETE, which return
				// no rows.
				return command.ExecuteScalar();
			}
		}

		/// <summary>
		/// Sends WM_DELETE_WINDOW (the close button of the window manager) to the windows of the display
		/// that carry a title.
		/// </summary>
		private static class X11
		{
			/// <summary>
			/// Fields mirror the C struct's start, with IntPtr for C long; Size 192 is the 24-long
			/// XEvent union on 64-bit, as XSendEvent reads a whole event.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Size = 192)]
			private struct XClientMessageEvent
			{
				internal int type;
				internal IntPtr serial;
				internal int send_event;
				internal IntPtr display;
				internal IntPtr window;
				internal IntPtr message_type;
				internal int format;
				internal IntPtr l0;
			}

			private const int ClientMessage = 33;

			[DllImport("libX11")]
			private static extern IntPtr XOpenDisplay(string name);

			[DllImport("libX11")]
			private static extern int XCloseDisplay(IntPtr display);

			[DllImport("libX11")]
			private static extern IntPtr XDefaultRootWindow(IntPtr display);

			[DllImport("libX11")]
			private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

			[DllImport("libX11")]
			private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);

			[DllImport("libX11")]
			private static extern int XFree(IntPtr data);

			[DllImport("libX11")]
			private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

			[DllImport("libX11")]
			private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr eventMask, ref XClientMessageEvent message);

			internal static void CloseWindows(string title)
			{
				// XOpenDisplay(null) uses DISPLAY; with no display it returns and closes nothing.
				IntPtr display = XOpenDisplay(null);
				if (display == IntPtr.Zero)
				{
					return;
				}

				try
				{
					Close(display, XDefaultRootWindow(display), title);
				}
				finally
				{
					XCloseDisplay(display);
				}
			}

			private static void Close(IntPtr display, IntPtr window, string title)
			{
				IntPtr name;
				if (XFetchName(display, window, out name) != 0 && name != IntPtr.Zero)
				{
					bool match = Marshal.PtrToStringAnsi(name) == title;
					XFree(name);
					if (match)
					{
						XClientMessageEvent message = new XClientMessageEvent();
						message.type = ClientMessage;
						message.window = window;
						message.message_type = XInternAtom(display, "WM_PROTOCOLS", false);
						// Format 32 reads data as longs, the first being the WM_DELETE_WINDOW
						// atom; event mask 0 sends to the window's creating client, and
						// XCloseDisplay in CloseWindows flushes it.
						message.format = 32;
						message.l0 = XInternAtom(display, "WM_DELETE_WINDOW", false);
						XSendEvent(display, window, false, IntPtr.Zero, ref message);
					}
				}

				IntPtr root, parent, children;
				int count;
				// Searches children depth-first, so titled windows under window-manager frames are
				// found; each child id is pointer-sized.
				if (XQueryTree(display, window, out root, out parent, out children, out count) != 0 && children != IntPtr.Zero)
				{
					for (int i = 0; i < count; i++)
					{
						Close(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), title);
					}

					XFree(children);
				}
			}
		}

		#endregion
	}
}

using System;
using System.Diagnostics;
using System.IO;

namespace GarbeTro.Tests
{
	/// <summary>
	/// A new copy of the sample DMS (stubs/avb32/make-sample-dms.sh) for a test that changes it;
	/// AVB32_ROOT points the DMS file library at it.
	/// </summary>
	internal static class SampleDms
	{
		internal static string Fresh()
		{
			string top = Path.GetDirectoryName(typeof(SampleDms).Assembly.Location);
			while (!Directory.Exists(Path.Combine(top, "stubs")))
			{
				top = Path.GetDirectoryName(top);
			}
			string root = Path.Combine(Path.GetTempPath(), "dms-" + Guid.NewGuid().ToString("N"));
			using (Process script = Process.Start(new ProcessStartInfo("bash", "stubs/avb32/make-sample-dms.sh " + root) { WorkingDirectory = top, UseShellExecute = false, RedirectStandardOutput = true }))
			{
				script.StandardOutput.ReadToEnd();
				script.WaitForExit();
			}
			Environment.SetEnvironmentVariable("AVB32_ROOT", root);
			return root;
		}
	}
}

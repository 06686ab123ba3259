using System;
using System.IO;

namespace GarbeTro.Tests
{
	/// <summary>
	/// A new copy of the sample DMS (stubs/avb32/make-sample-dms.sh) for a test that changes it;
	/// AVB32_ROOT points the DMS file library at it.
	/// </summary>
	internal static class SampleDms
	{
		/// <summary>
		/// The checkout's top folder (the one holding stubs/ and .run/).
		/// </summary>
		internal static string Top()
		{
			string top = Path.GetDirectoryName(typeof(SampleDms).Assembly.Location);
			while (!Directory.Exists(Path.Combine(top, "stubs")))
			{
				top = Path.GetDirectoryName(top);
			}
			return top;
		}

		internal static string Fresh()
		{
			string top = Top();
			string root = Path.Combine(Path.GetTempPath(), "dms-" + Guid.NewGuid().ToString("N"));
			CommonLibraryTests.Run("bash", Path.Combine(top, "stubs", "avb32", "make-sample-dms.sh") + " " + root);
			Environment.SetEnvironmentVariable("AVB32_ROOT", root);
			return root;
		}
	}
}

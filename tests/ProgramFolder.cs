using System;
using System.IO;
using System.Reflection;

namespace GarbeTro.Tests
{
	/// <summary>
	/// Makes the test process look like GarbeTro.exe started from its own folder: the application
	/// base (which the DMS worker's AppDomain inherits under Mono) is the tests' output folder,
	/// and the configuration file is the program's GarbeTro.exe.config.
	/// </summary>
	internal static class ProgramFolder
	{
		static ProgramFolder()
		{
			string folder = Path.GetDirectoryName(typeof(ProgramFolder).Assembly.Location) + Path.DirectorySeparatorChar;
			PropertyInfo setupProperty = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance);
			AppDomainSetup setup = (AppDomainSetup)setupProperty.GetValue(AppDomain.CurrentDomain);
			setup.ApplicationBase = folder;
			setup.ConfigurationFile = folder + "GarbeTro.exe.config";
		}

		internal static void Use()
		{
		}
	}
}

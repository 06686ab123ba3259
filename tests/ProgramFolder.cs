using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace GarbeTro.Tests
{
	/// <summary>
	/// Makes the test process look like GarbeTro.exe started from its own folder: the application
	/// base (which the DMS worker's AppDomain inherits under Mono) is the tests' output folder,
	/// and the configuration is the program's GarbeTro.exe.config.
	/// </summary>
	internal static class ProgramFolder
	{
		static ProgramFolder()
		{
			string folder = Path.GetDirectoryName(typeof(ProgramFolder).Assembly.Location) + Path.DirectorySeparatorChar;
			PropertyInfo setupProperty = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance);
			AppDomainSetup setup = (AppDomainSetup)setupProperty.GetValue(AppDomain.CurrentDomain);
			setup.ApplicationBase = folder;
			Configure(folder + "GarbeTro.exe.config");
		}

		internal static void Use()
		{
		}

		/// <summary>
		/// Reads the program's configuration from the file given from now on.
		/// </summary>
		internal static void Configure(string file)
		{
			PropertyInfo setupProperty = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance);
			((AppDomainSetup)setupProperty.GetValue(AppDomain.CurrentDomain)).ConfigurationFile = file;
			// The configuration was read before the file was changed: start it anew.
			FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
			configSystem.SetValue(null, Activator.CreateInstance(configSystem.FieldType.Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
		}
	}
}

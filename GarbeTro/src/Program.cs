using System;
using System.Windows.Forms;

namespace GarbeTro
{
	/// <summary>
	/// The program's start.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Loads the settings and the cached tables, then runs the main window.
		/// </summary>
		[STAThread]
		internal static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(CreateMainForm());
		}

		/// <summary>
		/// Makes the folder of the message files, reads the setup file, connects to the database,
		/// loads the cached code tables and
		/// creates the main window, set as FormManager.MainForm.
		/// </summary>
		internal static Main.FrmMain CreateMainForm()
		{
			XmlFileNames.VerifyXmlDirectory();
			MSSQLDbHelper.CONNECTIONSTRING = OWSConfigManager.ConnectionString;
			try
			{
				CacheManager.LoadCachedTables();
			}
			catch (Exception ex)
			{
				Common.ModComm.HandleException(ex, "Program.LoadCachedTables", false);
			}
			FormManager.MainForm = new Main.FrmMain();
			return FormManager.MainForm;
		}
	}
}

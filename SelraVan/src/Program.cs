namespace SelraVan
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// The updater's entry point: runs the update check (VersionInfo) on its worker thread
        /// and ends the program when the check is done.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // RunWorkerCompleted comes back to this thread through its message loop
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

            VersionInfo versionInfo = new VersionInfo();
            versionInfo.DoWork += VersionInfo.Version_Info_Service;
            versionInfo.RunWorkerCompleted += VersionInfo_RunWorkerCompleted;
            versionInfo.RunWorkerAsync();

            Application.Run();
        }

        private static void VersionInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.ExitThread();
        }
    }
}

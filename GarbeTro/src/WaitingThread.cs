/*
 * Keeps a small topmost "Please wait..." window up from a BackgroundWorker's DoWork handler for as
 * long as the SHOWWAITFORM cache entry exists; if the entry is already gone when the work starts,
 * the window closes at once.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace GarbeTro
{
	/// <summary>
	/// Shows the wait form on its own thread while the "SHOWWAITFORM" cache entry is present.
	/// </summary>
	internal class WaitingThread : BackgroundWorker
	{
		internal void ShowWaitingForm(object sender, DoWorkEventArgs e)
		{
			using (Form waitForm = new Form())
			{
				Label lblWait = new Label();
				lblWait.Dock = DockStyle.Fill;
				lblWait.Text = "Please wait...";
				lblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				waitForm.Controls.Add(lblWait);
				waitForm.ClientSize = new System.Drawing.Size(220, 60);
				waitForm.ControlBox = false;
				waitForm.FormBorderStyle = FormBorderStyle.FixedDialog;
				waitForm.StartPosition = FormStartPosition.CenterScreen;
				waitForm.TopMost = true;
				waitForm.Show();
				while (CacheManager.GetDynamicData("SHOWWAITFORM") != null)
				{
					// Show starts no message loop on this thread, so DoEvents is what paints the
					// window; the entry is checked again every 100 ms.
					Application.DoEvents();
					Thread.Sleep(100);
				}
				waitForm.Close();
			}
		}
	}
}

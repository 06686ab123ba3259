using System;
using System.Linq;
using System.Windows.Forms;

namespace GarbeTro.Tests
{
	/// <summary>
	/// The program reports through modal dialogs (frmMess, frmErr, message boxes): while a test
	/// runs, each one that opens is noted and closed, so no test waits on it.
	/// </summary>
	internal sealed class DialogWatch : IDisposable
	{
		private readonly Timer _timer = new Timer { Interval = 100 };

		internal string Messages { get; private set; } = string.Empty;

		internal DialogWatch()
		{
			_timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmMess || f is frmErr || f.GetType().Name == "MessageBoxForm");
				if (dialog != null)
				{
					Label message = dialog is frmMess ? ((frmMess)dialog).lblMessage : dialog is frmErr ? ((frmErr)dialog).lblMessage : null;
					Messages += dialog.GetType().Name + ": " + dialog.Text + " - " + (message != null ? message.Text : "") + "\n";
					dialog.Close();
				}
			};
			_timer.Start();
		}

		public void Dispose()
		{
			_timer.Stop();
		}
	}
}

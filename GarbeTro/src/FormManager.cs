using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win.Printing;

using VeltaRio.Common;

namespace GarbeTro
{
	/// <summary>
	/// Shows and positions the application's forms and dialogs.
	/// </summary>
	internal class FormManager
	{
		private static Main.FrmMain appMainForm;
		private static Form _ownerForm;

		#region public methods

		/// <summary>
		/// Centers the given form on the primary screen.
		/// </summary>
		/// <param name="currentForm">The form to center.</param>
		internal static void CenterForm(Form currentForm)
		{
			int iHeight, iWidth;
			// The form is centred on the primary screen only, using its full bounds including the
			// taskbar.
			Rectangle screenBounds = Screen.PrimaryScreen.Bounds;
			iHeight = screenBounds.Height;
			iWidth = Screen.PrimaryScreen.Bounds.Width;

			// Integer halving, e.g. a 1920-wide screen and a 500-wide form give Left = 710.
			currentForm.Left = (iWidth - currentForm.Width) / 2;
			currentForm.Top = (iHeight - currentForm.Height) / 2;
			currentForm.KeyPreview = true;

			// This form is positioned but never activated, so it does not take focus.
			if (currentForm.Name != "frmSServ")
			{
				currentForm.Activate();
			}
		}

		/// <summary>
		/// Gets/Sets the main form of the application.
		/// </summary>
		internal static Main.FrmMain MainForm
		{
			get
			{
				return appMainForm;
			}
			set
			{
				appMainForm = value;
			}
		}

		/// <summary>
		/// Centers and shows the main form.
		/// </summary>
		internal static void ShowMainForm()
		{
			CenterForm(appMainForm);
			appMainForm.Visible = true;
		}

		/// <summary>
		/// Shows a message dialog.
		/// </summary>
		internal static void ShowMessageDialog(string text, bool warnFlag, bool imageFlag, string labelMessage, IWin32Window parentForm)
		{
			frmMess messageForm = new frmMess();
			messageForm.Text = text;
			messageForm.WarnFlag = warnFlag;
			messageForm.ImgFlag = imageFlag;
			messageForm.lblMessage.Text = labelMessage;

			// With no parent given, the dialog falls back to _ownerForm, which nothing in this
			// class ever sets.
			if (parentForm != null)
			{
				messageForm.ShowDialog(parentForm);
			}
			else
			{
				messageForm.ShowDialog(_ownerForm);
			}
		}

		/// <summary>
		/// Shows the waiting form on a background worker.
		/// </summary>
		internal static void ShowWaitForm()
		{
			// The "SHOWWAITFORM" cache entry is the shared signal for the wait form. CloseWaitForm
			// only removes this entry, so the form itself closes by watching it.
			CacheManager.AddDynamicData("SHOWWAITFORM", true);
			// A new worker starts on every call, so each call must be paired with CloseWaitForm.
			WaitingThread waitingThread = new WaitingThread();
			waitingThread.DoWork += new DoWorkEventHandler(waitingThread.ShowWaitingForm);
			waitingThread.RunWorkerAsync();
		}

		/// <summary>
		/// Closes the waiting form.
		/// </summary>
		internal static void CloseWaitForm()
		{
			CacheManager.RemoveDynamicData("SHOWWAITFORM");
		}

		/// <summary>
		/// Shows an error dialog with a message and its details.
		/// </summary>
		internal static void ShowErrorDialog(string message, string details, IWin32Window parentForm)
		{
			frmErr errorForm = new frmErr();
			errorForm.lblMessage.Text = message;
			errorForm.lblDetails.Text = details;

			if (parentForm != null)
			{
				errorForm.ShowDialog(parentForm);
			}
			else
			{
				errorForm.ShowDialog(_ownerForm);
			}
		}

		/// <summary>
		/// Shows the help for the given form.
		/// </summary>
		internal static void ShowVeltaRioHelp(string formName)
		{
			frmHelp helpForm = new frmHelp();
			helpForm.ShowVeltaRioHelp(formName);
		}

		/// <summary>
		/// Previews a report, from where it can be printed, or prints it on the printer chosen in
		/// the print dialog; without a document, says that there is nothing to print.
		/// </summary>
		internal static void ShowReport(PrintDocument document, PrintPageEventHandler printPage, CacheManager.PrintPreview option, string noData, IWin32Window owner)
		{
			if (document == null)
			{
				ShowMessageDialog("No Data", false, false, noData, owner);
				return;
			}
			document.PrintPage += printPage;
			if (option == CacheManager.PrintPreview.Preview)
			{
				using (UltraPrintPreviewDialog preview = new UltraPrintPreviewDialog(null))
				{
					preview.Document = document;
					preview.WindowState = FormWindowState.Maximized;
					preview.ShowDialog(owner);
				}
				return;
			}
			using (PrintDialog dialog = new PrintDialog())
			{
				if (dialog.ShowDialog(owner) == DialogResult.OK)
				{
					document.PrinterSettings.PrinterName = dialog.PrinterSettings.PrinterName;
					document.Print();
				}
			}
		}

		/// <summary>
		/// The data row of the grid's chosen row, or null.
		/// </summary>
		internal static DataRow SelectedRow(DataGridView grid)
		{
			if (grid.CurrentRow == null || grid.CurrentRow.DataBoundItem == null)
			{
				return null;
			}
			return ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
		}

		#endregion //public methods
	}
}

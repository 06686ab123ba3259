// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: the print preview dialog, on PrintPreviewDialog.

using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Previews Document (set by the caller) when shown with ShowDialog.
	/// </summary>
	public class UltraPrintPreviewDialog : PrintPreviewDialog
	{
		/// <summary>
		/// Creates the dialog and adds it to the form's components, which dispose of it.
		/// </summary>
		public UltraPrintPreviewDialog(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}
	}
}

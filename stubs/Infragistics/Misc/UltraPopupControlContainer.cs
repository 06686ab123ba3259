// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: the pop-up container component.

using System.ComponentModel;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Pops up a control; the program only creates one (frmCleanup) and never shows it, so this is
	/// a bare component.
	/// </summary>
	public class UltraPopupControlContainer : Component
	{
		/// <summary>
		/// Creates the component and adds it to the form's components, which dispose of it.
		/// </summary>
		public UltraPopupControlContainer(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}
	}
}

// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: the masked edit box, on MaskedTextBox.

using System;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A text box whose Value is its text.
	/// </summary>
	public class UltraMaskedEdit : MaskedTextBox
	{
		/// <summary>
		/// Raised whenever the text, and so the value, changes.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// The text with the mask's literals and without prompts; never null. Setting a number
		/// writes it in the current culture; null and DBNull clear the box.
		/// </summary>
		public object Value
		{
			get { return Text; }
			set { Text = value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			ValueChanged?.Invoke(this, e);
		}
	}
}

// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: the date editor, on DateTimePicker.

using System;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A date picker (short date format) that can also be empty: Value is then null and the box
	/// shows nothing. Opening the drop-down calendar fills it again with the date it holds, so
	/// that date can be picked too (Mono raises no CloseUp, and no ValueChanged for that date).
	/// </summary>
	public class UltraDateTimeEditor : DateTimePicker
	{
		private readonly bool created;
		private bool empty;
		private DateTimePickerFormat shownFormat;
		private string shownCustomFormat;

		public UltraDateTimeEditor()
		{
			Format = DateTimePickerFormat.Short;
			DropDown += ShowDateOnDropDown;
			created = true;
		}

		/// <summary>
		/// The date, or null when empty. Setting null, DBNull or a blank string empties the box; a
		/// DateTime or date text sets the date.
		/// </summary>
		public new object Value
		{
			get { return empty ? null : (object)base.Value; }
			set
			{
				string text = value as string;
				if (value == null || value is DBNull || (text != null && text.Trim().Length == 0))
					ClearDate();
				else
					DateTime = Convert.ToDateTime(value, CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// The date. Reading it while the box is empty gives the last date shown (at first today);
		/// setting it fills the box.
		/// </summary>
		public DateTime DateTime
		{
			get { return base.Value; }
			set
			{
				bool wasEmpty = empty;
				ShowDate();
				if (base.Value != value)
					base.Value = value;
				else if (wasEmpty)
					base.OnValueChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The text shown; empty when the box is empty. Setting blank text empties the box.
		/// </summary>
		public override string Text
		{
			get { return empty ? string.Empty : base.Text; }
			set
			{
				if (created && string.IsNullOrWhiteSpace(value))
					ClearDate();
				else if (created)
					DateTime = DateTime.Parse(value, CultureInfo.CurrentCulture);
				else
					base.Text = value;
			}
		}

		private void ClearDate()
		{
			if (empty)
				return;
			empty = true;
			shownFormat = Format;
			shownCustomFormat = CustomFormat;
			Format = DateTimePickerFormat.Custom;
			CustomFormat = " ";
			base.OnValueChanged(EventArgs.Empty);
		}

		private void ShowDate()
		{
			if (!empty)
				return;
			empty = false;
			Format = shownFormat;
			CustomFormat = shownCustomFormat;
		}

		protected override void OnValueChanged(EventArgs e)
		{
			ShowDate();
			base.OnValueChanged(e);
		}

		// Mono raises the DropDown event without calling OnDropDown.
		private void ShowDateOnDropDown(object sender, EventArgs e)
		{
			if (empty)
			{
				ShowDate();
				base.OnValueChanged(e);
			}
		}
	}
}

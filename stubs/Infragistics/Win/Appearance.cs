// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: appearances and the shared enumerations of Infragistics.Win.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region Enumerations

	/// <summary>
	/// A Boolean setting that can also be left to the control's default.
	/// </summary>
	public enum DefaultableBoolean
	{
		Default,
		True,
		False
	}

	/// <summary>
	/// Horizontal alignment of text.
	/// </summary>
	public enum HAlign
	{
		Default,
		Left,
		Center,
		Right
	}

	/// <summary>
	/// Vertical alignment of text.
	/// </summary>
	public enum VAlign
	{
		Default,
		Middle
	}

	/// <summary>
	/// Border style of a grid element. The grid draws None as no border and every other style as a
	/// single line.
	/// </summary>
	public enum UIElementBorderStyle
	{
		Default,
		None,
		Solid,
		Dotted
	}

	/// <summary>
	/// Gradient of a background; kept, not drawn (backgrounds are plain BackColor).
	/// </summary>
	public enum GradientStyle
	{
		Default,
		Vertical,
		Horizontal
	}

	/// <summary>
	/// What a gradient is aligned to; kept, not drawn.
	/// </summary>
	public enum GradientAlignment
	{
		Default,
		Element
	}

	/// <summary>
	/// How text too long for its cell is cut; kept, not drawn (the DataGridView clips).
	/// </summary>
	public enum TextTrimming
	{
		Default,
		EllipsisCharacter
	}

	/// <summary>
	/// Look of grid headers; kept, not drawn.
	/// </summary>
	public enum HeaderStyle
	{
		Default,
		WindowsXPCommand
	}

	#endregion

	/// <summary>
	/// Colours, font and text alignment of a grid element. Unset values (Color.Empty, Default, zero,
	/// null) leave the element's own setting in place.
	/// </summary>
	public class Appearance
	{
		private readonly FontData fontData = new FontData();

		public Color BackColor { get; set; } = Color.Empty;

		/// <summary>
		/// Second gradient colour; kept, not drawn.
		/// </summary>
		public Color BackColor2 { get; set; } = Color.Empty;

		public Color ForeColor { get; set; } = Color.Empty;

		/// <summary>
		/// Border colour; kept, not drawn.
		/// </summary>
		public Color BorderColor { get; set; } = Color.Empty;

		public GradientStyle BackGradientStyle { get; set; }

		public GradientAlignment BackGradientAlignment { get; set; }

		public TextTrimming TextTrimming { get; set; }

		public HAlign TextHAlign { get; set; }

		public VAlign TextVAlign { get; set; }

		/// <summary>
		/// TextHAlign as text ("Left", "Center", "Right"), as the designer writes it.
		/// </summary>
		public string TextHAlignAsString
		{
			get { return TextHAlign.ToString(); }
			set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
		}

		/// <summary>
		/// Font settings; those left unset come from the element's font.
		/// </summary>
		public FontData FontData
		{
			get { return fontData; }
		}

		/// <summary>
		/// Writes the set values of this appearance over a DataGridView cell style.
		/// </summary>
		internal void ApplyTo(DataGridViewCellStyle style, Font baseFont)
		{
			if (!BackColor.IsEmpty)
				style.BackColor = BackColor;
			if (!ForeColor.IsEmpty)
				style.ForeColor = ForeColor;
			if (fontData.IsSet)
				style.Font = fontData.CreateFont(style.Font ?? baseFont);
			if (TextHAlign != HAlign.Default || TextVAlign != VAlign.Default)
			{
				switch (TextHAlign)
				{
					case HAlign.Center:
						style.Alignment = DataGridViewContentAlignment.MiddleCenter;
						break;
					case HAlign.Right:
						style.Alignment = DataGridViewContentAlignment.MiddleRight;
						break;
					default:
						style.Alignment = DataGridViewContentAlignment.MiddleLeft;
						break;
				}
			}
		}

		/// <summary>
		/// Writes the set colours of this appearance over the selection colours of a cell style.
		/// </summary>
		internal void ApplySelectionTo(DataGridViewCellStyle style)
		{
			if (!BackColor.IsEmpty)
				style.SelectionBackColor = BackColor;
			if (!ForeColor.IsEmpty)
				style.SelectionForeColor = ForeColor;
		}
	}

	/// <summary>
	/// Font part of an Appearance.
	/// </summary>
	public class FontData
	{
		public DefaultableBoolean Bold { get; set; }

		/// <summary>
		/// Bold as text ("True", "False", "Default"), as the designer writes it.
		/// </summary>
		public string BoldAsString
		{
			get { return Bold.ToString(); }
			set { Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
		}

		/// <summary>
		/// Font family name; null keeps the element's family.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Size in points; zero keeps the element's size.
		/// </summary>
		public float SizeInPoints { get; set; }

		internal bool IsSet
		{
			get { return Bold != DefaultableBoolean.Default || !string.IsNullOrEmpty(Name) || SizeInPoints > 0; }
		}

		internal Font CreateFont(Font baseFont)
		{
			FontStyle style = baseFont.Style;
			if (Bold == DefaultableBoolean.True)
				style |= FontStyle.Bold;
			else if (Bold == DefaultableBoolean.False)
				style &= ~FontStyle.Bold;
			return new Font(string.IsNullOrEmpty(Name) ? baseFont.FontFamily.Name : Name,
				SizeInPoints > 0 ? SizeInPoints : baseFont.SizeInPoints, style, GraphicsUnit.Point);
		}
	}
}

/*
 * Text box that filters keystrokes by a field type, reformats its text for currency, dates, years
 * and phone numbers, and paints itself pink when validation fails. Keystrokes pass through
 * AscUserControlCommon.HandleKeyPress. SetFormatting runs on focus loss, on validation, and on
 * text changes made while the box is unfocused. ApgValidate decides whether Validating is
 * cancelled and switches the look through SetLookDefault and SetLookException, which share the
 * mIsException flag and the saved colors. APGFIELDNAME ties the box to a record field for the
 * shared copy routines, and MaxLength also sets the width and the point where focus moves on.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VeltaRio.Canada.Controls
{
	//TextBox
	public partial class AscTextBox : TextBox
	{
        public AscTextBox()

            //This call is required by the Windows Form Designer.
            : base()
        {
            // Designer settings (font, border, MaxLength 20) are applied first, so the colors
            // captured below are the ones the box starts with.
            InitializeComponent();

			this.KeyPress += new KeyPressEventHandler(AscTextBox_KeyPress);
			this.KeyUp += new KeyEventHandler(AscTextBox_KeyUp);
			
			this.LostFocus += new EventHandler(AscTextBox_LostFocus);
			this.TextChanged += new EventHandler(AscTextBox_TextChanged);
			this.Validating += new CancelEventHandler(AscTextBox_Validating);
			this.GotFocus += new EventHandler(AscTextBox_GotFocus);
			//Add any initialization after the InitializeComponent() call
			mFieldType = E_FIELDTYPE.x_Alpha;
			mAllowFocus = true;
			mApgFieldName = "";
			mIsException = false;
			// These saved colors are what SetLookDefault restores after an error look.
			mForeColorDefault = this.ForeColor;
			mBackColorDefault = this.BackColor;
		}

		private E_FIELDTYPE mFieldType;
		private bool mAllowFocus;
		private string mApgFieldName;
		private bool mIsException;
		private Color mForeColorDefault;
		private Color mBackColorDefault;

		private void AscTextBox_GotFocus(object sender, EventArgs e)
		{
			// A box with ALLOWFOCUS off passes focus straight on to the next control in tab order,
			// so the user can never land in it.
			if (!this.ALLOWFOCUS)
				this.Parent.SelectNextControl(this, true, true, true, true);
		}

		private void AscTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.ReadOnly)
				return;
			// Typing a printable character (code 32 or above) with the caret at the start wipes
			// the whole text first, so a new entry replaces the old one instead of being inserted
			// before it.
			if (e.KeyChar >= 32 & this.SelectionStart == 0)
				this.Text = "";
			AscUserControlCommon.HandleKeyPress(this.FIELDTYPE, e);
		}

		private void AscTextBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.ReadOnly)
				return;
			// When a printable key leaves the caret at MaxLength, the field is full and focus
			// moves on. With MaxLength 5, the fifth digit typed jumps to the next control.
			if (e.KeyValue >= 32 & this.SelectionStart == this.MaxLength)
				this.Parent.SelectNextControl(this, true, true, true, true);
		}

		private void AscTextBox_LostFocus(object sender, EventArgs e)
		{
			this.SetFormatting();
			// Any exception from the date conversion is swallowed, so text that is not a date is
			// left for ApgValidate to mark.
			if (this.FIELDTYPE == E_FIELDTYPE.D_Date & this.Text != "") {
				try {
				    // Years before 1900 are rejected with a message and the field is cleared.
				    if (Conversions.ToDate(this.Text).Year < 1900) {
				        Interaction.MsgBox("Please enter a year later than 1900", MsgBoxStyle.OkOnly, "Invalid Date");
                        this.Text = "";
				    }
				} catch (Exception) {
				}
			}

		}

		private void AscTextBox_TextChanged(object sender, EventArgs e)
		{
            // Formatting while the user types would move the text under the caret, so only changes
            // made while unfocused are formatted. Text loaded by CopyFormFrom is one such change.
            if (this.Focused) {
                return;
            }
            this.SetFormatting();
		}

		private void AscTextBox_Validating(object sender, CancelEventArgs e)
		{
			this.SetFormatting();
			// A false result cancels Validating, which keeps focus in this box.
			e.Cancel = !this.ApgValidate();
		}

		/// <summary>
		/// Returns true when the text is acceptable for the field type. The error look is set on a
		/// parse failure and the default look on success, and any exception thrown in the switch
		/// ends up as false.
		/// </summary>
		private bool ApgValidate()
		{
			string s = this.Text;
			try {
				switch (this.FIELDTYPE) {
					case E_FIELDTYPE.C_Currency:
					case E_FIELDTYPE.C_CurrencyNoComma:
						s = s.Trim();
				    // An empty currency field becomes "0" and passes. The look is left as it was.
				    if (s == "")
				    {
				        this.Text = "0";
				        return true;
				    }
				        // The parsed value is unused. This line only makes text that is not a
				        // number throw into the catch below.
				        decimal d = Convert.ToDecimal(s.Trim());
						break;
					case E_FIELDTYPE.N_Numeric:
					case E_FIELDTYPE.I_Integer:
						s = s.Trim();
						break;
					case E_FIELDTYPE.Y_Year:
						s = s.Trim();
				        if (s == "")
				        {
				            this.SetLookDefault();
				            return true;
				        }
				        int i = 0;
				        if (int.TryParse(s, out i))
				        {
				            // Two-digit years are widened around a pivot: 85 becomes 1985, and 39
				            // or less gets 2000 added, so 7 becomes 2007. Values of 100 or more
				            // stay as typed.
				            if (i > 39 & i < 100)
				            {
				                this.Text = (i + 1900).ToString();
				            }
				            else if (i <= 39)
				            {
				                this.Text = (i + 2000).ToString();
				            }
				            this.SetLookDefault();
				            return true;
				        }
				        else
				        {
				            this.SetLookException();
				            return false;
				        }

					case E_FIELDTYPE.D_Date:
						s = s.Trim();
						if (s == "") {
							this.SetLookDefault();
							return true;
						}
						// Six or eight digits without slashes are read as a month, day and year.
						// "123199" becomes "1231/99" and then "12/31/99". The later insert goes at
						// index 2 so the earlier one at index 4 keeps its place.
						if ((s.Length == 6 | s.Length == 8) & s.IndexOf("/") == -1) {
							s = s.Insert(4, "/");
							s = s.Insert(2, "/");
							// A MaxLength of 9 or less gets a two-digit year, and longer fields
							// get four digits.
							if (this.MaxLength <= 9) {
								this.Text = DateTime.Parse(s).ToString("MM/dd/yy");
							} else {
								this.Text = DateTime.Parse(s).ToString("MM/dd/yyyy");
							}
							this.SetLookDefault();
							// It returns false although the text was reformatted, so Validating is
							// cancelled and the user stays in the field after the digits are
							// expanded.
							return false;
						} 
						DateTime dt = new DateTime();
						if (DateTime.TryParse(s, out dt)) {
							this.SetLookDefault();
							return true;
						} else {
							this.SetLookException();
							return false;
						}

					case E_FIELDTYPE.P_PhoneNumber:
						// Brackets, spaces and dashes are stripped so only the digits are checked.
						// An empty or non-numeric number still passes.
						s = s.Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "").Trim();
						if (s == "")
							return true;

						if (!Versioned.IsNumeric(s))
							return true;
						break;
				}

				this.SetLookDefault();
			} catch (Exception) {
				this.SetLookException();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Rewrites Text into the display form for the field type. It returns false when parsing
		/// throws, and the text is then left unchanged.
		/// </summary>
		private bool SetFormatting()
		{
			string s = this.Text;
			try {
				switch (this.FIELDTYPE) {
					case E_FIELDTYPE.x_Alpha:
					case E_FIELDTYPE.X_AlphaUpper:
					case E_FIELDTYPE.Y_YesNo:
						return true;
					case E_FIELDTYPE.C_Currency:
						if (Operators.CompareString(s.Trim(), "", false) == 0)
							s = "0";
						// For example "1234.5" shows as "1,234.50". Blank text is treated as "0",
						// which this pattern shows as ".00".
						this.Text = System.Convert.ToDecimal(s.Trim()).ToString("#,###.00");
						break;
					case E_FIELDTYPE.C_CurrencyNoComma:
						if (s.Trim() == "")
							s = "0";
						this.Text = System.Convert.ToDecimal(s.Trim()).ToString("#.00");
						break;
					case E_FIELDTYPE.D_Date:
						s = s.Trim();
						if (s == "")
							return true;

						if ((s.Length == 6 | s.Length == 8) & s.IndexOf("/") == -1) {
							s = s.Insert(4, "/");
							s = s.Insert(2, "/");
						}
						DateTime d = Convert.ToDateTime(s);
						// The date 1900-01-01 is shown as an empty field.
						if (d.Year == 1900 & d.Month == 1 & d.Day == 1)
							this.Text = "";
						else if (this.MaxLength <= 9)
						    this.Text = d.ToString("MM/dd/yy");
						else
						    this.Text = d.ToString("MM/dd/yyyy");
						break;
					case E_FIELDTYPE.P_PhoneNumber:
						s = s.Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "").Trim();
						if (!Versioned.IsNumeric(s))
							return true;

						// Ten digits show as "(123) 456-7890" and seven as "456-7890". Other
						// lengths are left as typed.
						if (s.Length == 10) {
							this.Text = "(" + s.Substring(0, 3) + ") " + s.Substring(3, 3) + "-" + s.Substring(6);
						} else if (s.Length == 7) {
							this.Text = s.Substring(0, 3) + "-" + s.Substring(3);
						}
						break;
				}
			} catch (Exception) {
				return false;
			}

			return true;
		}

		private void SetLookDefault()
		{
			if (!mIsException)
				return;
			mIsException = false;
			this.ForeColor = mForeColorDefault;
			this.BackColor = mBackColorDefault;
		}

		/// <summary>
		/// The current colors are saved before the black on pink look is applied. The mIsException
		/// flag stops a second call from saving the pink colors over the real ones.
		/// </summary>
		private void SetLookException()
		{
			if (mIsException)
				return;
			mIsException = true;
			mForeColorDefault = this.ForeColor;
			mBackColorDefault = this.BackColor;
			this.ForeColor = System.Drawing.Color.Black;
			this.BackColor = Color.FromArgb(255, 192, 192);
		}


		public bool ALLOWFOCUS {
			get { return mAllowFocus; }
			set { mAllowFocus = value; }
		}


		public E_FIELDTYPE FIELDTYPE {
			get { return mFieldType; }
			set { 
				mFieldType = value;
				// Currency types are right-aligned and every other type is left-aligned.
				switch (mFieldType) {
					case E_FIELDTYPE.C_Currency:
					case E_FIELDTYPE.C_CurrencyNoComma:
						this.TextAlign = HorizontalAlignment.Right;
						break;
					default:
						this.TextAlign = HorizontalAlignment.Left;
						break;
				}
			}
		}


		public string APGFIELDNAME {
			get { return mApgFieldName; }
			// Field names are stored upper-cased and trimmed, matching how ParseApgFieldName
			// upper-cases plain names.
			set { mApgFieldName = value.ToUpper().Trim(); }
		}
		

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override bool AutoSize
		{
			get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}

	    public override int MaxLength
		{
			get { return base.MaxLength; }
			set { base.MaxLength = value;
				// The width follows the character count, for example MaxLength 20 gives 14 + 19 *
				// 8 = 166 pixels.
				this.Width = 14 + ((value - 1) * 8);
			}
		}
	}
}

/*
 * Helpers that AscTextBox relies on. HandleKeyPress filters keystrokes by field type. The copy
 * routines move data between the AscTextBox controls of a form and an ApgFile record. Each copy or
 * clear routine walks the control tree recursively, acts only on boxes with a non-empty
 * APGFIELDNAME, and resolves names of the form NAME[REP] through ParseApgFieldName. Date boxes
 * whose field name holds three slash-separated names are split into month, day and year fields on
 * the way out and rebuilt through FidGetDate on the way in.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using VeltaRio.Common;

namespace VeltaRio.Canada.Controls
{
	public class AscUserControlCommon
	{
		internal static void HandleKeyPress(E_FIELDTYPE FieldType, KeyPressEventArgs e)
		{
			int k = e.KeyChar;
			// Control characters such as backspace always pass through.
			if (k < 32)
				return;
			
			if (FieldType == E_FIELDTYPE.x_Alpha)
				return;

			switch (FieldType) {
				case E_FIELDTYPE.N_Numeric:
				case E_FIELDTYPE.I_Integer:
				case E_FIELDTYPE.C_Currency:
				case E_FIELDTYPE.C_CurrencyNoComma:
				case E_FIELDTYPE.Y_Year:
					// Numeric types accept digits plus '-' (45) and '.' (46). Setting Handled
					// drops any other key.
					if (!(k == 45 | k == 46) & !char.IsNumber(e.KeyChar))
						e.Handled = true;
					break;
				case E_FIELDTYPE.X_AlphaUpper:
					if (char.IsLower(e.KeyChar))
						e.KeyChar = char.ToUpper(e.KeyChar);
					break;
				case E_FIELDTYPE.Y_YesNo:
					if (char.IsLower(e.KeyChar))
						e.KeyChar = char.ToUpper(e.KeyChar);
					k = e.KeyChar;
					// After upper-casing, only 'N' (78) and 'Y' (89) are accepted.
					if (k != 78 & k != 89)
						e.Handled = true;
					break;
				case E_FIELDTYPE.D_Date:
					// In dates '-' and '.' are turned into '/' (47), so "12-31-99" is entered as
					// "12/31/99".
					if (k == 45 | k == 46) {
						e.KeyChar = '/';
						k = Convert.ToInt16(e.KeyChar);
					}
					if (!char.IsNumber(e.KeyChar) & k != 47)
						e.Handled = true;
					break;
			}

		}

		public struct APGFIELDNAME
		{
			public string NAME;
			public int REP;
		}

		/// <summary>
		/// Splits "AMT[3]" into NAME "AMT" and REP 3. A name without brackets is trimmed,
		/// upper-cased and given REP 0, and a lone or reversed bracket gives an empty name and REP
		/// 0. A bracket value that is not an integer makes int.Parse throw.
		/// </summary>
		public static APGFIELDNAME ParseApgFieldName(string value)
		{
			//value = FIELDNAME[REP]
			//splits fieldname and rep
		    APGFIELDNAME r = new APGFIELDNAME();
		    int n1 = value.IndexOf("[");
		    int n2 = value.IndexOf("]");
		    if (n1 > -1 & n2 > n1) {
		        r.NAME = value.Substring(0, n1);
		        r.REP = int.Parse(value.Substring(n1 + 1, n2 - n1 - 1));
		    } else if (n1 == -1 && n2 == -1) {
		        r.NAME = value.Trim().ToUpper();
		        r.REP = 0;
		    } else {
		        r.NAME = "";
		        r.REP = 0;
		    }
		    return r;
		}

		public static void CopyFormTo(ref Form frm, ref ApgFile apg)
		{
		    foreach (Control c in frm.Controls) {
		        // The loop variable cannot be passed by ref, so it is copied to a local first.
		        Control c_1 = c;
		        CopyFormTo(ref c_1, ref apg);
		    }

		}

		public static void CopyFormTo(ref Control c, ref ApgFile apg)
		{
			//Copies From Form to Apg
			AscTextBox a = null;
			APGFIELDNAME[] dfn = null;
			DateTime dt = new DateTime();
			if (c is AscTextBox) {
				a = (AscTextBox)c;
				// Read-only boxes are not written back to the record.
				if (a.APGFIELDNAME != "" & !a.ReadOnly) {
					if (a.FIELDTYPE == E_FIELDTYPE.D_Date & a.APGFIELDNAME.IndexOf("/") > -1) {
						dfn = new APGFIELDNAME[3];
						string[] tmp = a.APGFIELDNAME.Split('/');
						// The box text must parse as a date here, or DateTime.Parse throws out of
						// this method.
						dt = DateTime.Parse(a.Text);
						// The date 1977-12-31 writes empty strings to all three fields.
						if (dt.Year == 1977 & dt.Month == 12 & dt.Day == 31) {
							for (int i = 0; i <= 2; i++) {
								dfn[i] = ParseApgFieldName(tmp[i]);
								switch (i) {
									case 0:
										//month
										apg.FidPut("", dfn[i].NAME, dfn[i].REP);
										break;
									case 1:
										//day
										apg.FidPut("", dfn[i].NAME, dfn[i].REP);
										break;
									case 2:
										//year
										apg.FidPut("", dfn[i].NAME, dfn[i].REP);
										break;
								}

							}
						} else {
							for (int i = 0; i <= 2; i++) {
								dfn[i] = ParseApgFieldName(tmp[i]);
								switch (i) {
									case 0:
										//Month
										apg.FidPut(dt.ToString("MM"), dfn[i].NAME, dfn[i].REP);
										break;
									case 1:
										//day
										apg.FidPut(dt.ToString("dd"), dfn[i].NAME, dfn[i].REP);
										break;
									case 2:
										//year
										apg.FidPut(dt.ToString("yy"), dfn[i].NAME, dfn[i].REP);

										break;
								}
							}
						}
					} else {
						APGFIELDNAME fn = ParseApgFieldName(a.APGFIELDNAME);
						string s = a.Text.TrimEnd();
						//Now need to make sure decimals get padded with spaces
						switch (a.FIELDTYPE) {
							case E_FIELDTYPE.C_CurrencyNoComma:
								if (s.Trim().Length == 0)
									s = "0";
								// For example "1234.5" becomes "1234.50" and is then
								// right-justified to MaxLength with spaces, so a 10-character box
								// gets "   1234.50". Blank text becomes ".00".
								s = System.Convert.ToDecimal(s.Trim()).ToString("#.00");
						        //now pad it justifying right to maximum width
                                s = s.PadLeft(a.MaxLength);
								break;
						}

						apg.FidPut(s, fn.NAME, fn.REP);
					}
				}
			} else if (c.HasChildren) {
				foreach (Control cT in c.Controls) {
					Control c_1 = cT;
					CopyFormTo(ref c_1, ref apg);
				}
			}

		}

		/// <summary>
		/// copy data from apgfile to the form based on the apgfield of each control
		/// </summary>
        public static void CopyFormFrom(ref Form frm, ref ApgFile apg, bool trimEnd)
		{
			//go through the fields and copy from apgfield to textbox
		    foreach (Control c in frm.Controls) {
		        Control c_1 = c;
		        CopyFormFrom(ref c_1, ref apg, trimEnd);
		    }
		}

        public static void CopyFormFrom(ref Control c, ref ApgFile apg, bool trimEnd)
		{
			//go through each field of the textbox, if there are "/" characters then combine them
			AscTextBox a = null;
			APGFIELDNAME[] dfn = null;
			DateTime dt = new DateTime();
			string[] tmp = null;
			int i = 0;
			APGFIELDNAME fn = default(APGFIELDNAME);
			if (c is AscTextBox) {
				a = (AscTextBox)c;
				// Unlike CopyFormTo, read-only boxes are filled too.
				if (a.APGFIELDNAME != "") {
					if (a.FIELDTYPE == E_FIELDTYPE.D_Date & a.APGFIELDNAME.IndexOf("/") > -1) {
						dfn = new APGFIELDNAME[3];
						tmp = a.APGFIELDNAME.Split('/');
						for (i = 0; i <= 2; i++) {
							dfn[i] = ParseApgFieldName(tmp[i]);
						}
						// The three names give the month, day and year fields, and the REP of the
						// first name is used for all three. The result is always shown as
						// MM/dd/yy.
						dt = apg.FidGetDate(dfn[0].NAME, dfn[1].NAME, dfn[2].NAME, dfn[0].REP);
						a.Text = dt.ToString("MM/dd/yy");

					} else {
						fn = ParseApgFieldName(a.APGFIELDNAME);
					    // Setting Text here raises TextChanged, so an unfocused box is reformatted
					    // for its field type.
					    a.Text = trimEnd ? apg.FidGet(fn.NAME, fn.REP).TrimEnd() : apg.FidGet(fn.NAME, fn.REP);
					}
				}
			} else if (c.HasChildren) {
				foreach (Control tc in c.Controls) {
					Control tc_1 = tc;
					CopyFormFrom(ref tc_1, ref apg, trimEnd);
				}

			}
		}

		//clears the fields in the form based on the apgfieldname
		static public void ClearForm(ref Form frm)
		{

			foreach (Control c in frm.Controls) {
				Control c_1 = c;
				ClearForm(ref c_1);
			}
		}

		static public void ClearForm(ref Control c)
		{
			//goes through controls. if it has a textboxapg.. then it clears it and returns
			if (c is AscTextBox) {
				var a = (AscTextBox)c;
				// Only boxes bound to a field are blanked.
				if (Operators.CompareString(a.APGFIELDNAME, "", false) != 0) {
					a.Text = "";
				}
			} else if (c.HasChildren) {
				foreach (Control tc in c.Controls) {
					Control tc_1 = tc;
					ClearForm(ref tc_1);
				}

			}
		}

		public static string GetApgErrorExceptionMessage(ApgFile apg)
		{
			//creates the exception message normally stored in the app files as .err
			return apg.ERRORMESSAGE + "\r\n" + Path.GetFileName(apg.DATFILE);
		}

	}
}

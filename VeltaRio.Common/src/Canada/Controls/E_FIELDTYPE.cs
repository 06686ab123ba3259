namespace VeltaRio.Canada.Controls
{
	/// <summary>
	/// Kind of data an AscTextBox takes: it decides the keys allowed (AscUserControlCommon.HandleKeyPress),
	/// the formatting on leaving the box and the validation.
	/// </summary>
	public enum E_FIELDTYPE
	{
		/// <summary>Any text.</summary>
		x_Alpha,
		/// <summary>Text, typed letters upper-cased.</summary>
		X_AlphaUpper,
		/// <summary>Y or N.</summary>
		Y_YesNo,
		/// <summary>Amount shown as #,###.00.</summary>
		C_Currency,
		/// <summary>Amount shown as #.00.</summary>
		C_CurrencyNoComma,
		/// <summary>Number.</summary>
		N_Numeric,
		/// <summary>Whole number.</summary>
		I_Integer,
		/// <summary>Year; two digits pivot at 40.</summary>
		Y_Year,
		/// <summary>Date shown as MM/dd/yy, or MM/dd/yyyy when MaxLength is over 9.</summary>
		D_Date,
		/// <summary>Phone number shown as (xxx) xxx-xxxx or xxx-xxxx.</summary>
		P_PhoneNumber
	}
}

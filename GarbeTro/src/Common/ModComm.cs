using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace GarbeTro.Common
{
	/// <summary>
	/// Shared helpers of the program: error handling, password checks, key filters and the
	/// repair order list.
	/// </summary>
	internal static class ModComm
	{
		#region Error handling

		/// <summary>
		/// Records the error and shows it to the user.
		/// </summary>
		internal static void HandleException(Exception ex, string context)
		{
			HandleException(ex, context, true);
		}

		/// <summary>
		/// Records the error in the Exceptions table and, when showError is set, shows it. Never
		/// throws, because it is called from catch blocks and loops.
		/// </summary>
		internal static void HandleException(Exception ex, string context, bool showError)
		{
			HandleException(ex, context, string.Empty, showError);
		}

		/// <summary>
		/// Records the error with the SQL text that failed and, when showError is set, shows it.
		/// </summary>
		internal static void HandleException(Exception ex, string context, string sqlText, bool showError)
		{
			GmException gmError = new GmException();
			gmError.ExceptionType = ex.GetType().Name;
			gmError.Message = ex.Message;
			gmError.ErrorProcessMessage = string.IsNullOrEmpty(sqlText) ? ex.ToString() : sqlText + Environment.NewLine + ex;
			gmError.DealerOrderNumber = context;
			try
			{
				ErrorTrackingManager.InsertException(gmError);
			}
			catch (Exception insertEx)
			{
				gmError.ErrorProcessMessage += Environment.NewLine + insertEx.Message;
			}
			if (showError)
			{
				ShowError(ex.Message, context + Environment.NewLine + gmError.ErrorProcessMessage);
			}
		}

		/// <summary>
		/// Takes the error text out of a fault or error reply, records it as a BOD error and, when
		/// showError is set, tells the user.
		/// </summary>
		internal static void HandleBod(XmlDocument doc, bool showError)
		{
			BODError bodError = new BODError();
			bodError.ErrorProcessMessage = doc.OuterXml;
			bodError.Description = FirstText(doc, "faultstring", "Description", "ReasonCode");
			if (bodError.Description.Length == 0 && doc.DocumentElement != null)
			{
				bodError.Description = doc.DocumentElement.InnerText.Trim();
			}
			bodError.DocumentDateTime = FirstText(doc, "DocumentDateTime", "CreationDateTime");
			try
			{
				ErrorTrackingManager.InsertBODError(bodError);
			}
			catch (Exception insertEx)
			{
				bodError.ErrorProcessMessage += Environment.NewLine + insertEx.Message;
			}
			if (showError)
			{
				ShowError(bodError.Description, bodError.ErrorProcessMessage);
			}
		}

		#endregion

		#region Passwords

		/// <summary>
		/// True when a password is stored for the section of that password type.
		/// </summary>
		internal static bool PasswordRequired(CacheManager.PasswordType passwordType)
		{
			return StoredPassword(passwordType).Length > 0;
		}

		/// <summary>
		/// The password stored for the section of that password type, or "" when none is.
		/// </summary>
		internal static string StoredPassword(CacheManager.PasswordType passwordType)
		{
			SqlParameter[] prms = { MSSQLDbHelper.CreateSqlParameter(SqlConstants.SqlParameters.SECTION, SqlDbType.VarChar, 50, passwordType.ToString()) };
			DataTable setup = MSSQLDbHelper.ExecuteDataTable(SqlConstants.Execute_Command.Select.SETUP_DATA, prms);
			return setup.Rows.Count == 0 ? string.Empty : setup.Rows[0]["Pass"].ToString().Trim();
		}

		#endregion

		#region Key filters

		/// <summary>
		/// True (the key is dropped) for anything but a digit or a control key.
		/// </summary>
		internal static bool NumbersOnly(char key)
		{
			return !(char.IsDigit(key) || char.IsControl(key));
		}

		/// <summary>
		/// True (the key is dropped) for anything but a letter, a digit or a control key.
		/// </summary>
		internal static bool AlphaNumeric(char key)
		{
			return !(char.IsLetterOrDigit(key) || char.IsControl(key));
		}

		#endregion

		/// <summary>
		/// Scales the image to the given height, keeping its proportions.
		/// </summary>
		internal static Image ResizeImage(int height, Image image)
		{
			int width = Math.Max(1, image.Width * height / Math.Max(1, image.Height));
			return new Bitmap(image, width, height);
		}

		/// <summary>
		/// Loads the dealer's repair orders from the database into CacheManager.frmSelectRO_ROList.
		/// </summary>
		internal static void GetRoListFromMSSQL(string bac)
		{
			SqlParameter[] prms = { MSSQLDbHelper.CreateSqlParameter(SqlConstants.SqlParameters.BAC, SqlDbType.VarChar, 15, bac) };
			CacheManager.frmSelectRO_ROList = MSSQLDbHelper.ExecuteDataTable("SELECT RONum, OpenDate, BAC, CustName, Year, Make, Model FROM RO WHERE BAC = @BAC ORDER BY RONum, OpenDate", prms);
			CacheManager.frmSelectRO_BAC = bac;
		}

		private static void ShowError(string message, string details)
		{
			try
			{
				FormManager.ShowErrorDialog(message, details, null);
			}
			catch (Exception)
			{
				// No dialog can be shown (no display); the error is already recorded.
			}
		}

		private static string FirstText(XmlDocument doc, params string[] localNames)
		{
			foreach (string localName in localNames)
			{
				XmlNodeList nodes = doc.GetElementsByTagName(localName, "*");
				if (nodes.Count == 0)
				{
					nodes = doc.GetElementsByTagName(localName);
				}
				if (nodes.Count > 0)
				{
					return nodes[0].InnerText.Trim();
				}
			}
			return string.Empty;
		}
	}
}

/*
 * Checks that ModComm.HandleException and HandleBod write errors that ErrorTrackingManager can
 * read back. It also checks that the delete password is required only once a non-empty value is
 * stored in SetupData, and that FrmPass then accepts only the matching text. GUID-suffixed
 * messages let each test find its own record among earlier ones.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GarbeTro.Common;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// ModComm's error recording and password check.
	/// </summary>
	public class ModCommTests
	{
		public ModCommTests()
		{
			ProgramFolder.Use();
		}

		[Fact]
		public void HandleExceptionRecordsTheErrorWithItsContext()
		{
			string message = "load failed " + Guid.NewGuid();
			// The second argument is read back as DealerOrderNumber, and the exception's type name
			// as ExceptionType.
			ModComm.HandleException(new InvalidOperationException(message), "LoadRepairOrder", false);

			GmException recorded = ErrorTrackingManager.FindLastException();
			Assert.Equal(message, recorded.Message.Trim());
			Assert.Equal("InvalidOperationException", recorded.ExceptionType.Trim());
			Assert.Equal("LoadRepairOrder", recorded.DealerOrderNumber.Trim());
		}

		[Fact]
		public void HandleBodRecordsTheFaultString()
		{
			string fault = "Claim rejected " + Guid.NewGuid();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<soapenv:Envelope xmlns:soapenv='http://schemas.xmlsoap.org/soap/envelope/'><soapenv:Body><soapenv:Fault>" +
				"<faultcode>soapenv:Client</faultcode><faultstring>" + fault + "</faultstring></soapenv:Fault></soapenv:Body></soapenv:Envelope>");
			// HandleBod takes the SOAP fault's faultstring as the Description of a recorded BOD
			// error.
			ModComm.HandleBod(doc, false);

			Assert.Contains(ErrorTrackingManager.FindAllBodErrors().Values, e => e.Description.Trim() == fault);
		}

		[Fact]
		public void PasswordIsRequiredAndCheckedOnlyWhenStored()
		{
			// An empty stored password counts as none, so no prompt is required.
			SetDeletePassword("");
			Assert.False(ModComm.PasswordRequired(CacheManager.PasswordType.DeletePassword));

			SetDeletePassword("s3cret");
			Assert.True(ModComm.PasswordRequired(CacheManager.PasswordType.DeletePassword));
			// FrmPass ends with No for a wrong password and Yes for the stored one.
			Assert.Equal(DialogResult.No, EnterPassword("wrong"));
			Assert.Equal(DialogResult.Yes, EnterPassword("s3cret"));
			// The empty password is stored again at the end.
			SetDeletePassword("");
		}

		private static DialogResult EnterPassword(string password)
		{
			using (FrmPass form = new FrmPass { PasswordType = CacheManager.PasswordType.DeletePassword })
			{
				form.Show();
				form.txtPassword.Text = password;
				form.btnOK.PerformClick();
				return form.DialogResult;
			}
		}

		private static void SetDeletePassword(string password)
		{
			string section = CacheManager.PasswordType.DeletePassword.ToString();
			// Deleting the section's rows first means the insert below leaves one row for it.
			MSSQLDbHelper.ExecuteNonQuery("DELETE FROM SetupData WHERE Section = @SECTION",
				new[] { MSSQLDbHelper.CreateSqlParameter("@SECTION", SqlDbType.VarChar, 50, section) }, null);
			MSSQLDbHelper.ExecuteNonQuery(SqlConstants.Execute_Command.Insert.SETUP_DATA, new[] {
				MSSQLDbHelper.CreateSqlParameter("@SECTION", SqlDbType.VarChar, 50, section),
				MSSQLDbHelper.CreateSqlParameter("@PASS", SqlDbType.VarChar, 50, password) }, null);
		}
	}
}

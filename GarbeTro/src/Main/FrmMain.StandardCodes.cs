using System;
using System.IO;
using GarbeTro.Communications;

namespace GarbeTro.Main
{
	internal partial class FrmMain
	{
		#region Standard codes

		private void mnuGetConcernCodes_Click(object sender, EventArgs e)
		{
			GetStandardCodesWaiting(CacheManager.StandardCodeType.Concern_Codes);
		}

		private void mnuGetConditionCodes_Click(object sender, EventArgs e)
		{
			GetStandardCodesWaiting(CacheManager.StandardCodeType.Condition_Codes);
		}

		private void mnuGetDamageCodes_Click(object sender, EventArgs e)
		{
			GetStandardCodesWaiting(CacheManager.StandardCodeType.Damage_Codes);
		}

		private static void GetStandardCodesWaiting(CacheManager.StandardCodeType codeType)
		{
			FormManager.ShowWaitForm();
			try
			{
				GetStandardCodes(codeType);
			}
			finally
			{
				FormManager.CloseWaitForm();
			}
		}

		/// <summary>
		/// Downloads one standard code list from the warranty service and stores it in place of
		/// the stored one (modStandardCodes). Returns true when the list was stored.
		/// </summary>
		internal static bool GetStandardCodes(CacheManager.StandardCodeType codeType)
		{
			string tableName;
			string messageType;
			switch (codeType)
			{
				case CacheManager.StandardCodeType.Concern_Codes:
					tableName = StringConstants.StandarCodeTableNames.CONCERN_CODES;
					messageType = "GetCustomerConcernCodes";
					break;
				case CacheManager.StandardCodeType.Condition_Codes:
					tableName = StringConstants.StandarCodeTableNames.CONDITION_CODES;
					messageType = "GetConditionCodes";
					break;
				default:
					tableName = StringConstants.StandarCodeTableNames.DAMAGE_CODES;
					messageType = "GetDamageCodes";
					break;
			}

			clsGetStandardCodes request = new clsGetStandardCodes();
			request.TableName = tableName;
			request.AppArea.SenderDealerNumberID = OWSConfigManager.Settings.BACCode;
			request.AppArea.SenderTaskID = StringConstants.XmlTags.GET_STANDARD_CODES;
			request.AppArea.ServiceMessageID = StringConstants.XmlServiceMessages.ONE_WARRANTY_SOLUTION;
			if (!request.CreateFile(XmlFileNames.GetStandardCodes))
			{
				return false;
			}
			// A reply without payload writes no file, so an earlier reply must not be read again.
			File.Delete(XmlFileNames.ReceivedStandardCodes);
			if (!ClsCommunications.Communications(XmlFileNames.GetStandardCodes, XmlFileNames.ReceivedStandardCodes, messageType, StringConstants.XmlTags.GET_STANDARD_CODES, "5.2.4"))
			{
				return false;
			}
			clsReadStandardCodes reply = new clsReadStandardCodes();
			if (!reply.LoadFile(XmlFileNames.ReceivedStandardCodes))
			{
				return false;
			}
			return modStandardCodes.ProcessStandardCodes(reply, codeType);
		}

		/// <summary>
		/// Previews the stored concern codes with their three levels, from where they can be printed.
		/// </summary>
		private void mnuPrintConcernCodes_Click(object sender, EventArgs e)
		{
			printConcernCodes report = new printConcernCodes();
			FormManager.ShowReport(report.PrintOrPreview(CacheManager.PrintPreview.Preview), report.PrtDoc_PrintPage, CacheManager.PrintPreview.Preview,
				"No concern codes are stored; get them from the warranty service first.", this);
		}

		#endregion
	}
}

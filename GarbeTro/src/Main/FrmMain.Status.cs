using System;
using System.IO;
using GarbeTro.Communications;

namespace GarbeTro.Main
{
	internal partial class FrmMain
	{
		#region Claim status

		/// <summary>
		/// Asks the warranty service for the status of the dealer's claims, stores the reply and
		/// updates the job line statuses from it.
		/// </summary>
		private void mnuGetStatus_Click(object sender, EventArgs e)
		{
			clsReadStatus reply = new clsReadStatus();
			bool received;
			FormManager.ShowWaitForm();
			try
			{
				clsGetStatus request = new clsGetStatus();
				request.BAC = OWSConfigManager.Settings.BACCode;
				// A reply without payload writes no file, so an earlier reply must not be read again.
				File.Delete(XmlFileNames.ReceivedStatus);
				received = request.CreateFile(XmlFileNames.GetStatus)
					&& ClsCommunications.Communications(XmlFileNames.GetStatus, XmlFileNames.ReceivedStatus, "ClaimStatus", StringConstants.XmlTags.FILTER, "5.2.4")
					&& reply.LoadFile(XmlFileNames.ReceivedStatus);
			}
			finally
			{
				FormManager.CloseWaitForm();
			}
			if (received)
			{
				modStatus.ProcessTransSummary(reply);
				RefreshRoList();
			}
		}

		/// <summary>
		/// Lists the stored claim statuses, from which one is shown or the summary printed.
		/// </summary>
		private void mnuStatusList_Click(object sender, EventArgs e)
		{
			using (frmCSList list = new frmCSList())
			{
				list.ShowDialog(this);
			}
		}

		#endregion
	}
}

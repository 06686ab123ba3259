/*
 * Starts the main window the way the program does, pumps its startup messages and checks the
 * results. It expects no dialog, registration as FormManager.MainForm, dealer settings read from
 * configuration and shown in the title, and grdROs bound to the cached repair order list.
 */
using System;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarbeTro.Tests
{
	/// <summary>
	/// The program's start, against the database stand-in and the sample DMS.
	/// </summary>
	public class StartTests : IDisposable
	{
		private readonly DialogWatch _dialogs = new DialogWatch();

		public StartTests()
		{
			ProgramFolder.Use();
		}

		public void Dispose()
		{
			_dialogs.Dispose();
		}

		[Fact]
		public void StartShowsMainWindowWithDealerAndRepairOrders()
		{
			Main.FrmMain form = Program.CreateMainForm();
			try
			{
				form.Show();
				Application.DoEvents();

				Assert.Equal(string.Empty, _dialogs.Messages);
				Assert.Same(form, FormManager.MainForm);
				Assert.Equal("IL", OWSConfigManager.Settings.DealerState);
				Assert.Contains(OWSConfigManager.Settings.DealershipName, form.Text);
				Assert.NotEqual(string.Empty, OWSConfigManager.Settings.DealershipName);
				// The sample database's job status table holds nine statuses.
				Assert.Equal(9, CacheManager.JOBSTATUS.Rows.Count);
				Assert.Same(CacheManager.frmSelectRO_ROList, form.grdROs.DataSource);
			}
			finally
			{
				form.Close();
			}
		}
	}
}

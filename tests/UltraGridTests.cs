using System;
using System.Reflection;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace GarbeTro.Tests
{
	/// <summary>
	/// The grid of the Infragistics stand-in as the cleanup form binds and lays it out.
	/// </summary>
	public class UltraGridTests : IDisposable
	{
		private readonly DialogWatch _dialogs = new DialogWatch();

		public UltraGridTests()
		{
			ProgramFolder.Use();
			SampleDms.Fresh();
		}

		public void Dispose()
		{
			_dialogs.Dispose();
		}

		[Fact]
		public void CleanupGridShowsTheDmsRepairOrdersWithItsLayout()
		{
			using (frmCleanup cleanup = new frmCleanup())
			{
				cleanup.Show();
				UltraGrid grid = (UltraGrid)typeof(frmCleanup).GetField("grdClaims", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cleanup);

				Assert.Equal(3, grid.Rows.Count);
				Assert.Equal("100102", grid.Rows[1].Cells["RO_Num"].Value);
				Assert.Equal(false, grid.Rows[1].Cells["DOSEND"].Value);
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				Assert.Equal("RO", band.Columns["RO_Num"].Header.Caption);
				Assert.True(band.Columns["SB"].Hidden);
				Assert.False(band.Columns["Name"].Hidden);
			}
		}
	}
}

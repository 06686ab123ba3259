// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: the grid's event handlers and their arguments.

using System;

namespace Infragistics.Win.UltraWinGrid
{
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

	public delegate void CellEventHandler(object sender, CellEventArgs e);

	/// <summary>
	/// Arguments of UltraGrid.InitializeLayout: the layout whose band columns the handler sets up.
	/// </summary>
	public class InitializeLayoutEventArgs : EventArgs
	{
		public InitializeLayoutEventArgs(UltraGridLayout layout)
		{
			Layout = layout;
		}

		public UltraGridLayout Layout { get; }
	}

	/// <summary>
	/// Arguments of UltraGrid.InitializeRow: the row just bound.
	/// </summary>
	public class InitializeRowEventArgs : EventArgs
	{
		public InitializeRowEventArgs(UltraGridRow row)
		{
			Row = row;
		}

		public UltraGridRow Row { get; }
	}

	/// <summary>
	/// Arguments of UltraGrid.ClickCellButton: the cell whose button was clicked.
	/// </summary>
	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(UltraGridCell cell)
		{
			Cell = cell;
		}

		public UltraGridCell Cell { get; }
	}
}

// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: grid rows and cells over the items of the bound list.

using System;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UltraGrid.Rows: one row per item of the bound list, in the order shown.
	/// </summary>
	public class RowsCollection
	{
		private readonly UltraGrid grid;

		internal RowsCollection(UltraGrid grid)
		{
			this.grid = grid;
		}

		public int Count
		{
			get { return grid.List == null ? 0 : grid.List.Count; }
		}

		public UltraGridRow this[int index]
		{
			get
			{
				if (index < 0 || index >= Count)
					throw new ArgumentOutOfRangeException(nameof(index));
				return new UltraGridRow(grid, grid.List[index]);
			}
		}
	}

	/// <summary>
	/// A grid row: one item of the bound list (for a DataTable, a DataRowView).
	/// </summary>
	public class UltraGridRow
	{
		private readonly UltraGrid grid;

		internal UltraGridRow(UltraGrid grid, object listObject)
		{
			this.grid = grid;
			ListObject = listObject;
			Cells = new CellsCollection(this);
		}

		internal UltraGrid Grid
		{
			get { return grid; }
		}

		/// <summary>
		/// The list item shown in this row.
		/// </summary>
		internal object ListObject { get; }

		/// <summary>
		/// Position of the row in the grid; -1 once its item has left the list.
		/// </summary>
		public int Index
		{
			get { return grid.List == null ? -1 : grid.List.IndexOf(ListObject); }
		}

		/// <summary>
		/// True once the row's item has been removed from the bound list.
		/// </summary>
		public bool IsDeleted
		{
			get { return Index < 0; }
		}

		public CellsCollection Cells { get; }

		/// <summary>
		/// Whether the row is selected; selecting a row clears the other selections unless rows
		/// can be multi-selected.
		/// </summary>
		public bool Selected
		{
			get { return grid.IsRowSelected(Index); }
			set { grid.SelectRow(Index, value); }
		}
	}

	/// <summary>
	/// UltraGridRow.Cells: the row's cells by column key.
	/// </summary>
	public class CellsCollection
	{
		private readonly UltraGridRow row;

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}

		/// <exception cref="System.Collections.Generic.KeyNotFoundException">The band has no
		/// column with the key.</exception>
		public UltraGridCell this[string key]
		{
			get { return new UltraGridCell(row, row.Grid.DisplayLayout.Bands[0].Columns[key]); }
		}
	}

	/// <summary>
	/// A grid cell. A bound cell reads and writes the list item's property; an unbound cell holds
	/// its value in the grid.
	/// </summary>
	public class UltraGridCell
	{
		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			Row = row;
			Column = column;
		}

		public UltraGridRow Row { get; }

		public UltraGridColumn Column { get; }

		/// <summary>
		/// The cell value: the item's value (DBNull stays DBNull) or, unbound, the value last set
		/// (null before).
		/// </summary>
		public object Value
		{
			get
			{
				if (Column.PropertyDescriptor != null)
					return Column.PropertyDescriptor.GetValue(Row.ListObject);
				return Row.Grid.GetUnboundValue(Row.ListObject, Column);
			}
			set
			{
				if (Column.PropertyDescriptor != null)
					Column.PropertyDescriptor.SetValue(Row.ListObject, value);
				else
					Row.Grid.SetUnboundValue(Row.ListObject, Column, value);
			}
		}

		/// <summary>
		/// The text the cell shows: the value formatted with the column's Format (current culture),
		/// empty for null and DBNull.
		/// </summary>
		public string Text
		{
			get
			{
				object value = Value;
				if (value == null || value is DBNull)
					return string.Empty;
				IFormattable formattable = value as IFormattable;
				if (formattable != null && !string.IsNullOrEmpty(Column.Format))
					return formattable.ToString(Column.Format, CultureInfo.CurrentCulture);
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			}
		}
	}
}

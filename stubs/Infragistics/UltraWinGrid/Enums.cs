// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: the grid's enumerations and the ColumnStyle names.

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Whether the cells of a column can be edited.
	/// </summary>
	public enum Activation
	{
		AllowEdit,
		NoEdit
	}

	/// <summary>
	/// When a cell button is shown; the DataGridView always shows it.
	/// </summary>
	public enum ButtonDisplayStyle
	{
		Default,
		Always
	}

	/// <summary>
	/// How a column's cells are shown and edited: Button shows a push button whose click raises
	/// ClickCellButton; DropDownList (without a value list) shows the value as text.
	/// </summary>
	/// <remarks>
	/// The vendor calls this type ColumnStyle. That name is not used here because the program's
	/// files import System.Windows.Forms beside this namespace, where ColumnStyle is the
	/// TableLayoutPanel class, and write both <c>ColumnStyle.Button</c> and
	/// <c>new ColumnStyle(SizeType.Percent, 100F)</c>; see <see cref="ColumnStyleNames"/>.
	/// </remarks>
	public enum UltraGridColumnStyle
	{
		Default,
		Button,
		DropDownList
	}

	/// <summary>
	/// Gives System.Windows.Forms.ColumnStyle the names <c>ColumnStyle.Button</c> and
	/// <c>ColumnStyle.DropDownList</c> of the vendor's column styles, so that files importing both
	/// namespaces compile unchanged: <c>ColumnStyle</c> names the TableLayoutPanel class, and these
	/// static extension properties (C# 14) supply the grid values.
	/// </summary>
	public static class ColumnStyleNames
	{
		extension(System.Windows.Forms.ColumnStyle)
		{
			public static UltraGridColumnStyle Button
			{
				get { return UltraGridColumnStyle.Button; }
			}

			public static UltraGridColumnStyle DropDownList
			{
				get { return UltraGridColumnStyle.DropDownList; }
			}
		}
	}

	/// <summary>
	/// ResizeAllColumns fits the columns to the grid width (DataGridView Fill mode).
	/// </summary>
	public enum AutoFitStyle
	{
		None,
		ResizeAllColumns
	}

	/// <summary>
	/// Whether rows can be added; the grid shows no template add-row in any case.
	/// </summary>
	public enum AllowAddNew
	{
		Default,
		Yes
	}

	/// <summary>
	/// Whether the user may drag columns; the DataGridView does not let users reorder columns.
	/// </summary>
	public enum AllowColMoving
	{
		Default,
		NotAllowed
	}

	/// <summary>
	/// None stops the user from resizing columns.
	/// </summary>
	public enum AllowColSizing
	{
		Default,
		None,
		Free
	}

	/// <summary>
	/// Whether the user may swap columns; kept, nothing to switch off.
	/// </summary>
	public enum AllowColSwapping
	{
		Default,
		NotAllowed
	}

	/// <summary>
	/// Whether summary rows are offered; kept, the grid has none.
	/// </summary>
	public enum AllowRowSummaries
	{
		Default,
		False
	}

	/// <summary>
	/// What a click in a cell does; kept, cells edit as DataGridView cells do.
	/// </summary>
	public enum CellClickAction
	{
		Default,
		EditAndSelectText
	}

	/// <summary>
	/// Where the filter-clear button goes; kept, the grid has no filter row.
	/// </summary>
	public enum FilterClearButtonLocation
	{
		Default,
		Row
	}

	/// <summary>
	/// Fixed-row indicator; kept, the grid has no fixed rows.
	/// </summary>
	public enum FixedRowIndicator
	{
		Default,
		None
	}

	/// <summary>
	/// Sort order of fixed rows; kept, the grid has no fixed rows.
	/// </summary>
	public enum FixedRowSortOrder
	{
		Default,
		FixOrder
	}

	/// <summary>
	/// SortMulti lets a header click sort the rows; otherwise columns do not sort.
	/// </summary>
	public enum HeaderClickAction
	{
		Default,
		SortMulti
	}

	/// <summary>
	/// Merging of equal cells; kept, cells are never merged.
	/// </summary>
	public enum MergedCellStyle
	{
		Default,
		Never
	}

	/// <summary>
	/// Fixed stops the user from resizing rows.
	/// </summary>
	public enum RowSizing
	{
		Default,
		Fixed
	}

	/// <summary>
	/// Scrolling limit; kept.
	/// </summary>
	public enum ScrollBounds
	{
		Default,
		ScrollToLastItem
	}

	/// <summary>
	/// Scrolling behaviour; kept.
	/// </summary>
	public enum ScrollStyle
	{
		Default,
		Immediate
	}

	/// <summary>
	/// Selection of rows: Single selects one whole row, None selects cells only.
	/// </summary>
	public enum SelectType
	{
		Default,
		None,
		Single
	}

	/// <summary>
	/// Where summaries are shown; kept, the grid has none.
	/// </summary>
	public enum SummaryDisplayAreas
	{
		Default,
		None
	}

	/// <summary>
	/// When edits are written to the data source: on leaving a row (DataGridView behaviour) or the
	/// grid.
	/// </summary>
	public enum UpdateMode
	{
		OnRowChangeOrLostFocus
	}
}

// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: the grid layout, its override settings, bands and columns.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UltraGrid.DisplayLayout: grid-wide settings and the band of columns. The grid applies them
	/// to its DataGridView at EndInit, when it binds and after InitializeLayout; settings marked
	/// "kept" have no DataGridView counterpart and change nothing.
	/// </summary>
	public class UltraGridLayout
	{
		private readonly UltraGrid grid;

		internal UltraGridLayout(UltraGrid grid)
		{
			this.grid = grid;
			Bands = new BandsCollection();
			BandsSerializer = new BandsSerializer(Bands);
		}

		/// <summary>
		/// Colours and font of the whole grid; BackColor also fills the area below the rows.
		/// </summary>
		public Appearance Appearance { get; set; } = new Appearance();

		public AutoFitStyle AutoFitStyle { get; set; }

		/// <summary>
		/// Border around the grid: None or a single line.
		/// </summary>
		public UIElementBorderStyle BorderStyle { get; set; }

		/// <summary>
		/// Kept; the grid shows no caption.
		/// </summary>
		public UIElementBorderStyle BorderStyleCaption { get; set; }

		/// <summary>
		/// Kept; the grid shows no caption.
		/// </summary>
		public Appearance CaptionAppearance { get; set; } = new Appearance();

		/// <summary>
		/// Kept; the grid shows no caption.
		/// </summary>
		public DefaultableBoolean CaptionVisible { get; set; }

		public UltraGridOverride Override { get; } = new UltraGridOverride();

		/// <summary>
		/// The bands; band 0 holds the columns of the bound list.
		/// </summary>
		public BandsCollection Bands { get; }

		/// <summary>
		/// Takes the bands the designer creates.
		/// </summary>
		public BandsSerializer BandsSerializer { get; }

		/// <summary>
		/// Kept; the grid has no group-by box.
		/// </summary>
		public GroupByBox GroupByBox { get; } = new GroupByBox();

		/// <summary>
		/// Kept.
		/// </summary>
		public int MaxColScrollRegions { get; set; }

		/// <summary>
		/// Kept.
		/// </summary>
		public int MaxRowScrollRegions { get; set; }

		public ScrollBounds ScrollBounds { get; set; }

		public ScrollStyle ScrollStyle { get; set; }

		/// <summary>
		/// The grid's active row (UltraGrid.ActiveRow).
		/// </summary>
		public UltraGridRow ActiveRow
		{
			get { return grid.ActiveRow; }
		}
	}

	/// <summary>
	/// DisplayLayout.Override: defaults for every band, column, row and cell. Settings marked "kept"
	/// change nothing.
	/// </summary>
	public class UltraGridOverride
	{
		/// <summary>
		/// Kept; the DataGridView marks the current cell itself.
		/// </summary>
		public Appearance ActiveCellAppearance { get; set; } = new Appearance();

		/// <summary>
		/// Kept; selected rows take SelectedRowAppearance.
		/// </summary>
		public Appearance ActiveRowAppearance { get; set; } = new Appearance();

		/// <summary>
		/// Kept; the grid has no card view.
		/// </summary>
		public Appearance CardAreaAppearance { get; set; } = new Appearance();

		public Appearance CellAppearance { get; set; } = new Appearance();

		/// <summary>
		/// Kept; the grid has no group-by rows.
		/// </summary>
		public Appearance GroupByRowAppearance { get; set; } = new Appearance();

		public Appearance HeaderAppearance { get; set; } = new Appearance();

		public Appearance RowAppearance { get; set; } = new Appearance();

		/// <summary>
		/// Colours of selected rows.
		/// </summary>
		public Appearance SelectedRowAppearance { get; set; } = new Appearance();

		/// <summary>
		/// Kept; the grid has no template add-row.
		/// </summary>
		public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();

		public AllowAddNew AllowAddNew { get; set; }

		public AllowColMoving AllowColMoving { get; set; }

		public AllowColSizing AllowColSizing { get; set; }

		public AllowColSwapping AllowColSwapping { get; set; }

		/// <summary>
		/// False stops the Delete key from deleting rows.
		/// </summary>
		public DefaultableBoolean AllowDelete { get; set; }

		/// <summary>
		/// Kept; the grid has no filter row.
		/// </summary>
		public DefaultableBoolean AllowRowFiltering { get; set; }

		public AllowRowSummaries AllowRowSummaries { get; set; }

		/// <summary>
		/// False makes every cell read-only.
		/// </summary>
		public DefaultableBoolean AllowUpdate { get; set; }

		/// <summary>
		/// None draws no lines between cells; any other style draws single lines.
		/// </summary>
		public UIElementBorderStyle BorderStyleCell { get; set; }

		/// <summary>
		/// Kept.
		/// </summary>
		public UIElementBorderStyle BorderStyleHeader { get; set; }

		/// <summary>
		/// Kept.
		/// </summary>
		public UIElementBorderStyle BorderStyleRow { get; set; }

		public CellClickAction CellClickAction { get; set; }

		/// <summary>
		/// Space in pixels around cell text; negative leaves the DataGridView default.
		/// </summary>
		public int CellPadding { get; set; } = -1;

		public FilterClearButtonLocation FilterClearButtonLocation { get; set; }

		public FixedRowIndicator FixedRowIndicator { get; set; }

		public FixedRowSortOrder FixedRowSortOrder { get; set; }

		public HeaderClickAction HeaderClickAction { get; set; }

		public HeaderStyle HeaderStyle { get; set; }

		public MergedCellStyle MergedCellStyle { get; set; }

		/// <summary>
		/// False hides the row selectors (the DataGridView row headers).
		/// </summary>
		public DefaultableBoolean RowSelectors { get; set; }

		public RowSizing RowSizing { get; set; }

		/// <summary>
		/// Kept; cells are selected one at a time.
		/// </summary>
		public SelectType SelectTypeCell { get; set; }

		/// <summary>
		/// Kept; columns are not selected.
		/// </summary>
		public SelectType SelectTypeCol { get; set; }

		/// <summary>
		/// Single selects one whole row at a time; None selects cells only; Default selects whole
		/// rows, several at a time.
		/// </summary>
		public SelectType SelectTypeRow { get; set; }

		public SummaryDisplayAreas SummaryDisplayArea { get; set; }
	}

	/// <summary>
	/// DisplayLayout.GroupByBox; kept, the grid has no group-by box.
	/// </summary>
	public class GroupByBox
	{
		public Appearance Appearance { get; set; } = new Appearance();

		public Appearance BandLabelAppearance { get; set; } = new Appearance();

		public UIElementBorderStyle BorderStyle { get; set; }

		public Appearance PromptAppearance { get; set; } = new Appearance();
	}

	/// <summary>
	/// DisplayLayout.Bands. The grid binds one flat list, so band 0 is the only band shown.
	/// </summary>
	public class BandsCollection
	{
		private readonly List<UltraGridBand> bands = new List<UltraGridBand>();

		internal BandsCollection()
		{
		}

		/// <summary>
		/// The band at index; band 0 is created on first use.
		/// </summary>
		public UltraGridBand this[int index]
		{
			get
			{
				if (bands.Count == 0)
					Add(new UltraGridBand(string.Empty, -1));
				return bands[index];
			}
		}

		/// <summary>
		/// Adds a band; a root band (parent index -1) replaces band 0.
		/// </summary>
		internal void Add(UltraGridBand band)
		{
			if (band.ParentIndex < 0 && bands.Count > 0)
				bands[0] = band;
			else
				bands.Add(band);
		}
	}

	/// <summary>
	/// DisplayLayout.BandsSerializer: where the designer adds the bands it creates.
	/// </summary>
	public class BandsSerializer
	{
		private readonly BandsCollection bands;

		internal BandsSerializer(BandsCollection bands)
		{
			this.bands = bands;
		}

		public void Add(UltraGridBand band)
		{
			bands.Add(band);
		}
	}

	/// <summary>
	/// A band: the columns of one bound list.
	/// </summary>
	public class UltraGridBand : KeyedSubObjectBase
	{
		public UltraGridBand(string key, int parentIndex)
		{
			Key = key;
			ParentIndex = parentIndex;
			Columns = new ColumnsCollection();
		}

		internal int ParentIndex { get; }

		/// <summary>
		/// The band header; kept, band headers are not shown.
		/// </summary>
		public BandHeader Header { get; } = new BandHeader();

		public ColumnsCollection Columns { get; }
	}

	/// <summary>
	/// Base of band and column headers.
	/// </summary>
	public class HeaderBase
	{
		public Appearance Appearance { get; set; } = new Appearance();
	}

	/// <summary>
	/// UltraGridBand.Header.
	/// </summary>
	public class BandHeader : HeaderBase
	{
	}

	/// <summary>
	/// UltraGridColumn.Header: the column heading.
	/// </summary>
	public class ColumnHeader : HeaderBase
	{
		private readonly UltraGridColumn column;
		private string caption;

		internal ColumnHeader(UltraGridColumn column)
		{
			this.column = column;
		}

		/// <summary>
		/// Heading text; the column key until set.
		/// </summary>
		public string Caption
		{
			get { return caption ?? column.Key; }
			set { caption = value; }
		}

		/// <summary>
		/// Position among the columns from the left; -1 (the default) keeps the column's place.
		/// </summary>
		public int VisiblePosition { get; set; } = -1;
	}

	/// <summary>
	/// The columns of a band: one per property of the bound list's items, in the list's order, then
	/// the unbound columns added with Add. Keys compare without regard to case. Columns keep their
	/// settings when the grid is bound again to a list with the same property.
	/// </summary>
	public class ColumnsCollection : IEnumerable<UltraGridColumn>
	{
		private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();

		internal ColumnsCollection()
		{
		}

		/// <summary>
		/// The column with the key.
		/// </summary>
		/// <exception cref="KeyNotFoundException">No column has the key.</exception>
		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn column = Find(key);
				if (column == null)
					throw new KeyNotFoundException("The band has no column with key '" + key + "'.");
				return column;
			}
		}

		internal int Count
		{
			get { return columns.Count; }
		}

		internal UltraGridColumn this[int index]
		{
			get { return columns[index]; }
		}

		internal int IndexOf(UltraGridColumn column)
		{
			return columns.IndexOf(column);
		}

		public bool Exists(string key)
		{
			return Find(key) != null;
		}

		/// <summary>
		/// Adds an unbound column, whose cell values the grid holds itself.
		/// </summary>
		/// <exception cref="ArgumentException">A column with the key exists.</exception>
		public UltraGridColumn Add(string key)
		{
			if (Exists(key))
				throw new ArgumentException("The band already has a column with key '" + key + "'.", nameof(key));
			UltraGridColumn column = new UltraGridColumn(key, null);
			columns.Add(column);
			return column;
		}

		public IEnumerator<UltraGridColumn> GetEnumerator()
		{
			return columns.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal UltraGridColumn Find(string key)
		{
			foreach (UltraGridColumn column in columns)
			{
				if (string.Equals(column.Key, key, StringComparison.OrdinalIgnoreCase))
					return column;
			}
			return null;
		}

		/// <summary>
		/// Makes the bound columns match the properties of a newly bound list: existing columns keep
		/// their settings, columns of vanished properties go, unbound columns stay at the end.
		/// </summary>
		internal void Bind(PropertyDescriptorCollection properties)
		{
			List<UltraGridColumn> bound = new List<UltraGridColumn>();
			foreach (PropertyDescriptor property in properties)
			{
				UltraGridColumn column = Find(property.Name);
				if (column == null)
					column = new UltraGridColumn(property.Name, property);
				column.PropertyDescriptor = property;
				bound.Add(column);
			}
			foreach (UltraGridColumn column in columns)
			{
				if (column.PropertyDescriptor == null && !bound.Contains(column))
					bound.Add(column);
			}
			columns.Clear();
			columns.AddRange(bound);
		}
	}

	/// <summary>
	/// A grid column: bound to a property of the list items, or unbound (added with
	/// ColumnsCollection.Add). ToString() returns the key.
	/// </summary>
	public class UltraGridColumn : KeyedSubObjectBase
	{
		internal UltraGridColumn(string key, PropertyDescriptor property)
		{
			Key = key;
			PropertyDescriptor = property;
			Header = new ColumnHeader(this);
		}

		/// <summary>
		/// The bound property; null for an unbound column.
		/// </summary>
		internal PropertyDescriptor PropertyDescriptor { get; set; }

		public bool Hidden { get; set; }

		/// <summary>
		/// .NET format string for the cell text of IFormattable values, e.g. "$##,###.00".
		/// </summary>
		public string Format { get; set; }

		/// <summary>
		/// Width in pixels.
		/// </summary>
		public int Width { get; set; } = 100;

		public int MinWidth { get; set; }

		/// <summary>
		/// Maximum width; a column whose MaxWidth is not above its Width keeps that width and cannot
		/// be resized. Zero means no limit.
		/// </summary>
		public int MaxWidth { get; set; }

		/// <summary>
		/// Kept; the grid has no filter row.
		/// </summary>
		public DefaultableBoolean AllowRowFiltering { get; set; }

		/// <summary>
		/// NoEdit makes the column read-only.
		/// </summary>
		public Activation CellActivation { get; set; }

		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

		public UltraGridColumnStyle Style { get; set; }

		public ColumnHeader Header { get; }

		public Appearance CellAppearance { get; set; } = new Appearance();

		/// <summary>
		/// Text alignment and font of the buttons of a Button column.
		/// </summary>
		public Appearance CellButtonAppearance { get; set; } = new Appearance();
	}
}

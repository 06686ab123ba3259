// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: the data grid, shown and edited by a DataGridView.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A data grid showing and editing the list bound to DataSource (a DataTable shows its default
	/// view) through a DataGridView that fills the control.
	/// </summary>
	/// <remarks>
	/// Setting DataSource (a) makes band 0's columns match the list's properties, keeping the
	/// settings of columns that stay, (b) raises InitializeLayout, then (c) InitializeRow for every
	/// row. A DataSource set inside an InitializeLayout handler binds without raising
	/// InitializeLayout again. Layout settings take effect at EndInit, on binding and after
	/// InitializeLayout. A column whose Style is Button shows push buttons; clicking one raises
	/// ClickCellButton. Boolean columns show check boxes, whose ticks go straight to the list item.
	/// </remarks>
	public class UltraGrid : Control, ISupportInitialize
	{
		#region Fields

		private readonly DataGridView view;
		private readonly UltraGridLayout layout;
		private readonly RowsCollection rows;
		// Values of unbound cells, by list item (for a DataRowView, its DataRow) and column.
		private readonly Dictionary<object, Dictionary<UltraGridColumn, object>> unboundValues =
			new Dictionary<object, Dictionary<UltraGridColumn, object>>();
		private object dataSource;
		private IList list;
		private int initCount;
		private bool inInitializeLayout;
		private int bindCount;

		#endregion

		public UltraGrid()
		{
			SetStyle(ControlStyles.Selectable, false);
			layout = new UltraGridLayout(this);
			rows = new RowsCollection(this);
			view = new DataGridView();
			view.Dock = DockStyle.Fill;
			view.AutoGenerateColumns = false;
			view.AllowUserToAddRows = false;
			view.CellContentClick += ViewCellContentClick;
			view.CurrentCellDirtyStateChanged += ViewCurrentCellDirtyStateChanged;
			view.RowsAdded += ViewRowsAdded;
			view.Click += ViewClick;
			view.Leave += ViewLeave;
			Controls.Add(view);
			ApplyLayout();
		}

		#region Events

		/// <summary>
		/// Raised after DataSource is set (outside an InitializeLayout handler), before the rows
		/// are initialised; the handler sets up e.Layout.Bands[0].Columns.
		/// </summary>
		public event InitializeLayoutEventHandler InitializeLayout;

		/// <summary>
		/// Raised for each row after binding and for each row the list gains later.
		/// </summary>
		public event InitializeRowEventHandler InitializeRow;

		/// <summary>
		/// Raised when the button of a cell in a Button-style column is clicked.
		/// </summary>
		public event CellEventHandler ClickCellButton;

		#endregion

		#region Properties

		/// <summary>
		/// The bound list (a DataTable, DataView or other IList/IListSource); null shows no rows.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				Bind();
			}
		}

		public UltraGridLayout DisplayLayout
		{
			get { return layout; }
		}

		public RowsCollection Rows
		{
			get { return rows; }
		}

		/// <summary>
		/// The row of the current cell, or null.
		/// </summary>
		public UltraGridRow ActiveRow
		{
			get
			{
				DataGridViewCell cell = view.CurrentCell;
				if (cell == null || list == null || cell.RowIndex < 0 || cell.RowIndex >= list.Count)
					return null;
				return rows[cell.RowIndex];
			}
		}

		/// <summary>
		/// The current cell, or null.
		/// </summary>
		public UltraGridCell ActiveCell
		{
			get
			{
				UltraGridRow row = ActiveRow;
				if (row == null)
					return null;
				UltraGridColumn column = Band.Columns.Find(view.Columns[view.CurrentCell.ColumnIndex].Name);
				return column == null ? null : new UltraGridCell(row, column);
			}
		}

		/// <summary>
		/// When edits reach the list: on leaving a row, and on leaving the grid.
		/// </summary>
		public UpdateMode UpdateMode { get; set; }

		internal IList List
		{
			get { return list; }
		}

		private UltraGridBand Band
		{
			get { return layout.Bands[0]; }
		}

		#endregion

		#region ISupportInitialize

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if (initCount > 0)
				initCount--;
			ApplyLayout();
		}

		#endregion

		#region Binding

		private void Bind()
		{
			int bind = ++bindCount;
			IBindingList bindingList = list as IBindingList;
			if (bindingList != null)
				bindingList.ListChanged -= ListListChanged;
			unboundValues.Clear();
			list = null;
			if (dataSource == null)
			{
				view.DataSource = null;
				return;
			}

			list = ListBindingHelper.GetList(dataSource) as IList;
			Band.Columns.Bind(ListBindingHelper.GetListItemProperties(dataSource));
			ApplyLayout();
			if (!inInitializeLayout && InitializeLayout != null)
			{
				inInitializeLayout = true;
				try
				{
					InitializeLayout(this, new InitializeLayoutEventArgs(layout));
				}
				finally
				{
					inInitializeLayout = false;
				}
				ApplyLayout();
				// The handler bound the grid again; that binding initialised its rows.
				if (bind != bindCount)
					return;
			}

			bindingList = list as IBindingList;
			if (bindingList != null)
				bindingList.ListChanged += ListListChanged;
			if (InitializeRow != null && list != null)
			{
				for (int i = 0; i < list.Count; i++)
					InitializeRow(this, new InitializeRowEventArgs(rows[i]));
			}
		}

		private void ListListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemAdded && InitializeRow != null
				&& e.NewIndex >= 0 && e.NewIndex < list.Count)
			{
				InitializeRow(this, new InitializeRowEventArgs(rows[e.NewIndex]));
			}
		}

		internal object GetUnboundValue(object item, UltraGridColumn column)
		{
			Dictionary<UltraGridColumn, object> values;
			object value;
			if (unboundValues.TryGetValue(RowKey(item), out values) && values.TryGetValue(column, out value))
				return value;
			return null;
		}

		internal void SetUnboundValue(object item, UltraGridColumn column, object value)
		{
			Dictionary<UltraGridColumn, object> values;
			object key = RowKey(item);
			if (!unboundValues.TryGetValue(key, out values))
			{
				values = new Dictionary<UltraGridColumn, object>();
				unboundValues[key] = values;
			}
			values[column] = value;

			int index = list == null ? -1 : list.IndexOf(item);
			if (index >= 0 && index < view.Rows.Count && view.Columns.Contains(column.Key))
				view.Rows[index].Cells[column.Key].Value = value;
		}

		/// <summary>
		/// Copies the held unbound values into the DataGridView rows (which it may rebuild).
		/// </summary>
		private void PushUnboundValues(int first, int count)
		{
			if (list == null || unboundValues.Count == 0)
				return;
			for (int i = first; i < first + count && i < list.Count && i < view.Rows.Count; i++)
			{
				Dictionary<UltraGridColumn, object> values;
				if (!unboundValues.TryGetValue(RowKey(list[i]), out values))
					continue;
				foreach (KeyValuePair<UltraGridColumn, object> pair in values)
				{
					if (view.Columns.Contains(pair.Key.Key))
						view.Rows[i].Cells[pair.Key.Key].Value = pair.Value;
				}
			}
		}

		private static object RowKey(object item)
		{
			DataRowView rowView = item as DataRowView;
			return rowView != null ? rowView.Row : item;
		}

		internal bool IsRowSelected(int index)
		{
			return index >= 0 && index < view.Rows.Count && view.Rows[index].Selected;
		}

		internal void SelectRow(int index, bool selected)
		{
			if (index < 0 || index >= view.Rows.Count)
				return;
			if (selected && !view.MultiSelect)
				view.ClearSelection();
			view.Rows[index].Selected = selected;
		}

		#endregion

		#region Layout

		/// <summary>
		/// Applies DisplayLayout to the DataGridView and its columns.
		/// </summary>
		private void ApplyLayout()
		{
			if (initCount > 0)
				return;
			UltraGridOverride settings = layout.Override;
			view.BorderStyle = layout.BorderStyle == UIElementBorderStyle.None ? BorderStyle.None : BorderStyle.FixedSingle;
			view.AutoSizeColumnsMode = layout.AutoFitStyle == AutoFitStyle.ResizeAllColumns
				? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			view.RowHeadersVisible = settings.RowSelectors != DefaultableBoolean.False;
			view.AllowUserToResizeColumns = settings.AllowColSizing != AllowColSizing.None;
			view.AllowUserToResizeRows = settings.RowSizing != RowSizing.Fixed;
			view.AllowUserToDeleteRows = settings.AllowDelete != DefaultableBoolean.False;
			view.ReadOnly = settings.AllowUpdate == DefaultableBoolean.False;
			view.SelectionMode = settings.SelectTypeRow == SelectType.None
				? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
			view.MultiSelect = settings.SelectTypeRow == SelectType.Default;
			view.CellBorderStyle = settings.BorderStyleCell == UIElementBorderStyle.None
				? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.Single;

			DataGridViewCellStyle cells = new DataGridViewCellStyle();
			cells.BackColor = SystemColors.Window;
			cells.ForeColor = SystemColors.ControlText;
			cells.SelectionBackColor = SystemColors.Highlight;
			cells.SelectionForeColor = SystemColors.HighlightText;
			cells.Font = Font;
			cells.Alignment = DataGridViewContentAlignment.MiddleLeft;
			cells.WrapMode = DataGridViewTriState.False;
			if (settings.CellPadding >= 0)
				cells.Padding = new Padding(settings.CellPadding);
			layout.Appearance?.ApplyTo(cells, Font);
			settings.RowAppearance?.ApplyTo(cells, Font);
			settings.CellAppearance?.ApplyTo(cells, Font);
			settings.SelectedRowAppearance?.ApplySelectionTo(cells);
			view.DefaultCellStyle = cells;
			view.BackgroundColor = layout.Appearance != null && !layout.Appearance.BackColor.IsEmpty
				? layout.Appearance.BackColor : SystemColors.Window;

			DataGridViewCellStyle headers = new DataGridViewCellStyle();
			headers.BackColor = SystemColors.Control;
			headers.ForeColor = SystemColors.WindowText;
			headers.Font = cells.Font;
			headers.Alignment = DataGridViewContentAlignment.MiddleLeft;
			headers.WrapMode = DataGridViewTriState.True;
			settings.HeaderAppearance?.ApplyTo(headers, cells.Font);
			view.ColumnHeadersDefaultCellStyle = headers;
			// Header colours show only without visual styles.
			view.EnableHeadersVisualStyles = settings.HeaderAppearance == null
				|| (settings.HeaderAppearance.BackColor.IsEmpty && settings.HeaderAppearance.ForeColor.IsEmpty);

			SyncColumns();
		}

		/// <summary>
		/// Gives the DataGridView one column of the right kind per band column, in the order of the
		/// VisiblePositions, with the column settings, and binds it to DataSource.
		/// </summary>
		/// <remarks>
		/// The order is that of the DataGridView columns themselves: when kinds or order change,
		/// the columns are created anew, since Mono's DataGridView does not shift the other
		/// columns when one DisplayIndex is set.
		/// </remarks>
		private void SyncColumns()
		{
			ColumnsCollection columns = Band.Columns;
			List<UltraGridColumn> order = new List<UltraGridColumn>();
			for (int i = 0; i < columns.Count; i++)
				order.Add(columns[i]);
			// Columns with a VisiblePosition go to that place, before a column that is there only
			// by its index.
			order.Sort(delegate(UltraGridColumn a, UltraGridColumn b)
			{
				int result = Position(a, columns).CompareTo(Position(b, columns));
				if (result == 0)
					result = (a.Header.VisiblePosition < 0).CompareTo(b.Header.VisiblePosition < 0);
				if (result == 0)
					result = columns.IndexOf(a).CompareTo(columns.IndexOf(b));
				return result;
			});

			bool same = view.Columns.Count == order.Count;
			for (int i = 0; same && i < order.Count; i++)
				same = view.Columns[i].Name == order[i].Key && view.Columns[i].GetType() == ViewColumnType(order[i]);
			if (!same)
			{
				view.DataSource = null;
				view.Columns.Clear();
				foreach (UltraGridColumn column in order)
				{
					DataGridViewColumn viewColumn = (DataGridViewColumn)Activator.CreateInstance(ViewColumnType(column));
					viewColumn.Name = column.Key;
					view.Columns.Add(viewColumn);
				}
			}
			DataGridViewColumn fillColumn = null;
			for (int i = 0; i < order.Count; i++)
			{
				ApplyColumn(order[i], view.Columns[i]);
				if (fillColumn == null && view.Columns[i].Visible && view.Columns[i].InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
					fillColumn = view.Columns[i];
			}
			// Changing a column's AutoSizeMode makes the DataGridView share out the width now; Mono
			// does so otherwise only when the grid is resized.
			if (fillColumn != null)
			{
				fillColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				fillColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
			}
			if (view.DataSource != dataSource)
				view.DataSource = dataSource;
			PushUnboundValues(0, view.Rows.Count);
		}

		private static Type ViewColumnType(UltraGridColumn column)
		{
			if (column.Style == UltraGridColumnStyle.Button)
				return typeof(DataGridViewButtonColumn);
			if (column.PropertyDescriptor != null
				&& (column.PropertyDescriptor.PropertyType == typeof(bool) || column.PropertyDescriptor.PropertyType == typeof(bool?)))
				return typeof(DataGridViewCheckBoxColumn);
			return typeof(DataGridViewTextBoxColumn);
		}

		private static int Position(UltraGridColumn column, ColumnsCollection columns)
		{
			return column.Header.VisiblePosition >= 0 ? column.Header.VisiblePosition : columns.IndexOf(column);
		}

		private void ApplyColumn(UltraGridColumn column, DataGridViewColumn viewColumn)
		{
			viewColumn.DataPropertyName = column.PropertyDescriptor == null ? string.Empty : column.PropertyDescriptor.Name;
			viewColumn.HeaderText = column.Header.Caption;
			viewColumn.Visible = !column.Hidden;
			viewColumn.ReadOnly = column.CellActivation == Activation.NoEdit;
			viewColumn.SortMode = layout.Override.HeaderClickAction == HeaderClickAction.SortMulti
				&& !(viewColumn is DataGridViewButtonColumn)
				? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;

			int width = Math.Max(column.Width, column.MinWidth);
			bool fixedWidth = column.MaxWidth > 0 && column.MaxWidth <= width;
			if (fixedWidth)
				width = column.MaxWidth;
			viewColumn.MinimumWidth = Math.Max(2, Math.Min(column.MinWidth, width));
			viewColumn.AutoSizeMode = fixedWidth ? DataGridViewAutoSizeColumnMode.None : DataGridViewAutoSizeColumnMode.NotSet;
			viewColumn.Resizable = fixedWidth ? DataGridViewTriState.False : DataGridViewTriState.NotSet;
			// A column that fills shares out the free width in proportion to its Width.
			if (view.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill && !fixedWidth)
				viewColumn.FillWeight = width;
			else
				viewColumn.Width = width;

			DataGridViewCellStyle style = new DataGridViewCellStyle();
			style.Format = column.Format ?? string.Empty;
			column.CellAppearance?.ApplyTo(style, view.DefaultCellStyle.Font ?? Font);
			if (viewColumn is DataGridViewButtonColumn)
				column.CellButtonAppearance?.ApplyTo(style, view.DefaultCellStyle.Font ?? Font);
			viewColumn.DefaultCellStyle = style;

			DataGridViewCellStyle header = new DataGridViewCellStyle();
			column.Header.Appearance?.ApplyTo(header, view.ColumnHeadersDefaultCellStyle.Font ?? Font);
			viewColumn.HeaderCell.Style = header;
		}

		#endregion

		#region DataGridView events

		private void ViewCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// A tick goes to the list item at once (Mono's check box cell reports no dirty state).
			if (view.CurrentCell is DataGridViewCheckBoxCell && view.IsCurrentCellInEditMode)
				view.EndEdit();
			if (ClickCellButton == null || list == null || e.RowIndex < 0 || e.RowIndex >= list.Count || e.ColumnIndex < 0)
				return;
			UltraGridColumn column = Band.Columns.Find(view.Columns[e.ColumnIndex].Name);
			if (column != null && column.Style == UltraGridColumnStyle.Button)
				ClickCellButton(this, new CellEventArgs(new UltraGridCell(rows[e.RowIndex], column)));
		}

		private void ViewCurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// A tick goes to the list item at once, not when the cell is left.
			if (view.IsCurrentCellDirty && view.CurrentCell is DataGridViewCheckBoxCell)
				view.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void ViewRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			PushUnboundValues(e.RowIndex, e.RowCount);
		}

		private void ViewClick(object sender, EventArgs e)
		{
			OnClick(e);
		}

		private void ViewLeave(object sender, EventArgs e)
		{
			// UpdateMode.OnRowChangeOrLostFocus: leaving the grid writes the current row.
			view.EndEdit();
			if (dataSource != null && view.BindingContext != null)
				view.BindingContext[dataSource].EndCurrentEdit();
		}

		#endregion

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			ApplyLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IBindingList bindingList = list as IBindingList;
				if (bindingList != null)
					bindingList.ListChanged -= ListListChanged;
			}
			base.Dispose(disposing);
		}
	}
}

// Stand-in for the vendor control library's view with columns: reads the grid's data source,
// keeps the rows its columns' filters let through in the order the grouped and sorted columns
// give, knows the focused row and column, and saves and restores the columns' layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base {
	public abstract partial class ColumnView : BaseView {
		readonly GridColumnCollection columns;
		readonly List<int> rows = new List<int>();
		IList list;
		IBindingList bindingList;
		PropertyDescriptorCollection properties;
		int focusedRowHandle;
		GridColumn focusedColumn;

		protected ColumnView() { columns = new GridColumnCollection(this); }

		public GridColumnCollection Columns { get { return columns; } }

		/// <summary>The focused row: a data row (0 and up) or a group row (-1 and down).</summary>
		public int FocusedRowHandle {
			get { return focusedRowHandle; }
			set { focusedRowHandle = value; OnFocusedRowChanged(); LayoutChanged(); }
		}

		public virtual GridColumn FocusedColumn {
			get { return focusedColumn; }
			set { focusedColumn = value; LayoutChanged(); }
		}

		internal override void Assign(BaseView pattern) {
			base.Assign(pattern);
			using(MemoryStream stream = new MemoryStream()) {
				pattern.SaveLayoutToStream(stream);
				stream.Position = 0;
				RestoreLayoutFromStream(stream);
			}
		}

		internal override void OnDataSourceChanged() {
			if(bindingList != null) bindingList.ListChanged -= new ListChangedEventHandler(OnListChanged);
			object source = DetailSource ?? (GridControl != null ? GridControl.DataSource : null);
			list = source == null ? null : GetList(source) as IList;
			properties = list != null ? ListBindingHelper.GetListItemProperties(list) : null;
			bindingList = list as IBindingList;
			if(bindingList != null) bindingList.ListChanged += new ListChangedEventHandler(OnListChanged);
			if(columns.Count == 0 && properties != null && !IsLocked) PopulateColumns();
			else RefreshRows();
		}

		/// <summary>A view left without columns when its initialization ends gets one per field, as when it is bound unlocked.</summary>
		public override void EndUpdate() {
			base.EndUpdate();
			if(!IsLocked && columns.Count == 0 && properties != null) PopulateColumns();
		}

		internal override void Detach() {
			if(bindingList != null) bindingList.ListChanged -= new ListChangedEventHandler(OnListChanged);
			list = bindingList = null;
			properties = null;
			base.Detach();
			RefreshRows();
		}

		void OnListChanged(object sender, ListChangedEventArgs e) { RefreshRows(); }

		/// <summary>Replaces the columns with one visible column per field of the data source.</summary>
		public void PopulateColumns() {
			BeginUpdate();
			columns.Clear();
			if(properties != null) {
				foreach(PropertyDescriptor property in properties) {
					GridColumn column = CreateColumn();
					column.FieldName = property.Name;
					columns.Add(column);
					column.VisibleIndex = columns.Count;
				}
			}
			EndUpdate();
			RefreshRows();
		}

		protected virtual GridColumn CreateColumn() { return new GridColumn(); }

		internal int DataRowCount { get { return rows.Count; } }

		/// <summary>The value of a column in a data row (row handles 0 to DataRowCount - 1, in display order).</summary>
		public object GetRowCellValue(int rowHandle, GridColumn column) { return column == null ? null : GetRowCellValue(rowHandle, column.FieldName); }

		internal object GetRowCellValue(int rowHandle, string fieldName) {
			if(rowHandle < 0 || rowHandle >= rows.Count) return null;
			PropertyDescriptor property = properties.Find(fieldName, true);
			return property != null ? property.GetValue(list[rows[rowHandle]]) : null;
		}

		internal Type GetFieldType(string fieldName) {
			PropertyDescriptor property = properties != null ? properties.Find(fieldName, true) : null;
			return property != null ? property.PropertyType : null;
		}

		internal string GetRowCellDisplayText(int rowHandle, GridColumn column) { return column.GetDisplayText(GetRowCellValue(rowHandle, column)); }

		internal IEnumerable<GridColumn> GroupedColumns { get { return columns.Cast<GridColumn>().Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex); } }

		internal IEnumerable<GridColumn> VisibleColumns { get { return columns.Cast<GridColumn>().Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex); } }

		/// <summary>Moves a column to a place among the visible ones (-1 hides it) and numbers them from 0.</summary>
		internal void SetVisibleIndex(GridColumn column, int index) {
			List<GridColumn> visible = VisibleColumns.Where(c => c != column).ToList();
			if(column != null) {
				if(index >= 0) visible.Insert(Math.Min(index, visible.Count), column);
				column.SetVisibleIndexCore(-1);
			}
			for(int i = 0; i < visible.Count; i++) visible[i].SetVisibleIndexCore(i);
			OnColumnsChanged();
			LayoutChanged();
		}

		/// <summary>Moves a column to a grouping level; -1 ungroups it. Grouped columns are sorted.</summary>
		internal void SetGroupIndex(GridColumn column, int index) {
			List<GridColumn> grouped = GroupedColumns.Where(c => c != column).ToList();
			if(index >= 0) {
				grouped.Insert(Math.Min(index, grouped.Count), column);
				if(column.SortOrder == ColumnSortOrder.None) column.SetSortCore(ColumnSortOrder.Ascending, column.SortIndex);
			}
			column.SetGroupIndexCore(-1);
			for(int i = 0; i < grouped.Count; i++) grouped[i].SetGroupIndexCore(i);
			OnColumnsChanged();
			RefreshRows();
		}

		/// <summary>Sorts by a column, after the columns sorted before it; None removes its sort.</summary>
		internal void SetSortOrder(GridColumn column, ColumnSortOrder order) {
			List<GridColumn> sorted = columns.Cast<GridColumn>().Where(c => c != column && c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex).ToList();
			int index = column.SortOrder != ColumnSortOrder.None ? column.SortIndex : int.MaxValue;
			if(order != ColumnSortOrder.None) sorted.Insert(Math.Min(Math.Max(index, 0), sorted.Count), column);
			column.SetSortCore(order, -1);
			for(int i = 0; i < sorted.Count; i++) sorted[i].SetSortCore(sorted[i].SortOrder, i);
			RefreshRows();
		}

		/// <summary>A header click: sorts by the column alone (its groups stay), or flips its order.</summary>
		internal void SortByClick(GridColumn column) {
			ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			BeginUpdate();
			if(column.GroupIndex < 0) {
				foreach(GridColumn other in columns)
					if(other != column && other.GroupIndex < 0 && other.SortOrder != ColumnSortOrder.None) SetSortOrder(other, ColumnSortOrder.None);
			}
			column.SortOrder = order;
			EndUpdate();
		}

		internal virtual void OnColumnsChanged() { }

		/// <summary>Reads the data source's rows again.</summary>
		public void RefreshData() { RefreshRows(); }

		/// <summary>The data source's object shown in a data row; null for none.</summary>
		public object GetRow(int rowHandle) { return rowHandle >= 0 && rowHandle < rows.Count ? list[rows[rowHandle]] : null; }

		/// <summary>The rows that pass the filters, in the grouped and sorted columns' order; a list that sorts itself (IXtraSortableEx) is handed those columns and keeps its order.</summary>
		internal void RefreshRows() {
			List<GridColumn> order = GroupedColumns.Concat(columns.Cast<GridColumn>().Where(c => c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex)).ToList();
			List<PropertyDescriptor> keys = order.Select(c => properties == null ? null : properties.Find(c.FieldName, true)).ToList();
			IXtraSortableEx sortable = list as IXtraSortableEx;
			bool listSorts = sortable != null && sortable.SupportsSorting;
			if(listSorts && order.Count > 0) {
				SortColumnInfoCollection sort = new SortColumnInfoCollection();
				for(int i = 0; i < order.Count; i++)
					if(keys[i] != null && sortable.CanSortColumn(keys[i])) sort.Add(new SortColumnInfo(keys[i], order[i].SortOrder));
				sortable.SortCollection = sort;
			}
			rows.Clear();
			for(int i = 0; list != null && i < list.Count; i++)
				if(FitsFilters(list[i])) rows.Add(i);
			if(order.Count > 0 && !listSorts) {
				rows.Sort(delegate(int a, int b) {
					for(int i = 0; i < order.Count; i++) {
						if(keys[i] == null) continue;
						int result = CompareValues(GetSortValue(keys[i], a), GetSortValue(keys[i], b));
						if(result != 0) return order[i].SortOrder == ColumnSortOrder.Descending ? -result : result;
					}
					return a.CompareTo(b);
				});
			}
			sortValues.Clear();
			OnRowsChanged();
			LayoutChanged();
		}

		bool FitsFilters(object row) {
			foreach(GridColumn column in columns) {
				if(!column.FilterInfo.Fits(field => { PropertyDescriptor property = properties.Find(field, true); return property != null ? property.GetValue(row) : null; })) return false;
			}
			return true;
		}

		/// <summary>The index in the data source of a data row.</summary>
		internal int GetDataSourceRowIndex(int rowHandle) { return rows[rowHandle]; }

		/// <summary>Compares two cell values; empty values come first.</summary>
		internal static int CompareValues(object x, object y) {
			bool xEmpty = x == null || x is DBNull, yEmpty = y == null || y is DBNull;
			if(xEmpty || yEmpty) return xEmpty == yEmpty ? 0 : xEmpty ? -1 : 1;
			try { return Comparer.Default.Compare(x, y); }
			catch(ArgumentException) { return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture); }
		}

		internal virtual void OnRowsChanged() { }

		/// <summary>Writes the columns (order, visibility, width, grouping, sort, caption, editor, formats, summary) as XML.</summary>
		public override void SaveLayoutToStream(Stream stream) {
			using(XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false })) {
				writer.WriteStartElement("Layout");
				writer.WriteAttributeString("View", GetType().Name);
				SaveLayout(writer);
				foreach(GridColumn column in columns) {
					writer.WriteStartElement("Column");
					column.SaveLayout(writer);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>Applies a saved layout to the columns with the same field names, adding the missing ones.</summary>
		public override void RestoreLayoutFromStream(Stream stream) {
			XmlDocument document = new XmlDocument();
			document.Load(stream);
			BeginUpdate();
			RestoreLayout(document.DocumentElement);
			foreach(XmlElement element in document.DocumentElement.GetElementsByTagName("Column")) {
				GridColumn column = columns[element.GetAttribute("FieldName")];
				if(column == null) {
					column = CreateColumn();
					column.FieldName = element.GetAttribute("FieldName");
					columns.Add(column);
				}
				column.RestoreLayout(element);
			}
			SetVisibleIndex(null, -1);
			EndUpdate();
			RefreshRows();
		}

		internal virtual void SaveLayout(XmlWriter writer) { }

		internal virtual void RestoreLayout(XmlElement layout) { }
	}
}

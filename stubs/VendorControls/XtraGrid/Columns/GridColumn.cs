// Stand-in for the vendor control library's grid column: the field it shows, its caption,
// place, width, editor, display format, grouping, sort, filter and footer summary.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridColumn {
		static readonly RepositoryItem TextItem = new RepositoryItemTextEdit();
		static readonly RepositoryItem CheckItem = new RepositoryItemCheckEdit();
		readonly FormatInfo displayFormat = new FormatInfo();
		readonly GridSummaryItem summaryItem = new GridSummaryItem();
		ColumnView view;
		string fieldName = "", caption;
		int visibleIndex = -1, groupIndex = -1, sortIndex = -1, width = 75;
		ColumnSortOrder sortOrder;
		RepositoryItem columnEdit;
		ColumnFilterInfo filterInfo = new ColumnFilterInfo();

		public ColumnView View { get { return view; } }

		internal void SetView(ColumnView view) { this.view = view; }

		public string Name { get; set; }

		public string FieldName {
			get { return fieldName; }
			set { fieldName = value ?? ""; Changed(); }
		}

		public string Caption {
			get { return caption ?? fieldName; }
			set { caption = value; Changed(); }
		}

		/// <summary>The place among the visible columns; -1 hides the column but keeps it in the view.</summary>
		public int VisibleIndex {
			get { return visibleIndex; }
			set {
				if(view != null) view.SetVisibleIndex(this, value);
				else visibleIndex = value;
			}
		}

		internal void SetVisibleIndexCore(int index) { visibleIndex = index; }

		public bool Visible {
			get { return visibleIndex >= 0; }
			set {
				if(value != Visible) VisibleIndex = value ? int.MaxValue : -1;
			}
		}

		public int Width {
			get { return width; }
			set { width = Math.Max(10, value); Changed(); }
		}

		public RepositoryItem ColumnEdit {
			get { return columnEdit; }
			set { columnEdit = value; Changed(); }
		}

		/// <summary>The editor used: ColumnEdit, else a check box for true/false fields, else plain text.</summary>
		internal RepositoryItem RealColumnEdit {
			get {
				if(columnEdit != null) return columnEdit;
				return view != null && view.DataRowCount > 0 && view.GetRowCellValue(0, this) is bool ? CheckItem : TextItem;
			}
		}

		/// <summary>The width the column is drawn at: Width, or as the view fits it to its own width.</summary>
		public int VisibleWidth {
			get {
				Views.Grid.GridView grid = view as Views.Grid.GridView;
				int drawn = grid != null ? grid.ViewInfo.GetColumnBounds(this).Width : 0;
				return drawn > 0 ? drawn : width;
			}
		}

		public FormatInfo DisplayFormat { get { return displayFormat; } }

		public int GroupIndex {
			get { return groupIndex; }
			set {
				if(view != null) view.SetGroupIndex(this, value);
				else groupIndex = value;
			}
		}

		internal void SetGroupIndexCore(int index) { groupIndex = index; }

		public ColumnSortOrder SortOrder {
			get { return sortOrder; }
			set {
				if(view != null) view.SetSortOrder(this, value);
				else sortOrder = value;
			}
		}

		public int SortIndex {
			get { return sortIndex; }
			set {
				sortIndex = value;
				if(view != null && sortOrder != ColumnSortOrder.None) view.SetSortOrder(this, sortOrder);
			}
		}

		internal void SetSortCore(ColumnSortOrder order, int index) {
			sortOrder = order;
			sortIndex = index;
		}

		public GridSummaryItem SummaryItem { get { return summaryItem; } }

		/// <summary>The filter the column puts on the view's rows; the view shows only the rows it lets through.</summary>
		public ColumnFilterInfo FilterInfo {
			get { return filterInfo; }
			set {
				filterInfo = value ?? new ColumnFilterInfo();
				if(view != null) view.RefreshRows();
			}
		}

		/// <summary>Kept for the code that sets it; the stand-in reads none of these flags.</summary>
		public ColumnOptions Options { get; set; }

		public int AbsoluteIndex { get { return view != null ? view.Columns.IndexOf(this) : -1; } }

		internal string GetDisplayText(object value) {
			return RealColumnEdit.GetDisplayText(displayFormat.FormatType != FormatType.None ? displayFormat : null, value);
		}

		void Changed() {
			if(view != null) view.LayoutChanged();
		}

		internal void SaveLayout(XmlWriter writer) {
			Write(writer, "FieldName", fieldName);
			if(caption != null) Write(writer, "Caption", caption);
			Write(writer, "VisibleIndex", visibleIndex);
			Write(writer, "Width", width);
			Write(writer, "GroupIndex", groupIndex);
			Write(writer, "SortOrder", sortOrder);
			Write(writer, "SortIndex", sortIndex);
			if(columnEdit != null) Write(writer, "ColumnEdit", columnEdit.Name);
			Write(writer, "FormatType", displayFormat.FormatType);
			Write(writer, "FormatString", displayFormat.FormatString);
			Write(writer, "SummaryType", summaryItem.SummaryType);
			Write(writer, "SummaryFormat", summaryItem.DisplayFormat);
		}

		/// <summary>Takes the saved values; the editor is looked up by name in the grid's RepositoryItems.</summary>
		internal void RestoreLayout(XmlElement element) {
			if(element.HasAttribute("Caption")) caption = element.GetAttribute("Caption");
			visibleIndex = Read<int>(element, "VisibleIndex");
			width = Read<int>(element, "Width");
			groupIndex = Read<int>(element, "GroupIndex");
			sortOrder = Read<ColumnSortOrder>(element, "SortOrder");
			sortIndex = Read<int>(element, "SortIndex");
			columnEdit = element.HasAttribute("ColumnEdit") ? view?.GridControl?.RepositoryItems[element.GetAttribute("ColumnEdit")] : null;
			displayFormat.FormatType = Read<FormatType>(element, "FormatType");
			displayFormat.FormatString = element.GetAttribute("FormatString");
			summaryItem.SummaryType = Read<SummaryItemType>(element, "SummaryType");
			summaryItem.DisplayFormat = element.GetAttribute("SummaryFormat");
		}

		internal static T Read<T>(XmlElement element, string name) {
			return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(element.GetAttribute(name));
		}

		internal static void Write(XmlWriter writer, string name, object value) {
			writer.WriteAttributeString(name, Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		public override string ToString() { return Caption; }
	}

	[Flags]
	public enum ColumnOptions { }

	public class GridColumnCollection : CollectionBase {
		readonly ColumnView view;

		public GridColumnCollection(ColumnView view) { this.view = view; }

		public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

		public GridColumn this[string fieldName] {
			get {
				foreach(GridColumn column in List)
					if(column.FieldName == fieldName) return column;
				return null;
			}
		}

		public int Add(GridColumn column) { return List.Add(column); }

		public void AddRange(GridColumn[] columns) {
			foreach(GridColumn column in columns) Add(column);
		}

		public int IndexOf(GridColumn column) { return List.IndexOf(column); }

		protected override void OnInsertComplete(int index, object value) {
			((GridColumn)value).SetView(view);
			view.SetVisibleIndex(null, -1);
		}

		protected override void OnRemoveComplete(int index, object value) {
			((GridColumn)value).SetView(null);
			view.LayoutChanged();
		}

		protected override void OnClear() {
			foreach(GridColumn column in List) column.SetView(null);
		}
	}
}

// Stand-in for the vendor control library's grid column: the field it shows, its caption,
// place, width, editor, display format, grouping, sort and footer summary.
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

		[Browsable(false)]
		public ColumnView View { get { return view; } }

		internal void SetView(ColumnView view) { this.view = view; }

		public string Name { get; set; }

		public string FieldName {
			get { return fieldName; }
			set { fieldName = value ?? ""; Changed(); }
		}

		/// <summary>The header text; the field name until set.</summary>
		public string Caption {
			get { return caption ?? fieldName; }
			set { caption = value; Changed(); }
		}

		/// <summary>The place among the visible columns; -1 hides the column but keeps it in the view.</summary>
		[DefaultValue(-1)]
		public int VisibleIndex {
			get { return visibleIndex; }
			set {
				if(view != null) view.SetVisibleIndex(this, value);
				else visibleIndex = value;
			}
		}

		internal void SetVisibleIndexCore(int index) { visibleIndex = index; }

		[DefaultValue(false)]
		public bool Visible {
			get { return visibleIndex >= 0; }
			set {
				if(value != Visible) VisibleIndex = value ? int.MaxValue : -1;
			}
		}

		[DefaultValue(75)]
		public int Width {
			get { return width; }
			set { width = Math.Max(10, value); Changed(); }
		}

		/// <summary>The editor whose display text and image the cells show; null shows the value as text.</summary>
		[DefaultValue(null)]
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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FormatInfo DisplayFormat { get { return displayFormat; } }

		/// <summary>The grouping level; -1 when the rows are not grouped by this column.</summary>
		[DefaultValue(-1)]
		public int GroupIndex {
			get { return groupIndex; }
			set {
				if(view != null) view.SetGroupIndex(this, value);
				else groupIndex = value;
			}
		}

		internal void SetGroupIndexCore(int index) { groupIndex = index; }

		[DefaultValue(ColumnSortOrder.None)]
		public ColumnSortOrder SortOrder {
			get { return sortOrder; }
			set {
				if(view != null) view.SetSortOrder(this, value);
				else sortOrder = value;
			}
		}

		/// <summary>The place among the sorted columns; -1 when not sorted.</summary>
		[DefaultValue(-1)]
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

		/// <summary>The summary the footer shows under this column.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridSummaryItem SummaryItem { get { return summaryItem; } }

		[Browsable(false)]
		public int AbsoluteIndex { get { return view != null ? view.Columns.IndexOf(this) : -1; } }

		/// <summary>The text the cells show for a value, through the column's editor and display format.</summary>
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
			visibleIndex = int.Parse(element.GetAttribute("VisibleIndex"), CultureInfo.InvariantCulture);
			width = int.Parse(element.GetAttribute("Width"), CultureInfo.InvariantCulture);
			groupIndex = int.Parse(element.GetAttribute("GroupIndex"), CultureInfo.InvariantCulture);
			sortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), element.GetAttribute("SortOrder"));
			sortIndex = int.Parse(element.GetAttribute("SortIndex"), CultureInfo.InvariantCulture);
			GridControl grid = view != null ? view.GridControl : null;
			columnEdit = element.HasAttribute("ColumnEdit") && grid != null ? grid.RepositoryItems[element.GetAttribute("ColumnEdit")] : null;
			displayFormat.FormatType = (FormatType)Enum.Parse(typeof(FormatType), element.GetAttribute("FormatType"));
			displayFormat.FormatString = element.GetAttribute("FormatString");
			summaryItem.SummaryType = (SummaryItemType)Enum.Parse(typeof(SummaryItemType), element.GetAttribute("SummaryType"));
			summaryItem.DisplayFormat = element.GetAttribute("SummaryFormat");
		}

		internal static void Write(XmlWriter writer, string name, object value) {
			writer.WriteAttributeString(name, Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		public override string ToString() { return Caption; }
	}

	public class GridColumnCollection : CollectionBase {
		readonly ColumnView view;

		public GridColumnCollection(ColumnView view) { this.view = view; }

		public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

		/// <summary>The column showing the field, or null.</summary>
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

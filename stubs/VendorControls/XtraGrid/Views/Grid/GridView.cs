// Stand-in for the vendor control library's table view: rows under column headers, grouped into
// group rows that expand and collapse; OptionsView switches the group panel, indicator, preview,
// footer, headers and lines. A header click sorts; a header dragged moves, groups or hides a column.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid {
	public partial class GridView : ColumnView {
		readonly GridOptionsView optionsView;
		readonly GridGroupSummaryItemCollection groupSummary = new GridGroupSummaryItemCollection();
		readonly List<GroupRow> groupRows = new List<GroupRow>();
		readonly List<int> visibleRows = new List<int>();
		readonly HashSet<string> expandedGroups = new HashSet<string>();
		readonly GridViewInfo viewInfo;
		readonly GridPainter painter;
		string previewFieldName = "";
		CustomizationForm customizationForm;
		Point pressedPoint;

		public GridView() {
			optionsView = CreateOptionsView();
			viewInfo = new GridViewInfo(this);
			painter = new GridPainter(this);
		}

		protected virtual GridOptionsView CreateOptionsView() { return new GridOptionsView(this); }

		public GridOptionsView OptionsView { get { return optionsView; } }

		public GridGroupSummaryItemCollection GroupSummary { get { return groupSummary; } }

		public string PreviewFieldName {
			get { return previewFieldName; }
			set { previewFieldName = value ?? ""; LayoutChanged(); }
		}

		public CustomizationForm CustomizationForm { get { return customizationForm; } }

		internal GridViewInfo ViewInfo { get { return viewInfo; } }

		/// <summary>The rows shown, top to bottom: group rows (negative handles) and the data rows of expanded groups.</summary>
		internal IList<int> VisibleRows { get { return visibleRows; } }

		internal GroupRow GetGroupRow(int rowHandle) { return groupRows[-rowHandle - 1]; }

		/// <summary>The header row's columns, left to right: the visible ones that are not grouped.</summary>
		internal virtual List<GridColumn> GetHeaderColumns() { return VisibleColumns.Where(c => c.GroupIndex < 0).ToList(); }

		/// <summary>Places the header columns before they are fitted to the view: each one's left, width and line; returns the width of all.</summary>
		internal virtual int PlaceColumns(List<GridColumn> columns, int[] left, int[] width, int[] line) {
			int x = 0;
			for(int i = 0; i < columns.Count; i++) {
				left[i] = x;
				width[i] = columns[i].Width;
				x += width[i];
			}
			return x;
		}

		internal virtual bool ShowBandPanel { get { return false; } }

		internal virtual void CalcBands(GridViewInfo info) { }

		internal override void OnRowsChanged() {
			groupRows.Clear();
			BuildGroups(GroupedColumns.ToList(), 0, 0, DataRowCount, "");
			UpdateVisibleRows();
		}

		List<GroupRow> BuildGroups(List<GridColumn> grouped, int level, int first, int count, string parentKey) {
			List<GroupRow> groups = new List<GroupRow>();
			for(int row = first, end; level < grouped.Count && row < first + count; row = end) {
				object value = GetRowCellValue(row, grouped[level]);
				for(end = row + 1; end < first + count && CompareValues(GetRowCellValue(end, grouped[level]), value) == 0; end++) { }
				GroupRow group = new GroupRow { Handle = -groupRows.Count - 1, Level = level, Column = grouped[level], Value = value, FirstRow = row, RowCount = end - row, Key = parentKey + "\n" + value };
				groupRows.Add(group);
				group.Children = BuildGroups(grouped, level + 1, row, end - row, group.Key);
				groups.Add(group);
			}
			return groups;
		}

		void UpdateVisibleRows() {
			visibleRows.Clear();
			foreach(GroupRow group in groupRows.Where(g => g.Level == 0)) AddVisibleRows(group);
			if(groupRows.Count == 0) visibleRows.AddRange(Enumerable.Range(0, DataRowCount));
			LayoutChanged();
		}

		void AddVisibleRows(GroupRow group) {
			visibleRows.Add(group.Handle);
			if(!GetGroupExpanded(group)) return;
			foreach(GroupRow child in group.Children) AddVisibleRows(child);
			if(group.Children.Count == 0) visibleRows.AddRange(Enumerable.Range(group.FirstRow, group.RowCount));
		}

		internal bool GetGroupExpanded(GroupRow group) { return expandedGroups.Contains(group.Key); }

		internal void SetGroupExpanded(GroupRow group, bool expanded) {
			if(expanded) expandedGroups.Add(group.Key);
			else expandedGroups.Remove(group.Key);
			UpdateVisibleRows();
		}

		public void ExpandAllGroups() {
			expandedGroups.UnionWith(groupRows.Select(g => g.Key));
			UpdateVisibleRows();
		}

		public void CollapseAllGroups() {
			expandedGroups.Clear();
			UpdateVisibleRows();
		}

		internal string GetGroupRowText(GroupRow group) {
			string text = group.Column.Caption + ": " + group.Column.GetDisplayText(group.Value);
			string[] summaries = groupSummary.Cast<GridSummaryItem>().Where(i => i.SummaryType != SummaryItemType.None)
				.Select(i => i.GetDisplayText(i.Calculate(this, i.FieldName, group.FirstRow, group.RowCount))).ToArray();
			return summaries.Length > 0 ? text + " (" + string.Join(", ", summaries) + ")" : text;
		}

		internal string GetFooterText(GridColumn column) {
			GridSummaryItem item = column.SummaryItem;
			if(item.SummaryType == SummaryItemType.None) return null;
			return item.GetDisplayText(item.Calculate(this, item.FieldName.Length > 0 ? item.FieldName : column.FieldName, 0, DataRowCount));
		}

		public void BestFitColumns() {
			Font headerFont = GetStyle("HeaderPanel").Font, rowFont = GetStyle("Row").Font;
			foreach(GridColumn column in VisibleColumns) {
				int width = TextRenderer.MeasureText(column.Caption, headerFont).Width + 24;
				for(int row = 0; row < DataRowCount; row++) {
					object value = GetRowCellValue(row, column);
					Image image = column.RealColumnEdit.GetDisplayImage(value);
					width = Math.Max(width, TextRenderer.MeasureText(column.GetDisplayText(value), rowFont).Width + (image != null ? image.Width + 3 : 0) + 10);
				}
				column.Width = width;
			}
		}

		public void ColumnsCustomization() {
			if(customizationForm == null || customizationForm.IsDisposed) customizationForm = new CustomizationForm(this);
			if(GridControl != null) {
				customizationForm.Owner = GridControl.FindForm();
				customizationForm.Location = GridControl.PointToScreen(new Point(GridControl.Width - customizationForm.Width, GridControl.Height - customizationForm.Height));
			}
			customizationForm.Show();
		}

		internal override void OnColumnsChanged() {
			if(customizationForm != null) customizationForm.UpdateList();
		}

		internal override int WheelStep { get { return 3; } }

		internal override void CalcViewInfo(Rectangle bounds) {
			viewInfo.Calc(bounds);
			UpdateEditorBounds();
		}

		internal override void Draw(Graphics graphics) { painter.Draw(graphics, viewInfo); }

		/// <summary>The column whose header the left button went down on, and the one being dragged (with the pointer).</summary>
		internal GridColumn PressedColumn { get; private set; }
		internal GridColumn DragColumn { get; private set; }
		internal Point DragPoint { get; private set; }

		internal override void OnMouseDown(MouseEventArgs e) {
			if(e.Button == MouseButtons.Right) ShowSummaryMenu(e.Location);
			if(e.Button != MouseButtons.Left) return;
			GridColumn column;
			int rowHandle = viewInfo.CalcHitInfo(e.Location, out column);
			if(column != null) {
				PressedColumn = column;
				pressedPoint = e.Location;
				LayoutChanged();
			} else if(rowHandle != int.MinValue && !OnRowMouseDown(rowHandle, e)) {
				GroupRow group = GetGroupRow(rowHandle);
				SetGroupExpanded(group, !GetGroupExpanded(group));
			}
		}

		internal override void OnMouseMove(MouseEventArgs e) {
			if(PressedColumn == null) return;
			if(DragColumn == null && Math.Abs(e.X - pressedPoint.X) + Math.Abs(e.Y - pressedPoint.Y) > 4) DragColumn = PressedColumn;
			if(DragColumn == null) return;
			DragPoint = e.Location;
			LayoutChanged();
		}

		/// <summary>A click sorts; a drop on the group panel groups, on the headers moves, elsewhere hides the column.</summary>
		internal override void OnMouseUp(MouseEventArgs e) {
			GridColumn column = PressedColumn, dragged = DragColumn;
			PressedColumn = DragColumn = null;
			if(column == null) return;
			if(dragged == null) {
				SortByClick(column);
				return;
			}
			BeginUpdate();
			if(viewInfo.GroupPanelBounds.Contains(e.Location)) {
				// A column dropped on the group panel always becomes the last grouping level in
				// this stub, wherever it lands among the grouped columns; the real grid inserts it
				// at the drop position in the group panel.
				if(column.GroupIndex < 0) column.GroupIndex = GroupedColumns.Count();
			} else {
				if(column.GroupIndex >= 0) column.GroupIndex = -1;
				int index = -1;
				if(viewInfo.HeaderBounds.Contains(e.Location) || viewInfo.BandPanelBounds.Contains(e.Location)) {
					List<GridColumn> headers = GetHeaderColumns().Where(c => c != column).ToList(), visible = VisibleColumns.Where(c => c != column).ToList();
					int place = headers.Count(c => viewInfo.GetColumnBounds(c).Left + viewInfo.GetColumnBounds(c).Width / 2 < e.X);
					index = place < headers.Count ? visible.IndexOf(headers[place]) : visible.Count;
				}
				column.VisibleIndex = index;
			}
			EndUpdate();
		}

		internal override void SaveLayout(XmlWriter writer) {
			writer.WriteStartElement("OptionsView");
			foreach(PropertyInfo property in optionsView.GetType().GetProperties()) GridColumn.Write(writer, property.Name, property.GetValue(optionsView, null));
			writer.WriteEndElement();
			writer.WriteElementString("PreviewFieldName", previewFieldName);
			foreach(GridSummaryItem item in groupSummary) {
				writer.WriteStartElement("GroupSummary");
				GridColumn.Write(writer, "SummaryType", item.SummaryType);
				GridColumn.Write(writer, "FieldName", item.FieldName);
				GridColumn.Write(writer, "DisplayFormat", item.DisplayFormat);
				writer.WriteEndElement();
			}
		}

		internal override void RestoreLayout(XmlElement layout) {
			XmlElement options = (XmlElement)layout.SelectSingleNode("OptionsView");
			foreach(PropertyInfo property in optionsView.GetType().GetProperties())
				if(options.HasAttribute(property.Name)) property.SetValue(optionsView, GridColumn.Read<bool>(options, property.Name), null);
			previewFieldName = layout.SelectSingleNode("PreviewFieldName").InnerText;
			groupSummary.Clear();
			foreach(XmlElement item in layout.SelectNodes("GroupSummary"))
				groupSummary.Add(GridColumn.Read<SummaryItemType>(item, "SummaryType"), item.GetAttribute("FieldName"), null, item.GetAttribute("DisplayFormat"));
		}

		protected override void Dispose(bool disposing) {
			if(disposing && customizationForm != null) customizationForm.Dispose();
			if(disposing) foreach(BaseView detail in details.Values) detail.Dispose();
			base.Dispose(disposing);
		}
	}

	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class GridOptionsView {
		readonly GridView view;
		/// <summary>
		/// The stub carries only these view options; the real GridOptionsView has many more, such
		/// as ShowAutoFilterRow and ShowNewItemRow.
		/// </summary>
		bool showGroupPanel = true, showIndicator = true, showFooter, showColumnHeaders = true, showVertLines = true, showHorzLines = true, columnAutoWidth = true, showPreview, autoCalcPreviewLineCount;

		public GridOptionsView(GridView view) { this.view = view; }

		protected void Set(ref bool field, bool value) {
			field = value;
			view.LayoutChanged();
		}

		public bool ShowGroupPanel { get { return showGroupPanel; } set { Set(ref showGroupPanel, value); } }
		public bool ShowIndicator { get { return showIndicator; } set { Set(ref showIndicator, value); } }
		public bool ShowFooter { get { return showFooter; } set { Set(ref showFooter, value); } }
		public bool ShowColumnHeaders { get { return showColumnHeaders; } set { Set(ref showColumnHeaders, value); } }
		public bool ShowVertLines { get { return showVertLines; } set { Set(ref showVertLines, value); } }
		public bool ShowHorzLines { get { return showHorzLines; } set { Set(ref showHorzLines, value); } }
		/// <summary>True fits the columns to the view's width; false keeps their widths and scrolls.</summary>
		public bool ColumnAutoWidth { get { return columnAutoWidth; } set { Set(ref columnAutoWidth, value); } }
		public bool ShowPreview { get { return showPreview; } set { Set(ref showPreview, value); } }
		/// <summary>True makes each preview as tall as its text wrapped; false gives it one line.</summary>
		public bool AutoCalcPreviewLineCount { get { return autoCalcPreviewLineCount; } set { Set(ref autoCalcPreviewLineCount, value); } }
	}

	internal class GroupRow {
		public int Handle, Level, FirstRow, RowCount;
		public GridColumn Column;
		public object Value;
		/// <summary>The values of the group and its parents: keeps the expanded state when the rows regroup.</summary>
		public string Key;
		public List<GroupRow> Children;
	}

	/// <summary>The column chooser: lists the hidden columns; a double click shows one again; closing hides it.</summary>
	public class CustomizationForm : Form {
		readonly GridView view;
		readonly ListBox list = new ListBox();

		public CustomizationForm(GridView view) {
			this.view = view;
			Text = "Customization";
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Size = new Size(180, 220);
			list.Dock = DockStyle.Fill;
			list.DoubleClick += delegate { if(list.SelectedItem != null) ((GridColumn)list.SelectedItem).Visible = true; };
			Controls.Add(list);
			UpdateList();
		}

		internal void UpdateList() {
			list.Items.Clear();
			list.Items.AddRange(view.Columns.Cast<GridColumn>().Where(c => c.VisibleIndex < 0 && c.GroupIndex < 0).ToArray());
		}

		protected override void OnFormClosing(FormClosingEventArgs e) {
			base.OnFormClosing(e);
			if(e.CloseReason != CloseReason.UserClosing) return;
			e.Cancel = true;
			Hide();
		}
	}
}

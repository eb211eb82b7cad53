// Stand-in for the vendor control library's table view, continued: the focused row and column,
// group and master rows opened and closed from code, a detail view (a copy of the grid's
// LevelDefaults view for the row's relation) under each open master row, the styles rows and
// cells are painted with (focus, format conditions, RowCellStyle, GroupLevelStyle) and the
// custom-draw events the painter raises.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid {
	public partial class GridView {
		readonly StyleFormatConditionCollection formatConditions = new StyleFormatConditionCollection();
		readonly GridOptionsPrint optionsPrint = new GridOptionsPrint();
		readonly Dictionary<int, BaseView> details = new Dictionary<int, BaseView>();

		public event CustomDrawEventHandler CustomDrawGroupPanel;
		public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
		public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
		public event RowObjectCustomDrawEventHandler CustomDrawFooter;
		public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
		public event CustomDrawObjectEventHandler CustomDrawFilterPanel;
		public event RowCellStyleEventHandler RowCellStyle;
		public event GroupLevelStyleEventHandler GroupLevelStyle;

		public StyleFormatConditionCollection FormatConditions { get { return formatConditions; } }

		public GridOptionsPrint OptionsPrint { get { return optionsPrint; } }

		/// <summary>The column set last, else the first one in the header row.</summary>
		public override GridColumn FocusedColumn {
			get { return base.FocusedColumn ?? GetHeaderColumns().FirstOrDefault(); }
			set { base.FocusedColumn = value; }
		}

		public bool GetRowExpanded(int rowHandle) { return IsGroupRow(rowHandle) && GetGroupExpanded(GetGroupRow(rowHandle)); }

		public void SetRowExpanded(int rowHandle, bool expanded) {
			if(IsGroupRow(rowHandle)) SetGroupExpanded(GetGroupRow(rowHandle), expanded);
		}

		bool IsGroupRow(int rowHandle) { return rowHandle < 0 && -rowHandle <= groupRows.Count; }

		/// <summary>A group row's text: "Caption: value (summaries)".</summary>
		public string GetRowGroupDisplayText(int rowHandle) { return IsGroupRow(rowHandle) ? GetGroupRowText(GetGroupRow(rowHandle)) : ""; }

		/// <summary>The relation the rows' details show: the first of the grid's LevelDefaults that is a list field of the rows.</summary>
		string DetailRelation {
			get { return GridControl == null ? null : GridControl.LevelDefaults.Keys.FirstOrDefault(relation => typeof(IList).IsAssignableFrom(GetFieldType(relation))); }
		}

		/// <summary>Whether the rows have details to open, which a button left of their cells opens and closes.</summary>
		internal bool IsMasterView { get { return DetailRelation != null; } }

		/// <summary>Opens a data row's detail (a copy of the LevelDefaults view for its relation, showing the row's related rows) or closes it.</summary>
		public void SetMasterRowExpanded(int rowHandle, bool expanded) {
			if(rowHandle < 0 || rowHandle >= DataRowCount) return;
			int index = GetDataSourceRowIndex(rowHandle);
			BaseView detail;
			if(details.TryGetValue(index, out detail) == expanded) return;
			if(expanded) {
				string relation = DetailRelation;
				if(relation == null) return;
				details.Add(index, GridControl.LevelDefaults[relation].CreateDetailView(GridControl, GetRowCellValue(rowHandle, relation)));
			} else {
				details.Remove(index);
				if(GridControl.KeyboardFocusView == detail) GridControl.KeyboardFocusView = this;
				detail.Detach();
				detail.Dispose();
			}
			LayoutChanged();
		}

		/// <summary>As a detail: laid out tall enough for all its rows, the height down to the last one, with the footer and filter panel.</summary>
		internal override int CalcDetailHeight(Rectangle bounds) {
			viewInfo.Calc(new Rectangle(bounds.X, bounds.Y, bounds.Width, 10000));
			int bottom = viewInfo.Rows.Count > 0 ? viewInfo.Rows.Last().Value.Bottom : viewInfo.RowsBounds.Y;
			return bottom - bounds.Y + viewInfo.FooterBounds.Height + viewInfo.FilterPanelBounds.Height;
		}

		internal BaseView GetDetailView(int rowHandle) {
			BaseView detail;
			details.TryGetValue(GetDataSourceRowIndex(rowHandle), out detail);
			return detail;
		}

		/// <summary>
		/// A data row's style, or with a column its cell's: Row; for the focused row FocusedRow and
		/// FocusedCell while the view has the keyboard focus, else HideSelectionRow; then the format
		/// conditions that hold, then what RowCellStyle makes of it.
		/// </summary>
		internal ViewStyleEx GetRowStyle(int rowHandle, GridColumn column) {
			string name = "Row";
			if(rowHandle == FocusedRowHandle)
				name = GridControl.KeyboardFocusView != this ? "HideSelectionRow" : column != null && column == FocusedColumn ? "FocusedCell" : "FocusedRow";
			ViewStyleEx style = GetStyle(name);
			foreach(StyleFormatCondition condition in formatConditions)
				if((condition.ApplyToRow || condition.Column == column) && condition.Fits(GetRowCellValue(rowHandle, condition.Column)))
					style = StyleFormatCondition.Combine(style, GetStyle(condition.StyleName));
			if(column == null) return style;
			RowCellStyleEventArgs e = new RowCellStyleEventArgs(rowHandle, column, style);
			RaiseEvent("RowCellStyle", e);
			return e.CellStyle;
		}

		internal ViewStyleEx GetGroupLevelStyle(int level) {
			GroupLevelStyleEventArgs e = new GroupLevelStyleEventArgs(level, GetStyle("GroupRow"));
			RaiseEvent("GroupLevelStyle", e);
			return e.LevelStyle;
		}

		/// <summary>The filter panel's text: the columns' filters joined by AND; "" when none filters.</summary>
		internal string FilterPanelText {
			get {
				return string.Join(" AND ", Columns.Cast<GridColumn>().Where(c => c.FilterInfo.Type != ColumnFilterType.None)
					.Select(c => c.FilterInfo.DisplayText.Length > 0 ? c.FilterInfo.DisplayText : c.FilterInfo.FilterString));
			}
		}

		/// <summary>A click on a row focuses it (and the cell's column), opens or closes a master row's detail at its button, or goes to the detail it is in; false for a group row's.</summary>
		bool OnRowMouseDown(int rowHandle, MouseEventArgs e) {
			BaseView detail = viewInfo.Details.FirstOrDefault(d => d.Value.Contains(e.Location)).Key;
			Rectangle row = viewInfo.Rows.First(r => r.Key == rowHandle).Value;
			GridColumn column = rowHandle < 0 ? null : viewInfo.Columns.Select(c => c.Key).FirstOrDefault(c => viewInfo.GetCellBounds(c, row.Y, viewInfo.GetLineHeight(rowHandle)).Contains(e.Location));
			bool master = rowHandle >= 0 && IsMasterView && e.X < viewInfo.ColumnsLeft && e.X >= viewInfo.ColumnsLeft - GridViewInfo.GroupIndent && e.Y < row.Y + viewInfo.GetDataRowHeight(rowHandle);
			bool focusedCell = rowHandle == FocusedRowHandle && column == FocusedColumn && GridControl.KeyboardFocusView == this;
			FocusedRowHandle = rowHandle;
			GridControl.KeyboardFocusView = this;
			if(detail != null) detail.OnMouseDown(e);
			else if(master) SetMasterRowExpanded(rowHandle, GetDetailView(rowHandle) == null);
			else if(column != null) {
				FocusedColumn = column;
				if(focusedCell) ShowEditor(e);
			}
			return rowHandle >= 0;
		}
	}

	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class GridOptionsPrint {
		/// <summary>Kept for the code that sets it: whether printing includes the open details.</summary>
		public bool PrintDetails { get; set; }
	}
}

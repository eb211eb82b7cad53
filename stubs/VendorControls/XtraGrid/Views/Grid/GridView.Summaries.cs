// Stand-in for the vendor control library's table view, continued: the summaries the user picks
// from a column's menu (a right click on its footer cell or on a group row under its header) and
// the custom summaries the view's CustomSummaryCalculate handler computes.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid {
	public partial class GridView {
		public event CustomSummaryEventHandler CustomSummaryCalculate;

		/// <summary>Raises CustomSummaryCalculate: Start, then Calculate for each data row first to first + count - 1, then Finalize; returns TotalValue.</summary>
		internal object CalculateCustomSummary(GridSummaryItem item, string field, int first, int count) {
			CustomSummaryEventArgs e = new CustomSummaryEventArgs { Item = item, RowHandle = int.MinValue };
			RaiseEvent("CustomSummaryCalculate", e);
			e.SummaryProcess = CustomSummaryProcess.Calculate;
			for(int row = first; row < first + count; row++) {
				e.RowHandle = row;
				e.FieldValue = GetRowCellValue(row, field);
				RaiseEvent("CustomSummaryCalculate", e);
			}
			e.SummaryProcess = CustomSummaryProcess.Finalize;
			RaiseEvent("CustomSummaryCalculate", e);
			return e.TotalValue;
		}

		void ShowSummaryMenu(Point point) {
			ContextMenuStrip menu = CreateSummaryMenu(point);
			if(menu != null) menu.Show(GridControl, point);
		}

		/// <summary>
		/// The menu of the summary a column shows in the footer (at its footer cell) or in the group
		/// rows (on a group row under its header), its type checked; Sum and Average for numbers only.
		/// Null elsewhere.
		/// </summary>
		internal ContextMenuStrip CreateSummaryMenu(Point point) {
			GridColumn column;
			int rowHandle = viewInfo.CalcHitInfo(point, out column);
			bool footer = viewInfo.FooterBounds.Contains(point);
			if(!footer && (rowHandle == int.MinValue || rowHandle >= 0)) return null;
			column = viewInfo.Columns.Select(c => c.Key).FirstOrDefault(c => footer ? viewInfo.GetCellBounds(c, viewInfo.FooterBounds.Y + 3).Contains(point)
				: viewInfo.GetColumnBounds(c).Left <= point.X && point.X < viewInfo.GetColumnBounds(c).Right);
			if(column == null) return null;
			GridSummaryItem item = footer ? column.SummaryItem : GetGroupSummary(column);
			TypeCode code = Type.GetTypeCode(GetFieldType(column.FieldName));
			bool numeric = code >= TypeCode.SByte && code <= TypeCode.Decimal;
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach(SummaryItemType type in new[] { SummaryItemType.None, SummaryItemType.Count, SummaryItemType.Sum, SummaryItemType.Min, SummaryItemType.Max, SummaryItemType.Average }) {
				ToolStripMenuItem menuItem = new ToolStripMenuItem(type.ToString());
				menuItem.Checked = (item != null ? item.SummaryType : SummaryItemType.None) == type;
				menuItem.Enabled = numeric || type != SummaryItemType.Sum && type != SummaryItemType.Average;
				menuItem.Click += delegate { SetSummary(column, footer, type); };
				menu.Items.Add(menuItem);
			}
			return menu;
		}

		GridGroupSummaryItem GetGroupSummary(GridColumn column) {
			return groupSummary.OfType<GridGroupSummaryItem>().FirstOrDefault(i => i.ShowInGroupColumnFooter == column);
		}

		/// <summary>Sets the column's footer summary, or its group summary (named by its caption, as the group row shows them all).</summary>
		void SetSummary(GridColumn column, bool footer, SummaryItemType type) {
			string format = type + (type == SummaryItemType.Sum || type == SummaryItemType.Average ? "={0:0.##}" : "={0}");
			GridSummaryItem item = footer ? column.SummaryItem : GetGroupSummary(column) ?? groupSummary.Add(type, column.FieldName, column);
			item.SummaryType = type;
			item.DisplayFormat = footer ? format : column.Caption + " " + format;
			LayoutChanged();
		}
	}
}

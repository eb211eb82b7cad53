// Stand-in for the vendor control library's grid view layout: where the group panel, band and
// column headers (in one line or more), rows with their open details, footer and filter panel of
// a grid view lie, and what is under a point.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo {
	public class GridViewInfo {
		public const int GroupIndent = 16, IndicatorWidth = 14;
		readonly GridView view;
		int[] lines;

		public GridViewInfo(GridView view) {
			this.view = view;
			Columns = new List<KeyValuePair<GridColumn, Rectangle>>();
			GroupPanelColumns = new List<KeyValuePair<GridColumn, Rectangle>>();
			Bands = new List<KeyValuePair<GridBand, Rectangle>>();
			Rows = new List<KeyValuePair<int, Rectangle>>();
			Details = new List<KeyValuePair<BaseView, Rectangle>>();
		}

		public Rectangle Bounds { get; private set; }
		public Rectangle GroupPanelBounds { get; private set; }
		public Rectangle BandPanelBounds { get; private set; }
		public Rectangle HeaderBounds { get; private set; }
		public Rectangle RowsBounds { get; private set; }
		public Rectangle FooterBounds { get; private set; }
		public Rectangle FilterPanelBounds { get; private set; }
		/// <summary>The header columns with their bounds across the view (scrolled), top and height of the header row.</summary>
		public List<KeyValuePair<GridColumn, Rectangle>> Columns { get; private set; }
		public List<KeyValuePair<GridColumn, Rectangle>> GroupPanelColumns { get; private set; }
		public List<KeyValuePair<GridBand, Rectangle>> Bands { get; private set; }
		public List<KeyValuePair<int, Rectangle>> Rows { get; private set; }
		/// <summary>The open details of the rows laid out, each view with its bounds.</summary>
		public List<KeyValuePair<BaseView, Rectangle>> Details { get; private set; }
		/// <summary>How many lines of columns the header, each row and the footer have.</summary>
		public int LineCount { get; private set; }
		public int RowHeight { get; private set; }
		public int PreviewHeight { get; private set; }
		public int HeaderHeight { get; private set; }
		public int GroupCount { get; private set; }
		public int IndentLeft { get; private set; }
		/// <summary>Where the first column starts, and where the last one ends.</summary>
		public int ColumnsLeft { get; private set; }
		public int ColumnsRight { get; private set; }

		public void Calc(Rectangle bounds) {
			Bounds = bounds;
			GridOptionsView options = view.OptionsView;
			RowHeight = view.GetStyle("Row").Font.Height + 6;
			PreviewHeight = options.ShowPreview && view.PreviewFieldName.Length > 0 ? view.GetStyle("Preview").Font.Height + 4 : 0;
			HeaderHeight = view.GetStyle("HeaderPanel").Font.Height + 8;
			GroupCount = view.GroupedColumns.Count();
			List<GridColumn> columns = view.GetHeaderColumns();
			int[] left = new int[columns.Count], width = new int[columns.Count];
			lines = new int[columns.Count];
			int total = view.PlaceColumns(columns, left, width, lines);
			LineCount = lines.DefaultIfEmpty().Max() + 1;
			int y = bounds.Top;
			GroupPanelBounds = options.ShowGroupPanel ? new Rectangle(bounds.X, y, bounds.Width, HeaderHeight + 16) : Rectangle.Empty;
			y += GroupPanelBounds.Height;
			BandPanelBounds = view.ShowBandPanel ? new Rectangle(bounds.X, y, bounds.Width, HeaderHeight) : Rectangle.Empty;
			y += BandPanelBounds.Height;
			HeaderBounds = options.ShowColumnHeaders ? new Rectangle(bounds.X, y, bounds.Width, HeaderHeight * LineCount) : Rectangle.Empty;
			y += HeaderBounds.Height;
			int filterHeight = view.FilterPanelText.Length > 0 ? RowHeight + 4 : 0;
			FilterPanelBounds = filterHeight > 0 ? new Rectangle(bounds.X, bounds.Bottom - filterHeight, bounds.Width, filterHeight) : Rectangle.Empty;
			int footerHeight = options.ShowFooter ? RowHeight * LineCount + 6 : 0;
			FooterBounds = options.ShowFooter ? new Rectangle(bounds.X, bounds.Bottom - filterHeight - footerHeight, bounds.Width, footerHeight) : Rectangle.Empty;
			RowsBounds = new Rectangle(bounds.X, y, bounds.Width, Math.Max(0, bounds.Bottom - filterHeight - footerHeight - y));
			CalcGroupPanel();
			CalcColumns(columns, left, width, total);
			Bands.Clear();
			view.CalcBands(this);
			CalcRows();
		}

		void CalcGroupPanel() {
			GroupPanelColumns.Clear();
			if(GroupPanelBounds.IsEmpty) return;
			int x = GroupPanelBounds.X + 8;
			foreach(GridColumn column in view.GroupedColumns) {
				int width = TextRenderer.MeasureText(column.Caption, view.GetStyle("HeaderPanel").Font).Width + 24;
				GroupPanelColumns.Add(new KeyValuePair<GridColumn, Rectangle>(column, new Rectangle(x, GroupPanelBounds.Y + 8, width, HeaderHeight)));
				x += width + 8;
			}
		}

		/// <summary>Lays the header columns out, placed by the view: stretched to the width with ColumnAutoWidth, else at their widths and scrolled; a master view's rows have their detail button first.</summary>
		void CalcColumns(List<GridColumn> columns, int[] lefts, int[] widths, int total) {
			Columns.Clear();
			int indicator = view.OptionsView.ShowIndicator ? IndicatorWidth : 0;
			int left = Bounds.X + indicator + GroupCount * GroupIndent + (view.IsMasterView ? GroupIndent : 0);
			int available = Math.Max(0, Bounds.Right - left);
			bool autoWidth = view.OptionsView.ColumnAutoWidth;
			view.HScrollRange = autoWidth ? 0 : total + left - Bounds.X;
			view.HScrollPage = Bounds.Width;
			view.LeftPosition = Math.Min(view.LeftPosition, Math.Max(0, view.HScrollRange - view.HScrollPage));
			IndentLeft = Bounds.X + indicator - (autoWidth ? 0 : view.LeftPosition);
			ColumnsLeft = left - (autoWidth ? 0 : view.LeftPosition);
			for(int i = 0; i < columns.Count; i++) {
				int x = lefts[i], right = lefts[i] + widths[i];
				if(autoWidth && total > 0) {
					x = x * available / total;
					right = right * available / total;
				}
				Columns.Add(new KeyValuePair<GridColumn, Rectangle>(columns[i], new Rectangle(ColumnsLeft + x, HeaderBounds.Y + lines[i] * HeaderHeight, right - x, HeaderHeight)));
			}
			ColumnsRight = ColumnsLeft + (autoWidth && total > 0 ? available : total);
		}

		/// <summary>A column's cell in the row whose top is rowTop: under its header, in its line.</summary>
		public Rectangle GetCellBounds(GridColumn column, int rowTop) {
			int index = Columns.FindIndex(c => c.Key == column);
			Rectangle header = Columns[index].Value;
			return new Rectangle(header.X, rowTop + lines[index] * RowHeight, header.Width, RowHeight);
		}

		/// <summary>The height of a data row's cells and preview, without its detail.</summary>
		public int DataRowHeight { get { return RowHeight * LineCount + PreviewHeight; } }

		void CalcRows() {
			Rows.Clear();
			Details.Clear();
			IList<int> rows = view.VisibleRows;
			view.VScrollRange = rows.Count;
			view.VScrollPage = Math.Max(1, RowsBounds.Height / DataRowHeight);
			view.TopPosition = Math.Min(view.TopPosition, Math.Max(0, rows.Count - view.VScrollPage));
			for(int i = view.TopPosition, y = RowsBounds.Y; i < rows.Count && y < RowsBounds.Bottom; i++) {
				int height = rows[i] < 0 ? RowHeight : DataRowHeight;
				BaseView detail = rows[i] < 0 ? null : view.GetDetailView(rows[i]);
				if(detail != null) {
					Rectangle bounds = new Rectangle(ColumnsLeft, y + height, Bounds.Right - ColumnsLeft, 0);
					bounds.Height = detail.CalcDetailHeight(bounds);
					detail.CalcViewInfo(bounds);
					Details.Add(new KeyValuePair<BaseView, Rectangle>(detail, bounds));
					height += bounds.Height;
				}
				Rows.Add(new KeyValuePair<int, Rectangle>(rows[i], new Rectangle(Bounds.X, y, Bounds.Width, height)));
				y += height;
			}
		}

		public Rectangle GetColumnBounds(GridColumn column) {
			foreach(KeyValuePair<GridColumn, Rectangle> item in Columns)
				if(item.Key == column) return item.Value;
			return Rectangle.Empty;
		}

		/// <summary>The row handle under the point (int.MinValue for none) and the header under it, in the group panel or header row.</summary>
		internal int CalcHitInfo(Point point, out GridColumn column) {
			column = null;
			foreach(KeyValuePair<GridColumn, Rectangle> item in GroupPanelColumns.Concat(HeaderBounds.Contains(point) ? Columns : GroupPanelColumns.Take(0)))
				if(item.Value.Contains(point)) column = item.Key;
			if(!RowsBounds.Contains(point)) return int.MinValue;
			foreach(KeyValuePair<int, Rectangle> row in Rows)
				if(row.Value.Contains(point)) return row.Key;
			return int.MinValue;
		}
	}
}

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
		public const int GroupIndent = 16;
		readonly GridView view;
		readonly Dictionary<int, Point> rowHeights = new Dictionary<int, Point>();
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
		/// <summary>The indicator's width: the view's IndicatorWidth, else 14; 0 when it is hidden.</summary>
		public int IndicatorWidth { get; private set; }
		/// <summary>Where the columns that scroll sideways show from: right of the fixed columns.</summary>
		public int FixedRight { get; private set; }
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
			IndicatorWidth = !options.ShowIndicator ? 0 : view.IndicatorWidth > 0 ? view.IndicatorWidth : 14;
			rowHeights.Clear();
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
			int left = Bounds.X + IndicatorWidth + GroupCount * GroupIndent + (view.IsMasterView ? GroupIndent : 0), fixedWidth = 0;
			for(int i = 0; i < columns.Count; i++)
				if(view.IsFixed(columns[i])) fixedWidth = Math.Max(fixedWidth, lefts[i] + widths[i]);
			int available = Math.Max(0, Bounds.Right - left);
			bool autoWidth = view.OptionsView.ColumnAutoWidth;
			view.HScrollRange = autoWidth ? 0 : total + left - Bounds.X;
			view.HScrollPage = Bounds.Width;
			view.LeftPosition = Math.Min(view.LeftPosition, Math.Max(0, view.HScrollRange - view.HScrollPage));
			int scroll = autoWidth ? 0 : view.LeftPosition, indentScroll = fixedWidth > 0 ? 0 : scroll;
			IndentLeft = Bounds.X + IndicatorWidth - indentScroll;
			ColumnsLeft = left - indentScroll;
			FixedRight = left + fixedWidth;
			for(int i = 0; i < columns.Count; i++) {
				int x = lefts[i] - (fixedWidth > 0 && !view.IsFixed(columns[i]) ? scroll : 0), right = x + widths[i];
				if(autoWidth && total > 0) {
					x = x * available / total;
					right = right * available / total;
				}
				Columns.Add(new KeyValuePair<GridColumn, Rectangle>(columns[i], new Rectangle(ColumnsLeft + x, HeaderBounds.Y + lines[i] * HeaderHeight, right - x, HeaderHeight)));
			}
			ColumnsRight = ColumnsLeft + (autoWidth && total > 0 ? available : total) - (fixedWidth > 0 ? scroll : 0);
		}

		/// <summary>A column's cell in the row whose top is rowTop: under its header, in its line.</summary>
		public Rectangle GetCellBounds(GridColumn column, int rowTop) { return GetCellBounds(column, rowTop, RowHeight); }

		/// <summary>A column's cell in a row whose cells are lineHeight high (see GetLineHeight).</summary>
		public Rectangle GetCellBounds(GridColumn column, int rowTop, int lineHeight) {
			int index = Columns.FindIndex(c => c.Key == column);
			Rectangle header = Columns[index].Value;
			return new Rectangle(header.X, rowTop + lines[index] * lineHeight, header.Width, lineHeight);
		}

		/// <summary>The height of a data row's cells and preview, without its detail, before the view's CalcRowHeight event.</summary>
		public int DataRowHeight { get { return RowHeight * LineCount + PreviewHeight; } }

		/// <summary>A data row's cell height as the view's CalcRowHeight handler sets it (X), and its preview's height (Y): one line, or its wrapped text with AutoCalcPreviewLineCount; only rows laid out are measured.</summary>
		Point GetRowHeights(int rowHandle) {
			Point heights;
			if(rowHeights.TryGetValue(rowHandle, out heights)) return heights;
			heights = new Point(view.GetRowHeight(rowHandle, RowHeight), PreviewHeight);
			if(PreviewHeight > 0 && view.OptionsView.AutoCalcPreviewLineCount)
				heights.Y = Math.Max(PreviewHeight, TextRenderer.MeasureText(Convert.ToString(view.GetRowCellValue(rowHandle, view.PreviewFieldName)), view.GetStyle("Preview").Font, new Size(ColumnsRight - ColumnsLeft - PreviewIndent, 0), TextFormatFlags.WordBreak).Height + 4);
			rowHeights[rowHandle] = heights;
			return heights;
		}

		/// <summary>How far a preview's text is indented.</summary>
		public const int PreviewIndent = 16;

		/// <summary>A group row's height, or a data row's without its detail.</summary>
		int GetHeight(int rowHandle) { return rowHandle < 0 ? RowHeight : GetDataRowHeight(rowHandle); }

		public int GetLineHeight(int rowHandle) { return GetRowHeights(rowHandle).X; }

		public int GetPreviewHeight(int rowHandle) { return GetRowHeights(rowHandle).Y; }

		/// <summary>The height of a data row's cells and preview, without its detail.</summary>
		public int GetDataRowHeight(int rowHandle) { return GetLineHeight(rowHandle) * LineCount + GetPreviewHeight(rowHandle); }

		void CalcRows() {
			Rows.Clear();
			Details.Clear();
			IList<int> rows = view.VisibleRows;
			view.VScrollRange = rows.Count;
			int first = rows.Count;
			for(int height = 0; first > 0 && height + GetHeight(rows[first - 1]) <= RowsBounds.Height; first--) height += GetHeight(rows[first - 1]);
			view.VScrollPage = Math.Max(1, rows.Count - first);
			view.TopPosition = Math.Min(view.TopPosition, Math.Max(0, rows.Count - view.VScrollPage));
			for(int i = view.TopPosition, y = RowsBounds.Y; i < rows.Count && y < RowsBounds.Bottom; i++) {
				int height = GetHeight(rows[i]);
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

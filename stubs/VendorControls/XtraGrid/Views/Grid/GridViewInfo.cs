// Stand-in for the vendor control library's grid view layout: where the group panel, band and
// column headers, rows and footer of a grid view lie, and what is under a point.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo {
	public class GridViewInfo {
		public const int GroupIndent = 16, IndicatorWidth = 14;
		readonly GridView view;

		public GridViewInfo(GridView view) {
			this.view = view;
			Columns = new List<KeyValuePair<GridColumn, Rectangle>>();
			GroupPanelColumns = new List<KeyValuePair<GridColumn, Rectangle>>();
			Bands = new List<KeyValuePair<GridBand, Rectangle>>();
			Rows = new List<KeyValuePair<int, Rectangle>>();
		}

		public Rectangle Bounds { get; private set; }
		public Rectangle GroupPanelBounds { get; private set; }
		public Rectangle BandPanelBounds { get; private set; }
		public Rectangle HeaderBounds { get; private set; }
		public Rectangle RowsBounds { get; private set; }
		public Rectangle FooterBounds { get; private set; }
		/// <summary>The header columns with their bounds across the view (scrolled), top and height of the header row.</summary>
		public List<KeyValuePair<GridColumn, Rectangle>> Columns { get; private set; }
		public List<KeyValuePair<GridColumn, Rectangle>> GroupPanelColumns { get; private set; }
		public List<KeyValuePair<GridBand, Rectangle>> Bands { get; private set; }
		public List<KeyValuePair<int, Rectangle>> Rows { get; private set; }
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
			int y = bounds.Top;
			GroupPanelBounds = options.ShowGroupPanel ? new Rectangle(bounds.X, y, bounds.Width, HeaderHeight + 16) : Rectangle.Empty;
			y += GroupPanelBounds.Height;
			BandPanelBounds = view.ShowBandPanel ? new Rectangle(bounds.X, y, bounds.Width, HeaderHeight) : Rectangle.Empty;
			y += BandPanelBounds.Height;
			HeaderBounds = options.ShowColumnHeaders ? new Rectangle(bounds.X, y, bounds.Width, HeaderHeight) : Rectangle.Empty;
			y += HeaderBounds.Height;
			int footerHeight = options.ShowFooter ? RowHeight + 6 : 0;
			FooterBounds = options.ShowFooter ? new Rectangle(bounds.X, bounds.Bottom - footerHeight, bounds.Width, footerHeight) : Rectangle.Empty;
			RowsBounds = new Rectangle(bounds.X, y, bounds.Width, Math.Max(0, bounds.Bottom - footerHeight - y));
			CalcGroupPanel();
			CalcColumns();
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

		/// <summary>Lays the header columns out: stretched to the width with ColumnAutoWidth, else at their widths and scrolled.</summary>
		void CalcColumns() {
			Columns.Clear();
			List<GridColumn> columns = view.GetHeaderColumns();
			int indicator = view.OptionsView.ShowIndicator ? IndicatorWidth : 0;
			int left = Bounds.X + indicator + GroupCount * GroupIndent;
			int available = Math.Max(0, Bounds.Right - left), total = columns.Sum(c => c.Width);
			bool autoWidth = view.OptionsView.ColumnAutoWidth;
			view.HScrollRange = autoWidth ? 0 : total + left - Bounds.X;
			view.HScrollPage = Bounds.Width;
			view.LeftPosition = Math.Min(view.LeftPosition, Math.Max(0, view.HScrollRange - view.HScrollPage));
			IndentLeft = Bounds.X + indicator - (autoWidth ? 0 : view.LeftPosition);
			int x = ColumnsLeft = left - (autoWidth ? 0 : view.LeftPosition), used = 0;
			for(int i = 0; i < columns.Count; i++) {
				int width = columns[i].Width;
				if(autoWidth && total > 0) width = i == columns.Count - 1 ? available - used : columns[i].Width * available / total;
				used += width;
				Columns.Add(new KeyValuePair<GridColumn, Rectangle>(columns[i], new Rectangle(x, HeaderBounds.Y, width, HeaderHeight)));
				x += width;
			}
			ColumnsRight = x;
		}

		void CalcRows() {
			Rows.Clear();
			IList<int> rows = view.VisibleRows;
			view.VScrollRange = rows.Count;
			view.VScrollPage = Math.Max(1, RowsBounds.Height / (RowHeight + PreviewHeight));
			view.TopPosition = Math.Min(view.TopPosition, Math.Max(0, rows.Count - view.VScrollPage));
			for(int i = view.TopPosition, y = RowsBounds.Y; i < rows.Count && y < RowsBounds.Bottom; i++) {
				int height = rows[i] < 0 ? RowHeight : RowHeight + PreviewHeight;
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

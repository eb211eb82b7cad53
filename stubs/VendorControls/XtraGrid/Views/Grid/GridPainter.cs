// Stand-in for the vendor control library's grid view painter: draws each element of a grid
// view's layout with the grid's styles, one method per element.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.Drawing {
	public class GridPainter {
		const int CellIndent = 3;
		readonly GridView view;

		public GridPainter(GridView view) { this.view = view; }

		protected GridView View { get { return view; } }

		LookAndFeelStyle PaintStyle { get { return view.PaintStyle; } }

		public virtual void Draw(Graphics g, GridViewInfo info) {
			view.GetStyle("Empty").FillRectangle(g, info.Bounds);
			if(!info.GroupPanelBounds.IsEmpty) DrawGroupPanel(g, info);
			foreach(KeyValuePair<GridBand, Rectangle> band in info.Bands) DrawBandHeader(g, band.Key, band.Value);
			if(!info.HeaderBounds.IsEmpty) {
				if(view.OptionsView.ShowIndicator) DrawIndicatorCell(g, new Rectangle(info.Bounds.X, info.HeaderBounds.Y, GridViewInfo.IndicatorWidth, info.HeaderHeight));
				Rectangle indent = new Rectangle(info.IndentLeft, info.HeaderBounds.Y, info.ColumnsLeft - info.IndentLeft, info.HeaderHeight);
				if(indent.Width > 0) ElementPainter.DrawButton(g, indent, view.GetStyle("HeaderPanel"), PaintStyle, ObjectState.Normal);
				foreach(KeyValuePair<GridColumn, Rectangle> column in info.Columns)
					DrawColumnHeader(g, column.Key, column.Value, column.Key == view.PressedColumn && view.DragColumn == null ? ObjectState.Pressed : ObjectState.Normal);
			}
			Region clip = g.Clip;
			g.SetClip(info.RowsBounds, System.Drawing.Drawing2D.CombineMode.Intersect);
			foreach(KeyValuePair<int, Rectangle> row in info.Rows) {
				if(row.Key < 0) DrawGroupRow(g, info, row.Key, row.Value);
				else DrawRow(g, info, row.Key, row.Value);
			}
			g.Clip = clip;
			if(!info.FooterBounds.IsEmpty) DrawFooter(g, info);
			if(view.DragColumn != null) {
				Rectangle bounds = new Rectangle(view.DragPoint.X - 40, view.DragPoint.Y - info.HeaderHeight / 2, 80, info.HeaderHeight);
				DrawColumnHeader(g, view.DragColumn, bounds, ObjectState.Hot);
				ControlPaint.DrawFocusRectangle(g, bounds);
			}
		}

		protected virtual void DrawGroupPanel(Graphics g, GridViewInfo info) {
			ViewStyleEx style = view.GetStyle("GroupPanel");
			style.FillRectangle(g, info.GroupPanelBounds);
			if(info.GroupPanelColumns.Count == 0) {
				Rectangle text = info.GroupPanelBounds;
				text.Inflate(-8, 0);
				style.DrawString(g, "Drag a column header here to group by that column", text);
			}
			foreach(KeyValuePair<GridColumn, Rectangle> column in info.GroupPanelColumns)
				DrawColumnHeader(g, column.Key, column.Value, column.Key == view.PressedColumn && view.DragColumn == null ? ObjectState.Pressed : ObjectState.Normal);
		}

		protected virtual void DrawBandHeader(Graphics g, GridBand band, Rectangle bounds) {
			ViewStyleEx style = view.GetStyle("BandPanel");
			ElementPainter.DrawButton(g, bounds, style, PaintStyle, ObjectState.Normal);
			style.DrawString(g, band.Caption, Rectangle.Inflate(bounds, -CellIndent, 0));
		}

		protected virtual void DrawColumnHeader(Graphics g, GridColumn column, Rectangle bounds, ObjectState state) {
			ViewStyleEx style = view.GetStyle("HeaderPanel");
			ElementPainter.DrawButton(g, bounds, style, PaintStyle, state);
			Rectangle text = Rectangle.Inflate(bounds, -CellIndent, 0);
			if(column.SortOrder != ColumnSortOrder.None) {
				text.Width -= 12;
				int x = text.Right + 6, y = bounds.Y + bounds.Height / 2;
				Point[] arrow = column.SortOrder == ColumnSortOrder.Ascending
					? new[] { new Point(x - 4, y + 2), new Point(x + 4, y + 2), new Point(x, y - 3) }
					: new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) };
				using(Brush brush = new SolidBrush(style.ForeColor)) g.FillPolygon(brush, arrow);
			}
			style.DrawString(g, column.Caption, text);
		}

		protected virtual void DrawIndicatorCell(Graphics g, Rectangle bounds) {
			ElementPainter.DrawButton(g, bounds, view.GetStyle("HeaderPanel"), PaintStyle, ObjectState.Normal);
		}

		/// <summary>A data row: indicator, group indents, a cell per column, the preview line and the grid lines.</summary>
		protected virtual void DrawRow(Graphics g, GridViewInfo info, int rowHandle, Rectangle bounds) {
			if(view.OptionsView.ShowIndicator) DrawIndicatorCell(g, new Rectangle(bounds.X, bounds.Y, GridViewInfo.IndicatorWidth, bounds.Height));
			view.GetStyle("GroupRow").FillRectangle(g, new Rectangle(info.IndentLeft, bounds.Y, info.ColumnsLeft - info.IndentLeft, bounds.Height));
			using(Pen vertLine = new Pen(view.GetStyle("VertLine").BackColor)) {
				foreach(KeyValuePair<GridColumn, Rectangle> column in info.Columns) {
					Rectangle cell = new Rectangle(column.Value.X, bounds.Y, column.Value.Width, info.RowHeight);
					DrawCell(g, rowHandle, column.Key, cell);
					if(view.OptionsView.ShowVertLines) g.DrawLine(vertLine, cell.Right - 1, cell.Y, cell.Right - 1, cell.Bottom - 1);
				}
			}
			Rectangle row = new Rectangle(info.ColumnsLeft, bounds.Y, info.ColumnsRight - info.ColumnsLeft, bounds.Height);
			if(info.PreviewHeight > 0) DrawRowPreview(g, rowHandle, new Rectangle(row.X, row.Y + info.RowHeight, row.Width, info.PreviewHeight));
			if(view.OptionsView.ShowHorzLines) {
				using(Pen horzLine = new Pen(view.GetStyle("HorzLine").BackColor)) g.DrawLine(horzLine, row.X, row.Bottom - 1, row.Right - 1, row.Bottom - 1);
			}
		}

		protected virtual void DrawCell(Graphics g, int rowHandle, GridColumn column, Rectangle bounds) {
			ViewStyleEx style = view.GetStyle("Row");
			style.FillRectangle(g, bounds);
			object value = view.GetRowCellValue(rowHandle, column);
			column.RealColumnEdit.DrawValue(g, Rectangle.Inflate(bounds, -CellIndent, 0), value, column.GetDisplayText(value), style);
		}

		protected virtual void DrawRowPreview(Graphics g, int rowHandle, Rectangle bounds) {
			ViewStyleEx style = view.GetStyle("Preview");
			style.FillRectangle(g, bounds);
			object value = view.GetRowCellValue(rowHandle, view.PreviewFieldName);
			style.DrawString(g, value == null ? "" : value.ToString(), new Rectangle(bounds.X + 16, bounds.Y, bounds.Width - 16, bounds.Height));
		}

		/// <summary>A group row: indented by its level, an expand button, then "Caption: value (summaries)".</summary>
		protected virtual void DrawGroupRow(Graphics g, GridViewInfo info, int rowHandle, Rectangle bounds) {
			GroupRow group = view.GetGroupRow(rowHandle);
			if(view.OptionsView.ShowIndicator) DrawIndicatorCell(g, new Rectangle(bounds.X, bounds.Y, GridViewInfo.IndicatorWidth, bounds.Height));
			ViewStyleEx style = view.GetStyle("GroupRow");
			int left = info.IndentLeft + group.Level * GridViewInfo.GroupIndent;
			style.FillRectangle(g, new Rectangle(info.IndentLeft, bounds.Y, bounds.Right - info.IndentLeft, bounds.Height));
			Rectangle button = new Rectangle(left + 3, bounds.Y + (bounds.Height - 9) / 2, 9, 9);
			g.FillRectangle(SystemBrushes.Window, button);
			g.DrawRectangle(SystemPens.ControlDark, button);
			int middle = button.Y + 4;
			g.DrawLine(SystemPens.ControlText, button.X + 2, middle, button.Right - 2, middle);
			if(!view.GetGroupExpanded(group)) g.DrawLine(SystemPens.ControlText, button.X + 4, button.Y + 2, button.X + 4, button.Bottom - 2);
			style.DrawString(g, view.GetGroupRowText(group), new Rectangle(left + GridViewInfo.GroupIndent, bounds.Y, bounds.Right - left - GridViewInfo.GroupIndent, bounds.Height));
			using(Pen horzLine = new Pen(view.GetStyle("HorzLine").BackColor)) g.DrawLine(horzLine, left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
		}

		protected virtual void DrawFooter(Graphics g, GridViewInfo info) {
			ElementPainter.DrawButton(g, info.FooterBounds, view.GetStyle("FooterPanel"), PaintStyle, ObjectState.Normal);
			foreach(KeyValuePair<GridColumn, Rectangle> column in info.Columns) {
				string text = view.GetFooterText(column.Key);
				if(text != null) DrawFooterCell(g, column.Key, new Rectangle(column.Value.X + 1, info.FooterBounds.Y + 3, column.Value.Width - 2, info.FooterBounds.Height - 6), text);
			}
		}

		protected virtual void DrawFooterCell(Graphics g, GridColumn column, Rectangle bounds, string text) {
			ControlPaint.DrawBorder3D(g, bounds, PaintStyle == LookAndFeelStyle.Style3D ? Border3DStyle.SunkenOuter : Border3DStyle.Flat);
			view.GetStyle("FooterPanel").DrawString(g, text, Rectangle.Inflate(bounds, -CellIndent, 0));
		}
	}
}

// Stand-in for the vendor control library's grid view painter: draws each element of a grid
// view's layout with the grid's styles, one method per element, each offered first to the
// view's custom-draw event for it.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.Drawing {
	public class GridPainter {
		const int CellIndent = 3;
		readonly GridView view;

		public GridPainter(GridView view) { this.view = view; }

		protected GridView View { get { return view; } }

		LookAndFeelStyle PaintStyle { get { return view.PaintStyle; } }

		static T NewInfo<T>(T info, Graphics g, Rectangle bounds, ViewStyleEx style, ObjectState state) where T : ObjectInfoArgs {
			info.Cache = new GraphicsCache(g);
			info.Bounds = bounds;
			info.Style = style;
			info.State = state;
			return info;
		}

		public virtual void Draw(Graphics g, GridViewInfo info) {
			view.GetStyle("Empty").FillRectangle(g, info.Bounds);
			if(!info.GroupPanelBounds.IsEmpty) DrawGroupPanel(g, info);
			foreach(KeyValuePair<GridBand, Rectangle> band in info.Bands) {
				Region bandClip = ClipScrolled(g, info, band.Key.Columns[0]);
				DrawBandHeader(g, band.Key, band.Value);
				g.Clip = bandClip;
			}
			if(!info.HeaderBounds.IsEmpty) {
				if(view.OptionsView.ShowIndicator) DrawIndicatorCell(g, new Rectangle(info.Bounds.X, info.HeaderBounds.Y, info.IndicatorWidth, info.HeaderBounds.Height), int.MinValue);
				Rectangle indent = new Rectangle(info.IndentLeft, info.HeaderBounds.Y, info.ColumnsLeft - info.IndentLeft, info.HeaderBounds.Height);
				if(indent.Width > 0) DrawColumnHeader(g, null, indent, ObjectState.Normal);
				foreach(KeyValuePair<GridColumn, Rectangle> column in info.Columns) {
					Region headerClip = ClipScrolled(g, info, column.Key);
					DrawColumnHeader(g, column.Key, column.Value, column.Key == view.PressedColumn && view.DragColumn == null ? ObjectState.Pressed : ObjectState.Normal);
					g.Clip = headerClip;
				}
			}
			Region clip = g.Clip;
			g.SetClip(info.RowsBounds, System.Drawing.Drawing2D.CombineMode.Intersect);
			foreach(KeyValuePair<int, Rectangle> row in info.Rows) {
				if(row.Key < 0) DrawGroupRow(g, info, row.Key, row.Value);
				else DrawRow(g, info, row.Key, row.Value);
			}
			g.Clip = clip;
			if(info.FixedRight > info.ColumnsLeft && info.FixedRight < info.ColumnsRight) g.FillRectangle(SystemBrushes.ControlDark, info.FixedRight - 1, info.HeaderBounds.Y, 2, info.RowsBounds.Bottom - info.HeaderBounds.Y);
			if(!info.FooterBounds.IsEmpty) DrawFooter(g, info);
			if(!info.FilterPanelBounds.IsEmpty) DrawFilterPanel(g, info);
			if(view.DragColumn != null) {
				Rectangle bounds = new Rectangle(view.DragPoint.X - 40, view.DragPoint.Y - info.HeaderHeight / 2, 80, info.HeaderHeight);
				DrawColumnHeader(g, view.DragColumn, bounds, ObjectState.Hot);
				ControlPaint.DrawFocusRectangle(g, bounds);
			}
		}

		protected virtual void DrawGroupPanel(Graphics g, GridViewInfo info) {
			ViewStyleEx style = view.GetStyle("GroupPanel");
			CustomDrawEventArgs e = new CustomDrawEventArgs(g, info.GroupPanelBounds);
			view.RaiseEvent("CustomDrawGroupPanel", e);
			if(!e.Handled) style.FillRectangle(g, info.GroupPanelBounds);
			if(!e.Handled && info.GroupPanelColumns.Count == 0) {
				Rectangle text = info.GroupPanelBounds;
				text.Inflate(-8, 0);
				// The prompt is a fixed English string in this stub; the library's grid view draws
				// the text of its GroupPanelText property instead.
				style.DrawString(g, "Drag a column header here to group by that column", text);
			}
			foreach(KeyValuePair<GridColumn, Rectangle> column in info.GroupPanelColumns)
				DrawColumnHeader(g, column.Key, column.Value, column.Key == view.PressedColumn && view.DragColumn == null ? ObjectState.Pressed : ObjectState.Normal);
		}

		protected virtual void DrawBandHeader(Graphics g, GridBand band, Rectangle bounds) {
			HeaderObjectInfoArgs info = NewInfo(new HeaderObjectInfoArgs { Caption = band.Caption }, g, bounds, view.GetStyle("BandPanel"), ObjectState.Normal);
			ObjectPainter painter = new HeaderObjectPainter(PaintStyle);
			BandHeaderCustomDrawEventArgs e = new BandHeaderCustomDrawEventArgs(painter, info, band);
			view.RaiseEvent("CustomDrawBandHeader", e);
			if(!e.Handled) painter.DrawObject(info);
		}

		/// <summary>A column's header, or with no column the header over the indents: its caption, then at its right the sort glyph when sorted and the filter button when filtered.</summary>
		protected virtual void DrawColumnHeader(Graphics g, GridColumn column, Rectangle bounds, ObjectState state) {
			HeaderObjectInfoArgs info = NewInfo(new HeaderObjectInfoArgs { Caption = column != null ? column.Caption : null }, g, bounds, view.GetStyle("HeaderPanel"), state);
			int right = bounds.Right - 2;
			if(column != null && column.FilterInfo.Type != ColumnFilterType.None) {
				right -= GlyphWidth;
				info.InnerElements.Add(new DrawElementInfo(new GridFilterButtonPainter(), NewInfo(new ObjectInfoArgs(), g, new Rectangle(right, bounds.Y + 2, GlyphWidth, bounds.Height - 4), info.Style, ObjectState.Normal)));
			}
			if(column != null && column.SortOrder != ColumnSortOrder.None) {
				right -= GlyphWidth;
				info.InnerElements.Add(new DrawElementInfo(new SortedShapeObjectPainter(), NewInfo(new SortedShapeObjectInfoArgs { SortOrder = column.SortOrder }, g, new Rectangle(right, bounds.Y + 2, GlyphWidth, bounds.Height - 4), info.Style, ObjectState.Normal)));
			}
			ObjectPainter painter = new HeaderObjectPainter(PaintStyle);
			ColumnHeaderCustomDrawEventArgs e = new ColumnHeaderCustomDrawEventArgs(painter, info, column);
			view.RaiseEvent("CustomDrawColumnHeader", e);
			if(!e.Handled) painter.DrawObject(info);
		}

		const int GlyphWidth = 15;

		/// <summary>Cuts the drawing of a column that scrolls sideways off left of FixedRight; returns the clip to put back.</summary>
		Region ClipScrolled(Graphics g, GridViewInfo info, GridColumn column) {
			Region clip = g.Clip;
			if(info.FixedRight > info.ColumnsLeft && !view.IsFixed(column)) g.SetClip(Rectangle.FromLTRB(info.FixedRight, info.Bounds.Top, info.Bounds.Right, info.Bounds.Bottom), System.Drawing.Drawing2D.CombineMode.Intersect);
			return clip;
		}

		/// <summary>A row's indicator, int.MinValue for the header's: a button, with an arrow for the focused row.</summary>
		protected virtual void DrawIndicatorCell(Graphics g, Rectangle bounds, int rowHandle) {
			IndicatorObjectInfoArgs info = NewInfo(new IndicatorObjectInfoArgs { ImageIndex = rowHandle == view.FocusedRowHandle ? 0 : -1 }, g, bounds, view.GetStyle("HeaderPanel"), ObjectState.Normal);
			ObjectPainter painter = new IndicatorPainter(PaintStyle);
			RowIndicatorCustomDrawEventArgs e = new RowIndicatorCustomDrawEventArgs(painter, info, rowHandle);
			view.RaiseEvent("CustomDrawRowIndicator", e);
			if(!e.Handled) painter.DrawObject(info);
		}

		class IndicatorPainter : HeaderObjectPainter {
			public IndicatorPainter(LookAndFeelStyle paintStyle) : base(paintStyle) { }

			public override void DrawObject(ObjectInfoArgs e) {
				base.DrawObject(e);
				string text = ((IndicatorObjectInfoArgs)e).DisplayText;
				if(text != null) TextRenderer.DrawText(e.Cache.Graphics, text, e.Style.Font, e.Bounds, e.Style.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				if(((IndicatorObjectInfoArgs)e).ImageIndex != 0 || text != null) return;
				int x = e.Bounds.X + e.Bounds.Width / 2 - 2, y = e.Bounds.Y + e.Bounds.Height / 2;
				using(Brush brush = new SolidBrush(e.Style.ForeColor)) e.Cache.Graphics.FillPolygon(brush, new[] { new Point(x, y - 4), new Point(x + 4, y), new Point(x, y + 4) });
			}
		}

		/// <summary>A data row: indicator, group indents, detail button, a cell per column, the preview line, the grid lines and the open detail.</summary>
		protected virtual void DrawRow(Graphics g, GridViewInfo info, int rowHandle, Rectangle bounds) {
			bounds.Height = info.GetDataRowHeight(rowHandle);
			if(view.OptionsView.ShowIndicator) DrawIndicatorCell(g, new Rectangle(bounds.X, bounds.Y, info.IndicatorWidth, bounds.Height), rowHandle);
			for(int level = 0; level < info.GroupCount; level++)
				view.GetGroupLevelStyle(level).FillRectangle(g, new Rectangle(info.IndentLeft + level * GridViewInfo.GroupIndent, bounds.Y, GridViewInfo.GroupIndent, bounds.Height));
			Rectangle row = new Rectangle(info.ColumnsLeft, bounds.Y, info.ColumnsRight - info.ColumnsLeft, bounds.Height);
			ViewStyleEx rowStyle = view.GetRowStyle(rowHandle, null);
			rowStyle.FillRectangle(g, row);
			if(view.IsMasterView) {
				Rectangle master = new Rectangle(info.ColumnsLeft - GridViewInfo.GroupIndent, bounds.Y, GridViewInfo.GroupIndent, info.RowHeight);
				rowStyle.FillRectangle(g, master);
				DrawExpandButton(g, master, view.GetDetailView(rowHandle) != null);
			}
			using(Pen vertLine = new Pen(view.GetStyle("VertLine").BackColor)) {
				foreach(KeyValuePair<GridColumn, Rectangle> column in info.Columns) {
					Rectangle cell = info.GetCellBounds(column.Key, bounds.Y, info.GetLineHeight(rowHandle));
					Region clip = ClipScrolled(g, info, column.Key);
					DrawCell(g, rowHandle, column.Key, cell);
					if(view.OptionsView.ShowVertLines) g.DrawLine(vertLine, cell.Right - 1, cell.Y, cell.Right - 1, cell.Bottom - 1);
					g.Clip = clip;
				}
			}
			int preview = info.GetPreviewHeight(rowHandle);
			if(preview > 0) DrawRowPreview(g, rowHandle, new Rectangle(row.X, row.Bottom - preview, row.Width, preview));
			if(view.OptionsView.ShowHorzLines) {
				using(Pen horzLine = new Pen(view.GetStyle("HorzLine").BackColor)) g.DrawLine(horzLine, row.X, row.Bottom - 1, row.Right - 1, row.Bottom - 1);
			}
			foreach(KeyValuePair<BaseView, Rectangle> detail in info.Details)
				if(detail.Key == view.GetDetailView(rowHandle)) detail.Key.Draw(g);
		}

		/// <summary>A cell in its style (see GridView.GetRowStyle), its value drawn by the column's editor.</summary>
		protected virtual void DrawCell(Graphics g, int rowHandle, GridColumn column, Rectangle bounds) {
			object value = view.GetRowCellValue(rowHandle, column);
			RowCellCustomDrawEventArgs e = new RowCellCustomDrawEventArgs(NewInfo(new ObjectInfoArgs(), g, bounds, view.GetRowStyle(rowHandle, column), ObjectState.Normal), rowHandle, column, value, column.GetDisplayText(value));
			view.RaiseEvent("CustomDrawCell", e);
			if(e.Handled) return;
			e.Style.FillRectangle(g, bounds);
			column.RealColumnEdit.DrawValue(g, Rectangle.Inflate(bounds, -CellIndent, 0), value, e.DisplayText, e.Style);
		}

		static void DrawExpandButton(Graphics g, Rectangle bounds, bool expanded) {
			Rectangle button = new Rectangle(bounds.X + (bounds.Width - 9) / 2, bounds.Y + (bounds.Height - 9) / 2, 9, 9);
			g.FillRectangle(SystemBrushes.Window, button);
			g.DrawRectangle(SystemPens.ControlDark, button);
			int middle = button.Y + 4;
			g.DrawLine(SystemPens.ControlText, button.X + 2, middle, button.Right - 2, middle);
			if(!expanded) g.DrawLine(SystemPens.ControlText, button.X + 4, button.Y + 2, button.X + 4, button.Bottom - 2);
		}

		protected virtual void DrawRowPreview(Graphics g, int rowHandle, Rectangle bounds) {
			ViewStyleEx style = view.GetStyle("Preview");
			style.FillRectangle(g, bounds);
			object value = view.GetRowCellValue(rowHandle, view.PreviewFieldName);
			Rectangle text = new Rectangle(bounds.X + GridViewInfo.PreviewIndent, bounds.Y, bounds.Width - GridViewInfo.PreviewIndent, bounds.Height);
			if(view.OptionsView.AutoCalcPreviewLineCount) {
				using(StringFormat format = new StringFormat()) style.DrawString(g, value == null ? "" : value.ToString(), text, format);
			} else style.DrawString(g, value == null ? "" : value.ToString(), text);
		}

		/// <summary>A group row: its level's indents, then from its level on an expand button and "Caption: value (summaries)".</summary>
		protected virtual void DrawGroupRow(Graphics g, GridViewInfo info, int rowHandle, Rectangle bounds) {
			GroupRow group = view.GetGroupRow(rowHandle);
			if(view.OptionsView.ShowIndicator) DrawIndicatorCell(g, new Rectangle(bounds.X, bounds.Y, info.IndicatorWidth, bounds.Height), rowHandle);
			int left = info.IndentLeft + group.Level * GridViewInfo.GroupIndent;
			for(int level = 0; level < group.Level; level++)
				view.GetGroupLevelStyle(level).FillRectangle(g, new Rectangle(info.IndentLeft + level * GridViewInfo.GroupIndent, bounds.Y, GridViewInfo.GroupIndent, bounds.Height));
			Rectangle row = new Rectangle(left, bounds.Y, bounds.Right - left, bounds.Height);
			RowObjectCustomDrawEventArgs e = new RowObjectCustomDrawEventArgs(null, NewInfo(new ObjectInfoArgs(), g, row, view.GetStyle("GroupRow"), ObjectState.Normal), rowHandle);
			view.RaiseEvent("CustomDrawGroupRow", e);
			if(e.Handled) return;
			e.Style.FillRectangle(g, row);
			DrawExpandButton(g, new Rectangle(left, bounds.Y, GridViewInfo.GroupIndent, bounds.Height), view.GetGroupExpanded(group));
			e.Style.DrawString(g, view.GetGroupRowText(group), new Rectangle(left + GridViewInfo.GroupIndent, bounds.Y, bounds.Right - left - GridViewInfo.GroupIndent, bounds.Height));
			using(Pen horzLine = new Pen(view.GetStyle("HorzLine").BackColor)) g.DrawLine(horzLine, left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
		}

		/// <summary>The footer panel, then a cell in each column's line for its summary.</summary>
		protected virtual void DrawFooter(Graphics g, GridViewInfo info) {
			ObjectInfoArgs panel = NewInfo(new ObjectInfoArgs(), g, info.FooterBounds, view.GetStyle("FooterPanel"), ObjectState.Normal);
			ObjectPainter painter = new HeaderObjectPainter(PaintStyle);
			RowObjectCustomDrawEventArgs e = new RowObjectCustomDrawEventArgs(painter, panel, int.MinValue);
			view.RaiseEvent("CustomDrawFooter", e);
			if(!e.Handled) painter.DrawObject(panel);
			foreach(KeyValuePair<GridColumn, Rectangle> column in info.Columns) {
				string text = view.GetFooterText(column.Key);
				Rectangle cell = info.GetCellBounds(column.Key, info.FooterBounds.Y + 3);
				Region clip = ClipScrolled(g, info, column.Key);
				if(text != null) DrawFooterCell(g, column.Key, new Rectangle(cell.X + 1, cell.Y, cell.Width - 2, cell.Height), text);
				g.Clip = clip;
			}
		}

		protected virtual void DrawFooterCell(Graphics g, GridColumn column, Rectangle bounds, string text) {
			FooterCellInfoArgs info = NewInfo(new FooterCellInfoArgs { DisplayText = text }, g, bounds, view.GetStyle("FooterPanel"), ObjectState.Normal);
			FooterCellCustomDrawEventArgs e = new FooterCellCustomDrawEventArgs(info, column);
			view.RaiseEvent("CustomDrawFooterCell", e);
			if(e.Handled) return;
			ControlPaint.DrawBorder3D(g, bounds, PaintStyle == LookAndFeelStyle.Style3D ? Border3DStyle.SunkenOuter : Border3DStyle.Flat);
			e.Style.DrawString(g, text, Rectangle.Inflate(bounds, -CellIndent, 0));
		}

		/// <summary>The panel under the rows that shows the view's filter.</summary>
		protected virtual void DrawFilterPanel(Graphics g, GridViewInfo info) {
			ObjectInfoArgs panel = NewInfo(new ObjectInfoArgs(), g, info.FilterPanelBounds, view.GetStyle("FilterPanel"), ObjectState.Normal);
			ObjectPainter painter = new GridFilterPanelPainter(view.FilterPanelText);
			CustomDrawObjectEventArgs e = new CustomDrawObjectEventArgs(painter, panel);
			view.RaiseEvent("CustomDrawFilterPanel", e);
			if(!e.Handled) painter.DrawObject(panel);
		}
	}
}

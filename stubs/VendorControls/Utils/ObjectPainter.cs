// Stand-in for the vendor control library's element painting: an element's bounds, state and
// style (ObjectInfoArgs) drawn by a painter (ObjectPainter). A header's info holds its inner
// elements, each a painter with its info (the sort glyph, the filter button), which custom-draw
// handlers read, move or hide before they have the header drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Controls;

namespace DevExpress.Utils.Drawing {
	/// <summary>The surface an element is drawn on.</summary>
	public class GraphicsCache {
		public GraphicsCache(Graphics graphics) { Graphics = graphics; }

		public Graphics Graphics { get; private set; }
	}

	public class ObjectInfoArgs {
		public Rectangle Bounds { get; set; }
		public ObjectState State { get; set; }
		public GraphicsCache Cache { get; set; }
		public ViewStyleEx Style { get; set; }
	}

	public abstract class ObjectPainter {
		public abstract void DrawObject(ObjectInfoArgs e);
	}

	public class DrawElementInfo {
		public DrawElementInfo(ObjectPainter elementPainter, ObjectInfoArgs elementInfo) {
			ElementPainter = elementPainter;
			ElementInfo = elementInfo;
		}

		public ObjectPainter ElementPainter { get; private set; }
		public ObjectInfoArgs ElementInfo { get; private set; }
	}

	public class DrawElementInfoCollection : List<DrawElementInfo> {
		/// <summary>Draws the elements whose bounds are not empty, moved by offset.</summary>
		public void DrawObjects(GraphicsCache cache, Point offset) {
			cache.Graphics.TranslateTransform(offset.X, offset.Y);
			foreach(DrawElementInfo info in this) {
				if(info.ElementInfo.Bounds.IsEmpty) continue;
				info.ElementInfo.Cache = cache;
				info.ElementPainter.DrawObject(info.ElementInfo);
			}
			cache.Graphics.TranslateTransform(-offset.X, -offset.Y);
		}
	}

	public class HeaderObjectInfoArgs : ObjectInfoArgs {
		public HeaderObjectInfoArgs() { InnerElements = new DrawElementInfoCollection(); }

		public string Caption { get; set; }
		public DrawElementInfoCollection InnerElements { get; private set; }
	}

	/// <summary>Draws a header-like element as a button in a paint style, then its caption left of its inner elements, then those.</summary>
	public class HeaderObjectPainter : ObjectPainter {
		readonly LookAndFeelStyle paintStyle;

		public HeaderObjectPainter(LookAndFeelStyle paintStyle) { this.paintStyle = paintStyle; }

		public override void DrawObject(ObjectInfoArgs e) {
			ElementPainter.DrawButton(e.Cache.Graphics, e.Bounds, e.Style, paintStyle, e.State);
			HeaderObjectInfoArgs header = e as HeaderObjectInfoArgs;
			if(header == null) return;
			Rectangle text = Rectangle.Inflate(e.Bounds, -3, 0);
			foreach(DrawElementInfo info in header.InnerElements)
				if(!info.ElementInfo.Bounds.IsEmpty) text.Width = Math.Min(text.Width, info.ElementInfo.Bounds.X - text.X);
			if(header.Caption != null) e.Style.DrawString(e.Cache.Graphics, header.Caption, text);
			header.InnerElements.DrawObjects(e.Cache, Point.Empty);
		}
	}

	public class SortedShapeObjectInfoArgs : ObjectInfoArgs {
		public ColumnSortOrder SortOrder { get; set; }
	}

	/// <summary>The sort glyph: a triangle pointing up (ascending) or down, in the style's text colour.</summary>
	public class SortedShapeObjectPainter : ObjectPainter {
		public override void DrawObject(ObjectInfoArgs e) {
			int x = e.Bounds.X + e.Bounds.Width / 2, y = e.Bounds.Y + e.Bounds.Height / 2;
			Point[] arrow = ((SortedShapeObjectInfoArgs)e).SortOrder == ColumnSortOrder.Ascending
				? new[] { new Point(x - 4, y + 2), new Point(x + 4, y + 2), new Point(x, y - 3) }
				: new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) };
			using(Brush brush = new SolidBrush(e.Style.ForeColor)) e.Cache.Graphics.FillPolygon(brush, arrow);
		}
	}
}

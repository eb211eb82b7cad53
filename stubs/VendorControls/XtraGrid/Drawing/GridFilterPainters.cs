// Stand-in for the vendor control library's painters of the grid's filter elements: the filter
// button a filtered column's header shows, and the filter panel under the rows.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Drawing {
	/// <summary>A small drop-down button, pushed while pressed.</summary>
	public class GridFilterButtonPainter : ObjectPainter {
		public override void DrawObject(ObjectInfoArgs e) {
			ControlPaint.DrawComboButton(e.Cache.Graphics, e.Bounds, e.State == ObjectState.Pressed ? ButtonState.Pushed : ButtonState.Normal);
		}
	}

	/// <summary>The filter panel: its style's background and the text of the view's filter.</summary>
	public class GridFilterPanelPainter : ObjectPainter {
		readonly string text;

		public GridFilterPanelPainter(string text) { this.text = text; }

		public override void DrawObject(ObjectInfoArgs e) {
			e.Style.FillRectangle(e.Cache.Graphics, e.Bounds);
			e.Style.DrawString(e.Cache.Graphics, text, Rectangle.Inflate(e.Bounds, -6, 0));
		}
	}
}

// Stand-in for the vendor control library's progress bar editor: paints Position as a filled
// share of the bar (0 to 100).
using System;
using System.Drawing;

namespace DevExpress.XtraEditors {
	public class ProgressBarControl : BaseEdit {
		int position;

		public int Position {
			get { return position; }
			set {
				position = Math.Max(0, Math.Min(100, value));
				Invalidate();
			}
		}

		protected override void DrawContent(Graphics g, Rectangle bounds) {
			g.FillRectangle(SystemBrushes.Highlight, bounds.X, bounds.Y, bounds.Width * position / 100, bounds.Height);
		}
	}
}

// Stand-in for the vendor control library's drawing helpers: the state an element is drawn in
// and the button-like elements (headers, captions) and borders drawn in a look-and-feel style.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Utils.Drawing {
	public enum ObjectState { Normal, Hot, Pressed }
}

namespace DevExpress.Utils.Controls {
	using DevExpress.Utils.Drawing;

	public static class ElementPainter {
		static readonly Color OfficeBorder = Color.FromArgb(0, 45, 150);

		/// <summary>Fills a header-like element with its style and draws its edge in the paint style.</summary>
		public static void DrawButton(Graphics g, Rectangle r, ViewStyleEx style, LookAndFeelStyle paintStyle, ObjectState state) {
			if(r.Width <= 0 || r.Height <= 0) return;
			bool pressed = state == ObjectState.Pressed;
			if(paintStyle == LookAndFeelStyle.Office2003 && style.BackColor2.IsEmpty) {
				using(Brush brush = new LinearGradientBrush(r, pressed ? style.BackColor : Color.White, style.BackColor, LinearGradientMode.Vertical)) g.FillRectangle(brush, r);
			} else style.FillRectangle(g, r);
			if(pressed) {
				using(Brush shade = new SolidBrush(Color.FromArgb(60, SystemColors.ControlDarkDark))) g.FillRectangle(shade, r);
			}
			switch(paintStyle) {
				case LookAndFeelStyle.Style3D:
					ControlPaint.DrawBorder3D(g, r, pressed ? Border3DStyle.SunkenOuter : Border3DStyle.Raised);
					break;
				case LookAndFeelStyle.UltraFlat:
					g.DrawLine(SystemPens.ControlDark, r.Right - 1, r.Top + 2, r.Right - 1, r.Bottom - 3);
					g.DrawLine(SystemPens.ControlDark, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
					break;
				case LookAndFeelStyle.Office2003:
					ControlPaint.DrawBorder(g, r, OfficeBorder, ButtonBorderStyle.Solid);
					break;
				default:
					ControlPaint.DrawBorder(g, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
					break;
			}
		}

		/// <summary>Draws a control's outer border in the paint style, BorderWidth pixels wide.</summary>
		public static void DrawBorder(Graphics g, Rectangle r, LookAndFeelStyle paintStyle) {
			switch(paintStyle) {
				case LookAndFeelStyle.Style3D:
					ControlPaint.DrawBorder3D(g, r, Border3DStyle.Sunken);
					return;
				case LookAndFeelStyle.UltraFlat:
					ControlPaint.DrawBorder(g, r, SystemColors.ControlDarkDark, ButtonBorderStyle.Solid);
					return;
				case LookAndFeelStyle.Office2003:
					ControlPaint.DrawBorder(g, r, OfficeBorder, ButtonBorderStyle.Solid);
					return;
				default:
					ControlPaint.DrawBorder(g, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
					return;
			}
		}

		public static int BorderWidth(LookAndFeelStyle paintStyle) { return paintStyle == LookAndFeelStyle.Style3D ? 2 : 1; }
	}
}

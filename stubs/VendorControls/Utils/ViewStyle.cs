// Stand-in for the vendor control library's appearance object: the font and colours an
// element is painted with, and the text drawing the custom-draw handlers call.
using System.Drawing;

namespace DevExpress.Utils {
	public class ViewStyle {
		Font font;

		public ViewStyle() : this(System.Windows.Forms.Control.DefaultFont, SystemColors.Window, SystemColors.WindowText) { }
		public ViewStyle(Font font, Color backColor, Color foreColor) {
			this.font = font;
			BackColor = backColor;
			ForeColor = foreColor;
		}

		public Font Font {
			get { return font ?? System.Windows.Forms.Control.DefaultFont; }
			set { font = value; }
		}
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }

		/// <summary>A new brush of ForeColor.</summary>
		public Brush ForeBrush { get { return new SolidBrush(ForeColor); } }

		public void DrawString(Graphics graphics, string text, Rectangle bounds, Font font, Brush brush, StringFormat format) {
			graphics.DrawString(text, font ?? Font, brush, bounds, format);
		}

		/// <summary>One line of text in the bounds, placed as the style says.</summary>
		public void DrawString(Graphics graphics, string text, Rectangle bounds) {
			using(StringFormat format = CreateStringFormat()) DrawString(graphics, text, bounds, format);
		}

		internal virtual StringFormat CreateStringFormat() { return new StringFormat(StringFormatFlags.NoWrap); }

		public void DrawString(Graphics graphics, string text, Rectangle bounds, StringFormat format) {
			using(Brush brush = new SolidBrush(ForeColor))
				DrawString(graphics, text, bounds, Font, brush, format);
		}
	}
}

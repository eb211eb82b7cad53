// Stand-in for the vendor control library's named styles: a ViewStyle with a name, the kind of
// view that uses it, text alignment and a gradient, kept by name in a control's Styles.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils {
	public enum HorzAlignment { Default, Near, Center, Far }

	public enum VertAlignment { Default, Top, Center, Bottom }

	[Flags]
	public enum StyleOptions { None = 0, StyleEnabled = 1, UseBackColor = 2, UseFont = 4, UseForeColor = 8, UseDrawFocusRect = 16, UseImage = 32 }

	public class ViewStyleEx : ViewStyle {
		const StyleOptions AllOptions = StyleOptions.StyleEnabled | StyleOptions.UseBackColor | StyleOptions.UseFont | StyleOptions.UseForeColor;

		public ViewStyleEx(string styleName, string styleCreator) {
			StyleName = styleName;
			StyleCreator = styleCreator;
			Options = AllOptions;
		}
		public ViewStyleEx(string styleName, string styleCreator, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(styleName, styleCreator, null, AllOptions, 0, 0, null, backColor, foreColor, backColor2, gradientMode) { }
		public ViewStyleEx(string styleName, string styleCreator, Font font, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(styleName, styleCreator, font, AllOptions, 0, 0, null, backColor, foreColor, backColor2, gradientMode) { }
		public ViewStyleEx(string styleName, string styleCreator, Font font, StyleOptions options, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(styleName, styleCreator, font, options, 0, 0, null, backColor, foreColor, backColor2, gradientMode) { }
		// The parent style's name and the three flags the designer writes after it are not used by the stand-in.
		public ViewStyleEx(string styleName, string styleCreator, string parentName, bool flag1, bool flag2, bool flag3, HorzAlignment hAlignment, VertAlignment vAlignment, Image image, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(styleName, styleCreator, null, AllOptions, hAlignment, vAlignment, image, backColor, foreColor, backColor2, gradientMode) { }
		public ViewStyleEx(string styleName, string styleCreator, Font font, string parentName, bool flag1, bool flag2, bool flag3, HorzAlignment hAlignment, VertAlignment vAlignment, Image image, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(styleName, styleCreator, font, AllOptions, hAlignment, vAlignment, image, backColor, foreColor, backColor2, gradientMode) { }
		public ViewStyleEx(string styleName, string styleCreator, Font font, string parentName, StyleOptions options, bool flag1, bool flag2, bool flag3, HorzAlignment hAlignment, VertAlignment vAlignment, Image image, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(styleName, styleCreator, font, options, hAlignment, vAlignment, image, backColor, foreColor, backColor2, gradientMode) { }
		ViewStyleEx(string styleName, string styleCreator, Font font, StyleOptions options, HorzAlignment hAlignment, VertAlignment vAlignment, Image image, Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode)
			: this(styleName, styleCreator) {
			Font = font;
			Options = options;
			HAlignment = hAlignment;
			VAlignment = vAlignment;
			Image = image;
			BackColor = backColor;
			ForeColor = foreColor;
			BackColor2 = backColor2;
			GradientMode = gradientMode;
		}

		public string StyleName { get; private set; }
		/// <summary>The kind of view the style is for ("Grid", "CardView"), or "".</summary>
		public string StyleCreator { get; private set; }
		public StyleOptions Options { get; set; }
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public Image Image { get; set; }
		public Color BackColor2 { get; set; }
		public LinearGradientMode GradientMode { get; set; }

		/// <summary>One line of text, cut with an ellipsis, aligned as the style says.</summary>
		public StringFormat StrFormat {
			get {
				StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter };
				format.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
				format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
				return format;
			}
		}

		/// <summary>Copies every value but the name and creator into another style.</summary>
		public void AssignTo(ViewStyleEx style) {
			style.Font = Font;
			style.BackColor = BackColor;
			style.ForeColor = ForeColor;
			style.Options = Options;
			style.HAlignment = HAlignment;
			style.VAlignment = VAlignment;
			style.Image = Image;
			style.BackColor2 = BackColor2;
			style.GradientMode = GradientMode;
		}

		public void FillRectangle(Graphics graphics, Rectangle bounds) {
			if(bounds.Width <= 0 || bounds.Height <= 0) return;
			using(Brush brush = BackColor2.IsEmpty ? (Brush)new SolidBrush(BackColor) : new LinearGradientBrush(bounds, BackColor, BackColor2, GradientMode))
				graphics.FillRectangle(brush, bounds);
		}

		public void DrawString(Graphics graphics, string text, Rectangle bounds) {
			using(StringFormat format = StrFormat) DrawString(graphics, text, bounds, format);
		}

		public override string ToString() { return StyleName; }
	}

	/// <summary>A control's styles by name; enumerating gives DictionaryEntry(name, style).</summary>
	public class ViewStyleCollection : DictionaryBase {
		public ViewStyleEx this[string name] { get { return (ViewStyleEx)Dictionary[name]; } }

		public event EventHandler Changed;

		public void AddReplace(string name, ViewStyleEx style) {
			Dictionary[name] = style;
			if(Changed != null) Changed(this, EventArgs.Empty);
		}
	}
}

// Stand-in for the vendor control library's Windows XP theme painter: tells whether visual
// themes are in use (never under Mono's own drawing).
using System.Windows.Forms;

namespace DevExpress.Utils.WXPaint {
	public class WXPPainter {
		static readonly WXPPainter defaultPainter = new WXPPainter();

		public static WXPPainter Default { get { return defaultPainter; } }

		public bool ThemesEnabled { get { return Application.RenderWithVisualStyles; } }
	}
}

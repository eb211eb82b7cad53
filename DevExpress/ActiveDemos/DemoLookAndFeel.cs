using System;
using DevExpress.LookAndFeel;

namespace DevExpress.ActiveDemos {
	/// <summary>
	/// The demo's look-and-feel: Style applies to the shared look-and-feel of the controls, and
	/// Demo.StyleChanged tells the demo's forms of every change, whoever makes it.
	/// </summary>
	public class DemoLookAndFeel {
		static readonly DemoLookAndFeel demo = new DemoLookAndFeel();
		static bool applying;

		static DemoLookAndFeel() {
			UserLookAndFeel.Default.StyleChanged += delegate { if(!applying) demo.OnStyleChanged(); };
		}

		public static DemoLookAndFeel Demo { get { return demo; } }

		public event EventHandler StyleChanged;

		/// <summary>XP is the Windows XP theme over flat controls; Mixed XP the theme over Office 2003 ones.</summary>
		public static DemoLookAndFeelStyle Style {
			get {
				UserLookAndFeel lookAndFeel = UserLookAndFeel.Default;
				if(lookAndFeel.UseWindowsXPTheme) return lookAndFeel.Style == LookAndFeelStyle.Office2003 ? DemoLookAndFeelStyle.MixedXP : DemoLookAndFeelStyle.XP;
				return (DemoLookAndFeelStyle)Enum.Parse(typeof(DemoLookAndFeelStyle), lookAndFeel.Style.ToString());
			}
			set {
				if(Style == value) return;
				applying = true;
				try {
					UserLookAndFeel.Default.UseWindowsXPTheme = value == DemoLookAndFeelStyle.XP || value == DemoLookAndFeelStyle.MixedXP;
					if(value == DemoLookAndFeelStyle.XP) UserLookAndFeel.Default.Style = LookAndFeelStyle.Flat;
					else if(value == DemoLookAndFeelStyle.MixedXP) UserLookAndFeel.Default.Style = LookAndFeelStyle.Office2003;
					else UserLookAndFeel.Default.Style = (LookAndFeelStyle)Enum.Parse(typeof(LookAndFeelStyle), value.ToString());
				} finally {
					applying = false;
				}
				demo.OnStyleChanged();
			}
		}

		void OnStyleChanged() {
			if(StyleChanged != null) StyleChanged(this, EventArgs.Empty);
		}
	}
}

// Stand-in for the vendor control library's look-and-feel: one shared style that the
// stand-in controls follow by changing their border.
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel {
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003 }

	public class UserLookAndFeel {
		static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();
		LookAndFeelStyle style = LookAndFeelStyle.Flat;
		bool useWindowsXPTheme;

		public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }

		public event EventHandler StyleChanged;

		public LookAndFeelStyle Style {
			get { return style; }
			set {
				if(style == value) return;
				style = value;
				OnStyleChanged();
			}
		}

		public bool UseWindowsXPTheme {
			get { return useWindowsXPTheme; }
			set {
				if(useWindowsXPTheme == value) return;
				useWindowsXPTheme = value;
				OnStyleChanged();
			}
		}

		protected virtual void OnStyleChanged() {
			if(StyleChanged != null) StyleChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>Holds the application-wide look-and-feel settings.</summary>
	public class DefaultLookAndFeel : Component {
		public DefaultLookAndFeel() { }
		public DefaultLookAndFeel(IContainer container) : this() {
			if(container != null) container.Add(this);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
	}
}

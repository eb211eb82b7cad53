// Stand-in for the vendor control library's style controller: a component holding one style
// (font, colours, border) that every editor whose StyleController it is takes; a change to the
// style, from the code or a property grid, reaches those editors at once. The style's class
// lives in the ViewInfo namespace, which part 004 imports.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors {
	public class StyleController : Component {
		readonly EditorStyle style = new EditorStyle();

		public StyleController() {
			style.Changed += delegate { if(StyleChanged != null) StyleChanged(this, EventArgs.Empty); };
		}
		public StyleController(IContainer container) : this() {
			if(container != null) container.Add(this);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorStyle Style { get { return style; } }

		/// <summary>Raised when a value of the style changes.</summary>
		public event EventHandler StyleChanged;
	}
}

namespace DevExpress.XtraEditors.ViewInfo {
	/// <summary>The font, colours and border editors are shown with; an empty colour or the
	/// Default border leaves the editor's own.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EditorStyle {
		Font font;
		Color backColor = Color.Empty, foreColor = Color.Empty;
		BorderStyles borderStyle = BorderStyles.Default;

		public event EventHandler Changed;

		public Font Font {
			get { return font ?? System.Windows.Forms.Control.DefaultFont; }
			set { font = value; OnChanged(); }
		}

		public Color BackColor {
			get { return backColor; }
			set { backColor = value; OnChanged(); }
		}

		public Color ForeColor {
			get { return foreColor; }
			set { foreColor = value; OnChanged(); }
		}

		[DefaultValue(BorderStyles.Default)]
		public BorderStyles BorderStyle {
			get { return borderStyle; }
			set { borderStyle = value; OnChanged(); }
		}

		void OnChanged() {
			if(Changed != null) Changed(this, EventArgs.Empty);
		}

		public override string ToString() { return Font.Name + ", " + borderStyle; }
	}
}

// Stand-in for the vendor control library's pop-up container: a panel that stays hidden on its
// form and shows in the pop-up of the editor whose Properties.PopupControl names it.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors {
	public class PopupContainerControl : Panel {
		public PopupContainerControl() { Visible = false; }

		/// <summary>The editor whose pop-up shows this control now, or null.</summary>
		[Browsable(false)]
		public PopupContainerEdit OwnerEdit { get; internal set; }
	}
}

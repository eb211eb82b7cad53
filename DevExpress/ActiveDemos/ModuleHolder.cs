/*
 * Declares a callback that receives only its sender, and the reasons an active action can be
 * cancelled.
 */
#region delegates
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DevExpress.ActiveDemos {
	public delegate void CurrentModuleChangedHandler(object sender);
	#region ActiveActionsCancelMode
	public enum ActiveActionsCancelMode {
		None,
		ApplicationDeactivated,
		UserCancel,
		UnknownTopWindow
	}
	#endregion
}
#endregion

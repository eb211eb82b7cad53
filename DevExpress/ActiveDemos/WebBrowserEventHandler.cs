/*
 * Declares a callback that passes an MSHTML event object for web browser element events.
 */
using System.Windows.Forms;
using SHDocVw;
using mshtml;

namespace DevExpress.ActiveDemos {
	#region delegates
	public delegate void WebBrowserElementEventHandler(object sender, IHTMLEventObj e);
	#endregion delegates
}

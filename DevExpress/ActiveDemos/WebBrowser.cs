/*
 * Adds access to the page's text and HTML, and a click event, on top of the embedded browser
 * control. Navigation that waits for the page also registers this object as the document's onclick
 * handler. When the document calls that handler, its default dispatch member raises
 * WebBrowserElementEvent with the window's current event object.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using mshtml;

namespace DevExpress.ActiveDemos {
	/// <summary>
	/// Summary description for WebBrowser.
	/// </summary>
	public class WebBrowser : WebBrowserCore {
		public event WebBrowserElementEventHandler WebBrowserElementEvent;
		public WebBrowser() {
			// The base constructor has already called Navigate and set Text through these
			// overrides, so a body exists here and setting HTML clears it.
			HTML = "";
		}
		[Browsable(false)]
		public HTMLDocument document { get { return webMain.Document as HTMLDocument; } }
		[Browsable(false)]
		public HTMLBody body { get { return document.body as HTMLBody; } }
		[Browsable(true)]
		[DefaultValue("")]
		public override string Text {
			get { return body.innerText; }
			set { body.innerText = value; }
		}
		[DefaultValue("")]
		public string HTML {
			get { return body.innerHTML; }
			set { body.innerHTML = value; }
		}
		/// <summary>
		/// DispId 0 is the default member COM calls when this object is assigned as a document
		/// event handler, so it runs for every click in the page.
		/// </summary>
		[DispId(0)]
		public void DefaultMethod () {
			if(WebBrowserElementEvent != null) WebBrowserElementEvent(this, document.parentWindow.@event); 
		}
		/// <summary>
		/// With wait set, this first navigates to null and pumps messages until the document is
		/// gone. It then navigates to the URL and pumps until a body exists, so body-based
		/// properties work right after it returns. With wait false it still hooks onclick, on
		/// whatever document is current.
		/// </summary>
		public override void Navigate(string url, bool wait) {
			object missing = Missing.Value;
			if(wait) webMain.Navigate(null, ref missing, ref missing, ref missing, ref missing);
			if(wait) while(document != null) Application.DoEvents();
			webMain.Navigate(url, ref missing, ref missing, ref missing, ref missing);
			if(wait) while(document.body == null) Application.DoEvents();
			(document as IHTMLDocument2).onclick = this; 
		}
	}
}

/*
 * Shows an HTML about page for the demo inside a browser control and turns clicks on page links
 * into switching to another demo module. The constructor picks the browser type, and
 * OnCreateControl loads the page from the Docs folder under the startup path and subscribes to
 * element events. Element ids carry a prefix and a module key, which the click handlers strip and
 * pass to ModulesInfo.ShowModule.
 */
using System;
using System.Windows.Forms;
using mshtml;
using System.Reflection;
using DevExpress.ActiveDemos;
using WebBrowser = DevExpress.ActiveDemos.WebBrowser;

namespace XtraGrid2WebDemo {
	public class AboutThisDemo : ModuleBase{
		private WebBrowserCore browser = null;
		private System.ComponentModel.IContainer components = null;

		public AboutThisDemo() {			
			InitializeComponent();

			// The event-raising WebBrowser is used only when the mshtml interop assembly loads;
			// otherwise a WebBrowserCore shows the page with no click handling.
			if (Assembly.LoadWithPartialName("Microsoft.mshtml") != null) {
				browser = new WebBrowser();
			}
			else {
				browser = new WebBrowserCore();
			}

			browser.Parent = panelClient;
			browser.Dock = DockStyle.Fill;
		}

		protected override void OnCreateControl() {
			base.OnCreateControl ();
			if (browser == null) return;

			string path = FindingFileName(Application.StartupPath, "Docs\\AboutThisDemo.htm");
			// An empty path means the page was not found, so a blank page is shown instead.
			if (path == String.Empty) path = "about:blank";
			browser.Navigate(path);
			// Only WebBrowser raises element events, so clicks on a WebBrowserCore are never
			// handled.
			if(browser is WebBrowser) ((WebBrowser)browser).WebBrowserElementEvent += new WebBrowserElementEventHandler(OnWebBrowserElementEvent);
		}

		private bool OnHrefClick(IHTMLEventObj obj) {
			if(obj.srcElement != null && obj.srcElement.id != null) {
				string ID = obj.srcElement.id;
				if(ID.IndexOf("MODULEHREF") > -1) {
					// The prefix is cut from the start, so the id must begin with it:
					// "MODULEHREF3" gives "3", then index 3; int.Parse throws on a non-numeric
					// rest.
					ID = ID.Remove(0, "MODULEHREF".Length);
					int i = int.Parse(ID);
					ModulesInfo.ShowModule(ModulesInfo.GetItem(i), Parent);
				}
			}
			return true;
		}

		private void OnWebBrowserElementEvent(object sender, IHTMLEventObj e) {
			if(e.type == "click" && e.srcElement != null && e.srcElement.id != null) {
				string ID = e.srcElement.id;
				if(ID.IndexOf("MODULEHREF_") > -1) {
					ID = ID.Remove(0, "MODULEHREF_".Length);
					// The rest is looked up by module name, e.g. "Grid&Layout" becomes
					// "Grid\r\nLayout".
					ID = NewStringAdd(ID);
					ModulesInfo.ShowModule(ModulesInfo.GetItem(ID), Parent);
				}
			}
		}

		private string NewStringAdd(string s) {
			return s.Replace("&", "\r\n");
		}

		private string GetModuleId(int i) {
			return "MODULEHREF_" + i.ToString();
		}

		private string GetModulesHTML() {
			string html = 
				"<Style>" +
				".ModulesStyle" + 
				"{" +
				"color:blue;" +
				"text-decoration:underline;" +
				"cursor:hand" + 
				"} " +
				"</Style>\n";
			for(int i = 0; i < ModulesInfo.Count; i++) {
				// The current module is left out of the generated list.
				if(ModulesInfo.CurrentModuleInfo != ModulesInfo.GetItem(i))
					html +=
						"<p> <a id='" + GetModuleId(i) + "' class=ModulesStyle" +
						" onclick=''" + 
						" onselectstart='return false;'" +
						" alt='test'" +
						">" + 
						ModulesInfo.GetItem(i).Name +
						"</a></p>\n";
			}
			return "<p> Here is the list modules available in this demo:</p>" + html;
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// AboutThisDemo
			// 
			this.Name = "AboutThisDemo";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Hosts the ActiveX web browser filled across a user control and opens it on a blank page at
 * construction, so derived classes have a document to work with.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace DevExpress.ActiveDemos {
	/// <summary>
	/// A browser control that webMain fills; WebBrowser adds the page's text, HTML and clicks.
	/// </summary>
	public class WebBrowserCore : System.Windows.Forms.UserControl {
		/// <summary>
		/// The ActiveX browser control, created in InitializeComponent and docked to fill this
		/// control.
		/// </summary>
		protected AxSHDocVw.AxWebBrowser webMain;
		private System.ComponentModel.Container components = null;
		public WebBrowserCore() {
			InitializeComponent();
			// Opening about:blank with waiting gives a document at once. The call is virtual, so a
			// derived override already runs here, before the derived constructor's body.
			Navigate("about:blank");
			this.Text = "";
		}
		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebBrowser));
			this.webMain = new AxSHDocVw.AxWebBrowser();
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.webMain});
			this.webMain.ContainingControl = this;
			this.webMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webMain.Enabled = true;
			this.webMain.Size = new System.Drawing.Size(146, 146);
			this.webMain.TabIndex = 0;
			this.Name = "WebBrowser";
			((System.ComponentModel.ISupportInitialize)(this.webMain)).EndInit();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Navigation with waiting is the default.
		/// </summary>
		public void Navigate(string url) {
			Navigate(url, true);
		}
		/// <summary>
		/// Here wait only adds a navigation to null before the real one; this version does not pump
		/// messages or wait for the page to load.
		/// </summary>
		public virtual void Navigate(string url, bool wait) {
			object missing = Missing.Value;
			if(wait) webMain.Navigate(null, ref missing, ref missing, ref missing, ref missing);
			webMain.Navigate(url, ref missing, ref missing, ref missing, ref missing);
		}
	}
}

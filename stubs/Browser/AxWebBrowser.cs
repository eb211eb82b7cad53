// Stand-in for the web browser control: navigates to a local HTML file (or about:blank), shows
// the page's paragraphs as text wrapped at its width, with its links, and raises the document's
// click for a link.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using mshtml;

namespace SHDocVw {
	public interface IWebBrowser2 {
		object Document { get; }
		void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);
	}
}

namespace AxSHDocVw {
	public class AxWebBrowser : Panel, ISupportInitialize, SHDocVw.IWebBrowser2 {
		const int PageMargin = 8;
		HTMLDocument document;

		public AxWebBrowser() {
			AutoScroll = true;
			BackColor = SystemColors.Window;
		}

		[Browsable(false)]
		public ContainerControl ContainingControl { get; set; }

		[Browsable(false)]
		public object Document { get { return document; } }

		/// <summary>Loads the page at once: a null address drops the document.</summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers) {
			document = null;
			if(URL != null) {
				string path = URL.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(URL).LocalPath : URL;
				document = new HTMLDocument(URL == "about:blank" ? "" : File.ReadAllText(path));
				((HTMLBody)document.body).Changed += delegate { ShowPage(); };
			}
			ShowPage();
		}

		void ShowPage() {
			SuspendLayout();
			while(Controls.Count > 0) Controls[0].Dispose();
			if(document != null) {
				foreach(HTMLParagraph paragraph in ((HTMLBody)document.body).Paragraphs) {
					LinkLabel label = new LinkLabel();
					label.Padding = new Padding(0, 0, 4, 0);
					label.Text = paragraph.Text;
					if(paragraph.Heading) label.Font = new Font(Font.FontFamily, Font.Size * 1.5f, FontStyle.Bold);
					label.Links.Clear();
					foreach(HTMLLinkSpan span in paragraph.Links)
						label.Links.Add(span.Start, span.Length, span.Element);
					label.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
					Controls.Add(label);
				}
			}
			ResumeLayout(false);
			ArrangePage();
		}

		void ArrangePage() {
			int y = PageMargin + AutoScrollPosition.Y;
			// Room is kept for the vertical scroll bar: under Mono it lies inside the client area.
			int width = Math.Max(40, ClientSize.Width - 2 * PageMargin - SystemInformation.VerticalScrollBarWidth);
			foreach(Control label in Controls) {
				label.Size = TextRenderer.MeasureText(label.Text, label.Font, new Size(width - label.Padding.Horizontal, 0), TextFormatFlags.WordBreak) + label.Padding.Size;
				label.Location = new Point(PageMargin + AutoScrollPosition.X, y);
				y += label.Height + PageMargin;
			}
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			ArrangePage();
		}

		void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			if(document != null) document.FireClick((IHTMLElement)e.Link.LinkData);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}

// Stand-in for the vendor control library's printing system: holds the pages that reports
// create in it and the one preview window that shows them.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting {
	public class PrintingSystem : Component {
		internal const int PageWidth = 520;
		readonly List<string[]> pages = new List<string[]>();
		Form previewForm;

		public void ClearContent() {
			pages.Clear();
			if(previewForm != null) previewForm.Invalidate();
		}

		internal void AddPage(string[] rows) {
			pages.Add(rows);
		}

		/// <summary>Shows the pages in this printing system's preview window, made once and reused while it is open.</summary>
		internal void ShowPreview(string caption) {
			if(previewForm == null || previewForm.IsDisposed) {
				previewForm = new Form();
				previewForm.Size = new Size(PageWidth + 80, 480);
				previewForm.BackColor = Color.DarkGray;
				previewForm.AutoScroll = true;
				previewForm.Paint += new PaintEventHandler(OnPreviewPaint);
			}
			int height = 20;
			foreach(string[] rows in pages) height += PageHeight(rows) + 20;
			previewForm.AutoScrollMinSize = new Size(PageWidth + 40, height);
			previewForm.Text = "Preview - " + caption;
			previewForm.Show();
			previewForm.Activate();
			previewForm.Invalidate();
		}

		void OnPreviewPaint(object sender, PaintEventArgs e) {
			Point origin = previewForm.AutoScrollPosition;
			int top = 20 + origin.Y;
			foreach(string[] rows in pages) {
				DrawPage(e.Graphics, new Rectangle(20 + origin.X, top, PageWidth, PageHeight(rows)), rows);
				top += PageHeight(rows) + 20;
			}
		}

		internal static int PageHeight(string[] rows) {
			return 72 + 20 * rows.Length;
		}

		/// <summary>Draws a page: the first row is the title, the others lines of text under it.</summary>
		internal static void DrawPage(Graphics graphics, Rectangle page, string[] rows) {
			graphics.FillRectangle(Brushes.White, page);
			graphics.DrawRectangle(Pens.Gray, page);
			using(Font titleFont = new Font("Verdana", 14F, FontStyle.Bold))
			using(Font textFont = new Font("Verdana", 9F)) {
				int top = page.Top + 20;
				for(int i = 0; i < rows.Length; i++) {
					graphics.DrawString(rows[i], i == 0 ? titleFont : textFont, Brushes.Black, page.Left + 20, top);
					top += i == 0 ? 32 : 20;
				}
			}
		}
	}
}

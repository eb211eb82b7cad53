// Part of the grid stand-in, for the demo shell of part 016: the grid's About box, the menu
// manager it is given, a notice when its main view changes, its print preview and printing, and
// the views' export to HTML, XML, XLS (spreadsheet XML) and text files. Printing and exporting take the
// main view's visible columns and its rows in display order, as the grid shows their text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid {
	public partial class GridControl {
		/// <summary>The bar manager whose menus the grid would use; kept for the code that sets it.</summary>
		public object MenuManager { get; set; }

		public event EventHandler MainViewChanged;

		public static void About() {
			DevExpress.Utils.AboutBox.Show(Form.ActiveForm, "About", "Grid: the stand-in for the vendor control library's grid.");
		}

		/// <summary>Shows the main view as printed pages in a preview window.</summary>
		public void ShowPrintPreview() {
			List<Bitmap> pages = DrawPages(ViewExport.GetTable(MainView));
			using(Form preview = new Form()) {
				preview.Name = "printPreview";
				preview.Text = "Print Preview";
				preview.ClientSize = new Size(620, 820);
				preview.StartPosition = FormStartPosition.CenterParent;
				preview.ShowInTaskbar = false;
				PictureBox page = new PictureBox();
				page.Dock = DockStyle.Fill;
				page.BackColor = SystemColors.AppWorkspace;
				page.SizeMode = PictureBoxSizeMode.Zoom;
				ToolStrip bar = new ToolStrip();
				ToolStripLabel label = new ToolStripLabel();
				int index = 0;
				Action show = delegate {
					page.Image = pages[index];
					label.Text = "Page " + (index + 1) + " of " + pages.Count;
				};
				bar.Items.Add("<", null, delegate { index = Math.Max(0, index - 1); show(); });
				bar.Items.Add(">", null, delegate { index = Math.Min(pages.Count - 1, index + 1); show(); });
				bar.Items.Add(label);
				preview.Controls.AddRange(new Control[] { page, bar });
				show();
				preview.ShowDialog(FindForm());
			}
			foreach(Bitmap bitmap in pages) bitmap.Dispose();
		}

		/// <summary>Prints the pages that the preview shows on the default printer; without one, says so.</summary>
		public void Print() {
			List<Bitmap> pages = DrawPages(ViewExport.GetTable(MainView));
			int index = 0;
			using(PrintDocument document = new PrintDocument()) {
				document.PrintPage += delegate(object sender, PrintPageEventArgs e) {
					e.Graphics.DrawImage(pages[index], e.PageBounds);
					e.HasMorePages = ++index < pages.Count;
				};
				try { document.Print(); }
				catch(InvalidPrinterException error) { MessageBox.Show(FindForm(), error.Message, "Print", MessageBoxButtons.OK, MessageBoxIcon.Error); }
				finally { foreach(Bitmap bitmap in pages) bitmap.Dispose(); }
			}
		}

		const int PageMargin = 60;

		/// <summary>A4 pages at 100 dots per inch: the captions, a line, then as many rows as fit.</summary>
		List<Bitmap> DrawPages(List<string[]> table) {
			const int width = 827, height = 1169, margin = PageMargin;
			int rowHeight = Font.Height + 6, cellWidth = (width - 2 * margin) / Math.Max(1, table[0].Length);
			int rowsPerPage = (height - 2 * margin) / rowHeight - 1;
			List<Bitmap> pages = new List<Bitmap>();
			int row = 1;
			using(Font bold = new Font(Font, FontStyle.Bold))
				do {
					Bitmap bitmap = new Bitmap(width, height);
					using(Graphics g = Graphics.FromImage(bitmap)) {
						g.Clear(Color.White);
						DrawRow(g, table[0], margin, rowHeight, cellWidth, bold);
						g.DrawLine(Pens.Black, margin, margin + rowHeight, width - margin, margin + rowHeight);
						for(int i = 1; i <= rowsPerPage && row < table.Count; i++, row++)
							DrawRow(g, table[row], margin + i * rowHeight, rowHeight, cellWidth, Font);
					}
					pages.Add(bitmap);
				} while(row < table.Count);
			return pages;
		}

		static void DrawRow(Graphics g, string[] cells, int y, int rowHeight, int cellWidth, Font font) {
			for(int c = 0; c < cells.Length; c++)
				TextRenderer.DrawText(g, cells[c], font, new Rectangle(PageMargin + c * cellWidth, y, cellWidth - 4, rowHeight), Color.Black, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base {
	public static class ViewExport {
		/// <summary>The captions of the view's visible columns, then each row's texts, in display order.</summary>
		internal static List<string[]> GetTable(BaseView view) {
			List<string[]> table = new List<string[]>();
			ColumnView columnView = (ColumnView)view;
			List<GridColumn> columns = columnView.VisibleColumns.ToList();
			table.Add(columns.Select(c => c.Caption).ToArray());
			for(int row = 0; row < columnView.DataRowCount; row++)
				table.Add(columns.Select(c => columnView.GetRowCellDisplayText(row, c)).ToArray());
			return table;
		}

		public static void ExportToHtml(this BaseView view, string fileName) {
			StringBuilder html = new StringBuilder("<html><body><table border=\"1\">\r\n");
			List<string[]> table = GetTable(view);
			for(int i = 0; i < table.Count; i++) {
				string tag = i == 0 ? "th" : "td";
				html.Append("<tr>");
				foreach(string text in table[i]) html.Append("<" + tag + ">" + WebUtility.HtmlEncode(text) + "</" + tag + ">");
				html.Append("</tr>\r\n");
			}
			File.WriteAllText(fileName, html.Append("</table></body></html>\r\n").ToString());
		}

		/// <summary>A Row element per row, holding an element per column named after its caption.</summary>
		public static void ExportToXml(this BaseView view, string fileName) {
			List<string[]> table = GetTable(view);
			using(XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true })) {
				writer.WriteStartElement("Rows");
				for(int i = 1; i < table.Count; i++) {
					writer.WriteStartElement("Row");
					for(int c = 0; c < table[0].Length; c++) writer.WriteElementString(XmlConvert.EncodeLocalName(table[0][c]), table[i][c]);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>A workbook in spreadsheet XML, which spreadsheet programs open as an .xls file.</summary>
		public static void ExportToXls(this BaseView view, string fileName) {
			const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
			using(XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true })) {
				writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
				writer.WriteStartElement("Workbook", ss);
				writer.WriteAttributeString("xmlns", "ss", null, ss);
				writer.WriteStartElement("Worksheet", ss);
				writer.WriteAttributeString("Name", ss, "Sheet1");
				writer.WriteStartElement("Table", ss);
				foreach(string[] row in GetTable(view)) {
					writer.WriteStartElement("Row", ss);
					foreach(string text in row) {
						writer.WriteStartElement("Cell", ss);
						writer.WriteStartElement("Data", ss);
						writer.WriteAttributeString("Type", ss, "String");
						writer.WriteString(text);
						writer.WriteEndElement();
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndDocument();
			}
		}

		/// <summary>One line per row, the texts separated by tabs.</summary>
		public static void ExportToText(this BaseView view, string fileName) {
			File.WriteAllLines(fileName, GetTable(view).Select(row => string.Join("\t", row)).ToArray());
		}
	}
}

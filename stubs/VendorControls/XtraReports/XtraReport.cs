// Stand-in for the vendor control library's report: a component with a title and lines of
// text that it shows in a preview and a designer window and exports to files.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI {
	public class XtraReport : Component {
		PrintingSystem printingSystem;

		public XtraReport() {
			Name = GetType().Name;
			Title = "";
			Lines = new string[0];
		}

		public string Name { get; set; }
		public string Title { get; set; }
		public string[] Lines { get; set; }

		[Browsable(false)]
		public PrintingSystem PrintingSystem {
			get {
				if(printingSystem == null) printingSystem = CreatePrintingSystem();
				return printingSystem;
			}
			set { printingSystem = value; }
		}

		public static PrintingSystem CreatePrintingSystem() {
			return new PrintingSystem();
		}

		internal string[] Rows {
			get {
				List<string> rows = new List<string>();
				rows.Add(Title);
				rows.AddRange(Lines);
				return rows.ToArray();
			}
		}

		/// <summary>Lays out the report's rows, moving the registered progress bars a step per row.</summary>
		string[] CreateDocument() {
			string[] rows = Rows;
			ProgressReflector.SetRange(rows.Length);
			foreach(string row in rows) ProgressReflector.Step();
			return rows;
		}

		/// <summary>Adds the report's page to its printing system and shows that system's preview.</summary>
		public void ShowPreview() {
			PrintingSystem.AddPage(CreateDocument());
			PrintingSystem.ShowPreview(Name);
		}

		/// <summary>Shows the report in a designer window: its page beside a property grid that edits it.</summary>
		public void RunDesigner() {
			using(Form designer = new Form()) {
				designer.Text = "Report Designer - " + Name;
				designer.Size = new Size(PrintingSystem.PageWidth + 320, 460);
				Panel surface = new Panel();
				surface.Dock = DockStyle.Fill;
				surface.BackColor = Color.DarkGray;
				surface.Paint += delegate(object sender, PaintEventArgs e) {
					PrintingSystem.DrawPage(e.Graphics, new Rectangle(20, 20, PrintingSystem.PageWidth, PrintingSystem.PageHeight(Rows)), Rows);
				};
				PropertyGrid grid = new PropertyGrid();
				grid.Dock = DockStyle.Right;
				grid.Width = 260;
				grid.SelectedObject = this;
				grid.PropertyValueChanged += delegate { surface.Invalidate(); };
				designer.Controls.AddRange(new Control[] { surface, grid });
				designer.ShowDialog();
			}
		}

		public void CreateHtmlDocument(string path) {
			Export.WriteHtml(path, Name, CreateDocument());
		}
		public void CreateMhtDocument(string path) {
			Export.WriteMht(path, Name, CreateDocument());
		}
		public void CreatePdfDocument(string path) {
			Export.WritePdf(path, Name, CreateDocument());
		}
		public void CreateRtfDocument(string path) {
			Export.WriteRtf(path, Name, CreateDocument());
		}
		public void CreateXlsDocument(string path, bool showGridLines) {
			Export.WriteXls(path, Name, CreateDocument(), showGridLines);
		}
		public void CreateTextDocument(string path) {
			CreateTextDocument(path, "\t", false);
		}
		public void CreateTextDocument(string path, string separator, bool quoteStringsWithSeparators) {
			Export.WriteText(path, CreateDocument(), separator, quoteStringsWithSeparators);
		}
		public void CreateImage(string path, ImageFormat format) {
			Export.WriteImage(path, CreateDocument(), format);
		}
	}
}

/*
 * Drives a report demo's main window through its toolbar, menus and dialogs and checks previews,
 * the designer, each export format, the rating mail, the help items and the status-bar hints. The
 * nested ProductsReport has a fixed title and two lines, so every test knows its output, and
 * ReportForm makes the window build that report. The static constructor prepares the process once,
 * before any test. Tests then call Opened() to learn what the window handed to the desktop opener,
 * and reach controls and handlers through the Ui reflection helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using XtraReportDemos;
using Xunit;

public class Part011Tests {
	class ProductsReport : XtraReport {
		public ProductsReport() {
			Title = "Products";
			Lines = new string[] { "Chai, 18.00", "Tofu & \"firm\"" };
		}
	}
	class ReportForm : MainForm {
		protected override XtraReport CreateReport() { return new ProductsReport(); }
	}

	/// <summary>
	/// The program's setting, made in a scratch folder: a desktop opener first in PATH that logs what
	/// it opens and stays up like a viewer, and an entry assembly (the tests have none) beside which
	/// the exports are written.
	/// </summary>
	static readonly string dir = Path.Combine(Path.GetTempPath(), "part011-" + Process.GetCurrentProcess().Id);
	static readonly string openedLog = Path.Combine(dir, "xdg-open.log");
	static Part011Tests() {
		Directory.CreateDirectory(dir);
		// $0.log expands to xdg-open.log beside the script, the same path as openedLog. The
		// 30-second sleep means the script cannot end by itself during a test, so an exited viewer
		// process was closed by the window.
		File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" >> \"$0.log\"\nexec sleep 30\n");
		// The script is written without execute permission, so chmod must run and finish before
		// anything launches it.
		Process.Start("chmod", "+x " + dir + "/xdg-open").WaitForExit();
		// Prepending the folder lets this script win the PATH lookup over any real opener.
		Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
		// Removes the script, its log and any exports' folder contents when the test domain
		// unloads.
		AppDomain.CurrentDomain.DomainUnload += delegate { Directory.Delete(dir, true); };
		// When a runner already supplies an entry assembly, exports go beside it and no host is
		// built.
		if(Assembly.GetEntryAssembly() != null) return;
		string host = Path.Combine(dir, "ReportHost.exe");
		new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters { GenerateExecutable = true, OutputAssembly = host }, "class Host { static void Main() {} }");
		// Executing the compiled empty host in this domain is what later makes
		// Assembly.GetEntryAssembly return it, which the export test needs for its file names.
		AppDomain.CurrentDomain.ExecuteAssembly(host);
	}
	static string[] Opened() {
		// The condition never holds, so this always pumps for the full 300 limit, giving the
		// launched script time to append to its log before it is read.
		Ui.PumpUntil(() => false, 300);
		// Returns an empty array before anything has been opened, so callers can take Length or
		// compare counts without the file existing.
		return File.Exists(openedLog) ? File.ReadAllLines(openedLog) : new string[0];
	}

	static T F<T>(object form, string name) { return Ui.Field<T>(form, name); }
	/// <summary>
	/// Calls the form's HandleButtonClick handler with the button held in the named field, without
	/// a real mouse click.
	/// </summary>
	static void Click(MainForm form, string button) { Ui.Call(form, "HandleButtonClick", F<ToolBarButton>(form, button)); }
	static string Status(MainForm form) { return F<StatusBar>(form, "sbMain").Panels[0].Text; }
	/// <summary>
	/// Preview windows are told apart from other open forms only by their "Preview - " title
	/// prefix.
	/// </summary>
	static Form[] Previews() { return Application.OpenForms.Cast<Form>().Where(f => f.Text.StartsWith("Preview - ")).ToArray(); }

	[Fact]
	public void PreviewReusesItsWindowOnlyWhileShowPreviewsInOneWindowIsChecked() {
		using(ReportForm form = new ReportForm()) {
			Ui.ShowActive(form);
			Click(form, "tbBtnPreview");
			Click(form, "tbBtnPreview");
			// Two clicks leave a single preview, because the window is reused while the one-window
			// option is on.
			Assert.Equal(new[] { "Preview - ProductsReport" }, Previews().Select(f => f.Text));
			List<string[]> pages = F<List<string[]>>(F<PrintingSystem>(form, "printingSystem"), "pages");
			// Single() fails unless exactly one page was produced: the title followed by both
			// lines.
			Assert.Equal(new[] { "Products", "Chai, 18.00", "Tofu & \"firm\"" }, pages.Single());
			// Clicking the menu item toggles the option off, so the next preview opens a second
			// window.
			F<MenuItem>(form, "miShowOnePreviewWindow").PerformClick();
			Click(form, "tbBtnPreview");
			Assert.Equal(2, Previews().Length);
			// Closing both previews keeps them out of later tests' Previews() results.
			foreach(Form preview in Previews()) preview.Close();
		}
	}

	[Fact]
	public void EditShowsTheReportInTheDesignersPropertyGrid() {
		using(ReportForm form = new ReportForm()) {
			Ui.ShowActive(form);
			// The click opens the designer modally, so its checks run in WithModal's callback
			// while it is still open.
			Ui.WithModal(() => Click(form, "tbBtnEdit"), designer => {
				Assert.Equal("Report Designer - ProductsReport", designer.Text);
				Assert.IsType<ProductsReport>(designer.Controls.OfType<PropertyGrid>().Single().SelectedObject);
			}, form);
			Assert.Equal("", Status(form));
		}
	}

	[Fact]
	public void EachExportFormatIsCheckedAloneGivesItsIconAndWritesAndOpensItsFile() {
		using(ReportForm form = new ReportForm()) {
			Ui.ShowActive(form);
			Assembly entry = Assembly.GetEntryAssembly();
			// Exports land beside the entry assembly as <assembly
			// name>.ProductsReport.<extension>; with the compiled host as entry, PDF goes to
			// ReportHost.ProductsReport.pdf.
			string basePath = Path.Combine(Path.GetDirectoryName(entry.Location), entry.GetName().Name + ".ProductsReport.");
			// Each entry is menu item|extension|toolbar image index|text the file must contain;
			// HTML, CSV and TXT show how each format treats the ampersand and quotes in "Tofu &
			// \"firm\"".
			string[] formats = {
				"miExportPDF|pdf|2|(Chai, 18.00) Tj", "miExportHTML|html|4|<h1>Products</h1>\r\n<p>Chai, 18.00</p>\r\n<p>Tofu &amp; &quot;firm&quot;</p>",
				"miExportTXT|txt|3|Products\r\nChai, 18.00\r\nTofu & \"firm\"\r\n", "miExportCSV|csv|5|\r\n\"Chai, 18.00\"\r\n\"Tofu & \"\"firm\"\"\"\r\n",
				"miExportMHT|mht|6|Content-Type: text/html", "miExportXLS|xls|7|<Data ss:Type=\"String\">Chai, 18.00</Data>",
				"miExportRTF|rtf|8|{\\rtf1", "miExportImage|bmp|9|BM" };
			foreach(string[] format in formats.Select(f => f.Split('|'))) {
				string path = basePath + format[1];
				// Deleting first means the read below sees only this click's output.
				File.Delete(path);
				F<MenuItem>(form, format[0]).PerformClick();
				// Checking one format must uncheck every other, leaving exactly that item checked.
				Assert.Equal(new[] { format[0] }, formats.Select(f => f.Split('|')[0]).Where(item => F<MenuItem>(form, item).Checked));
				Assert.Equal(int.Parse(format[2]), F<ToolBarButton>(form, "tbBtnExport").ImageIndex);
				Assert.Contains(format[3], File.ReadAllText(path));
				// The opener's last logged line must be this file, so each export is opened right
				// after it is written.
				Assert.Equal(path, Opened().Last());
				Assert.Equal(0, F<ProgressBar>(form, "progressBar").Value);
			}
			using(Bitmap image = new Bitmap(basePath + "bmp")) Assert.Equal(521, image.Width);
			Process firstPdfViewer = F<Process>(form, "processPdf");
			F<MenuItem>(form, "miExportPDF").PerformClick();
			// Exporting PDF again must end the viewer process kept from the first PDF export.
			Assert.True(firstPdfViewer.HasExited, "the previous PDF viewer was not closed");
			// Ends every viewer kept in the form's Process fields, so no script keeps sleeping
			// after the test.
			foreach(FieldInfo viewer in typeof(MainForm).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(Process)))
				DevExpress.XtraReports.Native.NativeMethods.CloseProcess((Process)viewer.GetValue(form));
		}
	}

	[Fact]
	public void ExportTakesTheFirstCheckedFormatAndNothingWithoutOneOrWithoutAReport() {
		using(ReportForm form = new ReportForm()) {
			Ui.ShowActive(form);
			// HTML is cleared; with XLS and PDF both checked, the exported file must be the PDF.
			F<MenuItem>(form, "miExportHTML").Checked = false;
			F<MenuItem>(form, "miExportXLS").Checked = true;
			F<MenuItem>(form, "miExportPDF").Checked = true;
			Click(form, "tbBtnExport");
			Assert.EndsWith(".ProductsReport.pdf", Opened().Last());
			// The count of opened entries so far; neither export below may add to it.
			int opened = Opened().Length;
			F<MenuItem>(form, "miExportXLS").Checked = false;
			F<MenuItem>(form, "miExportPDF").Checked = false;
			Click(form, "tbBtnExport");
			// With no format checked nothing is exported, and the button keeps PDF's image index
			// 2.
			Assert.Equal(2, F<ToolBarButton>(form, "tbBtnExport").ImageIndex);
			// A plain MainForm has no report of its own, so its export must open nothing either.
			using(MainForm plain = new MainForm()) {
				plain.Show();
				Click(plain, "tbBtnExport");
			}
			Assert.Equal(opened, Opened().Length);
		}
	}

	[Fact]
	public void ShowDemoDescriptionHidesAndShowsTheDescriptionBar() {
		using(ReportForm form = new ReportForm()) {
			Ui.ShowActive(form);
			MenuItem item = F<MenuItem>(form, "miShowDemoDescription");
			// The first click hides the description label and the second shows it again with the
			// item checked.
			item.PerformClick();
			Assert.False(F<Label>(form, "lbDescription").Visible);
			item.PerformClick();
			Assert.True(item.Checked);
			Assert.True(F<Label>(form, "lbDescription").Visible);
		}
	}

	[Fact]
	public void RatingEnablesSendOnAMarkAndMailsTheMarkAndEscapedOpinion() {
		using(ReportForm form = new ReportForm()) {
			Ui.ShowActive(form);
			Ui.WithModal(() => F<MenuItem>(form, "miRate").PerformClick(), rating => {
				Button send = F<Button>(rating, "btnSend");
				// Send stays disabled until a mark is chosen.
				Assert.False(send.Enabled);
				F<RadioButton>(rating, "rbThree").Checked = true;
				Assert.True(send.Enabled);
				F<TextBox>(rating, "tbOpinion").Text = "Nice & clear, 100%";
				send.PerformClick();
			}, form);
			// In the mailto URI the mark is 3, each line break is %0D%0A, and in the opinion a
			// space becomes %20, & becomes %26 and % becomes %25, while the comma is left as it
			// is.
			Assert.Equal("mailto:demo-feedback@reports.example?subject=XtraReports.Demos.Tests-user%20rating&body=Rate%20=%203%0D%0A%0D%0ADescription:%0D%0ANice%20%26%20clear,%20100%25", Opened().Last());
		}
	}

	[Fact]
	public void HelpShowsAboutOpensTheWebAddressesAndDrawsEachItemsIcon() {
		using(ReportForm form = new ReportForm()) {
			form.AboutLines = new[] { "First line", "Second line" };
			Ui.ShowActive(form);
			Ui.WithModal(() => F<MenuItem>(form, "miAbout").PerformClick(), about => {
				Assert.Equal("Tests", F<Label>(about, "lbDemoName").Text);
				Assert.Equal("First line" + Environment.NewLine + "Second line", F<Label>(about, "lbAboutText").Text);
			}, form);
			// Help's items: rate, separator, the five web items, separator, about.
			MenuItem[] help = F<MenuItem>(form, "miHelp").MenuItems.Cast<MenuItem>().ToArray();
			// Skip(2).Take(5) picks indices 2 to 6, and the last five logged lines are then their
			// addresses.
			foreach(MenuItem item in help.Skip(2).Take(5)) item.PerformClick();
			string[] addresses = Opened().Skip(Opened().Length - 5).ToArray();
			Assert.All(addresses, a => Assert.StartsWith("http://", a));
			Assert.Equal(5, addresses.Distinct().Count());

			ImageList icons = F<ImageList>(form, "imMain");
			// Pairs the rate item (index 0), a web item (3) and about (6) with the ImageList index
			// each must draw.
			foreach(var item in new[] { Tuple.Create(help[0], 3), Tuple.Create(help[3], 1), Tuple.Create(help[6], 0) }) {
				using(Bitmap bitmap = new Bitmap(200, 22))
				using(Graphics graphics = Graphics.FromImage(bitmap)) {
					// Each item is drawn into a 200×22 bitmap, and the icon's pixel at (8,8) must
					// appear at (8,11), so icons are drawn 3 pixels down.
					Ui.Call(form, "helpItem_DrawItem", item.Item1, new DrawItemEventArgs(graphics, SystemFonts.MenuFont, new Rectangle(0, 0, 200, 22), 0, DrawItemState.None));
					Assert.Equal(((Bitmap)icons.Images[item.Item2]).GetPixel(8, 8), bitmap.GetPixel(8, 3 + 8));
				}
			}
		}
	}

	[Fact]
	public void StatusBarShowsMenuAndToolbarHintsAndClearsOverTheForm() {
		using(ReportForm form = new ReportForm()) {
			Ui.ShowActive(form);
			// A separator has no hint, so selecting it gives an empty status.
			var hints = new Dictionary<string, string> { { "miFile", SR.TTip_miFile }, { "miShowOnePreviewWindow", SR.TTip_miOptions_ShowPreviews }, { "miSeparator2", "" } };
			foreach(var hint in hints) {
				F<MenuItem>(form, hint.Key).PerformSelect();
				Assert.Equal(hint.Value, Status(form));
			}
			ToolBar toolBar = F<ToolBar>(form, "tbReport");
			// Simulates hovering at a button's centre by calling the toolbar's OnMouseMove
			// directly, then checks the status text.
			Action<string, string> over = (button, hint) => {
				Rectangle r = F<ToolBarButton>(form, button).Rectangle;
				Ui.Call(toolBar, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, r.X + r.Width / 2, r.Y + r.Height / 2, 0));
				Assert.Equal(hint, Status(form));
			};
			over("tbBtnEdit", SR.TTip_Edit);
			// Export has no hint, so hovering it clears the previous one.
			over("tbBtnExport", "");
			over("tbBtnPreview", SR.TTip_Preview);
			Ui.Call(toolBar, "OnMouseLeave", EventArgs.Empty);
			Assert.Equal("", Status(form));
			over("tbBtnEdit", SR.TTip_Edit);
			// A move over the form itself also clears a hint the toolbar left.
			Ui.Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 200, 100, 0));
			Assert.Equal("", Status(form));
		}
	}
}

/*
 * Exercises the demo shell itself: menus, bars and navigation, showing modules from the navigation
 * bar, the Go menu and About page links, and View items tied to a grid module's options. It also
 * covers look-and-feel and paint-style switching, grid export, preview and print, help items, and
 * how the module registry orders and finds modules. NewForm clears the shell's static registry and
 * listeners before each form, so tests run in any order. Show clicks a navigation link while a
 * short timer closes any modal description dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using mshtml;
using XtraGrid2WebDemo;
using Xunit;

/// <summary>
/// xUnit creates an instance for each test and disposes it afterwards, so Dispose runs after every
/// test.
/// </summary>
public class Part016Tests : IDisposable {
	/// <summary>The shell keeps its modules and listeners in statics: each test starts from none.</summary>
	internal static MainForm NewForm() {
		// Emptying the registry's collection and nulling its current module and change event
		// leaves nothing from an earlier form.
		object modules = ModulesInfo.Instance;
		Ui.Field<CollectionBase>(modules, "collection").Clear();
		foreach(string field in new[] { "currentModule", "CurrentModuleChanged" })
			typeof(ModulesInfo).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(modules, null);
		// Drops every StyleChanged handler on the shared demo look-and-feel, so handlers added by
		// earlier forms no longer run.
		typeof(DemoLookAndFeel).GetField("StyleChanged", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(DemoLookAndFeel.Demo, null);
		return Ui.StartedBeside(typeof(MainForm), () => {
			MainForm form = new MainForm();
			Ui.ShowActive(form);
			return form;
		});
	}

	static void Beside(Action action) { Ui.StartedBeside(typeof(MainForm), () => { action(); return 0; }); }

	public void Dispose() {
		// The default look-and-feel is process-wide and one test changes it, so each test ends
		// with flat and no XP theme.
		UserLookAndFeel.Default.UseWindowsXPTheme = false;
		UserLookAndFeel.Default.Style = LookAndFeelStyle.Flat;
	}

	static BarButtonItem Button(MainForm form, string name) { return Ui.Field<BarButtonItem>(form, name); }

	internal static void Show(MainForm form, string module) {
		NavBarControl navBar = Ui.Field<NavBarControl>(form, "navBar");
		// Single throws if no link, or more than one link across all groups, has this exact
		// caption.
		NavBarItemLink link = navBar.Groups.SelectMany(g => g.ItemLinks).Single(l => l.Caption == module);
		// The timer fires every 50 ms while the click runs a dialog's message loop, and it is
		// disposed as soon as the click returns.
		using(Timer timer = new Timer { Interval = 50 }) {
			// The description dialog a module opens the first time it is shown is closed at once.
			timer.Tick += delegate { foreach(Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray()) dialog.Close(); };
			timer.Start();
			Ui.Call(navBar, "OnLinkClicked", new NavBarLinkEventArgs(link));
		}
	}

	/// <summary>
	/// Valid only while the current module has a browser field, as the About page does.
	/// </summary>
	static HTMLDocument AboutPage() { return Ui.Field<DevExpress.ActiveDemos.WebBrowser>(ModulesInfo.CurrentModule, "browser").document; }

	/// <summary>
	/// Index 3 is Go; index 0 is the image-only item.
	/// </summary>
	static ToolStripItem[] GoMenu(MainForm form) { return ((ToolStripMenuItem)form.MainMenuStrip.Items[3]).DropDownItems.Cast<ToolStripItem>().ToArray(); }

	[Fact]
	public void MainWindowOpensWithMenusToolBarsNavigationAndTheAboutPage() {
		using(MainForm form = NewForm()) {
			// Mono keeps reporting the state it had before the window manager maximised the window.
			Assert.True(Ui.PumpUntil(() => form.Width >= Screen.PrimaryScreen.WorkingArea.Width), "not maximised");
			Assert.Equal(new[] { "", "&File", "&View", "&Go", "&Help" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
			Assert.Equal(3, Ui.Field<BarDockControl>(form, "barDockControl1").Controls.Count);
			NavBarControl navBar = Ui.Field<NavBarControl>(form, "navBar");
			// Link counts per group are 1, 13, 3 and 1, giving 18 in all, the registry's module
			// count.
			Assert.Equal(new[] { 1, 13, 3, 1 }, navBar.Groups.Select(g => g.ItemLinks.Count));
			string[] go = GoMenu(form).Select(i => i is ToolStripSeparator ? "-" : i.Text).ToArray();
			// Separators at 1, 15 and 19 give 1 item, a separator, 13 items, a separator, 3 items,
			// a separator and 1 item: 21 entries.
			Assert.Equal(new[] { 1, 15, 19 }, Enumerable.Range(0, go.Length).Where(i => go[i] == "-"));
			Assert.IsType<AboutThisDemo>(ModulesInfo.CurrentModule);
			HTMLBody body = (HTMLBody)AboutPage().body;
			Assert.StartsWith("About this demo", body.innerText);
			// Eighteen links, one for each module.
			Assert.Equal(18, body.Paragraphs.SelectMany(p => p.Links).Count());
		}
	}

	/// <summary>
	/// Gives the shell a description file for this module, so showing it brings up a dialog titled
	/// About Described.
	/// </summary>
	class DescribedModule : ModuleBase {
		protected override string DescriptionHTMLFileName { get { return FindingFileName(Application.StartupPath, @"Docs\AboutThisDemo.htm"); } }
	}

	[Fact]
	public void ModulesShowFromTheNavBarGoMenuAndAboutLinksWithTheButtonsTheyAllow() {
		using(MainForm form = NewForm()) Beside(() => {
			Panel client = Ui.Field<Panel>(form, "pnlClient");
			Show(form, "Custom Draw");
			ModuleBase customDraw = ModulesInfo.CurrentModule;
			Assert.IsType<GridCustomDraw>(customDraw);
			Assert.Same(client, customDraw.Parent);
			Assert.True(Button(form, "btnPrintPreview").Enabled && Button(form, "btnAboutDemo").Enabled);
			Assert.False(Button(form, "btnRunActiveDemo").Enabled || Button(form, "btnStyles").Enabled);

			GoMenu(form).First(i => i.Text == "Properties").PerformClick();
			Assert.IsType<EditorsProperties>(ModulesInfo.CurrentModule);
			// The module shown before stays in the client panel but hidden.
			Assert.False(customDraw.Visible);
			Assert.False(Button(form, "btnPrintPreview").Enabled || Button(form, "btnStyles").Enabled);

			Show(form, "About demo");
			// The About page link has a space where the navigation caption has a line break, and
			// the shown module takes the link's text as its caption.
			AboutPage().FireClick(((HTMLBody)AboutPage().body).Paragraphs.SelectMany(p => p.Links).Single(l => l.Element.innerText == "OLEDB Binding (master-detail)").Element);
			Assert.IsType<EditorsBinding>(ModulesInfo.CurrentModule);
			Assert.Equal("OLEDB Binding (master-detail)", ModulesInfo.CurrentModule.Caption);

			// Built directly with group index 1 and shown through ShowModule, not taken from the
			// registry.
			ModuleInfo described = new ModuleInfo("Described", typeof(DescribedModule), 1, 0);
			string title = null;
			Ui.WithModal(() => ModulesInfo.ShowModule(described, client), dialog => title = dialog.Text, form);
			Assert.Equal("About Described", title);
			Assert.True(Button(form, "btnAboutDemo").Enabled);
			ModulesInfo.ShowModule(ModulesInfo.GetItem(0), client);
			// A second showing opens no dialog, so waiting for one fails with an xUnit exception.
			Assert.ThrowsAny<Xunit.Sdk.XunitException>(() => Ui.WithModal(() => ModulesInfo.ShowModule(described, client), dialog => { }, form));
			// The About button opens the description again, now as a form owned by the main
			// window.
			Button(form, "btnAboutDemo").PerformClick();
			Assert.Equal("About Described", form.OwnedForms.Single().Text);
		});
	}

	[Fact]
	public void ViewItemsActOnTheGridModuleAndAreOffWithoutAGrid() {
		using(MainForm form = NewForm()) Beside(() => {
			Show(form, "Custom Draw");
			BandedGridView view = (BandedGridView)((GridModuleBase)ModulesInfo.CurrentModule).GridControl.MainView;
			BandedGridOptionsView options = view.OptionsView;
			// Maps each View button to the option it toggles; the customization entry counts as on
			// only while the form exists and is visible.
			var toggles = new Dictionary<string, Func<bool>> {
				{ "btnGridGrouping", () => options.ShowGroupPanel }, { "btnGridShowIndicator", () => options.ShowIndicator },
				{ "btnGridShowSummaryFooter", () => options.ShowFooter }, { "btnGridShowHeaders", () => options.ShowColumnHeaders },
				{ "btnGridShowVerticalLines", () => options.ShowVertLines }, { "btnGridShowHorzLines", () => options.ShowHorzLines },
				{ "btnGridColumnAutoWidth", () => options.ColumnAutoWidth }, { "btnGridShowBands", () => options.ShowBands },
				{ "btnGridColumnCustomization", () => view.CustomizationForm != null && view.CustomizationForm.Visible } };
			foreach(KeyValuePair<string, Func<bool>> toggle in toggles) {
				bool before = toggle.Value();
				// Each button's Down state must match its option both before and after the click.
				Assert.Equal(before, Button(form, toggle.Key).Down);
				Button(form, toggle.Key).PerformClick();
				Assert.Equal(!before, toggle.Value());
				Assert.Equal(!before, Button(form, toggle.Key).Down);
			}
			Assert.False(Button(form, "btnGridAutoPreview").Enabled);

			// Grouping gives rows to collapse; once collapsed, only negative handles, the group
			// rows, are visible.
			view.Columns["SupplierID"].GroupIndex = 0;
			Func<IList<int>> rows = () => (IList<int>)Ui.Call(view, "get_VisibleRows");
			Button(form, "btnGridFullCollapse").PerformClick();
			Assert.All(rows(), row => Assert.True(row < 0));
			Button(form, "btnGridFullExpand").PerformClick();
			Assert.Contains(rows(), row => row >= 0);

			// Switching to a module without a grid closes customization and turns every view item
			// off and up.
			Show(form, "Properties");
			Assert.False(view.CustomizationForm.Visible);
			foreach(string name in toggles.Keys.Concat(new[] { "btnGridAutoPreview", "btnGridFullCollapse", "btnGridFullExpand" }))
				Assert.False(Button(form, name).Enabled || Button(form, name).Down, name);
		});
	}

	[Fact]
	public void LookAndFeelAndPaintStyleItemsSetTheStyleAndTheChecksFollowIt() {
		using(MainForm form = NewForm()) {
			BarManager bars = Ui.Field<BarManager>(form, "barManager");
			BarSubItem paintStyle = Ui.Field<BarSubItem>(form, "iPaintStyle");
			Assert.True(Button(form, "btnOffice2003").Down);
			Assert.Equal("Office2003", bars.GetController().PaintStyleName);
			Assert.Equal(42, paintStyle.ImageIndex);
			Assert.False(Button(form, "btnXP").Enabled);

			// Each look-and-feel sets a matching bar paint style: UltraFlat gives OfficeXP and
			// Style3D gives Office2000.
			Button(form, "btnUltraFlat").PerformClick();
			Assert.Equal(LookAndFeelStyle.UltraFlat, UserLookAndFeel.Default.Style);
			Assert.True(Button(form, "btnUltraFlat").Down);
			Assert.False(Button(form, "btnOffice2003").Down);
			Assert.Equal("OfficeXP", bars.GetController().PaintStyleName);
			Assert.Equal(40, paintStyle.ImageIndex);

			// Setting the global style directly, not through a button, still moves the check, so
			// the items follow the style itself.
			UserLookAndFeel.Default.Style = LookAndFeelStyle.Style3D;
			Assert.True(Button(form, "btn3D").Down);
			Assert.Equal("Office2000", bars.GetController().PaintStyleName);

			// The paint-style item switches back to the Office2003 image and gives the menu strip
			// the professional renderer.
			Button(form, "ipsO3").PerformClick();
			Assert.Equal(42, paintStyle.ImageIndex);
			Assert.IsType<ToolStripProfessionalRenderer>(form.MainMenuStrip.Renderer);
			Assert.Equal("", form.MainMenuStrip.Items[0].Text);
			Assert.NotNull(form.MainMenuStrip.Items[0].Image);
		}
	}

	[Fact]
	public void FileItemsExportPreviewAndPrintTheGridAndExitCloses() {
		// Not disposed by using, because Exit must dispose the form.
		MainForm form = NewForm();
		Beside(() => {
			Show(form, "Custom Draw");
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Part016Tests")).FullName;
			// Each row is the button, the file name and a text the file must contain for the first
			// product.
			string[][] exports = { new[] { "btnHTML", "grid.htm", "<td>Chai</td>" }, new[] { "btnXML", "grid.xml", "<Product_x0020_Name>Chai</Product_x0020_Name>" },
				new[] { "btnXLS", "grid.xls", "<ss:Data ss:Type=\"String\">Chai</ss:Data>" }, new[] { "btnText", "grid.txt", "Chai\tBeverages\tCharlotte Cooper\t" } };
			foreach(string[] export in exports) {
				string file = Path.Combine(folder, export[1]);
				// Deleting the file first means the later read proves this run wrote it.
				File.Delete(file);
				Ui.WithModal(() => Button(form, export[0]).PerformClick(), dialog => {
					// In the save dialog the topmost plain ComboBox takes the file name, and then
					// Save is clicked.
					dialog.Controls.Cast<Control>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file;
					dialog.Controls.Cast<Control>().OfType<Button>().Single(b => b.Text.Replace("&", "") == "Save").PerformClick();
				}, form);
				Assert.Contains(export[2], File.ReadAllText(file));
			}
			string page = null;
			// The preview's third toolbar item holds the page text; every row fits on one page.
			Ui.WithModal(() => Button(form, "btnPrintPreview").PerformClick(), preview => page = preview.Controls.OfType<ToolStrip>().Single().Items[2].Text, form);
			Assert.Equal("Page 1 of 1", page);
			// This machine has no printer: printing starts and says so.
			Ui.WithModal(() => Button(form, "btnPrint").PerformClick(), box => page = box.Text, form);
			Assert.Equal("Print", page);
		});
		Button(form, "btnExit").PerformClick();
		Assert.True(form.IsDisposed);
	}

	[Fact]
	public void HelpItemsOpenTheirAddressesAndShowTheAboutBoxesNavigationShowsThePanelAgain() {
		using(MainForm form = NewForm()) {
			// A script named xdg-open, put first on PATH, writes the address it receives to a
			// file, so the test can see what the Products item opens.
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Part016Tests")).FullName, opened = folder + "/opened", path = Environment.GetEnvironmentVariable("PATH");
			File.Delete(opened);
			File.WriteAllText(folder + "/xdg-open", "#!/bin/sh\necho \"$1\" > " + opened + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + folder + "/xdg-open").WaitForExit();
			// PATH is put back in finally so later tests see it unchanged even when the wait
			// fails.
			Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
			try {
				Button(form, "btnProducts").PerformClick();
				Assert.True(Ui.PumpUntil(() => File.Exists(opened) && File.ReadAllText(opened) == "http://www.vendor.example/products/net/\n"), "not opened");
			} finally {
				Environment.SetEnvironmentVariable("PATH", path);
			}
			// Each entry is a button name, one space and the prefix the box's text must start
			// with; the prefix itself may contain spaces, so only the first space splits.
			foreach(string about in new[] { "btnAbout Grid:", "btnAboutEditors Editors:", "btnAboutBars Bars:", "btnAboutNavBar Navigation bar:" }) {
				string text = null;
				Ui.WithModal(() => Button(form, about.Split(' ')[0]).PerformClick(), box => text = box.Controls["lblText"].Text, form);
				Assert.StartsWith(about.Substring(about.IndexOf(' ') + 1), text);
			}
			DockPanel panel = Ui.Field<DockPanel>(form, "dockPanel1");
			BarButtonItem navigation = Button(form, "btnNavigation");
			// Navigation is enabled only while the dock panel is hidden, and clicking it shows the
			// panel and disables the item again.
			Assert.False(navigation.Enabled);
			panel.Visibility = DockVisibility.Hidden;
			Assert.True(navigation.Enabled);
			navigation.PerformClick();
			Assert.True(panel.Visible);
			Assert.False(navigation.Enabled);
		}
	}

	[Fact]
	public void ModulesKeepGroupOrderAreFoundByExactNameAndTheMenuSeparatesGroups() {
		using(MainForm form = NewForm()) {
			Assert.Equal(18, ModulesInfo.Count);
			// Custom Draw is at index 11, and name lookup is case-sensitive.
			Assert.Same(ModulesInfo.GetItem(11), ModulesInfo.GetItem("Custom Draw"));
			Assert.Null(ModulesInfo.GetItem("custom draw"));
			ArrayList menu = new ArrayList();
			ModulesInfo.FillMenu(menu);
			// FillMenu puts a "-" between groups, at the same positions as in the Go menu.
			Assert.Equal(new[] { 1, 15, 19 }, Enumerable.Range(0, menu.Count).Where(i => (string)menu[i] == "-"));
			// ModuleInfo rejects a type that is not a module.
			Assert.Throws<ArgumentException>(() => new ModuleInfo("Form", typeof(Form), 0, 0));

			// Late joins the end of group 1 at index 14; Negative is moved to group 0 and inserted
			// at index 1, which pushes Late to 15.
			ModulesInfo.Add("Late", typeof(EditorsProperties), 1, 0);
			ModulesInfo.Add("Negative", typeof(EditorsProperties), -1, 0);
			Assert.Equal("Negative", ModulesInfo.GetItem(1).Name);
			Assert.Equal("Late", ModulesInfo.GetItem(15).Name);
			Assert.Equal(0, ModulesInfo.GetItem(1).GroupIndex);
		}
	}
}

/*
 * Shows the Custom Draw module from the demo shell's navigation bar and checks what its handlers
 * paint. The grid is drawn to a bitmap and pixels are sampled at bounds taken from the view's
 * layout info. ShowCustomDraw clicks the nav link, reads the description dialog's page text while
 * it is modal, and returns the module's banded view. Each test starts from a fresh window from
 * NewForm.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxSHDocVw;
using DevExpress.ActiveDemos;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using mshtml;
using XtraGrid2WebDemo;
using Xunit;

/// <summary>Part 016's Custom Draw module, shown from the main window's navigation bar.</summary>
public class Part016CustomDrawTests {
	/// <summary>
	/// The main window (from the shell's tests) showing Custom Draw, large enough for the first
	/// suppliers' products; the text of the description dialog that the first showing opens.
	/// </summary>
	static AdvBandedGridView ShowCustomDraw(MainForm form, out string description) {
		// A normal state at a fixed 1280×1024 size gives the grid room for the rows the pixel
		// checks read.
		form.WindowState = FormWindowState.Normal;
		form.Size = new Size(1280, 1024);
		NavBarControl navBar = Ui.Field<NavBarControl>(form, "navBar");
		NavBarItemLink link = navBar.Groups.SelectMany(g => g.ItemLinks).Single(l => l.Caption == "Custom Draw");
		string text = null;
		Ui.StartedBeside(typeof(MainForm), () => {
			// The description dialog is modal, so its browser text must be read inside WithModal's
			// callback.
			Ui.WithModal(() => Ui.Call(navBar, "OnLinkClicked", new NavBarLinkEventArgs(link)), dialog => text = PageText(dialog.Controls.OfType<WebBrowserCore>().Single()), form);
			return 0;
		});
		description = text;
		// Pumping lets the module finish showing before its view is fetched from
		// ModulesInfo.CurrentModule.
		Ui.Pump();
		return Ui.Field<AdvBandedGridView>(ModulesInfo.CurrentModule, "advBandedGridView");
	}

	static MainForm NewForm() { return Part016Tests.NewForm(); }

	static string PageText(WebBrowserCore browser) { return ((HTMLDocument)Ui.Field<AxWebBrowser>(browser, "webMain").Document).body.innerText; }

	static Bitmap Shot(GridControl grid) {
		Bitmap shot = new Bitmap(grid.Width, grid.Height);
		grid.DrawToBitmap(shot, new Rectangle(Point.Empty, grid.Size));
		return shot;
	}

	/// <summary>
	/// For a 10×30 rectangle at (10,10) this samples (15,25).
	/// </summary>
	static Color Center(Bitmap shot, Rectangle r) { return shot.GetPixel(r.X + r.Width / 2, r.Y + r.Height / 2); }

	/// <summary>The module's browns and khakis, where the grid's own styles are grey.</summary>
	static bool Warm(Color c) { return c.R - c.B > 40; }

	[Fact]
	public void CustomDrawPaintsTheBandedProductsThroughItsHandlersAndListsTheFilteredRows() {
		using(MainForm form = NewForm()) {
			string description;
			AdvBandedGridView view = ShowCustomDraw(form, out description);
			// The filter leaves 16 rows, and the raw UnitsOnOrder value of each is checked against
			// it.
			int count = (int)Ui.Call(view, "get_DataRowCount");
			Assert.Equal(16, count);
			Assert.All(Enumerable.Range(0, count), row => Assert.True((short)view.GetRowCellValue(row, view.Columns["UnitsOnOrder"]) < 50));
			Assert.Equal("[Units On Order] < '50'", Ui.Call(view, "get_FilterPanelText"));
			Dictionary<int, bool> struck = new Dictionary<int, bool>();
			List<Rectangle> glyphs = new List<Rectangle>();
			Rectangle countIcon = Rectangle.Empty;
			// These handlers record, while Shot draws the grid, each product cell's strikeout, the
			// header glyph bounds and a 12×12 box where the footer's count icon sits.
			view.CustomDrawCell += (sender, e) => { if(e.Column.FieldName == "ProductName") struck[e.RowHandle] = e.Style.Font.Strikeout; };
			view.CustomDrawColumnHeader += (sender, e) => glyphs.AddRange(e.Info.InnerElements.Select(i => i.ElementInfo.Bounds));
			view.CustomDrawFooterCell += (sender, e) => { if(e.Column.FieldName == "ProductName") countIcon = new Rectangle(e.Bounds.X + 5, e.Bounds.Y + e.Bounds.Height / 2 - 6, 12, 12); };
			Bitmap shot = Shot(view.GridControl);
			GridViewInfo info = Ui.Field<GridViewInfo>(view, "viewInfo");

			// The band and column headers, the group panel, a group row's right edge and a data
			// row's left edge must be warm, while the filter panel is bluish.
			Assert.True(Warm(Center(shot, info.Bands[0].Value)) && Warm(Center(shot, info.Columns[1].Value)));
			Assert.True(Warm(shot.GetPixel(info.GroupPanelBounds.X + 2, info.GroupPanelBounds.Y + 2)));
			// Group rows have negative handles and data rows positive ones.
			Rectangle groupRow = info.Rows.First(r => r.Key < 0).Value, dataRow = info.Rows.First(r => r.Key > 0).Value;
			Assert.True(Warm(shot.GetPixel(groupRow.Right - 2, groupRow.Y + 2)) && Warm(shot.GetPixel(dataRow.X + 7, dataRow.Y + info.DataRowHeight / 2)));
			Color filter = shot.GetPixel(info.FilterPanelBounds.X + 3, info.FilterPanelBounds.Y + 3);
			Assert.True(filter.B - filter.R > 40);
			Assert.Equal(3, glyphs.Count);
			// Each header glyph and the footer icon must be white at its centre.
			Assert.All(glyphs.Concat(new[] { countIcon }), glyph => Assert.Equal(Color.White.ToArgb(), Center(shot, glyph).ToArgb()));

			Dictionary<Color, int> circles = new Dictionary<Color, int>();
			// Only data rows drawn fully inside the rows area are sampled.
			foreach(KeyValuePair<int, Rectangle> row in info.Rows.Where(r => r.Key > 0 && r.Value.Y + info.DataRowHeight <= info.RowsBounds.Bottom)) {
				Rectangle cell = info.GetCellBounds(view.Columns["UnitsInStock"], row.Value.Y);
				bool discontinued = (bool)view.GetRowCellValue(row.Key, view.Columns["Discontinued"]);
				Assert.Equal(discontinued, struck[row.Key]);
				// Silver for discontinued products, otherwise LightGreen above 50 in stock and
				// LightSkyBlue at 50 or below; 39 in stock and not discontinued gives
				// LightSkyBlue.
				Color expected = discontinued ? Color.Silver : (short)view.GetRowCellValue(row.Key, view.Columns["UnitsInStock"]) > 50 ? Color.LightGreen : Color.LightSkyBlue;
				Assert.Equal(expected.ToArgb(), shot.GetPixel(cell.X + cell.Width * 3 / 4, cell.Y + cell.Height / 2).ToArgb());
				circles[expected] = 0;
			}
			// All three circle colours must appear among the sampled rows.
			Assert.Equal(3, circles.Count);
		}
	}

	[Fact]
	public void TheFirstProductIsFocusedWithItsOrderDetailsAsCustomDrawnCardsAndOtherDetailsOpenAndClose() {
		using(MainForm form = NewForm()) {
			string description;
			AdvBandedGridView view = ShowCustomDraw(form, out description);
			GridViewInfo info = Ui.Field<GridViewInfo>(view, "viewInfo");
			Assert.Equal(0, view.FocusedRowHandle);
			Assert.Equal("Chai", view.GetRowCellValue(0, view.Columns["ProductName"]));
			// Only the focused first row's detail is open, and it is a card view of that product's
			// orders.
			CardView cards = (CardView)info.Details.Single().Key;
			Assert.Equal(new[] { "Order ID: 10248", "Order ID: 10251" }, new[] { 0, 1 }.Select(cards.GetCardCaption));
			Bitmap shot = Shot(view.GridControl);
			Rectangle card = (Rectangle)Ui.Call(cards, "GetCardBounds", 1);
			Assert.NotEqual(SystemColors.InactiveCaption.ToArgb(), shot.GetPixel(card.X + 3, card.Y + 8).ToArgb());
			Rectangle caption = (Rectangle)Ui.Call(cards, "GetFieldBounds", card, 0, true), value = (Rectangle)Ui.Call(cards, "GetFieldBounds", card, 0, false);
			// The caption's top and bottom differ, as do the value's left and right, so neither is
			// painted as a flat fill.
			Assert.NotEqual(shot.GetPixel(caption.X + 3, caption.Y + 2), shot.GetPixel(caption.X + 3, caption.Bottom - 2));
			Assert.NotEqual(shot.GetPixel(value.X + 1, value.Y + 2), shot.GetPixel(value.Right - 2, value.Y + 2));

			foreach(int row in new[] { 1, 0 }) {
				Rectangle bounds = info.Rows.Single(r => r.Key == row).Value;
				// Clicks 8 pixels left of the columns on row 1, then on row 0, which opens Chang's
				// details and closes Chai's.
				Ui.Call(view.GridControl, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, info.ColumnsLeft - 8, bounds.Y + info.RowHeight / 2, 0));
			}
			Assert.Null(Ui.Call(view, "GetDetailView", 0));
			CardView chang = (CardView)info.Details.Single().Key;
			Assert.Same(chang, Ui.Call(view, "GetDetailView", 1));
			Assert.Equal(new[] { "Order ID: 10255", "Order ID: 10259" }, new[] { 0, 1 }.Select(chang.GetCardCaption));
		}
	}

	/// <summary>The View menu's items on this module are in Part016Tests.ViewItemsActOnTheGridModuleAndAreOffWithoutAGrid.</summary>
	[Fact]
	public void TheFirstShowingAndAboutDemoShowTheModulesDescription() {
		using(MainForm form = NewForm()) {
			string description;
			ShowCustomDraw(form, out description);
			Assert.StartsWith("Custom Draw", description);
			// About Demo opens an owned form, whose page text must equal the description from the
			// first showing.
			Ui.StartedBeside(typeof(MainForm), () => { Ui.Field<BarButtonItem>(form, "btnAboutDemo").PerformClick(); return 0; });
			using(Form about = form.OwnedForms.Single()) {
				Assert.Equal("About Custom Draw", about.Text);
				Assert.Equal(description, PageText(about.Controls.OfType<WebBrowserCore>().Single()));
			}
		}
	}
}

/*
 * Covers the remaining grid modules: master-detail expansion, a folder browser over unbound rows,
 * footer and group summaries, alpha blending, switching between four view kinds, and a
 * falling-block game hosted in a module. Each test opens one form through NewForm and shows a
 * module by its navigation caption through the A tests' Show. It then checks the view's layout
 * info or the module's named fields. Column collects a column's values over every data row so
 * whole lists can be compared at once. Click sends a left double click to a grid at a chosen row.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using XtraGrid2WebDemo;
using Xunit;

/// <summary>Part 016's modules with details, a folder, summaries, blending, views and the game, shown from the navigation bar.</summary>
public class Part016ModulesBTests {
	/// <summary>
	/// A normal window state with a fixed 1280 by 1024 size gives every module test the same
	/// layout, so pixel positions and visible-row counts repeat from run to run. The A tests use
	/// this method too.
	/// </summary>
	internal static MainForm NewForm() {
		MainForm form = Part016Tests.NewForm();
		form.WindowState = FormWindowState.Normal;
		form.Size = new Size(1280, 1024);
		return form;
	}

	/// <summary>
	/// Modules without a grid throw InvalidCastException here.
	/// </summary>
	static GridModuleBase Show(MainForm form, string module) { return (GridModuleBase)Part016ModulesATests.Show(form, module); }

	static GridViewInfo Info(BaseView view) { return Ui.Field<GridViewInfo>(view, "viewInfo"); }

	/// <summary>
	/// Reads handles 0 to DataRowCount-1 in display order, so sorting and grouping change the order
	/// returned.
	/// </summary>
	static object[] Column(ColumnView view, string field) { return Enumerable.Range(0, (int)Ui.Call(view, "get_DataRowCount")).Select(r => view.GetRowCellValue(r, view.Columns[field])).ToArray(); }

	/// <summary>
	/// The event carries a left button, two clicks, and a point at x and 5 pixels below the row's
	/// top, so it lands inside the row. The method argument names the grid handler that receives
	/// it.
	/// </summary>
	static void Click(Control grid, string method, Rectangle row, int x) { Ui.Call(grid, method, new MouseEventArgs(MouseButtons.Left, 2, x, row.Y + 5, 0)); }

	[Fact]
	public void MasterDetailOpensEachSuppliersProductsUnderItsRow() {
		using(MainForm form = NewForm()) {
			GridView view = (GridView)Show(form, "Master detail").GridControl.MainView;
			// The detail view of master row 0 lists that supplier's three products.
			Assert.Equal(new object[] { "Chai", "Chang", "Aniseed Syrup" }, Column((GridView)Ui.Call(view, "GetDetailView", 0), "ProductName"));
			// Clicks 8 pixels left of the first column on the row with handle 1 to open that row's
			// detail.
			Click(view.GridControl, "OnMouseDown", Info(view).Rows.Single(r => r.Key == 1).Value, Info(view).ColumnsLeft - 8);
			GridView products = (GridView)Ui.Call(view, "GetDetailView", 1);
			// The detail opened for the second supplier lays out four rows.
			Assert.Equal(4, Info(products).Rows.Count);
		}
	}

	[Fact]
	public void UnboundListsUpThenFoldersThenFilesInEitherOrderAndOpensFolders() {
		// The folder is deleted first so entries left by an earlier run cannot change the listing.
		string folder = Path.Combine(Path.GetTempPath(), "Part016Folder");
		if(Directory.Exists(folder)) Directory.Delete(folder, true);
		Directory.CreateDirectory(folder + "/b");
		Directory.CreateDirectory(folder + "/a");
		// Each entry is name:content, so c.txt holds 1 byte, b.txt 2 and a.txt 3, and size order
		// is the reverse of name order. Files and folders are created out of name order so only
		// the sort can order them.
		foreach(string file in new[] { "c.txt:1", "a.txt:333", "b.txt:22" }) File.WriteAllText(folder + "/" + file.Split(':')[0], file.Split(':')[1]);
		using(MainForm form = NewForm()) {
			GridModuleBase module = Show(form, "Unbound");
			GridView view = (GridView)module.GridControl.MainView;
			// Before any folder is opened, the path label shows the folder of the assembly that
			// holds MainForm.
			Assert.Equal(Path.GetDirectoryName(new System.Uri(typeof(MainForm).Assembly.CodeBase).LocalPath), Ui.Field<Label>(module, "lblPath").Text);
			Ui.Call(module, "OpenFolder", folder);
			// The up entry comes first with an empty type, then the two folders, then the three
			// files.
			Assert.Equal(new object[] { "", "File Folder", "File Folder", "TXT File", "TXT File", "TXT File" }, Column(view, "Type"));
			Ui.Call(view, "SortByClick", view.Columns["Name"]);
			// The first click sorts names ascending, yet .. stays first and folders stay ahead of
			// files.
			Assert.Equal(new object[] { "..", "a", "b", "a.txt", "b.txt", "c.txt" }, Column(view, "Name"));
			Ui.Call(view, "SortByClick", view.Columns["Name"]);
			// The second click reverses the order only within folders and within files.
			Assert.Equal(new object[] { "..", "b", "a", "c.txt", "b.txt", "a.txt" }, Column(view, "Name"));
			Ui.Call(view, "SortByClick", view.Columns["Size"]);
			// Sorting by Size orders the files c (1), b (2), a (3).
			Assert.Equal(new object[] { "c.txt", "b.txt", "a.txt" }, Column(view, "Name").Skip(3));
			// Handle of folder a under the size sort, kept to check the focus after coming back
			// up.
			int a = Column(view, "Name").ToList().IndexOf("a");
			Click(module.GridControl, "OnMouseDoubleClick", Info(view).Rows.Single(r => r.Key == a).Value, 300);
			// The empty folder a lists only the up entry.
			Assert.Equal(new object[] { ".." }, Column(view, "Name"));
			Click(module.GridControl, "OnMouseDoubleClick", Info(view).Rows[0].Value, 300);
			Assert.Equal(folder, Ui.Field<Label>(module, "lblPath").Text);
			// Going back up restores the path and refocuses the folder just left.
			Assert.Equal(a, view.FocusedRowHandle);
		}
	}

	[Fact]
	public void SummariesChangeFromTheFooterAndGroupRowMenusAndCustomSummariesComeFromTheModule() {
		using(MainForm form = NewForm()) {
			GridView view = (GridView)Show(form, "Summaries").GridControl.MainView;
			GridViewInfo info = Info(view);
			// The UnitPrice footer cell, found at a point 3 pixels into the footer.
			Rectangle price = info.GetCellBounds(view.Columns["UnitPrice"], info.FooterBounds.Y + 3);
			ContextMenuStrip menu = (ContextMenuStrip)Ui.Call(view, "CreateSummaryMenu", new Point(price.X + 5, price.Y + 5));
			Assert.Equal("Average", menu.Items.Cast<ToolStripMenuItem>().Single(i => i.Checked).Text);
			menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Sum").PerformClick();
			// Over all rows, UnitPrice sums to 465.15.
			Assert.Equal("Sum=465.15", Ui.Call(view, "GetFooterText", view.Columns["UnitPrice"]));
			Rectangle name = info.GetCellBounds(view.Columns["ProductName"], info.FooterBounds.Y + 3);
			menu = (ContextMenuStrip)Ui.Call(view, "CreateSummaryMenu", new Point(name.X + 5, name.Y + 5));
			// For the text column ProductName, exactly Sum and Average are disabled.
			Assert.Equal(new[] { "Sum", "Average" }, menu.Items.Cast<ToolStripItem>().Where(i => !i.Enabled).Select(i => i.Text));
			// The first group row, found by its negative handle.
			Rectangle group = info.Rows.First(r => r.Key < 0).Value;
			// UnitPrice's x with the group row's y opens the group summary menu instead of the
			// footer's.
			menu = (ContextMenuStrip)Ui.Call(view, "CreateSummaryMenu", new Point(price.X + 5, group.Y + 5));
			menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Max").PerformClick();
			// Group row -1's text ends with its new UnitPrice maximum, 19.
			Assert.EndsWith("Unit Price Max=19)", view.GetRowGroupDisplayText(-1));

			view = (GridView)Show(form, "Custom Summaries").GridControl.MainView;
			// The expected text is formatted with the current culture's currency format, so the
			// check holds under any culture.
			Assert.Equal(string.Format("Active={0:c}", 346.80m), Ui.Call(view, "GetFooterText", view.Columns["UnitPrice"]));
			Assert.Equal("To reorder=5", Ui.Call(view, "GetFooterText", view.Columns["UnitsInStock"]));
		}
	}

	[Fact]
	public void AlphaBlendingShowsTheBackgroundThroughTheGridAsTheSliderSays() {
		using(MainForm form = NewForm()) {
			GridModuleBase module = Show(form, "Alpha Blending");
			GridControl grid = module.GridControl;
			TrackBar slider = Ui.Field<TrackBar>(module, "trackTransparency");
			// Renders the grid with the slider at 0 and at 255 and reads the pixel 5 pixels in
			// from the bottom-right corner.
			Color[] seen = new[] { 0, 255 }.Select(transparency => {
				slider.Value = transparency;
				Bitmap shot = new Bitmap(grid.Width, grid.Height);
				grid.DrawToBitmap(shot, new Rectangle(Point.Empty, grid.Size));
				return shot.GetPixel(grid.Width - 5, grid.Height - 5);
			}).ToArray();
			// At 0 the corner is plain white, and at 255 it differs, showing the background
			// through the grid.
			Assert.Equal(Color.White.ToArgb(), seen[0].ToArgb());
			Assert.NotEqual(seen[0], seen[1]);
			// After both settings the Row style is fully transparent, so rows themselves never
			// cover the background.
			Assert.Equal(0, grid.Styles["Row"].BackColor.A);
		}
	}

	[Fact]
	public void ViewsShowTheProductsInEachViewThePickedButtonNames() {
		using(MainForm form = NewForm()) {
			GridModuleBase module = Show(form, "Views");
			// Reversed so the order matches the view types checked below: grid, banded, advanced
			// banded, card.
			RadioButton[] buttons = Ui.Field<Panel>(module, "pnlViews").Controls.Cast<RadioButton>().Reverse().ToArray();
			foreach(RadioButton button in buttons) {
				button.Checked = true;
				// Each button's Tag holds the view it activates, and checking the button makes
				// that view the grid's main view.
				Assert.Same(button.Tag, module.GridControl.MainView);
				// All four views show the same 18 products.
				Assert.Equal(18, Column((ColumnView)button.Tag, "ProductName").Length);
			}
			Assert.Equal(new[] { typeof(GridView), typeof(BandedGridView), typeof(AdvBandedGridView), typeof(CardView) }, buttons.Select(b => b.Tag.GetType()));
			// The advanced banded view lays out two lines per record.
			Assert.Equal(2, Info((GridView)buttons[2].Tag).LineCount);
		}
	}

	[Fact]
	public void DevelopersBlockDropsAPieceTheKeysMoveClearsFullRowsAndEndsWhenAPieceHasNoRoom() {
		using(MainForm form = NewForm()) {
			GridModuleBase module = Show(form, "Developers Block");
			Assert.True(Ui.Field<Timer>(module, "timer").Enabled);
			// A true result from ProcessCmdKey means the module handled the Left key.
			Assert.True((bool)Ui.Call(module, "ProcessCmdKey", new Message(), Keys.Left));
			Ui.Call(module, "Step");
			// After moving left and one step, the piece is at column 2, row 1.
			Assert.Equal(new[] { 2, 1 }, new[] { "pieceX", "pieceY" }.Select(f => Ui.Field<int>(module, f)));

			// Indexed [row, column], with row 19 the bottom row and columns 0 to 9.
			int[,] board = Ui.Field<int[,]>(module, "board");
			// A full bottom row with one more cell, valued 2, directly above it at column 0.
			for(int x = 0; x < 10; x++) board[19, x] = 1;
			board[18, 0] = 2;
			// Steps at most 20 times, stopping once the score changes, which is when the falling
			// piece lands and the full row clears.
			for(int i = 0; i < 20 && Ui.Field<int>(module, "score") == 0; i++) Ui.Call(module, "Step");
			Assert.Equal(100, Ui.Field<int>(module, "score"));
			// Clearing the row scores 100 and moves the cell above it down into row 19; five
			// filled cells remain on the board.
			Assert.Equal(2, board[19, 0]);
			Assert.Equal(5, board.Cast<int>().Count(cell => cell != 0));

			// After NewGame, row 1 is filled in columns 0 to 8, leaving a new piece no room.
			Ui.Call(module, "NewGame");
			for(int x = 0; x < 9; x++) board[1, x] = 1;
			Ui.Call(module, "Step");
			Assert.True(Ui.Field<bool>(module, "gameOver"));
			Assert.False(Ui.Field<Timer>(module, "timer").Enabled);
			Assert.StartsWith("Game over", Ui.Field<Label>(module, "lblScore").Text);
		}
	}
}

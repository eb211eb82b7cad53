/*
 * Tests the grid layouts window. gridView1 shows 18 products grouped by supplier with group and
 * footer summaries, and a check box swaps between that view and a card view. Layouts are saved and
 * then restored into a dialog that holds a copy of the grid, and menus set the paint style,
 * styles, look and feel, and the about box. RowTexts walks the visible rows, Footer and
 * DisplayText read summary and cell text, and DragHeader drives header drags through the grid's
 * own mouse handlers. Tests that change the process-wide look and feel reset it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Demos.GridLayouts;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

public class Part009Tests {
	static frmMain NewForm() { return Ui.StartedBeside(typeof(frmMain), () => new frmMain()); }

	static GridControl Grid(Form form) { return Ui.Field<GridControl>(form, "gridControl1"); }

	/// <summary>The texts of the rows shown: group row texts, and the product name of data rows.</summary>
	static List<string> RowTexts(GridView view) {
		// Group rows carry negative handles in the view; data rows carry non-negative ones.
		IList<int> rows = (IList<int>)Ui.Call(view, "get_VisibleRows");
		// A group row becomes its text with summaries, and a data row becomes its product name.
		return rows.Select(r => r < 0 ? (string)Ui.Call(view, "GetGroupRowText", Ui.Call(view, "GetGroupRow", r)) : (string)view.GetRowCellValue(r, view.Columns["ProductName"])).ToList();
	}

	static string Footer(GridView view, string field) { return (string)Ui.Call(view, "GetFooterText", view.Columns[field]); }

	static string DisplayText(GridColumn column, object value) { return (string)Ui.Call(column, "GetDisplayText", value); }

	/// <summary>
	/// The grid is bound to a DataView, so changes to the underlying table reach the grid and its
	/// summaries.
	/// </summary>
	static DataTable Products(Form form) { return ((DataView)Grid(form).DataSource).Table; }

	/// <summary>
	/// Single fails the test if a menu or item is missing or repeated.
	/// </summary>
	static ToolStripMenuItem MenuItem(Form form, string menu, string item) {
		ToolStripMenuItem parent = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == menu);
		return parent.DropDownItems.Cast<ToolStripMenuItem>().Single(i => i.Text == item);
	}

	[Fact]
	public void WindowShowsProductsGroupedBySupplierWithTheirSummaries() {
		using(frmMain form = NewForm()) {
			Ui.ShowActive(form);
			GridView view = Ui.Field<GridView>(form, "gridView1");
			Assert.Same(view, Grid(form).MainView);
			// The ID column exists but is hidden.
			Assert.Equal(-1, view.Columns["ProductID"].VisibleIndex);
			Assert.Equal(new[] { "Product Name", "Supplier", "Category", "Quantity Per Unit", "Unit Price", "Units In Stock", "Units On Order", "Reorder Level", "Discontinued" },
				view.Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => c.Caption));
			Assert.Equal(0, view.Columns["SupplierID"].GroupIndex);
			Assert.Equal("Beverages", DisplayText(view.Columns["CategoryID"], 1));
			Assert.NotNull(view.Columns["CategoryID"].ColumnEdit.GetDisplayImage(1));
			// Unit prices are formatted as currency in the current culture.
			Assert.Equal(18.5m.ToString("c"), DisplayText(view.Columns["UnitPrice"], 18.5m));

			List<string> rows = RowTexts(view);
			// Six supplier group rows plus all eighteen products, since the groups start expanded.
			Assert.Equal(6 + 18, rows.Count);
			Assert.Equal(new[] { "Supplier: Exotic Liquids (MAX=70, SUM=69, Count=3)", "Chai", "Chang", "Aniseed Syrup", "Supplier: New Orleans Cajun Delights (MAX=100, SUM=133, Count=4)" }, rows.Take(5));
			// A count of 18 rows, a unit price total of $465.15, and an average reorder level of
			// 8.89, which is a total of 160 over 18 rows.
			Assert.Equal("Count=18", Footer(view, "ProductName"));
			Assert.Equal("SUM=$465.15", Footer(view, "UnitPrice"));
			Assert.Equal("AVR=8.89", Footer(view, "ReorderLevel"));
			Assert.False(view.OptionsView.ColumnAutoWidth);
		}
	}

	[Fact]
	public void ViewCheckBoxSwitchesToCardsAndBackRebuildingColumnsEditorsAndSummaries() {
		using(frmMain form = NewForm()) {
			Ui.ShowActive(form);
			CheckBox check = Ui.Field<CheckBox>(form, "chbGridViewStyle");
			int menus = form.MainMenuStrip.Items.Count;
			check.Checked = true;
			CardView cards = Assert.IsType<CardView>(Grid(form).MainView);
			// The grid view is detached from the control while the cards are shown.
			Assert.True(Ui.Field<GridView>(form, "gridView1").GridControl == null);
			// The check box image shows the mode: 1 for cards, 0 for the grid.
			Assert.Equal(1, check.ImageIndex);
			// The card view reuses the form's lookup editor, caption and summary format.
			Assert.Same(Ui.Field<RepositoryItem>(form, "repositoryItemLookUpEdit1"), cards.Columns["SupplierID"].ColumnEdit);
			Assert.Equal("Supplier", cards.Columns["SupplierID"].Caption);
			Assert.Equal("SUM=${0}", cards.Columns["UnitPrice"].SummaryItem.DisplayFormat);
			// Paint style menu items act on whichever view is current.
			MenuItem(form, "&Paint Style", "Style3D").PerformClick();
			Assert.Equal("Style3D", cards.PaintStyleName);

			check.Checked = false;
			GridView view = Assert.IsType<GridView>(Grid(form).MainView);
			Assert.Equal(0, check.ImageIndex);
			Assert.Null(cards.GridControl);
			// Switching back must not add menu items.
			Assert.Equal(menus, form.MainMenuStrip.Items.Count);
			Assert.Equal("Supplier: Exotic Liquids (MAX=70, SUM=69, Count=3)", RowTexts(view)[0]);
			Assert.Equal(24, RowTexts(view).Count);
			Assert.Same(Ui.Field<RepositoryItem>(form, "repositoryItemImageComboBox1"), view.Columns["CategoryID"].ColumnEdit);
		}
	}

	[Fact]
	public void SaveLayoutEnablesRestoreLayout() {
		using(frmMain form = NewForm()) {
			form.Show();
			Button restore = Ui.Field<Button>(form, "btnRestoreLayout");
			// Restore stays disabled until a layout has been saved.
			Assert.False(restore.Enabled);
			Ui.Field<Button>(form, "btnSave").PerformClick();
			Assert.True(restore.Enabled);
		}
	}

	/// <summary>
	/// The view's layout info gives the bounds of the headers, which are used to aim the drags.
	/// </summary>
	static DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo Layout(GridView view) { return (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)Ui.Call(view, "get_ViewInfo"); }

	/// <summary>Drags a header with the mouse, as the user does, and drops it at a point of the grid (null: where it started).</summary>
	static void DragHeader(GridControl grid, GridView view, string field, Point? to = null) {
		Rectangle header = Layout(view).GetColumnBounds(view.Columns[field]);
		// The press lands at the header's horizontal middle, 5 pixels below its top; with no
		// target, press and release fall on the same spot, which acts as a header click.
		Point start = new Point(header.X + header.Width / 2, header.Y + 5), drop = to ?? start;
		Ui.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, start.X, start.Y, 0));
		// One move with the button held carries the drag to its drop point before the release.
		Ui.Call(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, drop.X, drop.Y, 0));
		Ui.Call(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, drop.X, drop.Y, 0));
	}

	[Fact]
	public void RestoreLayoutShowsACopyLaidOutAsSavedWithEditorsAndStylesWhenChecked() {
		using(frmMain form = NewForm()) {
			Ui.ShowActive(form);
			GridControl grid = Grid(form);
			GridView view = (GridView)grid.MainView;
			Rectangle nameHeader = Layout(view).GetColumnBounds(view.Columns["ProductName"]);
			// Dropping on the left edge of the name header puts Unit Price first.
			DragHeader(grid, view, "UnitPrice", new Point(nameHeader.X + 2, nameHeader.Y + 5));
			// Dropping 30 pixels above the grid's bottom, away from the headers, hides the column.
			DragHeader(grid, view, "QuantityPerUnit", new Point(nameHeader.X, grid.Height - 30));
			Assert.Equal(0, view.Columns["UnitPrice"].VisibleIndex);
			Assert.False(view.Columns["QuantityPerUnit"].Visible);
			MenuItem(form, "&Styles", "Desert").PerformClick();
			Color desert = grid.Styles["HeaderPanel"].BackColor;
			Ui.Field<Button>(form, "btnSave").PerformClick();
			// This is changed after saving, so the restored copy must show the saved position 0,
			// not 3.
			view.Columns["UnitPrice"].VisibleIndex = 3;

			// The first pass restores editors and styles with the layout; the second leaves them
			// out.
			for(int pass = 0; pass < 2; pass++) {
				bool copies = pass == 0;
				Ui.Field<CheckEdit>(form, "chbRestoreEditors").Checked = copies;
				Ui.Field<CheckEdit>(form, "chbRestoreStyles").Checked = copies;
				Ui.WithModal(() => Ui.Field<Button>(form, "btnRestoreLayout").PerformClick(), dialog => {
					Assert.Equal("Restore Layout From Stream", dialog.Text);
					GridControl copy = dialog.Controls.OfType<GridControl>().Single();
					GridView restored = Assert.IsType<GridView>(copy.MainView);
					Assert.Equal(0, restored.Columns["UnitPrice"].VisibleIndex);
					Assert.Equal(-1, restored.Columns["QuantityPerUnit"].VisibleIndex);
					Assert.Equal(0, restored.Columns["SupplierID"].GroupIndex);
					Assert.Equal("Unit Price", restored.Columns["UnitPrice"].Caption);
					Assert.Equal(24, RowTexts(restored).Count);
					// Without repository editors the supplier and category show their raw ID 1,
					// and without styles the header panel keeps the system control colour.
					Assert.Equal(copies ? "Supplier: Exotic Liquids (MAX=70, SUM=69, Count=3)" : "Supplier: 1 (MAX=70, SUM=69, Count=3)", RowTexts(restored)[0]);
					Assert.Equal(copies ? "Beverages" : "1", DisplayText(restored.Columns["CategoryID"], 1));
					Assert.Equal(copies ? desert : SystemColors.Control, copy.Styles["HeaderPanel"].BackColor);
					// The copy gets its own style objects rather than sharing the original grid's.
					Assert.NotSame(grid.Styles["HeaderPanel"], copy.Styles["HeaderPanel"]);
				}, form);
			}
		}
	}

	[Fact]
	public void AppearanceMenuChangesTheGridLook() {
		using(frmMain form = NewForm()) {
			Ui.ShowActive(form);
			GridControl grid = Grid(form);
			Func<Bitmap> shot = () => { Bitmap b = new Bitmap(grid.Width, grid.Height); grid.DrawToBitmap(b, new Rectangle(Point.Empty, grid.Size)); return b; };
			Bitmap before = shot();
			MenuItem(form, "&Paint Style", "Office2003").PerformClick();
			Assert.Equal("Office2003", grid.MainView.PaintStyleName);
			MenuItem(form, "&Styles", "Ocean").PerformClick();
			Bitmap after = shot();
			Rectangle headers = Layout((GridView)grid.MainView).HeaderBounds;
			Point header = new Point(headers.X + headers.Width / 2, headers.Y + headers.Height / 2);
			// The centre of the header panel must change colour after the paint style and style
			// changes.
			Assert.NotEqual(before.GetPixel(header.X, header.Y), after.GetPixel(header.X, header.Y));
			try {
				MenuItem(form, "&Look and Feel", "UltraFlat").PerformClick();
				Assert.Equal(LookAndFeelStyle.UltraFlat, UserLookAndFeel.Default.Style);
			} finally {
				UserLookAndFeel.Default.Style = LookAndFeelStyle.Flat;
			}
			string about = null;
			Ui.WithModal(() => MenuItem(form, "&Help", "&About").PerformClick(), box => about = box.Controls["lblText"].Text, form);
			Assert.Equal("Grid Layouts Demo for the XtraGrid by Example Components Inc.", about);
		}
	}

	[Fact]
	public void GroupsNestExpandSortAndSummariseAsTheDataChanges() {
		using(frmMain form = NewForm()) {
			form.Show();
			GridView view = (GridView)Grid(form).MainView;
			// Category becomes the second grouping level under supplier.
			view.Columns["CategoryID"].GroupIndex = 1;
			Assert.Equal("Supplier: Exotic Liquids (MAX=70, SUM=69, Count=3)", RowTexts(view)[0]);
			Assert.Equal("Category: Beverages (MAX=40, SUM=56, Count=2)", RowTexts(view)[1]);
			// Collapsing leaves just the six supplier rows.
			view.CollapseAllGroups();
			Assert.Equal(6, RowTexts(view).Count);
			view.Columns["SupplierID"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
			// Handle -1 is the topmost group row; expanding it adds only its three category rows,
			// which stay collapsed: 6 + 3 = 9.
			Ui.Call(view, "SetGroupExpanded", Ui.Call(view, "GetGroupRow", -1), true);
			Assert.Equal(new[] { "Supplier: Mayumi's (MAX=0, SUM=98, Count=3)", "Category: Condiments (MAX=0, SUM=39, Count=1)" }, RowTexts(view).Take(2));
			Assert.Equal(9, RowTexts(view).Count);
			// Two header clicks sort by product name, first ascending and then descending; the
			// collapsed state is kept, so there are still 9 rows.
			DragHeader(Grid(form), view, "ProductName");
			DragHeader(Grid(form), view, "ProductName");
			Assert.Equal(DevExpress.Data.ColumnSortOrder.Descending, view.Columns["ProductName"].SortOrder);
			Assert.Equal(9, RowTexts(view).Count);
			view.ExpandAllGroups();
			// Supplier is now descending, so the group that came first is last; within its first
			// category the two products appear in descending name order.
			Assert.Equal(new[] { "Supplier: Exotic Liquids (MAX=70, SUM=69, Count=3)", "Category: Beverages (MAX=40, SUM=56, Count=2)", "Chang", "Chai", "Category: Condiments (MAX=70, SUM=13, Count=1)", "Aniseed Syrup" }, RowTexts(view).Skip(RowTexts(view).Count - 6));

			DataTable products = Products(form);
			// Row 0's reorder level and price are cleared. The average skips nulls, giving (160 −
			// 10) / 17, and the price total drops by 18 to $447.15, while the name count stays 18.
			products.Rows[0]["ReorderLevel"] = DBNull.Value;
			products.Rows[0]["UnitPrice"] = DBNull.Value;
			Assert.Equal("Count=18", Footer(view, "ProductName"));
			Assert.Equal("AVR=" + (150m / 17).ToString("#.##"), Footer(view, "ReorderLevel"));
			Assert.Equal("SUM=$447.15", Footer(view, "UnitPrice"));
			// Adding a row updates the count summary at once.
			products.Rows.Add(99, "Zeta", 1, 1, "", 1m, 1, 90, 1, false);
			Assert.Equal("Count=19", Footer(view, "ProductName"));
		}
	}
}

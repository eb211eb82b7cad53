/*
 * Drives the grid-based demo modules one at a time and checks how each behaves. In-place editors
 * write their values back to the row, and the spreadsheet numbers its rows, letters its columns
 * and edits the cell the keys reach. Row heights grow with longer notes, a fixed band holds still
 * while the others scroll, and a 100000-row source lays out only the rows in sight. Bound editors
 * and the grid follow each other's edits. Helpers open a module by its navigation caption, reach
 * its main GridView and that view's layout info, and find a row by a cell value. Each test creates
 * and disposes its own form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using XtraGrid2WebDemo;
using Xunit;

/// <summary>Part 016's modules with in-place editing, row heights, previews, fixed bands, many records and bound editors, shown from the navigation bar.</summary>
public class Part016ModulesATests {
	/// <summary>
	/// Uses the B tests' form setup, so both classes show modules in a normal-state window of 1280
	/// by 1024.
	/// </summary>
	static MainForm NewForm() { return Part016ModulesBTests.NewForm(); }

	/// <summary>
	/// Shows the module whose navigation link has exactly this caption, then returns whatever
	/// ModulesInfo reports as current; callers cast it to the type they expect.
	/// </summary>
	internal static ModuleBase Show(MainForm form, string module) {
		Ui.StartedBeside(typeof(MainForm), () => { Part016Tests.Show(form, module); return 0; });
		Ui.Pump();
		return ModulesInfo.CurrentModule;
	}

	/// <summary>
	/// The casts throw InvalidCastException for a module without a grid or for a main view that is
	/// not a GridView.
	/// </summary>
	static GridView View(ModuleBase module) { return (GridView)((GridModuleBase)module).GridControl.MainView; }

	static GridViewInfo Info(GridView view) { return Ui.Field<GridViewInfo>(view, "viewInfo"); }

	/// <summary>
	/// Tries row handles 0 to 99 and returns the first whose cell equals the value. Equals compares
	/// boxed values, so the value's type must match the column's type. If no row matches in those
	/// 100 rows, First throws InvalidOperationException.
	/// </summary>
	static int RowOf(GridView view, string column, object value) { return Enumerable.Range(0, 100).First(r => Equals(view.GetRowCellValue(r, view.Columns[column]), value)); }

	static void Press(BaseEdit editor, Keys key) { Ui.Call(editor, "OnKeyDown", new KeyEventArgs(key)); }

	[Fact]
	public void InplaceEditorsAreTheColumnsOwnAndWriteTheirValuesBack() {
		using(MainForm form = NewForm()) {
			GridView view = View(Show(form, "Inplace Editors"));
			// values[i] is written into column fields[i] of row 0, the row the checks below read.
			object[] values = { 8, 3, "1 box", 20m, 5m, new DateTime(2004, 1, 2), true };
			string[] fields = { "CategoryID", "SupplierID", "QuantityPerUnit", "UnitPrice", "UnitsInStock", "ReorderDate", "Discontinued" };
			for(int i = 0; i < fields.Length; i++) {
				view.FocusedColumn = view.Columns[fields[i]];
				Ui.Call(view, "ProcessKey", Keys.F2);
				// Both type names are cut down before comparing, so RepositoryItemSpinEdit becomes
				// Spin and SpinEdit becomes Spin. This proves the open editor is the kind the
				// column's repository item creates.
				Assert.Equal(view.Columns[fields[i]].ColumnEdit.GetType().Name.Replace("RepositoryItem", "").Replace("Edit", ""), view.ActiveEditor.GetType().Name.Replace("Edit", ""));
				view.ActiveEditor.EditValue = values[i];
				// Enter commits the value and closes the editor, which is why ActiveEditor is null
				// next.
				Press(view.ActiveEditor, Keys.Enter);
				Assert.Null(view.ActiveEditor);
				// Comparing the ToString texts lets one check cover the ints, strings, decimals,
				// date and bool.
				Assert.Equal(values[i].ToString(), view.GetRowCellValue(0, view.Columns[fields[i]]).ToString());
			}
		}
	}

	[Fact]
	public void SpreadSheetNumbersRowsLettersColumnsAndEditsTheCellTheKeysReach() {
		using(MainForm form = NewForm()) {
			GridView view = View(Show(form, "SpreadSheet"));
			// Joining every caption must give exactly A to Z, so the sheet has 26 columns in
			// letter order.
			Assert.Equal("ABCDEFGHIJKLMNOPQRSTUVWXYZ", string.Concat(view.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.Caption)));
			string[] numbers = new string[3];
			// Records the indicator text for row handles 0 to 2 only; negative handles, which are
			// not data rows, are skipped.
			view.CustomDrawRowIndicator += (sender, e) => { if(e.RowHandle >= 0 && e.RowHandle < 3) numbers[e.RowHandle] = e.Info.DisplayText; };
			// Drawing into a bitmap makes the grid paint, which raises CustomDrawRowIndicator for
			// the rows shown.
			view.GridControl.DrawToBitmap(new System.Drawing.Bitmap(view.GridControl.Width, view.GridControl.Height), view.GridControl.ClientRectangle);
			Assert.Equal(new[] { "1", "2", "3" }, numbers);
			// Starting at the first cell, two Downs and a Right reach row 2 in column B, and Enter
			// opens the editor there.
			foreach(Keys key in new[] { Keys.Down, Keys.Down, Keys.Right, Keys.Enter }) Ui.Call(view, "ProcessKey", key);
			view.ActiveEditor.EditValue = "42";
			// Escape discards the typed 42, so the cell keeps its original text.
			Press(view.ActiveEditor, Keys.Escape);
			Assert.Equal("24 - 12 oz bottles", view.GetRowCellValue(2, view.Columns["B"]));
			// F2 reopens the editor on the same cell; this time Enter commits.
			Ui.Call(view, "ProcessKey", Keys.F2);
			view.ActiveEditor.EditValue = "42";
			Press(view.ActiveEditor, Keys.Enter);
			Assert.Equal("42", view.GetRowCellValue(2, view.Columns["B"]));
		}
	}

	[Fact]
	public void RowHeightAndAutoPreviewMakeRowsWithLongerNotesTaller() {
		using(MainForm form = NewForm()) {
			foreach(string module in new[] { "Row Height", "Auto Preview" }) {
				GridView view = View(Show(form, module));
				GridViewInfo info = Info(view);
				// Both modules go through the same check, comparing Fuller's row height with
				// Peacock's row height.
				int fuller = info.GetDataRowHeight(RowOf(view, "LastName", "Fuller")), peacock = info.GetDataRowHeight(RowOf(view, "LastName", "Peacock"));
				// The module name is the failure message, so a failure shows which module broke.
				Assert.True(peacock < info.DataRowHeight + info.RowHeight && fuller > peacock, module);
			}
		}
	}

	[Fact]
	public void FixedBandStaysWhileTheOtherBandsScrollSideways() {
		using(MainForm form = NewForm()) {
			GridView view = View(Show(form, "Fixed Bands"));
			// Left edges of ProductName, in the fixed band, and UnitPrice, in a scrolling band,
			// before scrolling.
			int[] before = new[] { "ProductName", "UnitPrice" }.Select(c => Info(view).GetColumnBounds(view.Columns[c]).X).ToArray();
			Ui.Call(view.GridControl, "ScrollView", 100, false);
			// After a 100-pixel sideways scroll, the fixed column keeps its X and the other moves
			// left by exactly 100; for example, a UnitPrice at 400 must land at 300.
			Assert.Equal(new[] { before[0], before[1] - 100 }, new[] { "ProductName", "UnitPrice" }.Select(c => Info(view).GetColumnBounds(view.Columns[c]).X));
		}
	}

	[Fact]
	public void HundredThousandRecordsSortAndGroupLayingOutOnlyTheRowsInSight() {
		using(MainForm form = NewForm()) {
			GridView view = View(Show(form, "100 000 Records"));
			Assert.Equal(100000, Ui.Call(view, "get_DataRowCount"));
			// Fewer than 60 laid-out rows for 100000 data rows shows that layout covers only the
			// rows in view.
			Assert.True(Info(view).Rows.Count < 60);
			Ui.Call(view, "SortByClick", view.Columns["Quantity"]);
			// After an ascending sort on Quantity, row 0 holds 1 and the last row, handle 99999,
			// holds 99.
			Assert.Equal(new object[] { 1, 99 }, new[] { 0, 99999 }.Select(r => view.GetRowCellValue(r, view.Columns["Quantity"])));
			view.Columns["Product"].GroupIndex = 0;
			// Grouping by Product leaves 18 visible rows, the group rows.
			Assert.Equal(18, ((System.Collections.Generic.IList<int>)Ui.Call(view, "get_VisibleRows")).Count);
		}
	}

	[Fact]
	public void BoundEditorsAndGridFollowOneRowAndEachOthersEdits() {
		using(MainForm form = NewForm()) {
			// The caption contains CR LF because the navigation link's caption must match exactly.
			ModuleBase module = Show(form, "Editors OLEDB Binding\r\nAnd XtraGrid Binding");
			GridView view = View(module);
			TextEdit name = Ui.Field<TextEdit>(module, "txtProductName");
			Assert.Equal("Exotic Liquids", Ui.Field<LookUpEdit>(module, "lkeSupplier").Text);
			view.FocusedRowHandle = 2;
			Assert.Equal("Aniseed Syrup", name.EditValue);
			// Moving focus from the text editor to the grid is what lets the edited name reach row
			// 2; the check then waits until the cell shows it.
			name.Focus();
			name.EditValue = "Anise";
			view.GridControl.Focus();
			Assert.True(Ui.PumpUntil(() => "Anise".Equals(view.GetRowCellValue(2, view.Columns["ProductName"]))));
			// In the other direction, setting the cell updates the bound editor at once, with no
			// focus change.
			view.SetRowCellValue(2, view.Columns["ProductName"], "Syrup");
			Assert.Equal("Syrup", name.EditValue);
		}
	}

	[Fact]
	public void MasterDetailBindingMovesTheSupplierEditorsAndItsProductsTogether() {
		using(MainForm form = NewForm()) {
			ModuleBase module = Show(form, "OLEDB Binding\r\n(master-detail)");
			// Two Next clicks from the first supplier reach the third of six.
			for(int i = 0; i < 2; i++) Ui.Field<SimpleButton>(module, "btnNext").PerformClick();
			Assert.Equal("Grandma Kelly's Homestead", Ui.Field<TextEdit>(module, "txtCompanyName").EditValue);
			Assert.Equal("Supplier 3 of 6", Ui.Field<Label>(module, "lblPosition").Text);
			// The detail grid holds exactly three products, and all of them belong to supplier 3.
			Assert.Equal(new object[] { 3, 3, 3 }, Enumerable.Range(0, (int)Ui.Call(View(module), "get_DataRowCount")).Select(r => View(module).GetRowCellValue(r, View(module).Columns["SupplierID"])));
		}
	}

	[Fact]
	public void PropertiesShowsThePickedEditorsPropertiesAndChangesApplyAtOnce() {
		using(MainForm form = NewForm()) {
			ModuleBase module = Show(form, "Properties");
			ListBox list = Ui.Field<ListBox>(module, "lbEditors");
			// Picking a type in the list makes the module put an editor of that type in its editor
			// field and show that editor's Properties in the property grid.
			list.SelectedItem = typeof(CheckEdit);
			CheckEdit check = Ui.Field<CheckEdit>(module, "editor");
			Assert.Same(check.Properties, Ui.Field<PropertyGrid>(module, "pgProperties").SelectedObject);
			// Caption is set through the type descriptor, the way a property grid does it, and
			// must show on the check box at once.
			TypeDescriptor.GetProperties(check.Properties)["Caption"].SetValue(check.Properties, "Paid");
			Assert.Equal("Paid", check.Text);
		}
	}
}

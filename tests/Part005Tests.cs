/*
 * Tests a vertical grid form with two checked lists: one mirrors the grid's ViewOptions flags and
 * the other its BehaviorOptions. AssertBoxes compares a list with a flags type and an options
 * value. ToggleBox flips one box with Space, and Drawing renders a control to bytes so that two
 * renderings can be compared.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Demos.Tutorial.Options;
using Xunit;

public class Part005Tests {
	/// <summary>Asserts one box per flag but None, checked where the options hold the flag.</summary>
	internal static void AssertBoxes(CheckedListBoxControl list, Type flags, int options) {
		// Enum.GetValues returns members sorted by value, so the boxes must follow that order.
		Enum[] expected = Enum.GetValues(flags).Cast<Enum>().Where(f => Convert.ToInt32(f) != 0).ToArray();
		Assert.Equal(expected, list.Items.Cast<CheckedListBoxItem>().Select(i => i.Value));
		// A box is checked when its flag shares a bit with the options; with options 5 and flags
		// 1, 2 and 4 this gives true, false, true.
		Assert.Equal(expected.Select(f => (Convert.ToInt32(f) & options) != 0), Enumerable.Range(0, list.Items.Count).Select(list.GetItemChecked));
	}

	/// <summary>Checks or unchecks a flag's box with Space, as the user does.</summary>
	internal static void ToggleBox(CheckedListBoxControl list, object flag) {
		// IndexOf compares boxed values with Equals, so the flag must be of the list's enum type;
		// a missing flag gives index -1.
		list.SelectedIndex = list.Items.Cast<CheckedListBoxItem>().Select(i => i.Value).ToList().IndexOf(flag);
		Ui.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Space));
	}

	static byte[] Drawing(Control control) {
		Bitmap bitmap = new Bitmap(control.Width, control.Height);
		control.DrawToBitmap(bitmap, control.ClientRectangle);
		// The bytes serve only to test two renderings of the same control for equality.
		return (byte[])new ImageConverter().ConvertTo(bitmap, typeof(byte[]));
	}

	[Fact]
	public void EachFlagHasABoxCheckedAsTheGridOptions() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			VGridControl grid = Ui.Field<VGridControl>(form, "vGridControl1");
			AssertBoxes(Ui.Field<CheckedListBoxControl>(form, "checkedListBox1"), typeof(ViewOptionsFlags), (int)grid.ViewOptions);
			AssertBoxes(Ui.Field<CheckedListBoxControl>(form, "checkedListBox2"), typeof(BehaviorOptionsFlags), (int)grid.BehaviorOptions);
		}
	}

	[Fact]
	public void UncheckingHorzLinesClearsTheFlagAndTheLinesAndCheckingBringsThemBack() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			VGridControl grid = Ui.Field<VGridControl>(form, "vGridControl1");
			CheckedListBoxControl list = Ui.Field<CheckedListBoxControl>(form, "checkedListBox1");
			byte[] before = Drawing(grid);
			ToggleBox(list, ViewOptionsFlags.ShowHorzLines);
			Assert.Equal(ViewOptionsFlags.None, grid.ViewOptions & ViewOptionsFlags.ShowHorzLines);
			// Removing the flag must change the picture, and restoring it must give back the same
			// bytes as before.
			Assert.NotEqual(before, Drawing(grid));
			ToggleBox(list, ViewOptionsFlags.ShowHorzLines);
			Assert.Equal(ViewOptionsFlags.ShowHorzLines, grid.ViewOptions & ViewOptionsFlags.ShowHorzLines);
			Assert.Equal(before, Drawing(grid));
		}
	}
}

/*
 * Checks an options tutorial form whose two checked list boxes mirror a tree list's ViewOptions
 * and BehaviorOptions flags: every box matches the current flags, and toggling Editable turns
 * in-place editing off and on again. Box checks and toggles reuse helpers from Part005Tests.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Demos.Tutorial.Options;
using Xunit;

public class Part012Tests {
	[Fact]
	public void EachFlagHasABoxCheckedAsTheTreeOptions() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			TreeList tree = Ui.Field<TreeList>(form, "treeList1");
			Part005Tests.AssertBoxes(Ui.Field<CheckedListBoxControl>(form, "checkedListBox1"), typeof(ViewOptionsFlags), (int)tree.ViewOptions);
			Part005Tests.AssertBoxes(Ui.Field<CheckedListBoxControl>(form, "checkedListBox2"), typeof(BehaviorOptionsFlags), (int)tree.BehaviorOptions);
		}
	}

	[Fact]
	public void UncheckingEditableStopsTheEditorAndCheckingBringsItBack() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			TreeList tree = Ui.Field<TreeList>(form, "treeList1");
			CheckedListBoxControl list = Ui.Field<CheckedListBoxControl>(form, "checkedListBox2");
			// The tree's first child control is taken as the in-place editor, which F2 shows only
			// while Editable is set.
			Control editor = tree.Controls[0];
			Part005Tests.ToggleBox(list, BehaviorOptionsFlags.Editable);
			// Masking with Editable gives None once the box clears the flag.
			Assert.Equal(BehaviorOptionsFlags.None, tree.BehaviorOptions & BehaviorOptionsFlags.Editable);
			Ui.Call(tree, "OnKeyDown", new KeyEventArgs(Keys.F2));
			Assert.False(editor.Visible);
			Part005Tests.ToggleBox(list, BehaviorOptionsFlags.Editable);
			Ui.Call(tree, "OnKeyDown", new KeyEventArgs(Keys.F2));
			Assert.True(editor.Visible);
		}
	}
}

/*
 * Tests a popup editor whose text names its own Anchor edges. Opening the editor binds
 * popupContainerControl1 to it and checks the list boxes that match the current anchor. Enter in
 * the list writes the checked edges back to Anchor and closes the popup, while cancelling drops
 * the changes. As the expected arrays show, the first three boxes are Top, Left and Right.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Tutorial.EditorsPopupContainerEdit;
using Xunit;

public class Part003Tests {
	static CheckState[] Checks(CheckedListBoxControl list) {
		return list.Items.Cast<CheckedListBoxItem>().Select(i => i.CheckState).ToArray();
	}

	/// <summary>
	/// Short names keep the expected CheckState arrays readable.
	/// </summary>
	static readonly CheckState On = CheckState.Checked, Off = CheckState.Unchecked;

	[Fact]
	public void EditorStartsWithItsAnchorAndThePopupChecksThoseEdges() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			PopupContainerEdit edit = Ui.Field<PopupContainerEdit>(form, "popupContainerEdit1");
			Assert.Equal("Top, Left, Right", edit.Text);
			edit.ShowPopup();
			Assert.Same(edit, Ui.Field<PopupContainerControl>(form, "popupContainerControl1").OwnerEdit);
			Assert.Equal(new[] { On, On, On, Off }, Checks(Ui.Field<CheckedListBoxControl>(form, "checkedListBoxControl1")));
		}
	}

	[Fact]
	public void SelectAllChecksEveryEdgeAndUnselectAllClearsThem() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			CheckedListBoxControl list = Ui.Field<CheckedListBoxControl>(form, "checkedListBoxControl1");
			Ui.Field<PopupContainerEdit>(form, "popupContainerEdit1").ShowPopup();
			Ui.Field<SimpleButton>(form, "simpleButton1").PerformClick();
			Assert.Equal(new[] { On, On, On, On }, Checks(list));
			Ui.Field<SimpleButton>(form, "simpleButton2").PerformClick();
			Assert.Equal(new[] { Off, Off, Off, Off }, Checks(list));
		}
	}

	[Fact]
	public void EnterInTheListSetsTheCheckedAnchorAndEscapeKeepsIt() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			PopupContainerEdit edit = Ui.Field<PopupContainerEdit>(form, "popupContainerEdit1");
			CheckedListBoxControl list = Ui.Field<CheckedListBoxControl>(form, "checkedListBoxControl1");
			SimpleButton unselectAll = Ui.Field<SimpleButton>(form, "simpleButton2");
			edit.ShowPopup();
			// Focus starts on the first box, so Down moves to Left and Space unchecks it, leaving
			// Top and Right for Enter to commit.
			Ui.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Down));
			Ui.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Space));
			Ui.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			Assert.False(edit.IsPopupOpen);
			// Closing the popup releases it from the editor.
			Assert.Null(Ui.Field<PopupContainerControl>(form, "popupContainerControl1").OwnerEdit);
			Assert.Equal(AnchorStyles.Top | AnchorStyles.Right, edit.Anchor);
			Assert.Equal("Top, Right", edit.Text);
			edit.ShowPopup();
			Assert.Equal(new[] { On, Off, On, Off }, Checks(list));
			// Unselect all followed by a cancel must leave the committed anchor untouched.
			unselectAll.PerformClick();
			edit.CancelPopup();
			Assert.Equal("Top, Right", edit.Text);
			edit.ShowPopup();
			// Committing with nothing checked gives AnchorStyles.None, which the text shows as
			// "None".
			unselectAll.PerformClick();
			Ui.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			Assert.Equal(AnchorStyles.None, edit.Anchor);
			Assert.Equal("None", edit.Text);
		}
	}

	[Fact]
	public void PropertyGridChangesTheEditor() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			PopupContainerEdit edit = Ui.Field<PopupContainerEdit>(form, "popupContainerEdit1");
			object shown = Ui.Field<PropertyGrid>(form, "propertyGrid1").SelectedObject;
			Assert.Same(edit.Properties, shown);
			// A read-only editor refuses to open its popup.
			TypeDescriptor.GetProperties(shown)["ReadOnly"].SetValue(shown, true);
			edit.ShowPopup();
			Assert.False(edit.IsPopupOpen);
		}
	}
}

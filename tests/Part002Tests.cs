/*
 * Tests a form with three parts: a design-time image editor bound to a property grid, a button
 * that adds a second image editor at run time, and a label. The label reports that editor's
 * EditValueChanged events with the new image's type and size, or null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Tutorial.EditorsImageEdit;
using Xunit;

public class Part002Tests {
	[Fact]
	public void PropertyGridChangesTheDesignTimeEditor() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			ImageEdit edit = Ui.Field<ImageEdit>(form, "imageEdit1");
			object shown = Ui.Field<PropertyGrid>(form, "propertyGrid1").SelectedObject;
			Assert.Same(edit.Properties, shown);
			// Writing through the property descriptor follows the same path the PropertyGrid
			// itself uses.
			TypeDescriptor.GetProperties(shown)["PopupFormSize"].SetValue(shown, new Size(120, 90));
			edit.ShowPopup();
			Assert.Equal(new Size(120, 90), edit.GetPopupEditForm().Size);
		}
	}

	[Fact]
	public void ButtonAddsAnImageEditorBelowLabel1Once() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			SimpleButton button = Ui.Field<SimpleButton>(form, "simpleButton1");
			button.PerformClick();
			ImageEdit edit = Ui.Field<ImageEdit>(form, "rtImageEdit");
			Assert.Same(Ui.Field<Panel>(form, "panel1"), edit.Parent);
			// The new editor sits 10 pixels in from the left and 10 pixels below label1, sized 150
			// by 20.
			Assert.Equal(new Rectangle(10, Ui.Field<Label>(form, "label1").Bottom + 10, 150, 20), edit.Bounds);
			// The button disables itself, so a second click cannot add another editor.
			Assert.False(button.Enabled);
		}
	}

	[Fact]
	public void AnImageGivenInThePopupReportsItsSizeAndDeletingReportsNull() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			Ui.Field<SimpleButton>(form, "simpleButton1").PerformClick();
			ImageEdit edit = Ui.Field<ImageEdit>(form, "rtImageEdit");
			Label lbEvent = Ui.Field<Label>(form, "lbEvent");
			edit.ShowPopup();
			PictureEdit picture = (PictureEdit)edit.GetPopupEditForm();
			picture.Image = new Bitmap(12, 8);
			Assert.Equal("EditValueChanged: new value System.Drawing.Bitmap image size {Width=12, Height=8}", lbEvent.Text);
			// Delete in the popup picture also clears the owning editor's image.
			Ui.Call(picture, "OnKeyDown", new KeyEventArgs(Keys.Delete));
			Assert.Null(edit.Image);
			Assert.Equal("EditValueChanged: new value  null", lbEvent.Text);
		}
	}
}

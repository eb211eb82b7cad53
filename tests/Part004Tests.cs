/*
 * Tests a form with four option boxes, each paired by number with a style controller whose font it
 * displays. The checked option's controller is applied to every editor in pnlEditors and shown in
 * the pgMain grid. Edits made in the grid are pushed back to the editors and to the option when
 * the grid reports a changed value.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Demos.Tutorial.EditorsStyleController;
using Xunit;

public class Part004Tests {
	/// <summary>
	/// Only BaseEdit children count; labels and other controls in the panel are left out.
	/// </summary>
	static BaseEdit[] Editors(Form1 form) { return Ui.Field<Panel>(form, "pnlEditors").Controls.OfType<BaseEdit>().ToArray(); }

	/// <summary>
	/// Presses the left button at (5, 5) inside the box, the way a user's click begins.
	/// </summary>
	static void Click(CheckEdit edit) { Ui.Call(edit, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }

	[Fact]
	public void OptionTwoStartsCheckedAndCheckingAnotherAppliesItsControllerToTheEditors() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			CheckEdit[] options = Enumerable.Range(1, 4).Select(i => Ui.Field<CheckEdit>(form, "radioButton" + i)).ToArray();
			StyleController[] controllers = Enumerable.Range(1, 4).Select(i => Ui.Field<StyleController>(form, "styleController" + i)).ToArray();
			PropertyGrid grid = Ui.Field<PropertyGrid>(form, "pgMain");
			// Option two, at index 1, is the one checked at start.
			Assert.Equal(new[] { false, true, false, false }, options.Select(o => o.Checked));
			Assert.Equal(controllers.Select(c => c.Style.Font), options.Select(o => o.Font));
			Assert.Equal(11, Editors(form).Length);
			Assert.All(Editors(form), e => Assert.Same(controllers[1].Style.Font, e.Font));
			Assert.Same(controllers[1], grid.SelectedObject);

			// Clicking the same option twice leaves it checked, so the options act like radio
			// buttons rather than toggles.
			Click(options[2]);
			Click(options[2]);
			Assert.Equal(new[] { false, false, true, false }, options.Select(o => o.Checked));
			Assert.All(Editors(form), e => Assert.Same(controllers[2], e.StyleController));
			Assert.All(Editors(form), e => Assert.Equal(controllers[2].Style.BorderStyle, e.BorderStyle));
			Assert.Same(controllers[2], grid.SelectedObject);

			TextEdit text = Ui.Field<TextEdit>(form, "textEdit1");
			// Once the controller is removed, the editor falls back to the window colour and the
			// default font, which shows that both came from the controller.
			text.StyleController = null;
			Assert.Equal(SystemColors.Window, text.BackColor);
			Assert.Equal(Control.DefaultFont, text.Font);
		}
	}

	[Fact]
	public void AFontSetInTheGridReachesTheEditorsAndTheOptionButton() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			PropertyGrid grid = Ui.Field<PropertyGrid>(form, "pgMain");
			// Reads the selected controller's Style through descriptors, as the grid does.
			object style = TypeDescriptor.GetProperties(grid.SelectedObject)["Style"].GetValue(grid.SelectedObject);
			PropertyDescriptor font = TypeDescriptor.GetProperties(style)["Font"];
			object old = font.GetValue(style);
			Font big = new Font("Arial", 14f);
			font.SetValue(style, big);
			// PropertyDescriptor.SetValue does not raise the grid's PropertyValueChanged event, so
			// the test raises it itself to let the form push the new font out.
			Ui.Call(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(null, old));
			Assert.All(Editors(form), e => Assert.Same(big, e.Font));
			// radioButton2 is the option checked at start, so its font follows its controller.
			Assert.Same(big, Ui.Field<CheckEdit>(form, "radioButton2").Font);
		}
	}

	[Fact]
	public void OnlyTheDeleteButtonClearsTheImage() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			ImageEdit edit = Ui.Field<ImageEdit>(form, "imageEdit1");
			EditorButton[] buttons = edit.Properties.Buttons.Cast<EditorButton>().ToArray();
			Assert.Equal(new[] { ButtonPredefines.Combo, ButtonPredefines.Delete }, buttons.Select(b => b.Kind).ToArray());
			Assert.NotNull(edit.Image);
			// The combo button only opens the popup; just the delete button clears the image.
			edit.PerformClick(buttons[0]);
			Assert.NotNull(edit.Image);
			edit.PerformClick(buttons[1]);
			Assert.Null(edit.Image);
		}
	}

	[Fact]
	public void TheButtonEditorsButtonShowsTheMessage() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			ButtonEdit edit = Ui.Field<ButtonEdit>(form, "buttonEdit1");
			Ui.WithModal(() => edit.PerformClick(edit.Properties.Buttons[0]), box => {
				Assert.Equal("Button Click", box.Text);
				// The message text is read from the box's msgbox_text field.
				Assert.Equal("You pressed the button!", Ui.Field<string>(box, "msgbox_text"));
			}, form);
		}
	}
}

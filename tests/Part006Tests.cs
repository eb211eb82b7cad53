/*
 * Tests a picture editor form with three parts. A property grid edits the design-time editor's
 * Properties, a button adds a run-time picture editor below label1, and a label reports that
 * editor's EditValueChanged events. Images are loaded through the editor's context menu, which
 * opens a file dialog that this test drives one control at a time.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Tutorial.EditorsPictureEdit;
using Xunit;

public class Part006Tests {
	/// <summary>
	/// Samples the pixel at the centre of the editor's rendering.
	/// </summary>
	static Color MiddleColor(PictureEdit edit) {
		using(Bitmap bitmap = new Bitmap(edit.Width, edit.Height)) {
			edit.DrawToBitmap(bitmap, new Rectangle(Point.Empty, edit.Size));
			return bitmap.GetPixel(edit.Width / 2, edit.Height / 2);
		}
	}

	[Fact]
	public void PropertyGridSizeModeStretchesTheDesignTimePicture() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			PictureEdit edit = Ui.Field<PictureEdit>(form, "pictureEdit1");
			Bitmap red = new Bitmap(10, 10);
			using(Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
			edit.Image = red;
			// Under the starting size mode, the 10 by 10 image does not reach the centre pixel.
			Assert.NotEqual(Color.Red.ToArgb(), MiddleColor(edit).ToArgb());
			object shown = Ui.Field<PropertyGrid>(form, "propertyGrid1").SelectedObject;
			Assert.Same(edit.Properties, shown);
			TypeDescriptor.GetProperties(shown)["SizeMode"].SetValue(shown, DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch);
			// Stretch scales the image over the whole editor, so the centre turns red.
			Assert.Equal(Color.Red.ToArgb(), MiddleColor(edit).ToArgb());
		}
	}

	[Fact]
	public void ButtonAddsAPictureEditorBelowLabel1Once() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			SimpleButton button = Ui.Field<SimpleButton>(form, "simpleButton1");
			button.PerformClick();
			PictureEdit edit = Ui.Field<PictureEdit>(form, "rtPictureEdit");
			Assert.Same(Ui.Field<Panel>(form, "panel1"), edit.Parent);
			// The editor sits 10 pixels in from the left and 10 below label1, sized 150 by 100.
			Assert.Equal(new Rectangle(10, Ui.Field<Label>(form, "label1").Bottom + 10, 150, 100), edit.Bounds);
			Assert.False(button.Enabled);
		}
	}

	[Fact]
	public void MenuLoadReportsTheImageSizeAndDeleteReportsNullUnlessReadOnly() {
		string file = Path.Combine(Path.GetTempPath(), "part006-load.bmp");
		// A fixed file name means each run overwrites the file the previous run wrote.
		new Bitmap(30, 20).Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			Ui.Field<SimpleButton>(form, "simpleButton1").PerformClick();
			PictureEdit edit = Ui.Field<PictureEdit>(form, "rtPictureEdit");
			Label lbEvent = Ui.Field<Label>(form, "lbEvent");
			ToolStripItem[] menu = edit.ContextMenuStrip.Items.Cast<ToolStripItem>().ToArray();
			Ui.WithModal(() => menu.First(i => i.Text == "Load...").PerformClick(), dialog => {
				Control[] all = dialog.Controls.Cast<Control>().ToArray();
				// The empty combo box is taken as the file-name field; the path is typed into it
				// and then Open is pressed.
				all.OfType<ComboBox>().First(c => c.Text == "").Text = file;
				all.OfType<Button>().First(b => b.Text == "Open").PerformClick();
			}, form);
			Assert.Equal("EditValueChanged: new value System.Drawing.Bitmap image size {Width=30, Height=20}", lbEvent.Text);
			// Read-only blocks the Delete item, so the image stays.
			edit.Properties.ReadOnly = true;
			menu.First(i => i.Text == "Delete").PerformClick();
			Assert.NotNull(edit.Image);
			edit.Properties.ReadOnly = false;
			menu.First(i => i.Text == "Delete").PerformClick();
			// Once the editor is editable again, Delete clears the image and the label reports
			// null.
			Assert.Equal("EditValueChanged: new value  null", lbEvent.Text);
		}
	}
}

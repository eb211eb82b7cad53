/*
 * A Windows Forms demo window for the Picture editor. On load it shows pictureEdit1's Properties
 * in a PropertyGrid and sets a hint caption. A button click builds one more PictureEdit inside
 * panel1 and subscribes it to a handler that writes each new value and image size into lbEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraEditors.Tutorial.EditorsPictureEdit {
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form {
		private DevExpress.Utils.Frames.NotePanel pnlHint;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private System.Windows.Forms.Label label1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private System.Windows.Forms.Label lbEvent;
		private PictureEdit pictureEdit1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ){
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Windows Forms requires a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		private static void Main() {
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e) {
			// Changes made in the grid are applied directly to pictureEdit1's settings.
			propertyGrid1.SelectedObject = pictureEdit1.Properties;
			pnlHint.Caption = "This demo illustrates how to use the Picture editor.";
			new DevExpress.Utils.LookAndFeelMenu(this, defaultLookAndFeel1, "XtraEditors: Picture Edit by Developer Express inc.");
		}

		private void simpleButton1_Click(object sender, System.EventArgs e) {
			// Places the editor 10 pixels below label1, 150 by 100 pixels; for example,
			// label1.Bottom of 40 gives a top of 50.
			rtPictureEdit = CreatePictureEdit(new Rectangle(10, label1.Bottom + 10, 150, 100), panel1);
			// Disabling the button stops a second click from adding another editor and overwriting
			// rtPictureEdit.
			simpleButton1.Enabled = false;
		}

		private PictureEdit CreatePictureEdit(Rectangle bounds, System.Windows.Forms.Control container) {
			PictureEdit result = new PictureEdit();
			result.Bounds = bounds;
			container.Controls.Add(result);
			result.EditValueChanged += new EventHandler(pictureEdit_EditValueChanged);
			return result;
		}

		private void pictureEdit_EditValueChanged(object sender, System.EventArgs e) {
			PictureEdit edit = sender as PictureEdit;
			// A 640x480 image yields the text " image size {Width=640, Height=480}".
			lbEvent.Text = "EditValueChanged: new value " + edit.Text + 
				(edit.Image != null ? " image size " + edit.Image.Size.ToString() : " null");
		}

		private System.Windows.Forms.Label label2;
		private PictureEdit rtPictureEdit;
	}

}

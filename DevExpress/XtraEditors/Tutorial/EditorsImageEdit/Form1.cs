/*
 * A demo form for the Image editor. On load, the property grid is bound to the settings of the
 * editor placed in the designer, and a hint and a look-and-feel menu are set up. A button adds a
 * second editor at runtime inside panel1 and then disables itself. The runtime editor reports each
 * value change through a shared handler that writes to lbEvent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraEditors.Tutorial.EditorsImageEdit {
	public partial class Form1 : System.Windows.Forms.Form {
		private DevExpress.Utils.Frames.NotePanel pnlHint;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private System.Windows.Forms.Label label1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private System.Windows.Forms.Label lbEvent;
        private DevExpress.XtraEditors.ImageEdit imageEdit1;
        private DevExpress.XtraEditors.ImageEdit rtImageEdit;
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
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e) {
			// Binding Properties instead of the editor shows its editor settings in the grid, and
			// grid edits change imageEdit1 directly.
			propertyGrid1.SelectedObject = imageEdit1.Properties;
			pnlHint.Caption = "This demo illustrates how to use the Image editor.";
			new DevExpress.Utils.LookAndFeelMenu(this, defaultLookAndFeel1, "XtraEditors: Image Edit by Example Software Inc.");
		}

        private void simpleButton1_Click(object sender, System.EventArgs e) {
            // Example: if label1.Bottom is 40, the new editor sits at (10, 50), is 150 by 20
            // pixels, and is placed in panel1.
            rtImageEdit = CreateImageEdit(new Rectangle(10, label1.Bottom + 10, 150, 20), panel1);
            // Disabling the button allows only one runtime editor, which rtImageEdit keeps.
            simpleButton1.Enabled = false;
        }

        private ImageEdit CreateImageEdit(Rectangle bounds, Control container) {
            ImageEdit imageEdit = new ImageEdit();
            imageEdit.Bounds = bounds;
            container.Controls.Add(imageEdit);
            imageEdit.EditValueChanged += new EventHandler(imageEdit_EditValueChanged);
            return imageEdit;
        }
        private void imageEdit_EditValueChanged(object sender, EventArgs e) {
            ImageEdit edit = sender as ImageEdit;
            // The text and image are read from the sender, so the label shows whichever editor
            // raised the event; with no image it ends in " null".
            lbEvent.Text = "EditValueChanged: new value " + edit.Text + (edit.Image != null ? " image size " + edit.Image.Size.ToString() : " null");
        }
	}
}

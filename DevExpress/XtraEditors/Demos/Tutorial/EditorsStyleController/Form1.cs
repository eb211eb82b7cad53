/*
 * Runs a WinForms demo in which the user picks one of four StyleController objects, applies it to
 * every editor in a panel, and edits that controller live in a property grid. On load, each radio
 * check gets its controller's font, and the second one is checked. A single CheckedChanged handler
 * maps a checked radio's AccessibleName to a controller. SetStyleController assigns that
 * controller to the editors and to the grid. Any later grid edit refreshes the radio fonts, so the
 * captions keep previewing their controllers.
 */
namespace DevExpress.XtraEditors.Demos.Tutorial.EditorsStyleController {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.ViewInfo;
	using DevExpress.Utils;
	
	public partial class Form1 : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel pnlEditors;
		private System.Windows.Forms.Panel pnlStyles;
		private DevExpress.XtraEditors.StyleController styleController1;
		private DevExpress.XtraEditors.StyleController styleController2;
		private DevExpress.XtraEditors.StyleController styleController3;
		private System.Windows.Forms.PropertyGrid pgMain;
		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraEditors.CheckEdit radioButton1;
		private DevExpress.XtraEditors.CheckEdit radioButton3;
		private DevExpress.XtraEditors.CheckEdit radioButton2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		private DevExpress.XtraEditors.CheckEdit radioButton4;
		private StyleController styleController4;
		private TextEdit textEdit1;
		private ButtonEdit buttonEdit1;
		private CheckEdit checkEdit1;
		private SpinEdit spinEdit1;
		private ComboBoxEdit comboBoxEdit1;
		private ImageComboBoxEdit imageComboBoxEdit1;
		private DateEdit dateEdit1;
		private ColorEdit colorEdit1;
		private CalcEdit calcEdit1;
		private MemoExEdit memoExEdit1;
		private ImageEdit imageEdit1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
#region Service Variables
		private System.ComponentModel.IContainer components;
		private DevExpress.Utils.Frames.NotePanel pnlHint;
#endregion
		public Form1() {
			InitializeComponent();
		}

		/// <summary>
		/// Owned components are released only on an explicit dispose, and the base call always
		/// runs.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}


		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e) {
			// Fonts are set before a controller is chosen, so each caption shows its own
			// controller's font from the start.
			SetRadioStyle();
			this.radioButton2.Checked = true;
			pnlHint.Caption = "This example demonstrates how to use StyleController for the XtraEditors.";
			new DevExpress.Utils.LookAndFeelMenu(this, defaultLookAndFeel1, "Style Controller for the XtraEditors by Developer Express inc.");
		}

		void SetStyleController(StyleController sc) {
			foreach(System.Windows.Forms.Control c in pnlEditors.Controls) {
				// Controls in the panel that are not BaseEdit descendants are skipped, since only
				// editors accept a StyleController.
				if(c is BaseEdit) ((BaseEdit)c).StyleController = sc;
			}
			// Selecting the controller in the grid makes later property edits go to the active
			// controller, which the editors then pick up.
			pgMain.SelectedObject = sc;
		}

		private void radioButton1_CheckedChanged(object sender, System.EventArgs e) {
			CheckEdit edit = sender as CheckEdit;
			// Clearing a check also raises this event, so returning when unchecked means a switch
			// applies one controller, not two. An AccessibleName outside "1" to "4" matches no
			// case and changes nothing.
			if(edit == null || !edit.Checked) return;
			switch(edit.AccessibleName) {
				case "1" : 
					SetStyleController(styleController1);
					break;
				case "2" : 
					SetStyleController(styleController2);
					break;
				case "3" : 
					SetStyleController(styleController3);
					break;
				case "4" : 
					SetStyleController(styleController4);
					break;
			}
		}

		void SetRadioStyle() {
			// Fonts are assigned once rather than bound, so they are refreshed after each grid
			// edit.
			radioButton1.Font = styleController1.Style.Font;
            radioButton2.Font = styleController2.Style.Font;
            radioButton3.Font = styleController3.Style.Font;
            radioButton4.Font = styleController4.Style.Font;
		}

		private void pgMain_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
			SetRadioStyle();
		}

		private void imageEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			// Only the predefined Delete button clears the image, and other buttons are ignored
			// here.
			if(e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete){
				imageEdit1.Image = null;
			}
		}

		private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			MessageBox.Show("You pressed the button!", "Button Click");
		}
	}
}

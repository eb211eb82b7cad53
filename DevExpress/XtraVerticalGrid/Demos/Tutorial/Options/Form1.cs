/*
 * A form that shows every named flag of the vertical grid's view and behavior option enums as
 * items in two checked lists. On load, each item is checked to match the grid's current options.
 * Checking or unchecking an item then sets or clears that flag on the grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraVerticalGrid.Demos.Tutorial.Options {
	public partial class Form1 : System.Windows.Forms.Form {
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox2;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraVerticalGrid.VGridControl vGridControl1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private System.ComponentModel.Container components = null;

		public Form1() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			// The designer's component container is disposed only on an explicit dispose, not
			// during finalization.
			if( disposing && components != null ) 
				components.Dispose();
			base.Dispose( disposing );
		}

		[STAThread]
		static void Main() {
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e) {
			new DevExpress.XtraVerticalGrid.Design.XViews(vGridControl1);
			InitViewOptions();
			InitBehaviorOptions();
			new DevExpress.Utils.LookAndFeelMenu(this, defaultLookAndFeel1, "VerticalGrid Options for the XtraVerticalGrid by Contoso Components inc.");
			label1.Text = "This example demonstrates how to manage XtraVerticalGrid settings via the View Options and Behaviour Options.";
		}
		private void InitViewOptions() {
			Array values = Enum.GetValues(typeof(ViewOptionsFlags));
			for(int i = 0; i < values.Length; i++) {
				ViewOptionsFlags flag = (ViewOptionsFlags)values.GetValue(i);
				// The None member is skipped by its name. If its value is zero, the bit test below
				// would always show it unchecked, and toggling it would change nothing.
				if(flag.ToString() == "None") continue;
				// An item starts checked when any of its flag's bits are set, so a flag covering
				// several bits shows checked even when only some of them are on.
				checkedListBox1.Items.Add(new CheckedListBoxItem(flag, (vGridControl1.ViewOptions & flag) != 0));
			}
		}
		private void InitBehaviorOptions() {
			Array values = Enum.GetValues(typeof(BehaviorOptionsFlags));
			for(int i = 0; i < values.Length; i++) {
				BehaviorOptionsFlags flag = (BehaviorOptionsFlags)values.GetValue(i);
				if(flag.ToString() == "None") continue;
				checkedListBox2.Items.Add(new CheckedListBoxItem(flag, (vGridControl1.BehaviorOptions & flag) != 0));
			}
		}

		private void checkedListBox1_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
			// The item value is the flag stored at load. The checked state ORs it in, and any
			// other state, including indeterminate, clears its bits with AND-NOT.
			ViewOptionsFlags flag = (ViewOptionsFlags)checkedListBox1.GetItemValue(e.Index);
			if(e.State == CheckState.Checked)
				vGridControl1.ViewOptions |= flag;
			else
				vGridControl1.ViewOptions &= ~flag;
		}
		private void checkedListBox2_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
			// Behavior flags are set or cleared the same way as the view flags above.
			BehaviorOptionsFlags flag = (BehaviorOptionsFlags)checkedListBox2.GetItemValue(e.Index);
			if(e.State == CheckState.Checked)
				vGridControl1.BehaviorOptions |= flag;
			else
				vGridControl1.BehaviorOptions &= ~flag;
		}
	}
}

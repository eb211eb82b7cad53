/*
 * A demo window that lets the user switch a tree list's view and behavior flags on and off through
 * two checked lists. The constructor builds the designer controls, passes the tree list to XViews,
 * and then fills each list with one item per flag. Each item starts checked when the tree list
 * already has that flag set, so the lists are filled after InitData has run. When the user checks
 * or unchecks an item, its handler sets or clears that flag on the tree list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;

namespace DevExpress.XtraTreeList.Demos.Tutorial.Options {
	public partial class Form1 : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraTreeList.TreeList treeList1;
		private System.Windows.Forms.Panel panel2;
		private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox1;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Splitter splitter1;
		private System.ComponentModel.Container components = null;

		public Form1() {
			InitializeComponent();
			this.InitData();
			this.InitViewOptions();
			this.InitBehaviorOptions();
			label1.Text = "This example demonstrates how to manage XtraTreeList settings via ViewOptions and Behaviour Options.";

		}

		protected override void Dispose( bool disposing ) {
			// Disposes the components container only during an explicit dispose, since components
			// stays null when the designer adds none.
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for the UI thread.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run(new Form1());
		}
		void InitData() {
			new DevExpress.XtraTreeList.Design.XViews(treeList1);
		}

		void InitViewOptions() {
			Array ar = Enum.GetValues(typeof(ViewOptionsFlags));
			for(int i = 0; i < ar.Length; i ++) {
				ViewOptionsFlags val = (ViewOptionsFlags)ar.GetValue(i);
				if(val.ToString() == "None") continue;
				// For example, an item is checked when ViewOptions contains the flag, because the
				// bitwise AND with that flag then gives a nonzero value.
				checkedListBox1.Items.Add(new CheckedListBoxItem(val,
					(treeList1.ViewOptions & val) != 0));
			}
		}
		
		void InitBehaviorOptions() {
			Array ar = Enum.GetValues(typeof(BehaviorOptionsFlags));
			for(int i = 0; i < ar.Length; i ++) {
				BehaviorOptionsFlags val = (BehaviorOptionsFlags)ar.GetValue(i);
				if(val.ToString() == "None") continue;
				checkedListBox2.Items.Add(new CheckedListBoxItem(val,
					(treeList1.BehaviorOptions & val) != 0));
			}
		}
		private void checkedListBox1_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
			// The item's stored value maps the row index back to its flag, and e.State holds the
			// new state: Checked ORs the flag in, and any other state clears it with AND NOT.
			ViewOptionsFlags val = (ViewOptionsFlags)checkedListBox1.GetItemValue(e.Index);
			if(e.State == System.Windows.Forms.CheckState.Checked)
				treeList1.ViewOptions |= val;
			else treeList1.ViewOptions &= ~val;
		}

		private void checkedListBox2_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
			BehaviorOptionsFlags val = (BehaviorOptionsFlags)checkedListBox2.GetItemValue(e.Index);
			if(e.State == System.Windows.Forms.CheckState.Checked)
				treeList1.BehaviorOptions |= val;
			else treeList1.BehaviorOptions &= ~val;
		}


	}
}

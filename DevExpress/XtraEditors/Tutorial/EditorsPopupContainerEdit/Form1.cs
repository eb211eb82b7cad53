/*
 * A demo form where a popup editor edits its own Anchor property through a checked list of the
 * four sides. On load the editor's text becomes its Anchor string. QueryPopUp checks each side
 * found in that text, and QueryResultValue applies the checked sides back to Anchor and returns
 * the new string as the result. The buttons check or clear every side, and Enter closes the popup.
 * The property grid shows the editor's Properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Tutorial.EditorsPopupContainerEdit
{
	public class Form1 : System.Windows.Forms.Form
	{
		private DevExpress.Utils.Frames.NotePanel pnlHint;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		PopupContainerControl popupContainerControl1;
		CheckedListBoxControl checkedListBoxControl1;
		System.Windows.Forms.Panel panel2;
		SimpleButton simpleButton2;
		SimpleButton simpleButton1;
		PopupContainerEdit popupContainerEdit1;
		System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			pnlHint = new DevExpress.Utils.Frames.NotePanel();
			panel1 = new System.Windows.Forms.Panel();
			popupContainerEdit1 = new DevExpress.XtraEditors.PopupContainerEdit();
			popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
			checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
			panel2 = new System.Windows.Forms.Panel();
			simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			label1 = new System.Windows.Forms.Label();
			splitter1 = new System.Windows.Forms.Splitter();
			propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(popupContainerEdit1.Properties)).BeginInit();
			popupContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(checkedListBoxControl1)).BeginInit();
			panel2.SuspendLayout();
			SuspendLayout();
			// 
			// pnlHint
			// 
			pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			pnlHint.Name = "pnlHint";
			pnlHint.Size = new System.Drawing.Size(444, 28);
			pnlHint.TabIndex = 2;
			// 
			// panel1
			// 
			panel1.Controls.AddRange(new System.Windows.Forms.Control[] {popupContainerEdit1, label1, popupContainerControl1});
			panel1.Dock = System.Windows.Forms.DockStyle.Left;
			panel1.Location = new System.Drawing.Point(0, 28);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(184, 278);
			panel1.TabIndex = 3;
			// 
			// popupContainerEdit1
			// 
			popupContainerEdit1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			popupContainerEdit1.EditValue = "";
			popupContainerEdit1.Location = new System.Drawing.Point(8, 8);
			popupContainerEdit1.Name = "popupContainerEdit1";
			popupContainerEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			popupContainerEdit1.Properties.PopupControl = popupContainerControl1;
			popupContainerEdit1.Size = new System.Drawing.Size(152, 19);
			popupContainerEdit1.TabIndex = 11;
			popupContainerEdit1.QueryPopUp += new System.ComponentModel.CancelEventHandler(popupContainerEdit1_QueryPopUp);
			popupContainerEdit1.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(popupContainerEdit1_QueryResultValue);
			// 
			// popupContainerControl1
			// 
			popupContainerControl1.Controls.AddRange(new System.Windows.Forms.Control[] {checkedListBoxControl1, panel2});
			popupContainerControl1.Location = new System.Drawing.Point(8, 124);
			popupContainerControl1.Name = "popupContainerControl1";
			popupContainerControl1.Size = new System.Drawing.Size(228, 136);
			popupContainerControl1.TabIndex = 10;
			// 
			// checkedListBoxControl1
			// 
			checkedListBoxControl1.CheckOnClick = true;
			checkedListBoxControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			checkedListBoxControl1.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Top", System.Windows.Forms.CheckState.Unchecked), new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Left", System.Windows.Forms.CheckState.Unchecked), new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Right", System.Windows.Forms.CheckState.Unchecked), new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Bottom", System.Windows.Forms.CheckState.Unchecked)});
			checkedListBoxControl1.Name = "checkedListBoxControl1";
			checkedListBoxControl1.Size = new System.Drawing.Size(228, 104);
			checkedListBoxControl1.TabIndex = 0;
			checkedListBoxControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(checkedListBoxControl1_KeyDown);
			// 
			// panel2
			// 
			panel2.Controls.AddRange(new System.Windows.Forms.Control[] {simpleButton2, simpleButton1});
			panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel2.Location = new System.Drawing.Point(0, 104);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(228, 32);
			panel2.TabIndex = 1;
			// 
			// simpleButton2
			// 
			simpleButton2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			simpleButton2.Location = new System.Drawing.Point(116, 4);
			simpleButton2.Name = "simpleButton2";
			simpleButton2.Size = new System.Drawing.Size(108, 24);
			simpleButton2.TabIndex = 1;
			simpleButton2.Text = "Unselect All";
			simpleButton2.Click += new System.EventHandler(simpleButton2_Click);
			// 
			// simpleButton1
			// 
			simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			simpleButton1.Location = new System.Drawing.Point(4, 4);
			simpleButton1.Name = "simpleButton1";
			simpleButton1.Size = new System.Drawing.Size(108, 24);
			simpleButton1.TabIndex = 0;
			simpleButton1.Text = "Select All";
			simpleButton1.Click += new System.EventHandler(simpleButton1_Click);
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(8, 36);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(152, 32);
			label1.TabIndex = 12;
			label1.Text = "(Anchor for this control)";
			// 
			// splitter1
			// 
			splitter1.Location = new System.Drawing.Point(184, 28);
			splitter1.Name = "splitter1";
			splitter1.Size = new System.Drawing.Size(4, 278);
			splitter1.TabIndex = 4;
			splitter1.TabStop = false;
			// 
			// propertyGrid1
			// 
			propertyGrid1.CommandsVisibleIfAvailable = true;
			propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			propertyGrid1.HelpVisible = false;
			propertyGrid1.LargeButtons = false;
			propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			propertyGrid1.Location = new System.Drawing.Point(188, 28);
			propertyGrid1.Name = "propertyGrid1";
			propertyGrid1.Size = new System.Drawing.Size(256, 278);
			propertyGrid1.TabIndex = 5;
			propertyGrid1.Text = "propertyGrid1";
			propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// Form1
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(444, 306);
			Controls.AddRange(new System.Windows.Forms.Control[] {propertyGrid1, splitter1, panel1, pnlHint});
			Name = "Form1";
			Text = "PopupContainer Edit (C# code)";
			Load += new System.EventHandler(Form1_Load);
			panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(popupContainerEdit1.Properties)).EndInit();
			popupContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(checkedListBoxControl1)).EndInit();
			panel2.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e) {
			propertyGrid1.SelectedObject = popupContainerEdit1.Properties;
			pnlHint.Caption = "This demo illustrates how to use the PopupContainer editor.";
			new DevExpress.Utils.LookAndFeelMenu(this, defaultLookAndFeel1, "XtraEditors: PopupContainer Edit by Northwind Components Ltd.");
			// Seeds the text with the flags string, such as "Top, Left". QueryPopUp later reads it
			// by substring.
			popupContainerEdit1.EditValue = popupContainerEdit1.Anchor.ToString();
		}

		private void popupContainerEdit1_QueryPopUp(object sender, CancelEventArgs e) {
			BaseEdit edit = sender as BaseEdit;
			foreach(CheckedListBoxItem item in checkedListBoxControl1.Items) {
				// Substring test: for "Top, Left", "Left" is found at index 5 and is checked,
				// while "Bottom" gives -1 and is unchecked.
				item.CheckState = edit.EditValue.ToString().IndexOf(item.Value.ToString()) > -1 ? CheckState.Checked : CheckState.Unchecked;
			}
			checkedListBoxControl1.SelectedIndex = 0;
		}

		private void SetAnchor(Control ctrl, AnchorStyles style, bool setStyle) {
			// OR adds the side and AND with its complement removes it. The other sides are left as
			// they were.
			if(setStyle)	ctrl.Anchor |= style;
			else ctrl.Anchor &= ~style;
		}
	
		private void popupContainerEdit1_QueryResultValue(object sender, QueryResultValueEventArgs e) {
			Control ctrl = sender as Control;
			// Indices 0 to 3 follow the order the items were added (Top, Left, Right, Bottom), so
			// reordering the items would move checks onto the wrong sides.
			SetAnchor(ctrl, AnchorStyles.Top, checkedListBoxControl1.GetItemChecked(0));
			SetAnchor(ctrl, AnchorStyles.Left, checkedListBoxControl1.GetItemChecked(1));
			SetAnchor(ctrl, AnchorStyles.Right, checkedListBoxControl1.GetItemChecked(2));
			SetAnchor(ctrl, AnchorStyles.Bottom, checkedListBoxControl1.GetItemChecked(3));
			// This string becomes the result value, so the next popup reads the updated sides.
			e.Value = ctrl.Anchor.ToString();
		}

		private void simpleButton1_Click(object sender, System.EventArgs e) {
			foreach(CheckedListBoxItem item in checkedListBoxControl1.Items) {
				item.CheckState = CheckState.Checked;
			}
		}

		private void simpleButton2_Click(object sender, System.EventArgs e) {
			foreach(CheckedListBoxItem item in checkedListBoxControl1.Items) {
				item.CheckState = CheckState.Unchecked;
			}
		}
		private void ClosePopup() {
			// The popup is closed through the editor that owns it. The null check skips the call
			// when no editor owns it.
			if(popupContainerControl1.OwnerEdit != null) popupContainerControl1.OwnerEdit.ClosePopup();
		}

		private void checkedListBoxControl1_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Enter) 
				ClosePopup();
		}

	}
}

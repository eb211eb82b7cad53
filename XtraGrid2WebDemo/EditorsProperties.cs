/*
 * Lists editor types by their Name. Each selection creates a fresh editor of that type, disposes
 * the previous one, and hands its Properties object to the PropertyGrid, so changes made there act
 * on the live editor.
 */
using System;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.XtraEditors;

namespace XtraGrid2WebDemo {
	/// <summary>An editor of the kind picked in the list, beside a property grid showing its Properties: what is changed there applies to the editor at once.</summary>
	public class EditorsProperties : ModuleBase {
		private ListBox lbEditors;
		private Panel pnlEditor;
		private PropertyGrid pgProperties;
		private BaseEdit editor;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public EditorsProperties() {
			InitializeComponent();
			// Setting the index raises SelectedIndexChanged, which was wired in
			// InitializeComponent, so the first type's editor appears at start.
			lbEditors.SelectedIndex = 0;
			pnlHint.Caption = "Pick an editor in the list: it shows in the middle, and its Properties in the property grid on the right. Change a property there (border style, read-only, buttons, caption, check style...) and the editor changes at once.";
		}

		private void InitializeComponent() {
			this.lbEditors = new System.Windows.Forms.ListBox();
			this.pnlEditor = new System.Windows.Forms.Panel();
			this.pgProperties = new System.Windows.Forms.PropertyGrid();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			this.panelClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbEditors
			// 
			this.lbEditors.DisplayMember = "Name";
			this.lbEditors.Dock = System.Windows.Forms.DockStyle.Left;
			this.lbEditors.Items.AddRange(new object[] {
														   typeof(DevExpress.XtraEditors.TextEdit),
														   typeof(DevExpress.XtraEditors.ButtonEdit),
														   typeof(DevExpress.XtraEditors.SpinEdit),
														   typeof(DevExpress.XtraEditors.DateEdit),
														   typeof(DevExpress.XtraEditors.CalcEdit),
														   typeof(DevExpress.XtraEditors.ComboBoxEdit),
														   typeof(DevExpress.XtraEditors.ImageComboBoxEdit),
														   typeof(DevExpress.XtraEditors.MemoExEdit),
														   typeof(DevExpress.XtraEditors.ColorEdit),
														   typeof(DevExpress.XtraEditors.CheckEdit)});
			this.lbEditors.Width = 150;
			this.lbEditors.SelectedIndexChanged += new System.EventHandler(this.lbEditors_SelectedIndexChanged);
			// 
			// pnlEditor
			// 
			this.pnlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// pgProperties
			// 
			this.pgProperties.Dock = System.Windows.Forms.DockStyle.Right;
			this.pgProperties.Width = 320;
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.pnlEditor,
																					  this.pgProperties,
																					  this.lbEditors,
																					  this.pnlHint});
			this.panelClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>Puts a new editor of the kind picked in place of the old one and shows its Properties.</summary>
		private void lbEditors_SelectedIndexChanged(object sender, EventArgs e) {
			// Disposing a control also removes it from pnlEditor's Controls, so only one editor is
			// ever shown.
			if(editor != null) editor.Dispose();
			// Every listed type derives from BaseEdit and is created with its parameterless
			// constructor.
			editor = (BaseEdit)Activator.CreateInstance((Type)lbEditors.SelectedItem);
			editor.Location = new System.Drawing.Point(24, 24);
			editor.Size = new System.Drawing.Size(240, 22);
			pnlEditor.Controls.Add(editor);
			pgProperties.SelectedObject = editor.Properties;
		}
	}
}

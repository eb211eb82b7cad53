// Stand-in for the vendor control library's pop-up memo editor: its text shows on one line and
// is edited in a multi-line memo it drops down; a click outside takes the edit, Escape drops it.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class MemoExEdit : PopupBaseEdit {
		TextBox memo;

		public MemoExEdit() { Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoExEdit(); }

		public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)base.Properties; } }

		public override string GetDisplayText(object value) {
			return base.GetDisplayText(value).Replace("\r\n", " ").Replace('\n', ' ');
		}

		protected override void OnEditorTextChanged(string text) { }

		protected override void LayoutEditor() {
			base.LayoutEditor();
			if(TextBox != null) TextBox.ReadOnly = true;
		}

		protected override Control GetPopupContent() {
			if(memo == null) {
				// The pop-up is the bare memo, without the OK and Cancel buttons that the
				// library's memo pop-up shows under it.
				memo = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both, WordWrap = false };
				memo.KeyDown += delegate(object sender, KeyEventArgs e) { if(e.KeyCode == Keys.Escape) CancelPopup(); };
			}
			memo.Size = new Size(Math.Max(Width, 200), 100);
			return memo;
		}

		protected override void OnPopupShowing() {
			memo.Text = Convert.ToString(EditValue);
			memo.Font = Font;
		}

		protected override void OnPopupClosed(bool accept) {
			if(accept) EditValue = memo.Text;
		}

		protected override void Dispose(bool disposing) {
			if(disposing && memo != null) memo.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemMemoExEdit : RepositoryItemPopupBase {
	}
}

// Part of the vendor control library stand-in: the list that the image combo box and the
// lookup editor drop down; clicking a row or pressing Enter takes the row's value.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors {
	internal class PopupListView : ListView {
		readonly PopupBaseEdit owner;

		public PopupListView(PopupBaseEdit owner) {
			this.owner = owner;
			View = View.Details;
			FullRowSelect = true;
			MultiSelect = false;
			HideSelection = false;
		}

		public void ShowValue(object value) {
			foreach(ListViewItem item in Items)
				item.Selected = Equals(item.Tag, value);
			if(SelectedItems.Count > 0) SelectedItems[0].EnsureVisible();
			int rowHeight = Items.Count > 0 ? GetItemRect(0).Height : Font.Height + 4;
			// Mono keeps the header's room even when the header is hidden.
			int headerHeight = HeaderStyle == ColumnHeaderStyle.None && Type.GetType("Mono.Runtime") == null ? 0 : rowHeight + 4;
			Size = new System.Drawing.Size(System.Math.Max(owner.Width, 120), System.Math.Min(Items.Count, 10) * rowHeight + headerHeight + 6);
		}

		void Accept() {
			if(SelectedItems.Count == 0) return;
			owner.EditValue = SelectedItems[0].Tag;
			owner.ClosePopup();
		}

		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			Accept();
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if(e.KeyCode == Keys.Enter) Accept();
		}
	}
}

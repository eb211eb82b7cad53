// Stand-in for the vendor control library's combo box: text the user types, or an item picked
// from the drop-down list of Properties.Items.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class ComboBoxEdit : PopupBaseEdit {
		ListBox list;

		public ComboBoxEdit() { Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }

		public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

		/// <summary>The list of the items, the editor's value selected, as wide as the editor.</summary>
		protected override Control GetPopupContent() {
			if(list == null) {
				list = new ListBox { IntegralHeight = false };
				list.MouseClick += delegate { Accept(); };
				list.KeyDown += delegate(object sender, KeyEventArgs e) {
					if(e.KeyCode == Keys.Enter) Accept();
					else if(e.KeyCode == Keys.Escape) CancelPopup();
				};
			}
			list.Font = Font;
			list.Items.Clear();
			foreach(object item in Properties.Items) list.Items.Add(item);
			list.SelectedIndex = list.Items.IndexOf(EditValue);
			list.Size = new Size(Width, Math.Min(Math.Max(list.Items.Count, 1), 10) * list.ItemHeight + 4);
			return list;
		}

		void Accept() {
			if(list.SelectedItem == null) return;
			EditValue = list.SelectedItem;
			ClosePopup();
		}

		protected override void Dispose(bool disposing) {
			if(disposing && list != null) list.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraEditors.Controls {
	public class ComboBoxItemCollection : CollectionBase {
		public object this[int index] { get { return List[index]; } }

		public int Add(object item) { return List.Add(item); }

		public void AddRange(object[] items) {
			foreach(object item in items) Add(item);
		}
	}
}

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemComboBox : RepositoryItemPopupBase {
		readonly ComboBoxItemCollection items = new ComboBoxItemCollection();

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public ComboBoxItemCollection Items { get { return items; } }
	}
}

// Stand-in for the vendor control library's image combo box: a value shown as the caption and
// image of the item holding it, picked from a drop-down list of the items.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class ImageComboBoxEdit : PopupBaseEdit {
		PopupListView list;

		public ImageComboBoxEdit() { Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageComboBox(); }

		public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

		public override string GetDisplayText(object value) { return Properties.GetDisplayText(null, value); }

		protected override void OnEditorTextChanged(string text) { }

		protected override void LayoutEditor() {
			base.LayoutEditor();
			if(TextBox != null) TextBox.ReadOnly = true;
		}

		int ImageWidth { get { return Properties.SmallImages != null ? Properties.SmallImages.ImageSize.Width + 2 : 0; } }

		protected override Rectangle TextBounds {
			get {
				Rectangle r = base.TextBounds;
				return new Rectangle(r.X + ImageWidth, r.Y, r.Width - ImageWidth, r.Height);
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Image image = Properties.GetDisplayImage(EditValue);
			Rectangle r = ContentRectangle;
			if(image != null) e.Graphics.DrawImage(image, r.X + 1, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
		}

		protected override Control GetPopupContent() {
			if(list == null) {
				list = new PopupListView(this);
				list.HeaderStyle = ColumnHeaderStyle.None;
				list.Columns.Add("", -2);
			}
			return list;
		}

		protected override void OnPopupShowing() {
			list.SmallImageList = Properties.SmallImages;
			list.Items.Clear();
			foreach(ImageComboBoxItem item in Properties.Items)
				list.Items.Add(new ListViewItem(item.Description, item.ImageIndex) { Tag = item.Value });
			list.Columns[0].Width = Math.Max(Width - 24, 96);
			list.ShowValue(EditValue);
		}

		protected override void Dispose(bool disposing) {
			if(disposing && list != null) list.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraEditors.Controls {
	public class ImageComboBoxItem {
		public ImageComboBoxItem() : this("", null, -1) { }
		public ImageComboBoxItem(string description, object value, int imageIndex) {
			Description = description;
			Value = value;
			ImageIndex = imageIndex;
		}

		public string Description { get; set; }
		public object Value { get; set; }
		public int ImageIndex { get; set; }

		public override string ToString() { return Description; }
	}

	public class ImageComboBoxItemCollection : CollectionBase {
		public ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)List[index]; } }

		public int Add(object item) { return List.Add((ImageComboBoxItem)item); }

		public void AddRange(object[] items) {
			foreach(object item in items) Add(item);
		}
	}
}

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemImageComboBox : RepositoryItemPopupBase {
		readonly ImageComboBoxItemCollection items = new ImageComboBoxItemCollection();
		ImageList smallImages;

		public ImageComboBoxItemCollection Items { get { return items; } }

		public ImageList SmallImages {
			get { return smallImages; }
			set { smallImages = value; OnPropertiesChanged(); }
		}

		public ImageComboBoxItem GetItem(object value) {
			foreach(ImageComboBoxItem item in items)
				if(Equals(item.Value, value)) return item;
			return null;
		}

		public override string GetDisplayText(FormatInfo format, object value) {
			ImageComboBoxItem item = GetItem(value);
			return item != null ? item.Description : base.GetDisplayText(format, value);
		}

		public override Image GetDisplayImage(object value) {
			ImageComboBoxItem item = GetItem(value);
			if(item == null || smallImages == null || item.ImageIndex < 0 || item.ImageIndex >= smallImages.Images.Count) return null;
			return smallImages.Images[item.ImageIndex];
		}
	}
}

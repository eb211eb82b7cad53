// Stand-in for the vendor control library's image editor: a drop-down editor whose pop-up is a
// picture editor showing its image (EditValue); what the user loads, pastes or deletes there
// becomes the editor's value at once.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class ImageEdit : PopupBaseEdit {
		PictureEdit picture;

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageEdit(); }

		public new RepositoryItemImageEdit Properties { get { return (RepositoryItemImageEdit)base.Properties; } }

		[Browsable(false)]
		public Image Image {
			get { return EditValue as Image; }
			set { EditValue = value; }
		}

		/// <summary>The text only names the image: typing does not change the value.</summary>
		protected override void OnEditorTextChanged(string text) { UpdateDisplayText(); }

		protected override Control GetPopupContent() {
			if(picture == null) {
				picture = new PictureEdit();
				picture.EditValueChanged += delegate { EditValue = picture.EditValue; };
			}
			picture.Size = Properties.PopupFormSize;
			picture.Properties.SizeMode = Properties.SizeMode;
			picture.EditValue = EditValue;
			return picture;
		}

		protected override void Dispose(bool disposing) {
			if(disposing && picture != null) picture.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemImageEdit : RepositoryItemPopupBase {
		Size popupFormSize = new Size(200, 150);
		PictureSizeMode sizeMode = PictureSizeMode.Zoom;

		public RepositoryItemImageEdit() {
			Buttons.Add(new EditorButton(ButtonPredefines.Combo));
		}

		/// <summary>The size of the pop-up picture.</summary>
		public Size PopupFormSize {
			get { return popupFormSize; }
			set { popupFormSize = value; OnPropertiesChanged(); }
		}

		[DefaultValue(PictureSizeMode.Zoom)]
		public PictureSizeMode SizeMode {
			get { return sizeMode; }
			set { sizeMode = value; OnPropertiesChanged(); }
		}
	}
}

// Stand-in for the vendor control library's picture editor: shows its image (EditValue) in the
// size mode of its Properties; its menu (right click) loads an image from a file, pastes one or
// deletes it, and so do Ctrl+V and Delete.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class PictureEdit : BaseEdit {
		public PictureEdit() {
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Add("Load...", null, delegate { LoadImage(); });
			menu.Items.Add("Paste", null, delegate { PasteImage(); });
			menu.Items.Add("Delete", null, delegate { DeleteImage(); });
			menu.Opening += delegate {
				foreach(ToolStripItem item in menu.Items) item.Enabled = !Properties.ReadOnly;
			};
			ContextMenuStrip = menu;
		}

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }

		public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

		[Browsable(false)]
		public Image Image {
			get { return EditValue as Image; }
			set { EditValue = value; }
		}

		/// <summary>Asks for an image file and shows a copy of it, so the file stays free.</summary>
		public void LoadImage() {
			if(Properties.ReadOnly) return;
			using(OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico|All files|*.*";
				// Mono's dialog would start in the folder it last used or the Desktop, and stops at an
				// error box when that folder is gone.
				dialog.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
				if(dialog.ShowDialog(this) != DialogResult.OK) return;
				using(Image file = Image.FromFile(dialog.FileName))
					Image = new Bitmap(file);
			}
		}

		public void PasteImage() {
			Image pasted = Properties.ReadOnly ? null : Clipboard.GetImage();
			if(pasted != null) Image = pasted;
		}

		public void DeleteImage() {
			if(!Properties.ReadOnly) Image = null;
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if(e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert)) PasteImage();
			else if(e.KeyData == Keys.Delete) DeleteImage();
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			Focus();
		}

		protected override void DrawContent(Graphics g, Rectangle bounds) {
			Image image = Image;
			if(image == null) return;
			g.SetClip(bounds);
			g.DrawImage(image, GetImageBounds(image.Size, bounds));
			g.ResetClip();
		}

		Rectangle GetImageBounds(Size size, Rectangle bounds) {
			switch(Properties.SizeMode) {
				case PictureSizeMode.Stretch:
					return bounds;
				case PictureSizeMode.Zoom:
					float scale = Math.Min((float)bounds.Width / size.Width, (float)bounds.Height / size.Height);
					Size zoomed = new Size((int)(size.Width * scale), (int)(size.Height * scale));
					return new Rectangle(bounds.X + (bounds.Width - zoomed.Width) / 2, bounds.Y + (bounds.Height - zoomed.Height) / 2, zoomed.Width, zoomed.Height);
				default:
					return new Rectangle(bounds.Location, size);
			}
		}
	}
}

namespace DevExpress.XtraEditors.Controls {
	/// <summary>How a picture fits its editor: at its own size from the top left, stretched, or scaled to fit.</summary>
	public enum PictureSizeMode { Clip, Stretch, Zoom }
}

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemPictureEdit : RepositoryItem {
		PictureSizeMode sizeMode = PictureSizeMode.Clip;

		[DefaultValue(PictureSizeMode.Clip)]
		public PictureSizeMode SizeMode {
			get { return sizeMode; }
			set { sizeMode = value; OnPropertiesChanged(); }
		}
	}
}

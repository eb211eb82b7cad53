// Stand-in for the vendor control library's wait dialog: a small window that shows what the
// program is loading until it is closed.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils {
	public class WaitDialogForm : Form {
		readonly Label label = new Label();

		public WaitDialogForm(string caption) {
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ControlBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(260, 50);
			Text = "Please wait";
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(label);
			Caption = caption;
			Show();
		}

		public string Caption {
			get { return label.Text; }
			set {
				label.Text = value;
				Refresh();
			}
		}
	}
}

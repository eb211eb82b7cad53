// Stand-in for the vendor control library's demo menu: picks the look-and-feel style and
// shows an About box with the caption it was given.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Utils {
	public class LookAndFeelMenu {
		readonly Form form;
		readonly UserLookAndFeel lookAndFeel;
		readonly string aboutCaption;
		readonly MenuStrip menu;
		readonly ToolStripMenuItem styleMenu;

		public LookAndFeelMenu(Form form, DefaultLookAndFeel defaultLookAndFeel, string about) {
			this.form = form;
			this.lookAndFeel = defaultLookAndFeel != null ? defaultLookAndFeel.LookAndFeel : UserLookAndFeel.Default;
			this.aboutCaption = about;
			menu = new MenuStrip();
			menu.Name = "lookAndFeelMenu";
			styleMenu = new ToolStripMenuItem("&Look and Feel");
			foreach(LookAndFeelStyle style in Enum.GetValues(typeof(LookAndFeelStyle))) {
				ToolStripMenuItem item = new ToolStripMenuItem(style.ToString());
				item.Tag = style;
				item.Click += new EventHandler(OnStyleClick);
				styleMenu.DropDownItems.Add(item);
			}
			ToolStripMenuItem help = new ToolStripMenuItem("&Help");
			ToolStripMenuItem aboutItem = new ToolStripMenuItem("&About");
			aboutItem.Click += new EventHandler(OnAboutClick);
			help.DropDownItems.Add(aboutItem);
			menu.Items.AddRange(new ToolStripItem[] { styleMenu, help });
			lookAndFeel.StyleChanged += new EventHandler(OnLookAndFeelStyleChanged);
			form.Disposed += delegate { lookAndFeel.StyleChanged -= new EventHandler(OnLookAndFeelStyleChanged); };
			UpdateChecks();
			form.Height += menu.PreferredSize.Height;
			form.Controls.Add(menu);
			form.MainMenuStrip = menu;
		}

		public string AboutCaption { get { return aboutCaption; } }

		void OnStyleClick(object sender, EventArgs e) {
			lookAndFeel.Style = (LookAndFeelStyle)((ToolStripItem)sender).Tag;
		}

		void OnLookAndFeelStyleChanged(object sender, EventArgs e) { UpdateChecks(); }

		void UpdateChecks() {
			foreach(ToolStripMenuItem item in styleMenu.DropDownItems)
				item.Checked = lookAndFeel.Style.Equals(item.Tag);
		}

		void OnAboutClick(object sender, EventArgs e) {
			AboutBox.Show(form, "About", aboutCaption);
		}
	}

	/// <summary>The small About box the stand-in controls show.</summary>
	internal static class AboutBox {
		public static void Show(IWin32Window owner, string title, string text) {
			using(Form box = new Form()) {
				box.Name = "aboutBox";
				box.Text = title;
				box.FormBorderStyle = FormBorderStyle.FixedDialog;
				box.StartPosition = FormStartPosition.CenterParent;
				box.MinimizeBox = box.MaximizeBox = box.ShowInTaskbar = false;
				box.ClientSize = new Size(320, 110);
				Label label = new Label();
				label.Name = "lblText";
				label.Text = text;
				label.SetBounds(12, 12, 296, 56);
				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds(232, 76, 76, 24);
				box.Controls.AddRange(new Control[] { label, ok });
				box.AcceptButton = ok;
				box.ShowDialog(owner);
			}
		}
	}
}

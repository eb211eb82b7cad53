using System;
using System.Drawing;
using System.Windows.Forms;

namespace XtraConverter {
	/// <summary>
	/// The window mode's form: WinConverter sets its title and writes the log into tbLog; the button
	/// picks a solution or project and converts it.
	/// </summary>
	public class MainForm : Form {
		public TextBox tbLog;
		private Button btnConvert;
		private WinConverter converter;

		public MainForm(WinConverter converter) {
			btnConvert = new Button();
			btnConvert.Text = "Convert a solution or project...";
			btnConvert.Dock = DockStyle.Top;
			btnConvert.Click += new EventHandler(btnConvert_Click);
			tbLog = new TextBox();
			tbLog.Multiline = true;
			tbLog.ReadOnly = true;
			tbLog.ScrollBars = ScrollBars.Both;
			tbLog.WordWrap = false;
			tbLog.Dock = DockStyle.Fill;
			Controls.Add(tbLog);
			Controls.Add(btnConvert);
			ClientSize = new Size(640, 400);
			this.converter = converter;
			converter.Form = this;
		}

		private void btnConvert_Click(object sender, EventArgs e) {
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Solutions and projects (*.sln;*.csproj;*.vbproj)|*.sln;*.csproj;*.vbproj";
			if(dialog.ShowDialog(this) != DialogResult.OK) return;
			try {
				// The version found at start is passed on, so Execute does not look it up again.
				converter.Execute(new string[] { dialog.FileName, "/" + converter.VSVersion });
			} catch(Exception ex) {
				tbLog.AppendText("*** Error: " + ex.Message + "\r\n");
			}
		}
	}
}

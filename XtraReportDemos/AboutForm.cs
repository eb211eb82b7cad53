/*
 * Builds a fixed-size About dialog in code: a bold name label, a text label and an OK button, each
 * placed by absolute bounds. DemoNameLabelText reads and writes the name label directly. The
 * AboutBoxText setter keeps the lines it is given and joins them with newlines into the text
 * label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XtraReportDemos {
	/// <summary>
	/// The About box of a report demo: the demo's name in bold over the lines that describe it.
	/// </summary>
	public class AboutForm : Form {
		private Label lbDemoName;
		private Label lbAboutText;
		private Button btnOK;
		/// <summary>
		/// Starts as an empty array, so the getter returns no lines before anything is set.
		/// </summary>
		private string[] aboutBoxText = new string[0];

		public AboutForm() {
			this.lbDemoName = new Label();
			this.lbAboutText = new Label();
			this.btnOK = new Button();
			this.lbDemoName.Font = new Font("Verdana", 10F, FontStyle.Bold);
			this.lbDemoName.Name = "lbDemoName";
			this.lbDemoName.SetBounds(12, 12, 336, 24);
			this.lbAboutText.Name = "lbAboutText";
			this.lbAboutText.SetBounds(12, 44, 336, 110);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Text = "OK";
			this.btnOK.SetBounds(273, 165, 75, 23);
			this.AcceptButton = this.btnOK;
			// OK is both the accept and the cancel button, so Enter and Escape both close the
			// dialog with DialogResult.OK.
			this.CancelButton = this.btnOK;
			this.ClientSize = new Size(360, 200);
			this.Controls.AddRange(new Control[] { this.lbDemoName, this.lbAboutText, this.btnOK });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
		}

		public string DemoNameLabelText {
			get { return lbDemoName.Text; }
			set { lbDemoName.Text = value; }
		}
		public string[] AboutBoxText {
			get { return aboutBoxText; }
			set {
				aboutBoxText = value;
				// For example, the lines "a" and "b" show as two lines; a null value sets the
				// field and then makes String.Join throw ArgumentNullException.
				lbAboutText.Text = String.Join(Environment.NewLine, value);
			}
		}
	}
}

/*
 * Collects a 1–5 rating and optional free text about a demo and passes them to the system mail
 * client as a mailto URI. All five radio buttons share one CheckedChanged handler, which enables
 * the Send button. Clicking Send builds the subject from the owner form's assembly name and the
 * body from the chosen mark and the percent-escaped opinion. It then starts the URI and closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Resources;

namespace XtraReportDemos {
	public class RatingForm : Form {
		private Label label1;
		private GroupBox gbMark;
		private RadioButton rbOne;
		private RadioButton rbTwo;
		private RadioButton rbThree;
		private RadioButton rbFour;
		private RadioButton rbFive;
		private Label lbPoor;
		private Label lbExcellent;
		private Label lbOpinion;
		private TextBox tbOpinion;
		private Button btnSend;
		/// <summary>
		/// Owner form; only its assembly name is read, to name the demo in the subject.
		/// </summary>
		MainForm form;
		private System.ComponentModel.Container components = null;

		public RatingForm(MainForm form) {
			this.form = form;
			InitializeComponent();
		}
		static string EmailSubj { get { return "XtraReports.Demos."; } }
		static string Email { get { return "demo-feedback@reports.example";	} }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			ResourceManager resources = new ResourceManager(typeof(RatingForm));
			this.label1 = new Label();
			this.gbMark = new GroupBox();
			this.rbOne = new RadioButton();
			this.rbTwo = new RadioButton();
			this.rbThree = new RadioButton();
			this.rbFour = new RadioButton();
			this.rbFive = new RadioButton();
			this.lbPoor = new Label();
			this.lbExcellent = new Label();
			this.lbOpinion = new Label();
			this.tbOpinion = new TextBox();
			this.btnSend = new Button();

			this.gbMark.SuspendLayout();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(1)));
			this.label1.Location = new System.Drawing.Point(32, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(244, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "How would you rate the quality of this demo?";
			//
			// gbMark
			//
			this.gbMark.Controls.AddRange(new Control[] {
															this.rbOne,
															this.rbTwo,
															this.rbThree,
															this.rbFour,
															this.rbFive});
			this.gbMark.Location = new System.Drawing.Point(45, 28);
			this.gbMark.Name = "gbMark";
			this.gbMark.Size = new System.Drawing.Size(221, 55);
			this.gbMark.TabIndex = 0;
			this.gbMark.TabStop = false;
			//
			// rbOne
			//
			this.rbOne.Location = new System.Drawing.Point(14, 17);
			this.rbOne.Name = "rbOne";
			this.rbOne.Size = new System.Drawing.Size(32, 24);
			this.rbOne.TabIndex = 0;
			this.rbOne.Tag = "1";
			this.rbOne.Text = "1";
			this.rbOne.CheckedChanged += new System.EventHandler(this.rbOne_CheckedChanged);
			//
			// rbTwo
			//
			this.rbTwo.Location = new System.Drawing.Point(54, 17);
			this.rbTwo.Name = "rbTwo";
			this.rbTwo.Size = new System.Drawing.Size(32, 24);
			this.rbTwo.TabIndex = 1;
			this.rbTwo.Tag = "2";
			this.rbTwo.Text = "2";
			this.rbTwo.CheckedChanged += new System.EventHandler(this.rbOne_CheckedChanged);
			//
			// rbThree
			//
			this.rbThree.Location = new System.Drawing.Point(94, 17);
			this.rbThree.Name = "rbThree";
			this.rbThree.Size = new System.Drawing.Size(32, 24);
			this.rbThree.TabIndex = 3;
			this.rbThree.Tag = "3";
			this.rbThree.Text = "3";
			this.rbThree.CheckedChanged += new System.EventHandler(this.rbOne_CheckedChanged);
			//
			// rbFour
			//
			this.rbFour.Location = new System.Drawing.Point(134, 17);
			this.rbFour.Name = "rbFour";
			this.rbFour.Size = new System.Drawing.Size(32, 24);
			this.rbFour.TabIndex = 4;
			this.rbFour.Tag = "4";
			this.rbFour.Text = "4";
			this.rbFour.CheckedChanged += new System.EventHandler(this.rbOne_CheckedChanged);
			//
			// rbFive
			//
			this.rbFive.Location = new System.Drawing.Point(174, 17);
			this.rbFive.Name = "rbFive";
			this.rbFive.Size = new System.Drawing.Size(32, 24);
			this.rbFive.TabIndex = 5;
			this.rbFive.Tag = "5";
			this.rbFive.Text = "5";
			this.rbFive.CheckedChanged += new System.EventHandler(this.rbOne_CheckedChanged);
			//
			// lbPoor
			//
			this.lbPoor.Location = new System.Drawing.Point(9, 45);
			this.lbPoor.Name = "lbPoor";
			this.lbPoor.Size = new System.Drawing.Size(31, 23);
			this.lbPoor.TabIndex = 2;
			this.lbPoor.Text = "Poor";
			//
			// lbExcellent
			//
			this.lbExcellent.Location = new System.Drawing.Point(267, 45);
			this.lbExcellent.Name = "lbExcellent";
			this.lbExcellent.Size = new System.Drawing.Size(50, 23);
			this.lbExcellent.TabIndex = 3;
			this.lbExcellent.Text = "Excellent";
			//
			// lbOpinion
			//
			this.lbOpinion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(1)));
			this.lbOpinion.Location = new System.Drawing.Point(12, 99);
			this.lbOpinion.Name = "lbOpinion";
			this.lbOpinion.Size = new System.Drawing.Size(210, 16);
			this.lbOpinion.TabIndex = 4;
			this.lbOpinion.Text = "Tell us your opinion about this demo";
			//
			// tbOpinion
			//
			this.tbOpinion.Location = new System.Drawing.Point(12, 117);
			this.tbOpinion.Multiline = true;
			this.tbOpinion.Name = "tbOpinion";
			this.tbOpinion.Size = new System.Drawing.Size(299, 106);
			this.tbOpinion.TabIndex = 6;
			this.tbOpinion.Text = "";
			//
			// btnSend
			//
			this.btnSend.Enabled = false;
			this.btnSend.Location = new System.Drawing.Point(236, 232);
			this.btnSend.Name = "btnSend";
			this.btnSend.TabIndex = 7;
			this.btnSend.Text = "Email...";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			//
			// RatingForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(326, 262);
			this.Controls.AddRange(new Control[] {
													 this.btnSend,
													 this.tbOpinion,
													 this.lbOpinion,
													 this.lbExcellent,
													 this.lbPoor,
													 this.gbMark,
													 this.label1});
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DemoRatingForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Demo rating";
			this.gbMark.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shared by all five radio buttons, so Send stays disabled until some mark's check state
		/// changes.
		/// </summary>
		private void rbOne_CheckedChanged(object sender, EventArgs e) {
			btnSend.Enabled = true;
		}
		/// <summary>
		/// Returns the checked mark as text, or an empty string when none is checked.
		/// </summary>
		private string GetMark() {
			if(rbOne.Checked)
				return "1";
			if(rbTwo.Checked)
				return "2";
			if(rbThree.Checked)
				return "3";
			if(rbFour.Checked)		
				return "4";
			if(rbFive.Checked)
				return "5";		
			return string.Empty;
		}

		private void btnSend_Click(object sender, EventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			try {
				string subj = EmailSubj + form.GetType().Assembly.GetName().Name + "-user rating";
				string body = "Rate = " + GetMark();
				if(tbOpinion.Text.Length != 0) {
					body += "\r\n\r\nDescription:\r\n" + tbOpinion.Text;
					// Percent signs are escaped first so the %XX sequences added below are not
					// escaped again; for example "50% a&b" ends as "50%25%20a%26b".
					body = body.Replace("%", "$prc$");
					body = body.Replace("$prc$", "%25");
					body = body.Replace("\r\n", "%0D%0A");
					body = body.Replace("&", "%26");
					body = body.Replace("#", "%23");
					body = body.Replace("?", "%3F");
					body = body.Replace(" ", "%20");
				}
				// The subject, and a body without an opinion, have only spaces to escape.
				string uri = @"mailto:" + Email + "?subject=" + subj.Replace(" ", "%20") + "&body=" + body.Replace(" ", "%20");
				DevExpress.XtraReports.Native.NativeMethods.StartProcess(uri);
			}
			finally {
				// Runs even when StartProcess throws, so the cursor is restored and the form
				// closes while the exception still propagates.
				Cursor.Current = Cursors.Default;
				Close();
			}
		}
	}
}

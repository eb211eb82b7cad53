/*
 * A small fixed, borderless-control dialog that stays on top and shows one progress bar, which
 * callers advance through SetProgress while long work runs.
 */
namespace DevExpress.ActiveDemos
{
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ProgressForm : Form
	{
		private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private Container components = null;

		public ProgressForm()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
			this.SuspendLayout();
			this.progressBarControl1.Location = new System.Drawing.Point(4, 12);
			this.progressBarControl1.Name = "progressBarControl1";
			this.progressBarControl1.Size = new System.Drawing.Size(412, 16);
			this.progressBarControl1.TabIndex = 0;
			this.progressBarControl1.TabStop = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(422, 38);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                       this.progressBarControl1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// The bar's Update repaints it immediately, so it advances even while the message loop is
		/// busy with the long work.
		/// </summary>
		public void SetProgress(int pos)
		{
			// The position is set before Update so that the forced repaint draws the new value.
			progressBarControl1.Position = pos;
			progressBarControl1.Update();
		}
	}
}

/*
 * Lays out a form with editors from version 1 of the vendor controls and a grid whose default and
 * extra cell editors come from a persistent repository. It is one of the sample files the
 * converter rewrites.
 */
using System;
using System.Windows.Forms;

namespace Sample
{
	/// <summary>
	/// A form laid out with version 1 of the vendor controls.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private DevExpress.XtraEditors.TextEdit textEdit1;
		private DevExpress.XtraEditors.CheckEdit checkEdit1;
		private DevExpress.XtraEditors.LookUpEdit lookUpEdit1;
		private DevExpress.XtraEditors.ComboBox comboBox1;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Five controls are created, but only gridControl1 is added to Controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			this.lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
			this.comboBox1 = new DevExpress.XtraEditors.ComboBox();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBox1)).BeginInit();
			this.SuspendLayout();
			this.textEdit1.Properties.XPThemeSupport = true;
			this.textEdit1.Properties.Format = System.Globalization.NumberFormatInfo.CurrentInfo;
			this.textEdit1.Properties.FormatString = "n2";
			this.checkEdit1.Properties.Caption = "Active";
			this.checkEdit1.Properties.CheckAlign = DevExpress.XtraEditors.Controls.CheckAlignStyles.LeftText;
			this.lookUpEdit1.Properties.LookUpData.DisplayField = "Name";
			this.lookUpEdit1.Properties.LookUpData.KeyField = "ID";
			this.comboBox1.Properties.Items.AddRange(new object[] {
				"One",
				"Two"});
			this.gridControl1.DefaultEdit = this.repositoryItemTextEdit1;
			this.gridControl1.EditorsRepository = this.persistentRepository1;
			this.persistentRepository1.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemCheckEdit1});
			this.repositoryItemCheckEdit1.Properties.Border3D = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.repositoryItemCheckEdit1.Properties.Caption = "Done";
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.gridControl1);
			this.Text = "Form1";
			((System.ComponentModel.ISupportInitialize)(this.textEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}

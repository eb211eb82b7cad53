namespace DevExpress.XtraGrid.Demos.GridLayouts {
	partial class frmMain {
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.chbGridViewStyle = new System.Windows.Forms.CheckBox();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.btnSave = new System.Windows.Forms.Button();
			this.btnRestoreLayout = new System.Windows.Forms.Button();
			this.chbRestoreStyles = new DevExpress.XtraEditors.CheckEdit();
			this.chbRestoreEditors = new DevExpress.XtraEditors.CheckEdit();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.Location = new System.Drawing.Point(0, 40);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemImageComboBox1,
				this.repositoryItemSpinEdit1,
				this.repositoryItemLookUpEdit1});
			this.gridControl1.Size = new System.Drawing.Size(720, 460);
			this.gridControl1.TabIndex = 0;
			// 
			// repositoryItemImageComboBox1
			// 
			this.repositoryItemImageComboBox1.Items.AddRange(new object[] {
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Beverages", 1, 0),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Condiments", 2, 1),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Confections", 3, 2),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Dairy Products", 4, 3),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Grains/Cereals", 5, 4),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Meat/Poultry", 6, 5),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Produce", 7, 6),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Seafood", 8, 7)});
			this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
			this.repositoryItemImageComboBox1.SmallImages = this.imageList1;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.Images.AddStrip(((System.Drawing.Image)(resources.GetObject("imageList1.ImageStrip"))));
			// 
			// repositoryItemSpinEdit1
			// 
			this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			// 
			// repositoryItemLookUpEdit1
			// 
			this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CompanyName", "Company Name", 160, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ContactName", "Contact Name", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Country", "Country", 60, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
			this.repositoryItemLookUpEdit1.DisplayMember = "CompanyName";
			this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			this.repositoryItemLookUpEdit1.ValueMember = "SupplierID";
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.chbRestoreEditors);
			this.pnlTop.Controls.Add(this.chbRestoreStyles);
			this.pnlTop.Controls.Add(this.btnRestoreLayout);
			this.pnlTop.Controls.Add(this.btnSave);
			this.pnlTop.Controls.Add(this.chbGridViewStyle);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(720, 40);
			this.pnlTop.TabIndex = 1;
			// 
			// chbGridViewStyle
			// 
			this.chbGridViewStyle.Appearance = System.Windows.Forms.Appearance.Button;
			this.chbGridViewStyle.ImageIndex = 0;
			this.chbGridViewStyle.ImageList = this.imageList2;
			this.chbGridViewStyle.Location = new System.Drawing.Point(8, 6);
			this.chbGridViewStyle.Name = "chbGridViewStyle";
			this.chbGridViewStyle.Size = new System.Drawing.Size(100, 28);
			this.chbGridViewStyle.TabIndex = 0;
			this.chbGridViewStyle.Text = "Card View";
			this.chbGridViewStyle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.chbGridViewStyle.CheckedChanged += new System.EventHandler(this.chbGridViewStyle_CheckedChanged);
			// 
			// imageList2
			// 
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.Images.AddStrip(((System.Drawing.Image)(resources.GetObject("imageList2.ImageStrip"))));
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(116, 6);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 28);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save Layout";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnRestoreLayout
			// 
			this.btnRestoreLayout.Enabled = false;
			this.btnRestoreLayout.Location = new System.Drawing.Point(224, 6);
			this.btnRestoreLayout.Name = "btnRestoreLayout";
			this.btnRestoreLayout.Size = new System.Drawing.Size(110, 28);
			this.btnRestoreLayout.TabIndex = 2;
			this.btnRestoreLayout.Text = "Restore Layout";
			this.btnRestoreLayout.Click += new System.EventHandler(this.btnRestoreLayout_Click);
			// 
			// chbRestoreStyles
			// 
			this.chbRestoreStyles.EditValue = true;
			this.chbRestoreStyles.Location = new System.Drawing.Point(346, 10);
			this.chbRestoreStyles.Name = "chbRestoreStyles";
			this.chbRestoreStyles.Properties.Caption = "Restore Styles";
			this.chbRestoreStyles.Size = new System.Drawing.Size(120, 20);
			this.chbRestoreStyles.TabIndex = 3;
			// 
			// chbRestoreEditors
			// 
			this.chbRestoreEditors.EditValue = true;
			this.chbRestoreEditors.Location = new System.Drawing.Point(472, 10);
			this.chbRestoreEditors.Name = "chbRestoreEditors";
			this.chbRestoreEditors.Properties.Caption = "Restore Editors";
			this.chbRestoreEditors.Size = new System.Drawing.Size(120, 20);
			this.chbRestoreEditors.TabIndex = 4;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(720, 500);
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.pnlTop);
			this.Name = "frmMain";
			this.Text = "Grid Layouts";
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

using System;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace XtraGrid2WebDemo {
	/// <summary>
	/// The grid bound to no database: the files and folders of a folder, first the program's own,
	/// in a FileCollection that sorts itself (Up first, folders before files) by the columns the
	/// grid sorts; a double click on a folder or Up opens it.
	/// </summary>
	public class GridFolder : GridModuleBase {
		private FileCollection files;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colType;
		private DevExpress.XtraGrid.Columns.GridColumn colSize;
		private DevExpress.XtraGrid.Columns.GridColumn colDate;
		private System.Windows.Forms.Label lblPath;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridFolder() {
			InitializeComponent();
			pnlHint.Caption = "The grid shows data of any kind, not only database tables: here the files and folders of a folder, in a list that sorts itself. Click a column header to sort: the Up entry (..) stays first and folders stay before files. Double-click a folder or .. to open it.";
			files = new FileCollection(Application.StartupPath);
			gridControl.DataSource = files;
			lblPath.Text = files.FilePath;
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lblPath = new System.Windows.Forms.Label();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.panelClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseDoubleClick);
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							this.colName,
																							this.colType,
																							this.colSize,
																							this.colDate});
			// 
			// colName
			// 
			this.colName.FieldName = "Name";
			this.colName.Visible = true;
			this.colName.Width = 220;
			// 
			// colType
			// 
			this.colType.FieldName = "Type";
			this.colType.Visible = true;
			this.colType.Width = 100;
			// 
			// colSize
			// 
			this.colSize.DisplayFormat.FormatString = "n0";
			this.colSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colSize.FieldName = "Size";
			this.colSize.Visible = true;
			this.colSize.Width = 90;
			// 
			// colDate
			// 
			this.colDate.Caption = "Modified";
			this.colDate.DisplayFormat.FormatString = "g";
			this.colDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colDate.FieldName = "Date";
			this.colDate.Visible = true;
			this.colDate.Width = 130;
			// 
			// lblPath
			// 
			this.lblPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPath.Height = 20;
			this.lblPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 4;
			// 
			// panelClient
			// 
			this.panelClient.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.lblPath,
																					  this.pnlHint});
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void gridControl_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e) {
			GridHitInfo hit = gridView.CalcHitInfo(e.Location);
			FileCollectionItem item = hit.InRow ? gridView.GetRow(hit.RowHandle) as FileCollectionItem : null;
			if(item != null && item.ItemType != FileCollectionItemType.File) OpenFolder(item.FullName);
		}

		/// <summary>Lists a folder; the folder left is focused when it is among the entries (after Up).</summary>
		void OpenFolder(string path) {
			string left = files.FilePath;
			files.FilePath = path;
			gridView.RefreshData();
			// The list keeps its own order, so a row's handle is its index in the list.
			gridView.FocusedRowHandle = Math.Max(0, files.IndexOf(left));
			lblPath.Text = files.FilePath;
		}
	}
}

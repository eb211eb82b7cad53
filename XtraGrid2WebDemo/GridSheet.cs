/*
 * Builds an editable sheet of 26 string columns lettered A to Z over a fixed number of empty rows.
 * When the database lookup gives a path, it copies five Products fields from a Jet database into
 * the top rows. The constructor runs InitializeComponent before InitData, which fills the
 * DataTable and grid view that InitializeComponent creates. The table becomes the grid's data
 * source only after every row exists.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.XtraGrid.Columns;

namespace XtraGrid2WebDemo {
	/// <summary>A spreadsheet: columns A to Z, rows numbered in the indicator, every cell editable; the products' figures fill its first rows.</summary>
	public class GridSheet : GridModuleBase {
		/// <summary>
		/// Fixed row count of the sheet; since row 0 holds the field names, at most SheetRows - 1
		/// products are copied.
		/// </summary>
		const int SheetRows = 100;
		private DataTable tblSheet;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridSheet() {
			this.CreateWaitDialog();
			InitializeComponent();
			InitData();
			pnlHint.Caption = "A spreadsheet in a grid: lettered columns, numbered rows, and every cell editable. Move with the arrow keys, press Enter or F2 (or click the focused cell) to edit, Enter to keep the change and Escape to drop it.";
		}

		private void InitializeComponent() {
			this.tblSheet = new System.Data.DataTable("Sheet");
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.Styles.AddReplace("FocusedRow", new DevExpress.Utils.ViewStyleEx("FocusedRow", "Grid", System.Drawing.SystemColors.Window, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("FocusedCell", new DevExpress.Utils.ViewStyleEx("FocusedCell", "Grid", System.Drawing.SystemColors.Highlight, System.Drawing.SystemColors.HighlightText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			// 
			// gridView
			// 
			this.gridView.IndicatorWidth = 36;
			this.gridView.OptionsView.ColumnAutoWidth = false;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView_CustomDrawRowIndicator);
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.pnlHint);
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>Columns A to Z, each a sheet column of its own, and empty rows; the products' names and figures, under their captions, fill the first ones.</summary>
		void InitData() {
			for(char letter = 'A'; letter <= 'Z'; letter++) {
				tblSheet.Columns.Add(letter.ToString(), typeof(string));
				GridColumn column = new GridColumn();
				column.Caption = letter.ToString();
				column.FieldName = letter.ToString();
				column.Width = 90;
				gridView.Columns.Add(column);
				// The position comes from the letter's offset, e.g. 'C' - 'A' = 2, so the columns
				// show in alphabetical order.
				column.VisibleIndex = letter - 'A';
			}
			for(int i = 0; i < SheetRows; i++) tblSheet.Rows.Add(tblSheet.NewRow());
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			// When the lookup gives an empty string, no data is read and the sheet keeps only
			// empty rows.
			if(file != "") {
				DataSet data = new DataSet();
				new OleDbDataAdapter("SELECT * FROM Products", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file).Fill(data, "Products");
				string[] fields = { "ProductName", "QuantityPerUnit", "UnitPrice", "UnitsInStock", "UnitsOnOrder" };
				for(int i = 0; i < fields.Length; i++) {
					tblSheet.Rows[0][i] = fields[i];
					// Product row r lands in sheet row r + 1 under the field names; the row + 1 <
					// SheetRows test stops at sheet row 99.
					for(int row = 0; row < data.Tables["Products"].Rows.Count && row + 1 < SheetRows; row++) tblSheet.Rows[row + 1][i] = data.Tables["Products"].Rows[row][fields[i]];
				}
			}
			gridControl.DataSource = tblSheet;
		}

		/// <summary>Each row shows its number in the indicator.</summary>
		private void gridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) {
			// Only non-negative row handles get a number, counted from 1, so handle 0 shows 1.
			if(e.RowHandle >= 0) e.Info.DisplayText = (e.RowHandle + 1).ToString();
		}
	}
}

/*
 * Builds a 100 000-row table in memory from the Products table. Each row takes a random product's
 * name and unit price, plus a random quantity, order date and paid flag. The table's columns are
 * defined in InitializeComponent; InitData fills the table inside BeginLoadData/EndLoadData and
 * only then binds the grid. If the database is missing, no records are made.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;

namespace XtraGrid2WebDemo {
	/// <summary>A grid over 100 000 order lines made up from the products: only the rows in sight are laid out and drawn, so it opens, scrolls, sorts and groups at once.</summary>
	public class Grid100000Records : GridModuleBase {
		const int RecordCount = 100000;
		private DataTable tblRecords;
		private DevExpress.XtraGrid.Columns.GridColumn colID, colProduct, colQuantity, colUnitPrice, colOrderDate, colPaid;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public Grid100000Records() {
			this.CreateWaitDialog();
			InitializeComponent();
			InitData();
			pnlHint.Caption = "100 000 records, and the grid still opens, scrolls, sorts and groups at once: only the rows in sight are laid out and drawn. Click a header to sort, drag one to the group panel to group.";
		}

		private void InitializeComponent() {
			this.tblRecords = new System.Data.DataTable("Records");
			this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProduct = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrderDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPaid = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// tblRecords
			// 
			this.tblRecords.Columns.Add("ID", typeof(int));
			this.tblRecords.Columns.Add("Product", typeof(string));
			this.tblRecords.Columns.Add("Quantity", typeof(int));
			this.tblRecords.Columns.Add("UnitPrice", typeof(decimal));
			this.tblRecords.Columns.Add("OrderDate", typeof(DateTime));
			this.tblRecords.Columns.Add("Paid", typeof(bool));
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							this.colID,
																							this.colProduct,
																							this.colQuantity,
																							this.colUnitPrice,
																							this.colOrderDate,
																							this.colPaid});
			this.colID.Caption = "ID";
			this.colID.FieldName = "ID";
			this.colID.VisibleIndex = 0;
			this.colProduct.Caption = "Product";
			this.colProduct.FieldName = "Product";
			this.colProduct.VisibleIndex = 1;
			this.colProduct.Width = 200;
			this.colQuantity.Caption = "Quantity";
			this.colQuantity.FieldName = "Quantity";
			this.colQuantity.VisibleIndex = 2;
			this.colUnitPrice.Caption = "Unit Price";
			this.colUnitPrice.DisplayFormat.FormatString = "c";
			this.colUnitPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colUnitPrice.FieldName = "UnitPrice";
			this.colUnitPrice.VisibleIndex = 3;
			this.colOrderDate.Caption = "Order Date";
			this.colOrderDate.DisplayFormat.FormatString = "d";
			this.colOrderDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colOrderDate.FieldName = "OrderDate";
			this.colOrderDate.VisibleIndex = 4;
			this.colPaid.Caption = "Paid";
			this.colPaid.FieldName = "Paid";
			this.colPaid.VisibleIndex = 5;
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

		/// <summary>Makes the records: each a random product of the sample database with a random quantity and date, the same at each start.</summary>
		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			if(file == "") return;
			DataSet data = new DataSet();
			new OleDbDataAdapter("SELECT * FROM Products", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file).Fill(data, "Products");
			DataTable products = data.Tables["Products"];
			SetWaitDialogCaption("Making 100 000 records...");
			// The fixed seed repeats the same random sequence, so every start makes identical
			// records.
			Random random = new Random(1);
			// Suspends notifications, index upkeep and constraint checks while the rows are added.
			tblRecords.BeginLoadData();
			for(int i = 1; i <= RecordCount; i++) {
				// Next(n) returns 0..n-1, always a valid row index.
				DataRow product = products.Rows[random.Next(products.Rows.Count)];
				// Values go in column order: ID, Product, Quantity, UnitPrice, OrderDate, Paid.
				// The quantity is 1..99, the date falls 0..729 days after the fixed start, and
				// Paid is true when Next(4) gives 1, 2 or 3.
				tblRecords.Rows.Add(i, product["ProductName"], random.Next(1, 100), product["UnitPrice"], new DateTime(2003, 1, 1).AddDays(random.Next(730)), random.Next(4) > 0);
			}
			tblRecords.EndLoadData();
			// Bound once the records are made: a bound view takes in each new row as it comes.
			gridControl.DataSource = tblRecords;
		}
	}
}

/*
 * Shows the products grouped by supplier, with footer summaries per column and two group
 * summaries, all groups expanded. InitializeComponent binds the grid to the Products table and a
 * lookup editor to Suppliers, so supplier IDs show as company names. InitData then fills both
 * tables from a Jet database file.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;

namespace XtraGrid2WebDemo {
	/// <summary>The products grouped by supplier with footer and group summaries, which the user changes per column from the grid's summary menu.</summary>
	public class GridSummaries : GridModuleBase {
		private dsNWindSupplier dsNWindSupplier;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit replookupSupplier;
		private DevExpress.XtraGrid.Columns.GridColumn colProductName;
		private DevExpress.XtraGrid.Columns.GridColumn colSupplierID;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitsInStock;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitsOnOrder;
		private DevExpress.XtraGrid.Columns.GridColumn colDiscontinued;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridSummaries() {
			InitializeComponent();
			InitData();
			// Runs after InitData, so the groups of the loaded rows exist when they are expanded.
			gridView.ExpandAllGroups();
			pnlHint.Caption = "Summaries count the rows or give the sum, average, minimum or maximum of a column, for all rows in the footer and for each group in its group row. Right-click a footer cell to choose the summary of its column, or a group row under a column header to choose that column's group summary.";
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.dsNWindSupplier = new XtraGrid2WebDemo.dsNWindSupplier();
			this.replookupSupplier = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSupplierID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitsInStock = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitsOnOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDiscontinued = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.panelClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.DataSource = this.dsNWindSupplier.Products;
			this.gridControl.RepositoryItems.Add(this.replookupSupplier);
			// 
			// replookupSupplier
			// 
			this.replookupSupplier.DataSource = this.dsNWindSupplier.Suppliers;
			this.replookupSupplier.DisplayMember = "CompanyName";
			this.replookupSupplier.ValueMember = "SupplierID";
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							this.colProductName,
																							this.colSupplierID,
																							this.colUnitPrice,
																							this.colUnitsInStock,
																							this.colUnitsOnOrder,
																							this.colDiscontinued});
			this.gridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
																							   new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "ProductName", this.colProductName, "Product Name Count={0}"),
																							   new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "UnitsInStock", this.colUnitsInStock, "Units In Stock Sum={0}")});
			this.gridView.OptionsView.ShowFooter = true;
			// 
			// colProductName
			// 
			this.colProductName.Caption = "Product Name";
			this.colProductName.FieldName = "ProductName";
			this.colProductName.SummaryItem.DisplayFormat = "Count={0}";
			this.colProductName.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
			this.colProductName.Visible = true;
			this.colProductName.Width = 200;
			// 
			// colSupplierID
			// 
			this.colSupplierID.Caption = "Supplier";
			this.colSupplierID.ColumnEdit = this.replookupSupplier;
			this.colSupplierID.FieldName = "SupplierID";
			this.colSupplierID.GroupIndex = 0;
			// 
			// colUnitPrice
			// 
			this.colUnitPrice.Caption = "Unit Price";
			this.colUnitPrice.DisplayFormat.FormatString = "c";
			this.colUnitPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colUnitPrice.FieldName = "UnitPrice";
			this.colUnitPrice.SummaryItem.DisplayFormat = "Average={0:c}";
			this.colUnitPrice.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Average;
			this.colUnitPrice.Visible = true;
			// 
			// colUnitsInStock
			// 
			this.colUnitsInStock.Caption = "Units In Stock";
			this.colUnitsInStock.FieldName = "UnitsInStock";
			this.colUnitsInStock.SummaryItem.DisplayFormat = "Sum={0}";
			this.colUnitsInStock.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colUnitsInStock.Visible = true;
			// 
			// colUnitsOnOrder
			// 
			this.colUnitsOnOrder.Caption = "Units On Order";
			this.colUnitsOnOrder.FieldName = "UnitsOnOrder";
			this.colUnitsOnOrder.SummaryItem.DisplayFormat = "Max={0}";
			this.colUnitsOnOrder.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Max;
			this.colUnitsOnOrder.Visible = true;
			// 
			// colDiscontinued
			// 
			this.colDiscontinued.FieldName = "Discontinued";
			this.colDiscontinued.Visible = true;
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 4;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.pnlHint);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			// With an empty path both tables stay empty, and the grid shows no rows or groups.
			if(file == "") return;
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
			// Both adapters share one connection string; each Fill opens and closes the connection
			// itself.
			new OleDbDataAdapter("SELECT * FROM Suppliers", connectionString).Fill(this.dsNWindSupplier.Suppliers);
			new OleDbDataAdapter("SELECT * FROM Products", connectionString).Fill(this.dsNWindSupplier.Products);
		}
	}
}

/*
 * Shows the suppliers as master rows, and each opens to its products through the SuppliersProducts
 * relation, which links the two tables by SupplierID. The relation's name is also the key of the
 * LevelDefaults entry that gives the detail rows the gridViewProducts columns. The two names must
 * stay equal for the detail to use that layout.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;

namespace XtraGrid2WebDemo {
	/// <summary>The suppliers, each with its products as a detail level (the relation between the two tables), opened per row.</summary>
	public class GridMasterDetail : GridModuleBase {
		private dsNWindSupplier dsNWindSupplier;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewProducts;
		private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn colContactName;
		private DevExpress.XtraGrid.Columns.GridColumn colCountry;
		private DevExpress.XtraGrid.Columns.GridColumn colPhone;
		private DevExpress.XtraGrid.Columns.GridColumn colProductName;
		private DevExpress.XtraGrid.Columns.GridColumn colQuantityPerUnit;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitsInStock;
		private DevExpress.XtraGrid.Columns.GridColumn colDiscontinued;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridMasterDetail() {
			InitializeComponent();
			InitData();
			// Opens the first supplier's products at start. Row handle 0 refers to a loaded
			// supplier only after InitData has filled the tables, so this call follows it.
			gridView.SetMasterRowExpanded(0, true);
			pnlHint.Caption = "A grid shows related tables as levels: each supplier row has its products under it, the rows of the relation between the two tables. Click the button at the left of a supplier to open or close its products.";
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.dsNWindSupplier = new XtraGrid2WebDemo.dsNWindSupplier();
			this.gridViewProducts = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colContactName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityPerUnit = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitsInStock = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDiscontinued = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewProducts)).BeginInit();
			this.panelClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// dsNWindSupplier
			// 
			this.dsNWindSupplier.Relations.Add("SuppliersProducts", this.dsNWindSupplier.Suppliers.Columns["SupplierID"], this.dsNWindSupplier.Products.Columns["SupplierID"]);
			// 
			// gridControl
			// 
			this.gridControl.DataSource = this.dsNWindSupplier.Suppliers;
			this.gridControl.LevelDefaults.Add("SuppliersProducts", this.gridViewProducts);
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							this.colCompanyName,
																							this.colContactName,
																							this.colCountry,
																							this.colPhone});
			// 
			// colCompanyName
			// 
			this.colCompanyName.Caption = "Company Name";
			this.colCompanyName.FieldName = "CompanyName";
			this.colCompanyName.Visible = true;
			this.colCompanyName.Width = 200;
			// 
			// colContactName
			// 
			this.colContactName.Caption = "Contact Name";
			this.colContactName.FieldName = "ContactName";
			this.colContactName.Visible = true;
			this.colContactName.Width = 150;
			// 
			// colCountry
			// 
			this.colCountry.FieldName = "Country";
			this.colCountry.Visible = true;
			// 
			// colPhone
			// 
			this.colPhone.FieldName = "Phone";
			this.colPhone.Visible = true;
			this.colPhone.Width = 100;
			// 
			// gridViewProducts
			// 
			this.gridViewProducts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																									this.colProductName,
																									this.colQuantityPerUnit,
																									this.colUnitPrice,
																									this.colUnitsInStock,
																									this.colDiscontinued});
			this.gridViewProducts.OptionsView.ShowGroupPanel = false;
			// 
			// colProductName
			// 
			this.colProductName.Caption = "Product Name";
			this.colProductName.FieldName = "ProductName";
			this.colProductName.Visible = true;
			this.colProductName.Width = 200;
			// 
			// colQuantityPerUnit
			// 
			this.colQuantityPerUnit.Caption = "Quantity Per Unit";
			this.colQuantityPerUnit.FieldName = "QuantityPerUnit";
			this.colQuantityPerUnit.Visible = true;
			this.colQuantityPerUnit.Width = 150;
			// 
			// colUnitPrice
			// 
			this.colUnitPrice.Caption = "Unit Price";
			this.colUnitPrice.DisplayFormat.FormatString = "c";
			this.colUnitPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colUnitPrice.FieldName = "UnitPrice";
			this.colUnitPrice.Visible = true;
			// 
			// colUnitsInStock
			// 
			this.colUnitsInStock.Caption = "Units In Stock";
			this.colUnitsInStock.FieldName = "UnitsInStock";
			this.colUnitsInStock.Visible = true;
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
			((System.ComponentModel.ISupportInitialize)(this.gridViewProducts)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			if(file == "") return;
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
			// Suppliers are filled first, so each product row's SupplierID already finds its
			// parent row when the relation's constraint checks it.
			new OleDbDataAdapter("SELECT * FROM Suppliers", connectionString).Fill(this.dsNWindSupplier.Suppliers);
			new OleDbDataAdapter("SELECT * FROM Products", connectionString).Fill(this.dsNWindSupplier.Products);
		}
	}
}

/*
 * Shows the products in a banded view that replaces the grid's main view, with nine columns
 * grouped under four bands. ColumnAutoWidth is off, so the columns keep their set widths, 1160
 * pixels in all. The Product band is fixed at the left, so the other bands scroll sideways past
 * it.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace XtraGrid2WebDemo {
	/// <summary>The products in bands wider than the grid: the Product band is fixed at the left while the other bands scroll sideways.</summary>
	public class GridFixedBands : GridModuleBase {
		private dsNWindSupplier dsNWindSupplier;
		private BandedGridView bandedGridView;
		private GridBand bandProduct, bandPrice, bandStock, bandCategory;
		private BandedGridColumn colProductName, colQuantityPerUnit, colUnitPrice, colUnitsInStock, colUnitsOnOrder, colReorderLevel, colDiscontinued, colCategoryID, colSupplierID;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridFixedBands() {
			this.CreateWaitDialog();
			InitializeComponent();
			InitData();
			pnlHint.Caption = "The Product band is fixed: scroll the grid sideways and the product names stay at the left while the price, stock and category bands move under them.";
		}

		private void InitializeComponent() {
			this.dsNWindSupplier = new XtraGrid2WebDemo.dsNWindSupplier();
			this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.bandProduct = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.bandPrice = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.bandStock = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.bandCategory = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colProductName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colQuantityPerUnit = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUnitPrice = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUnitsInStock = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUnitsOnOrder = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colReorderLevel = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colDiscontinued = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colCategoryID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colSupplierID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.DataSource = this.dsNWindSupplier.Products;
			this.gridControl.MainView = this.bandedGridView;
			// 
			// bandedGridView
			// 
			this.bandedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
																										this.bandProduct,
																										this.bandPrice,
																										this.bandStock,
																										this.bandCategory});
			this.bandedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
																												 this.colProductName,
																												 this.colQuantityPerUnit,
																												 this.colUnitPrice,
																												 this.colUnitsInStock,
																												 this.colUnitsOnOrder,
																												 this.colReorderLevel,
																												 this.colDiscontinued,
																												 this.colCategoryID,
																												 this.colSupplierID});
			this.bandedGridView.Name = "bandedGridView";
			this.bandedGridView.OptionsView.ColumnAutoWidth = false;
			// 
			// bandProduct
			// 
			this.bandProduct.Caption = "Product";
			this.bandProduct.Columns.Add(this.colProductName);
			this.bandProduct.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			// 
			// bandPrice
			// 
			this.bandPrice.Caption = "Price";
			this.bandPrice.Columns.Add(this.colQuantityPerUnit);
			this.bandPrice.Columns.Add(this.colUnitPrice);
			// 
			// bandStock
			// 
			this.bandStock.Caption = "Stock";
			this.bandStock.Columns.Add(this.colUnitsInStock);
			this.bandStock.Columns.Add(this.colUnitsOnOrder);
			this.bandStock.Columns.Add(this.colReorderLevel);
			this.bandStock.Columns.Add(this.colDiscontinued);
			// 
			// bandCategory
			// 
			this.bandCategory.Caption = "Category and Supplier";
			this.bandCategory.Columns.Add(this.colCategoryID);
			this.bandCategory.Columns.Add(this.colSupplierID);
			// 
			// columns
			// 
			this.colProductName.Caption = "Product Name";
			this.colProductName.FieldName = "ProductName";
			this.colProductName.Visible = true;
			this.colProductName.Width = 220;
			this.colQuantityPerUnit.Caption = "Quantity Per Unit";
			this.colQuantityPerUnit.FieldName = "QuantityPerUnit";
			this.colQuantityPerUnit.Visible = true;
			this.colQuantityPerUnit.Width = 160;
			this.colUnitPrice.Caption = "Unit Price";
			this.colUnitPrice.DisplayFormat.FormatString = "c";
			this.colUnitPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colUnitPrice.FieldName = "UnitPrice";
			this.colUnitPrice.Visible = true;
			this.colUnitPrice.Width = 120;
			this.colUnitsInStock.Caption = "Units In Stock";
			this.colUnitsInStock.FieldName = "UnitsInStock";
			this.colUnitsInStock.Visible = true;
			this.colUnitsInStock.Width = 120;
			this.colUnitsOnOrder.Caption = "Units On Order";
			this.colUnitsOnOrder.FieldName = "UnitsOnOrder";
			this.colUnitsOnOrder.Visible = true;
			this.colUnitsOnOrder.Width = 120;
			this.colReorderLevel.Caption = "Reorder Level";
			this.colReorderLevel.FieldName = "ReorderLevel";
			this.colReorderLevel.Visible = true;
			this.colReorderLevel.Width = 120;
			this.colDiscontinued.Caption = "Discontinued";
			this.colDiscontinued.FieldName = "Discontinued";
			this.colDiscontinued.Visible = true;
			this.colDiscontinued.Width = 100;
			this.colCategoryID.Caption = "Category ID";
			this.colCategoryID.FieldName = "CategoryID";
			this.colCategoryID.Visible = true;
			this.colCategoryID.Width = 100;
			this.colSupplierID.Caption = "Supplier ID";
			this.colSupplierID.FieldName = "SupplierID";
			this.colSupplierID.Visible = true;
			this.colSupplierID.Width = 100;
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.pnlHint);
			((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			this.ResumeLayout(false);
		}

		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			// Only the products are loaded, so CategoryID and SupplierID show as plain numbers
			// with no lookup.
			if(file == "") return;
			SetWaitDialogCaption("Loading Products...");
			new OleDbDataAdapter("SELECT * FROM Products", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file).Fill(this.dsNWindSupplier.Products);
		}
	}
}

/*
 * Shows the products in a grid where every column except the product name is edited in its cell by
 * its own editor. The constructor runs the designer setup before InitData, so the editors and the
 * ReorderDate column added to the table exist before any rows load. Suppliers are loaded before
 * products, and the supplier lookup reads them to show a company name for each product's
 * SupplierID.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;

namespace XtraGrid2WebDemo {
	/// <summary>The products, each column edited in its cell by an editor of its own kind; what is edited goes back to the products' table.</summary>
	public class GridEditors : GridModuleBase {
		private dsNWindSupplier dsNWindSupplier;
		private DevExpress.XtraGrid.Columns.GridColumn colProductName, colCategoryID, colSupplierID, colQuantityPerUnit, colUnitPrice, colUnitsInStock, colReorderDate, colDiscontinued;
		/// <summary>
		/// Its items map CategoryID values 1 to 8 to captions, each with an image index one below
		/// the value; for example, Beverages has value 1 and image 0.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repImageComboBox;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLookUp;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repMemoEx;
		private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repCalc;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repSpin;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCheck;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridEditors() {
			this.CreateWaitDialog();
			InitializeComponent();
			InitData();
			pnlHint.Caption = "Each column has an in-place editor of its own: an image combo box for the category, a lookup of the suppliers, a pop-up memo, a calculator for the price, a spin editor for the stock, a date editor and a check box. Click the focused cell (or press Enter or F2) to open its editor; Enter or leaving the cell keeps the value, Escape drops it.";
		}

		private void InitializeComponent() {
			this.dsNWindSupplier = new XtraGrid2WebDemo.dsNWindSupplier();
			this.colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCategoryID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSupplierID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityPerUnit = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitsInStock = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReorderDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDiscontinued = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.repLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repMemoEx = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			this.repCalc = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
			this.repSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.repCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// dsNWindSupplier
			// 
			this.dsNWindSupplier.Products.Columns.Add("ReorderDate", typeof(DateTime));
			// 
			// gridControl
			// 
			this.gridControl.DataSource = this.dsNWindSupplier.Products;
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												 this.repImageComboBox,
																												 this.repLookUp,
																												 this.repMemoEx,
																												 this.repCalc,
																												 this.repSpin,
																												 this.repDate,
																												 this.repCheck});
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							this.colProductName,
																							this.colCategoryID,
																							this.colSupplierID,
																							this.colQuantityPerUnit,
																							this.colUnitPrice,
																							this.colUnitsInStock,
																							this.colReorderDate,
																							this.colDiscontinued});
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.colProductName.Caption = "Product Name";
			this.colProductName.FieldName = "ProductName";
			this.colProductName.VisibleIndex = 0;
			this.colProductName.Width = 150;
			this.colCategoryID.Caption = "Category";
			this.colCategoryID.ColumnEdit = this.repImageComboBox;
			this.colCategoryID.FieldName = "CategoryID";
			this.colCategoryID.VisibleIndex = 1;
			this.colCategoryID.Width = 110;
			this.colSupplierID.Caption = "Supplier";
			this.colSupplierID.ColumnEdit = this.repLookUp;
			this.colSupplierID.FieldName = "SupplierID";
			this.colSupplierID.VisibleIndex = 2;
			this.colSupplierID.Width = 150;
			this.colQuantityPerUnit.Caption = "Quantity Per Unit";
			this.colQuantityPerUnit.ColumnEdit = this.repMemoEx;
			this.colQuantityPerUnit.FieldName = "QuantityPerUnit";
			this.colQuantityPerUnit.VisibleIndex = 3;
			this.colQuantityPerUnit.Width = 120;
			this.colUnitPrice.Caption = "Unit Price";
			this.colUnitPrice.ColumnEdit = this.repCalc;
			this.colUnitPrice.DisplayFormat.FormatString = "c";
			this.colUnitPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colUnitPrice.FieldName = "UnitPrice";
			this.colUnitPrice.VisibleIndex = 4;
			this.colUnitsInStock.Caption = "Units In Stock";
			this.colUnitsInStock.ColumnEdit = this.repSpin;
			this.colUnitsInStock.FieldName = "UnitsInStock";
			this.colUnitsInStock.VisibleIndex = 5;
			this.colReorderDate.Caption = "Reorder Date";
			this.colReorderDate.ColumnEdit = this.repDate;
			this.colReorderDate.DisplayFormat.FormatString = "d";
			this.colReorderDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colReorderDate.FieldName = "ReorderDate";
			this.colReorderDate.VisibleIndex = 6;
			this.colDiscontinued.Caption = "Discontinued";
			this.colDiscontinued.ColumnEdit = this.repCheck;
			this.colDiscontinued.FieldName = "Discontinued";
			this.colDiscontinued.VisibleIndex = 7;
			// 
			// repImageComboBox
			// 
			this.repImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																										  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repImageComboBox.Items.AddRange(new object[] {
																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Beverages", 1, 0),
																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Condiments", 2, 1),
																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Confections", 3, 2),
																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Dairy Products", 4, 3),
																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Grains/Cereals", 5, 4),
																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Meat/Poultry", 6, 5),
																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Produce", 7, 6),
																  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Seafood", 8, 7)});
			// 
			// repLookUp
			// 
			this.repLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																								   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
																									   new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CompanyName", "Company Name", 160, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
																									   new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Country", "Country", 60, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
			this.repLookUp.DataSource = this.dsNWindSupplier.Suppliers;
			this.repLookUp.DisplayMember = "CompanyName";
			this.repLookUp.ValueMember = "SupplierID";
			// 
			// repMemoEx, repCalc, repSpin, repDate
			// 
			this.repMemoEx.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																								   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repCalc.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																								 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repSpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																								 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																								 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 4;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.pnlHint);
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			this.ResumeLayout(false);
		}

		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			// When no file name comes back, the tables stay unfilled and the grid shows its
			// columns with no rows.
			if(file == "") return;
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
			SetWaitDialogCaption("Loading Suppliers...");
			// ReorderDate is not in the query, so that column stays empty in every loaded row
			// until a date is picked in it.
			new OleDbDataAdapter("SELECT * FROM Suppliers", connectionString).Fill(this.dsNWindSupplier.Suppliers);
			SetWaitDialogCaption("Loading Products...");
			new OleDbDataAdapter("SELECT * FROM Products", connectionString).Fill(this.dsNWindSupplier.Products);
		}
	}
}

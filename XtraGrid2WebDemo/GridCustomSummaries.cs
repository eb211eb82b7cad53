/*
 * Binds the grid to the typed dataset's Products table in InitializeComponent, and InitData fills
 * that table. The footer shows a built-in Count for names and two Custom summaries computed by
 * gridView_CustomSummaryCalculate. The view calls that handler with Start, then with Calculate for
 * each row, then with Finalize, and the handler keeps its running total in e.TotalValue.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.Data;

namespace XtraGrid2WebDemo {
	/// <summary>The products with footer summaries that the module computes itself, in the view's CustomSummaryCalculate event.</summary>
	public class GridCustomSummaries : GridModuleBase {
		private dsNWindSupplier dsNWindSupplier;
		private DevExpress.XtraGrid.Columns.GridColumn colProductName;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitsInStock;
		private DevExpress.XtraGrid.Columns.GridColumn colReorderLevel;
		private DevExpress.XtraGrid.Columns.GridColumn colDiscontinued;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridCustomSummaries() {
			InitializeComponent();
			InitData();
			pnlHint.Caption = "Besides the built-in summaries, a summary can be computed by your own code, row by row, in the view's CustomSummaryCalculate event. The Unit Price footer sums the prices of the products that are not discontinued; the Units In Stock footer counts the products whose stock is below their reorder level.";
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.dsNWindSupplier = new XtraGrid2WebDemo.dsNWindSupplier();
			this.colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitsInStock = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReorderLevel = new DevExpress.XtraGrid.Columns.GridColumn();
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
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							this.colProductName,
																							this.colUnitPrice,
																							this.colUnitsInStock,
																							this.colReorderLevel,
																							this.colDiscontinued});
			this.gridView.OptionsView.ShowFooter = true;
			this.gridView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gridView_CustomSummaryCalculate);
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
			// colUnitPrice
			// 
			this.colUnitPrice.Caption = "Unit Price";
			this.colUnitPrice.DisplayFormat.FormatString = "c";
			this.colUnitPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colUnitPrice.FieldName = "UnitPrice";
			this.colUnitPrice.SummaryItem.DisplayFormat = "Active={0:c}";
			this.colUnitPrice.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.colUnitPrice.Visible = true;
			// 
			// colUnitsInStock
			// 
			this.colUnitsInStock.Caption = "Units In Stock";
			this.colUnitsInStock.FieldName = "UnitsInStock";
			this.colUnitsInStock.SummaryItem.DisplayFormat = "To reorder={0}";
			this.colUnitsInStock.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.colUnitsInStock.Visible = true;
			// 
			// colReorderLevel
			// 
			this.colReorderLevel.Caption = "Reorder Level";
			this.colReorderLevel.FieldName = "ReorderLevel";
			this.colReorderLevel.Visible = true;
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
			if(file == "") return;
			new OleDbDataAdapter("SELECT * FROM Products", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file).Fill(this.dsNWindSupplier.Products);
		}

		/// <summary>Unit Price: the sum over the rows that are not discontinued; Units In Stock: the number of rows whose stock is below the reorder level.</summary>
		private void gridView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e) {
			// A reference comparison: any other custom item is treated as the Units In Stock
			// count.
			bool price = e.Item == colUnitPrice.SummaryItem;
			// Seeding a boxed decimal matters, because the price branch unboxes TotalValue as
			// decimal and an unboxed int would fail; the count starts as int 0.
			if(e.SummaryProcess == CustomSummaryProcess.Start) e.TotalValue = price ? (object)0m : 0;
			// Finalize passes through and leaves the total as it stands.
			if(e.SummaryProcess != CustomSummaryProcess.Calculate) return;
			// Prices 18, 19 and 10, with the middle product discontinued, give 28. For the count,
			// stock 3 with reorder level 10 adds one; both values are unboxed as short, so those
			// columns must hold Int16.
			if(price) {
				if(!(bool)gridView.GetRowCellValue(e.RowHandle, colDiscontinued)) e.TotalValue = (decimal)e.TotalValue + (decimal)e.FieldValue;
			} else if((short)e.FieldValue < (short)gridView.GetRowCellValue(e.RowHandle, colReorderLevel))
				e.TotalValue = (int)e.TotalValue + 1;
		}
	}
}

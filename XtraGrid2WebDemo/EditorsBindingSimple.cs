/*
 * Binds six editors and the grid to the same Products DataTable, so the form's BindingContext
 * gives them one shared currency manager and the editors follow the grid's focused row. The
 * supplier lookup lists Suppliers by CompanyName but stores SupplierID in the product. Each
 * editor's Validated event calls editor_Validated, which ends the current edit so the change
 * reaches the row and appears in the grid.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;

namespace XtraGrid2WebDemo {
	/// <summary>Editors and a grid bound to the products through the form's binding context: the row focused in the grid is the one the editors show, and what either edits the other shows.</summary>
	public class EditorsBindingSimple : GridModuleBase {
		private DataSet dsNWind;
		private Panel pnlEditors;
		private Label lblProductName, lblSupplier, lblQuantityPerUnit, lblUnitPrice, lblUnitsInStock;
		private DevExpress.XtraEditors.TextEdit txtProductName, txtQuantityPerUnit;
		private DevExpress.XtraEditors.LookUpEdit lkeSupplier;
		private DevExpress.XtraEditors.CalcEdit calcUnitPrice;
		private DevExpress.XtraEditors.SpinEdit spnUnitsInStock;
		private DevExpress.XtraEditors.CheckEdit chkDiscontinued;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public EditorsBindingSimple() {
			this.CreateWaitDialog();
			InitializeComponent();
			InitData();
			pnlHint.Caption = "The editors and the grid are bound to the same products through the form's binding context: focus a row in the grid and the editors show that product; change a value in an editor and the grid shows it, edit a cell and the editor follows.";
		}

		/// <summary>
		/// Every editor's Validated event is wired to editor_Validated here. The grid and view
		/// setup is bracketed by BeginInit/EndInit.
		/// </summary>
		private void InitializeComponent() {
			this.dsNWind = new System.Data.DataSet();
			this.pnlEditors = new System.Windows.Forms.Panel();
			this.lblProductName = new System.Windows.Forms.Label();
			this.lblSupplier = new System.Windows.Forms.Label();
			this.lblQuantityPerUnit = new System.Windows.Forms.Label();
			this.lblUnitPrice = new System.Windows.Forms.Label();
			this.lblUnitsInStock = new System.Windows.Forms.Label();
			this.txtProductName = new DevExpress.XtraEditors.TextEdit();
			this.txtQuantityPerUnit = new DevExpress.XtraEditors.TextEdit();
			this.lkeSupplier = new DevExpress.XtraEditors.LookUpEdit();
			this.calcUnitPrice = new DevExpress.XtraEditors.CalcEdit();
			this.spnUnitsInStock = new DevExpress.XtraEditors.SpinEdit();
			this.chkDiscontinued = new DevExpress.XtraEditors.CheckEdit();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.pnlEditors.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlEditors
			// 
			this.pnlEditors.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblProductName, this.txtProductName,
																					 this.lblSupplier, this.lkeSupplier,
																					 this.lblQuantityPerUnit, this.txtQuantityPerUnit,
																					 this.lblUnitPrice, this.calcUnitPrice,
																					 this.lblUnitsInStock, this.spnUnitsInStock,
																					 this.chkDiscontinued});
			this.pnlEditors.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlEditors.Size = new System.Drawing.Size(688, 96);
			this.lblProductName.Location = new System.Drawing.Point(8, 12);
			this.lblProductName.Size = new System.Drawing.Size(110, 20);
			this.lblProductName.Text = "Product Name:";
			this.txtProductName.Location = new System.Drawing.Point(120, 8);
			this.txtProductName.Size = new System.Drawing.Size(220, 22);
			this.txtProductName.Validated += new System.EventHandler(this.editor_Validated);
			this.lblSupplier.Location = new System.Drawing.Point(8, 40);
			this.lblSupplier.Size = new System.Drawing.Size(110, 20);
			this.lblSupplier.Text = "Supplier:";
			this.lkeSupplier.Location = new System.Drawing.Point(120, 36);
			this.lkeSupplier.Properties.DisplayMember = "CompanyName";
			this.lkeSupplier.Properties.ValueMember = "SupplierID";
			this.lkeSupplier.Size = new System.Drawing.Size(220, 22);
			this.lkeSupplier.Validated += new System.EventHandler(this.editor_Validated);
			this.lblQuantityPerUnit.Location = new System.Drawing.Point(8, 68);
			this.lblQuantityPerUnit.Size = new System.Drawing.Size(110, 20);
			this.lblQuantityPerUnit.Text = "Quantity Per Unit:";
			this.txtQuantityPerUnit.Location = new System.Drawing.Point(120, 64);
			this.txtQuantityPerUnit.Size = new System.Drawing.Size(220, 22);
			this.txtQuantityPerUnit.Validated += new System.EventHandler(this.editor_Validated);
			this.lblUnitPrice.Location = new System.Drawing.Point(360, 12);
			this.lblUnitPrice.Size = new System.Drawing.Size(90, 20);
			this.lblUnitPrice.Text = "Unit Price:";
			this.calcUnitPrice.Location = new System.Drawing.Point(452, 8);
			this.calcUnitPrice.Size = new System.Drawing.Size(120, 22);
			this.calcUnitPrice.Validated += new System.EventHandler(this.editor_Validated);
			this.lblUnitsInStock.Location = new System.Drawing.Point(360, 40);
			this.lblUnitsInStock.Size = new System.Drawing.Size(90, 20);
			this.lblUnitsInStock.Text = "Units In Stock:";
			this.spnUnitsInStock.Location = new System.Drawing.Point(452, 36);
			this.spnUnitsInStock.Size = new System.Drawing.Size(120, 22);
			this.spnUnitsInStock.Validated += new System.EventHandler(this.editor_Validated);
			this.chkDiscontinued.Location = new System.Drawing.Point(452, 64);
			this.chkDiscontinued.Properties.Caption = "Discontinued";
			this.chkDiscontinued.Size = new System.Drawing.Size(120, 22);
			this.chkDiscontinued.Validated += new System.EventHandler(this.editor_Validated);
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.pnlEditors,
																					  this.pnlHint});
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			this.pnlEditors.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>The products and suppliers; the editors are bound once they are filled and in place, as bindings made earlier may never take.</summary>
		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			// With no database, the editors stay unbound and the lookup has no list.
			if(file == "") return;
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
			SetWaitDialogCaption("Loading Suppliers...");
			new OleDbDataAdapter("SELECT * FROM Suppliers", connectionString).Fill(dsNWind, "Suppliers");
			SetWaitDialogCaption("Loading Products...");
			new OleDbDataAdapter("SELECT * FROM Products", connectionString).Fill(dsNWind, "Products");
			// The editors and the grid all use this table object itself, rather than dsNWind with
			// a "Products." path, so they share one manager, the same one editor_Validated looks
			// up.
			DataTable products = dsNWind.Tables["Products"];
			txtProductName.DataBindings.Add("EditValue", products, "ProductName");
			// The lookup's EditValue is the product's SupplierID; its ValueMember and
			// DisplayMember map that ID to a CompanyName from the Suppliers list set below.
			lkeSupplier.DataBindings.Add("EditValue", products, "SupplierID");
			txtQuantityPerUnit.DataBindings.Add("EditValue", products, "QuantityPerUnit");
			calcUnitPrice.DataBindings.Add("EditValue", products, "UnitPrice");
			spnUnitsInStock.DataBindings.Add("EditValue", products, "UnitsInStock");
			chkDiscontinued.DataBindings.Add("EditValue", products, "Discontinued");
			lkeSupplier.Properties.DataSource = dsNWind.Tables["Suppliers"];
			gridControl.DataSource = products;
		}

		/// <summary>An editor's value has gone to the product: its edit is ended, so the grid shows it.</summary>
		private void editor_Validated(object sender, EventArgs e) {
			// The key must be the exact table object the editors and grid are bound to; otherwise
			// a different manager would be ended and the grid would not show the edit.
			this.BindingContext[dsNWind.Tables["Products"]].EndCurrentEdit();
		}
	}
}

/*
 * Shows one supplier at a time in text editors and that supplier's products in the grid, all
 * driven by the single BindingManagerBase that the form's BindingContext keeps for dsNWind and
 * "Suppliers". InitData fills both tables, relates them, binds the editors and the grid, and then
 * hooks PositionChanged. The four buttons only change that manager's Position; the position label
 * and the grid's rows follow from it. If the database file is not found, nothing is loaded or
 * bound.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;

namespace XtraGrid2WebDemo {
	/// <summary>Editors bound to the suppliers and a grid of the current supplier's products, both following one position of the binding context, which the buttons move.</summary>
	public class EditorsBinding : GridModuleBase {
		private DataSet dsNWind;
		private Panel pnlEditors;
		private Label lblCompanyName, lblContactName, lblCountry, lblPhone, lblPosition;
		private DevExpress.XtraEditors.TextEdit txtCompanyName, txtContactName, txtCountry, txtPhone;
		private DevExpress.XtraEditors.SimpleButton btnFirst, btnPrev, btnNext, btnLast;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public EditorsBinding() {
			this.CreateWaitDialog();
			InitializeComponent();
			InitData();
			pnlHint.Caption = "The editors show a supplier and the grid that supplier's products: both are bound to one data set, master and detail, through the form's binding context. The buttons move to another supplier, and the editors and the grid follow.";
		}

		/// <summary>
		/// Asking the BindingContext for the same source and member returns the same manager, so
		/// this is the manager behind the editors' "Suppliers." bindings and the grid's parent
		/// rows.
		/// </summary>
		BindingManagerBase Suppliers { get { return this.BindingContext[dsNWind, "Suppliers"]; } }

		private void InitializeComponent() {
			this.dsNWind = new System.Data.DataSet();
			this.pnlEditors = new System.Windows.Forms.Panel();
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.lblContactName = new System.Windows.Forms.Label();
			this.lblCountry = new System.Windows.Forms.Label();
			this.lblPhone = new System.Windows.Forms.Label();
			this.lblPosition = new System.Windows.Forms.Label();
			this.txtCompanyName = new DevExpress.XtraEditors.TextEdit();
			this.txtContactName = new DevExpress.XtraEditors.TextEdit();
			this.txtCountry = new DevExpress.XtraEditors.TextEdit();
			this.txtPhone = new DevExpress.XtraEditors.TextEdit();
			this.btnFirst = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrev = new DevExpress.XtraEditors.SimpleButton();
			this.btnNext = new DevExpress.XtraEditors.SimpleButton();
			this.btnLast = new DevExpress.XtraEditors.SimpleButton();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			this.pnlEditors.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlEditors
			// 
			this.pnlEditors.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblCompanyName, this.txtCompanyName,
																					 this.lblContactName, this.txtContactName,
																					 this.lblCountry, this.txtCountry,
																					 this.lblPhone, this.txtPhone,
																					 this.btnFirst, this.btnPrev, this.lblPosition, this.btnNext, this.btnLast});
			this.pnlEditors.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlEditors.Size = new System.Drawing.Size(688, 96);
			this.lblCompanyName.Location = new System.Drawing.Point(8, 12);
			this.lblCompanyName.Size = new System.Drawing.Size(96, 20);
			this.lblCompanyName.Text = "Company Name:";
			this.txtCompanyName.Location = new System.Drawing.Point(108, 8);
			this.txtCompanyName.Size = new System.Drawing.Size(240, 22);
			this.lblContactName.Location = new System.Drawing.Point(8, 40);
			this.lblContactName.Size = new System.Drawing.Size(96, 20);
			this.lblContactName.Text = "Contact Name:";
			this.txtContactName.Location = new System.Drawing.Point(108, 36);
			this.txtContactName.Size = new System.Drawing.Size(240, 22);
			this.lblCountry.Location = new System.Drawing.Point(368, 12);
			this.lblCountry.Size = new System.Drawing.Size(60, 20);
			this.lblCountry.Text = "Country:";
			this.txtCountry.Location = new System.Drawing.Point(432, 8);
			this.txtCountry.Size = new System.Drawing.Size(160, 22);
			this.lblPhone.Location = new System.Drawing.Point(368, 40);
			this.lblPhone.Size = new System.Drawing.Size(60, 20);
			this.lblPhone.Text = "Phone:";
			this.txtPhone.Location = new System.Drawing.Point(432, 36);
			this.txtPhone.Size = new System.Drawing.Size(160, 22);
			this.btnFirst.Location = new System.Drawing.Point(108, 66);
			this.btnFirst.Size = new System.Drawing.Size(40, 24);
			this.btnFirst.Text = "|<";
			this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
			this.btnPrev.Location = new System.Drawing.Point(152, 66);
			this.btnPrev.Size = new System.Drawing.Size(40, 24);
			this.btnPrev.Text = "<";
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			this.lblPosition.Location = new System.Drawing.Point(196, 66);
			this.lblPosition.Size = new System.Drawing.Size(108, 24);
			this.lblPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnNext.Location = new System.Drawing.Point(308, 66);
			this.btnNext.Size = new System.Drawing.Size(40, 24);
			this.btnNext.Text = ">";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.btnLast.Location = new System.Drawing.Point(352, 66);
			this.btnLast.Size = new System.Drawing.Size(40, 24);
			this.btnLast.Text = ">|";
			this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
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
			this.pnlEditors.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>The suppliers and their products, related; bound once filled, as a related list needs a current parent row.</summary>
		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			// Returning here leaves the editors unbound and PositionChanged unhooked, so the
			// position label stays empty.
			if(file == "") return;
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
			SetWaitDialogCaption("Loading Suppliers...");
			new OleDbDataAdapter("SELECT * FROM Suppliers", connectionString).Fill(dsNWind, "Suppliers");
			SetWaitDialogCaption("Loading Products...");
			new OleDbDataAdapter("SELECT * FROM Products", connectionString).Fill(dsNWind, "Products");
			// The grid's DataMember names this relation, so renaming it on one line means renaming
			// it on the other.
			dsNWind.Relations.Add("SuppliersProducts", dsNWind.Tables["Suppliers"].Columns["SupplierID"], dsNWind.Tables["Products"].Columns["SupplierID"]);
			txtCompanyName.DataBindings.Add("EditValue", dsNWind, "Suppliers.CompanyName");
			txtContactName.DataBindings.Add("EditValue", dsNWind, "Suppliers.ContactName");
			txtCountry.DataBindings.Add("EditValue", dsNWind, "Suppliers.Country");
			txtPhone.DataBindings.Add("EditValue", dsNWind, "Suppliers.Phone");
			// The path is the parent table followed by the relation name, so the grid lists only
			// the child rows of the current Suppliers row.
			gridControl.DataMember = "Suppliers.SuppliersProducts";
			gridControl.DataSource = dsNWind;
			Suppliers.PositionChanged += new EventHandler(Suppliers_PositionChanged);
			// Called once by hand so the label shows the starting position before any button is
			// pressed.
			Suppliers_PositionChanged(Suppliers, EventArgs.Empty);
		}

		private void Suppliers_PositionChanged(object sender, EventArgs e) {
			// Position is zero-based, so position 0 with Count 5 reads "Supplier 1 of 5".
			lblPosition.Text = "Supplier " + (Suppliers.Position + 1) + " of " + Suppliers.Count;
		}

		private void btnFirst_Click(object sender, EventArgs e) { Suppliers.Position = 0; }
		/// <summary>
		/// The manager keeps Position within 0..Count-1, so pressing this at the first row, or Next
		/// at the last, leaves the position unchanged.
		/// </summary>
		private void btnPrev_Click(object sender, EventArgs e) { Suppliers.Position--; }
		private void btnNext_Click(object sender, EventArgs e) { Suppliers.Position++; }
		private void btnLast_Click(object sender, EventArgs e) { Suppliers.Position = Suppliers.Count - 1; }
	}
}

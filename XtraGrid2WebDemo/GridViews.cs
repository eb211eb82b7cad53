/*
 * Shows one Products table through four views of a single grid, switched by radio buttons.
 * InitializeComponent gives every view the same six columns through AddColumns, which adds bands
 * for the two banded views. It also makes a radio button per view, whose Tag holds that view.
 * Checking a button makes its view the grid's MainView, and InitData fills the table from a Jet
 * database file when one is found.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace XtraGrid2WebDemo {
	/// <summary>The products in one grid, shown by the view the user picks: a table, a banded table, an advanced banded table (bands with lines of columns) or cards.</summary>
	public class GridViews : GridModuleBase {
		// field name and caption of each column, in each view
		static readonly string[] Fields = { "ProductName:Product Name", "QuantityPerUnit:Quantity Per Unit", "UnitPrice:Unit Price", "UnitsInStock:Units In Stock", "UnitsOnOrder:Units On Order", "Discontinued:Discontinued" };
		/// <summary>
		/// Captions of the radio buttons, in the order of the views array built in
		/// InitializeComponent.
		/// </summary>
		static readonly string[] ViewCaptions = { "Grid", "Banded Grid", "Advanced Banded Grid", "Cards" };
		private dsNWindSupplier dsNWindSupplier;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView;
		private DevExpress.XtraGrid.Views.Card.CardView cardView;
		private System.Windows.Forms.Panel pnlViews;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridViews() {
			InitializeComponent();
			InitData();
			pnlHint.Caption = "One grid shows its data through the view you pick: a table with column headers, a table whose columns are grouped under bands, bands whose columns lie in lines, or a card per record. Pick a view below.";
		}

		#region Component Designer generated code
		/// <summary>
		/// The view loop runs from the last view back to the first because left-docked controls
		/// added later take the outer place, which puts the Grid button leftmost; only that first
		/// button starts checked.
		/// </summary>
		private void InitializeComponent() {
			this.dsNWindSupplier = new XtraGrid2WebDemo.dsNWindSupplier();
			this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.advBandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.cardView = new DevExpress.XtraGrid.Views.Card.CardView();
			this.pnlViews = new System.Windows.Forms.Panel();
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
			// the views, each with the same columns, and a radio button for each
			// 
			BaseView[] views = { this.gridView, this.bandedGridView, this.advBandedGridView, this.cardView };
			for(int i = views.Length - 1; i >= 0; i--) {
				AddColumns((ColumnView)views[i]);
				RadioButton radio = new RadioButton { Text = ViewCaptions[i], Tag = views[i], Dock = DockStyle.Left, AutoSize = true, Checked = i == 0 };
				radio.CheckedChanged += new System.EventHandler(this.radioView_CheckedChanged);
				this.pnlViews.Controls.Add(radio);
			}
			// 
			// cardView
			// 
			this.cardView.CardCaptionFormat = "{1}";
			// 
			// pnlViews
			// 
			this.pnlViews.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlViews.Height = 28;
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 4;
			// 
			// panelClient
			// 
			this.panelClient.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.pnlViews,
																					  this.pnlHint});
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>A column per field; in the banded views the first two under Product and the others under Stock, in the advanced banded view in two lines each.</summary>
		void AddColumns(ColumnView view) {
			// AdvBandedGridView derives from BandedGridView, so both banded views get the Product
			// and Stock bands and banded columns.
			BandedGridView banded = view as BandedGridView;
			if(banded != null) banded.Bands.AddRange(new GridBand[] { new GridBand { Caption = "Product" }, new GridBand { Caption = "Stock" } });
			for(int i = 0; i < Fields.Length; i++) {
				string[] field = Fields[i].Split(':');
				GridColumn column = banded != null ? new BandedGridColumn() : new GridColumn();
				column.FieldName = field[0];
				column.Caption = field[1];
				if(field[0] == "UnitPrice") {
					column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
					column.DisplayFormat.FormatString = "c";
				}
				view.Columns.Add(column);
				column.Visible = true;
				if(banded == null) continue;
				// Fields 0 and 1 go under the Product band and fields 2 to 5 under Stock.
				banded.Bands[i < 2 ? 0 : 1].Columns.Add((BandedGridColumn)column);
				if(view is AdvBandedGridView) ((BandedGridColumn)column).RowIndex = i < 2 ? i : (i - 2) / 2;
			}
		}

		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			// Without the database file the table stays empty, though every view still has its
			// columns.
			if(file == "") return;
			new OleDbDataAdapter("SELECT * FROM Products", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file).Fill(this.dsNWindSupplier.Products);
		}

		private void radioView_CheckedChanged(object sender, System.EventArgs e) {
			RadioButton radio = (RadioButton)sender;
			// A switch raises CheckedChanged on both the old and the new button; only the checked
			// one sets MainView, so each pick changes the view once.
			if(radio.Checked) gridControl.MainView = (BaseView)radio.Tag;
		}
	}
}

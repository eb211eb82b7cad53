/*
 * Loads Products from a Jet database into a typed dataset, puts a generated gradient behind the
 * grid, and lets a track bar set one alpha for a fixed list of blending styles. Designer setup
 * runs first, as the data load and background need the dataset and grid it creates.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.ActiveDemos;

namespace XtraGrid2WebDemo {
	/// <summary>The products drawn semi-transparently over the grid's background image by the blending component, the transparency set with a track bar.</summary>
	public class AlphaBlending : GridModuleBase {
		/// <summary>
		/// Each name here gets the same alpha on every slider move.
		/// </summary>
		static readonly string[] BlendedStyles = { "Empty", "Row", "FocusedRow", "FocusedCell", "HideSelectionRow", "GroupPanel", "HeaderPanel", "GroupRow", "FooterPanel" };
		private dsNWindSupplier dsNWindSupplier;
		private DevExpress.XtraGrid.Blending.XtraGridBlending xtraGridBlending;
		private DevExpress.XtraGrid.Columns.GridColumn colProductName;
		private DevExpress.XtraGrid.Columns.GridColumn colQuantityPerUnit;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitsInStock;
		private System.Windows.Forms.Panel pnlTransparency;
		private System.Windows.Forms.Label lblTransparency;
		private System.Windows.Forms.TrackBar trackTransparency;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public AlphaBlending() {
			InitializeComponent();
			InitData();
			gridControl.BackgroundImage = CreateBackground();
			// Called directly once so the designer's starting value of 100 is applied before any
			// move: alpha 255 - 100 = 155.
			trackTransparency_ValueChanged(this, EventArgs.Empty);
			pnlHint.Caption = "The blending component draws the grid's elements semi-transparently, so the grid's background image shows through its rows, headers, panels and empty space. Move the slider to change the transparency.";
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.dsNWindSupplier = new XtraGrid2WebDemo.dsNWindSupplier();
			this.xtraGridBlending = new DevExpress.XtraGrid.Blending.XtraGridBlending();
			this.colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityPerUnit = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitsInStock = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlTransparency = new System.Windows.Forms.Panel();
			this.lblTransparency = new System.Windows.Forms.Label();
			this.trackTransparency = new System.Windows.Forms.TrackBar();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackTransparency)).BeginInit();
			this.panelClient.SuspendLayout();
			this.pnlTransparency.SuspendLayout();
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
																							this.colQuantityPerUnit,
																							this.colUnitPrice,
																							this.colUnitsInStock});
			// 
			// xtraGridBlending
			// 
			this.xtraGridBlending.GridControl = this.gridControl;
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
			// pnlTransparency
			// 
			this.pnlTransparency.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.trackTransparency,
																						  this.lblTransparency});
			this.pnlTransparency.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTransparency.Height = 45;
			// 
			// lblTransparency
			// 
			this.lblTransparency.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblTransparency.Text = "Transparency:";
			this.lblTransparency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTransparency.Width = 90;
			// 
			// trackTransparency
			// 
			this.trackTransparency.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trackTransparency.Maximum = 255;
			this.trackTransparency.TickFrequency = 15;
			this.trackTransparency.Value = 100;
			this.trackTransparency.ValueChanged += new System.EventHandler(this.trackTransparency_ValueChanged);
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 4;
			// 
			// panelClient
			// 
			this.panelClient.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.pnlTransparency,
																					  this.pnlHint});
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackTransparency)).EndInit();
			this.panelClient.ResumeLayout(false);
			this.pnlTransparency.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			// An empty result means no database was found; the grid then shows no rows.
			if(file == "") return;
			new OleDbDataAdapter("SELECT * FROM Products", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file).Fill(this.dsNWindSupplier.Products);
		}

		/// <summary>The picture behind the grid: diagonal bands of colour, drawn here as the demo has no picture of its own.</summary>
		static Image CreateBackground() {
			Bitmap image = new Bitmap(640, 480);
			// The brush covers a 160 by 160 square and tiles, so the 640 by 480 image gets
			// repeated bands rather than one gradient.
			using(Graphics g = Graphics.FromImage(image))
			using(LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, 160, 160), Color.SteelBlue, Color.Gold, LinearGradientMode.ForwardDiagonal))
				g.FillRectangle(brush, 0, 0, image.Width, image.Height);
			return image;
		}

		/// <summary>The blended styles get the alpha the slider gives: 255 less the transparency.</summary>
		private void trackTransparency_ValueChanged(object sender, System.EventArgs e) {
			// The track range 0..255 inverts to alpha 255..0: 0 gives fully opaque 255, and 255
			// gives 0.
			foreach(string style in BlendedStyles) xtraGridBlending.AlphaStyles[style] = 255 - trackTransparency.Value;
			xtraGridBlending.Refresh();
		}
	}
}

/*
 * Builds a banded product grid with order-detail cards and replaces most of its default painting
 * with gradients, images and custom glyphs. The constructor loads three tables from an OLE DB file
 * into the typed data set, and the Load handler then filters, expands and focuses the grid. Paint
 * events on the banded view and the card view each fill their own bounds, draw text and images,
 * and set Handled so the grid skips its own drawing. Column headers briefly hide the built-in sort
 * and filter glyphs so the default painter skips them, then draw replacements in the saved bounds.
 * Two style events swap named styles registered on the grid control.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Drawing;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.ActiveDemos;

namespace XtraGrid2WebDemo
{
  /// <summary>
  /// Demo module whose custom drawing is wired to the view events in InitializeComponent.
  /// </summary>
  public class GridCustomDraw : GridModuleBase
  {
		/// <summary>
		/// Typed data set: Products feeds the grid, Suppliers feeds the supplier lookup, and
		/// Order_Details is the card view's level.
		/// </summary>
		private dsNWindSupplier dsNWindSupplier;
		private System.Windows.Forms.ImageList imgListCategories;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCategoryID;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDiscontinued;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colProductName;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colQuantityPerUnit;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colReorderLevel;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSupplierID;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUnitPrice;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUnitsInStock;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUnitsOnOrder;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repimgComboCategories;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit replookupSupplier;
		private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
		private DevExpress.XtraGrid.Views.Card.CardView cardView1;
		private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
		private DevExpress.XtraGrid.Columns.GridColumn colOrderID;
		private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice1;
		private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
		/// <summary>
		/// Indexed directly by the row indicator's ImageIndex, so it needs an image for every index
		/// the grid reports.
		/// </summary>
		private System.Windows.Forms.ImageList imlIndicator;
		/// <summary>
		/// Six filter-button images: normal, hot and pressed, then the same three again for a
		/// column with an active filter.
		/// </summary>
		private System.Windows.Forms.ImageList imlFilterShapes;
		/// <summary>
		/// Group-row glyphs at 0 (collapsed) and 1 (expanded), and footer summary icons at 2
		/// (count) and 3 (average).
		/// </summary>
		private System.Windows.Forms.ImageList imlCustomDrawImages;
		/// <summary>
		/// Sort glyphs: 0 for ascending, 1 for descending.
		/// </summary>
		private System.Windows.Forms.ImageList imlSortShapes;
		private DevExpress.Utils.Frames.NotePanel pnlHint;
		/// <summary>
		/// Logo read once in the constructor and reused on every group-panel paint.
		/// </summary>
		private Bitmap groupPanelImage;
		private System.ComponentModel.IContainer components = null;

      public GridCustomDraw()
      {
        // The wait dialog must exist before InitData, which updates its caption before each table
        // loads.
        this.CreateWaitDialog();
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();
        // Must follow InitializeComponent, because the data set it fills is created there.
        this.InitData();
        // Read from an embedded resource, not a file, so the name must match the resource's full
        // manifest name.
        groupPanelImage = (Bitmap)Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("XtraGrid2WebDemo.Images.dxlogo.gif"));
        groupPanelImage.MakeTransparent();
        pnlHint.Caption = "With XtraGrid you are free to take complete control of the painting of any element by handling specially designed draw events. Consider the Grid below. How many paint customizations you can find? Did you notice It's headers have gradients, custom sort icons, and a custom filter dropdown, It's Group by area now contains a logo on the right, the Units in Stock field is a Circle (grey = 0, blue < 50, green > 50), the Discontinued field when set causes all other fields to be struck out, and summaries have icons in them. You can have total control over the painting of your grid by handling simple events.";
      }
        protected override bool IsActionSupported(object actionType) {
            // Any action whose name holds "preview" is reported as unsupported.
            if (actionType.ToString().IndexOf("preview") >= 0) return false;
            return true;
        }
        protected override string DescriptionHTMLFileName {
            get {
                // Resolved against the application's startup folder.
                return ModuleBase.FindingFileName(Application.StartupPath, "Docs\\GridCustomDraw.htm");
            }
        }

        public override bool HasStyleModifier {
            get {
                return false;
            }
        }

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Managed components are released only on an explicit Dispose; the base class always
			// runs last.
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GridCustomDraw));
			this.advBandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colProductName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colCategoryID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repimgComboCategories = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imgListCategories = new System.Windows.Forms.ImageList(this.components);
			this.colSupplierID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.replookupSupplier = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.dsNWindSupplier = new XtraGrid2WebDemo.dsNWindSupplier();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colUnitPrice = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
			this.colQuantityPerUnit = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colDiscontinued = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colReorderLevel = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.colUnitsOnOrder = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUnitsInStock = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.cardView1 = new DevExpress.XtraGrid.Views.Card.CardView();
			this.colOrderID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitPrice1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.imlIndicator = new System.Windows.Forms.ImageList(this.components);
			this.imlFilterShapes = new System.Windows.Forms.ImageList(this.components);
			this.imlCustomDrawImages = new System.Windows.Forms.ImageList(this.components);
			this.imlSortShapes = new System.Windows.Forms.ImageList(this.components);
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.panelClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advBandedGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repimgComboCategories)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.replookupSupplier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsNWindSupplier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cardView1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl.BackgroundImage")));
			this.gridControl.DataSource = this.dsNWindSupplier.Products;
			this.gridControl.LevelDefaults.Add("ProductsOrder_x0020_Details", this.cardView1);
			this.gridControl.Location = new System.Drawing.Point(0, 21);
			this.gridControl.MainView = this.advBandedGridView;
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																											  this.repimgComboCategories,
																											  this.replookupSupplier,
																											  this.repositoryItemCalcEdit1,
																											  this.repositoryItemSpinEdit1});
			this.gridControl.Size = new System.Drawing.Size(688, 435);
			this.gridControl.Styles.AddReplace("Empty", new DevExpress.Utils.ViewStyleEx("Empty", "Grid", System.Drawing.Color.Transparent, System.Drawing.SystemColors.Window, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("EmptySpace", new DevExpress.Utils.ViewStyleEx("EmptySpace", "CardView", new System.Drawing.Font("Arial", 8.25F), "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.Transparent, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("SeparatorLine", new DevExpress.Utils.ViewStyleEx("SeparatorLine", "CardView", new System.Drawing.Font("Arial", 8.25F), "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.ActiveBorder, System.Drawing.SystemColors.ActiveBorder, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("HideSelectionRow", new DevExpress.Utils.ViewStyleEx("HideSelectionRow", "Grid", new System.Drawing.Font("Arial", 8.25F), (((((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor) 
				| DevExpress.Utils.StyleOptions.UseDrawFocusRect) 
				| DevExpress.Utils.StyleOptions.UseFont) 
				| DevExpress.Utils.StyleOptions.UseForeColor) 
				| DevExpress.Utils.StyleOptions.UseImage), System.Drawing.Color.DimGray, System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224))), System.Drawing.Color.Silver, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal));
			this.gridControl.Styles.AddReplace("CardButton", new DevExpress.Utils.ViewStyleEx("CardButton", "CardView", new System.Drawing.Font("Arial", 8.25F), "", true, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("Row", new DevExpress.Utils.ViewStyleEx("Row", "Grid", new System.Drawing.Font("Arial", 8.25F), DevExpress.Utils.StyleOptions.StyleEnabled, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("customGroupIndent", new DevExpress.Utils.ViewStyleEx("customGroupIndent", "", new System.Drawing.Font("Arial", 8.25F), "", true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.LemonChiffon, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("FocusedCell", new DevExpress.Utils.ViewStyleEx("FocusedCell", "Grid", new System.Drawing.Font("Arial", 8.25F), (((((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor) 
				| DevExpress.Utils.StyleOptions.UseDrawFocusRect) 
				| DevExpress.Utils.StyleOptions.UseFont) 
				| DevExpress.Utils.StyleOptions.UseForeColor) 
				| DevExpress.Utils.StyleOptions.UseImage), System.Drawing.SystemColors.Window, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("FocusedCardCaption", new DevExpress.Utils.ViewStyleEx("FocusedCardCaption", "CardView", new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold))), "", true, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.ActiveCaption, System.Drawing.Color.White, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("VertLine", new DevExpress.Utils.ViewStyleEx("VertLine", "Grid", "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.DarkGray, System.Drawing.SystemColors.ControlDark, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("customFocusedColumn", new DevExpress.Utils.ViewStyleEx("customFocusedColumn", "", new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline)))), "", true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.SystemColors.Window, System.Drawing.Color.SaddleBrown, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("HeaderPanel", new DevExpress.Utils.ViewStyleEx("HeaderPanel", "Grid", new System.Drawing.Font("Arial", 8F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold))), "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("OddRow", new DevExpress.Utils.ViewStyleEx("OddRow", "Grid", new System.Drawing.Font("Arial", 8.25F), DevExpress.Utils.StyleOptions.StyleEnabled, System.Drawing.Color.AntiqueWhite, System.Drawing.SystemColors.WindowText, System.Drawing.Color.White, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("EvenRow", new DevExpress.Utils.ViewStyleEx("EvenRow", "Grid", new System.Drawing.Font("Arial", 8.25F), DevExpress.Utils.StyleOptions.StyleEnabled, System.Drawing.Color.White, System.Drawing.Color.Black, System.Drawing.Color.WhiteSmoke, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal));
			this.gridControl.Styles.AddReplace("FieldValue", new DevExpress.Utils.ViewStyleEx("FieldValue", "CardView", new System.Drawing.Font("Arial", 8.25F), System.Drawing.Color.DarkSeaGreen, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("customSummary", new DevExpress.Utils.ViewStyleEx("customSummary", "", new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold))), "", true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.SystemColors.Window, System.Drawing.Color.Indigo, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("customPrice", new DevExpress.Utils.ViewStyleEx("customPrice", "", new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Italic))), "", true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.Aquamarine, System.Drawing.SystemColors.WindowText, System.Drawing.Color.PaleGreen, System.Drawing.Drawing2D.LinearGradientMode.Vertical));
			this.gridControl.Styles.AddReplace("customStyle", new DevExpress.Utils.ViewStyleEx("customStyle", "", new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Strikeout))), "", (DevExpress.Utils.StyleOptions)((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor)), true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.ControlDark, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("ColumnFilterButtonActive", new DevExpress.Utils.ViewStyleEx("ColumnFilterButtonActive", "Grid", System.Drawing.SystemColors.Control, System.Drawing.Color.Blue, System.Drawing.SystemColors.ControlLightLight, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("CardCaption", new DevExpress.Utils.ViewStyleEx("CardCaption", "CardView", new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold))), "", true, false, false, DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.InactiveCaption, System.Drawing.Color.Black, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("HorzLine", new DevExpress.Utils.ViewStyleEx("HorzLine", "Grid", System.Drawing.Color.DarkGray, System.Drawing.SystemColors.ControlDark, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("CardBorder", new DevExpress.Utils.ViewStyleEx("CardBorder", "CardView", new System.Drawing.Font("Arial", 8.25F), "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.InactiveBorder, System.Drawing.SystemColors.WindowFrame, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("FieldCaption", new DevExpress.Utils.ViewStyleEx("FieldCaption", "CardView", new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold))), "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Top, null, System.Drawing.Color.Aquamarine, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("GroupFooter", new DevExpress.Utils.ViewStyleEx("GroupFooter", "Grid", new System.Drawing.Font("Arial", 7.5F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold))), "", true, false, false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("FocusedRow", new DevExpress.Utils.ViewStyleEx("FocusedRow", "Grid", new System.Drawing.Font("Arial", 8.25F), (((((DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor) 
				| DevExpress.Utils.StyleOptions.UseDrawFocusRect) 
				| DevExpress.Utils.StyleOptions.UseFont) 
				| DevExpress.Utils.StyleOptions.UseForeColor) 
				| DevExpress.Utils.StyleOptions.UseImage), System.Drawing.Color.DarkBlue, System.Drawing.Color.White, System.Drawing.Color.SteelBlue, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal));
			this.gridControl.Styles.AddReplace("customFilterPanel", new DevExpress.Utils.ViewStyleEx("customFilterPanel", "", new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold))), "", true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.Color.SteelBlue, System.Drawing.Color.White, System.Drawing.Color.SkyBlue, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal));
			this.gridControl.Styles.AddReplace("BandPanel", new DevExpress.Utils.ViewStyleEx("BandPanel", "Grid", new System.Drawing.Font("Arial", 8.5F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold))), "", true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			this.gridControl.Styles.AddReplace("FooterPanel", new DevExpress.Utils.ViewStyleEx("FooterPanel", "Grid", new System.Drawing.Font("Arial", 7.5F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold))), "", true, false, false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText, System.Drawing.Color.Empty, System.Drawing.Drawing2D.LinearGradientMode.Horizontal));
			// 
			// gridView
			// 
			this.gridView.PaintStyleName = "MixedXP";
			// 
			// pnlTop
			// 
			this.pnlTop.Size = new System.Drawing.Size(688, 32);
			// 
			// lblCaption
			// 
			this.lblCaption.Size = new System.Drawing.Size(688, 32);
			// 
			// panelClient
			// 
			this.panelClient.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.pnlHint});
			this.panelClient.Size = new System.Drawing.Size(688, 456);
			// 
			// advBandedGridView
			// 
			this.advBandedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
																										  this.gridBand2,
																										  this.gridBand1});
			this.advBandedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
																													this.colCategoryID,
																													this.colDiscontinued,
																													this.colProductName,
																													this.colQuantityPerUnit,
																													this.colReorderLevel,
																													this.colSupplierID,
																													this.colUnitPrice,
																													this.colUnitsInStock,
																													this.colUnitsOnOrder});
			this.advBandedGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
																												new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, null, "customStyle", true, null, this.colDiscontinued, true)});
			this.advBandedGridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
																									   new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "CategoryID", null, "")});
			this.advBandedGridView.Name = "advBandedGridView";
			this.advBandedGridView.OptionsPrint.PrintDetails = true;
			this.advBandedGridView.OptionsView.ShowFooter = true;
			this.advBandedGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.advBandedGridView_CustomDrawColumnHeader);
			this.advBandedGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.advBandedGridView_RowCellStyle);
			this.advBandedGridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.advBandedGridView_CustomDrawRowIndicator);
			this.advBandedGridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.advBandedGridView_CustomDrawGroupRow);
			this.advBandedGridView.GroupLevelStyle += new DevExpress.XtraGrid.Views.Grid.GroupLevelStyleEventHandler(this.advBandedGridView_GroupLevelStyle);
			this.advBandedGridView.CustomDrawFooter += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.advBandedGridView_CustomDrawFooter);
			this.advBandedGridView.CustomDrawBandHeader += new DevExpress.XtraGrid.Views.BandedGrid.BandHeaderCustomDrawEventHandler(this.advBandedGridView_CustomDrawBandHeader);
			this.advBandedGridView.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.advBandedGridView_CustomDrawGroupPanel);
			this.advBandedGridView.CustomDrawFilterPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawObjectEventHandler(this.advBandedGridView_CustomDrawFilterPanel);
			this.advBandedGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.advBandedGridView_CustomDrawCell);
			this.advBandedGridView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.advBandedGridView_CustomDrawFooterCell);
			// 
			// gridBand2
			// 
			this.gridBand2.Caption = "Product";
			this.gridBand2.Columns.Add(this.colProductName);
			this.gridBand2.Columns.Add(this.colCategoryID);
			this.gridBand2.Columns.Add(this.colSupplierID);
			this.gridBand2.Name = "gridBand2";
			this.gridBand2.Width = 253;
			// 
			// colProductName
			// 
			this.colProductName.Caption = "Product Name";
			this.colProductName.FieldName = "ProductName";
			this.colProductName.Name = "colProductName";
			this.colProductName.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
			this.colProductName.Visible = true;
			this.colProductName.Width = 253;
			// 
			// colCategoryID
			// 
			this.colCategoryID.Caption = "Category";
			this.colCategoryID.ColumnEdit = this.repimgComboCategories;
			this.colCategoryID.FieldName = "CategoryID";
			this.colCategoryID.Name = "colCategoryID";
			this.colCategoryID.RowIndex = 1;
			this.colCategoryID.Visible = true;
			this.colCategoryID.Width = 114;
			// 
			// repimgComboCategories
			// 
			this.repimgComboCategories.AllowFocused = false;
			this.repimgComboCategories.AutoHeight = false;
			this.repimgComboCategories.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.repimgComboCategories.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repimgComboCategories.Items.AddRange(new object[] {
																	   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Beverages", 1, 0),
																	   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Condiments", 2, 1),
																	   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Confections", 3, 2),
																	   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Dairy Products", 4, 3),
																	   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Grains/Cereals", 5, 4),
																	   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Meat/Poultry", 6, 5),
																	   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Produce", 7, 6),
																	   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Seafood", 8, 7)});
			this.repimgComboCategories.Name = "repimgComboCategories";
			this.repimgComboCategories.SmallImages = this.imgListCategories;
			// 
			// imgListCategories
			// 
			this.imgListCategories.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imgListCategories.ImageSize = new System.Drawing.Size(16, 16);
			this.imgListCategories.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListCategories.ImageStream")));
			this.imgListCategories.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// colSupplierID
			// 
			this.colSupplierID.Caption = "Supplier";
			this.colSupplierID.ColumnEdit = this.replookupSupplier;
			this.colSupplierID.FieldName = "SupplierID";
			this.colSupplierID.GroupIndex = 0;
			this.colSupplierID.Name = "colSupplierID";
			this.colSupplierID.RowIndex = 1;
			this.colSupplierID.SortIndex = 0;
			this.colSupplierID.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			this.colSupplierID.Visible = true;
			this.colSupplierID.Width = 139;
			// 
			// replookupSupplier
			// 
			this.replookupSupplier.AutoHeight = false;
			this.replookupSupplier.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.replookupSupplier.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.replookupSupplier.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
																												new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ContactName", "Contact Name", 76, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
																												new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Country", "Country", 48, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
																												new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Phone", "Phone", 41, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
			this.replookupSupplier.DataSource = this.dsNWindSupplier.Suppliers;
			this.replookupSupplier.DisplayMember = "ContactName";
			this.replookupSupplier.Name = "replookupSupplier";
			this.replookupSupplier.ValueMember = "SupplierID";
			// 
			// dsNWindSupplier
			// 
			this.dsNWindSupplier.DataSetName = "dsNWindSupplier";
			this.dsNWindSupplier.Locale = new System.Globalization.CultureInfo("en-US");
			this.dsNWindSupplier.Namespace = "http://www.tempuri.org/dsNWindSupplier.xsd";
			// 
			// gridBand1
			// 
			this.gridBand1.Caption = "Price";
			this.gridBand1.Columns.Add(this.colUnitPrice);
			this.gridBand1.Columns.Add(this.colQuantityPerUnit);
			this.gridBand1.Columns.Add(this.colDiscontinued);
			this.gridBand1.Columns.Add(this.colReorderLevel);
			this.gridBand1.Columns.Add(this.colUnitsOnOrder);
			this.gridBand1.Columns.Add(this.colUnitsInStock);
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.Width = 276;
			// 
			// colUnitPrice
			// 
			this.colUnitPrice.Caption = "Unit Price";
			this.colUnitPrice.ColumnEdit = this.repositoryItemCalcEdit1;
			this.colUnitPrice.DisplayFormat.FormatString = "c";
			this.colUnitPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colUnitPrice.FieldName = "UnitPrice";
			this.colUnitPrice.Name = "colUnitPrice";
			this.colUnitPrice.SummaryItem.DisplayFormat = "SUM={0:c}";
			this.colUnitPrice.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colUnitPrice.Visible = true;
			this.colUnitPrice.Width = 73;
			// 
			// repositoryItemCalcEdit1
			// 
			this.repositoryItemCalcEdit1.AutoHeight = false;
			this.repositoryItemCalcEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
			// 
			// colQuantityPerUnit
			// 
			this.colQuantityPerUnit.Caption = "Quantity Per Unit";
			this.colQuantityPerUnit.FieldName = "QuantityPerUnit";
			this.colQuantityPerUnit.Name = "colQuantityPerUnit";
			this.colQuantityPerUnit.Visible = true;
			this.colQuantityPerUnit.Width = 84;
			// 
			// colDiscontinued
			// 
			this.colDiscontinued.Caption = "Discontinued";
			this.colDiscontinued.FieldName = "Discontinued";
			this.colDiscontinued.Name = "colDiscontinued";
			this.colDiscontinued.SortIndex = 1;
			this.colDiscontinued.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
			this.colDiscontinued.Visible = true;
			this.colDiscontinued.Width = 119;
			// 
			// colReorderLevel
			// 
			this.colReorderLevel.Caption = "Reorder Level";
			this.colReorderLevel.ColumnEdit = this.repositoryItemSpinEdit1;
			this.colReorderLevel.FieldName = "ReorderLevel";
			this.colReorderLevel.Name = "colReorderLevel";
			this.colReorderLevel.RowIndex = 1;
			this.colReorderLevel.SummaryItem.DisplayFormat = "MAX={0}";
			this.colReorderLevel.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Max;
			this.colReorderLevel.Visible = true;
			this.colReorderLevel.Width = 73;
			// 
			// repositoryItemSpinEdit1
			// 
			this.repositoryItemSpinEdit1.AutoHeight = false;
			this.repositoryItemSpinEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			this.repositoryItemSpinEdit1.UseCtrlIncrement = true;
			// 
			// colUnitsOnOrder
			// 
			this.colUnitsOnOrder.Caption = "Units On Order";
			this.colUnitsOnOrder.ColumnEdit = this.repositoryItemSpinEdit1;
			this.colUnitsOnOrder.FieldName = "UnitsOnOrder";
			this.colUnitsOnOrder.Name = "colUnitsOnOrder";
			this.colUnitsOnOrder.RowIndex = 1;
			this.colUnitsOnOrder.Visible = true;
			this.colUnitsOnOrder.Width = 84;
			// 
			// colUnitsInStock
			// 
			this.colUnitsInStock.Caption = "Units In Stock";
			this.colUnitsInStock.ColumnEdit = this.repositoryItemSpinEdit1;
			this.colUnitsInStock.FieldName = "UnitsInStock";
			this.colUnitsInStock.Name = "colUnitsInStock";
			this.colUnitsInStock.RowIndex = 1;
			this.colUnitsInStock.SummaryItem.DisplayFormat = "AVR={0:#.##}";
			this.colUnitsInStock.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Average;
			this.colUnitsInStock.Visible = true;
			this.colUnitsInStock.Width = 119;
			// 
			// cardView1
			// 
			this.cardView1.CardCaptionFormat = "Order ID: {1}";
			this.cardView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							 this.colOrderID,
																							 this.colQuantity,
																							 this.colUnitPrice1,
																							 this.colDiscount,
																							 this.colSubTotal});
			this.cardView1.FocusedCardTopFieldIndex = 0;
			this.cardView1.Name = "cardView1";
			this.cardView1.CustomDrawCardCaption += new DevExpress.XtraGrid.Views.Card.CardCaptionCustomDrawEventHandler(this.cardView1_CustomDrawCardCaption);
			this.cardView1.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardFieldValue);
			this.cardView1.CustomDrawCardFieldCaption += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.cardView1_CustomDrawCardFieldCaption);
			// 
			// colOrderID
			// 
			this.colOrderID.Caption = "OrderID";
			this.colOrderID.FieldName = "OrderID";
			this.colOrderID.Name = "colOrderID";
			// 
			// colQuantity
			// 
			this.colQuantity.Caption = "Quantity";
			this.colQuantity.ColumnEdit = this.repositoryItemSpinEdit1;
			this.colQuantity.FieldName = "Quantity";
			this.colQuantity.Name = "colQuantity";
			this.colQuantity.VisibleIndex = 1;
			// 
			// colUnitPrice1
			// 
			this.colUnitPrice1.Caption = "UnitPrice";
			this.colUnitPrice1.ColumnEdit = this.repositoryItemCalcEdit1;
			this.colUnitPrice1.DisplayFormat.FormatString = "c";
			this.colUnitPrice1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colUnitPrice1.FieldName = "UnitPrice";
			this.colUnitPrice1.Name = "colUnitPrice1";
			this.colUnitPrice1.VisibleIndex = 0;
			// 
			// colDiscount
			// 
			this.colDiscount.Caption = "Discount";
			this.colDiscount.DisplayFormat.FormatString = "p";
			this.colDiscount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colDiscount.FieldName = "Discount";
			this.colDiscount.Name = "colDiscount";
			this.colDiscount.VisibleIndex = 2;
			// 
			// colSubTotal
			// 
			this.colSubTotal.Caption = "SubTotal";
			this.colSubTotal.DisplayFormat.FormatString = "c";
			this.colSubTotal.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colSubTotal.FieldName = "SubTotal";
			this.colSubTotal.Name = "colSubTotal";
			this.colSubTotal.Options = ((DevExpress.XtraGrid.Columns.ColumnOptions)(959));
			this.colSubTotal.VisibleIndex = 3;
			// 
			// imlIndicator
			// 
			this.imlIndicator.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imlIndicator.ImageSize = new System.Drawing.Size(5, 9);
			this.imlIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlIndicator.ImageStream")));
			this.imlIndicator.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// imlFilterShapes
			// 
			this.imlFilterShapes.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imlFilterShapes.ImageSize = new System.Drawing.Size(15, 15);
			this.imlFilterShapes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlFilterShapes.ImageStream")));
			this.imlFilterShapes.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// imlCustomDrawImages
			// 
			this.imlCustomDrawImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imlCustomDrawImages.ImageSize = new System.Drawing.Size(12, 12);
			this.imlCustomDrawImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlCustomDrawImages.ImageStream")));
			this.imlCustomDrawImages.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// imlSortShapes
			// 
			this.imlSortShapes.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imlSortShapes.ImageSize = new System.Drawing.Size(15, 15);
			this.imlSortShapes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlSortShapes.ImageStream")));
			this.imlSortShapes.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 7;
			this.pnlHint.Name = "pnlHint";
			this.pnlHint.Size = new System.Drawing.Size(688, 21);
			this.pnlHint.TabIndex = 9;
			// 
			// GridCustomDraw
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelClient,
																		  this.pnlTop});
			this.Name = "GridCustomDraw";
			this.Size = new System.Drawing.Size(688, 488);
			this.Load += new System.EventHandler(this.GridCustomDraw_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.panelClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advBandedGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repimgComboCategories)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.replookupSupplier)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsNWindSupplier)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cardView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Fills Suppliers, Products and Order Details in that order, each with its own SELECT *
		/// adapter on the same connection string.
		/// </summary>
		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			// If no database path is found, nothing is loaded and the grid shows empty tables.
			if(file == "") return;
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
			OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT * FROM Suppliers", connectionString); 
			SetWaitDialogCaption("Loading Suppliers...");
			adapter.Fill(this.dsNWindSupplier.Suppliers);
			adapter = new OleDbDataAdapter("SELECT * FROM Products", connectionString); 
			SetWaitDialogCaption("Loading Products...");
			adapter.Fill(this.dsNWindSupplier.Products);
			adapter = new OleDbDataAdapter("SELECT * FROM [Order Details]", connectionString); 
			SetWaitDialogCaption("Loading Order Details...");
			adapter.Fill(this.dsNWindSupplier.Order_Details);
		}
		void InitMasterDetailAppearance() {
			// BeginUpdate batches the filter, expansion and focus changes into one repaint;
			// finally ensures EndUpdate runs even if a step throws.
			advBandedGridView.BeginUpdate();
			try {
				// Shows only products with fewer than 50 units on order; the last argument is the
				// text the filter panel displays.
				colUnitsOnOrder.FilterInfo = new ColumnFilterInfo(ColumnFilterType.Value, null, "[UnitsOnOrder] < 50", "[Units On Order] < '50'");
				advBandedGridView.SetRowExpanded(-2, true);
				advBandedGridView.ExpandAllGroups();
				// Focuses handle 0, the first visible row, and then opens its detail cards.
				advBandedGridView.FocusedRowHandle = 0;
				advBandedGridView.SetMasterRowExpanded(advBandedGridView.FocusedRowHandle, true);
			} finally {
				advBandedGridView.EndUpdate();
			}
		}
		/// <summary>
		/// With restore false, it zeroes the bounds of the header's sort glyph and filter button
		/// and saves the old bounds and the filter element through the refs. With restore true, it
		/// writes the saved bounds back. If a kind of element is absent, its bounds stay Empty and
		/// filterInfo stays null.
		/// </summary>
		void UpdateInnerElements(ColumnHeaderCustomDrawEventArgs e,
			bool restore, ref System.Drawing.Rectangle sortBounds, ref Rectangle filterBounds, ref ObjectInfoArgs filterInfo) {
			foreach(DevExpress.Utils.Drawing.DrawElementInfo info in ((HeaderObjectInfoArgs)e.Info).InnerElements) {
				if(info.ElementPainter is SortedShapeObjectPainter) {
					if(restore) {
						info.ElementInfo.Bounds = sortBounds;
					}
					else {
						sortBounds = info.ElementInfo.Bounds;
						info.ElementInfo.Bounds = Rectangle.Empty;
					}
				}
				if(info.ElementPainter is GridFilterButtonPainter) {
					if(restore) {
						info.ElementInfo.Bounds = filterBounds;
					}
					else {
						filterInfo = info.ElementInfo;
						filterBounds = info.ElementInfo.Bounds;
						info.ElementInfo.Bounds = Rectangle.Empty;
					}
				}
			}
		}
		static void DrawCustomSortedShape(Graphics g, Rectangle r, ColumnSortOrder so, ImageList iml) {
			// Nothing is drawn for an unsorted column or when no image list is given.
			if(so == ColumnSortOrder.None || iml == null) return;
			int imageIndex = 0;
			if(so == ColumnSortOrder.Descending) imageIndex = 1;
			// Centers the image in r with integer division; a 20-pixel-wide r and a 15-pixel image
			// give an offset of 2.
			g.DrawImageUnscaled(iml.Images[imageIndex],
				r.X + (r.Width - iml.ImageSize.Width) / 2,
				r.Y + (r.Height - iml.ImageSize.Height) / 2);
		}
		static void DrawCustomFilterButton(Graphics g, GridColumn column, ObjectInfoArgs filterInfo, ImageList iml) {
			if(iml == null) return;
			int imageIndex = 0;
			// Pressed is tested after hot, so it wins; a pressed button on a filtered column uses
			// index 2 + 3 = 5.
			if((filterInfo.State & ObjectState.Hot) != 0) imageIndex = 1;
			if((filterInfo.State & ObjectState.Pressed) != 0) imageIndex = 2;
			if(column.FilterInfo.Type != ColumnFilterType.None) imageIndex += 3;
			g.DrawImageUnscaled(iml.Images[imageIndex],
				filterInfo.Bounds.X + (filterInfo.Bounds.Width - iml.ImageSize.Width) / 2,
				filterInfo.Bounds.Y + (filterInfo.Bounds.Height - iml.ImageSize.Height) / 2);
		}
		/// <summary>
		/// Header drawing reads the image lists through these properties; a null sort list makes it
		/// fall back to the stock glyphs.
		/// </summary>
		ImageList FilterButtonImageList { get { return imlFilterShapes; } }
		ImageList SortingGlyphsImageList { get { return imlSortShapes; } }
		private void advBandedGridView_CustomDrawBandHeader(object sender, DevExpress.XtraGrid.Views.BandedGrid.BandHeaderCustomDrawEventArgs e) {
			Brush brush = new LinearGradientBrush(e.Bounds, Color.Wheat, Color.Chocolate, 70f);
			Brush hotBrush = new LinearGradientBrush(e.Bounds, Color.WhiteSmoke, Color.Gray, 70f);
			Rectangle bounds = e.Bounds;
			// A pressed header gets a sunken border and the grey gradient; any other state gets a
			// raised border and the wheat-to-chocolate gradient.
			ControlPaint.DrawBorder3D(e.Graphics, bounds, e.Info.State == ObjectState.Pressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
			bounds.Inflate(-1, -1);
			e.Graphics.FillRectangle(e.Info.State == (DevExpress.Utils.Drawing.ObjectState.Pressed) ? hotBrush : brush, bounds);
			bounds.Inflate(-2, 0);
			// Drawing the caption in white one pixel down and right, then in black at the true
			// place, gives the text a light shadow.
			e.Graphics.DrawString(e.Band.Caption, e.Style.Font, Brushes.White, new RectangleF(bounds.X + 1, bounds.Y + 1, bounds.Width, bounds.Height), e.Style.StrFormat);
			e.Graphics.DrawString(e.Band.Caption, e.Style.Font, Brushes.Black, bounds, e.Style.StrFormat);
			// Both brushes are created on every paint, so both are disposed here whichever was
			// used.
			brush.Dispose();
			hotBrush.Dispose();
			e.Handled = true;
		}

		private void advBandedGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			// Cells of the focused row other than the focused cell fall through to default drawing
			// while this view has keyboard focus, so the focused-row style stays visible.
			if(e.RowHandle == advBandedGridView.FocusedRowHandle && e.Column != advBandedGridView.FocusedColumn && advBandedGridView == gridControl.KeyboardFocusView)
				return;
			Rectangle r = e.Bounds;
			if(e.Column.FieldName == "UnitsInStock") {
				// Discontinued products get a silver circle, in-stock counts above 50 a
				// light-green one, and the rest light blue; 60 units on an active product gives
				// green, and 50 gives blue.
				bool isDiscontinued = (bool)advBandedGridView.GetRowCellValue(e.RowHandle, colDiscontinued);
				Brush brush = isDiscontinued ? Brushes.Silver : Brushes.LightSkyBlue;
				if(!isDiscontinued &&  Convert.ToInt16(e.CellValue) > 50)
					brush = Brushes.LightGreen;
				e.Graphics.FillEllipse(brush, r);
				// The text rectangle is narrowed by 12 pixels from the right, which moves the
				// number inward from the circle's edge.
				r.Width -= 12;
				e.Style.DrawString(e.Graphics, e.DisplayText, r);
				e.Handled = true;
			}
		}

		private void advBandedGridView_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e) {
			System.Drawing.Brush brush = new LinearGradientBrush(e.Bounds, Color.Cornsilk, Color.DarkKhaki, 90f);
			Brush hotBrush = new LinearGradientBrush(e.Bounds, Color.WhiteSmoke, Color.Gray, 90f);
			Rectangle bounds = e.Bounds;
			ObjectInfoArgs filterInfo = null;
			Rectangle fBounds = Rectangle.Empty, sBounds = Rectangle.Empty;
			try {
				// Glyphs are hidden before the default painter runs, and the finally block
				// restores them even if painting throws, so later layout still sees their bounds.
				UpdateInnerElements(e, false, ref sBounds, ref fBounds, ref filterInfo);
				e.Painter.DrawObject(e.Info);
			}
			finally {
				UpdateInnerElements(e, true, ref sBounds, ref fBounds, ref filterInfo);
			}
			// The border and gradient fill are painted over whatever the default painter drew.
			ControlPaint.DrawBorder3D(e.Graphics, bounds, e.Info.State == ObjectState.Pressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
			bounds.Inflate(-1, -1);
			e.Graphics.FillRectangle(e.Info.State == ObjectState.Pressed ? hotBrush : brush, bounds);
			bounds.Inflate(-2, 0);
			if(e.Column != null) {
				// The focused column's caption uses the customFocusedColumn style, which is bold,
				// italic, underlined and brown.
				if(e.Column.AbsoluteIndex == advBandedGridView.FocusedColumn.AbsoluteIndex) {
					ViewStyle vs = gridControl.Styles["customFocusedColumn"];
					vs.DrawString(e.Graphics, e.Column.Caption, bounds);
				}
				else {
					e.Style.DrawString(e.Graphics, e.Column.Caption, bounds);
				}
			}
			// Replacement glyphs are drawn only where the hidden originals sat; empty saved bounds
			// mean the column had none.
			if(!sBounds.IsEmpty) {
				DrawCustomSortedShape(e.Graphics, sBounds, e.Column.SortOrder, this.SortingGlyphsImageList);
			}
			if(!fBounds.IsEmpty && filterInfo != null) {
				DrawCustomFilterButton(e.Graphics, e.Column, filterInfo, this.FilterButtonImageList);
			}
			// Without a custom sort list, the restored built-in elements are painted instead.
			if(this.SortingGlyphsImageList == null) {
				e.Info.InnerElements.DrawObjects(e.Info.Cache, Point.Empty);
			}
			brush.Dispose();
			hotBrush.Dispose();
			e.Handled = true;
		}

		private void advBandedGridView_CustomDrawFilterPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawObjectEventArgs e) {
			// The style is swapped before the default painter runs, so the panel takes
			// customFilterPanel's colors; a raised border is then added.
			e.Style = gridControl.Styles["customFilterPanel"];
			e.Painter.DrawObject(e.Info);
			ControlPaint.DrawBorder3D(e.Graphics, e.Bounds, Border3DStyle.RaisedInner);
			e.Handled = true;
		}

		private void advBandedGridView_CustomDrawFooter(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e) {
			Brush brush = new LinearGradientBrush(e.Bounds,	Color.Cornsilk, Color.DarkKhaki, 90f);
			e.Graphics.FillRectangle(brush, e.Bounds);
			brush.Dispose();
			ControlPaint.DrawBorder3D(e.Graphics, e.Bounds, Border3DStyle.RaisedInner);
			e.Handled = true;
		}

		private void advBandedGridView_CustomDrawFooterCell(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e) {
			// Zero-width footer cells are skipped entirely.
			if(e.Bounds.Width == 0) return;
			System.Drawing.Brush brush = new LinearGradientBrush(e.Bounds, Color.Wheat, Color.FloralWhite, 90f);
			Rectangle bounds = e.Bounds;
			// Columns in the first band (Product) get a raised border, and those in later bands a
			// sunken one.
			ControlPaint.DrawBorder3D(e.Graphics, bounds, (e.Column as BandedGridColumn).OwnerBand.Index == 0 ?  
				Border3DStyle.RaisedInner : Border3DStyle.SunkenOuter);
			bounds.Inflate(-1, -1);
			e.Graphics.FillRectangle(brush, bounds);
			brush.Dispose();
			bounds.Inflate(-2, 0);
			e.Style.DrawString(e.Graphics, e.Info.DisplayText, bounds);

			ImageList iml = this.imlCustomDrawImages;
			int x = bounds.X + 2;
			int y = bounds.Y + (bounds.Height - iml.ImageSize.Height) / 2;
			
			// Count and average summaries get an icon at the left edge over the text; other
			// summary types get none.
			if(e.Column.SummaryItem.SummaryType == DevExpress.Data.SummaryItemType.Count)
				e.Graphics.DrawImageUnscaled(iml.Images[2], x, y);

			if(e.Column.SummaryItem.SummaryType == DevExpress.Data.SummaryItemType.Average)
				e.Graphics.DrawImageUnscaled(iml.Images[3], x, y);

			e.Handled = true;
		}

		private void advBandedGridView_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
			float angle = 0.0f;
			// An angle of 0 cast to LinearGradientMode is Horizontal, so the fill runs left to
			// right.
			Brush brush = new LinearGradientBrush(e.Bounds,
				Color.Sienna, Color.Bisque, (LinearGradientMode)angle);
			e.Graphics.FillRectangle(brush, e.Bounds);
			brush.Dispose();
			Image image = groupPanelImage;
			// Places the logo 5 pixels in from the right edge and centers it vertically.
			Rectangle r = new Rectangle(e.Bounds.X + e.Bounds.Width - image.Size.Width - 5, e.Bounds.Y + (e.Bounds.Height - image.Size.Height) / 2, image.Width, image.Height);
			e.Graphics.DrawImageUnscaled(image, r);
			e.Handled = true;
		}

		private void advBandedGridView_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e) {
			float angle = 0.0f;
			// The expand glyph sits in a square as wide as the row is high. With a height of 20,
			// the text area starts 20 pixels in and the glyph area is 21 wide.
			int indWidth = e.Bounds.Height;
			Rectangle strBounds = e.Bounds;
			strBounds.X += indWidth;
			strBounds.Width -= indWidth;
			Rectangle indBounds = e.Bounds;
			indBounds.Width = indWidth + 1;

			Brush strBrush = new LinearGradientBrush(strBounds,
				Color.LemonChiffon, Color.Tan, (LinearGradientMode)angle);
			Brush indBrush = Brushes.LemonChiffon;
			Brush strGroupBrush = Brushes.Black;
			Brush indGroupBrush = Brushes.White;
			// On the focused group row, every brush becomes dark blue, and then the foreground
			// text is set to white. The one-pixel shadow pass then blends into the background.
			if(e.RowHandle == advBandedGridView.FocusedRowHandle) {
				indBrush = strBrush = strGroupBrush = indGroupBrush = Brushes.DarkBlue;
				strGroupBrush = Brushes.White;
			}
			ImageList iml = this.imlCustomDrawImages;
			e.Graphics.FillRectangle(strBrush, strBounds);
			// Only the gradient is this handler's own; the focused row's brush is a shared one.
			if(strBrush is LinearGradientBrush) strBrush.Dispose();
			e.Graphics.FillRectangle(indBrush, indBounds);
			int x = indBounds.X + (indBounds.Width - iml.ImageSize.Width) / 2;
			int y = indBounds.Y + (indBounds.Height - iml.ImageSize.Height) / 2;
			// Image 1 marks an expanded group and image 0 a collapsed one.
			e.Graphics.DrawImageUnscaled(iml.Images[advBandedGridView.GetRowExpanded(e.RowHandle) ? 1 : 0], x, y);
			string groupText = advBandedGridView.GetRowGroupDisplayText(e.RowHandle);
			e.Graphics.DrawString(groupText, e.Style.Font, indGroupBrush, new RectangleF(strBounds.X + 1, strBounds.Y + 1,
				strBounds.Width, strBounds.Height), e.Style.StrFormat);
			e.Graphics.DrawString(groupText, e.Style.Font, strGroupBrush, strBounds, e.Style.StrFormat);
			e.Handled = true;
		}

		private void advBandedGridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) {
			// Zero-width indicator cells are skipped.
			if(e.Bounds.Width == 0) return;
			Brush brush = new LinearGradientBrush(e.Bounds,
				Color.Cornsilk, Color.DarkKhaki, 90f);
			Rectangle r = e.Bounds;
			r.Inflate(-1, -1);
			e.Graphics.FillRectangle(brush, r);
			brush.Dispose();
			ImageList iml = this.imlIndicator;
			int x, y;
			// A negative ImageIndex means no indicator image, so only the gradient and border are
			// drawn.
			if(e.Info.ImageIndex > -1) {
				x = r.X + (r.Width - iml.ImageSize.Width) / 2;
				y = r.Y + (r.Height - iml.ImageSize.Height) / 2;
				e.Graphics.DrawImageUnscaled(iml.Images[e.Info.ImageIndex], x, y);
			}
			// The border uses the full bounds again, not the inset rectangle used for the fill.
			r = e.Bounds;
			ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.RaisedInner);
			e.Handled = true;
		}



		private void GridCustomDraw_Load(object sender, System.EventArgs e) {
			// Runs on Load rather than in the constructor, after the view has been built and bound
			// to the loaded data.
			InitMasterDetailAppearance();
		}

		private void cardView1_CustomDrawCardCaption(object sender, DevExpress.XtraGrid.Views.Card.CardCaptionCustomDrawEventArgs e) {
			Brush brush = new LinearGradientBrush(e.Bounds, Color.Cornsilk, Color.DarkKhaki, 90f);
			Brush focusedBrush = new LinearGradientBrush(e.Bounds, Color.LavenderBlush, Color.Navy, 90f);
			CardView view = sender as CardView;
			// Only the focused card's caption gets the lavender-to-navy gradient.
			bool IsFocusedCard = e.RowHandle == view.FocusedRowHandle;
			Rectangle bounds = e.Bounds;
			ControlPaint.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner);
			bounds.Inflate(-1, -1);
			e.Graphics.FillRectangle(IsFocusedCard ? focusedBrush : brush, bounds);
			brush.Dispose();
			focusedBrush.Dispose();
			bounds.Inflate(-2, 0);
			e.Style.DrawString(e.Graphics, view.GetCardCaption(e.RowHandle), bounds);
			e.Handled = true;
		}

		private void cardView1_CustomDrawCardFieldCaption(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			Brush brush = new LinearGradientBrush(e.Bounds, Color.Aquamarine, Color.DarkSeaGreen, 90f);
			Brush focusedBrush = new LinearGradientBrush(e.Bounds, Color.LavenderBlush, Color.Navy, 90f);
			CardView view = sender as CardView;
			bool IsFocusedField = false;
			// A field counts as focused only when both its column and its card match the focus;
			// with no focused column, none does.
			if(view.FocusedColumn != null) {
				IsFocusedField = e.Column.AbsoluteIndex == view.FocusedColumn.AbsoluteIndex && 
					e.RowHandle == view.FocusedRowHandle;
			}
			Rectangle bounds = e.Bounds;
			ControlPaint.DrawBorder3D(e.Graphics, bounds, Border3DStyle.RaisedInner);
			bounds.Inflate(-1, -1);
			e.Graphics.FillRectangle(IsFocusedField ? focusedBrush : brush, bounds);
			brush.Dispose();
			focusedBrush.Dispose();
			// Moves the caption text up one pixel within the filled area.
			bounds.Y -= 1;
			// The focused field takes the FocusedCardCaption style and a bold font, and other
			// fields use a regular font. The temporary font is disposed by the using block.
			if(IsFocusedField) e.Style = gridControl.Styles["FocusedCardCaption"];
			using(Font font = new Font(e.Style.Font.Name, e.Style.Font.Size,
				IsFocusedField ? FontStyle.Bold : FontStyle.Regular))
				e.Graphics.DrawString(e.Column.Caption, font, e.Style.ForeBrush, bounds, 
					e.Style.StrFormat);
			e.Handled = true;
		}
		private void cardView1_CustomDrawCardFieldValue(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			float angle = 0f;
			Brush brush = new LinearGradientBrush(e.Bounds, Color.Aquamarine, Color.DarkSeaGreen, (LinearGradientMode)angle);
			// SubTotal values get a white-to-sky-blue fill and the bold indigo customSummary
			// style; the first brush is disposed before it is replaced.
			if(e.Column.FieldName == "SubTotal") {
				brush.Dispose();
				brush = new LinearGradientBrush(e.Bounds, Color.White, Color.SkyBlue, (LinearGradientMode)angle);
				e.Style = gridControl.Styles["customSummary"];
			}
			e.Graphics.FillRectangle(brush, e.Bounds);
			brush.Dispose();
			e.Style.DrawString(e.Graphics, e.DisplayText, e.Bounds);
			e.Handled = true;
		}

		private void advBandedGridView_GroupLevelStyle(object sender, DevExpress.XtraGrid.Views.Grid.GroupLevelStyleEventArgs e) {
			// Every grouping level receives the same customGroupIndent style.
			e.LevelStyle = gridControl.Styles["customGroupIndent"];
		}
		private void advBandedGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e) {
			if(e.Column == null) return;
			// The same focus test as the cell painter, so focused-row cells keep the focus style.
			// Elsewhere, a unit price under 20 (for example 18.00, but not 20.00) gets the
			// customPrice style.
			if(e.RowHandle != advBandedGridView.FocusedRowHandle || advBandedGridView != gridControl.KeyboardFocusView || e.Column == advBandedGridView.FocusedColumn) {
				if(e.Column.FieldName == "UnitPrice" && (decimal)advBandedGridView.GetRowCellValue(e.RowHandle, e.Column) < 20) {
					e.CellStyle = gridControl.Styles["customPrice"];
				}
			}
		}
    }

  }

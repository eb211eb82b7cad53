/*
 * Loads the Products and Suppliers tables from an Access database through OLE DB into a grid, then
 * sets up its columns, editors, summaries and grouping while a wait dialog shows progress. The
 * constructor's order matters: data is bound and the grid is forced to initialize before any
 * column is looked up by name. A check box swaps the main view between a grid and a card view,
 * disposing the old view and rerunning the same column setup. Saving writes the current view's
 * layout to a memory stream kept in a field. Restoring replays that stream into a new grid in a
 * modal popup form, optionally copying editors and styles first.
 */
namespace DevExpress.XtraGrid.Demos.GridLayouts {
    using System;
    using System.IO;
    using System.Data;
    using System.Data.OleDb;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.Utils.Controls;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Blending;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.LookAndFeel;

    public partial class frmMain : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.CheckBox chbGridViewStyle;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Button btnRestoreLayout;
        private System.Windows.Forms.Button btnSave;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.CheckEdit chbRestoreStyles;
        private DevExpress.XtraEditors.CheckEdit chbRestoreEditors;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.Utils.WaitDialogForm dlg;
        /// <summary>
        /// Holds the last saved layout and is replaced on each save; it is rewound to the start
        /// after every save and restore so the same layout can be replayed any number of times.
        /// </summary>
        private Stream layoutStream;
        /// <summary>
        /// Records the view type at save time so RestoreLayout builds the same kind of view the
        /// layout came from, even if the main grid has since been switched.
        /// </summary>
        private bool savedFromGridView = true;
        
        public frmMain() {
            // Created before InitializeComponent so it is visible for the whole load; InitData
            // changes its caption per table and the constructor closes it at the end.
            dlg = new DevExpress.Utils.WaitDialogForm("Loading Components...");
            
            InitializeComponent();
            InitData();
            // Makes the grid finish initializing against the data source set by InitData, so the
            // column population and lookups by field name that follow have columns to work on.
            CurrentGrid.ForceInitialize();

            GridEditorsAdjustment();
            GridViewAdjustment();
            InitMenu();
            
            dlg.Close();
        }
        protected override void Dispose( bool disposing ) {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }
        
        [STAThread]
        static void Main() { 
            Application.Run(new frmMain()); 
        }
        private GridControl CurrentGrid { get { return this.gridControl1; } }
        /// <summary>
        /// The cast holds for either view the check box creates, since both GridView and CardView
        /// derive from ColumnView.
        /// </summary>
        private ColumnView MainView { get { return (ColumnView)this.CurrentGrid.MainView; } }
        private void InitMenu() {
            GridAppearanceMenu gridMenu = new GridAppearanceMenu(this, null, this.defaultLookAndFeel1, 
                "Grid Layouts Demo for the XtraGrid by Example Components Inc.", CurrentGrid.MainView, true, this.MainView);
        }
        private void InitData() {
            // Data is loaded only when the file is found; otherwise the grid is left without a
            // data source.
            string fileName = FilesHelper.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
            if(fileName != "") {
                DataSet ds = new DataSet();
                string connectionString= "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+fileName;
                OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM Products", connectionString);

                dlg.Caption = "Loading Products...";
                da.Fill(ds, "Products");
                // The grid is bound to the table's DefaultView; RestoreLayout casts DataSource
                // back to DataView and relies on this.
                CurrentGrid.DataSource = ds.Tables["Products"].DefaultView;
                dlg.Caption = "Loading Suppliers...";
                da = new OleDbDataAdapter("SELECT * FROM Suppliers", connectionString);
                da.Fill(ds, "Suppliers");
                // The Suppliers table feeds the lookup editor that is later attached to the
                // SupplierID column.
                this.repositoryItemLookUpEdit1.DataSource = ds.Tables["Suppliers"];
            }
        }
        /// <summary>
        /// Rebuilds every column from the data source, so it must run again after each view switch;
        /// BeginUpdate and EndUpdate batch the changes into one repaint.
        /// </summary>
        private void GridEditorsAdjustment() {
            this.CurrentGrid.BeginUpdate();
            this.MainView.PopulateColumns();
            SummariesAdjustment();

            // Each row pairs a field name with its display caption; the loop below applies them by
            // row.
            string[,] names = { 
                                 {"SupplierID", "Supplier"}, {"UnitPrice", "Unit Price"}, {"CategoryID", "Category"},
                                 {"UnitsInStock", "Units In Stock"}, {"UnitsOnOrder", "Units On Order"},
                                 {"ReorderLevel", "Reorder Level"}, {"QuantityPerUnit", "Quantity Per Unit"},
                                 { "ProductName", "Product Name" } 
                             };
            this.MainView.Columns["CategoryID"].ColumnEdit = repositoryItemImageComboBox1;
            this.MainView.Columns["UnitPrice"].ColumnEdit = repositoryItemSpinEdit1;
            this.MainView.Columns["UnitsInStock"].ColumnEdit = repositoryItemSpinEdit1;
            this.MainView.Columns["UnitsOnOrder"].ColumnEdit = repositoryItemSpinEdit1;
            this.MainView.Columns["ReorderLevel"].ColumnEdit = repositoryItemSpinEdit1;
            this.MainView.Columns["UnitPrice"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // The "c" format string shows the price as currency in the current culture.
            this.MainView.Columns["UnitPrice"].DisplayFormat.FormatString = "c";

            // A visible index of -1 hides ProductID while keeping it in the Columns collection.
            this.MainView.Columns["ProductID"].VisibleIndex = -1;

            this.MainView.Columns["SupplierID"].ColumnEdit = this.repositoryItemLookUpEdit1;
            
            // GetUpperBound(0) is 7 for these eight rows, so the inclusive bound visits rows 0
            // through 7.
            for(int i = 0; i <= names.GetUpperBound(0); i ++) {
                this.MainView.Columns[names[i, 0]].Caption = names[i, 1];
            }
            CurrentGrid.EndUpdate();
        }
        private void SummariesAdjustment() {
            this.MainView.Columns["ProductName"].SummaryItem.SummaryType = SummaryItemType.Count;

            SumItemFormat(this.MainView.Columns["UnitPrice"].SummaryItem, "SUM=${0}", SummaryItemType.Sum);
            // The "#.##" format drops trailing zeros, so an average of 12.5 is shown as
            // "AVR=12.5".
            SumItemFormat(this.MainView.Columns["ReorderLevel"].SummaryItem, "AVR={0:#.##}", SummaryItemType.Average);

            // Group summaries are added only when the main view is a GridView, the type that
            // exposes GroupSummary.
            if(this.MainView is DevExpress.XtraGrid.Views.Grid.GridView) {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = this.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                gridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Max, "UnitsOnOrder", 
                    this.MainView.Columns["UnitsOnOrder"], "MAX={0}");
                gridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "UnitsInStock", 
                    this.MainView.Columns["UnitsInStock"], "SUM={0}");
                gridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "ProductName", 
                    this.MainView.Columns["ProductName"]);
            }
        }
        /// <summary>
        /// A null item is ignored; passing None leaves the current summary type unchanged but still
        /// sets the format.
        /// </summary>
        private void SumItemFormat(GridSummaryItem item, string format, DevExpress.Data.SummaryItemType type) {
            if(item == null) return;
            if(type != DevExpress.Data.SummaryItemType.None) item.SummaryType = type;
            item.DisplayFormat = format;
        }
        /// <summary>
        /// Does nothing to a card view apart from the update bracket.
        /// </summary>
        private void GridViewAdjustment() {
            MainView.BeginUpdate();
            DevExpress.XtraGrid.Views.Grid.GridView gridView = this.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView != null) {
                // Auto width is turned off before BestFitColumns, so the best-fit widths are kept
                // rather than stretched to the grid's width.
                gridView.OptionsView.ColumnAutoWidth = false;
                gridView.OptionsView.ShowFooter = true;
                gridView.PreviewFieldName = "ProductName";
                gridView.BestFitColumns();
                // Grouping by SupplierID is set before ExpandAllGroups, so every supplier group
                // starts expanded.
                gridView.Columns["SupplierID"].GroupIndex = 0;
                gridView.ExpandAllGroups();
            }
            MainView.EndUpdate();
        }

        private void chbGridViewStyle_CheckedChanged(object sender, System.EventArgs e) {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            BaseView oldView = this.CurrentGrid.MainView;
            // The new view starts with no columns, so the old one is disposed only after the swap
            // and GridEditorsAdjustment then rebuilds the columns.
            this.CurrentGrid.MainView = this.CurrentGrid.CreateView(this.chbGridViewStyle.Checked ? "CardView" : "GridView");
            if(oldView != null) oldView.Dispose();
            GridEditorsAdjustment();
            if(this.MainView is DevExpress.XtraGrid.Views.Grid.GridView) {
                GridViewAdjustment();
                // Image index 0 marks the grid view and 1 marks the card view.
                this.chbGridViewStyle.ImageIndex = 0;
            }
            else {
                this.chbGridViewStyle.ImageIndex = 1;
            }
            // The appearance menu is rebuilt because it holds the previous view.
            InitMenu();
            Cursor.Current = current;
        }

        private void btnSave_Click(object sender, System.EventArgs e) {
            // A fresh stream each time discards the previously saved layout.
            layoutStream = new MemoryStream();
            this.MainView.SaveLayoutToStream(layoutStream);
            // Rewound so the next restore reads from the first byte.
            layoutStream.Seek(0, SeekOrigin.Begin);
            this.btnRestoreLayout.Enabled = true;
            savedFromGridView = this.MainView is DevExpress.XtraGrid.Views.Grid.GridView;
        }

        private void btnRestoreLayout_Click(object sender, System.EventArgs e) {
            RestoreLayout(chbRestoreStyles.Checked, chbRestoreEditors.Checked);
        }
        private void RestoreLayout(bool styles, bool editors) {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The popup opens at the mouse position and hosts a new grid whose view type follows
            // the saved flag, not the current main view.
            Form frm = new Form();
            frm.StartPosition = FormStartPosition.Manual;
            frm.Location = Control.MousePosition;
            frm.Text = "Restore Layout From Stream";
            GridControl control = new GridControl();
            control.Dock = DockStyle.Fill;
            frm.Controls.Add(control);
            if(this.savedFromGridView) {
                control.MainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            } else {
                control.MainView = new DevExpress.XtraGrid.Views.Card.CardView();
            }
            // Editors and styles are copied before the layout is read, so they are already in
            // place when it is applied.
            if(editors) AssignEditors(this.CurrentGrid, control);
            if(styles) AssignStyles(this.CurrentGrid, control);
            // A separate DataView over the same table lets the popup sort and filter without
            // changing the main grid's DefaultView, while both share the same rows.
            control.DataSource = new DataView(((DataView)this.CurrentGrid.DataSource).Table);
            control.MainView.RestoreLayoutFromStream(layoutStream);
            // Rewinding lets a later restore replay the same layout.
            layoutStream.Seek(0, SeekOrigin.Begin);
            if(control.MainView is DevExpress.XtraGrid.Views.Grid.GridView) {
               ((DevExpress.XtraGrid.Views.Grid.GridView)control.MainView).ExpandAllGroups();
            }
            control.UseEmbeddedNavigator = this.CurrentGrid.UseEmbeddedNavigator;
            control.MainView.PaintStyleName = this.CurrentGrid.MainView.PaintStyleName;
            Cursor.Current = current;
            // ShowDialog blocks until the popup closes; the form and its grid are then disposed.
            frm.ShowDialog();
            frm.Dispose();
        }
        private void AssignEditors(GridControl sourceGrid, GridControl grid) {
            // Adds the source grid's own repository item objects to the target collection; no new
            // items are created here.
            foreach(RepositoryItem item in sourceGrid.RepositoryItems) {
                grid.RepositoryItems.Add(item);
            }
        }
        private void AssignStyles(GridControl sourceGrid, GridControl grid) {
            ViewStyleEx newStyle;
            ViewStyleEx oldStyle;
            // Each style is rebuilt with the same name and creator, filled by AssignTo, and stored
            // under the same key, with AddReplace overwriting any entry of that name.
            foreach(DictionaryEntry entry in sourceGrid.Styles) {
                oldStyle = entry.Value as DevExpress.Utils.ViewStyleEx;
                newStyle = new ViewStyleEx(oldStyle.StyleName, oldStyle.StyleCreator);
                oldStyle.AssignTo(newStyle);
                grid.Styles.AddReplace(entry.Key.ToString(), newStyle);
            }
        }
    }
}

/*
 * Hosts a report demo shell: a menu, a toolbar with Edit, Preview and Export buttons, a
 * description label, a progress bar and a status bar that shows hints. Each toolbar click goes
 * through HandleButtonClick, which asks the overridable CreateReport for a new report, shows a
 * wait cursor and routes progress to the progress bar. It then opens the designer, shows a preview
 * or exports. The export format is whichever item in the Export drop-down menu is checked. Each
 * export writes a file next to the entry assembly and opens it, closing the process opened by the
 * previous export in that format first.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;


namespace XtraReportDemos {
	public class MainForm : System.Windows.Forms.Form {
		/// <summary>
		/// Image indices into the toolbar strip loaded from toolbar.bmp, used for the Export button
		/// icon; Edit and Preview use indices 0 and 1.
		/// </summary>
		private const int idxPdf = 2;
		private const int idxTxt = 3;
		private const int idxHtm = 4;
		private const int idxCsv = 5;
		private const int idxMht = 6;
		private const int idxXls = 7;
		private const int idxRtf = 8;
		private const int idxImage = 9;
		protected System.Windows.Forms.MenuItem miOptions;
		private System.Windows.Forms.MenuItem miShowDemoDescription;
		private System.Windows.Forms.MenuItem miRate;
		private System.Windows.Forms.MenuItem miMyDevExpress;
		private System.Windows.Forms.MenuItem miProducts;
		private System.Windows.Forms.MenuItem miDownloads;
		private System.Windows.Forms.MenuItem miForum;
		private System.Windows.Forms.MenuItem miDeveloperExpress;
		private System.Windows.Forms.MenuItem miAbout;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.MainMenu mmMain;
		private System.Windows.Forms.StatusBar sbMain;
		private System.Windows.Forms.StatusBarPanel sbPanel;
		private System.Windows.Forms.MenuItem miSeparator2;
		private System.Windows.Forms.MenuItem miSeparator3;
		/// <summary>
		/// One process per export format, so that a repeated export in the same format can pass the
		/// earlier process to CloseProcess before the file is rewritten.
		/// </summary>
		private System.Diagnostics.Process processPdf;
		private System.Diagnostics.Process processHtml;
		private System.Diagnostics.Process processTxt;
		private System.Diagnostics.Process processCsv;
		private System.Diagnostics.Process processXls;
		private System.Diagnostics.Process processMht;
		private System.Diagnostics.Process processRtf;
		private System.Diagnostics.Process processImage;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.Label lbDescription;
		private System.Windows.Forms.ImageList imMain;
		/// <summary>
		/// Starts as an empty array, so the About dialog receives a non-null value even if nothing
		/// is assigned.
		/// </summary>
		private string[] aboutLines = new string[0];
		private System.Windows.Forms.MenuItem miShowOnePreviewWindow;
		/// <summary>
		/// Assembly name used as the prefix of manifest resource names in LoadImage; it must be set
		/// before LoadImage runs.
		/// </summary>
		private string resource;
		/// <summary>
		/// Shared by previews while "Show Previews In One Window" is checked.
		/// </summary>
		private DevExpress.XtraPrinting.PrintingSystem printingSystem;
		internal System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem miExportPDF;
		private System.Windows.Forms.MenuItem miExportHTML;
		private System.Windows.Forms.MenuItem miExportTXT;
		private System.Windows.Forms.MenuItem miExportCSV;
		private System.Windows.Forms.MenuItem miExportMHT;
		private System.Windows.Forms.MenuItem miExportXLS;
		private System.Windows.Forms.MenuItem miExportRTF;
		private System.Windows.Forms.MenuItem miExportImage;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Cursor saveCursor;
		private System.Windows.Forms.ToolBarButton tbBtnExport;
		/// <summary>
		/// Replaced on every toolbar click by CreateReport; the Start*Process methods read it.
		/// </summary>
		private DevExpress.XtraReports.UI.XtraReport report;
		internal System.Windows.Forms.ToolBar tbReport;
		internal System.Windows.Forms.ToolBarButton tbBtnEdit;
		internal System.Windows.Forms.ToolBarButton tbBtnPreview;
		internal System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private DevExpress.XtraPrinting.Native.ReflectorBar reflectorBar;

		/// <summary>
		/// Lets the designer edit the lines with the string array editor.
		/// </summary>
		[Editor("System.Windows.Forms.StringArrayEditor, System.Design", typeof(UITypeEditor))]
		public string[] AboutLines {
			get { return aboutLines; }
			set { aboutLines = value; }
		}
		public string Description {
			get { return lbDescription.Text; }
			set { lbDescription.Text = value; }
		}

		public MainForm() {
			resource = "";

			InitializeComponent();

			// The title uses the assembly of the runtime type, which can be a derived form's
			// assembly. The resource prefix below uses the assembly that contains MainForm.
			String assemblyName = this.GetType().Assembly.GetName().Name;
			Text = "XtraReport " + assemblyName;
			resource = Assembly.GetExecutingAssembly().GetName().Name;

			// AddStrip slices the bitmap into images of the list's ImageSize; these icons are
			// drawn beside the owner-drawn Help items.
			imMain = new ImageList();
			imMain.Images.AddStrip(LoadImage("Menu.bmp"));

			ImageList imToolBar = new ImageList();
			imToolBar.Images.AddStrip(LoadImage("toolbar.bmp"));
			tbReport.ImageList = imToolBar;

			printingSystem = XtraReport.CreatePrintingSystem();

			// HTML is the starting export format, and the Export button shows its icon from the
			// start.
			miExportHTML.Checked = true;
			SetBtnExportImage(idxHtm);

			// Wraps progressBar; it is registered with ProgressReflector only while a toolbar
			// action runs.
			reflectorBar = new ReflectorBar(progressBar);
			
		}
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(report != null) report.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the name as prefix + ".BaseForms." + name, so prefix "Demo" and "Menu.bmp" give
		/// "Demo.BaseForms.Menu.bmp". Magenta pixels become transparent. A missing resource yields
		/// a null stream and the Bitmap constructor throws.
		/// </summary>
		private Image LoadImage(string name) {
			System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource + ".BaseForms." + name);
			Bitmap bmp = new Bitmap(stream);
			bmp.MakeTransparent(Color.Magenta);
			stream.Close();
			return bmp;
		}

		/// <summary>
		/// Each menu item's Select is wired to mi_Select for status hints, the Help links are
		/// owner-drawn, and every export item shares cmExport_Click.
		/// </summary>
		private void InitializeComponent() {
			this.miOptions = new System.Windows.Forms.MenuItem();
			this.miShowDemoDescription = new System.Windows.Forms.MenuItem();
			this.miShowOnePreviewWindow = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miRate = new System.Windows.Forms.MenuItem();
			this.miSeparator2 = new System.Windows.Forms.MenuItem();
			this.miMyDevExpress = new System.Windows.Forms.MenuItem();
			this.miProducts = new System.Windows.Forms.MenuItem();
			this.miDownloads = new System.Windows.Forms.MenuItem();
			this.miForum = new System.Windows.Forms.MenuItem();
			this.miDeveloperExpress = new System.Windows.Forms.MenuItem();
			this.miSeparator3 = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.mmMain = new System.Windows.Forms.MainMenu();
			this.sbMain = new System.Windows.Forms.StatusBar();
			this.sbPanel = new System.Windows.Forms.StatusBarPanel();
			this.lbDescription = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.panel2 = new System.Windows.Forms.Panel();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.miExportPDF = new System.Windows.Forms.MenuItem();
			this.miExportHTML = new System.Windows.Forms.MenuItem();
			this.miExportTXT = new System.Windows.Forms.MenuItem();
			this.miExportCSV = new System.Windows.Forms.MenuItem();
			this.miExportMHT = new System.Windows.Forms.MenuItem();
			this.miExportXLS = new System.Windows.Forms.MenuItem();
			this.miExportRTF = new System.Windows.Forms.MenuItem();
			this.miExportImage = new System.Windows.Forms.MenuItem();
			this.tbReport = new System.Windows.Forms.ToolBar();
			this.tbBtnEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbBtnPreview = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbBtnExport = new System.Windows.Forms.ToolBarButton();
			((System.ComponentModel.ISupportInitialize)(this.sbPanel)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// miOptions
			// 
			this.miOptions.Index = 1;
			this.miOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.miShowDemoDescription,
				this.miShowOnePreviewWindow});
			this.miOptions.Text = "&Options";
			this.miOptions.Select += new System.EventHandler(this.mi_Select);
			// 
			// miShowDemoDescription
			// 
			this.miShowDemoDescription.Checked = true;
			this.miShowDemoDescription.Index = 0;
			this.miShowDemoDescription.Text = "&Show Demo Description";
			this.miShowDemoDescription.Click += new System.EventHandler(this.miShowDemoDescription_Click);
			this.miShowDemoDescription.Select += new System.EventHandler(this.mi_Select);
			// 
			// miShowOnePreviewWindow
			// 
			this.miShowOnePreviewWindow.Checked = true;
			this.miShowOnePreviewWindow.Index = 1;
			this.miShowOnePreviewWindow.Text = "Show Previews In One Window";
			this.miShowOnePreviewWindow.Click += new System.EventHandler(this.miShowOnePreviewWindow_Click);
			this.miShowOnePreviewWindow.Select += new System.EventHandler(this.mi_Select);
			// 
			// miHelp
			// 
			this.miHelp.Index = 2;
			this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.miRate,
				this.miSeparator2,
				this.miMyDevExpress,
				this.miProducts,
				this.miDownloads,
				this.miForum,
				this.miDeveloperExpress,
				this.miSeparator3,
				this.miAbout});
			this.miHelp.Text = "&Help";
			this.miHelp.Select += new System.EventHandler(this.mi_Select);
			// 
			// miRate
			// 
			this.miRate.Index = 0;
			this.miRate.OwnerDraw = true;
			this.miRate.Text = "&Rate this demo...";
			this.miRate.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miRate.Click += new System.EventHandler(this.miRate_Click);
			this.miRate.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			this.miRate.Select += new System.EventHandler(this.mi_Select);
			// 
			// miSeparator2
			// 
			this.miSeparator2.Index = 1;
			this.miSeparator2.Text = "-";
			this.miSeparator2.Select += new System.EventHandler(this.mi_Select);
			// 
			// miMyDevExpress
			// 
			this.miMyDevExpress.Index = 2;
			this.miMyDevExpress.OwnerDraw = true;
			this.miMyDevExpress.Text = "&My DevExpress";
			this.miMyDevExpress.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miMyDevExpress.Click += new System.EventHandler(this.miMyDevExpress_Click);
			this.miMyDevExpress.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			this.miMyDevExpress.Select += new System.EventHandler(this.mi_Select);
			// 
			// miProducts
			// 
			this.miProducts.Index = 3;
			this.miProducts.OwnerDraw = true;
			this.miProducts.Text = "Developer Express &Products";
			this.miProducts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miProducts.Click += new System.EventHandler(this.miProducts_Click);
			this.miProducts.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			this.miProducts.Select += new System.EventHandler(this.mi_Select);
			// 
			// miDownloads
			// 
			this.miDownloads.Index = 4;
			this.miDownloads.OwnerDraw = true;
			this.miDownloads.Text = "Developer Express &Downloads";
			this.miDownloads.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miDownloads.Click += new System.EventHandler(this.miDownloads_Click);
			this.miDownloads.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			this.miDownloads.Select += new System.EventHandler(this.mi_Select);
			// 
			// miForum
			// 
			this.miForum.Index = 5;
			this.miForum.OwnerDraw = true;
			this.miForum.Text = "DevExpress Online Support &Forum";
			this.miForum.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miForum.Click += new System.EventHandler(this.miForum_Click);
			this.miForum.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			this.miForum.Select += new System.EventHandler(this.mi_Select);
			// 
			// miDeveloperExpress
			// 
			this.miDeveloperExpress.Index = 6;
			this.miDeveloperExpress.OwnerDraw = true;
			this.miDeveloperExpress.Text = "Developer Express on the &Web";
			this.miDeveloperExpress.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.helpItem_DrawItem);
			this.miDeveloperExpress.Click += new System.EventHandler(this.miDeveloperExpress_Click);
			this.miDeveloperExpress.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.helpItem_MeasureItem);
			this.miDeveloperExpress.Select += new System.EventHandler(this.mi_Select);
			// 
			// miSeparator3
			// 
			this.miSeparator3.Index = 7;
			this.miSeparator3.Text = "-";
			this.miSeparator3.Select += new System.EventHandler(this.mi_Select);
			// 
			// miAbout
			// 
			this.miAbout.Index = 8;
			this.miAbout.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.miAbout.Text = "&About this demo";
			this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
			this.miAbout.Select += new System.EventHandler(this.mi_Select);
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.miExit});
			this.miFile.Text = "&File";
			this.miFile.Select += new System.EventHandler(this.mi_Select);
			// 
			// miExit
			// 
			this.miExit.Index = 0;
			this.miExit.Text = "E&xit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			this.miExit.Select += new System.EventHandler(this.mi_Select);
			// 
			// mmMain
			// 
			this.mmMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.miFile,
				this.miOptions,
				this.miHelp});
			// 
			// sbMain
			// 
			this.sbMain.ForeColor = System.Drawing.SystemColors.ControlText;
			this.sbMain.Location = new System.Drawing.Point(0, 175);
			this.sbMain.Name = "sbMain";
			this.sbMain.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.sbPanel});
			this.sbMain.ShowPanels = true;
			this.sbMain.Size = new System.Drawing.Size(394, 22);
			this.sbMain.SizingGrip = false;
			this.sbMain.TabIndex = 7;
			// 
			// sbPanel
			// 
			this.sbPanel.Width = 800;
			// 
			// lbDescription
			// 
			this.lbDescription.BackColor = System.Drawing.Color.FromArgb(254, 213, 71);
			this.lbDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lbDescription.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbDescription.ForeColor = System.Drawing.Color.Black;
			this.lbDescription.Location = new System.Drawing.Point(0, 137);
			this.lbDescription.Name = "lbDescription";
			this.lbDescription.Size = new System.Drawing.Size(394, 30);
			this.lbDescription.TabIndex = 17;
			this.lbDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 167);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(394, 8);
			this.progressBar.TabIndex = 18;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(69, 151, 241);
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.tbReport});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.ForeColor = System.Drawing.Color.White;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(394, 40);
			this.panel2.TabIndex = 20;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.miExportPDF,
				this.miExportHTML,
				this.miExportTXT,
				this.miExportCSV,
				this.miExportMHT,
				this.miExportXLS,
				this.miExportRTF,
				this.miExportImage});
			// 
			// miExportPDF
			// 
			this.miExportPDF.Index = 0;
			this.miExportPDF.Text = "Export to PDF";
			this.miExportPDF.Click += new System.EventHandler(this.cmExport_Click);
			// 
			// miExportHTML
			// 
			this.miExportHTML.Index = 1;
			this.miExportHTML.Text = "Export to HTML";
			this.miExportHTML.Click += new System.EventHandler(this.cmExport_Click);
			// 
			// miExportTXT
			// 
			this.miExportTXT.Index = 2;
			this.miExportTXT.Text = "Export to TXT";
			this.miExportTXT.Click += new System.EventHandler(this.cmExport_Click);
			// 
			// miExportCSV
			// 
			this.miExportCSV.Index = 3;
			this.miExportCSV.Text = "Export to CSV";
			this.miExportCSV.Click += new System.EventHandler(this.cmExport_Click);
			// 
			// miExportMHT
			// 
			this.miExportMHT.Index = 4;
			this.miExportMHT.Text = "Export to MHT";
			this.miExportMHT.Click += new System.EventHandler(this.cmExport_Click);
			// 
			// miExportXLS
			// 
			this.miExportXLS.Index = 5;
			this.miExportXLS.Text = "Export to XLS";
			this.miExportXLS.Click += new System.EventHandler(this.cmExport_Click);
			// 
			// miExportRTF
			// 
			this.miExportRTF.Index = 6;
			this.miExportRTF.Text = "Export to RTF";
			this.miExportRTF.Click += new System.EventHandler(this.cmExport_Click);
			// 
			// miExportImage
			// 
			this.miExportImage.Index = 7;
			this.miExportImage.Text = "Export to Image";
			this.miExportImage.Click += new System.EventHandler(this.cmExport_Click);
			// 
			// tbReport
			// 
			this.tbReport.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbReport.AutoSize = false;
			this.tbReport.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.tbBtnEdit,
				this.toolBarButton1,
				this.tbBtnPreview,
				this.toolBarButton3,
				this.tbBtnExport});
			this.tbReport.ButtonSize = new System.Drawing.Size(57, 37);
			this.tbReport.DropDownArrows = true;
			this.tbReport.Font = new System.Drawing.Font("Verdana", 9F);
			this.tbReport.Name = "tbReport";
			this.tbReport.ShowToolTips = true;
			this.tbReport.Size = new System.Drawing.Size(394, 128);
			this.tbReport.TabIndex = 0;
			this.tbReport.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbReport_ButtonClick);
			this.tbReport.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tbReport_MouseMove);
			this.tbReport.MouseLeave += new System.EventHandler(this.tbReport_MouseLeave);
			// 
			// tbBtnEdit
			// 
			this.tbBtnEdit.ImageIndex = 0;
			this.tbBtnEdit.Text = "Edit";
			this.tbBtnEdit.ToolTipText = "Edit the report in the End User Designer";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbBtnPreview
			// 
			this.tbBtnPreview.ImageIndex = 1;
			this.tbBtnPreview.Text = "Preview";
			this.tbBtnPreview.ToolTipText = "Show the report’s preview";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbBtnExport
			// 
			this.tbBtnExport.DropDownMenu = this.contextMenu;
			this.tbBtnExport.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbBtnExport.Text = "Export";
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(230, 241, 247);
			this.ClientSize = new System.Drawing.Size(394, 197);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.panel2,
				this.lbDescription,
				this.progressBar,
				this.sbMain});
			this.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mmMain;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			((System.ComponentModel.ISupportInitialize)(this.sbPanel)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void miExit_Click(object sender, EventArgs e) {
			Close();
		}
		private void miShowDemoDescription_Click(object sender, System.EventArgs e) {
			SetStatusText("");
			// Toggles the check mark and shows or hides the description label to match.
			miShowDemoDescription.Checked = !miShowDemoDescription.Checked;
			lbDescription.Visible = miShowDemoDescription.Checked;
		}
		private void miRate_Click(object sender, System.EventArgs e) {
			SetStatusText("");
			// The using block disposes the dialog once the modal call returns.
			using(RatingForm form = new RatingForm(this)) {
				form.ShowDialog();
			}
		}
		private void miAbout_Click(object sender, System.EventArgs e) {
			using(AboutForm form = new AboutForm()) {
				SetStatusText("");
				// Uses the runtime type's assembly, so a derived demo shows its own name.
				form.DemoNameLabelText = this.GetType().Assembly.GetName().Name;
				form.AboutBoxText = this.AboutLines;
				form.ShowDialog();
			}
		}
		/// <summary>
		/// Width is text width + icon width + 6 pixels of gap; height is the taller of text and
		/// icon, plus 3. For text 120×14 and a 16×16 icon, the item is 142×19.
		/// </summary>
		private void helpItem_MeasureItem(object sender, MeasureItemEventArgs e) {
			if(sender == null)
				return;
			MenuItem menuItem = sender as MenuItem;
			Size itemSize = e.Graphics.MeasureString(menuItem.Text, SystemInformation.MenuFont).ToSize();
			e.ItemWidth = itemSize.Width + imMain.ImageSize.Width + 6;
			e.ItemHeight = Math.Max(itemSize.Height, imMain.ImageSize.Height) + 3;
		}
		private void helpItem_DrawItem(object sender, DrawItemEventArgs e) {
			if(sender == null)
				return;
			MenuItem menuItem = sender as MenuItem;
			SolidBrush brush = new SolidBrush(e.ForeColor);
			Rectangle rect = e.Bounds;
			// Shifts the text past the icon by the same icon width + 6 used in
			// helpItem_MeasureItem.
			rect.X += imMain.ImageSize.Width + 6;
			rect.Width -= imMain.ImageSize.Width + 6;
			Graphics gr = e.Graphics;
			// A selected item gets the system highlight background; otherwise the whole item is
			// filled with the menu color.
			if((e.State & DrawItemState.Selected) != 0) {
				e.DrawBackground();
			} else {
				gr.FillRectangle(SystemBrushes.Menu, e.Bounds);
			}
			StringFormat formatHotkey = StringFormat.GenericDefault.Clone() as StringFormat;
			// Show makes '&' underline the mnemonic letter instead of printing the ampersand.
			formatHotkey.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			formatHotkey.LineAlignment = StringAlignment.Center;
			gr.DrawString(menuItem.Text, e.Font, brush, rect, formatHotkey);
			brush.Dispose();
			formatHotkey.Dispose();
			// miDeveloperExpress draws icon 0, miRate icon 3 and the other links icon 1. The icon
			// is centered vertically: bounds height 19 with a 16-pixel icon gives a 1-pixel
			// offset, because 3/2 is integer division.
			int index = menuItem.Equals(miDeveloperExpress) ? 0 : (menuItem.Equals(miRate) ? 3 : 1);
			imMain.Draw(gr, e.Bounds.Left, e.Bounds.Top + (e.Bounds.Height - imMain.ImageSize.Height) / 2, index);
			e.DrawFocusRectangle();
		}

		/// <summary>
		/// Each link handler clears the status hint, then starts a process with a fixed address.
		/// </summary>
		private void miMyDevExpress_Click(object sender, System.EventArgs e) {
			SetStatusText("");
			NativeMethods.StartProcess("http://www.mydevexpress.com");
		}
		private void miProducts_Click(object sender, System.EventArgs e) {
			SetStatusText("");
			NativeMethods.StartProcess("http://www.devexpress.com/products");
		}
		private void miDownloads_Click(object sender, System.EventArgs e) {
			SetStatusText("");
			NativeMethods.StartProcess("http://www.devexpress.com/downloads");
		}
		private void miForum_Click(object sender, System.EventArgs e) {
			SetStatusText("");
			NativeMethods.StartProcess("http://forums.devexpress.com");
		}
		private void miDeveloperExpress_Click(object sender, System.EventArgs e) {
			SetStatusText("");
			NativeMethods.StartProcess("http://www.devexpress.com");
		}
		/// <summary>
		/// Maps the highlighted menu item to its hint. Separators and unknown senders get an empty
		/// string, which clears the status bar.
		/// </summary>
		private void mi_Select(object sender, System.EventArgs e) {
			String hint = sender == miFile ? SR.TTip_miFile :
				sender == miExit ? SR.TTip_miExit :
				sender == miOptions ? SR.TTip_miOptions :
				sender == miShowDemoDescription ? SR.TTip_miShowDemoDescription :
				sender == miShowOnePreviewWindow ? SR.TTip_miOptions_ShowPreviews :
				sender == miHelp ? SR.TTip_miHelp :
				sender == miRate ? SR.TTip_miRate :
				sender == miMyDevExpress ? SR.TTip_miMyDevExpress :
				sender == miProducts ? SR.TTip_miProducts :
				sender == miDownloads ? SR.TTip_miDownloads :
				sender == miForum ? SR.TTip_miForum :
				sender == miDeveloperExpress ? SR.TTip_miDeveloperExpress :
				sender == miAbout ? SR.TTip_miAbout : String.Empty;

			SetStatusText(hint);
		}
		private void SetStatusText(string text) {
			// Panel 0 is sbPanel, the only panel.
			sbMain.Panels[0].Text = text;
		}

		/// <summary>
		/// Builds "&lt;entry assembly&gt;.&lt;report type&gt;.&lt;ext&gt;" in the entry assembly's
		/// folder. Entry "Demo", report type "SalesReport" and ext "pdf" give Demo.SalesReport.pdf.
		/// Repeated exports therefore overwrite the same file.
		/// </summary>
		private string GetReportPath(XtraReport report, string ext) {
			Assembly entryAssembly = Assembly.GetEntryAssembly();
			string baseName = String.Format("{0}.{1}", entryAssembly.GetName().Name, report.GetType().Name);
			string dir = System.IO.Path.GetDirectoryName(entryAssembly.Location);
			return System.IO.Path.Combine(dir, baseName + "." + ext);
		}
		/// <summary>
		/// Returns null by default, which makes HandleButtonClick return early; derived forms
		/// override this to supply the report.
		/// </summary>
		virtual protected XtraReport CreateReport() {
			return null;
		}

		
		/// <summary>
		/// Each Start*Process method follows the same order: compute the path, close the earlier
		/// process for the format, write the file, then open it and keep the process.
		/// </summary>
		private void StartHtmlProcess() {
			string path = GetReportPath(report, "html");
			if(processHtml != null) NativeMethods.CloseProcess(processHtml);
			report.CreateHtmlDocument(path);
			processHtml = NativeMethods.StartProcess(path);
		}
		private void StartXlsProcess() {
			string path = GetReportPath(report, "xls");
			if(processXls != null) NativeMethods.CloseProcess(processXls);
			report.CreateXlsDocument(path, true);
			processXls = NativeMethods.StartProcess(path);
		}
		private void StartRtfProcess() {
			string path = GetReportPath(report, "rtf");
			if(processRtf != null) NativeMethods.CloseProcess(processRtf);
			report.CreateRtfDocument(path);
			processRtf = NativeMethods.StartProcess(path);
		}
		private void StartPdfProcess() {
			string path = GetReportPath(report, "pdf");
			if(processPdf != null) NativeMethods.CloseProcess(processPdf);
			report.CreatePdfDocument(path);
			processPdf = NativeMethods.StartProcess(path);
		}
		private void StartMhtProcess() {
			string path = GetReportPath(report, "mht");
			if(processMht != null) NativeMethods.CloseProcess(processMht);
			report.CreateMhtDocument(path);
			processMht = NativeMethods.StartProcess(path);
		}
		private void StartTxtProcess() {
			string path = GetReportPath(report, "txt");
			if(processTxt != null) NativeMethods.CloseProcess(processTxt);
			report.CreateTextDocument(path);
			processTxt = NativeMethods.StartProcess(path);
		}
		private void StartCsvProcess() {
			string path = GetReportPath(report, "csv");
			if(processCsv != null) NativeMethods.CloseProcess(processCsv);
			// The separator follows the current culture, for example "," for en-US and ";" for
			// many European cultures.
			string separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			report.CreateTextDocument(path, separator, true);
			processCsv = NativeMethods.StartProcess(path);
		}
		void StartImageProcess() {
			string path = GetReportPath(report, "bmp");
			if(processImage != null) NativeMethods.CloseProcess(processImage);
			report.CreateImage(path, ImageFormat.Bmp);
			processImage = NativeMethods.StartProcess(path);
		}
		/// <summary>
		/// The comparisons are strict, so a point on a button's edge counts as outside it.
		/// </summary>
		private bool tbMouseCheck(ToolBarButton tbButton, int x, int y) {
			if(x > tbButton.Rectangle.Left)
				if(x < tbButton.Rectangle.Right)
					if(y > tbButton.Rectangle.Top)
						return y < tbButton.Rectangle.Bottom;
			return false;
		}
		private void tbReport_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Only Edit and Preview have hints; the Export button and separators clear the text.
			String hint = tbMouseCheck(tbBtnEdit, e.X, e.Y) ? SR.TTip_Edit :
						tbMouseCheck(tbBtnPreview, e.X, e.Y) ? SR.TTip_Preview : String.Empty;

			SetStatusText(hint);
		}
		private void tbReport_MouseLeave(object sender, System.EventArgs e) {
			SetStatusText("");
		}
		/// <summary>
		/// Draws two 2-pixel stripes under panel2: blue like the panel, then yellow like the
		/// description label. With panel2.Bottom at 40, rows 40–41 are blue and 42–43 are yellow.
		/// </summary>
		void OnPaint(object sender, PaintEventArgs e) {
			Rectangle rect = new Rectangle(0, panel2.Bottom, ClientRectangle.Width, 2);
			SolidBrush br = new SolidBrush(Color.FromArgb(69, 151, 241));
			e.Graphics.FillRectangle(br, rect);
			br.Dispose();
			rect.Offset(0, 2);
			br = new SolidBrush(Color.FromArgb(254, 213, 71));
			e.Graphics.FillRectangle(br, rect);
			br.Dispose();
		}
		/// <summary>
		/// Paired with RestoreProcess, which puts back this saved cursor, clears the text and
		/// resets the progress bar to 0.
		/// </summary>
		void SetWaitProcess() {
			saveCursor = Cursor.Current;
			Cursor.Current = Cursors.AppStarting;
			SetStatusText("In progress...");
		}
		void RestoreProcess() {
			Cursor.Current = saveCursor;
			SetStatusText("");
			progressBar.Value = 0;
		}


		private void tbReport_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			HandleButtonClick(e.Button);
		}
		void HandleButtonClick(ToolBarButton btn) {
			// A new report is created on every click. A null result returns before the reflector
			// is registered, so nothing needs undoing.
			report = CreateReport();
			if(report == null) return;
			
			ProgressReflector.RegisterReflector(reflectorBar);
			
			SetWaitProcess();
			try {
				if(btn == tbBtnEdit)		// Run the designtime version of the report
					report.RunDesigner();
				else if(btn == tbBtnPreview) {// Create and show the report’s preview
					// Clears the shared printing system and gives it to the report, so each
					// preview reuses the same printing system instead of the report's own.
					if(miShowOnePreviewWindow.Checked) {
						printingSystem.ClearContent();
						report.PrintingSystem = printingSystem;
					}
					report.ShowPreview();
				} else if(btn == tbBtnExport) {
					ExportReport();
				}
			}
			finally {
				// Runs in finally so the cursor, status and progress reflector are restored even
				// when the designer, preview or export throws.
				RestoreProcess();
				ProgressReflector.UnregisterReflector(reflectorBar);
			}
		}

		/// <summary>
		/// Picks the first checked format in this order; cmExport_Click leaves exactly one item
		/// checked. If none is checked, nothing is exported.
		/// </summary>
		private void ExportReport() {
			if(miExportHTML.Checked) {
				SetBtnExportImage(idxHtm);
				StartHtmlProcess();
			} else if(miExportPDF.Checked) {
				SetBtnExportImage(idxPdf);
				StartPdfProcess();
			} else if(miExportTXT.Checked) {
				SetBtnExportImage(idxTxt);
				StartTxtProcess();
			} else if(miExportCSV.Checked) {
				SetBtnExportImage(idxCsv);
				StartCsvProcess();
			} else if(miExportMHT.Checked) {
				SetBtnExportImage(idxMht);
				StartMhtProcess();
			} else if(miExportXLS.Checked) {
				SetBtnExportImage(idxXls);
				StartXlsProcess();
			} else if(miExportRTF.Checked) {
				SetBtnExportImage(idxRtf);
				StartRtfProcess();
			} else if(miExportImage.Checked) {
				SetBtnExportImage(idxImage);
				StartImageProcess();
			}
		}
		void SetBtnExportImage(int imageIndex) {
			tbBtnExport.ImageIndex = imageIndex;
			// Repaints the toolbar at once so the new icon shows before the export runs.
			tbReport.Refresh();
		}
		/// <summary>
		/// Makes the clicked item the only checked format, then exports through the same path as
		/// the toolbar button.
		/// </summary>
		void cmExport_Click(object sender, EventArgs e) {
			if(sender is MenuItem) {
				foreach(MenuItem item in contextMenu.MenuItems)
					item.Checked = false;
				((MenuItem)sender).Checked = true;
				HandleButtonClick(tbBtnExport);
			}
		}
		private void miShowOnePreviewWindow_Click(object sender, EventArgs e) {
			// Only toggles the check mark; HandleButtonClick reads it at the next preview.
			miShowOnePreviewWindow.Checked = !miShowOnePreviewWindow.Checked;
		}
		/// <summary>
		/// Moving over the form itself, outside the toolbar, clears any hint left in the status
		/// bar.
		/// </summary>
		void OnMouseMove(object sender, MouseEventArgs e) {
			SetStatusText(string.Empty);
		}
	}
}

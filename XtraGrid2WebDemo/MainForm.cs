/*
 * Builds the demo's main window: a menu and toolbars from the XtraBars library, a dockable
 * navigation panel holding a NavBarControl, and a client panel where one demo module is shown at a
 * time. The constructor loads a shared icon strip, registers the modules, fills the navigation bar
 * and Go menu from ModulesInfo, and opens the first module. Switching modules goes through
 * ShowModuleByObject, which hides the old module, shows the new one in pnlClient, and raises
 * CurrentModuleChanged so the print, preview, active-demo, about and style buttons are re-enabled
 * to match. Look-and-feel menu choices set DemoLookAndFeel.Style; its StyleChanged event moves the
 * check mark and picks a matching bar paint style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.ActiveDemos;
using DevExpress.XtraGrid;
using DevExpress.XtraBars.Docking;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using DevExpress.Utils.Controls;

namespace XtraGrid2WebDemo {
	/// <summary>
	/// The form owns every bar item, the dock panel and the navigation bar; modules are not fields
	/// but are reached through the static ModulesInfo.CurrentModule.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel pnlMain;
		private DevExpress.XtraNavBar.NavBarControl navBar;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup3;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageListNavBarGroups;
		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem subFile;
		private DevExpress.XtraBars.BarSubItem subExportTo;
		private DevExpress.XtraBars.BarButtonItem btnHTML;
		private DevExpress.XtraBars.BarButtonItem btnXLS;
		private DevExpress.XtraBars.BarButtonItem btnXML;
		private DevExpress.XtraBars.BarButtonItem btnText;
		private DevExpress.XtraBars.BarButtonItem btnPrintPreview;
		private DevExpress.XtraBars.BarButtonItem btnPrint;
		private DevExpress.XtraBars.BarButtonItem btnExit;
		private DevExpress.XtraBars.BarSubItem subView;
		private DevExpress.XtraBars.BarSubItem subLookAndFeel;
		private DevExpress.XtraBars.BarButtonItem btnFlat;
		private DevExpress.XtraBars.BarButtonItem btnUltraFlat;
		private DevExpress.XtraBars.BarButtonItem btn3D;
		private DevExpress.XtraBars.BarButtonItem btnXP;
		private DevExpress.XtraBars.BarManager barManager;
		/// <summary>
		/// Host for the active module's controls; ShowModuleByObject passes it to
		/// ModulesInfo.ShowModule.
		/// </summary>
		internal System.Windows.Forms.Panel pnlClient;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.Bar bar3;
		
		// from active demos
		private DevExpress.XtraBars.BarButtonItem btnGridGrouping;
		private DevExpress.XtraBars.BarButtonItem btnGridShowIndicator;
		private DevExpress.XtraBars.BarButtonItem btnGridShowSummaryFooter;
		private DevExpress.XtraBars.BarButtonItem btnGridShowHeaders;
		private DevExpress.XtraBars.BarButtonItem btnGridShowBands;
		private DevExpress.XtraBars.BarButtonItem btnGridShowVerticalLines;
		private DevExpress.XtraBars.BarButtonItem btnGridShowHorzLines;
		private DevExpress.XtraBars.BarButtonItem btnGridColumnAutoWidth;
		private DevExpress.XtraBars.BarButtonItem btnGridAutoPreview;
		private DevExpress.XtraBars.BarButtonItem btnGridFullCollapse;
		private DevExpress.XtraBars.BarButtonItem btnGridFullExpand;
		private DevExpress.XtraBars.BarButtonItem btnGridColumnCustomization;
		private DevExpress.XtraBars.BarButtonItem btnRunActiveDemo;

		private DevExpress.XtraBars.BarButtonItem btnAboutDemo;
		private DevExpress.XtraBars.BarButtonItem btnMixedXP;
		private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItemGo;
		private DevExpress.XtraBars.BarButtonItem btnProducts;
		private DevExpress.XtraBars.BarButtonItem btnDownload;
		private DevExpress.XtraBars.BarButtonItem btnDX;
		private DevExpress.XtraBars.BarButtonItem btnAbout;
		private DevExpress.XtraBars.BarSubItem subHelp;
		private DevExpress.XtraBars.BarButtonItem btnAboutEditors;
		private DevExpress.XtraBars.BarButtonItem btnAboutBars;
		private DevExpress.XtraBars.BarButtonItem btnAboutNavBar;
		private DevExpress.XtraBars.BarButtonItem btnOrder;
		private DevExpress.XtraBars.BarButtonItem btnStyles;
		private DevExpress.XtraBars.BarButtonItem btnOffice2003;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
		private DevExpress.XtraBars.BarSubItem iPaintStyle;
		private DevExpress.XtraBars.BarButtonItem ipsXP;
		private DevExpress.XtraBars.BarButtonItem ipsOXP;
		private DevExpress.XtraBars.BarButtonItem ipsO2K;
		private DevExpress.XtraBars.BarButtonItem ipsO3;
		private NavBarGroup navBarGroup4;
		// navigation
		private DevExpress.XtraBars.Docking.DockManager dockManager1;
		private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		private DevExpress.XtraBars.BarButtonItem btnNavigation;
		/// <summary>
		/// Built at run time rather than by the designer, and shared by the bar manager, nav bar
		/// and dock manager, so every ImageIndex in this form indexes this one strip.
		/// </summary>
		private ImageList navBarSmallImages;
		/// <summary>
		/// Win32 call used after a module switch; passing -1 for both sizes asks Windows to trim
		/// the process working set.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern bool SetProcessWorkingSetSize( IntPtr handle, int minimumWorkingSetSize, int maximumWorkingSetSize );
	
		/// <summary>
		/// Order matters here: images must be assigned before items draw, modules must be
		/// registered before the nav bar and Go menu are filled, and CurrentModuleChanged must be
		/// subscribed before the first module is shown so the toolbar state reflects it.
		/// </summary>
		public MainForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// ************************ DEVEXPRESS ********************
			// forcibly install these links to initialize DevExpress Icon
			barManager.ForceLinkCreate();
			// The resource bitmap is cut into 16x16 cells, with Fuchsia treated as transparent.
			navBarSmallImages = ImageHelper.CreateImageListFromResources("XtraGrid2WebDemo.Images.NavbarSmallImages.bmp", typeof(MainForm).Assembly, new System.Drawing.Size(16, 16), Color.Fuchsia, ColorDepth.Depth16Bit);
			barManager.Images = navBarSmallImages;
			navBar.SmallImages = navBarSmallImages;
			dockManager1.Images = navBarSmallImages;
			// Both XP look-and-feel choices need visual themes, so they are disabled when themes
			// are off.
			btnXP.Enabled = btnMixedXP.Enabled = DevExpress.Utils.WXPaint.WXPPainter.Default.ThemesEnabled;
			// Disable XP Theme, if it's not installed.
			if (!btnXP.Enabled) {
				// Without themes the nav bar falls back to the plain explorer view, and
				// ResetStyles drops styles tied to the themed view.
				navBar.ViewName = "ExplorerBarView";
				navBar.ResetStyles();
			}
			// ************ User-Friendly Active Demos  ***********
			// Subscribe to the new look-and-feel event
			DemoLookAndFeel.Demo.StyleChanged += new EventHandler(LookAndFeelStyleChanged);
			// Syncs the check marks and bar paint style with whatever style DemoLookAndFeel
			// already holds, since the event only fires on later changes.
			UpdateLookAndFeelMenuItemsChecks();
			// Register all modules from Modules folder
			RegisterModules.Register();
			// Fill navigation bar and main menu
			ModulesInfo.FillNavBar(navBar);
			ModulesInfo.FillMenu(barLinkContainerItemGo, barManager);
			// Subscribe to opening a module
			ModulesInfo.Instance.CurrentModuleChanged += new CurrentModuleChangedHandler(CurrentModuleChanged);
			// register print previews and description buttons
			RegisterActions();
			//
			// online starts here
			//
			ShowModuleByObject(ModulesInfo.GetItem(0));
			// Runs after UpdateLookAndFeelMenuItemsChecks has set a paint style, so the Paint
			// Style menu icon matches the controller's current style.
			InitPaintStyles();
			// Sets the initial enabled state of Show Navigation; later changes come from
			// dockPanel1_VisibilityChanged.
			SetNavigationEnabled();
		}

		/// <summary>
		/// Disposes the designer container, which owns the image list, look-and-feel component and
		/// bar controller created with it.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer code: creates every component, suspends layout and calls BeginInit, wires
		/// properties and handlers, then calls EndInit and resumes layout. bar1 is the main menu in
		/// dock row 0; bar2 and bar3 share row 1 in columns 0 and 1. Items join categories by
		/// matching CategoryGuid values. MaxItemId is 54, one past the highest item Id (53,
		/// btnNavigation), so new items get unused ids. The bar controller starts with paint style
		/// "Office2003", which InitPaintStyles later matches against item descriptions.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.navBar = new DevExpress.XtraNavBar.NavBarControl();
			this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroup3 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroup4 = new DevExpress.XtraNavBar.NavBarGroup();
			this.imageListNavBarGroups = new System.Windows.Forms.ImageList(this.components);
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlClient = new System.Windows.Forms.Panel();
			this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.barManager = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.iPaintStyle = new DevExpress.XtraBars.BarSubItem();
			this.ipsXP = new DevExpress.XtraBars.BarButtonItem();
			this.ipsOXP = new DevExpress.XtraBars.BarButtonItem();
			this.ipsO2K = new DevExpress.XtraBars.BarButtonItem();
			this.ipsO3 = new DevExpress.XtraBars.BarButtonItem();
			this.subFile = new DevExpress.XtraBars.BarSubItem();
			this.subExportTo = new DevExpress.XtraBars.BarSubItem();
			this.btnHTML = new DevExpress.XtraBars.BarButtonItem();
			this.btnXLS = new DevExpress.XtraBars.BarButtonItem();
			this.btnXML = new DevExpress.XtraBars.BarButtonItem();
			this.btnText = new DevExpress.XtraBars.BarButtonItem();
			this.btnPrintPreview = new DevExpress.XtraBars.BarButtonItem();
			this.btnPrint = new DevExpress.XtraBars.BarButtonItem();
			this.btnExit = new DevExpress.XtraBars.BarButtonItem();
			this.subView = new DevExpress.XtraBars.BarSubItem();
			this.subLookAndFeel = new DevExpress.XtraBars.BarSubItem();
			this.btnFlat = new DevExpress.XtraBars.BarButtonItem();
			this.btnUltraFlat = new DevExpress.XtraBars.BarButtonItem();
			this.btn3D = new DevExpress.XtraBars.BarButtonItem();
			this.btnOffice2003 = new DevExpress.XtraBars.BarButtonItem();
			this.btnXP = new DevExpress.XtraBars.BarButtonItem();
			this.btnMixedXP = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridGrouping = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridShowIndicator = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridShowSummaryFooter = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridShowHeaders = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridShowBands = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridShowVerticalLines = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridShowHorzLines = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridColumnAutoWidth = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridAutoPreview = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridFullCollapse = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridFullExpand = new DevExpress.XtraBars.BarButtonItem();
			this.btnGridColumnCustomization = new DevExpress.XtraBars.BarButtonItem();
			this.barLinkContainerItemGo = new DevExpress.XtraBars.BarLinkContainerItem();
			this.subHelp = new DevExpress.XtraBars.BarSubItem();
			this.btnProducts = new DevExpress.XtraBars.BarButtonItem();
			this.btnDownload = new DevExpress.XtraBars.BarButtonItem();
			this.btnOrder = new DevExpress.XtraBars.BarButtonItem();
			this.btnDX = new DevExpress.XtraBars.BarButtonItem();
			this.btnAbout = new DevExpress.XtraBars.BarButtonItem();
			this.btnAboutEditors = new DevExpress.XtraBars.BarButtonItem();
			this.btnAboutBars = new DevExpress.XtraBars.BarButtonItem();
			this.btnAboutNavBar = new DevExpress.XtraBars.BarButtonItem();
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.btnNavigation = new DevExpress.XtraBars.BarButtonItem();
			this.btnRunActiveDemo = new DevExpress.XtraBars.BarButtonItem();
			this.btnAboutDemo = new DevExpress.XtraBars.BarButtonItem();
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.btnStyles = new DevExpress.XtraBars.BarButtonItem();
			this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
			this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager();
			this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.dockPanel1.SuspendLayout();
			this.dockPanel1_Container.SuspendLayout();
			this.SuspendLayout();
			// 
			// navBar
			// 
			this.navBar.ActiveGroup = this.navBarGroup2;
			this.navBar.AllowDrop = true;
			this.navBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
																				   this.navBarGroup1,
																				   this.navBarGroup2,
																				   this.navBarGroup3,
																				   this.navBarGroup4});
			this.navBar.LargeImages = this.imageListNavBarGroups;
			this.navBar.Name = "navBar";
			this.navBar.Size = new System.Drawing.Size(194, 663);
			this.navBar.TabIndex = 0;
			this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.AdvExplorerBarViewInfoRegistrator();
			this.navBar.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBar_LinkClicked);
			// 
			// navBarGroup2
			// 
			this.navBarGroup2.Caption = "XtraGrid ";
			this.navBarGroup2.Expanded = true;
			this.navBarGroup2.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.navBarGroup2.LargeImageIndex = 2;
			this.navBarGroup2.Name = "navBarGroup2";
			// 
			// navBarGroup1
			// 
			this.navBarGroup1.Caption = "About Demo";
			this.navBarGroup1.Expanded = true;
			this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.navBarGroup1.Name = "navBarGroup1";
			// 
			// navBarGroup3
			// 
			this.navBarGroup3.Caption = "XtraEditors ";
			this.navBarGroup3.Expanded = true;
			this.navBarGroup3.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.navBarGroup3.LargeImageIndex = 1;
			this.navBarGroup3.Name = "navBarGroup3";
			// 
			// navBarGroup4
			// 
			this.navBarGroup4.Caption = "XtraGrid Games";
			this.navBarGroup4.Expanded = true;
			this.navBarGroup4.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.navBarGroup4.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarGroup4.LargeImage")));
			this.navBarGroup4.Name = "navBarGroup4";
			// 
			// imageListNavBarGroups
			// 
			this.imageListNavBarGroups.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListNavBarGroups.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListNavBarGroups.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNavBarGroups.ImageStream")));
			this.imageListNavBarGroups.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlClient);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(200, 46);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(816, 688);
			this.pnlMain.TabIndex = 1;
			// 
			// pnlClient
			// 
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(816, 688);
			this.pnlClient.TabIndex = 0;
			// 
			// defaultLookAndFeel
			// 
			this.defaultLookAndFeel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			this.defaultLookAndFeel.LookAndFeel.UseWindowsXPTheme = false;
			// 
			// barManager
			// 
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																		   this.bar1,
																		   this.bar2,
																		   this.bar3});
			this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
																								 new DevExpress.XtraBars.BarManagerCategory("Built-in Menus", new System.Guid("e956e131-6e74-41d5-a14b-5885d58aefc9")),
																								 new DevExpress.XtraBars.BarManagerCategory("Commands", new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065")),
																								 new DevExpress.XtraBars.BarManagerCategory("Format", new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f")),
																								 new DevExpress.XtraBars.BarManagerCategory("Help", new System.Guid("e6a54e6e-b78a-4d83-87c3-8ddffcc5b8bc")),
																								 new DevExpress.XtraBars.BarManagerCategory("Paint Style", new System.Guid("9a869641-2768-470c-91a7-63609de5c190"))});
			this.barManager.Controller = this.barAndDockingController1;
			this.barManager.DockControls.Add(this.barDockControl1);
			this.barManager.DockControls.Add(this.barDockControl2);
			this.barManager.DockControls.Add(this.barDockControl3);
			this.barManager.DockControls.Add(this.barDockControl4);
			this.barManager.DockManager = this.dockManager1;
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				 this.subFile,
																				 this.subExportTo,
																				 this.btnHTML,
																				 this.btnXLS,
																				 this.btnXML,
																				 this.btnText,
																				 this.btnPrintPreview,
																				 this.btnPrint,
																				 this.btnExit,
																				 this.subView,
																				 this.subLookAndFeel,
																				 this.btnFlat,
																				 this.btnUltraFlat,
																				 this.btn3D,
																				 this.btnXP,
																				 this.btnGridGrouping,
																				 this.btnGridShowIndicator,
																				 this.btnGridShowSummaryFooter,
																				 this.btnGridShowHeaders,
																				 this.btnGridShowBands,
																				 this.btnGridShowVerticalLines,
																				 this.btnGridShowHorzLines,
																				 this.btnGridColumnAutoWidth,
																				 this.btnGridAutoPreview,
																				 this.btnGridFullCollapse,
																				 this.btnGridFullExpand,
																				 this.btnGridColumnCustomization,
																				 this.btnRunActiveDemo,
																				 this.btnAboutDemo,
																				 this.btnMixedXP,
																				 this.barLinkContainerItemGo,
																				 this.btnProducts,
																				 this.btnDownload,
																				 this.btnDX,
																				 this.btnAbout,
																				 this.subHelp,
																				 this.btnAboutEditors,
																				 this.btnAboutBars,
																				 this.btnAboutNavBar,
																				 this.btnOrder,
																				 this.btnStyles,
																				 this.btnOffice2003,
																				 this.iPaintStyle,
																				 this.ipsXP,
																				 this.ipsOXP,
																				 this.ipsO2K,
																				 this.ipsO3,
																				 this.btnNavigation});
			this.barManager.MainMenu = this.bar1;
			this.barManager.MaxItemId = 54;
			// 
			// bar1
			// 
			this.bar1.BarName = "MainMenu";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.iPaintStyle),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.subFile),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.subView),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barLinkContainerItemGo),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.subHelp)});
			this.bar1.OptionsBar.AllowDelete = true;
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Main Menu";
			// 
			// iPaintStyle
			// 
			this.iPaintStyle.Caption = "Paint Style";
			this.iPaintStyle.CategoryGuid = new System.Guid("9a869641-2768-470c-91a7-63609de5c190");
			this.iPaintStyle.Id = 48;
			this.iPaintStyle.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									 new DevExpress.XtraBars.LinkPersistInfo(this.ipsXP),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.ipsOXP),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.ipsO2K),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.ipsO3)});
			this.iPaintStyle.Name = "iPaintStyle";
			this.iPaintStyle.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// ipsXP
			// 
			this.ipsXP.Caption = "Windows XP";
			this.ipsXP.CategoryGuid = new System.Guid("9a869641-2768-470c-91a7-63609de5c190");
			this.ipsXP.Description = "WindowsXP";
			this.ipsXP.Id = 49;
			this.ipsXP.ImageIndex = 39;
			this.ipsXP.Name = "ipsXP";
			this.ipsXP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ips_ItemClick);
			// 
			// ipsOXP
			// 
			this.ipsOXP.Caption = "Office XP";
			this.ipsOXP.CategoryGuid = new System.Guid("9a869641-2768-470c-91a7-63609de5c190");
			this.ipsOXP.Description = "OfficeXP";
			this.ipsOXP.Id = 50;
			this.ipsOXP.ImageIndex = 40;
			this.ipsOXP.Name = "ipsOXP";
			this.ipsOXP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ips_ItemClick);
			// 
			// ipsO2K
			// 
			this.ipsO2K.Caption = "Office 2000";
			this.ipsO2K.CategoryGuid = new System.Guid("9a869641-2768-470c-91a7-63609de5c190");
			this.ipsO2K.Description = "Office2000";
			this.ipsO2K.Id = 51;
			this.ipsO2K.ImageIndex = 41;
			this.ipsO2K.Name = "ipsO2K";
			this.ipsO2K.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ips_ItemClick);
			// 
			// ipsO3
			// 
			this.ipsO3.Caption = "Office 2003";
			this.ipsO3.CategoryGuid = new System.Guid("9a869641-2768-470c-91a7-63609de5c190");
			this.ipsO3.Description = "Office2003";
			this.ipsO3.Id = 52;
			this.ipsO3.ImageIndex = 42;
			this.ipsO3.Name = "ipsO3";
			this.ipsO3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ips_ItemClick);
			// 
			// subFile
			// 
			this.subFile.Caption = "&File";
			this.subFile.CategoryGuid = new System.Guid("e956e131-6e74-41d5-a14b-5885d58aefc9");
			this.subFile.Id = 0;
			this.subFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																								 new DevExpress.XtraBars.LinkPersistInfo(this.subExportTo),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnPrintPreview),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnPrint),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnExit, true)});
			this.subFile.Name = "subFile";
			// 
			// subExportTo
			// 
			this.subExportTo.Caption = "&Export To";
			this.subExportTo.CategoryGuid = new System.Guid("e956e131-6e74-41d5-a14b-5885d58aefc9");
			this.subExportTo.Hint = "Export To...";
			this.subExportTo.Id = 1;
			this.subExportTo.ImageIndex = 44;
			this.subExportTo.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									 new DevExpress.XtraBars.LinkPersistInfo(this.btnHTML),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.btnXLS),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.btnXML),
																									 new DevExpress.XtraBars.LinkPersistInfo(this.btnText)});
			this.subExportTo.Name = "subExportTo";
			this.subExportTo.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			// 
			// btnHTML
			// 
			this.btnHTML.Caption = "&HTML";
			this.btnHTML.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnHTML.Id = 2;
			this.btnHTML.ImageIndex = 17;
			this.btnHTML.Name = "btnHTML";
			// 
			// btnXLS
			// 
			this.btnXLS.Caption = "X&LS";
			this.btnXLS.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnXLS.Id = 3;
			this.btnXLS.ImageIndex = 19;
			this.btnXLS.Name = "btnXLS";
			// 
			// btnXML
			// 
			this.btnXML.Caption = "&XML";
			this.btnXML.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnXML.Id = 4;
			this.btnXML.ImageIndex = 18;
			this.btnXML.Name = "btnXML";
			// 
			// btnText
			// 
			this.btnText.Caption = "&Text";
			this.btnText.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnText.Id = 5;
			this.btnText.ImageIndex = 20;
			this.btnText.Name = "btnText";
			// 
			// btnPrintPreview
			// 
			this.btnPrintPreview.Caption = "Print Pre&view";
			this.btnPrintPreview.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnPrintPreview.Hint = "Print Preview";
			this.btnPrintPreview.Id = 6;
			this.btnPrintPreview.ImageIndex = 0;
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrintPreview_ItemClick);
			// 
			// btnPrint
			// 
			this.btnPrint.Caption = "&Print";
			this.btnPrint.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnPrint.Hint = "Print";
			this.btnPrint.Id = 7;
			this.btnPrint.ImageIndex = 1;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrint_ItemClick);
			// 
			// btnExit
			// 
			this.btnExit.Caption = "E&xit";
			this.btnExit.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnExit.Id = 8;
			this.btnExit.Name = "btnExit";
			this.btnExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExit_ItemClick);
			// 
			// subView
			// 
			this.subView.Caption = "&View";
			this.subView.CategoryGuid = new System.Guid("e956e131-6e74-41d5-a14b-5885d58aefc9");
			this.subView.Id = 9;
			this.subView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																								 new DevExpress.XtraBars.LinkPersistInfo(this.subLookAndFeel),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridGrouping, true),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowIndicator),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowSummaryFooter),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowHeaders),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowBands),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowVerticalLines, true),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowHorzLines),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridColumnAutoWidth),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridAutoPreview),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridFullCollapse, true),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridFullExpand),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnGridColumnCustomization, true)});
			this.subView.Name = "subView";
			// 
			// subLookAndFeel
			// 
			this.subLookAndFeel.Caption = "&Look And Feel";
			this.subLookAndFeel.CategoryGuid = new System.Guid("e956e131-6e74-41d5-a14b-5885d58aefc9");
			this.subLookAndFeel.Id = 10;
			this.subLookAndFeel.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									   new DevExpress.XtraBars.LinkPersistInfo(this.btnFlat),
																									   new DevExpress.XtraBars.LinkPersistInfo(this.btnUltraFlat),
																									   new DevExpress.XtraBars.LinkPersistInfo(this.btn3D),
																									   new DevExpress.XtraBars.LinkPersistInfo(this.btnOffice2003),
																									   new DevExpress.XtraBars.LinkPersistInfo(this.btnXP),
																									   new DevExpress.XtraBars.LinkPersistInfo(this.btnMixedXP, true)});
			this.subLookAndFeel.Name = "subLookAndFeel";
			// 
			// btnFlat
			// 
			this.btnFlat.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnFlat.Caption = "&Flat";
			this.btnFlat.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnFlat.GroupIndex = 1;
			this.btnFlat.Id = 11;
			this.btnFlat.Name = "btnFlat";
			this.btnFlat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFlat_ItemClick);
			// 
			// btnUltraFlat
			// 
			this.btnUltraFlat.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnUltraFlat.Caption = "&UltraFlat";
			this.btnUltraFlat.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnUltraFlat.GroupIndex = 1;
			this.btnUltraFlat.Id = 12;
			this.btnUltraFlat.Name = "btnUltraFlat";
			this.btnUltraFlat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUltraFlat_ItemClick);
			// 
			// btn3D
			// 
			this.btn3D.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btn3D.Caption = "&3D";
			this.btn3D.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btn3D.GroupIndex = 1;
			this.btn3D.Id = 13;
			this.btn3D.Name = "btn3D";
			this.btn3D.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn3D_ItemClick);
			// 
			// btnOffice2003
			// 
			this.btnOffice2003.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnOffice2003.Caption = "&Office 2003";
			this.btnOffice2003.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnOffice2003.GroupIndex = 1;
			this.btnOffice2003.Id = 47;
			this.btnOffice2003.Name = "btnOffice2003";
			this.btnOffice2003.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOffice2003_ItemClick);
			// 
			// btnXP
			// 
			this.btnXP.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnXP.Caption = "&XP";
			this.btnXP.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnXP.GroupIndex = 1;
			this.btnXP.Id = 14;
			this.btnXP.Name = "btnXP";
			this.btnXP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnXP_ItemClick);
			// 
			// btnMixedXP
			// 
			this.btnMixedXP.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnMixedXP.Caption = "&Mixed XP";
			this.btnMixedXP.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnMixedXP.GroupIndex = 1;
			this.btnMixedXP.Id = 35;
			this.btnMixedXP.Name = "btnMixedXP";
			this.btnMixedXP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMixedXP_ItemClick);
			// 
			// btnGridGrouping
			// 
			this.btnGridGrouping.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnGridGrouping.Caption = "Grouping";
			this.btnGridGrouping.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridGrouping.Hint = "Show Group Panel";
			this.btnGridGrouping.Id = 21;
			this.btnGridGrouping.ImageIndex = 12;
			this.btnGridGrouping.Name = "btnGridGrouping";
			// 
			// btnGridShowIndicator
			// 
			this.btnGridShowIndicator.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnGridShowIndicator.Caption = "Show Indicator";
			this.btnGridShowIndicator.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridShowIndicator.Hint = "Show Indicator";
			this.btnGridShowIndicator.Id = 22;
			this.btnGridShowIndicator.ImageIndex = 10;
			this.btnGridShowIndicator.Name = "btnGridShowIndicator";
			// 
			// btnGridShowSummaryFooter
			// 
			this.btnGridShowSummaryFooter.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnGridShowSummaryFooter.Caption = "Show Summary Footer";
			this.btnGridShowSummaryFooter.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridShowSummaryFooter.Hint = "Show Summary Footer";
			this.btnGridShowSummaryFooter.Id = 23;
			this.btnGridShowSummaryFooter.ImageIndex = 13;
			this.btnGridShowSummaryFooter.Name = "btnGridShowSummaryFooter";
			// 
			// btnGridShowHeaders
			// 
			this.btnGridShowHeaders.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnGridShowHeaders.Caption = "Show Headers";
			this.btnGridShowHeaders.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridShowHeaders.Hint = "Show Headers";
			this.btnGridShowHeaders.Id = 24;
			this.btnGridShowHeaders.ImageIndex = 9;
			this.btnGridShowHeaders.Name = "btnGridShowHeaders";
			// 
			// btnGridShowBands
			// 
			this.btnGridShowBands.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnGridShowBands.Caption = "Show Bands";
			this.btnGridShowBands.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridShowBands.Hint = "Show Bands";
			this.btnGridShowBands.Id = 25;
			this.btnGridShowBands.ImageIndex = 14;
			this.btnGridShowBands.Name = "btnGridShowBands";
			// 
			// btnGridShowVerticalLines
			// 
			this.btnGridShowVerticalLines.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnGridShowVerticalLines.Caption = "Show Vertical Lines";
			this.btnGridShowVerticalLines.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridShowVerticalLines.Hint = "Show Vertical Lines";
			this.btnGridShowVerticalLines.Id = 26;
			this.btnGridShowVerticalLines.ImageIndex = 8;
			this.btnGridShowVerticalLines.Name = "btnGridShowVerticalLines";
			// 
			// btnGridShowHorzLines
			// 
			this.btnGridShowHorzLines.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnGridShowHorzLines.Caption = "Show Horizontal Lines";
			this.btnGridShowHorzLines.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridShowHorzLines.Hint = "Show Horizontal Lines";
			this.btnGridShowHorzLines.Id = 27;
			this.btnGridShowHorzLines.ImageIndex = 7;
			this.btnGridShowHorzLines.Name = "btnGridShowHorzLines";
			// 
			// btnGridColumnAutoWidth
			// 
			this.btnGridColumnAutoWidth.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnGridColumnAutoWidth.Caption = "Column Auto Width";
			this.btnGridColumnAutoWidth.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridColumnAutoWidth.Hint = "Column Auto Width";
			this.btnGridColumnAutoWidth.Id = 28;
			this.btnGridColumnAutoWidth.ImageIndex = 15;
			this.btnGridColumnAutoWidth.Name = "btnGridColumnAutoWidth";
			// 
			// btnGridAutoPreview
			// 
			this.btnGridAutoPreview.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnGridAutoPreview.Caption = "Auto Preview";
			this.btnGridAutoPreview.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridAutoPreview.Hint = "Auto Preview";
			this.btnGridAutoPreview.Id = 29;
			this.btnGridAutoPreview.ImageIndex = 16;
			this.btnGridAutoPreview.Name = "btnGridAutoPreview";
			// 
			// btnGridFullCollapse
			// 
			this.btnGridFullCollapse.Caption = "Full Collapse";
			this.btnGridFullCollapse.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridFullCollapse.Hint = "Full Collapse";
			this.btnGridFullCollapse.Id = 30;
			this.btnGridFullCollapse.ImageIndex = 5;
			this.btnGridFullCollapse.Name = "btnGridFullCollapse";
			// 
			// btnGridFullExpand
			// 
			this.btnGridFullExpand.Caption = "Full Expand";
			this.btnGridFullExpand.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridFullExpand.Hint = "Full Expand";
			this.btnGridFullExpand.Id = 31;
			this.btnGridFullExpand.ImageIndex = 4;
			this.btnGridFullExpand.Name = "btnGridFullExpand";
			// 
			// btnGridColumnCustomization
			// 
			this.btnGridColumnCustomization.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnGridColumnCustomization.Caption = "Column Customization";
			this.btnGridColumnCustomization.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnGridColumnCustomization.Hint = "Column Customization";
			this.btnGridColumnCustomization.Id = 32;
			this.btnGridColumnCustomization.ImageIndex = 6;
			this.btnGridColumnCustomization.Name = "btnGridColumnCustomization";
			// 
			// barLinkContainerItemGo
			// 
			this.barLinkContainerItemGo.Caption = "&Go";
			this.barLinkContainerItemGo.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.barLinkContainerItemGo.Id = 36;
			this.barLinkContainerItemGo.Name = "barLinkContainerItemGo";
			// 
			// subHelp
			// 
			this.subHelp.Caption = "&Help";
			this.subHelp.CategoryGuid = new System.Guid("e956e131-6e74-41d5-a14b-5885d58aefc9");
			this.subHelp.Id = 41;
			this.subHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnProducts),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnDownload),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnOrder),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnDX, true),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnAbout, true),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnAboutEditors),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnAboutBars),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.btnAboutNavBar)});
			this.subHelp.Name = "subHelp";
			// 
			// btnProducts
			// 
			this.btnProducts.Caption = "Products";
			this.btnProducts.CategoryGuid = new System.Guid("e6a54e6e-b78a-4d83-87c3-8ddffcc5b8bc");
			this.btnProducts.Id = 37;
			this.btnProducts.ImageIndex = 17;
			this.btnProducts.Name = "btnProducts";
			this.btnProducts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnProducts_ItemClick);
			// 
			// btnDownload
			// 
			this.btnDownload.Caption = "Downloads";
			this.btnDownload.CategoryGuid = new System.Guid("e6a54e6e-b78a-4d83-87c3-8ddffcc5b8bc");
			this.btnDownload.Id = 38;
			this.btnDownload.ImageIndex = 17;
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDownload_ItemClick);
			// 
			// btnOrder
			// 
			this.btnOrder.Caption = "Order";
			this.btnOrder.CategoryGuid = new System.Guid("e6a54e6e-b78a-4d83-87c3-8ddffcc5b8bc");
			this.btnOrder.Id = 45;
			this.btnOrder.ImageIndex = 17;
			this.btnOrder.Name = "btnOrder";
			this.btnOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOrder_ItemClick);
			// 
			// btnDX
			// 
			this.btnDX.Caption = "&Developer Express on the Web";
			this.btnDX.CategoryGuid = new System.Guid("e6a54e6e-b78a-4d83-87c3-8ddffcc5b8bc");
			this.btnDX.Id = 39;
			this.btnDX.ImageIndex = 38;
			this.btnDX.Name = "btnDX";
			this.btnDX.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDX_ItemClick);
			// 
			// btnAbout
			// 
			this.btnAbout.Caption = "About XtraGrid Suite";
			this.btnAbout.CategoryGuid = new System.Guid("e6a54e6e-b78a-4d83-87c3-8ddffcc5b8bc");
			this.btnAbout.Id = 40;
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAbout_ItemClick);
			// 
			// btnAboutEditors
			// 
			this.btnAboutEditors.Caption = "About XtraEditors Library";
			this.btnAboutEditors.CategoryGuid = new System.Guid("e6a54e6e-b78a-4d83-87c3-8ddffcc5b8bc");
			this.btnAboutEditors.Id = 42;
			this.btnAboutEditors.Name = "btnAboutEditors";
			this.btnAboutEditors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAboutEditors_ItemClick);
			// 
			// btnAboutBars
			// 
			this.btnAboutBars.Caption = "About XtraBars Suite";
			this.btnAboutBars.CategoryGuid = new System.Guid("e6a54e6e-b78a-4d83-87c3-8ddffcc5b8bc");
			this.btnAboutBars.Id = 43;
			this.btnAboutBars.Name = "btnAboutBars";
			this.btnAboutBars.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAboutBars_ItemClick);
			// 
			// btnAboutNavBar
			// 
			this.btnAboutNavBar.Caption = "About XtraNavBar Suite";
			this.btnAboutNavBar.CategoryGuid = new System.Guid("e6a54e6e-b78a-4d83-87c3-8ddffcc5b8bc");
			this.btnAboutNavBar.Id = 44;
			this.btnAboutNavBar.Name = "btnAboutNavBar";
			this.btnAboutNavBar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAboutNavBar_ItemClick);
			// 
			// bar2
			// 
			this.bar2.BarName = "Main Bar";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 1;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnNavigation),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnPrintPreview),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnPrint),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnRunActiveDemo),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnAboutDemo)});
			this.bar2.OptionsBar.AllowDelete = true;
			this.bar2.Text = "Main Bar";
			// 
			// btnNavigation
			// 
			this.btnNavigation.Caption = "Show &Navigation";
			this.btnNavigation.Hint = "Show Navigation";
			this.btnNavigation.Id = 53;
			this.btnNavigation.ImageIndex = 45;
			this.btnNavigation.Name = "btnNavigation";
			this.btnNavigation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNavigation_ItemClick);
			// 
			// btnRunActiveDemo
			// 
			this.btnRunActiveDemo.Caption = "Run Active Demo";
			this.btnRunActiveDemo.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnRunActiveDemo.Hint = "Run Active Demo";
			this.btnRunActiveDemo.Id = 33;
			this.btnRunActiveDemo.ImageIndex = 2;
			this.btnRunActiveDemo.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
			this.btnRunActiveDemo.Name = "btnRunActiveDemo";
			this.btnRunActiveDemo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRunActiveDemo_ItemClick);
			// 
			// btnAboutDemo
			// 
			this.btnAboutDemo.Caption = "About Demo";
			this.btnAboutDemo.CategoryGuid = new System.Guid("b9997d20-b872-40a6-9c13-bb706b638065");
			this.btnAboutDemo.Hint = "About Demo";
			this.btnAboutDemo.Id = 34;
			this.btnAboutDemo.ImageIndex = 3;
			this.btnAboutDemo.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
			this.btnAboutDemo.Name = "btnAboutDemo";
			this.btnAboutDemo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAboutDemo_ItemClick);
			// 
			// bar3
			// 
			this.bar3.BarName = "View";
			this.bar3.DockCol = 1;
			this.bar3.DockRow = 1;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.subLookAndFeel),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnStyles),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridGrouping),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowIndicator),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowSummaryFooter),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowHeaders),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowBands),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowVerticalLines, true),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridShowHorzLines),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridColumnAutoWidth),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridAutoPreview),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridFullCollapse, true),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridFullExpand),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.btnGridColumnCustomization, true)});
			this.bar3.OptionsBar.AllowDelete = true;
			this.bar3.Text = "View";
			// 
			// btnStyles
			// 
			this.btnStyles.Caption = "Modify Styles...";
			this.btnStyles.CategoryGuid = new System.Guid("dd0275c9-eaed-45a2-badf-fd3a550d361f");
			this.btnStyles.Id = 46;
			this.btnStyles.Name = "btnStyles";
			this.btnStyles.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStyles_ItemClick);
			// 
			// barAndDockingController1
			// 
			this.barAndDockingController1.PaintStyleName = "Office2003";
			this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
			// 
			// dockManager1
			// 
			this.dockManager1.Controller = this.barAndDockingController1;
			this.dockManager1.Form = this;
			this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
																								  this.dockPanel1});
			this.dockManager1.TopZIndexControls.AddRange(new string[] {
																		  "DevExpress.XtraBars.BarDockControl",
																		  "System.Windows.Forms.StatusBar"});
			// 
			// dockPanel1
			// 
			this.dockPanel1.Controls.Add(this.dockPanel1_Container);
			this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
			this.dockPanel1.ID = new System.Guid("60f2555c-d8f6-4599-9bd3-3dfd05663387");
			this.dockPanel1.ImageIndex = 46;
			this.dockPanel1.Location = new System.Drawing.Point(0, 46);
			this.dockPanel1.Name = "dockPanel1";
			this.dockPanel1.Size = new System.Drawing.Size(200, 688);
			this.dockPanel1.Text = "Navigation";
			this.dockPanel1.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dockPanel1_VisibilityChanged);
			// 
			// dockPanel1_Container
			// 
			this.dockPanel1_Container.Controls.Add(this.navBar);
			this.dockPanel1_Container.Location = new System.Drawing.Point(3, 22);
			this.dockPanel1_Container.Name = "dockPanel1_Container";
			this.dockPanel1_Container.Size = new System.Drawing.Size(194, 663);
			this.dockPanel1_Container.TabIndex = 0;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1016, 734);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.dockPanel1,
																		  this.barDockControl3,
																		  this.barDockControl4,
																		  this.barDockControl2,
																		  this.barDockControl1});
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XtraGrid 2.4 Web Demo";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.dockPanel1.ResumeLayout(false);
			this.dockPanel1_Container.ResumeLayout(false);
			this.ResumeLayout(false);
			
		}
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its message loop and COM-based
		/// features such as drag and drop.
		/// </summary>
		[STAThread]
		static void Main() {
			System.Windows.Forms.Application.Run(new MainForm());
		}

		/// <summary>
		/// Registers each View and export button under a string key with the ActiveDemos action
		/// registry, wrapped in ActionButton; the keys are the names used to look them up, so
		/// renaming one breaks that lookup.
		/// </summary>
		private void RegisterActions() {
			DevExpress.ActiveDemos.Actions.RegisterAction("grouping", new ActionButton(btnGridGrouping));
			DevExpress.ActiveDemos.Actions.RegisterAction("indicator", new ActionButton(btnGridShowIndicator));
			DevExpress.ActiveDemos.Actions.RegisterAction("summaryfooter", new ActionButton(btnGridShowSummaryFooter));
			DevExpress.ActiveDemos.Actions.RegisterAction("headers", new ActionButton(btnGridShowHeaders));
			DevExpress.ActiveDemos.Actions.RegisterAction("bands", new ActionButton(btnGridShowBands));
			DevExpress.ActiveDemos.Actions.RegisterAction("verticallines", new ActionButton(btnGridShowVerticalLines));
			DevExpress.ActiveDemos.Actions.RegisterAction("horizontallines", new ActionButton(btnGridShowHorzLines));
			DevExpress.ActiveDemos.Actions.RegisterAction("autowidth", new ActionButton(btnGridColumnAutoWidth));
			DevExpress.ActiveDemos.Actions.RegisterAction("preview", new ActionButton(btnGridAutoPreview));
			DevExpress.ActiveDemos.Actions.RegisterAction("collapse", new ActionButton(btnGridFullCollapse));
			DevExpress.ActiveDemos.Actions.RegisterAction("expand", new ActionButton(btnGridFullExpand));
			DevExpress.ActiveDemos.Actions.RegisterAction("customization", new ActionButton(btnGridColumnCustomization));

			DevExpress.ActiveDemos.Actions.RegisterAction("exporttohtml", new ActionButton(btnHTML));
			DevExpress.ActiveDemos.Actions.RegisterAction("exporttoxml", new ActionButton(btnXML));
			DevExpress.ActiveDemos.Actions.RegisterAction("exporttoxls", new ActionButton(btnXLS));
			DevExpress.ActiveDemos.Actions.RegisterAction("exporttotxt", new ActionButton(btnText));

		}

		/// <summary>
		/// Finds the bar item whose Description equals the controller's PaintStyleName; with
		/// "Office2003" that is ipsO3. If none matches, item stays null and the menu icon is left
		/// alone.
		/// </summary>
		private void InitPaintStyles() {
			BarItem item = null;
			for(int i = 0; i < barManager.Items.Count; i++) 
				if(barManager.Items[i].Description == barManager.GetController().PaintStyleName) {
					item = barManager.Items[i];
					break;
				}
			InitPaintStyle(item);
		}
		/// <summary>
		/// Shows the chosen style as icon only: for ipsO3 the Paint Style menu takes ImageIndex 42
		/// and an empty caption.
		/// </summary>
		private void InitPaintStyle(BarItem item) {
			if(item == null) return;
			iPaintStyle.ImageIndex = item.ImageIndex;
			iPaintStyle.Caption = "";
		}
		/// <summary>
		/// Each nav bar link carries its ModuleInfo in the item's Tag.
		/// </summary>
		private void navBar_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
			ShowModuleByObject((e.Link.Item as NavBarItem).Tag);
			SetProcessWorkingSetSize( Process.GetCurrentProcess().Handle, -1, -1 );
		}

		/// <summary>
		/// Treats the menu item's MergeOrder as the module index passed to ModulesInfo.GetItem;
		/// non-MenuItem senders are ignored.
		/// </summary>
		private void MainMenu_GoItemClick(object sender, EventArgs e) {
			if(sender is MenuItem)
				ShowModuleByObject(ModulesInfo.GetItem((sender as MenuItem).MergeOrder));
		}

		/// <summary>
		/// Anything that is not a ModuleInfo, including null, is ignored. The current module is
		/// hidden before the new one is shown in pnlClient.
		/// </summary>
		private void ShowModuleByObject(object obj) {
			if(obj != null && obj is ModuleInfo) {
				if(ModulesInfo.CurrentModule != null) {
					ModulesInfo.CurrentModule.DoHide();
				}
				ModulesInfo.ShowModule(obj as ModuleInfo, pnlClient);

				// Grid modules get the form's bar manager as their menu manager only if they have
				// none, so an existing one is kept.
				if(ModulesInfo.CurrentModule is GridModuleBase)
					if((ModulesInfo.CurrentModule as GridModuleBase).GridControl.MenuManager == null)
						(ModulesInfo.CurrentModule as GridModuleBase).GridControl.MenuManager = barManager;
			}
		}
		private void CurrentModuleChanged(object sender) {
			UpdateToolBarAndMenus();
		}

		private void menuItemExit_Click(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>
		/// With no current module every button is disabled; Print and Print Preview share the
		/// HasPrinting flag.
		/// </summary>
		private void UpdateToolBarAndMenus() {
			btnPrint.Enabled = ModulesInfo.CurrentModule != null ? ModulesInfo.CurrentModule.HasPrinting : false;
			btnPrintPreview.Enabled = btnPrint.Enabled;
			btnRunActiveDemo.Enabled = ModulesInfo.CurrentModule != null ? ModulesInfo.CurrentModule.HasActiveDemo : false;
			btnAboutDemo.Enabled = ModulesInfo.CurrentModule != null ? ModulesInfo.CurrentModule.HasDialogDescription : false;
			btnStyles.Enabled = ModulesInfo.CurrentModule != null ? ModulesInfo.CurrentModule.HasStyleModifier : false;
		}

		private void LookAndFeelStyleChanged(object sender, EventArgs e) {
			UpdateLookAndFeelMenuItemsChecks();
		}

		/// <summary>
		/// The six look-and-feel buttons share GroupIndex 1, so pressing one releases the others.
		/// Each style also selects a bar paint style: Flat and 3D use Office 2000, UltraFlat uses
		/// Office XP, XP uses Windows XP, and Office 2003 and Mixed XP both use Office 2003.
		/// </summary>
		private void UpdateLookAndFeelMenuItemsChecks() {
			switch(DemoLookAndFeel.Style) {
				case DemoLookAndFeelStyle.Flat:
					btnFlat.Down = true;
					// Calls the paint style handler directly with the bar manager as sender and a
					// synthetic click on the target item.
					ips_ItemClick(barManager, new ItemClickEventArgs(ipsO2K, null));
					break;
				case DemoLookAndFeelStyle.Style3D:
					btn3D.Down = true;
					ips_ItemClick(barManager, new ItemClickEventArgs(ipsO2K, null));
					break;
				case DemoLookAndFeelStyle.UltraFlat:
					btnUltraFlat.Down = true;
					ips_ItemClick(barManager, new ItemClickEventArgs(ipsOXP, null));
					break;
				case DemoLookAndFeelStyle.XP:
					ips_ItemClick(barManager, new ItemClickEventArgs(ipsXP, null));
					btnXP.Down = true;
					break;
				case DemoLookAndFeelStyle.Office2003:
					btnOffice2003.Down = true;
					ips_ItemClick(barManager, new ItemClickEventArgs(ipsO3, null));
					break;
				case DemoLookAndFeelStyle.MixedXP:
					btnMixedXP.Down = true;
					ips_ItemClick(barManager, new ItemClickEventArgs(ipsO3, null));
					break;
			}
		}


		private void btnExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			Close();
		}

		private void btnFlat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			DemoLookAndFeel.Style = DemoLookAndFeelStyle.Flat;
		}

		private void btnUltraFlat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			DemoLookAndFeel.Style = DemoLookAndFeelStyle.UltraFlat;
		}

		private void btn3D_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			DemoLookAndFeel.Style = DemoLookAndFeelStyle.Style3D;
		}

		private void btnXP_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			DemoLookAndFeel.Style = DemoLookAndFeelStyle.XP;
		}

		private void btnOffice2003_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			DemoLookAndFeel.Style = DemoLookAndFeelStyle.Office2003;
		}

		private void btnMixedXP_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			DemoLookAndFeel.Style = DemoLookAndFeelStyle.MixedXP;
		}

		/// <summary>
		/// Relies on the button being enabled only when the current module has an active demo.
		/// </summary>
		private void btnRunActiveDemo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ModulesInfo.CurrentModule.RunActiveDemo();
		}

		private void btnAboutDemo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			ModulesInfo.CurrentModule.RunDialogDescription(false);
		}

		/// <summary>
		/// Re-checks the module and HasPrinting so a click or shortcut with nothing printable does
		/// nothing.
		/// </summary>
		private void btnPrintPreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if(ModulesInfo.CurrentModule == null || !ModulesInfo.CurrentModule.HasPrinting) return;
			ModulesInfo.CurrentModule.PrintPreview();
		}

		private void btnPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if(ModulesInfo.CurrentModule == null || !ModulesInfo.CurrentModule.HasPrinting) return;
			ModulesInfo.CurrentModule.Print();
		}

		private void btnProducts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			GoToWeb("http://www.vendor.example/products/net/");
		}

		private void btnDownload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			GoToWeb("http://www.vendor.example/downloads/");
		
		}

		private void btnDX_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			GoToWeb("http://www.vendor.example/");
		}

		private void btnOrder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			GoToWeb("https://order.vendor.example/order/order.dll?tid=2");
		}

		/// <summary>
		/// Opens the address through the shell, so the system's handler for the link opens it; Verb
		/// takes effect only with shell execution.
		/// </summary>
		private void GoToWeb(string address) {
			Process p = new Process();
			p.StartInfo.FileName = address;
			p.StartInfo.Verb = "Open";
			p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
			// Mono's shell execute does not reach the desktop's opener, so on Unix it is named.
			if(Environment.OSVersion.Platform == PlatformID.Unix) { p.StartInfo.Arguments = address; p.StartInfo.FileName = "xdg-open"; }
			p.Start();
		}

		private void btnAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			GridControl.About();
		}

		private void btnAboutEditors_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			DevExpress.XtraEditors.BaseEdit.About();
		}

		private void btnAboutBars_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			BarManager.About();
		}

		private void btnAboutNavBar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			NavBarControl.About();
		}

		/// <summary>
		/// Same guard as printing, using HasStyleModifier.
		/// </summary>
		private void btnStyles_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if(ModulesInfo.CurrentModule == null || !ModulesInfo.CurrentModule.HasStyleModifier) return;
			ModulesInfo.CurrentModule.StyleModifier();
		}

		/// <summary>
		/// Each paint style item's Description holds the controller style name, for example
		/// "OfficeXP" for ipsOXP. After setting it, ResetStyleDefaults reapplies the bar appearance
		/// defaults for that style.
		/// </summary>
		private void ips_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			barManager.GetController().PaintStyleName = e.Item.Description;
			InitPaintStyle(e.Item);
			barManager.GetController().ResetStyleDefaults();
		}
		/// <summary>
		/// Only shows the panel; hiding it is done by the panel's own close button.
		/// </summary>
		private void btnNavigation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			dockPanel1.Visibility = DockVisibility.Visible;
		}
		/// <summary>
		/// The button stays enabled while the panel is hidden or auto-hidden and is disabled once
		/// it is fully visible.
		/// </summary>
		private void SetNavigationEnabled() {
			btnNavigation.Enabled = dockPanel1.Visibility != DockVisibility.Visible;
		}
		private void dockPanel1_VisibilityChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e) {
			SetNavigationEnabled();
		}
	}

}

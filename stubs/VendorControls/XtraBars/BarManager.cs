// Stand-in for the vendor control library's bar manager: it shows its bars on the form as a
// WinForms menu strip (the main menu) and tool strips held by the bar dock controls, paints
// them in the controller's paint style and performs the items' shortcuts.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace DevExpress.XtraBars {
	public enum BarDockStyle { None, Left, Top, Right, Bottom }

	public class BarManager : Component, ISupportInitialize {
		readonly Bars bars = new Bars();
		readonly BarItems items;
		readonly BarManagerCategoryCollection categories = new BarManagerCategoryCollection();
		readonly BarDockControls dockControls = new BarDockControls();
		readonly BarAndDockingController defaultController = new BarAndDockingController();
		readonly List<ToolStrip> strips = new List<ToolStrip>();
		BarAndDockingController controller;
		object images;
		int initCount;
		bool linksCreated;

		static BarManager() { DevExpress.Utils.MonoKeyboard.Apply(); }

		public BarManager() {
			items = new BarItems(this);
			defaultController.Changed += delegate { ApplyPaintStyle(); };
		}

		public Bars Bars { get { return bars; } }
		public BarItems Items { get { return items; } }
		public BarManagerCategoryCollection Categories { get { return categories; } }
		public BarDockControls DockControls { get { return dockControls; } }
		public Control Form { get; set; }
		public Bar MainMenu { get; set; }
		public DockManager DockManager { get; set; }
		public int MaxItemId { get; set; }

		public BarAndDockingController Controller {
			get { return controller; }
			set {
				if(controller != null) controller.Changed -= new EventHandler(OnControllerChanged);
				controller = value;
				if(controller != null) controller.Changed += new EventHandler(OnControllerChanged);
				ApplyPaintStyle();
			}
		}

		public BarAndDockingController GetController() { return controller ?? defaultController; }

		/// <summary>The image list the items' ImageIndex points into.</summary>
		public object Images {
			get { return images; }
			set {
				images = value;
				foreach(BarItem item in items) item.UpdateViews();
			}
		}

		internal Image GetImage(int index) {
			ImageList list = images as ImageList;
			return list != null && index >= 0 && index < list.Images.Count ? list.Images[index] : null;
		}

		public void BeginInit() { initCount++; }

		public void EndInit() {
			if(initCount > 0 && --initCount == 0) CreateLinks();
		}

		/// <summary>Puts the bars on the form now.</summary>
		public void ForceLinkCreate() { CreateLinks(); }

		void CreateLinks() {
			if(linksCreated || Form == null) return;
			linksCreated = true;
			List<Bar> ordered = new List<Bar>(bars);
			ordered.Sort((a, b) => a.DockRow != b.DockRow ? a.DockRow.CompareTo(b.DockRow) : a.DockCol.CompareTo(b.DockCol));
			foreach(Bar bar in ordered) {
				ToolStrip strip = bar.CreateStrip(bar == MainMenu);
				strips.Add(strip);
				BarDockControl dock = dockControls.Find(bar.DockStyle);
				if(dock != null) dock.JoinBar(strip, bar.DockRow);
				if(bar == MainMenu && Form is Form) ((Form)Form).MainMenuStrip = (MenuStrip)strip;
			}
			ApplyPaintStyle();
			if(Form is Form) {
				((Form)Form).KeyPreview = true;
				Form.KeyDown += new KeyEventHandler(OnFormKeyDown);
			}
		}

		void OnFormKeyDown(object sender, KeyEventArgs e) {
			foreach(BarItem item in items) {
				BarButtonItem button = item as BarButtonItem;
				if(button == null || button.ItemShortcut == null || button.ItemShortcut.Key != e.KeyData || !button.Enabled) continue;
				button.PerformClick();
				e.Handled = true;
				return;
			}
		}

		void OnControllerChanged(object sender, EventArgs e) { ApplyPaintStyle(); }

		void ApplyPaintStyle() {
			foreach(ToolStrip strip in strips) strip.Renderer = GetController().CreateRenderer();
		}

		public static void About() {
			DevExpress.Utils.AboutBox.Show(System.Windows.Forms.Form.ActiveForm, "About", "Bars: the stand-in for the vendor control library's menus, tool bars and dock panels.");
		}
	}

	public class Bar {
		readonly BarItemLinks itemLinks = new BarItemLinks();
		readonly LinksPersistInfo linksPersistInfo;
		readonly OptionsBar optionsBar = new OptionsBar();
		ToolStrip strip;

		public Bar() {
			linksPersistInfo = new LinksPersistInfo(itemLinks);
			itemLinks.Changed += delegate { if(strip != null) itemLinks.Fill(strip.Items, strip is MenuStrip); };
		}

		public string BarName { get; set; }
		public string Text { get; set; }
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public BarDockStyle DockStyle { get; set; }
		public OptionsBar OptionsBar { get { return optionsBar; } }
		public BarItemLinks ItemLinks { get { return itemLinks; } }
		public LinksPersistInfo LinksPersistInfo { get { return linksPersistInfo; } }

		internal ToolStrip CreateStrip(bool mainMenu) {
			strip = mainMenu ? new MenuStrip() : new ToolStrip();
			strip.Name = BarName;
			strip.Text = Text;
			itemLinks.Fill(strip.Items, mainMenu);
			return strip;
		}
	}

	public class OptionsBar {
		public bool AllowDelete { get; set; }
		public bool MultiLine { get; set; }
		public bool UseWholeRow { get; set; }
	}

	public class Bars : List<Bar> { }

	public class BarItems : Collection<BarItem> {
		readonly BarManager manager;
		internal BarItems(BarManager manager) { this.manager = manager; }
		public void AddRange(BarItem[] items) {
			foreach(BarItem item in items) Add(item);
		}
		protected override void InsertItem(int index, BarItem item) {
			base.InsertItem(index, item);
			item.Manager = manager;
		}
	}

	public class BarManagerCategory {
		public BarManagerCategory(string name, Guid guid) {
			Name = name;
			Guid = guid;
		}
		public string Name { get; private set; }
		public Guid Guid { get; private set; }
	}

	public class BarManagerCategoryCollection : List<BarManagerCategory> { }

	/// <summary>The dock controls in the order added dock to the form's top, bottom, left and right.</summary>
	public class BarDockControls : Collection<BarDockControl> {
		static readonly DockStyle[] sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };

		protected override void InsertItem(int index, BarDockControl control) {
			base.InsertItem(index, control);
			if(Count <= sides.Length) control.Dock = sides[Count - 1];
		}

		internal BarDockControl Find(BarDockStyle style) {
			foreach(BarDockControl control in this)
				if(control.Dock.ToString() == style.ToString()) return control;
			return null;
		}
	}

	/// <summary>A side of the form that holds bars, row by row; the main menu takes a whole row.</summary>
	public class BarDockControl : Panel {
		internal void JoinBar(ToolStrip strip, int row) {
			strip.Dock = DockStyle.None;
			strip.AutoSize = false;
			strip.Tag = row;
			Controls.Add(strip);
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs e) {
			base.OnLayout(e);
			int y = 0, x = 0, rowHeight = 0;
			object row = null;
			foreach(ToolStrip strip in Controls) {
				if(!Equals(strip.Tag, row) || strip is MenuStrip) {
					y += rowHeight;
					x = rowHeight = 0;
					row = strip.Tag;
				}
				Size size = GetStripSize(strip);
				int width = strip is MenuStrip ? ClientSize.Width : Math.Min(size.Width, Math.Max(0, ClientSize.Width - x));
				strip.SetBounds(x, y, width, size.Height);
				x += width;
				rowHeight = Math.Max(rowHeight, size.Height);
			}
			int extent = y + rowHeight;
			if(Dock == DockStyle.Top || Dock == DockStyle.Bottom) {
				if(Height != extent) Height = extent;
			} else if(Width != extent) Width = extent;
		}

		/// <summary>The size the strip's items need (a menu strip stretches its items to its own height).</summary>
		static Size GetStripSize(ToolStrip strip) {
			int width = strip.Padding.Horizontal + 8, height = 0;
			foreach(ToolStripItem item in strip.Items) {
				Size size = item.GetPreferredSize(Size.Empty);
				width += size.Width + item.Margin.Horizontal;
				height = Math.Max(height, size.Height + item.Margin.Vertical);
			}
			return new Size(width, height + strip.Padding.Vertical + 2);
		}
	}

	public class BarAndDockingController : Component, ISupportInitialize {
		readonly BarManagerPropertiesBar propertiesBar = new BarManagerPropertiesBar();
		string paintStyleName = "Default";

		public BarAndDockingController() { }
		public BarAndDockingController(IContainer container) : this() {
			if(container != null) container.Add(this);
		}

		internal event EventHandler Changed;

		/// <summary>The bars' paint style: Office2003, OfficeXP, Office2000, WindowsXP or Default.</summary>
		public string PaintStyleName {
			get { return paintStyleName; }
			set {
				paintStyleName = value;
				OnChanged();
			}
		}

		public BarManagerPropertiesBar PropertiesBar { get { return propertiesBar; } }

		/// <summary>Applies the current paint style's own look again.</summary>
		public void ResetStyleDefaults() { OnChanged(); }

		void OnChanged() {
			if(Changed != null) Changed(this, EventArgs.Empty);
		}

		internal ToolStripRenderer CreateRenderer() {
			switch(paintStyleName) {
				case "Office2003": return new ToolStripProfessionalRenderer();
				case "OfficeXP": return new ToolStripProfessionalRenderer() { RoundedEdges = false };
				default: return new ToolStripSystemRenderer();
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class BarManagerPropertiesBar {
		public bool AllowLinkLighting { get; set; }
	}
}

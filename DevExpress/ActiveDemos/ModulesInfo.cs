/*
 * Registers demo modules and shows them in a panel, creating each module's control only when it is
 * first needed. ModuleInfo keeps a module's name, type, group and image, and builds the instance
 * lazily. ModulesCollection keeps entries in group order. The static ModulesInfo singleton fills
 * nav bars and menus from that order, tracks the current module, and raises CurrentModuleChanged
 * after a switch. Modules must be added before any Fill call, because menus and the nav bar are
 * built from the collection as it is at that moment.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;

namespace DevExpress.ActiveDemos {
	//
	// Contain one module item
	//
	public class ModuleInfo {
		private string name;
		private Type moduleType;
		private int groupIndex;
		private int imageIndex;
		private ModuleBase module;
		public ModuleInfo(string name, Type moduleType, int groupIndex, int imageIndex) {
			// Checked when the entry is registered, so a type that does not derive from ModuleBase
			// fails at Add instead of on first display.
			if(!moduleType.IsSubclassOf(typeof(ModuleBase))) throw new ArgumentException("moduleClass has to be inherited from ModuleBase");
			this.name = name; this.moduleType = moduleType; this.groupIndex = groupIndex; this.imageIndex = imageIndex;
			this.module = null;
		}
		public string Name { get { return name; } }
		/// <summary>
		/// Negative group indexes are treated as 0, for both ordering and nav bar group lookup.
		/// </summary>
		public int GroupIndex { get { return groupIndex < 0 ? 0 : groupIndex; } }
		public int ImageIndex { get { return imageIndex; } }
		public bool ModuleCreated { get { return module != null; } }
		/// <summary>
		/// The first read creates the module through its public parameterless constructor and sets
		/// its caption from the name with line breaks flattened. Every read, including the first,
		/// calls ShowActiveGrid, so even a lookup such as CurrentModule has that side effect.
		/// </summary>
		public ModuleBase Module {
			get { 
				if(module == null) {
					ConstructorInfo constructor = moduleType.GetConstructor(new Type[0]);
					// A type without a public parameterless constructor fails here, on first
					// display, not at registration.
					if(constructor == null) throw new ApplicationException(moduleType.FullName + " doesn't have public constructor with empty parameters");
					module = constructor.Invoke(null) as ModuleBase;
					module.Caption = DeleteNewString(Name);
				}
				module.ShowActiveGrid();
				return module; 
			}
		}
		/// <summary>
		/// Example: "Grid\r\nView" becomes "Grid View"; a lone "\n" is left as it is.
		/// </summary>
		public static string DeleteNewString(string s) {
			return s.Replace("\r\n", " ");
		}
	}
	//
	// Collection of the modules
	//
	[ListBindable(false)]
	class ModulesCollection : CollectionBase {
		public ModulesCollection() { }
		public ModuleInfo this[int index] { get { return List[index] as ModuleInfo; } }
		/// <summary>
		/// Linear search by exact, case-sensitive name; returns null when no entry matches, and the
		/// first match when names repeat.
		/// </summary>
		public ModuleInfo this[string name] { 
			get {
				foreach(ModuleInfo item in this) {
					if(item.Name.Equals(name)) return item;
				}
				return null;
			} 
		}
		/// <summary>
		/// Inserts before the first entry with a larger group, so entries stay sorted by group and
		/// keep their adding order within a group. Example: groups [0, 0, 1] plus a new group-0
		/// entry gives [0, 0, 0, 1]; a group-2 entry finds no larger group and is appended by the
		/// IndexOf check.
		/// </summary>
		public void Add(ModuleInfo value) {
			for(int i = 0; i < Count; i++) {
				if(this[i].GroupIndex > value.GroupIndex) {
					List.Insert(i, value);
					break;
				}
			}
			if(List.IndexOf(value) < 0) List.Add(value);
		}
	}
	//
	// Methods for the work with the modules: creating, knowing the current module
	//
	public class ModulesInfo {
		const int WM_SETREDRAW = 11;
		/// <summary>
		/// A single shared instance created eagerly; all static members work on its collection and
		/// current module.
		/// </summary>
		static ModulesInfo instance = new ModulesInfo();
		private ModulesCollection collection;
		private ModuleInfo currentModule;
		public event CurrentModuleChangedHandler CurrentModuleChanged;

		public static void Add(string name, Type moduleType, int groupIndex, int imageIndex) {
			ModuleInfo item = new ModuleInfo(name, moduleType, groupIndex, imageIndex);
			instance.collection.Add(item);
		}
		public static int Count { get { return instance.collection.Count; } }
		public static ModuleInfo GetItem(int index) { return instance.collection[index]; }
		public static ModuleInfo GetItem(string name) { return instance.collection[name]; }

		public static ModulesInfo Instance { get { return instance; } }
		/// <summary>
		/// Each module gets one nav bar item whose Tag holds its ModuleInfo, linked into the group
		/// found by GetNavBarGroup.
		/// </summary>
		public static void FillNavBar(NavBarControl bar) {
			for(int i = 0; i < Count; i++) {
				NavBarItem item = new NavBarItem();
				bar.Items.Add(item);
				item.Caption = GetItem(i).Name;
				item.SmallImageIndex = GetItem(i).ImageIndex;
				item.Tag = GetItem(i);
				GetNavBarGroup(bar, GetItem(i)).ItemLinks.Add(new NavBarItemLink(item));
			}
		}
		/// <summary>
		/// Adds a "-" separator entry whenever the group changes. Example: groups 0, 0, 1 for A, B,
		/// C give A, B, "-", C; the first group needs no separator because groupIndex starts at its
		/// value.
		/// </summary>
		public static void FillMenu(IList list) {
			int groupIndex = Count > 0 ? GetItem(0).GroupIndex : -1;
			for(int i = 0; i < Count; i++) {
				if(groupIndex != GetItem(i).GroupIndex) {
					list.Add("-");
					groupIndex = GetItem(i).GroupIndex;
				}
				list.Add(GetItem(i).Name);
			}
		}
		public static void FillMenu(BarLinkContainerItem container, DevExpress.XtraBars.BarManager manager) {
			int groupIndex = Count > 0 ? GetItem(0).GroupIndex : -1;
			for(int i = 0; i < Count; i++) {
				BarButtonItem item = new BarButtonItem(manager, GetItem(i).Name, GetItem(i).ImageIndex);
				// The Tag stores the index into the sorted collection, and ItemClick uses it to
				// find the module, so modules must not be added after the menu is built.
				item.Tag = i;
				BarItemLink link = container.AddItem(item);
				// BeginGroup draws a divider before the first item of each new group, in the same
				// way as the "-" entries in the list version.
				if(groupIndex != GetItem(i).GroupIndex) {
					link.BeginGroup = true;
					groupIndex = GetItem(i).GroupIndex;
				}
				item.ItemClick += new ItemClickEventHandler(ItemClick);
			}
		}

		public static void ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Assumes the bar manager's form is the main form and shows the module inside its
			// client panel.
			ShowModule(GetItem((int)e.Item.Tag), ((XtraGrid2WebDemo.MainForm)e.Item.Manager.Form).pnlClient);
		}
		/// <summary>
		/// Switches the panel to another module while painting is held off, then updates the
		/// current module and notifies listeners.
		/// </summary>
		public static void ShowModule(ModuleInfo item, Control parent) {
			// Read before item.Module creates the control, so the description dialog below runs
			// only on a module's first display.
			bool created = item.ModuleCreated;
			Cursor save = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				// WM_SETREDRAW with 0 stops the parent from repainting while controls are hidden
				// and re-parented, which avoids flicker; the finally block turns redraw back on
				// even if a step throws.
				ActiveActionsImports.SendMessage(parent.Handle, WM_SETREDRAW, 0, 0);
				if(instance.currentModule != null) instance.currentModule.Module.Visible = false;
				ModuleBase module = item.Module;
				// Hidden before docking and re-parenting so that the layout happens once, when the
				// module is shown again.
				module.Visible = false;
				module.Dock = DockStyle.Fill;
				module.Parent = parent;
				module.Visible = true;
			} 
			finally { 
				ActiveActionsImports.SendMessage(parent.Handle, WM_SETREDRAW, 1, 0);
				// Passing true repaints child controls as well, because they got no paint messages
				// while redraw was off.
				parent.Invalidate(true); 
				Cursor.Current = save; 
			}
			instance.currentModule = item;
			// Raised only after currentModule is set, so handlers see the new module through
			// CurrentModule.
			if(instance.CurrentModuleChanged != null) instance.CurrentModuleChanged(instance);
			if(!created && CurrentModule.HasDialogDescription) CurrentModule.RunDialogDescription();
		}
		public static ModuleInfo CurrentModuleInfo { get { return instance.currentModule; } }
		public static ModuleBase CurrentModule { get { return CurrentModuleInfo == null ? null : CurrentModuleInfo.Module; } }
		private ModulesInfo() {
			collection = new ModulesCollection();
			currentModule = null;
		}
		/// <summary>
		/// Picks the nav bar group for a module. An empty bar gets one new group. An index past the
		/// last group falls back to the last group: with two groups, GroupIndex 5 goes to the
		/// second one.
		/// </summary>
		static NavBarGroup GetNavBarGroup(NavBarControl bar, ModuleInfo item) {
			if(bar.Groups.Count == 0) return bar.Groups.Add();
			if(item.GroupIndex >= bar.Groups.Count) return bar.Groups[bar.Groups.Count - 1];
			return bar.Groups[item.GroupIndex];
		}
	}
}

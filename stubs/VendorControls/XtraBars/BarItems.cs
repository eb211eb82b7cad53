// Stand-in for the vendor control library's bar items and their links: each link of an item in
// a bar or a sub-menu is shown as a WinForms tool strip item that follows the item's caption,
// image, Enabled and Down, and performs the item's click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars {
	public enum BarButtonStyle { Default, Check }
	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs {
		public ItemClickEventArgs(BarItem item, BarItemLink link) {
			Item = item;
			Link = link;
		}
		public BarItem Item { get; private set; }
		public BarItemLink Link { get; private set; }
	}

	public class BarShortcut {
		public BarShortcut(Keys key) { Key = key; }
		public Keys Key { get; private set; }
	}

	public class BarItem {
		readonly List<ToolStripItem> views = new List<ToolStripItem>();
		BarManager manager;
		string caption = "", hint;
		int imageIndex = -1;
		bool enabled = true;
		BarItemPaintStyle paintStyle;

		public string Name { get; set; }
		public int Id { get; set; }
		public Guid CategoryGuid { get; set; }
		public string Description { get; set; }
		public object Tag { get; set; }

		public BarManager Manager {
			get { return manager; }
			internal set { manager = value; UpdateViews(); }
		}

		public string Caption {
			get { return caption; }
			set { caption = value ?? ""; UpdateViews(); }
		}

		public string Hint {
			get { return hint; }
			set { hint = value; UpdateViews(); }
		}

		public int ImageIndex {
			get { return imageIndex; }
			set { imageIndex = value; UpdateViews(); }
		}

		public bool Enabled {
			get { return enabled; }
			set { enabled = value; UpdateViews(); }
		}

		public BarItemPaintStyle PaintStyle {
			get { return paintStyle; }
			set { paintStyle = value; UpdateViews(); }
		}

		public event ItemClickEventHandler ItemClick;

		/// <summary>Does what a click on the item does (nothing while it is disabled).</summary>
		public void PerformClick() { PerformClick(null); }

		internal virtual void PerformClick(BarItemLink link) {
			if(enabled) OnItemClick(link);
		}

		protected void OnItemClick(BarItemLink link) {
			if(ItemClick != null) ItemClick(this, new ItemClickEventArgs(this, link));
		}

		/// <summary>The tool strip items that show this item's links now.</summary>
		protected IList<ToolStripItem> Views { get { return views.ToArray(); } }

		internal ToolStripItem CreateView(BarItemLink link, bool inMenu) {
			ToolStripItem view = CreateViewCore(inMenu);
			view.Tag = link;
			view.Click += delegate { PerformClick(link); };
			views.Add(view);
			UpdateView(view);
			return view;
		}

		protected virtual ToolStripItem CreateViewCore(bool inMenu) {
			return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
		}

		/// <summary>The views of a menu or bar being refilled no longer show their items.</summary>
		internal static void Release(ToolStripItem view) {
			BarItemLink link = view.Tag as BarItemLink;
			if(link != null) link.Item.views.Remove(view);
			ToolStripDropDownItem dropDown = view as ToolStripDropDownItem;
			if(dropDown != null)
				foreach(ToolStripItem child in dropDown.DropDownItems) Release(child);
		}

		protected internal void UpdateViews() {
			foreach(ToolStripItem view in views) UpdateView(view);
		}

		protected virtual void UpdateView(ToolStripItem view) {
			Image image = manager == null ? null : manager.GetImage(imageIndex);
			view.Text = caption;
			view.Image = image;
			view.Enabled = enabled;
			view.ToolTipText = hint;
			if(image == null) view.DisplayStyle = ToolStripItemDisplayStyle.Text;
			else if(view is ToolStripMenuItem || paintStyle == BarItemPaintStyle.CaptionGlyph) view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			else view.DisplayStyle = ToolStripItemDisplayStyle.Image;
		}
	}

	public class BarButtonItem : BarItem {
		bool down;

		public BarButtonItem() { }

		public BarButtonItem(BarManager manager, string caption, int imageIndex) {
			Caption = caption;
			ImageIndex = imageIndex;
			manager.Items.Add(this);
		}

		public BarButtonStyle ButtonStyle { get; set; }
		public int GroupIndex { get; set; }
		public BarShortcut ItemShortcut { get; set; }

		/// <summary>Pressed state of a check button; pressing one of a group releases the others.</summary>
		public bool Down {
			get { return down; }
			set {
				if(down == value) return;
				down = value;
				if(down && GroupIndex != 0 && Manager != null)
					foreach(BarItem item in Manager.Items) {
						BarButtonItem other = item as BarButtonItem;
						if(other != null && other != this && other.GroupIndex == GroupIndex) other.Down = false;
					}
				UpdateViews();
			}
		}

		internal override void PerformClick(BarItemLink link) {
			if(!Enabled) return;
			if(ButtonStyle == BarButtonStyle.Check) Down = GroupIndex != 0 || !Down;
			OnItemClick(link);
		}

		protected override void UpdateView(ToolStripItem view) {
			base.UpdateView(view);
			if(view is ToolStripMenuItem) ((ToolStripMenuItem)view).Checked = down;
			if(view is ToolStripButton) ((ToolStripButton)view).Checked = down;
		}
	}

	/// <summary>An item that shows a list of links: a sub-menu in menus, a drop-down button in tool bars.</summary>
	public class BarLinkContainerItem : BarItem {
		readonly BarItemLinks itemLinks = new BarItemLinks();
		readonly LinksPersistInfo linksPersistInfo;

		public BarLinkContainerItem() {
			linksPersistInfo = new LinksPersistInfo(itemLinks);
			itemLinks.Changed += delegate {
				foreach(ToolStripItem view in Views) itemLinks.Fill(((ToolStripDropDownItem)view).DropDownItems, true);
			};
		}

		public BarItemLinks ItemLinks { get { return itemLinks; } }
		public LinksPersistInfo LinksPersistInfo { get { return linksPersistInfo; } }

		public BarItemLink AddItem(BarItem item) { return itemLinks.Add(item, false); }

		protected override ToolStripItem CreateViewCore(bool inMenu) {
			ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			itemLinks.Fill(view.DropDownItems, true);
			return view;
		}
	}

	public class BarSubItem : BarLinkContainerItem { }

	public class BarItemLink {
		readonly BarItemLinks owner;
		bool beginGroup;

		internal BarItemLink(BarItemLinks owner, BarItem item) {
			this.owner = owner;
			Item = item;
		}

		public BarItem Item { get; private set; }

		/// <summary>Whether a separator comes before this link.</summary>
		public bool BeginGroup {
			get { return beginGroup; }
			set {
				if(beginGroup == value) return;
				beginGroup = value;
				owner.OnChanged();
			}
		}
	}

	/// <summary>The links of a bar or a sub-menu, in order.</summary>
	public class BarItemLinks : IEnumerable {
		readonly List<BarItemLink> links = new List<BarItemLink>();

		internal event EventHandler Changed;

		public int Count { get { return links.Count; } }
		public BarItemLink this[int index] { get { return links[index]; } }
		public IEnumerator GetEnumerator() { return links.GetEnumerator(); }

		internal BarItemLink Add(BarItem item, bool beginGroup) {
			BarItemLink link = new BarItemLink(this, item);
			links.Add(link);
			link.BeginGroup = beginGroup;
			OnChanged();
			return link;
		}

		internal void OnChanged() {
			if(Changed != null) Changed(this, EventArgs.Empty);
		}

		/// <summary>Shows each link in a menu's or tool strip's items, a separator before each group.</summary>
		internal void Fill(ToolStripItemCollection items, bool inMenu) {
			foreach(ToolStripItem old in items) BarItem.Release(old);
			items.Clear();
			foreach(BarItemLink link in links) {
				if(link.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
				items.Add(link.Item.CreateView(link, inMenu));
			}
		}
	}

	public class LinkPersistInfo {
		public LinkPersistInfo(BarItem item) : this(item, false) { }
		public LinkPersistInfo(BarItem item, bool beginGroup) {
			Item = item;
			BeginGroup = beginGroup;
		}
		public BarItem Item { get; private set; }
		public bool BeginGroup { get; private set; }
	}

	/// <summary>The designer's list of links: each one added becomes a link of the owner.</summary>
	public class LinksPersistInfo : Collection<LinkPersistInfo> {
		readonly BarItemLinks links;

		internal LinksPersistInfo(BarItemLinks links) { this.links = links; }

		public void AddRange(LinkPersistInfo[] infos) {
			foreach(LinkPersistInfo info in infos) Add(info);
		}

		protected override void InsertItem(int index, LinkPersistInfo info) {
			base.InsertItem(index, info);
			links.Add(info.Item, info.BeginGroup);
		}
	}
}

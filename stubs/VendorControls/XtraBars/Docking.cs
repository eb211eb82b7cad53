// Stand-in for the vendor control library's docking: a dock panel is a panel docked to a side
// of the form with a caption bar whose close button hides it; Visibility shows it again.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking {
	public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
	public enum DockVisibility { Visible, Hidden, AutoHide }

	public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);

	public class VisibilityChangedEventArgs : EventArgs {
		public VisibilityChangedEventArgs(DockPanel panel) { Panel = panel; }
		public DockPanel Panel { get; private set; }
		public DockVisibility Visibility { get { return Panel.Visibility; } }
	}

	public class DockManager : Component, ISupportInitialize {
		readonly DockPanelCollection rootPanels;
		readonly List<string> topZIndexControls = new List<string>();

		public DockManager() { rootPanels = new DockPanelCollection(this); }

		public BarAndDockingController Controller { get; set; }
		public ContainerControl Form { get; set; }
		public DockPanelCollection RootPanels { get { return rootPanels; } }
		public List<string> TopZIndexControls { get { return topZIndexControls; } }
		public object Images { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class DockPanelCollection : Collection<DockPanel> {
		readonly DockManager manager;
		internal DockPanelCollection(DockManager manager) { this.manager = manager; }
		public void AddRange(DockPanel[] panels) {
			foreach(DockPanel panel in panels) Add(panel);
		}
		protected override void InsertItem(int index, DockPanel panel) {
			base.InsertItem(index, panel);
			panel.DockManager = manager;
		}
	}

	public class DockPanel : Panel {
		const int CaptionHeight = 20;
		DockVisibility visibility = DockVisibility.Visible;
		DockingStyle dock = DockingStyle.Left;

		public DockPanel() {
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			Padding = new Padding(3, CaptionHeight + 2, 3, 3);
			base.Dock = DockStyle.Left;
		}

		[Browsable(false)]
		public DockManager DockManager { get; internal set; }
		public Guid ID { get; set; }

		public int ImageIndex { get; set; }

		public new DockingStyle Dock {
			get { return dock; }
			set {
				dock = value;
				base.Dock = value == DockingStyle.Float ? DockStyle.None : (DockStyle)Enum.Parse(typeof(DockStyle), value.ToString());
			}
		}

		public DockVisibility Visibility {
			get { return visibility; }
			set {
				if(visibility == value) return;
				visibility = value;
				Visible = value != DockVisibility.Hidden;
				if(VisibilityChanged != null) VisibilityChanged(this, new VisibilityChangedEventArgs(this));
			}
		}

		public event VisibilityChangedEventHandler VisibilityChanged;

		public override string Text {
			get { return base.Text; }
			set { base.Text = value; Invalidate(); }
		}

		Rectangle CaptionBounds { get { return new Rectangle(0, 0, ClientSize.Width, CaptionHeight); } }

		/// <summary>The caption's close button, which hides the panel.</summary>
		Rectangle CloseButtonBounds { get { return new Rectangle(ClientSize.Width - CaptionHeight, 2, CaptionHeight - 4, CaptionHeight - 4); } }

		protected override void OnControlAdded(ControlEventArgs e) {
			base.OnControlAdded(e);
			if(e.Control is ControlContainer) e.Control.Dock = DockStyle.Fill;
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Rectangle caption = CaptionBounds;
			e.Graphics.FillRectangle(SystemBrushes.ControlDark, caption);
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, caption.Width - 4 - CaptionHeight, CaptionHeight), SystemColors.ControlLightLight, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			Rectangle close = CloseButtonBounds;
			using(Pen pen = new Pen(SystemColors.ControlLightLight, 2)) {
				e.Graphics.DrawLine(pen, close.Left + 3, close.Top + 3, close.Right - 3, close.Bottom - 3);
				e.Graphics.DrawLine(pen, close.Right - 3, close.Top + 3, close.Left + 3, close.Bottom - 3);
			}
		}

		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			if(e.Button == MouseButtons.Left && CloseButtonBounds.Contains(e.Location)) Visibility = DockVisibility.Hidden;
		}
	}

	/// <summary>The client area of a dock panel, holding the panel's controls.</summary>
	public class ControlContainer : Panel { }
}

// Stand-in for the vendor control library's base of the grid views: the view that a grid
// control shows, painted in a paint style and saved to and restored from a layout stream; a
// pattern view (the grid's LevelDefaults) is copied, handlers and all, for each detail it shows.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base {
	public abstract class BaseView : Component, ISupportInitialize {
		GridControl gridControl;
		int lockUpdate;
		string paintStyleName = "Default";
		int topPosition, leftPosition;

		public GridControl GridControl { get { return gridControl; } }

		public string Name { get; set; }

		/// <summary>The list a detail view shows; null for the grid's main view, which shows the grid's DataSource.</summary>
		internal object DetailSource { get; private set; }

		/// <summary>A copy of this pattern view, with its layout and event handlers, showing a detail list in the grid.</summary>
		internal BaseView CreateDetailView(GridControl grid, object dataSource) {
			BaseView view = (BaseView)Activator.CreateInstance(GetType());
			for(Type type = GetType(); type != typeof(BaseView); type = type.BaseType)
				foreach(FieldInfo field in type.GetFields(EventFields))
					if(typeof(Delegate).IsAssignableFrom(field.FieldType)) field.SetValue(view, field.GetValue(this));
			view.gridControl = grid;
			view.DetailSource = dataSource;
			view.Assign(this);
			view.OnDataSourceChanged();
			return view;
		}

		internal virtual void Assign(BaseView pattern) { paintStyleName = pattern.paintStyleName; }

		const BindingFlags EventFields = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>Calls the handlers of the view's event of that name.</summary>
		internal void RaiseEvent(string name, EventArgs e) {
			FieldInfo field = null;
			for(Type type = GetType(); field == null; type = type.BaseType) field = type.GetField(name, EventFields);
			Delegate handler = (Delegate)field.GetValue(this);
			if(handler == null) return;
			try { handler.DynamicInvoke(this, e); }
			catch(TargetInvocationException exception) { ExceptionDispatchInfo.Capture(exception.InnerException).Throw(); }
		}

		/// <summary>"Default" follows the look-and-feel style; a LookAndFeelStyle name fixes it.</summary>
		public string PaintStyleName {
			get { return paintStyleName; }
			set {
				paintStyleName = value ?? "Default";
				LayoutChanged();
			}
		}

		internal LookAndFeelStyle PaintStyle {
			get {
				LookAndFeelStyle style;
				return Enum.TryParse(paintStyleName, out style) ? style : UserLookAndFeel.Default.Style;
			}
		}

		public virtual void BeginUpdate() { lockUpdate++; }

		public virtual void EndUpdate() {
			if(lockUpdate > 0 && --lockUpdate == 0) LayoutChanged();
		}

		void ISupportInitialize.BeginInit() { BeginUpdate(); }
		void ISupportInitialize.EndInit() { EndUpdate(); }

		internal bool IsLocked { get { return lockUpdate > 0; } }

		internal void LayoutChanged() {
			if(lockUpdate == 0 && gridControl != null) gridControl.LayoutView();
		}

		internal virtual void Attach(GridControl grid) {
			gridControl = grid;
			OnDataSourceChanged();
		}

		internal virtual void Detach() { gridControl = null; }

		internal abstract void OnDataSourceChanged();

		internal ViewStyleEx GetStyle(string name) {
			return (gridControl != null ? gridControl.Styles[name] : null) ?? new ViewStyleEx(name, "");
		}

		// Scrolling: positions and ranges the grid's scroll bars show, set by CalcViewInfo.
		internal int TopPosition { get { return topPosition; } set { topPosition = Math.Max(0, value); } }
		internal int LeftPosition { get { return leftPosition; } set { leftPosition = Math.Max(0, value); } }
		internal int VScrollRange, VScrollPage, HScrollRange, HScrollPage;
		internal abstract int WheelStep { get; }

		/// <summary>Lays the view's elements out in the bounds and sets the scroll ranges.</summary>
		internal abstract void CalcViewInfo(Rectangle bounds);

		internal abstract void Draw(Graphics graphics);

		/// <summary>The height the view needs to show all its rows as a detail as wide as the bounds.</summary>
		internal virtual int CalcDetailHeight(Rectangle bounds) {
			CalcViewInfo(bounds);
			return VScrollRange;
		}

		internal virtual void OnMouseDown(MouseEventArgs e) { }
		internal virtual void OnMouseMove(MouseEventArgs e) { }
		internal virtual void OnMouseUp(MouseEventArgs e) { }

		public abstract void SaveLayoutToStream(Stream stream);
		public abstract void RestoreLayoutFromStream(Stream stream);

		protected override void Dispose(bool disposing) {
			if(disposing && gridControl != null && gridControl.MainView == this) gridControl.MainView = null;
			base.Dispose(disposing);
		}
	}
}

// Stand-in for the vendor control library's editor parts: buttons, border styles and the
// button event.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraEditors.Controls {
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

	public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Ellipsis, Delete, DropDown }

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EditorButton {
		ButtonPredefines kind;
		string caption = "";
		bool visible = true, enabled = true;
		int width = -1;
		Image image;

		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { this.kind = kind; }

		public event EventHandler Changed;

		public ButtonPredefines Kind { get { return kind; } set { kind = value; OnChanged(); } }
		public string Caption { get { return caption; } set { caption = value ?? ""; OnChanged(); } }
		public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
		/// <summary>The button's width in pixels; -1 picks the default width.</summary>
		public int Width { get { return width; } set { width = value; OnChanged(); } }
		public Image Image { get { return image; } set { image = value; OnChanged(); } }
		public object Tag { get; set; }

		void OnChanged() {
			if(Changed != null) Changed(this, EventArgs.Empty);
		}

		public override string ToString() { return kind.ToString(); }
	}

	public class EditorButtonCollection : CollectionBase {
		public event EventHandler CollectionChanged;

		public EditorButton this[int index] { get { return (EditorButton)List[index]; } }

		public int Add(EditorButton button) { return List.Add(button); }

		public void AddRange(EditorButton[] buttons) {
			foreach(EditorButton button in buttons) List.Add(button);
		}

		public int IndexOf(EditorButton button) { return List.IndexOf(button); }

		public void Remove(EditorButton button) { List.Remove(button); }

		void OnButtonChanged(object sender, EventArgs e) { RaiseChanged(); }

		void RaiseChanged() {
			if(CollectionChanged != null) CollectionChanged(this, EventArgs.Empty);
		}

		protected override void OnInsertComplete(int index, object value) {
			((EditorButton)value).Changed += new EventHandler(OnButtonChanged);
			RaiseChanged();
		}

		protected override void OnRemoveComplete(int index, object value) {
			((EditorButton)value).Changed -= new EventHandler(OnButtonChanged);
			RaiseChanged();
		}

		protected override void OnClearComplete() { RaiseChanged(); }
	}

	public class ButtonPressedEventArgs : EventArgs {
		readonly EditorButton button;
		public ButtonPressedEventArgs(EditorButton button) { this.button = button; }
		public EditorButton Button { get { return button; } }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

// Stand-in for the vendor control library's tree list: nodes in a tree, one value per column,
// under a row of column headers. ViewOptions and BehaviorOptions say what it draws and allows.
using System;

namespace DevExpress.XtraTreeList {
	[Flags]
	public enum ViewOptionsFlags { None = 0, ShowColumns = 1, ShowHorzLines = 2, ShowVertLines = 4, ShowButtons = 8, ShowIndicator = 16, ShowFocusFrame = 32 }

	[Flags]
	public enum BehaviorOptionsFlags { None = 0, Editable = 1, ImmediateEditor = 2, UseTabKey = 4 }

	public class TreeList : RowsControl {
		ViewOptionsFlags viewOptions = ViewOptionsFlags.ShowColumns | ViewOptionsFlags.ShowHorzLines | ViewOptionsFlags.ShowVertLines | ViewOptionsFlags.ShowButtons | ViewOptionsFlags.ShowIndicator | ViewOptionsFlags.ShowFocusFrame;
		BehaviorOptionsFlags behaviorOptions = BehaviorOptionsFlags.Editable | BehaviorOptionsFlags.UseTabKey;

		public TreeList() { ApplyOptions(); }

		public ViewOptionsFlags ViewOptions {
			get { return viewOptions; }
			set { viewOptions = value; ApplyOptions(); }
		}

		public BehaviorOptionsFlags BehaviorOptions {
			get { return behaviorOptions; }
			set { behaviorOptions = value; ApplyOptions(); }
		}

		void ApplyOptions() {
			SetOptions((viewOptions & ViewOptionsFlags.ShowColumns) != 0, (viewOptions & ViewOptionsFlags.ShowIndicator) != 0,
				(viewOptions & ViewOptionsFlags.ShowHorzLines) != 0, (viewOptions & ViewOptionsFlags.ShowVertLines) != 0,
				(viewOptions & ViewOptionsFlags.ShowButtons) != 0, (viewOptions & ViewOptionsFlags.ShowFocusFrame) != 0,
				(behaviorOptions & BehaviorOptionsFlags.Editable) != 0, (behaviorOptions & BehaviorOptionsFlags.ImmediateEditor) != 0, (behaviorOptions & BehaviorOptionsFlags.UseTabKey) != 0);
		}
	}
}

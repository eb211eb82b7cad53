// Stand-in for the vendor control library's vertical grid: records side by side as columns, one
// row per field with its caption (the row header) on the left, fields grouped under category
// rows. ViewOptions and BehaviorOptions say what it draws and allows.
using System;
using DevExpress.XtraTreeList;

namespace DevExpress.XtraVerticalGrid {
	[Flags]
	public enum ViewOptionsFlags { None = 0, ShowHorzLines = 1, ShowVertLines = 2, ShowRowHeaders = 4, ShowButtons = 8, ShowFocusFrame = 16 }

	[Flags]
	public enum BehaviorOptionsFlags { None = 0, Editable = 1, ImmediateEditor = 2, UseTabKey = 4 }

	public class VGridControl : RowsControl {
		const int RowHeaderWidth = 110;
		ViewOptionsFlags viewOptions = ViewOptionsFlags.ShowHorzLines | ViewOptionsFlags.ShowVertLines | ViewOptionsFlags.ShowRowHeaders | ViewOptionsFlags.ShowButtons | ViewOptionsFlags.ShowFocusFrame;
		BehaviorOptionsFlags behaviorOptions = BehaviorOptionsFlags.Editable | BehaviorOptionsFlags.UseTabKey;

		public VGridControl() { ApplyOptions(); }

		public ViewOptionsFlags ViewOptions {
			get { return viewOptions; }
			set { viewOptions = value; ApplyOptions(); }
		}

		public BehaviorOptionsFlags BehaviorOptions {
			get { return behaviorOptions; }
			set { behaviorOptions = value; ApplyOptions(); }
		}

		void ApplyOptions() {
			SetOptions(false, false, (viewOptions & ViewOptionsFlags.ShowHorzLines) != 0, (viewOptions & ViewOptionsFlags.ShowVertLines) != 0,
				(viewOptions & ViewOptionsFlags.ShowButtons) != 0, (viewOptions & ViewOptionsFlags.ShowFocusFrame) != 0,
				(behaviorOptions & BehaviorOptionsFlags.Editable) != 0, (behaviorOptions & BehaviorOptionsFlags.ImmediateEditor) != 0, (behaviorOptions & BehaviorOptionsFlags.UseTabKey) != 0);
		}

		protected override bool IsHeaderColumn(int column) { return column == 0; }

		protected override int GetColumnWidth(int column, int width) {
			int headers = (viewOptions & ViewOptionsFlags.ShowRowHeaders) != 0 ? Math.Min(RowHeaderWidth, width / 2) : 0;
			return column == 0 ? headers : (width - headers) / (Columns.Count - 1);
		}
	}
}

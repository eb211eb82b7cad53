// Stand-in for the vendor control library's hit information of the table view: the row under a
// point.
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo {
	public class GridHitInfo {
		/// <summary>The row's handle (group rows are negative); int.MinValue for none.</summary>
		public int RowHandle { get; internal set; }
		public bool InRow { get { return RowHandle != int.MinValue; } }
	}
}

namespace DevExpress.XtraGrid.Views.Grid {
	public partial class GridView {
		public GridHitInfo CalcHitInfo(Point point) {
			GridColumn column;
			return new GridHitInfo { RowHandle = viewInfo.CalcHitInfo(point, out column) };
		}
	}
}

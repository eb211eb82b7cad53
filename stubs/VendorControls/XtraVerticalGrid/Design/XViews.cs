// Stand-in for the vendor control library's design-time sample filler: puts a few product
// records into a vertical grid, fields grouped under two categories, so its options show.
using DevExpress.XtraTreeList;

namespace DevExpress.XtraVerticalGrid.Design {
	public class XViews {
		public XViews(VGridControl grid) {
			grid.Columns.Clear();
			grid.Columns.AddRange(new string[] { "", "Record 1", "Record 2", "Record 3" });
			grid.Rows.Clear();
			RowsControl.Row product = new RowsControl.Row("Product", null, null, null) { Category = true };
			product.Children.Add(new RowsControl.Row("Name", "Chai", "Chang", "Aniseed Syrup"));
			product.Children.Add(new RowsControl.Row("Category", "Beverages", "Beverages", "Condiments"));
			product.Children.Add(new RowsControl.Row("Unit Price", 18m, 19m, 10m));
			RowsControl.Row stock = new RowsControl.Row("Stock", null, null, null) { Category = true };
			stock.Children.Add(new RowsControl.Row("Units In Stock", 39, 17, 13));
			stock.Children.Add(new RowsControl.Row("Discontinued", false, false, true));
			grid.Rows.AddRange(new RowsControl.Row[] { product, stock });
			grid.RowsChanged();
		}
	}
}

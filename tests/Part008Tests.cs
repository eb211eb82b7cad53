/*
 * Tests MyListComparer, which orders records by a list of field-name and ColumnSortOrder pairs and
 * falls back to ID on ties.
 */
using System.Collections;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Demos.Tutorial.GridIXtraSortable;
using Xunit;
using Record = DevExpress.XtraGrid.Demos.Tutorial.GridIXtraSortable.Record;

public class Part008Tests {
	/// <summary>
	/// Each argument is one sort column: an object array holding the field name, then the
	/// ColumnSortOrder.
	/// </summary>
	static string SortedIds(params object[][] columns) {
		ArrayList records = new ArrayList {
			new Record(1, "Chai", 3, false, 18), new Record(2, "Chang", 3, false, 19), new Record(3, "Aniseed Syrup", 4, false, 10),
			new Record(4, "Tofu", 0, false, 23.25), new Record(5, "Ikura", 5, false, 31), new Record(6, "Konbu", 5, false, 6),
			new Record(7, "Queso Cabrales", 1, false, 21), new Record(8, "Pavlova", 2, false, 17.45), new Record(9, "Steeleye Stout", 3, false, 18)
		};
		// ArrayList.Sort is not stable, so the order of ties depends entirely on the comparer's ID
		// fallback.
		records.Sort(new MyListComparer(new ArrayList(columns)));
		return string.Join(",", records.Cast<Record>().Select(r => r.ID));
	}

	[Fact]
	public void SortsByCategoryNameThenUnitPriceDescendingWithTiesByID() {
		// Beverages (3), Condiments (4), Confections (2), Dairy Products (1), Produce (0), Seafood (5).
		Assert.Equal("2,9,1,3,8,7,4,5,6", SortedIds(new object[] { "Category", ColumnSortOrder.Ascending }, new object[] { "UnitPrice", ColumnSortOrder.Descending }));
	}

	[Fact]
	public void TiesOfAnAscendingColumnGoByAscendingID() {
		// The prices run 6, 10, 17.45, 18, 18, 19, 21, 23.25 and 31; IDs 1 and 9 tie at 18 and go
		// by ascending ID.
		Assert.Equal("6,3,8,1,9,2,7,4,5", SortedIds(new object[] { "UnitPrice", ColumnSortOrder.Ascending }));
	}
}

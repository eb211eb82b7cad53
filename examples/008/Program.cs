// The host's part for part 008: a grid sorts a list of records with the part's comparer on its
// sorted columns, each a (field name, sort order) pair.
using System;
using System.Collections;
using DevExpress.Data;
using DevExpress.XtraGrid.Demos.Tutorial.GridIXtraSortable;

/// <summary>
/// Fills a list with ten records and sorts it twice with the part's MyListComparer. Each pass
/// prints the sort columns, then every record's ID, name, Category value and unit price in the
/// order the sort left.
/// </summary>
class Example008 {
	static void Main() {
		ArrayList records = new ArrayList();
		records.Add(new Record(1, "Chai", 3, false, 18));
		records.Add(new Record(2, "Chang", 3, false, 19));
		records.Add(new Record(3, "Aniseed Syrup", 4, false, 10));
		records.Add(new Record(4, "Tofu", 0, false, 23.25));
		records.Add(new Record(5, "Ikura", 5, false, 31));
		records.Add(new Record(6, "Konbu", 5, false, 6));
		records.Add(new Record(7, "Queso Cabrales", 1, false, 21));
		records.Add(new Record(8, "Pavlova", 2, false, 17.45));
		records.Add(new Record(9, "Steeleye Stout", 3, false, 18));
		records.Add(new Record(10, "Geitost", 1, true, 2.5));

		// Records 1, 2 and 9 share the third constructor value 3, and records 1 and 9 also share
		// price 18. This pass therefore reaches the second key and also a full tie.
		Sort(records, new object[] { "Category", ColumnSortOrder.Ascending }, new object[] { "UnitPrice", ColumnSortOrder.Descending });
		Sort(records, new object[] { "UnitPrice", ColumnSortOrder.Ascending });
	}

	static void Sort(ArrayList records, params object[][] columns) {
		// The column arrays reach the comparer as elements of an ArrayList, in the order the
		// caller gave them.
		records.Sort(new MyListComparer(new ArrayList(columns)));
		Console.Write("Sorted by");
		foreach(object[] column in columns) Console.Write(" {0} {1},", column[0], column[1]);
		Console.WriteLine(" ties by ID:");
		foreach(Record record in records)
			Console.WriteLine("  {0,2} {1,-15} {2,-15} {3,6:0.00}", record.ID, record.ProductName, record.GetValue("Category"), record.UnitPrice);
	}
}

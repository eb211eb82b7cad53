/*
 * Defines product records and a comparer that sorts them by several columns. MyListComparer takes
 * a list of two-element arrays, each pairing a field name with a ColumnSortOrder, and reads each
 * field through Record.GetValue. It returns the first nonzero field comparison, reversed when the
 * order is not ascending.
 */
namespace DevExpress.XtraGrid.Demos.Tutorial.GridIXtraSortable {
	using System;
	using System.Collections;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.Data;

	public class Categories {
		public static string[] Names = new string[] {"Produce", "Dairy Products", "Confections", "Beverages", "Condiments", "Seafood"};

		public Categories() {}
	}

	public class MyListComparer : IComparer {
		ArrayList sortColumns;
		/// <summary>
		/// Captured once in the constructor, so columns added to the list later are ignored.
		/// </summary>
		int sortColumnsCount;

		public MyListComparer(ArrayList sortColumns) {
			this.sortColumns = sortColumns;
			sortColumnsCount = sortColumns.Count;
		}

		public int Compare(object x, object y) {
			int i, CompareResult = 0;
			for (i = 0; i < sortColumnsCount; i ++) {
				string FieldName = ((object[])sortColumns[i])[0].ToString();
				object SortOrder = ((object[])sortColumns[i])[1];
				object FieldValue1 = ((Record)x).GetValue(FieldName);
				object FieldValue2 = ((Record)y).GetValue(FieldName);
				CompareResult = Comparer.Default.Compare(FieldValue1, FieldValue2);
				if(CompareResult == 0) {
					// Only a tie on the last column falls back to comparing IDs, and that fallback
					// follows the last column's sort order.
					if(i == sortColumnsCount - 1)
						CompareResult = Comparer.Default.Compare(((Record)x).ID, ((Record)y).ID);
					if (CompareResult == 0) continue;
				}
				if (SortOrder.Equals(ColumnSortOrder.Ascending)) {
					return CompareResult;
				}
				else {
					// Any nonzero result becomes -1 or 1, e.g. a result of -5 becomes 1.
					CompareResult = (CompareResult > 0) ? -1 : 1;
					return CompareResult;
				}
			}
			return CompareResult;
		}
	}

	public class Record {
		int id;
		string productName;
		int category;
		bool discontinued;
		double unitPrice;

		public Record(int id, string productName, int category, bool discontinued, double unitPrice) {
			this.id = id;
			this.productName = productName;
			this.category = category;
			this.discontinued = discontinued;
			this.unitPrice = unitPrice;
		}

		public int ID { get { return id; } }
		public string ProductName { get { return productName; } set { productName = value; } }
		public int Category { get { return category; } set { category = value; } }
		public bool Discontinued { get { return discontinued; } set { discontinued = value; } }
		public double UnitPrice { get { return unitPrice; } set { unitPrice = value; } }
		public object GetValue(string s) {
			switch (s) {
				case "ID":
					return ID;
				case "ProductName":
					return ProductName;
				case "Category":
					// Compares by category name, not number, so Category must be a valid index
					// into Names.
					return Categories.Names[Category];
				case "Discontinued":
					return Discontinued;
				case "UnitPrice":
					return UnitPrice;
			}
			// Unknown field names give null, which Comparer.Default orders before any value.
			return null;
		}
	}
}

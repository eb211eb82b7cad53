// The host's part for part 010: a grid bound to a list of records reads and writes each cell
// through the list's property descriptors; a cell's value may be of any type.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Demos.GridMultiEditors;

class Example010 {
	static void Main() {
		List<Record> records = new List<Record>();
		records.Add(new Record("Price", 12.5, 30, 7.25m));
		records.Add(new Record("Arrival", new DateTime(2003, 5, 1), new DateTime(2003, 6, 15), DateTime.MinValue));
		records.Add(new Record("In stock", true, false, true));
		records.Add(new Record("Note", "fragile", "", "sold out"));
		PropertyDescriptorCollection columns = ListBindingHelper.GetListItemProperties(records);
		foreach(PropertyDescriptor column in columns)
			Console.WriteLine("Column {0}: {1}", column.Name, column.IsReadOnly ? "read-only" : "editable");
		Print(records, columns);

		// Edits as a user does in the editable cells: each value keeps the type it is given.
		columns["Product1"].SetValue(records[0], 14.75);
		columns["Product2"].SetValue(records[1], new DateTime(2003, 7, 1));
		columns["Product3"].SetValue(records[2], false);
		columns["Product1"].SetValue(records[3], 42);
		Console.WriteLine("After editing:");
		Print(records, columns);
	}

	static void Print(List<Record> records, PropertyDescriptorCollection columns) {
		foreach(Record record in records) {
			foreach(PropertyDescriptor column in columns) {
				object value = column.GetValue(record);
				Console.Write("{0,-32}", value is string && column.Name == "Category" ? value : string.Format("{0} ({1})", value, value == null ? "null" : value.GetType().Name));
			}
			Console.WriteLine();
		}
	}
}

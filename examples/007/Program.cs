// The host's part for part 007: a grid gives its filter to a list that filters its own rows
// (DevExpress.Data.IXtraRowFilter) and reads back the rows through IList.
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraGrid.Demos.Tutorial.GridIXtraRowFilter;

class Example007 {
	static void Main(string[] args) {
		// The first command-line argument, when given, replaces the default filter expression.
		string filter = args.Length > 0 ? args[0] : "[Payment] > 100 AND ([Name] = 'Ann' OR [Name] = 'Bob')";
		Records records = new Records();
		records.Add(new Record("Ann", 250, new DateTime(2002, 11, 5)));
		records.Add(new Record("Bob", 80, new DateTime(2003, 2, 17)));
		records.Add(new Record("Bob", 120, new DateTime(2003, 6, 1)));
		records.Add(new Record("Carl", 400, new DateTime(2002, 3, 28)));
		// Writes the type of each ListChanged event the list raises during the steps below.
		records.ListChanged += delegate(object sender, ListChangedEventArgs e) { Console.WriteLine("ListChanged: " + e.ListChangedType); };
		Print("All rows", records);

		((IXtraRowFilter)records).RowFilter = filter;
		Print("RowFilter = " + filter, records);

		// The record is added after the filter is set, so the printout shows whether the rows read
		// back include a new matching record.
		records.Add(new Record("Ann", 150, new DateTime(2003, 8, 12)));
		Print("After adding Ann, 150", records);

		// Set directly on Records, whose RowFilter is public, instead of through the
		// IXtraRowFilter cast used above.
		records.RowFilter = "";
		Print("RowFilter = \"\"", records);
	}

	static void Print(string title, IList rows) {
		Console.WriteLine(title + ": " + rows.Count + " row(s)");
		// Each row prints its name left-aligned in 5 characters, its payment right-aligned in 7
		// with two decimals, and its date as year-month-day.
		foreach(Record record in rows)
			Console.WriteLine("  {0,-5} {1,7:0.00} {2:yyyy-MM-dd}", record.Name, record.Payment, record.PurchaseDate);
	}
}

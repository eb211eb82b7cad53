/*
 * Tests the Records list's row filter. A filter string set through IXtraRowFilter hides the rows
 * that don't match from the list's IList view, the view a bound grid reads. Shown joins the
 * payments of the visible rows in list order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Demos.Tutorial.GridIXtraRowFilter;
using Xunit;
using Record = DevExpress.XtraGrid.Demos.Tutorial.GridIXtraRowFilter.Record;

public class Part007Tests {
	static Records Fill(params Record[] rows) {
		Records records = new Records();
		foreach(Record row in rows) records.Add(row);
		return records;
	}

	static Records Sample() {
		return Fill(new Record("Ann", 250, new DateTime(2002, 11, 5)), new Record("Bob", 80, new DateTime(2003, 2, 17)),
			new Record("Bob", 120, new DateTime(2003, 6, 1)), new Record("Carl", 400, new DateTime(2002, 3, 28)));
	}

	/// <summary>The payments of the rows the list shows through IList, as a bound grid reads them.</summary>
	static string Shown(IList records) {
		// Count and enumeration must both reflect the filter.
		Assert.Equal(records.Cast<Record>().Count(), records.Count);
		return string.Join(",", records.Cast<Record>().Select(r => r.Payment));
	}

	[Fact]
	public void RowFilterShowsOnlyMatchingRowsAndNewMatchingOnes() {
		Records records = Sample();
		int resets = 0;
		// Setting a filter must raise exactly one Reset.
		records.ListChanged += (s, e) => { if(e.ListChangedType == ListChangedType.Reset) resets++; };
		((IXtraRowFilter)records).RowFilter = "[Payment] > 100 AND ([Name] = 'Ann' OR [Name] = 'Bob')";
		Assert.Equal(1, resets);
		Assert.Equal("250,120", Shown(records));
		// Rows added later are filtered too: 150 passes the filter and 90 does not.
		records.Add(new Record("Ann", 150, new DateTime(2003, 8, 12)));
		records.Add(new Record("Ann", 90, new DateTime(2003, 8, 13)));
		Assert.Equal("250,120,150", Shown(records));
		// An empty filter shows every row again, in insertion order.
		records.RowFilter = "";
		Assert.Equal("250,80,120,400,150,90", Shown(records));
	}

	/// <summary>
	/// AND binds tighter than OR: without brackets the filter reads Payment &gt; 300 OR (Bob AND
	/// Payment &lt; 100), which gives 80 and 400. Dates compare against quoted strings, and an
	/// unknown field counts as null. Field names are case-sensitive, so [name] matches no row.
	/// </summary>
	[Theory]
	[InlineData("[Payment] = 120", "120")]
	[InlineData("[Payment] <> 120", "250,80,400")]
	[InlineData("[Payment] > 120", "250,400")]
	[InlineData("[Payment] >= 120", "250,120,400")]
	[InlineData("[Payment] < 120", "80")]
	[InlineData("[Payment] <= 120", "80,120")]
	[InlineData("[Name] = 'Bob'", "80,120")]
	[InlineData("[PurchaseDate] < '2003-01-01'", "250,400")]
	[InlineData("[Payment] > 300 OR [Name] = 'Bob' AND [Payment] < 100", "80,400")]
	[InlineData("([Payment] > 300 OR [Name] = 'Bob') AND [Payment] < 100", "80")]
	[InlineData("[Name] Is Not Null", "250,80,120,400")]
	[InlineData("[Unknown] Is Null", "250,80,120,400")]
	[InlineData("[name] Is Not Null", "")]
	public void FilterRules(string filter, string shown) {
		Records records = Sample();
		records.RowFilter = filter;
		Assert.Equal(shown, Shown(records));
	}

	[Fact]
	public void NullTestsFindTheRowWithoutAName() {
		Records records = Fill(new Record("Ann", 250, DateTime.Today), new Record(null, 50, DateTime.Today));
		records.RowFilter = "[Name] Is Null";
		Assert.Equal("50", Shown(records));
		// Keywords match whatever their case.
		records.RowFilter = "[Name] is not null";
		Assert.Equal("250", Shown(records));
	}
}

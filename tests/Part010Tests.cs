/*
 * Checks that the property descriptors the list binding helper builds for Record items read and
 * write column values of mixed types, while Category stays read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Demos.GridMultiEditors;
using Xunit;
using Record = DevExpress.XtraGrid.Demos.GridMultiEditors.Record;

public class Part010Tests {
	[Fact]
	public void BoundColumnsReadAndWriteValuesOfAnyTypeWhileCategoryStaysReadOnly() {
		List<Record> records = new List<Record> { new Record("Mixed", 12.5, new DateTime(2003, 5, 1), true), new Record("Note", "fragile", null, 3) };
		PropertyDescriptorCollection columns = ListBindingHelper.GetListItemProperties(records);
		Assert.True(columns["Category"].IsReadOnly);
		Assert.False(columns["Product1"].IsReadOnly);
		// The first record's four values come back unconverted and in column order: a string, a
		// double, a DateTime and a bool, all through the same descriptors.
		Assert.Equal(new object[] { "Mixed", 12.5, new DateTime(2003, 5, 1), true }, new[] { "Category", "Product1", "Product2", "Product3" }.Select(name => columns[name].GetValue(records[0])));
		// The second record was built holding a string and null in these columns, so writing an
		// int and a DateTime shows the setters take values of another type.
		columns["Product1"].SetValue(records[1], 42);
		columns["Product2"].SetValue(records[1], new DateTime(2003, 7, 1));
		Assert.Equal(42, records[1].Product1);
		Assert.Equal(new DateTime(2003, 7, 1), records[1].Product2);
	}
}

// Stand-in for the vendor control library's data namespace: a bound list that sorts itself. A
// grid bound to it hands it the columns to sort by instead of sorting its rows, and shows the
// rows in the list's order.
using System.Collections;
using System.ComponentModel;

namespace DevExpress.Data {
	public interface IXtraSortableEx {
		bool SupportsSorting { get; }
		bool CanSortColumn(PropertyDescriptor p);
		/// <summary>Set by the grid to the sorted columns, the first key first; the list then sorts itself.</summary>
		SortColumnInfoCollection SortCollection { get; set; }
	}

	public class SortColumnInfoCollection : CollectionBase {
		public SortColumnInfo this[int index] { get { return (SortColumnInfo)List[index]; } }

		public int Add(SortColumnInfo info) { return List.Add(info); }
	}

	public class SortColumnInfo {
		public SortColumnInfo(PropertyDescriptor propertyDescriptor, ColumnSortOrder order) {
			PropertyDescriptor = propertyDescriptor;
			Order = order;
		}

		public PropertyDescriptor PropertyDescriptor { get; private set; }
		public ColumnSortOrder Order { get; private set; }
	}
}

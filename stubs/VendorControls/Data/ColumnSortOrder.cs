// Stand-in for the vendor control library's data namespace: the sort order of a column.
namespace DevExpress.Data {
	public enum ColumnSortOrder { None, Ascending, Descending }
}

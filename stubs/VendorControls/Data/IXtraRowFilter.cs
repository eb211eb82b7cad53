// Stand-in for the vendor control library's data namespace: a list that filters its own rows
// takes the grid's filter string through RowFilter.
namespace DevExpress.Data {
	public interface IXtraRowFilter {
		string RowFilter { get; set; }
	}
}

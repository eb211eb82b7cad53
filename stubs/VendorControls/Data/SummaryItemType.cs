// Stand-in for the vendor control library's data namespace: what a summary computes.
namespace DevExpress.Data {
	public enum SummaryItemType { Sum, Min, Max, Count, Average, None }
}

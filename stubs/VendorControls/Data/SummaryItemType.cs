// Stand-in for the vendor control library's data namespace: what a summary computes (Custom:
// what the view's CustomSummaryCalculate handler gives).
namespace DevExpress.Data {
	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

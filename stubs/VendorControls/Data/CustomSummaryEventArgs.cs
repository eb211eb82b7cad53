// Stand-in for the vendor control library's data namespace: a custom summary, which the view asks
// its handler for in steps: Start, Calculate once per row (RowHandle, FieldValue), Finalize;
// TotalValue is the result.
using System;

namespace DevExpress.Data {
	public enum CustomSummaryProcess { Start, Calculate, Finalize }

	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

	public class CustomSummaryEventArgs : EventArgs {
		public CustomSummaryProcess SummaryProcess { get; internal set; }
		/// <summary>The summary item calculated.</summary>
		public object Item { get; internal set; }
		public int RowHandle { get; internal set; }
		public object FieldValue { get; internal set; }
		public object TotalValue { get; set; }
	}
}

/*
 * Defines the full set of grid view actions as virtual members that do nothing by default. Each
 * action has a Support_ flag that enables its button, an IsDown_ flag for the pressed state, and a
 * Perform_ method run on click. Every default is false or empty, so a view type turns on an action
 * only by overriding it, as the grid and banded helpers do. The module action classes call these
 * members without knowing the concrete view type.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.ActiveDemos {
	//
	// Provide all required common methods
	//
	public class GridViewActionsHelperBase {
		/// <summary>
		/// The wrapped view, fixed in the constructor; derived helpers cast it to their own view
		/// type through View.
		/// </summary>
		private BaseView baseView;
		public GridViewActionsHelperBase(BaseView baseView) { this.baseView = baseView; }
		public BaseView View { get { return baseView; } }
		/// <summary>
		/// Defaults are false so a button stays disabled unless a helper for the current view
		/// claims support.
		/// </summary>
		public virtual bool Support_Grouping { get { return false; } }
		public virtual bool IsDown_Grouping { get { return false; } }
		public virtual void Perform_Grouping() { }
		public virtual bool Support_Indicator { get { return false; } }
		public virtual bool IsDown_Indicator { get { return false; } }
		public virtual void Perform_Indicator() { }
		public virtual bool Support_SummaryFooter { get { return false; } }
		public virtual bool IsDown_SummaryFooter { get { return false; } }
		public virtual void Perform_SummaryFooter() { }
		public virtual bool Support_Headers { get { return false; } }
		public virtual bool IsDown_Headers { get { return false; } }
		public virtual void Perform_Headers() { }
		public virtual bool Support_Bands { get { return false; } }
		public virtual bool IsDown_Bands { get { return false; } }
		public virtual void Perform_Bands() { }
		public virtual bool Support_VerticalLines { get { return false; } }
		public virtual bool IsDown_VerticalLines { get { return false; } }
		public virtual void Perform_VerticalLines() { }
		public virtual bool Support_HorizontalLines { get { return false; } }
		public virtual bool IsDown_HorizontalLines { get { return false; } }
		public virtual void Perform_HorizontalLines() { }
		public virtual bool Support_AutoWidth { get { return false; } }
		public virtual bool IsDown_AutoWidth { get { return false; } }
		public virtual void Perform_AutoWidth() { }
		public virtual bool Support_Preview { get { return false; } }
		public virtual bool IsDown_Preview { get { return false; } }
		public virtual void Perform_Preview() { }
		/// <summary>
		/// Collapse and expand are commands, so they have no IsDown_ member.
		/// </summary>
		public virtual bool Support_Collapse { get { return false; } }
		public virtual void Perform_Collapse() { }
		public virtual bool Support_Expand { get { return false; } }
		public virtual void Perform_Expand() {    }
		public virtual bool Support_Customization { get { return false; } }
		public virtual bool IsDown_Customization { get { return false; } }
		/// <summary>
		/// An empty body keeps a click harmless when the view lacks the action.
		/// </summary>
		public virtual void Perform_Customization() { }
	}
}

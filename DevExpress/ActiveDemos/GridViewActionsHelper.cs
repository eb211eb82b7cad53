/*
 * Turns the base helper's disabled defaults into working actions for a plain grid view. Each
 * Support_ flag returns true; each IsDown_ reads one OptionsView flag; each Perform_ negates that
 * same flag, so a click toggles it and the next update shows the new state. Collapse and expand
 * call whole-view group commands, and customization opens or hides the column customization form.
 * The banded helper derives from this class and adds only bands.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Drawing;

namespace DevExpress.ActiveDemos {
	//
	// Provide all required methods for GridView
	//
	public class GridViewActionsHelper : GridViewActionsHelperBase {
		public GridViewActionsHelper(GridView view) : base(view) { }
		/// <summary>
		/// Typed access to the wrapped view; every override below reads or writes options through
		/// it.
		/// </summary>
		public GridView GridView { get { return View as GridView; } }
		public override bool Support_Grouping { get { return true; } }
		public override bool IsDown_Grouping { get { return GridView.OptionsView.ShowGroupPanel; } }
		public override void Perform_Grouping() { GridView.OptionsView.ShowGroupPanel = !GridView.OptionsView.ShowGroupPanel; }
		public override bool Support_Indicator { get { return true; } }
		public override bool IsDown_Indicator { get { return GridView.OptionsView.ShowIndicator; } }
		public override void Perform_Indicator() { GridView.OptionsView.ShowIndicator = !GridView.OptionsView.ShowIndicator; }
		public override bool Support_SummaryFooter { get { return true; } }
		public override bool IsDown_SummaryFooter { get { return GridView.OptionsView.ShowFooter; } }
		public override void Perform_SummaryFooter() { GridView.OptionsView.ShowFooter = !GridView.OptionsView.ShowFooter; }
		public override bool Support_Headers { get { return true; } }
		public override bool IsDown_Headers { get { return GridView.OptionsView.ShowColumnHeaders; } }
		public override void Perform_Headers() { GridView.OptionsView.ShowColumnHeaders = !GridView.OptionsView.ShowColumnHeaders; }
		public override bool Support_VerticalLines { get { return true; } }
		public override bool IsDown_VerticalLines { get { return GridView.OptionsView.ShowVertLines; } }
		public override void Perform_VerticalLines() { GridView.OptionsView.ShowVertLines = !GridView.OptionsView.ShowVertLines; }
		public override bool Support_HorizontalLines { get { return true; } }
		public override bool IsDown_HorizontalLines { get { return GridView.OptionsView.ShowHorzLines; } }
		public override void Perform_HorizontalLines() { GridView.OptionsView.ShowHorzLines = !GridView.OptionsView.ShowHorzLines; }
		public override bool Support_AutoWidth { get { return true; } }
		public override bool IsDown_AutoWidth { get { return GridView.OptionsView.ColumnAutoWidth; } }
		public override void Perform_AutoWidth() { GridView.OptionsView.ColumnAutoWidth = !GridView.OptionsView.ColumnAutoWidth; }
		public override bool Support_Preview { get { return true; } }
		public override bool IsDown_Preview { get { return GridView.OptionsView.ShowPreview; } }
		public override void Perform_Preview() { GridView.OptionsView.ShowPreview = !GridView.OptionsView.ShowPreview; }
		/// <summary>
		/// Collapse and expand have no IsDown_ override, so the base keeps returning false for
		/// them.
		/// </summary>
		public override bool Support_Collapse { get { return true; } }
		/// <summary>
		/// Collapses every group level at once; a view with no grouping has nothing to collapse.
		/// </summary>
		public override void Perform_Collapse() { GridView.CollapseAllGroups(); }
		public override bool Support_Expand { get { return true; } }
		public override void Perform_Expand() { GridView.ExpandAllGroups(); }
		public override bool Support_Customization { get { return true; } }
		/// <summary>
		/// Pressed only when the form has been created and is visible; before the first opening the
		/// form is null, so this returns false.
		/// </summary>
		public override bool IsDown_Customization { get { return GridView.CustomizationForm != null && GridView.CustomizationForm.Visible; } }
		/// <summary>
		/// Makes the action a toggle. Example: the form is null at first, so a click calls
		/// ColumnsCustomization to show it; a second click finds it visible and hides it.
		/// </summary>
		public override void Perform_Customization() { 
			if(GridView.CustomizationForm == null || !GridView.CustomizationForm.Visible) GridView.ColumnsCustomization();
			else GridView.CustomizationForm.Hide();
		}
	}
}

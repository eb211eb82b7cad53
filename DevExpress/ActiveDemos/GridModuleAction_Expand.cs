/*
 * Ties the "expand" action key to expanding all groups through the helper. Like collapse, it is a
 * command with no pressed state.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.ActiveDemos {
	//
	// Providing Expand action
	//
	internal class GridModuleAction_Expand : GridModuleAction {
		public GridModuleAction_Expand(GridModuleBase module) : base(module) { }
		public override object Action { get { return "expand"; } }
		public override void PerformAction(object sender, EventArgs e) { 
			CreateGridActionsHelper().Perform_Expand(); 
		}
		/// <summary>
		/// Sets only Enabled; the button reflects whether the current view's helper supports
		/// expanding groups.
		/// </summary>
		protected override void UpdateActionBase() {
			GridViewActionsHelperBase actions = CreateGridActionsHelper();
			Actions[Action].Enabled = actions.Support_Expand;
		}
	}
}

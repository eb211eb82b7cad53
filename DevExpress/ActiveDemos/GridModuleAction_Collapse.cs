/*
 * Ties the "collapse" action key to collapsing all groups through the helper. It is a one-shot
 * command with no pressed state.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.ActiveDemos {
	//
	// Providing Collapse action
	//
	internal class GridModuleAction_Collapse : GridModuleAction {
		public GridModuleAction_Collapse(GridModuleBase module) : base(module) { }
		public override object Action { get { return "collapse"; } }
		public override void PerformAction(object sender, EventArgs e) { 
			CreateGridActionsHelper().Perform_Collapse(); 
		}
		/// <summary>
		/// Only Enabled is set, because collapsing has no on or off state for Down to show.
		/// </summary>
		protected override void UpdateActionBase() {
			GridViewActionsHelperBase actions = CreateGridActionsHelper();
			Actions[Action].Enabled = actions.Support_Collapse;
		}
	}
}

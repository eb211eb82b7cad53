/*
 * Ties the "autowidth" action key to the helper's column auto-width toggle. A click flips the
 * option, and an update copies the helper's support and current state into the action's Enabled
 * and Down flags.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.ActiveDemos {
	//
	// Providing AutoWidth action
	//
	internal class GridModuleAction_AutoWidth : GridModuleAction {
		public GridModuleAction_AutoWidth(GridModuleBase module) : base(module) { }
		public override object Action { get { return "autowidth"; } }
		public override void PerformAction(object sender, EventArgs e) { 
			CreateGridActionsHelper().Perform_AutoWidth(); 
		}
		/// <summary>
		/// Enabled comes from Support_AutoWidth and Down from the current option, so a view without
		/// the option gets a disabled, unpressed button.
		/// </summary>
		protected override void UpdateActionBase() {
			GridViewActionsHelperBase actions = CreateGridActionsHelper();
			Actions[Action].Enabled = actions.Support_AutoWidth;
			Actions[Action].Down = actions.IsDown_AutoWidth;
		}
	}
}

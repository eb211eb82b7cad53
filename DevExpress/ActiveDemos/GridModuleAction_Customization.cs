/*
 * Ties the "customization" action key to opening or hiding the column customization form. An
 * update enables it from helper support and presses it while the form is visible.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.ActiveDemos {
	//
	// Providing Customization Form action
	//
	internal class GridModuleAction_Customization : GridModuleAction {
		public GridModuleAction_Customization(GridModuleBase module) : base(module) { }
		public override object Action { get { return "customization"; } }
		public override void PerformAction(object sender, EventArgs e) { 
			CreateGridActionsHelper().Perform_Customization(); 
		}
		protected override void UpdateActionBase() {
			GridViewActionsHelperBase actions = CreateGridActionsHelper();
			Actions[Action].Enabled = actions.Support_Customization;
			// Down is pressed only while the customization form exists and is visible, so closing
			// the form from its own window unpresses the button at the next update.
			Actions[Action].Down = actions.IsDown_Customization;
		}
	}
}

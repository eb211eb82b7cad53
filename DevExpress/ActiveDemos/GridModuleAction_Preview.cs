/*
 * Ties the "preview" action key to toggling the preview section shown under each row. A click
 * flips the option, and an update mirrors support and current state into the button.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.ActiveDemos {
	//
	// Providing Preview action
	//
	internal class GridModuleAction_Preview : GridModuleAction {
		public GridModuleAction_Preview(GridModuleBase module) : base(module) { }
		public override object Action { get { return "preview"; } }
		public override void PerformAction(object sender, EventArgs e) { 
			CreateGridActionsHelper().Perform_Preview(); 
		}
		/// <summary>
		/// Down tracks the preview option, so the button stays pressed while preview rows are
		/// shown.
		/// </summary>
		protected override void UpdateActionBase() {
			GridViewActionsHelperBase actions = CreateGridActionsHelper();
			Actions[Action].Enabled = actions.Support_Preview;
			Actions[Action].Down = actions.IsDown_Preview;
		}
	}
}

/*
 * Ties the "horizontallines" action key to toggling the grid's horizontal row lines. A click flips
 * the option, and an update mirrors support and the current option into Enabled and Down.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.ActiveDemos {
	//
	// Providing Horizontal Lines action
	//
	internal class GridModuleAction_HorizontalLines : GridModuleAction {
		public GridModuleAction_HorizontalLines(GridModuleBase module) : base(module) { }
		public override object Action { get { return "horizontallines"; } }
		public override void PerformAction(object sender, EventArgs e) { 
			CreateGridActionsHelper().Perform_HorizontalLines(); 
		}
		/// <summary>
		/// A fresh helper is built for each update so that the flags describe whatever view is
		/// current at that moment.
		/// </summary>
		protected override void UpdateActionBase() {
			GridViewActionsHelperBase actions = CreateGridActionsHelper();
			Actions[Action].Enabled = actions.Support_HorizontalLines;
			Actions[Action].Down = actions.IsDown_HorizontalLines;
		}
	}
}

/*
 * Ties the "indicator" button to the grid's main view, performed and reflected through the
 * type-matched helper.
 */
namespace DevExpress.ActiveDemos
{
    class GridModuleAction_Indicator : GridModuleAction
    {
        public GridModuleAction_Indicator(GridModuleBase module) : base(module) { }
        public override object Action { get { return "indicator"; } }
        public override void PerformAction(object sender, System.EventArgs e) { CreateGridActionsHelper().Perform_Indicator(); }
        protected override void UpdateActionBase() {
            // A fresh helper on each call follows the grid's current main view.
            GridViewActionsHelperBase helper = CreateGridActionsHelper();
            Actions[Action].Enabled = helper.Support_Indicator;
            Actions[Action].Down = helper.IsDown_Indicator;
        }
    }
}

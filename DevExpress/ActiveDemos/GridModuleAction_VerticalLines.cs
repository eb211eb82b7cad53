/*
 * Turns vertical grid lines into a toggle action keyed "verticallines", routing clicks to
 * Perform_VerticalLines and taking the action's availability and pressed state from the helper.
 */
namespace DevExpress.ActiveDemos
{
    class GridModuleAction_VerticalLines : GridModuleAction
    {
        public GridModuleAction_VerticalLines(GridModuleBase module) : base(module) { }
        public override object Action { get { return "verticallines"; } }
        public override void PerformAction(object sender, System.EventArgs e) { CreateGridActionsHelper().Perform_VerticalLines(); }
        protected override void UpdateActionBase() {
            GridViewActionsHelperBase helper = CreateGridActionsHelper();
            // The helper is asked for state on each update, so the button follows the current
            // view.
            Actions[Action].Enabled = helper.Support_VerticalLines;
            Actions[Action].Down = helper.IsDown_VerticalLines;
        }
    }
}

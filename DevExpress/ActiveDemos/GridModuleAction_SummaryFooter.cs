/*
 * The "summaryfooter" action forwards clicks to the grid helper's Perform_SummaryFooter and, on
 * each update, sets its Enabled and Down flags from the helper.
 */
namespace DevExpress.ActiveDemos
{
    class GridModuleAction_SummaryFooter : GridModuleAction {
        public GridModuleAction_SummaryFooter(GridModuleBase module) : base(module) { }
        public override object Action { get { return "summaryfooter"; } }
        public override void PerformAction(object sender, System.EventArgs e) { CreateGridActionsHelper().Perform_SummaryFooter(); }
        protected override void UpdateActionBase() {
            GridViewActionsHelperBase helper = CreateGridActionsHelper();
            // The action is looked up in Actions by its own key, so the key string must match its
            // registration.
            Actions[Action].Enabled = helper.Support_SummaryFooter;
            Actions[Action].Down = helper.IsDown_SummaryFooter;
        }
    }
}

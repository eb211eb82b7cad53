/*
 * A toggle action keyed "bands": PerformAction hands the click to the grid helper's Perform_Bands,
 * and UpdateActionBase refreshes the action's state from that helper.
 */
namespace DevExpress.ActiveDemos
{
    class GridModuleAction_Bands : GridModuleAction
    {
        public GridModuleAction_Bands(GridModuleBase module) : base(module) { }
        public override object Action { get { return "bands"; } }
        public override void PerformAction(object sender, System.EventArgs e) { CreateGridActionsHelper().Perform_Bands(); }
        protected override void UpdateActionBase() {
            GridViewActionsHelperBase helper = CreateGridActionsHelper();
            // Both the enabled flag and the pressed look come from a single helper, so they
            // describe the same view.
            Actions[Action].Enabled = helper.Support_Bands;
            Actions[Action].Down = helper.IsDown_Bands;
        }
    }
}

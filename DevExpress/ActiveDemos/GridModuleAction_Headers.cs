/*
 * Binds the action key "headers" to grid header switching: a click goes to the helper's
 * Perform_Headers, and UpdateActionBase mirrors the helper's state.
 */
namespace DevExpress.ActiveDemos
{
    class GridModuleAction_Headers : GridModuleAction
    {
        public GridModuleAction_Headers(GridModuleBase module) : base(module) { }
        public override object Action { get { return "headers"; } }
        public override void PerformAction(object sender, System.EventArgs e) { CreateGridActionsHelper().Perform_Headers(); }
        protected override void UpdateActionBase() {
            GridViewActionsHelperBase helper = CreateGridActionsHelper();
            // A view without header support disables the action, and Down then shows whether
            // headers are on.
            Actions[Action].Enabled = helper.Support_Headers;
            Actions[Action].Down = helper.IsDown_Headers;
        }
    }
}

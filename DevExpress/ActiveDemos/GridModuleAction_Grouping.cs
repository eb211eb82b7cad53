/*
 * Ties the "grouping" button to the grid's main view through a helper chosen for that view's type.
 */
namespace DevExpress.ActiveDemos
{
    class GridModuleAction_Grouping : GridModuleAction
    {
        public GridModuleAction_Grouping(GridModuleBase module) : base(module) { }
        public override object Action { get { return "grouping"; } }
        public override void PerformAction(object sender, System.EventArgs e) { CreateGridActionsHelper().Perform_Grouping(); }
        protected override void UpdateActionBase() {
            GridViewActionsHelperBase helper = CreateGridActionsHelper();
            // Actions[Action] is non-null here, as UpdateAction calls this only for a registered
            // button.
            Actions[Action].Enabled = helper.Support_Grouping;
            Actions[Action].Down = helper.IsDown_Grouping;
        }
    }
}

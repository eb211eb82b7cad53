using System;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.ActiveDemos {
	/// <summary>
	/// What a module does for one action key: PerformAction when its button is clicked, and
	/// UpdateActionBase to set the button's Enabled and Down from the module's state.
	/// </summary>
	public abstract class ModuleAction {
		readonly ModuleBase module;

		protected ModuleAction(ModuleBase module) { this.module = module; }

		public ModuleBase Module { get { return module; } }
		public abstract object Action { get; }
		public abstract void PerformAction(object sender, EventArgs e);

		protected Actions Actions { get { return Actions.Instance; } }

		/// <summary>Sets this action's button, when a button is registered for it.</summary>
		public void UpdateAction() {
			if(Actions[Action] != null) UpdateActionBase();
		}

		protected virtual void UpdateActionBase() { Actions[Action].Enabled = true; }
	}

	/// <summary>An action on the main view of a grid module's grid.</summary>
	public abstract class GridModuleAction : ModuleAction {
		public GridModuleAction(GridModuleBase module) : base(module) { }

		public GridModuleBase GridModule { get { return (GridModuleBase)Module; } }

		/// <summary>The helper that knows which options the grid's main view has.</summary>
		protected GridViewActionsHelperBase CreateGridActionsHelper() {
			BaseView view = GridModule.GridControl.MainView;
			if(view is BandedGridView) return new BandedGridViewActionsHelper((BandedGridView)view);
			if(view is GridView) return new GridViewActionsHelper((GridView)view);
			if(view is CardView) return new CardViewActionsHelper((CardView)view);
			return new GridViewActionsHelperBase(view);
		}
	}
}

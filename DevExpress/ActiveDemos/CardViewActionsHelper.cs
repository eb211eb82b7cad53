/*
 * Wraps a card view but overrides no action, so every Support_ flag stays false and all grid
 * buttons are disabled for it.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.ActiveDemos {
	//
	// Provide all required methods for CardView
	//
	public class CardViewActionsHelper : GridViewActionsHelperBase {
		public CardViewActionsHelper(CardView view) : base(view) { }
		public CardView CardView { get { return View as CardView; } }
	}
}

/*
 * Wraps a banded grid view so that band headers can be shown or hidden as a toggle action, on top
 * of every toggle the plain grid helper already provides.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DevExpress.ActiveDemos {
	//
	// Provide all required methods for BandedGridView
	//
	public class BandedGridViewActionsHelper : GridViewActionsHelper {
		public BandedGridViewActionsHelper(BandedGridView view) : base(view) { }
		public BandedGridView BandedGridView { get { return View as BandedGridView; } }
		public override bool Support_Bands { get { return true; } }
		public override bool IsDown_Bands { get { return BandedGridView.OptionsView.ShowBands; } }
		/// <summary>
		/// Flips the band headers to the opposite state; IsDown_Bands reads the same option, so the
		/// button's pressed state follows the flip.
		/// </summary>
		public override void Perform_Bands() { BandedGridView.OptionsView.ShowBands = !BandedGridView.OptionsView.ShowBands; }
	}
}

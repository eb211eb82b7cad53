// Stand-in for the vendor control library's alpha-blending component for grids: the grid it is
// given draws its BackgroundImage under the view, and the grid's styles named in AlphaStyles are
// painted with the alpha given for them (0 clear to 255 opaque), so the image shows through.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Blending {
	public class XtraGridBlending : Component {
		readonly Dictionary<string, int> alphaStyles = new Dictionary<string, int>();
		GridControl gridControl;

		/// <summary>The alpha of each style, by style name.</summary>
		public Dictionary<string, int> AlphaStyles { get { return alphaStyles; } }

		public GridControl GridControl {
			get { return gridControl; }
			set { gridControl = value; Refresh(); }
		}

		/// <summary>Gives the grid's styles the alphas AlphaStyles holds and repaints the grid.</summary>
		public void Refresh() {
			if(gridControl == null) return;
			foreach(KeyValuePair<string, int> alpha in alphaStyles) {
				ViewStyleEx style = gridControl.Styles[alpha.Key];
				if(style == null) continue;
				style.BackColor = Color.FromArgb(alpha.Value, style.BackColor);
				if(!style.BackColor2.IsEmpty) style.BackColor2 = Color.FromArgb(alpha.Value, style.BackColor2);
			}
			gridControl.Invalidate();
		}
	}
}

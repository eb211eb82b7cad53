// Stand-in for the vendor control library's banded grid views: a grid view whose columns sit
// in bands, each band's header drawn above its columns while OptionsView.ShowBands is on.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid {
	public class BandedGridView : GridView {
		readonly GridBandCollection bands;

		public BandedGridView() { bands = new GridBandCollection(this); }

		public GridBandCollection Bands { get { return bands; } }

		public new BandedGridOptionsView OptionsView { get { return (BandedGridOptionsView)base.OptionsView; } }

		protected override GridOptionsView CreateOptionsView() { return new BandedGridOptionsView(this); }

		protected override GridColumn CreateColumn() { return new BandedGridColumn(); }

		/// <summary>Band by band, each band's visible columns that are not grouped.</summary>
		internal override List<GridColumn> GetHeaderColumns() {
			return bands.Cast<GridBand>().SelectMany(b => b.Columns.Cast<GridColumn>().Where(c => c.VisibleIndex >= 0 && c.GroupIndex < 0).OrderBy(c => c.VisibleIndex)).ToList();
		}

		internal override bool ShowBandPanel { get { return OptionsView.ShowBands && bands.Count > 0; } }

		internal override void CalcBands(GridViewInfo info) {
			if(info.BandPanelBounds.IsEmpty) return;
			foreach(GridBand band in bands) {
				Rectangle[] columns = band.Columns.Cast<GridColumn>().Select(c => info.GetColumnBounds(c)).Where(r => !r.IsEmpty).ToArray();
				if(columns.Length == 0) continue;
				int left = columns.Min(r => r.Left), right = columns.Max(r => r.Right);
				info.Bands.Add(new KeyValuePair<GridBand, Rectangle>(band, new Rectangle(left, info.BandPanelBounds.Y, right - left, info.BandPanelBounds.Height)));
			}
		}
	}

	public class AdvBandedGridView : BandedGridView {
	}

	public class BandedGridOptionsView : GridOptionsView {
		bool showBands = true;

		public BandedGridOptionsView(GridView view) : base(view) { }

		public bool ShowBands { get { return showBands; } set { Set(ref showBands, value); } }
	}

	public class BandedGridColumn : GridColumn {
		public GridBand OwnerBand { get; internal set; }
	}

	public class GridBand {
		internal BandedGridView View;

		public GridBand() { Columns = new GridBandColumnCollection(this); }

		public string Name { get; set; }
		public string Caption { get; set; }

		public GridBandColumnCollection Columns { get; private set; }

		public int Index { get { return View != null ? View.Bands.IndexOf(this) : -1; } }

		public override string ToString() { return Caption; }
	}

	public class GridBandCollection : CollectionBase {
		readonly BandedGridView view;

		public GridBandCollection(BandedGridView view) { this.view = view; }

		public GridBand this[int index] { get { return (GridBand)List[index]; } }

		public int Add(GridBand band) { return List.Add(band); }

		public void AddRange(GridBand[] bands) {
			foreach(GridBand band in bands) Add(band);
		}

		public int IndexOf(GridBand band) { return List.IndexOf(band); }

		protected override void OnInsertComplete(int index, object value) {
			((GridBand)value).View = view;
			view.LayoutChanged();
		}
	}

	public class GridBandColumnCollection : CollectionBase {
		readonly GridBand band;

		public GridBandColumnCollection(GridBand band) { this.band = band; }

		public BandedGridColumn this[int index] { get { return (BandedGridColumn)List[index]; } }

		public int Add(BandedGridColumn column) {
			column.OwnerBand = band;
			int index = List.Add(column);
			if(band.View != null) band.View.LayoutChanged();
			return index;
		}
	}
}

// Stand-in for the vendor control library's banded grid views: a grid view whose columns sit
// in bands, each band's header drawn above its columns while OptionsView.ShowBands is on; in the
// advanced banded view a band's columns lie in lines (their RowIndex). Bands fixed on the left come
// first and stay while the others scroll sideways.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Columns {
	public enum FixedStyle { None, Left }
}

namespace DevExpress.XtraGrid.Views.BandedGrid {
	public class BandedGridView : GridView {
		readonly GridBandCollection bands;

		public BandedGridView() { bands = new GridBandCollection(this); }

		public GridBandCollection Bands { get { return bands; } }

		public event BandHeaderCustomDrawEventHandler CustomDrawBandHeader;

		public new BandedGridOptionsView OptionsView { get { return (BandedGridOptionsView)base.OptionsView; } }

		protected override GridOptionsView CreateOptionsView() { return new BandedGridOptionsView(this); }

		protected override GridColumn CreateColumn() { return new BandedGridColumn(); }

		/// <summary>Band by band, the fixed ones first, each band's visible columns that are not grouped.</summary>
		internal override List<GridColumn> GetHeaderColumns() {
			return bands.Cast<GridBand>().OrderBy(b => b.Fixed == FixedStyle.Left ? 0 : 1).SelectMany(b => b.Columns.Cast<GridColumn>().Where(c => c.VisibleIndex >= 0 && c.GroupIndex < 0).OrderBy(c => c.VisibleIndex)).ToList();
		}

		internal override bool IsFixed(GridColumn column) {
			BandedGridColumn banded = column as BandedGridColumn;
			return banded != null && banded.OwnerBand != null && banded.OwnerBand.Fixed == FixedStyle.Left;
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
		/// <summary>Band by band, each line of a band's columns stretched to the band's width, that of its widest line.</summary>
		internal override int PlaceColumns(List<GridColumn> columns, int[] left, int[] width, int[] line) {
			int x = 0;
			foreach(IGrouping<GridBand, int> band in Enumerable.Range(0, columns.Count).GroupBy(i => ((BandedGridColumn)columns[i]).OwnerBand)) {
				List<IGrouping<int, int>> bandLines = band.GroupBy(i => ((BandedGridColumn)columns[i]).RowIndex).ToList();
				int bandWidth = bandLines.Max(l => l.Sum(i => columns[i].Width));
				foreach(IGrouping<int, int> bandLine in bandLines) {
					int used = 0, lineWidth = bandLine.Sum(i => columns[i].Width), last = bandLine.Last();
					foreach(int i in bandLine) {
						left[i] = x + used;
						width[i] = i == last ? bandWidth - used : columns[i].Width * bandWidth / lineWidth;
						line[i] = bandLine.Key;
						used += width[i];
					}
				}
				x += bandWidth;
			}
			return x;
		}
	}

	public class BandedGridOptionsView : GridOptionsView {
		bool showBands = true;

		public BandedGridOptionsView(GridView view) : base(view) { }

		public bool ShowBands { get { return showBands; } set { Set(ref showBands, value); } }
	}

	public class BandedGridColumn : GridColumn {
		int rowIndex;

		public GridBand OwnerBand { get; internal set; }

		/// <summary>The line of its band the column lies in, in the advanced banded view.</summary>
		public int RowIndex {
			get { return rowIndex; }
			set {
				rowIndex = value;
				if(View != null) View.LayoutChanged();
			}
		}
	}

	public class GridBand {
		internal BandedGridView View;
		FixedStyle fixedStyle;

		public GridBand() { Columns = new GridBandColumnCollection(this); }

		public string Name { get; set; }
		public string Caption { get; set; }
		/// <summary>Kept for the code that sets it; a band is as wide as its columns.</summary>
		public int Width { get; set; }

		/// <summary>Left keeps the band at the left while the other bands scroll sideways.</summary>
		public FixedStyle Fixed {
			get { return fixedStyle; }
			set {
				fixedStyle = value;
				if(View != null) View.LayoutChanged();
			}
		}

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

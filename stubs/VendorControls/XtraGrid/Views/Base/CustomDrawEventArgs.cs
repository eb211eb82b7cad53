// Stand-in for the vendor control library's custom-draw and style events of the grid views: each
// element is offered to its event as the view paints it, with the graphics, bounds, element data,
// style, and the painter and info that draw it by default; Handled = true skips that drawing.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Base {
	public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);
	public delegate void CustomDrawObjectEventHandler(object sender, CustomDrawObjectEventArgs e);
	public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	public class CustomDrawEventArgs : EventArgs {
		public CustomDrawEventArgs(Graphics graphics, Rectangle bounds) {
			Graphics = graphics;
			Bounds = bounds;
		}

		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
		public bool Handled { get; set; }
	}

	public class CustomDrawObjectEventArgs : CustomDrawEventArgs {
		public CustomDrawObjectEventArgs(ObjectPainter painter, ObjectInfoArgs info) : base(info.Cache.Graphics, info.Bounds) {
			Painter = painter;
			Info = info;
		}

		/// <summary>Draws the element as the grid does; null where the grid draws it itself.</summary>
		public ObjectPainter Painter { get; private set; }
		public ObjectInfoArgs Info { get; private set; }

		/// <summary>The element's style; one set here is the one Painter and the grid draw with.</summary>
		public ViewStyleEx Style {
			get { return Info.Style; }
			set { Info.Style = value; }
		}
	}

	public class RowObjectCustomDrawEventArgs : CustomDrawObjectEventArgs {
		public RowObjectCustomDrawEventArgs(ObjectPainter painter, ObjectInfoArgs info, int rowHandle) : base(painter, info) { RowHandle = rowHandle; }

		/// <summary>The row's handle; int.MinValue for an element of no row (the footer, the header's indicator).</summary>
		public int RowHandle { get; private set; }
	}

	public class RowCellCustomDrawEventArgs : RowObjectCustomDrawEventArgs {
		public RowCellCustomDrawEventArgs(ObjectInfoArgs info, int rowHandle, GridColumn column, object cellValue, string displayText) : base(null, info, rowHandle) {
			Column = column;
			CellValue = cellValue;
			DisplayText = displayText;
		}

		public GridColumn Column { get; private set; }
		public object CellValue { get; private set; }
		public string DisplayText { get; private set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid {
	public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
	public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);
	public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
	public delegate void GroupLevelStyleEventHandler(object sender, GroupLevelStyleEventArgs e);

	public class ColumnHeaderCustomDrawEventArgs : CustomDrawObjectEventArgs {
		public ColumnHeaderCustomDrawEventArgs(ObjectPainter painter, HeaderObjectInfoArgs info, GridColumn column) : base(painter, info) { Column = column; }

		public GridColumn Column { get; private set; }
		public new HeaderObjectInfoArgs Info { get { return (HeaderObjectInfoArgs)base.Info; } }
	}

	public class FooterCellInfoArgs : ObjectInfoArgs {
		public string DisplayText { get; set; }
	}

	public class FooterCellCustomDrawEventArgs : CustomDrawObjectEventArgs {
		public FooterCellCustomDrawEventArgs(FooterCellInfoArgs info, GridColumn column) : base(null, info) { Column = column; }

		public GridColumn Column { get; private set; }
		public new FooterCellInfoArgs Info { get { return (FooterCellInfoArgs)base.Info; } }
	}

	public class IndicatorObjectInfoArgs : ObjectInfoArgs {
		/// <summary>The indicator's glyph: 0 for the focused row, -1 for none.</summary>
		public int ImageIndex { get; set; }
		/// <summary>Text drawn in the indicator, e.g. the row's number; null for none.</summary>
		public string DisplayText { get; set; }
	}

	public class RowIndicatorCustomDrawEventArgs : RowObjectCustomDrawEventArgs {
		public RowIndicatorCustomDrawEventArgs(ObjectPainter painter, IndicatorObjectInfoArgs info, int rowHandle) : base(painter, info, rowHandle) { }

		public new IndicatorObjectInfoArgs Info { get { return (IndicatorObjectInfoArgs)base.Info; } }
	}

	public class RowCellStyleEventArgs : EventArgs {
		public RowCellStyleEventArgs(int rowHandle, GridColumn column, ViewStyleEx cellStyle) {
			RowHandle = rowHandle;
			Column = column;
			CellStyle = cellStyle;
		}

		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public ViewStyleEx CellStyle { get; set; }
	}

	public class GroupLevelStyleEventArgs : EventArgs {
		public GroupLevelStyleEventArgs(int level, ViewStyleEx levelStyle) {
			Level = level;
			LevelStyle = levelStyle;
		}

		public int Level { get; private set; }
		/// <summary>The style of the indent that the rows of this grouping level have at their left.</summary>
		public ViewStyleEx LevelStyle { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid {
	public delegate void BandHeaderCustomDrawEventHandler(object sender, BandHeaderCustomDrawEventArgs e);

	public class BandHeaderCustomDrawEventArgs : CustomDrawObjectEventArgs {
		public BandHeaderCustomDrawEventArgs(ObjectPainter painter, HeaderObjectInfoArgs info, GridBand band) : base(painter, info) { Band = band; }

		public GridBand Band { get; private set; }
	}
}

namespace DevExpress.XtraGrid.Views.Card {
	public delegate void CardCaptionCustomDrawEventHandler(object sender, CardCaptionCustomDrawEventArgs e);

	public class CardCaptionCustomDrawEventArgs : RowObjectCustomDrawEventArgs {
		public CardCaptionCustomDrawEventArgs(ObjectPainter painter, ObjectInfoArgs info, int rowHandle) : base(painter, info, rowHandle) { }
	}
}

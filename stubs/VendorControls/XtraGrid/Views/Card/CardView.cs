// Stand-in for the vendor control library's card view: each data row is a card with a caption
// (CardCaptionFormat) and a "caption: value" line per visible column, the cards laid out in rows
// and scrolled; a click focuses a card and its field; captions, field captions and values are
// offered to their custom-draw events first.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Card {
	/// <summary>
	/// Cards are laid out at a fixed width of 220 pixels with 10-pixel gaps, taken from the
	/// constants below; in the library's card view, CardWidth is a settable property.
	/// </summary>
	public class CardView : ColumnView {
		const int CardWidth = 220, CardSpace = 10;
		Rectangle bounds;
		int lineHeight, cardHeight, cardsPerRow;
		string cardCaptionFormat = "Record {0}";

		public event CardCaptionCustomDrawEventHandler CustomDrawCardCaption;
		public event RowCellCustomDrawEventHandler CustomDrawCardFieldCaption;
		public event RowCellCustomDrawEventHandler CustomDrawCardFieldValue;

		/// <summary>The caption's format: {0} is the card's number, {1} and on the display texts of the columns, in their collection's order.</summary>
		public string CardCaptionFormat {
			get { return cardCaptionFormat; }
			set { cardCaptionFormat = value ?? ""; LayoutChanged(); }
		}

		/// <summary>Kept for the code that sets it; the stand-in shows every field of a card.</summary>
		public int FocusedCardTopFieldIndex { get; set; }

		public string GetCardCaption(int rowHandle) {
			object[] values = new object[Columns.Count + 1];
			values[0] = rowHandle + 1;
			for(int i = 0; i < Columns.Count; i++) values[i + 1] = GetRowCellDisplayText(rowHandle, Columns[i]);
			return string.Format(cardCaptionFormat, values);
		}

		internal override void Assign(BaseView pattern) {
			base.Assign(pattern);
			cardCaptionFormat = ((CardView)pattern).cardCaptionFormat;
		}

		internal override int WheelStep { get { return lineHeight * 3; } }

		internal override void CalcViewInfo(Rectangle bounds) {
			this.bounds = bounds;
			lineHeight = GetStyle("FieldValue").Font.Height + 4;
			cardHeight = lineHeight * (VisibleColumns.Count() + 1) + 6;
			cardsPerRow = Math.Max(1, (bounds.Width - CardSpace) / (CardWidth + CardSpace));
			int cardRows = (DataRowCount + cardsPerRow - 1) / cardsPerRow;
			VScrollRange = cardRows * (cardHeight + CardSpace) + CardSpace;
			VScrollPage = bounds.Height;
			HScrollRange = HScrollPage = 0;
			TopPosition = Math.Min(TopPosition, Math.Max(0, VScrollRange - VScrollPage));
		}

		internal Rectangle GetCardBounds(int rowHandle) {
			return new Rectangle(bounds.X + CardSpace + rowHandle % cardsPerRow * (CardWidth + CardSpace),
				bounds.Y + CardSpace + rowHandle / cardsPerRow * (cardHeight + CardSpace) - TopPosition, CardWidth, cardHeight);
		}

		internal override void Draw(Graphics graphics) {
			GetStyle("EmptySpace").FillRectangle(graphics, bounds);
			List<GridColumn> fields = VisibleColumns.ToList();
			for(int row = 0; row < DataRowCount; row++) {
				Rectangle card = GetCardBounds(row);
				if(card.IntersectsWith(bounds)) DrawCard(graphics, row, card, fields);
			}
		}

		protected virtual void DrawCard(Graphics g, int rowHandle, Rectangle card, List<GridColumn> fields) {
			DrawCardCaption(g, rowHandle, new Rectangle(card.X, card.Y, card.Width, lineHeight + 2));
			for(int i = 0; i < fields.Count; i++) {
				DrawCardFieldCaption(g, rowHandle, fields[i], GetFieldBounds(card, i, true));
				DrawCardFieldValue(g, rowHandle, fields[i], GetFieldBounds(card, i, false));
			}
			using(Pen border = new Pen(GetStyle("CardBorder").ForeColor)) g.DrawRectangle(border, card.X, card.Y, card.Width - 1, card.Height - 1);
		}

		Rectangle GetFieldBounds(Rectangle card, int field, bool caption) {
			int captionWidth = card.Width * 2 / 5, y = card.Y + lineHeight + 4 + field * lineHeight;
			return caption ? new Rectangle(card.X, y, captionWidth, lineHeight) : new Rectangle(card.X + captionWidth, y, card.Width - captionWidth, lineHeight);
		}

		static ObjectInfoArgs NewInfo(Graphics g, Rectangle bounds, ViewStyleEx style) {
			return new ObjectInfoArgs { Cache = new GraphicsCache(g), Bounds = bounds, Style = style };
		}

		/// <summary>The caption, in FocusedCardCaption on the focused card.</summary>
		protected virtual void DrawCardCaption(Graphics g, int rowHandle, Rectangle bounds) {
			CardCaptionCustomDrawEventArgs e = new CardCaptionCustomDrawEventArgs(null, NewInfo(g, bounds, GetStyle(rowHandle == FocusedRowHandle ? "FocusedCardCaption" : "CardCaption")), rowHandle);
			RaiseEvent("CustomDrawCardCaption", e);
			if(e.Handled) return;
			e.Style.FillRectangle(g, bounds);
			e.Style.DrawString(g, GetCardCaption(rowHandle), Rectangle.Inflate(bounds, -4, 0));
		}

		protected virtual void DrawCardFieldCaption(Graphics g, int rowHandle, GridColumn column, Rectangle bounds) {
			RowCellCustomDrawEventArgs e = new RowCellCustomDrawEventArgs(NewInfo(g, bounds, GetStyle("FieldCaption")), rowHandle, column, column.Caption, column.Caption);
			RaiseEvent("CustomDrawCardFieldCaption", e);
			if(e.Handled) return;
			e.Style.FillRectangle(g, bounds);
			e.Style.DrawString(g, column.Caption + ":", Rectangle.Inflate(bounds, -4, 0));
		}

		protected virtual void DrawCardFieldValue(Graphics g, int rowHandle, GridColumn column, Rectangle bounds) {
			object value = GetRowCellValue(rowHandle, column);
			RowCellCustomDrawEventArgs e = new RowCellCustomDrawEventArgs(NewInfo(g, bounds, GetStyle("FieldValue")), rowHandle, column, value, column.GetDisplayText(value));
			RaiseEvent("CustomDrawCardFieldValue", e);
			if(e.Handled) return;
			e.Style.FillRectangle(g, bounds);
			column.RealColumnEdit.DrawValue(g, Rectangle.Inflate(bounds, -3, 0), value, e.DisplayText, e.Style);
		}

		/// <summary>A click on a card focuses it, and the field under the pointer, and gives the view the keyboard focus.</summary>
		internal override void OnMouseDown(MouseEventArgs e) {
			List<GridColumn> fields = VisibleColumns.ToList();
			for(int row = 0; row < DataRowCount; row++) {
				Rectangle card = GetCardBounds(row);
				if(!card.Contains(e.Location)) continue;
				FocusedRowHandle = row;
				for(int i = 0; i < fields.Count; i++)
					if(Rectangle.Union(GetFieldBounds(card, i, true), GetFieldBounds(card, i, false)).Contains(e.Location)) FocusedColumn = fields[i];
			}
			if(GridControl != null) GridControl.KeyboardFocusView = this;
		}
	}
}

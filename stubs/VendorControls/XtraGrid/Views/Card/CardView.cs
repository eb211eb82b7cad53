// Stand-in for the vendor control library's card view: each data row is a card with a caption
// and a "caption: value" line per visible column, the cards laid out in rows and scrolled.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Card {
	public class CardView : ColumnView {
		const int CardWidth = 220, CardSpace = 10;
		Rectangle bounds;
		int lineHeight, cardHeight, cardsPerRow;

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
			int captionWidth = card.Width * 2 / 5;
			for(int i = 0; i < fields.Count; i++) {
				int y = card.Y + lineHeight + 4 + i * lineHeight;
				DrawCardFieldCaption(g, rowHandle, fields[i], new Rectangle(card.X, y, captionWidth, lineHeight));
				DrawCardFieldValue(g, rowHandle, fields[i], new Rectangle(card.X + captionWidth, y, card.Width - captionWidth, lineHeight));
			}
			using(Pen border = new Pen(GetStyle("CardBorder").ForeColor)) g.DrawRectangle(border, card.X, card.Y, card.Width - 1, card.Height - 1);
		}

		protected virtual void DrawCardCaption(Graphics g, int rowHandle, Rectangle bounds) {
			ViewStyleEx style = GetStyle("CardCaption");
			style.FillRectangle(g, bounds);
			style.DrawString(g, "Record " + (rowHandle + 1), Rectangle.Inflate(bounds, -4, 0));
		}

		protected virtual void DrawCardFieldCaption(Graphics g, int rowHandle, GridColumn column, Rectangle bounds) {
			ViewStyleEx style = GetStyle("FieldCaption");
			style.FillRectangle(g, bounds);
			style.DrawString(g, column.Caption + ":", Rectangle.Inflate(bounds, -4, 0));
		}

		protected virtual void DrawCardFieldValue(Graphics g, int rowHandle, GridColumn column, Rectangle bounds) {
			ViewStyleEx style = GetStyle("FieldValue");
			style.FillRectangle(g, bounds);
			object value = GetRowCellValue(rowHandle, column);
			column.RealColumnEdit.DrawValue(g, Rectangle.Inflate(bounds, -3, 0), value, column.GetDisplayText(value), style);
		}
	}
}

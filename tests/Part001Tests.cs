/*
 * Tests a form whose date editor opens on July 2003 and custom-draws holiday cells in its
 * calendar. PaintCalendar hooks a spy onto CustomDrawDayNumberCell after the form's own handler is
 * attached. It then renders the popup into a bitmap so that each visible day cell raises the
 * event, and it keeps the bounds of every cell whose Handled flag the form already set.
 * HolidaysShownFor reopens the calendar on another date before painting. GetCellOf uses the same
 * render-and-listen approach to find one day's cell, so a click can be aimed at it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Tutorial.EditorsDateEdit;
using Xunit;

public class Part001Tests {
	/// <summary>Paints the open calendar and returns the cells the form's handler drew itself.</summary>
	static Dictionary<DateTime, Rectangle> PaintCalendar(DateEdit edit, out Bitmap bitmap) {
		Dictionary<DateTime, Rectangle> handled = new Dictionary<DateTime, Rectangle>();
		Control calendar = edit.GetPopupEditForm();
		Assert.NotNull(calendar);
		// Multicast delegates run in subscription order, so this spy runs after the handler the
		// form attached at construction and sees Handled as that handler left it.
		var spy = new DevExpress.XtraEditors.Calendar.CustomDrawDayNumberCellEventHandler((s, e) => { if(e.Handled) handled[e.Date] = e.Bounds; });
		edit.CustomDrawDayNumberCell += spy;
		bitmap = new Bitmap(calendar.Width, calendar.Height);
		// Rendering the popup raises the custom-draw event synchronously for each day cell, which
		// fills the dictionary before this call returns.
		calendar.DrawToBitmap(bitmap, new Rectangle(Point.Empty, calendar.Size));
		// Unhooking keeps later paints from writing into a dictionary the caller already holds.
		edit.CustomDrawDayNumberCell -= spy;
		return handled;
	}

	static Dictionary<DateTime, Rectangle> HolidaysShownFor(DateEdit edit, DateTime date) {
		// The popup is closed before the value changes, so the calendar shown next opens on the
		// new date.
		edit.CancelPopup();
		edit.EditValue = date;
		edit.ShowPopup();
		Bitmap bitmap;
		return PaintCalendar(edit, out bitmap);
	}

	[Fact]
	public void ActivationDropsDownCalendarThatPaintsHolidaysAndTakesTheClickedDay() {
		using(Form1 form = new Form1()) {
			Ui.ShowActive(form);
			DateEdit edit = Ui.Field<DateEdit>(form, "dateEdit1");
			Assert.Equal(new DateTime(2003, 7, 24), edit.EditValue);
			Assert.True(Ui.PumpUntil(() => edit.IsPopupOpen), "the calendar did not drop down");

			Bitmap bitmap;
			Dictionary<DateTime, Rectangle> handled = PaintCalendar(edit, out bitmap);
			DateTime[] july = Enumerable.Range(1, 31).Select(d => new DateTime(2003, 7, d)).ToArray();
			// July 2003 starts on a Tuesday, so this is the 4th plus the eight weekend days 5, 6,
			// 12, 13, 19, 20, 26 and 27, nine dates in all.
			DateTime[] expected = july.Where(d => d.Day == 4 || d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday).ToArray();
			// Filtering the July list rather than the dictionary keeps day order and ignores
			// handled cells of the neighbouring months the calendar also shows.
			Assert.Equal(expected, july.Where(handled.ContainsKey).ToArray());
			Rectangle fourth = handled[new DateTime(2003, 7, 4)];
			bool coral = false;
			// One exact coral pixel anywhere inside the cell is enough to pass.
			for(int x = fourth.Left; x < fourth.Right; x++)
				for(int y = fourth.Top; y < fourth.Bottom; y++)
					coral |= bitmap.GetPixel(x, y).ToArgb() == Color.Coral.ToArgb();
			Assert.True(coral, "the 4th is not drawn in coral");

			Rectangle tenth = GetCellOf(edit, new DateTime(2003, 7, 10));
			// The press lands two pixels inside the cell's top-left corner; picking a day must
			// both set the value and close the popup.
			Ui.Call(edit.GetPopupEditForm(), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, tenth.X + 2, tenth.Y + 2, 0));
			Assert.Equal(new DateTime(2003, 7, 10), edit.EditValue);
			Assert.False(edit.IsPopupOpen);
		}
	}

	static Rectangle GetCellOf(DateEdit edit, DateTime date) {
		Rectangle bounds = Rectangle.Empty;
		// Bounds are taken whether or not the form handled the cell; a date that is not painted
		// leaves Rectangle.Empty.
		var spy = new DevExpress.XtraEditors.Calendar.CustomDrawDayNumberCellEventHandler((s, e) => { if(e.Date == date) bounds = e.Bounds; });
		edit.CustomDrawDayNumberCell += spy;
		Control calendar = edit.GetPopupEditForm();
		using(Bitmap b = new Bitmap(calendar.Width, calendar.Height)) calendar.DrawToBitmap(b, new Rectangle(Point.Empty, calendar.Size));
		edit.CustomDrawDayNumberCell -= spy;
		return bounds;
	}

	[Fact]
	public void InaugurationDayIsAHolidayEveryFourYearsFrom1789() {
		using(Form1 form = new Form1()) {
			form.Show();
			DateEdit edit = Ui.Field<DateEdit>(form, "dateEdit1");
			// 2009 − 1789 = 220 is a multiple of four, so January 20 is marked beside January 1;
			// 2010 − 1789 = 221 is not, so neither the 20th nor the 21st is marked.
			Dictionary<DateTime, Rectangle> y2009 = HolidaysShownFor(edit, new DateTime(2009, 1, 15));
			Assert.Contains(new DateTime(2009, 1, 1), y2009.Keys);
			Assert.Contains(new DateTime(2009, 1, 20), y2009.Keys);
			Dictionary<DateTime, Rectangle> y2010 = HolidaysShownFor(edit, new DateTime(2010, 1, 15));
			Assert.Contains(new DateTime(2010, 1, 1), y2010.Keys);
			Assert.DoesNotContain(new DateTime(2010, 1, 20), y2010.Keys);
			Assert.DoesNotContain(new DateTime(2010, 1, 21), y2010.Keys);
		}
	}

	[Fact]
	public void LookAndFeelMenuChangesTheEditorBorderAndShowsTheAboutCaption() {
		using(Form1 form = new Form1()) {
			form.Show();
			DateEdit edit = Ui.Field<DateEdit>(form, "dateEdit1");
			// Collects the items of every top-level menu's drop-down and skips separators and
			// other non-menu items.
			ToolStripMenuItem[] items = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>()).ToArray();
			try {
				items.First(i => i.Text == "Style3D").PerformClick();
				Assert.Equal(BorderStyles.Style3D, edit.BorderStyle);
				Assert.True(items.First(i => i.Text == "Style3D").Checked);
				items.First(i => i.Text == "UltraFlat").PerformClick();
				Assert.Equal(BorderStyles.UltraFlat, edit.BorderStyle);
			} finally {
				// UserLookAndFeel.Default is shared by the whole process, so it is set back to
				// Flat even when an assertion fails.
				UserLookAndFeel.Default.Style = LookAndFeelStyle.Flat;
			}
			string about = null;
			Ui.WithModal(() => items.First(i => i.Text == "&About").PerformClick(), box => about = box.Controls["lblText"].Text, form);
			Assert.Equal("Date Edit (CustomDrawDayNumberCell).", about);
		}
	}
}

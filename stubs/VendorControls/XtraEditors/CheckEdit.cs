// Stand-in for the vendor control library's check editor: a check box with a caption whose
// EditValue is true or false; in a grid cell it paints the check box alone. Drawn as a radio
// button in the Radio check style; check editors of one parent with the same radio group index
// are a radio group: checking one unchecks the others.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class CheckEdit : BaseEdit {
		const int GlyphSize = 13;

		public CheckEdit() {
			EditValue = false;
			BackColor = SystemColors.Control;
		}

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }

		public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

		public event EventHandler CheckedChanged;

		public bool Checked {
			get { return EditValue is bool && (bool)EditValue; }
			set { EditValue = value; }
		}

		protected override void OnEditValueChanged() {
			if(Checked && Properties.RadioGroupIndex >= 0 && Parent != null) {
				foreach(Control control in Parent.Controls) {
					CheckEdit other = control as CheckEdit;
					if(other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex) other.Checked = false;
				}
			}
			base.OnEditValueChanged();
			if(CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
		}

		public override string GetDisplayText(object value) { return Properties.Caption; }

		void Toggle() {
			if(!Properties.ReadOnly && !(Checked && Properties.RadioGroupIndex >= 0)) Checked = !Checked;
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			if(CanFocus) Focus();
			if(e.Button == MouseButtons.Left) Toggle();
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if(e.KeyCode == Keys.Space) Toggle();
		}

		protected override void DrawContent(Graphics g, Rectangle bounds) {
			Rectangle glyph = new Rectangle(bounds.X + 2, bounds.Y + (bounds.Height - GlyphSize) / 2, GlyphSize, GlyphSize);
			Properties.DrawCheck(g, glyph, Checked);
			Rectangle text = new Rectangle(glyph.Right + 4, bounds.Y, Math.Max(0, bounds.Right - glyph.Right - 4), bounds.Height);
			TextRenderer.DrawText(g, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}

		protected override void DrawBorder(Graphics g, Rectangle r) { }
	}
}

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemCheckEdit : RepositoryItem {
		string caption = "Check";
		CheckStyles checkStyle = CheckStyles.Standard;
		int radioGroupIndex = -1;

		public string Caption {
			get { return caption; }
			set { caption = value ?? ""; OnPropertiesChanged(); }
		}

		[DefaultValue(CheckStyles.Standard)]
		public CheckStyles CheckStyle {
			get { return checkStyle; }
			set { checkStyle = value; OnPropertiesChanged(); }
		}

		/// <summary>-1, or the radio group the editor belongs to.</summary>
		[DefaultValue(-1)]
		public int RadioGroupIndex {
			get { return radioGroupIndex; }
			set { radioGroupIndex = value; OnPropertiesChanged(); }
		}

		public override string GetDisplayText(FormatInfo format, object value) {
			return value is bool ? ((bool)value ? "Checked" : "Unchecked") : "";
		}

		/// <summary>A grid cell shows the check box alone, centred.</summary>
		public override void DrawValue(Graphics graphics, Rectangle bounds, object value, string text, ViewStyleEx style) {
			if(!(value is bool)) return;
			DrawCheck(graphics, new Rectangle(bounds.X + (bounds.Width - 13) / 2, bounds.Y + (bounds.Height - 13) / 2, 13, 13), (bool)value);
		}

		internal void DrawCheck(Graphics g, Rectangle r, bool check) {
			ButtonState state = ButtonState.Flat | (check ? ButtonState.Checked : ButtonState.Normal);
			if(checkStyle == CheckStyles.Radio) ControlPaint.DrawRadioButton(g, r, state);
			else ControlPaint.DrawCheckBox(g, r, state);
		}
	}
}

namespace DevExpress.XtraEditors.Controls {
	public enum CheckStyles { Standard, Radio }
}

// Stand-in for the vendor control library's spin editor: a number that the user types or
// steps up and down with the spin button or the arrow keys.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class SpinEdit : ButtonEdit {
		public SpinEdit() {
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinUp));
			EditValue = 0m;
		}

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }

		public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

		public override string GetDisplayText(object value) { return Properties.GetDisplayText(null, value); }

		decimal Value { get { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); } }

		void Spin(int direction) {
			if(!Properties.ReadOnly) EditValue = Value + direction;
		}

		protected override void OnEditorTextChanged(string text) { }

		protected override void OnTextBoxLeave() { ParseText(); }

		void ParseText() {
			decimal value;
			if(decimal.TryParse(TextBox.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value)) EditValue = value;
			else UpdateDisplayText();
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			if(e.KeyCode == Keys.Enter) ParseText();
			else if(e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
				ParseText();
				Spin(e.KeyCode == Keys.Up ? 1 : -1);
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		/// <summary>Each button is a spin: its upper half steps up, its lower half down.</summary>
		protected override void OnMouseDown(MouseEventArgs e) {
			EditorButton button = e.Button == MouseButtons.Left ? GetButtonAt(e.Location) : null;
			if(button == null || !button.Enabled) {
				base.OnMouseDown(e);
				return;
			}
			Rectangle r = GetButtonBounds(button);
			Spin(e.Y < r.Y + r.Height / 2 ? 1 : -1);
		}

		protected override void DrawButton(Graphics g, EditorButton button, Rectangle r) {
			ButtonState state = button.Enabled ? ButtonState.Flat : ButtonState.Inactive | ButtonState.Flat;
			int half = r.Height / 2;
			ControlPaint.DrawScrollButton(g, new Rectangle(r.X, r.Y, r.Width, half), ScrollButton.Up, state);
			ControlPaint.DrawScrollButton(g, new Rectangle(r.X, r.Y + half, r.Width, r.Height - half), ScrollButton.Down, state);
		}
	}
}

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit {
	}
}

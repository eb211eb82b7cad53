// Stand-in for the vendor control library's drop-down editors: the combo button, F4 or
// Alt+Down open a pop-up under the editor; it closes on ClosePopup, Escape or a click outside.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class PopupBaseEdit : ButtonEdit {
		ToolStripDropDown popupHost;
		ToolStripControlHost popupItem;
		bool closingAccepted;

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }

		public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

		/// <summary>Raised before the pop-up opens; Cancel keeps it shut.</summary>
		public event CancelEventHandler QueryPopUp;

		[Browsable(false)]
		public bool IsPopupOpen { get { return popupHost != null && popupHost.Visible; } }

		/// <summary>The control shown in the pop-up, or null when the editor has none.</summary>
		protected virtual Control GetPopupContent() { return null; }

		/// <summary>The control the open pop-up shows, or null when it is shut.</summary>
		public Control GetPopupEditForm() { return IsPopupOpen ? popupItem.Control : null; }

		public virtual void ShowPopup() {
			if(IsPopupOpen || Properties.ReadOnly || !IsHandleCreated) return;
			CancelEventArgs ce = new CancelEventArgs();
			if(QueryPopUp != null) QueryPopUp(this, ce);
			if(ce.Cancel) return;
			Control content = GetPopupContent();
			if(content == null) return;
			if(popupItem == null || popupItem.Control != content) {
				if(popupHost == null) {
					popupHost = new PopupHost();
					popupHost.Padding = Padding.Empty;
					popupHost.Closed += new ToolStripDropDownClosedEventHandler(OnPopupHostClosed);
				}
				popupHost.Items.Clear();
				popupItem = new ToolStripControlHost(content);
				popupItem.Margin = Padding.Empty;
				popupItem.Padding = Padding.Empty;
				popupItem.AutoSize = false;
				popupHost.Items.Add(popupItem);
			}
			content.Visible = true;
			content.Location = Point.Empty;
			closingAccepted = false;
			OnPopupShowing();
			popupItem.Size = content.Size;
			popupHost.Font = Font;
			popupHost.Show(this, new Point(0, Height));
			// Focus the first control of the pop-up that takes it, once the pop-up is up: Mono
			// hands the keys of an open drop-down only to a focused control on it.
			Control target = content;
			while(target != null && !target.CanSelect) target = content.GetNextControl(target, true);
			if(target != null) BeginInvoke((MethodInvoker)delegate { if(IsPopupOpen) target.Focus(); });
		}

		/// <summary>Called just before the pop-up shows, with its content ready.</summary>
		protected virtual void OnPopupShowing() { }

		/// <summary>Closes the pop-up and accepts what was chosen in it.</summary>
		public void ClosePopup() { ClosePopup(true); }

		/// <summary>Closes the pop-up and drops what was chosen in it.</summary>
		public void CancelPopup() { ClosePopup(false); }

		void ClosePopup(bool accept) {
			if(!IsPopupOpen) return;
			closingAccepted = accept;
			popupHost.Close(ToolStripDropDownCloseReason.CloseCalled);
		}

		void OnPopupHostClosed(object sender, ToolStripDropDownClosedEventArgs e) {
			bool accept = e.CloseReason == ToolStripDropDownCloseReason.CloseCalled ? closingAccepted : e.CloseReason != ToolStripDropDownCloseReason.Keyboard;
			OnPopupClosed(accept);
			if(!IsDisposed && CanFocus) Focus();
		}

		/// <summary>Called when the pop-up has closed; accept is false when the user cancelled it.</summary>
		protected virtual void OnPopupClosed(bool accept) { }

		public override void PerformClick(EditorButton button) {
			if(button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown) {
				if(IsPopupOpen) ClosePopup();
				else ShowPopup();
				return;
			}
			base.PerformClick(button);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if(e.Handled) return;
			if(e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) {
				ShowPopup();
				e.Handled = true;
			}
		}

		/// <summary>The pop-up window; under Mono it sees the keys first, and the arrow keys go on
		/// to the focused control on it instead of moving between its items.</summary>
		class PopupHost : ToolStripDropDown {
			protected override bool IsInputKey(Keys keyData) {
				switch(keyData) {
					case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: return true;
				}
				return base.IsInputKey(keyData);
			}
		}

		protected override void Dispose(bool disposing) {
			if(disposing && popupHost != null) {
				popupHost.Items.Clear();
				popupHost.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

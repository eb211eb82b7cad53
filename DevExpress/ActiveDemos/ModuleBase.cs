using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.ActiveDemos {
	/// <summary>
	/// A demo module: a caption bar (pnlTop with lblCaption) over panelClient, which the module
	/// fills. It tells the main form what it supports (printing, active demo, description, styles)
	/// and holds the actions that set the main form's action buttons while it is shown.
	/// </summary>
	public class ModuleBase : UserControl {
		protected Panel pnlTop;
		protected Label lblCaption;
		protected Panel panelClient;
		readonly ModuleActions actions = new ModuleActions();
		WaitDialogForm waitDialog;
		Form descriptionForm;

		public ModuleBase() {
			pnlTop = new Panel();
			lblCaption = new Label();
			panelClient = new Panel();
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Height = 32;
			pnlTop.Name = "pnlTop";
			lblCaption.Dock = DockStyle.Fill;
			lblCaption.Font = new Font("Tahoma", 14F, FontStyle.Bold);
			lblCaption.TextAlign = ContentAlignment.MiddleLeft;
			lblCaption.Name = "lblCaption";
			pnlTop.Controls.Add(lblCaption);
			panelClient.Dock = DockStyle.Fill;
			panelClient.Name = "panelClient";
			Controls.AddRange(new Control[] { panelClient, pnlTop });
		}

		public string Caption {
			get { return lblCaption.Text; }
			set { lblCaption.Text = value; }
		}

		/// <summary>The path of a file in the start folder or the nearest parent holding it; "" when none does.</summary>
		public static string FindingFileName(string startPath, string fileName) {
			return FilesHelper.FindingFileName(startPath, fileName);
		}

		/// <summary>Shows a wait window while the module loads; ShowActiveGrid closes it.</summary>
		protected void CreateWaitDialog() { waitDialog = new WaitDialogForm("Loading..."); }

		protected void SetWaitDialogCaption(string caption) {
			if(waitDialog != null) waitDialog.Caption = caption;
		}

		/// <summary>Called each time the module is reached: the module is ready, so its buttons are set.</summary>
		public virtual void ShowActiveGrid() {
			if(waitDialog != null) {
				waitDialog.Close();
				waitDialog = null;
			}
			UpdateActions();
		}

		/// <summary>Called before another module takes this one's place.</summary>
		public virtual void DoHide() { }

		public virtual bool HasPrinting { get { return false; } }
		public virtual void PrintPreview() { }
		public virtual void Print() { }
		public virtual bool HasActiveDemo { get { return false; } }
		public virtual void RunActiveDemo() { }
		public virtual bool HasStyleModifier { get { return false; } }
		public virtual void StyleModifier() { }

		/// <summary>The module's description page; "" when it has none.</summary>
		protected virtual string DescriptionHTMLFileName { get { return ""; } }
		public virtual bool HasDialogDescription { get { return DescriptionHTMLFileName != ""; } }

		public void RunDialogDescription() { RunDialogDescription(true); }

		/// <summary>Shows the description page in a dialog: modal, or beside the main window while it is used.</summary>
		public virtual void RunDialogDescription(bool modal) {
			if(!HasDialogDescription) return;
			if(descriptionForm != null) {
				descriptionForm.Activate();
				return;
			}
			Form form = new Form();
			form.Text = "About " + Caption;
			form.ClientSize = new Size(520, 380);
			form.StartPosition = FormStartPosition.CenterParent;
			form.MinimizeBox = form.ShowInTaskbar = false;
			WebBrowserCore browser = new WebBrowserCore();
			browser.Dock = DockStyle.Fill;
			browser.Navigate(DescriptionHTMLFileName);
			Button ok = new Button();
			ok.Text = "OK";
			ok.Dock = DockStyle.Bottom;
			ok.Click += delegate { form.Close(); };
			form.Controls.AddRange(new Control[] { browser, ok });
			form.AcceptButton = form.CancelButton = ok;
			if(modal) {
				using(form) form.ShowDialog(FindForm());
				return;
			}
			descriptionForm = form;
			form.FormClosed += delegate { descriptionForm = null; };
			form.Show(FindForm());
		}

		/// <summary>Whether the module takes the action with this key.</summary>
		protected virtual bool IsActionSupported(object actionType) { return true; }

		protected void AddAction(ModuleAction action) {
			if(IsActionSupported(action.Action)) actions.Add(action);
		}

		/// <summary>Sets every action button: those of this module's actions from its state, the others off.</summary>
		public void UpdateActions() {
			foreach(ActionButton button in Actions.Instance.Buttons) {
				button.Enabled = false;
				button.Down = false;
			}
			foreach(ModuleAction action in actions) action.UpdateAction();
		}

		internal void PerformAction(object actionType, object sender, EventArgs e) {
			foreach(ModuleAction action in actions)
				if(Equals(action.Action, actionType)) action.PerformAction(sender, e);
			UpdateActions();
		}
	}
}

using System;
using System.Collections;
using DevExpress.XtraBars;

namespace DevExpress.ActiveDemos {
	/// <summary>
	/// The buttons of the demo's actions by key. A module's actions set their buttons' Enabled and
	/// Down; a click on a button performs the current module's action with that key.
	/// </summary>
	public class Actions {
		static readonly Actions instance = new Actions();
		readonly Hashtable buttons = new Hashtable();

		public static Actions Instance { get { return instance; } }

		public static void RegisterAction(object action, ActionButton button) {
			button.Action = action;
			instance.buttons[action] = button;
		}

		/// <summary>The button registered under the key, or null.</summary>
		public ActionButton this[object action] { get { return buttons[action] as ActionButton; } }

		public ICollection Buttons { get { return buttons.Values; } }
	}

	public class ActionButton {
		readonly BarButtonItem button;

		public ActionButton(BarButtonItem button) {
			this.button = button;
			button.ItemClick += new ItemClickEventHandler(OnItemClick);
		}

		public object Action { get; internal set; }
		public BarButtonItem Button { get { return button; } }

		public bool Enabled {
			get { return button.Enabled; }
			set { button.Enabled = value; }
		}

		public bool Down {
			get { return button.Down; }
			set { button.Down = value; }
		}

		void OnItemClick(object sender, ItemClickEventArgs e) {
			ModuleBase module = ModulesInfo.CurrentModule;
			if(module != null) module.PerformAction(Action, sender, e);
		}
	}
}

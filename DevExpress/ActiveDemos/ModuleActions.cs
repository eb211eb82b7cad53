/*
 * Holds module actions in a list with typed access by index. Binding to list controls is turned
 * off.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.ActiveDemos {
	//
	// Collection of the actions
	//
	[ListBindable(false)]
	public class ModuleActions : CollectionBase {
		public ModuleActions() { }
		public ModuleAction this[int index] { get { return List[index] as ModuleAction; } }
		public void Add(ModuleAction value) { List.Add(value); }
	}
}

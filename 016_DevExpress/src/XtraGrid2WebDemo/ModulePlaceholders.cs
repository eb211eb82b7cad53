using DevExpress.ActiveDemos;

// Placeholders for the sixteen modules that RegisterModules registers but the first commit does
// not hold, just enough to build and be listed; issues 14 and 15 replace them with the modules.
namespace XtraGrid2WebDemo {
	public class EditorsProperties : ModuleBase { }
}

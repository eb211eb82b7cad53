using System.Windows.Forms;
using DevExpress.ActiveDemos;

namespace XtraGrid2WebDemo {
	/// <summary>
	/// Registers every demonstration page with the demo shell; each call passes a caption, the page
	/// type, the navigation group of the page and the index of its image.
	/// </summary>
	class RegisterModules {
		public static void Register() {
			// The third argument is the navigation group: 0 About Demo, 1 XtraGrid, 2 XtraEditors
			// and 3 XtraGrid Games.
			DevExpress.ActiveDemos.ModulesInfo.Add("About demo", typeof(AboutThisDemo), 0, 21);
			DevExpress.ActiveDemos.ModulesInfo.Add("Master detail", typeof(GridMasterDetail), 1, 22);
			DevExpress.ActiveDemos.ModulesInfo.Add("100 000 Records", typeof(Grid100000Records), 1, 23);
			DevExpress.ActiveDemos.ModulesInfo.Add("Fixed Bands", typeof(GridFixedBands), 1, 24);
			DevExpress.ActiveDemos.ModulesInfo.Add("Unbound", typeof(GridFolder), 1, 25);
			DevExpress.ActiveDemos.ModulesInfo.Add("Inplace Editors", typeof(GridEditors), 1, 26);
			DevExpress.ActiveDemos.ModulesInfo.Add("SpreadSheet", typeof(GridSheet), 1, 34);
			DevExpress.ActiveDemos.ModulesInfo.Add("Row Height", typeof(GridRowHeight), 1, 27);
			DevExpress.ActiveDemos.ModulesInfo.Add("Auto Preview", typeof(GridAutoPreview), 1, 28);
			DevExpress.ActiveDemos.ModulesInfo.Add("Summaries", typeof(GridSummaries), 1, 29);
			DevExpress.ActiveDemos.ModulesInfo.Add("Custom Summaries", typeof(GridCustomSummaries), 1, 33);
			DevExpress.ActiveDemos.ModulesInfo.Add("Custom Draw", typeof(GridCustomDraw), 1, 30);
			DevExpress.ActiveDemos.ModulesInfo.Add("Alpha Blending", typeof(AlphaBlending), 1, 36);
			DevExpress.ActiveDemos.ModulesInfo.Add("Views", typeof(GridViews), 1, 37);
			// Captions may hold "\r\n" to split across two lines.
			DevExpress.ActiveDemos.ModulesInfo.Add("Editors OLEDB Binding\r\nAnd XtraGrid Binding", typeof(EditorsBindingSimple), 2, 31);
			DevExpress.ActiveDemos.ModulesInfo.Add("OLEDB Binding\r\n(master-detail)", typeof(EditorsBinding), 2, 32);
			DevExpress.ActiveDemos.ModulesInfo.Add("Properties", typeof(EditorsProperties), 2, 35);
			// The fourth argument is an image index, so it need not be in order (34 before 27):
			// within a group, pages keep the order they are registered in.
			DevExpress.ActiveDemos.ModulesInfo.Add("Developers Block", typeof(GridTetris), 3,43);
		}	
	}
}

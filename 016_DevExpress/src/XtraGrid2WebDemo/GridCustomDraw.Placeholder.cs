using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;

// Placeholder for the Custom Draw module, whose GridCustomDraw.cs needs the custom-draw grid
// that issue 13 adds; issue 13 replaces this file with it. Until then it shows the products the
// module shows, in a plain grid, so that the shell's grid actions have a grid to act on.
namespace XtraGrid2WebDemo {
	public class GridCustomDraw : GridModuleBase {
		public GridCustomDraw() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			if(file == "") return;
			DataSet data = new DataSet();
			new OleDbDataAdapter("SELECT * FROM Products", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file).Fill(data, "Products");
			gridControl.DataSource = data.Tables["Products"];
		}
	}
}

using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.ActiveDemos {
	//
	// Providing the export actions: "exporttohtml", "exporttoxml", "exporttoxls", "exporttotxt"
	//
	internal class GridModuleAction_Export : GridModuleAction {
		readonly string action, filter;

		public GridModuleAction_Export(GridModuleBase module, string action, string filter) : base(module) {
			this.action = action;
			this.filter = filter;
		}
		public override object Action { get { return action; } }
		/// <summary>
		/// Asks for the file name, then writes the grid's main view in the action's format.
		/// </summary>
		public override void PerformAction(object sender, EventArgs e) {
			using(SaveFileDialog dialog = new SaveFileDialog()) {
				dialog.Filter = filter;
				dialog.FileName = Module.Caption;
				// Mono's dialog would start in the folder it last used or the Desktop, and stops at an
				// error box when that folder is gone.
				dialog.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
				if(dialog.ShowDialog(Module.FindForm()) == DialogResult.OK) Export(dialog.FileName);
			}
		}
		void Export(string fileName) {
			BaseView view = GridModule.GridControl.MainView;
			switch(action) {
				case "exporttohtml": view.ExportToHtml(fileName); break;
				case "exporttoxml": view.ExportToXml(fileName); break;
				case "exporttoxls": view.ExportToXls(fileName); break;
				default: view.ExportToText(fileName); break;
			}
		}
	}
}

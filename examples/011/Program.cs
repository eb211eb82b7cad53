// The shortest report demo: a form derived from part 011's MainForm whose CreateReport returns
// a report of its own.
using System;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using XtraReportDemos;

class ProductsReport : XtraReport {
	public ProductsReport() {
		Title = "Products";
		Lines = new string[] { "Chai, 18.00", "Chang, 19.00", "Aniseed Syrup, 10.00" };
	}
}

class ProductsForm : MainForm {
	public ProductsForm() {
		Description = "Three products: preview the report, edit it or export it.";
		AboutLines = new string[] { "A form derived from MainForm", "whose report lists three products." };
	}

	protected override XtraReport CreateReport() {
		return new ProductsReport();
	}

	[STAThread]
	static void Main() {
		Application.Run(new ProductsForm());
	}
}

// Stand-in for the vendor control library's grid control, continued: the data member within the
// data source, the binding context the main view takes its rows from, and the keys it handles.
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid {
	public partial class GridControl {
		string dataMember = "";

		/// <summary>The list within DataSource the grid shows, e.g. "Suppliers.SuppliersProducts" in a data set: the products of the current supplier.</summary>
		public string DataMember {
			get { return dataMember; }
			set {
				dataMember = value ?? "";
				if(mainView != null) mainView.OnDataSourceChanged();
			}
		}

		protected override void OnBindingContextChanged(System.EventArgs e) {
			base.OnBindingContextChanged(e);
			ColumnView view = mainView as ColumnView;
			if(view != null) view.OnBindingContextChanged();
		}

		/// <summary>The keys the form and the grid's parents leave go to the view last clicked; an open in-place editor keeps its own.</summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if(base.ProcessCmdKey(ref msg, keyData)) return true;
			GridView view = KeyboardFocusView as GridView;
			return view != null && view.ProcessKey(keyData);
		}
	}
}

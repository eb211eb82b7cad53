// Stand-in for the vendor control library's push button: a WinForms button.
using System.Windows.Forms;

namespace DevExpress.XtraEditors {
	public class SimpleButton : Button {
	}
}

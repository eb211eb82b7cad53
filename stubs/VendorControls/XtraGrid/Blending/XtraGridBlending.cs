// Stand-in for the vendor control library's alpha-blending component for grids. The parts only
// import its namespace (part 013 names the type); it does nothing.
namespace DevExpress.XtraGrid.Blending {
	public class XtraGridBlending : System.ComponentModel.Component {
	}
}

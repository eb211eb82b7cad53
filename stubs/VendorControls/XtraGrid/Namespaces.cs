// Placeholder for the grid stand-in, which fills the vendor control library's namespace
// DevExpress.XtraGrid.Columns: a namespace reaches other assemblies only with a type in it, so
// this internal one lets part 008's using line compile until that stand-in lands.
namespace DevExpress.XtraGrid.Columns {
	class NamespacePlaceholder { }
}

' Empty report class template; rendering replaces the name placeholder with the item name.
Imports DevExpress.XtraReports.UI

Public Class [!output SAFE_ITEM_NAME]
	Inherits DevExpress.XtraReports.UI.XtraReport

	Public Sub New()
		MyBase.New()
	End Sub
End Class

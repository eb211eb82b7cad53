' Runs when the wizard finishes, and any error thrown inside is caught and passed to the wizard's
' error report.
// Adds a new report class to the project: renders the templates into the project's folder
// under the name the user typed and adds the files to the project.
function OnFinish(selProj, selObj)
{
	try
	{
		var strItemName = wizard.FindSymbol("ITEM_NAME");
		''' <summary>
		''' Drops the extension, so "Report1.vb" becomes "Report1".
		''' </summary>
		var strSafeName = strItemName.substr(0, strItemName.lastIndexOf("."));
		''' <summary>
		''' Keeps the trailing backslash so the file name can be appended directly.
		''' </summary>
		var strFolder = selProj.FullName.substr(0, selProj.FullName.lastIndexOf("\\") + 1);
		var strTemplates = wizard.FindSymbol("TEMPLATES_PATH") + "\\";
		''' <summary>
		''' Added before rendering so the template's placeholders resolve.
		''' </summary>
		wizard.AddSymbol("SAFE_ITEM_NAME", strSafeName);
		wizard.AddSymbol("SAFE_NAMESPACE_NAME", selProj.Properties.Item("RootNamespace").Value);
		wizard.RenderTemplate(strTemplates + "XtraReport.vb", strFolder + strSafeName + ".vb", false, true);
		selObj.AddFromFile(strFolder + strSafeName + ".vb");
	}
	catch(e)
	{
		wizard.ReportError(e.description);
	}
}

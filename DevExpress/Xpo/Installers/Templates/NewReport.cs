/*
 * Template the wizard renders into an empty report class file.
 */
using System;
using DevExpress.XtraReports.UI;

namespace [!output SAFE_NAMESPACE_NAME]
{
	public class [!output SAFE_ITEM_NAME] : DevExpress.XtraReports.UI.XtraReport
	{
		public [!output SAFE_ITEM_NAME]()
		{
		}
	}
}

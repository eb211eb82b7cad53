/*
 * Holds compile-time tooltip strings for the demo shell's menu items and report commands, grouped
 * as constants on one class. Each name joins TTip_ to the item it describes, with mi marking a
 * menu item.
 */
using System.Resources;
using System.Windows.Forms;

namespace XtraReportDemos {
	/// <summary>
	/// Only public constants are declared, so callers read them through the type name without
	/// creating an instance.
	/// </summary>
	public class SR {
		public const string TTip_miExit = "Press to quit the demo-program";
		public const string TTip_miShowDemoDescription = "Displays the description of the current demo";
		public const string TTip_miXtraReportHelp = "Starts the ExpressVerticalGrid help system";

		/// <summary>
		/// Web and feedback entries: rating, account page, product list, downloads, forum and main
		/// site.
		/// </summary>
		public const string TTip_miRate = "Send feedback to Developer Express";
		public const string TTip_miMyDevExpress = "My DevExpress";
		public const string TTip_miProducts = "Launches the web-page with the list of Developer Express products";
		public const string TTip_miDownloads = "Launches the web-page with the list of available downloads of Developer Express products";
		public const string TTip_miForum = "Launches the web-page with the Developer Express forum";
		public const string TTip_miDeveloperExpress = "Launches the official web-site of Developer Express";
		public const string TTip_miAbout = "Displays the brief description of the current demo features";
		/// <summary>
		/// Report actions for opening the end-user designer and showing or reusing the preview
		/// window.
		/// </summary>
		public const string TTip_Edit = "Edit the report in the End User Designer";
		public const string TTip_Preview = "Show the report’s preview";
		public const string TTip_miOptions_ShowPreviews = "Show the report’s previews in the exisiting Preview window if present";

		/// <summary>
		/// Tooltips for the top-level File, Options and Help menus rather than individual commands.
		/// </summary>
		public const string TTip_miFile = "Contains commands for working with the selected items";
		public const string TTip_miOptions = "Contains commands for changing demo options ";
		public const string TTip_miHelp = "Contains commands for displaying help";
	}
}

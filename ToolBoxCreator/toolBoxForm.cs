/*
 * Registers or removes Developer Express component entries in the Visual Studio .NET 2002/2003
 * Toolbox through the EnvDTE automation model, showing progress in a small status window. Main
 * exits unless at least one of the two VS ProgIDs is registered and no devenv process is left
 * running. It then parses the command-line switches into fields and calls Execute once for each
 * selected VS version. Execute creates a DTE instance and walks the requested app names, finding
 * or creating a tab for each one. It deletes that app's existing entries and, unless removing,
 * adds them again. The lazily built platforms and products tables map platform names to tab names,
 * install folders and app names, and map app names to component type and assembly names.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;

namespace ToolBoxCreator
{
	public class toolBoxForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		private string[] args;


		/// <summary>
		/// Deadline in Environment.TickCount milliseconds that the busy-wait in CloseForm(int)
		/// spins toward.
		/// </summary>
		private int tick = 0;
		/// <summary>
		/// Selects the DTE ProgID and the caption year that Execute uses. Run overwrites it before
		/// each Execute call.
		/// </summary>
		private int vsVersion = 70;


		private bool removeAction = false;
		private bool showApps = false;
		/// <summary>
		/// Set by Execute when no /PATH: was given. It is never reset, so later app names, and a
		/// second Execute for the other VS version, keep looking up their folder with GetPath even
		/// though path has been filled by then.
		/// </summary>
		private bool autoDetectPath = false;
		/// <summary>
		/// True once any /PLATFORM: switch is seen. AddItems then skips old products, requires the
		/// assembly file to exist and stops reporting failed adds.
		/// </summary>
		private bool processingPlatform = false;

		private string tabName = "";
		private string path = "";

		/// <summary>
		/// Filled from /APP: values and /PLATFORM: expansions in argument order. Duplicates are
		/// kept, so "/APP:XtraGrid /PLATFORM:Win" makes Execute process XtraGrid twice.
		/// </summary>
		private ArrayList appNames = new ArrayList();

		/// <summary>
		/// Both arrays stay null until the platforms or products property first builds them.
		/// </summary>
		private Platform[] _platforms = null;
		private ProductItem[] _products = null;

		public toolBoxForm(string[] args)
		{
			this.args = args;
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a fixed tool window with no control box that stays on top and is centred on
		/// screen. The image comes from the form's resources under the key "pictureBox1.Image", and
		/// Load is wired to Form1_Load.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(toolBoxForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(5, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(61, 52);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.Location = new System.Drawing.Point(79, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(379, 24);
			this.label1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(79, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(379, 24);
			this.label2.TabIndex = 2;
			// 
			// toolBoxForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 62);
			this.ControlBox = false;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "toolBoxForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The single-threaded apartment is needed for the COM calls made through EnvDTE and for
		/// Windows Forms.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			try 
			{
				toolBoxForm form = new toolBoxForm(args);
				// Exits when neither ProgID is registered, or when the user cancels the close-VS
				// prompt. Because of short-circuiting, the prompt is only shown when at least one
				// version exists.
				if (form.IsNotExistVS(70) && form.IsNotExistVS(71) || form.CloseVSQuestion()) 
					return;

				// No message loop is started, so the window only repaints through the Refresh
				// calls in ShowHelp.
				if (!form.IsSilent(args))
					form.Show();
				
				// Must run before the checks below, which read the fields it fills.
				form.ParseArgs(args);
				// The /SHOWAPPS listing takes precedence over the empty-list and unknown-name
				// errors.
				if (form.ShowApps) 
				{
					form.PrintHelp(2);
					return;
				}
				else if (form.AppNames.Count == 0 || args.Length == 0) 
				{
					form.PrintHelp(0);
					return;
				}
				else if (!form.CheckApp(form.AppNames)) 
				{
					form.PrintHelp(1);
					return;
				}

				// A result above 1 means exactly one of /70 or /71 was given. A result of 0 or 1
				// means neither or both were given, and both versions are run.
				int vsVersion = form.GetVSVersion(args);
				if (vsVersion > 1)
				{
					Run(form, args, vsVersion);
				}
				else
				{
					// A version whose ProgID is not registered makes Execute return early, so
					// running both versions is harmless when only one is installed.
					Run(form, args, 70);                    
					Run(form, args, 71);                    
				}
				// Leaves the last status text on screen for two seconds before closing.
				form.CloseForm();
			}
			catch 
			{            
			}
		}
        
		/// <summary>
		/// Sets vsVersion before calling Execute, which reads the field rather than taking a
		/// parameter. Any exception is swallowed so that a failure for 70 still lets the run for 71
		/// go ahead.
		/// </summary>
		private static void Run(toolBoxForm form, string[] args, int version)
		{
			try
			{
				form.vsVersion = version;
				form.Execute(args);
			}
			catch
			{
			}
		}

		#region Form events

		/// <summary>
		/// Runs on first Show, so in silent mode, where Show is never called, the image is left as
		/// loaded.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			((Bitmap)pictureBox1.Image).MakeTransparent();
		}

		/// <summary>
		/// An empty string leaves that label unchanged, which lets callers update only one line.
		/// Refresh forces an immediate repaint because no message loop is running.
		/// </summary>
		private void ShowHelp(string s1, string s2)
		{
			if (s1 != "") label1.Text = s1;
			if (s2 != "") label2.Text = s2;
			Refresh();
		}

		/// <summary>
		/// Returns the text after the last dot, so "DevExpress.XtraGrid.GridControl" gives
		/// "GridControl". With no dot, LastIndexOf returns -1, ind becomes 0 and the whole string
		/// is returned.
		/// </summary>
		private string ShortName(string s)
		{
			int ind = s.LastIndexOf(".")+1;
			if (ind > 0) return s.Substring(ind, s.Length - ind);
			return s;
		}
		#endregion

		private void CloseForm()
		{
			CloseForm(2000);
		}

		/// <summary>
		/// Busy-waits for i milliseconds, blocking the thread, then closes the form. Comparing the
		/// difference instead of the raw values keeps the wait correct when TickCount wraps past
		/// Int32.MaxValue, since the arithmetic is unchecked.
		/// </summary>
		private void CloseForm(int i)
		{
			try 
			{
				tick = System.Environment.TickCount + i;
				while (tick - System.Environment.TickCount > 0);
				Close();
			}
			catch
			{
			}
		}

		#region Abstract members

		/// <summary>
		/// Read-only views of the values ParseArgs collected. Main and Execute read them through
		/// these properties.
		/// </summary>
		public bool ShowApps
		{
			get{ return showApps;}
		}
		public bool RemoveAction
		{
			get{ return removeAction;}
		}
		public string TabName
		{
			get{ return tabName;}
		}
		public ArrayList AppNames
		{
			get{ return appNames;}
		}
		public string Path
		{
			get{ return path;}
		}

		#endregion

		#region Protected members


		/// <summary>
		/// Switches are compared case-insensitively but must match exactly, so "/70x" is ignored.
		/// </summary>
		private int GetVSVersion(string[] args)
		{
			int version70 = 0, version71 = 0;
			foreach (string arg in args) 
			{
				if (arg.ToUpper() == "/71") version71 = 71;
				if (arg.ToUpper() == "/70") version70 = 70;
			}
			// Returns 0 when neither /70 nor /71 is given, 1 when both are (|70-71|), 70 or 71
			// when only one is given. Main treats any value of 1 or less as "run both versions".
			return Math.Abs(version70 - version71);
		}


		/// <summary>
		/// Every argument is tested against every switch. Prefixes are matched on an upper-cased
		/// copy, while the tab, path and app values are cut from the original argument so their
		/// case is kept.
		/// </summary>
		private void ParseArgs(string[] args)
		{
			foreach (string arg in args) 
			{
				string up = arg.ToUpper();
				if (up.StartsWith("/TAB:")) 
				{
					tabName = arg.Substring(5);
				}
				if (up.StartsWith("/PATH:")) 
				{
					path = arg.Substring(6);
					// Trailing spaces, quotes and backslashes are stripped, so /PATH:"C:\Lib\ "
					// leaves C:\Lib, ready for AddItems to append "\name.dll".
					path = path.TrimEnd(" \"\\".ToCharArray());
				}
				if (up.StartsWith("/PLATFORM:")) 
				{
					processingPlatform = true;
					// The value is upper-cased and ';'-terminated so that each platform name is
					// matched as a whole item. "/PLATFORM:Win;Web2" becomes "WIN;WEB2;", which
					// contains "WIN;" and "WEB2;" but not "WEB;".
					string platform = up.Substring(10) + ";";

					foreach (Platform p in platforms) 
					{
						if (platform.IndexOf(p.PlatformName.ToUpper() + ";") != -1) 
						{
							foreach (string appName in p.ProductNames) 
							{
								appNames.Add(appName);
							}
						}
					}

				}
				if (up.StartsWith("/APP:")) 
				{
					string appName = arg.Substring(5);
					appNames.Add(appName);
				}
				// Any argument starting with /SHOWAPPS counts, while /REMOVE below must match
				// exactly.
				if (up.StartsWith("/SHOWAPPS")) 
				{
					showApps = true;
				}
				if (up == "/REMOVE") 
				{
					removeAction = true;
				}
			}
		}

		/// <summary>
		/// Loops while a devenv process exists, so pressing OK with VS still open shows the prompt
		/// again. It returns true only on Cancel, and returns false at once when VS is not running.
		/// </summary>
		private bool CloseVSQuestion() 
		{
			while (IsOpenVS()) 
			{
				if (MessageBox.Show(this, 
					"Setup has found that MS Visual Studio .NET is running.\r\n"+
					"Please close it and click the OK button to continue the installation process.\r\n"+
					"To skip this operation click Cancel."
					, "Setup Wizard", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) 
					== DialogResult.Cancel) 
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Compares process names exactly. Process.ProcessName carries no ".exe" extension.
		/// </summary>
		private bool IsOpenVS() 
		{
			System.Diagnostics.Process[] procList = System.Diagnostics.Process.GetProcesses();
			foreach (System.Diagnostics.Process p in procList) 
			{
				if (p.ProcessName == "devenv")
				{
					return true;
				}
			}
			return false;
		}
		private string VisualStudioID(int version) 
		{
			// Any version other than 70 maps to the 7.1 ProgID.
			return version == 70 ? "VisualStudio.DTE.7": "VisualStudio.DTE.7.1";
		}
		private bool IsNotExistVS(int version) 
		{
			// Passing false makes GetTypeFromProgID return null instead of throwing when the
			// ProgID is not registered.
			Type t = Type.GetTypeFromProgID(VisualStudioID(version), false);
			return t == null;
		}

		/// <summary>
		/// Any argument starting with /Q, such as /QUIET, makes the run silent. The form is moved
		/// off-screen with zero size, and StartPosition is set to Manual so CenterScreen does not
		/// override Left and Top. An exception here is also treated as silent.
		/// </summary>
		protected bool IsSilent(string[] args)
		{
			try 
			{
				foreach (string arg in args) 
				{
					string up = arg.ToUpper();
					if (up.StartsWith("/Q")) 
					{
						this.StartPosition = FormStartPosition.Manual;
						this.Left = -10000;
						this.Top  = -10000;
						this.Width = 0;
						this.Height = 0;
						
						return true;
					}
				}
				return false;
			}
			catch
			{
				return true;
			}
		}

		/// <summary>
		/// Code 0 reports empty arguments, code 1 reports an unknown product, and code 2 lists the
		/// products. Any other code does nothing and leaves the form open.
		/// </summary>
		protected virtual void PrintHelp(int code) 
		{
			switch (code) 
			{
				case 0:
					ShowHelp("Error: ", "Command line arguments is empty...");
					CloseForm(); 
					return;
				case 1:
					ShowHelp("Error:", "Wrong ProductName!");
					CloseForm(); 
					return;
				case 2:
					// Grows the form and the second label by 150 pixels so the multi-line list
					// fits. The list is then kept on screen for seven seconds.
					this.Height += 150;
					this.label2.Height += 150;
					
					PrintApps();
					CloseForm(7000);
					return;
			}
		}

		protected virtual void PrintApps()
		{
			// Used as a set: each AppName appears once however many components it has. The names
			// are then sorted alphabetically.
			Hashtable names = new Hashtable();
			foreach (ProductItem item in products) 
			{
				names[item.AppName] = 1;
			}
			ArrayList list = new ArrayList();
			list.AddRange(names.Keys);
			list.Sort();

			string print = "";
			foreach (string key in list) 
			{
				print += "   " + key + "\r\n";
			}
			ShowHelp("Supported products:", print);
		}

		/// <summary>
		/// Names are compared case-sensitively, so /APP:xtragrid does not match XtraGrid.
		/// </summary>
		protected virtual bool CheckApp(ArrayList appNames)
		{
			foreach (ProductItem item in products) 
			{
				foreach (string app in appNames) 
				{
					if (item.AppName == app ) 
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Works on one VS version at a time, taken from vsVersion. Exceptions end the whole pass
		/// silently, and the finally block still quits DTE.
		/// </summary>
		public virtual void Execute(string[] args)
		{
			DTE dte = null;
			try 
			{
				// Version 70 is captioned 2002, and every other value is captioned 2003.
				ShowHelp((RemoveAction ? "Removing" : "Registering") + " MS VS .NET " +
					(vsVersion == 70 ? "2002":"2003") + " Toolbox icons...", "");

				Type type = Type.GetTypeFromProgID(VisualStudioID(vsVersion), false);
				if (type == null)
					return;

				dte = Activator.CreateInstance(type) as DTE;
				if (dte == null) 
				{
					ShowHelp("*** Error:","Can' create dte instance : VS.NET version - " + vsVersion);
					return;
				}
				dte.ExecuteCommand("View.PropertiesWindow", "");
				// The Toolbox window is looked up by this GUID key, and its automation Object is
				// cast to ToolBox.
				Window win = dte.Windows.Item("{B1E99781-AB81-11D0-B683-00AA00A3EE26}");
				ToolBox box = win.Object as ToolBox;
				ToolBoxTabs tabs = box.ToolBoxTabs;

				// Only an empty path at this point turns on per-app lookup. An explicit /PATH: is
				// used for every app.
				if (path == "") 
				{
					autoDetectPath = true;
				}
				foreach (string appName in AppNames) 
				{
					if (autoDetectPath)
					{
						path = GetPath(appName);
					}

					string tName = "";
					// An explicit /TAB: puts every app on that tab. Otherwise each app goes to its
					// platform's tab name.
					if (TabName == "") 
					{
						tName = GetTabName(appName);
					}
					else 
					{
						tName = TabName;
					}

					ToolBoxTab tab = FindOrCreateTab(tabs, tName);
					// A null tab ends processing for all remaining apps, not just this one.
					if (tab == null) 
						return;
					
					tab.Activate();
					// Existing entries are removed first so that re-registering an app never
					// leaves duplicate entries.
					DestroyItems(tab, appName);
				
					// Without a known folder, as for an app listed in no platform and no /PATH:,
					// the run only removes entries.
					if (!RemoveAction && Path != "") 
					{
						AddItems(tab, appName);
					}
					
					// remove tab if empty
					try 
					{
						// A tab left with a single item is deleted, and any failure to delete it
						// is ignored.
						if (tab.ToolBoxItems.Count == 1) tab.Delete();
					}
					catch
					{
						// do nothing
					}
					// clean up the common tab
					if (tName != "Developer Express") 
					{
						tab = FindOrCreateTab(tabs, "Developer Express");
						if (tab == null) 
							return;
					
						tab.Activate();
						DestroyItems(tab, appName);
				
						if (tab.ToolBoxItems.Count == 1) tab.Delete();
					}
				}
			}
			catch (Exception)
			{
				// do nothing
			}
			finally
			{
				// Quit also after an early return or an exception, so no DTE instance is left
				// running.
				if (dte != null) dte.Quit();
			}
		}

		/// <summary>
		/// ToolBoxTabs is a COM collection indexed from 1 to Count. Names are matched exactly and
		/// case-sensitively, and a new tab is added when none matches.
		/// </summary>
		private ToolBoxTab FindOrCreateTab(ToolBoxTabs tabs, string name) 
		{
			if (tabs == null) 
				return null;

			for (int i = 1 ; i <= tabs.Count ; i++)
			{
				ToolBoxTab tabTemp = tabs.Item(i);
				if (tabTemp.Name == name) 
				{
					return tabTemp;
				}
			}
			return tabs.Add(name);
		}

		/// <summary>
		/// Adds one Toolbox entry for each product of appName, checks whether each add worked, and
		/// reports the number of failures at the end.
		/// </summary>
		private void AddItems(ToolBoxTab tab, string appName) 
		{
			int errCounter = 0;
			string item = "";

			foreach (ProductItem p in products) 
			{
				if (p.AppName == appName) 
				{
                    if (processingPlatform) 
					{
                        if (p.IsOldProduct) continue;
                    }

					// Without a path the assembly is named by its display name. With Path
					// "C:\Lib", GridControl becomes "DevExpress.XtraGrid.GridControl,
					// C:\Lib\DevExpress.XtraGrid.dll".
					string fileName = p.ComponentName + ", " + p.Assembly;
					if (Path.Length > 0) 
					{
						fileName = string.Format("{0}, {1}\\{2}.dll", p.ComponentName, Path, p.Assembly);
					}

                    
					// In platform mode, components whose DLL is absent from the folder are skipped
					// quietly instead of being counted as errors.
					if (processingPlatform && Path.Length > 0) 
					{
						// check for exists assembly
						if (!System.IO.File.Exists(string.Format("{0}\\{1}.dll", Path, p.Assembly))) continue;
					}
					

					// Success is judged only by the item count growing after Add, not by any
					// result from Add itself.
					int countBefore = tab.ToolBoxItems.Count;
					tab.ToolBoxItems.Add("", fileName, 
						EnvDTE.vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);

					item = ShortName(p.ComponentName);

					if (countBefore < tab.ToolBoxItems.Count) 
					{
						ShowHelp("", "created link: " + item);
					}
					else 
					{
						if (!processingPlatform) 
						{
							string s = "error link: " + item + " assembly: " + p.Assembly +
								" component name:" + p.ComponentName;

							ShowHelp("", s);
							errCounter++;
						}
					}
				}
			}
			if (errCounter > 0) 
			{
				ShowHelp("", string.Format(" * {0} error(s) during creation", errCounter));
			}
		}
		/// <summary>
		/// Walks the tab's items from last to first. It compares each item's Name with the short
		/// type name of every product of appName, deletes the first match and returns, so one call
		/// removes at most one item. Matching is by short name only, so a TextEdit entry is removed
		/// for either XtraEditors or XtraEditorsOld.
		/// </summary>
		private void DestroyItem(ToolBoxTab tab, string appName) 
		{
			string item = "";
			for (int n=tab.ToolBoxItems.Count; n>0 ; n--) 
			{
				ToolBoxItem itemTemp = tab.ToolBoxItems.Item(n);
				foreach (ProductItem p in products) 
				{
					if (p.AppName == appName) 
					{
						// Computes the same text as ShortName. That value is used for the
						// comparison, and item is used for the status message.
						string name = p.ComponentName;
						int ind = name.LastIndexOf(".");
						if (ind != -1) name = name.Substring(ind+1);
						item = ShortName(p.ComponentName);

						if (itemTemp.Name == name) 
						{
							itemTemp.Delete();
							ShowHelp("", "deleted link: " + item);
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Calls DestroyItem until a pass removes nothing. Three matching items take four calls,
		/// and the last call changes no count. Any exception stops the loop silently.
		/// </summary>
		private void DestroyItems(ToolBoxTab tab, string appName) 
		{
			try 
			{
				while (true) 
				{
					int before = tab.ToolBoxItems.Count;
					DestroyItem(tab, appName);
					if (before == tab.ToolBoxItems.Count) 
						break;
				}
			}
			catch
			{
				// do nothing
			}
		}

		/// <summary>
		/// The first platform whose list contains appName supplies the folder. "XtraGrid" gives the
		/// Win folder, and an unlisted name gives "".
		/// </summary>
		private string GetPath(string appName) 
		{
			foreach (Platform p in platforms) 
			{
				foreach (string productName in p.ProductNames) 
				{
					if (productName == appName) 
					{
						return p.Path;
					}
				}
			}
			return "";
		}
		/// <summary>
		/// "XPO" gives "Developer Express: General". An unlisted name falls back to TabName.
		/// </summary>
		private string GetTabName(string appName) 
		{
			foreach (Platform p in platforms) 
			{
				foreach (string productName in p.ProductNames) 
				{
					if (productName == appName) 
					{
						return p.ToolBoxPageName;
					}
				}
			}
			return TabName;
		}

		#endregion

		/// <summary>
		/// Built once on first use. Each entry gives a platform name, a Toolbox tab name, an
		/// install folder under Program Files or the common application data folder, and then the
		/// app names it covers.
		/// </summary>
		private Platform[] platforms 
		{
			get 
			{
				if (_platforms == null) 
				{
					_platforms = new Platform[] 
					{
						new Platform("General", "Developer Express: General", 
							Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\DevExpress\.NET\", 
							"XPO"),
                    
						new Platform("Win", "Developer Express: Win",
							Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\DevExpress\.NET\", 
							"XtraGrid", "XtraBarsOld", "XtraNavBar", "XtraTreeList", "XtraPrintingSystem", 
							"XtraVerticalGrid", "XtraEditorsOld", "XtraEditors", "XtraBars"),
                    
						new Platform("Web", "Developer Express: Web",
							Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\DevExpress\ASP.NET\", 
							"ASPxGrid", "ASPxNavigation"),

						new Platform("Web2", "Developer Express: Web v2",
							Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + @"\DevExpress\ASP.NET\", 
							"ASPxDataControls", "ASPxGrid2"),

						new Platform("CodeRush", "Developer Express: CodeRush",
							Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + 
							@"\Developer Express Inc\CodeRush for Visual Studio .NET\1.0\Bin\",
							"CodeRush")
					};
				}
				return _platforms;
			}
		}


		/// <summary>
		/// Built once on first use. Each entry ties an app name to one component's full type name
		/// and its assembly name, so an app name appears once per component. The XtraBarsOld and
		/// XtraEditorsOld entries passing true as their first argument are the ones skipped in
		/// platform mode.
		/// </summary>
		private ProductItem[] products
		{
			get 
			{
				if (_products == null) 
				{
					_products = new ProductItem[] 
					{
						new ProductItem("XtraGrid", "DevExpress.XtraGrid.GridControl", "DevExpress.XtraGrid"),
						new ProductItem("XtraGrid", "DevExpress.XtraGrid.Blending.XtraGridBlending", "DevExpress.XtraGrid"),
						new ProductItem(true, "XtraBarsOld", "DevExpress.XtraBars.BarManager", "DevExpress.XtraBars"),
						new ProductItem(true, "XtraBarsOld", "DevExpress.XtraBars.PopupMenu", "DevExpress.XtraBars"),
						new ProductItem(true, "XtraBarsOld", "DevExpress.XtraBars.PopupControlContainer", "DevExpress.XtraBars"),
						new ProductItem("XtraBars", "DevExpress.XtraBars.BarManager", "DevExpress.XtraBars"),
						new ProductItem("XtraBars", "DevExpress.XtraBars.PopupMenu", "DevExpress.XtraBars"),
						new ProductItem("XtraBars", "DevExpress.XtraBars.PopupControlContainer", "DevExpress.XtraBars"),
						new ProductItem("XtraBars", "DevExpress.XtraBars.BarAndDockingController", "DevExpress.XtraBars"),
						new ProductItem("XtraBars", "DevExpress.XtraBars.DefaultBarAndDockingController", "DevExpress.XtraBars"),
						new ProductItem("XtraBars", "DevExpress.XtraBars.Docking.DockManager", "DevExpress.XtraBars"),
						new ProductItem("XtraNavBar", "DevExpress.XtraNavBar.NavBarControl", "DevExpress.XtraNavBar"),
						new ProductItem("XtraTreeList", "DevExpress.XtraTreeList.TreeList", "DevExpress.XtraTreeList"),
						new ProductItem("XtraTreeList", "DevExpress.XtraTreeList.Blending.XtraTreeListBlending", "DevExpress.XtraTreeList"),
						new ProductItem("XtraPrintingSystem", "DevExpress.XtraPrinting.PrintingSystem", "DevExpress.XtraPrinting"),
						new ProductItem("XtraPrintingSystem", "DevExpress.XtraPrinting.Preview.PrintPreviewStatus", "DevExpress.XtraPrinting"),
						new ProductItem("XtraPrintingSystem", "DevExpress.XtraPrinting.Preview.PrintPreviewBar", "DevExpress.XtraPrinting"),
						new ProductItem("XtraPrintingSystem", "DevExpress.XtraPrinting.Control.PrintControl", "DevExpress.XtraPrinting"),
						new ProductItem("XtraVerticalGrid", "DevExpress.XtraVerticalGrid.VGridControl", "DevExpress.XtraVerticalGrid"),
						new ProductItem("XtraVerticalGrid", "DevExpress.XtraVerticalGrid.Blending.XtraVertGridBlending", "DevExpress.XtraVerticalGrid"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.TextEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.CheckEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.ButtonEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.SpinEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.ComboBox", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.PickImage", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.LookUpEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.DateEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.CalcEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.ColorEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.ImageEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.MemoExEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.PictureEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.MemoEdit", "DevExpress.XtraEditors"),
						new ProductItem(true, "XtraEditorsOld", "DevExpress.XtraEditors.ProgressBar", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.SimpleButton", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.TextEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.ButtonEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.ComboBoxEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.CheckEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.SpinEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.CalcEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.ColorEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.LookUpEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.DateEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.TimeEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.HyperLinkEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.MRUEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.MemoEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.MemoExEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.PictureEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.ImageEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.ImageComboBoxEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.PopupContainerEdit", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.PopupContainerControl", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.ListBoxControl", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.ImageListBoxControl", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.CheckedListBoxControl", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.ProgressBarControl", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.RadioGroup", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.DataNavigator", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.ControlNavigator", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.HScrollBar", "DevExpress.Utils"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.VScrollBar", "DevExpress.Utils"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.Repository.PersistentRepository", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.XtraEditors.StyleController", "DevExpress.XtraEditors"),
						new ProductItem("XtraEditors", "DevExpress.Utils.ToolTipController", "DevExpress.Utils"),
						new ProductItem("XtraEditors", "DevExpress.LookAndFeel.DefaultLookAndFeel", "DevExpress.Utils"),
						new ProductItem("XtraEditorsOld", "DevExpress.XtraEditors.Controls.StyleController", "DevExpress.XtraEditors.Core"),
						new ProductItem("XtraEditorsOld", "DevExpress.XtraEditors.Controls.DBNavigatorBar", "DevExpress.XtraEditors"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxLabel", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxTextBox", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxButton", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxButtonEdit", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxHyperLink", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxDropDownList", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxListBox", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxCheckBox", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxRadioButtonList", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxImage", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxDateEdit", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxCalendar", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxMemo", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxLookup", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxSpinEdit", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxBinaryImage", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxDataNavigator", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxDataController", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxDataControls", "DevExpress.Web.ASPxDataControls.ASPxLookAndFeelController", "DevExpress.Web.ASPxDataControls"),
						new ProductItem("ASPxGrid2", "DevExpress.Web.ASPxGrid.ASPxGrid", "DevExpress.Web.ASPxGrid2"),
						new ProductItem("ASPxNavigation", "DevExpress.Web.Menus.MainMenu", "DevExpress.Web.Menus"),
						new ProductItem("ASPxNavigation", "DevExpress.Web.Menus.ContextMenu", "DevExpress.Web.Menus"),
						new ProductItem("ASPxNavigation", "DevExpress.Web.PopupControl.PopupControl", "DevExpress.Web.PopupControl"),
						new ProductItem("ASPxNavigation", "DevExpress.Web.NavBar.NavBar", "DevExpress.Web.NavBar"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Core.Action", "DevExpress.CodeRush.Core"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Core.TextCommand", "DevExpress.CodeRush.Core"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Extensions.IntellassistExtension", "DevExpress.CodeRush.Extensions"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Extensions.ContextProvider", "DevExpress.CodeRush.Extensions"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Extensions.LanguageExtension", "DevExpress.CodeRush.Extensions"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Extensions.SelectionInversionExtension", "DevExpress.CodeRush.Extensions"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Extensions.SmartPasteExtension", "DevExpress.CodeRush.Extensions"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Extensions.StringProvider", "DevExpress.CodeRush.Extensions"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Extensions.TutorialContentProvider", "DevExpress.CodeRush.Extensions"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Extensions.TutorialPageProvider", "DevExpress.CodeRush.Extensions"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.Extensions.DuplicateLineExtension", "DevExpress.CodeRush.Extensions"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.PlugInCore.ActionHint", "DevExpress.CodeRush.PlugInCore"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.PlugInCore.AnimatedArrow", "DevExpress.CodeRush.PlugInCore"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.PlugInCore.AnimationFrame", "DevExpress.CodeRush.PlugInCore"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.PlugInCore.CodeRushEvents", "DevExpress.CodeRush.PlugInCore"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.PlugInCore.LocatorBeacon", "DevExpress.CodeRush.PlugInCore"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.PlugInCore.SourceRangeHighlight", "DevExpress.CodeRush.PlugInCore"),
						new ProductItem("CodeRush", "DevExpress.CodeRush.UserControls.ContextPicker", "DevExpress.CodeRush.UserControls"),
						new ProductItem("XPO", "DevExpress.Xpo.Session", "DevExpress.XPO"),
						new ProductItem("XPO", "DevExpress.Xpo.XPCollection", "DevExpress.XPO"),
						new ProductItem("XPO", "DevExpress.Xpo.XPPageSelector", "DevExpress.XPO"),
						new ProductItem("XPO", "DevExpress.Xpo.XtraData.XpoXtraDataAdapter", "DevExpress.XPO.XtraData")
					};

				}
				return _products;
			}
		}

	}
}

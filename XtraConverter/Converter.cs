/*
 * Command-line entry point that drives a Visual Studio automation instance to convert a solution
 * or project. Main runs console mode when an argument starts with "/C"; otherwise it shows the
 * window form around a WinConverter. Execute picks the Visual Studio version, starts DTE and opens
 * the solution, wrapping a single project file in a new solution first. It then walks projects,
 * nested project items, namespaces and classes, and hands each class to a fresh ClassConverter.
 * Actions reported by the class converters and by reference edits are totalled by description and
 * printed once the walk ends.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using VSLangProj;
using System.Reflection;
using System.Text;

namespace XtraConverter
{
	public class Converter : IDisposable
	{
		/// <summary>
		/// Maps an action description to the accumulated int count of times it was applied.
		/// </summary>
		private Hashtable actionCounter = new Hashtable();

		protected DTE dte = null;
		/// <summary>
		/// In LoadDTE, 70 selects the "VisualStudio.DTE.7" ProgID and any other value selects
		/// "VisualStudio.DTE.7.1".
		/// </summary>
		protected int vsVersion = 70;

		[STAThread]
		private static void Main(string[] args)
		{
			bool consoleMode = false;
			// The test ignores case, so "/c" and "/Console" both choose console mode.
			foreach(string arg in args) if(arg.ToUpper().StartsWith("/C")) consoleMode = true;

			Converter converter = null;
			try
			{
				if(consoleMode)
				{
					converter = new Converter();
					converter.Execute(args);
				} 
				else
				{
					converter = new WinConverter(args);
					MainForm form = new MainForm(converter as WinConverter);
					System.Windows.Forms.Application.Run(form);
				}
			}
			finally
			{
				// Disposed in finally, so the DTE instance is quit even when conversion throws.
				if(converter != null) converter.Dispose();
			}
		}

		public int VSVersion { get { return vsVersion; } set { vsVersion = value; } }

		/// <summary>
		/// The first "/70" or "/71" argument wins. Without one, the registered ProgIDs are probed
		/// for 70 and then 71, stopping at the first found; if neither is registered the loop
		/// leaves vsVersion at 72.
		/// </summary>
		protected virtual void CalcVsVersion(string[] args)
		{
			foreach(String arg in args)
			{
				if(arg == "/70")
				{
					vsVersion = 70;
					return;
				}
				if(arg == "/71")
				{
					vsVersion = 71;
					return;
				}
			}
			vsVersion = 70;
			while(vsVersion < 72)
			{
				Type type = Type.GetTypeFromProgID(vsVersion == 70 ? "VisualStudio.DTE.7" : "VisualStudio.DTE.7.1", false);
				if(type != null) return;
				vsVersion++;
			}
		}

		public virtual void Dispose()
		{
			if(Dte != null)
			{
				// Revoke pairs with the Register in LoadDTE, which runs only after a DTE was
				// created. Clearing dte afterwards makes a second Dispose do nothing.
				MessageFilter.Revoke();
				Dte.Quit();
			}
			dte = null;
		}

		public virtual void Execute(string[] args)
		{
			CalcVsVersion(args);
			PrintCopyRight();

			// The fallback path is never converted, because an empty argument list returns right
			// after the usage message. The file is the first argument that is none of the switches.
			string fileName = args.Length == 0 ? @"C:\CSharp\DevExpress.XtraConverter\Test\DetailCardView.csproj" : Array.Find(args, arg => arg != "/70" && arg != "/71" && !arg.ToUpper().StartsWith("/C")) ?? args[0];
			if(args.Length == 0)
			{
				WriteLine("Usage: XtraConverter <VS.sln or VS.vbproj or VS.csproj filename>");
				return;
			}
		
			if(!LoadDTE()) return;

			// Made full before the working directory moves, so a relative name still finds the file.
			fileName = Path.GetFullPath(fileName);
			// The previous working directory is restored in finally, even if conversion fails.
			string currentPath = Directory.GetCurrentDirectory();
			try
			{
				string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
				Directory.SetCurrentDirectory(dir);
				ConvertSolution(Path.GetFullPath(fileName));
			}
			finally
			{
				Directory.SetCurrentDirectory(currentPath);
			}
		}

		public virtual bool LoadDTE() 
		{
			// An already loaded instance is reused.
			if(Dte != null) return true;
			WriteLine("Loading DTE...");
			Type type = Type.GetTypeFromProgID(vsVersion == 70 ? "VisualStudio.DTE.7" : "VisualStudio.DTE.7.1", false);
			if(type != null) dte = Activator.CreateInstance(type) as DTE;

			if(type == null || dte == null)
			{
				WriteLine("*** Error: Can' create dte instance");
				return false;
			} else 
			{
				MessageFilter.Register();
				return true;
			}
		}

		protected virtual string GetCopyRight() 
		{
			return String.Format("XtraProducts v1 to v2 Converter [beta] (c) DorreNex, Build " + Assembly.GetExecutingAssembly().GetName().Version.ToString());
		}
		protected virtual void PrintCopyRight()
		{
			WriteLine(GetCopyRight());
		}
		protected virtual void WriteLine(string text) { Console.WriteLine(text); }

		protected Hashtable ActionCounter { get { return actionCounter; } }

		/// <summary>
		/// The extension is lower-cased first, so "App.CSPROJ" also counts as a project.
		/// </summary>
		protected virtual bool IsProjectFile(string fileName)
		{
			string ext = Path.GetExtension(fileName).ToLower();
			return ext == ".csproj" || ext == ".vbproj";
		}
		public virtual void ConvertSolution(string fileName)
		{
			// Any open solution is closed without saving before the new one is opened.
			if(Dte != null) Dte.Solution.Close(false);
			try 
			{
				if(IsProjectFile(fileName)) 
				{
					// A project file is wrapped in a new solution named "$$Convert.sln" created in
					// the project's folder.
					Dte.Solution.Create(Path.GetDirectoryName(fileName), "$$Convert.sln");
					Dte.Solution.AddFromFile(fileName, false);
					fileName = Path.GetFullPath(Path.GetDirectoryName(fileName)) + @"\$$Convert.sln"; 
				} else Dte.Solution.Open(fileName); 
			}
			catch(Exception e) 
			{
				WriteLine(String.Format("Error: Cant open solution {0} ({1})", fileName, e.Message));
				return;
			}

			ConvertProjects();
			PrintStatistics();
			// Closing with true saves the solution along with the converted changes.
			Dte.Solution.Close(true);
			WriteLine("Done!");
		}

		protected void PrintStatistics()
		{
			// Entries are sorted as whole strings, for example "Reference Add: X, Applied 1
			// time(s)".
			if(ActionCounter.Count == 0) return;
			ArrayList colls = new ArrayList();
			foreach(DictionaryEntry entry in ActionCounter)
				colls.Add(String.Format("{0}, Applied {1} time(s)", entry.Key, entry.Value));
			colls.Sort();
			foreach(string s in colls) WriteLine(String.Format(" # Action {0}", s));
		}

		protected void ConvertProjects()
		{
			for(int i = 1; i <= Dte.Solution.Projects.Count; i++)
				ConvertProject(Dte.Solution.Projects.Item(i));
		}

		protected void ConvertProject(Project project)
		{
			UpdateProjectReferences(project);
			ConvertProjectItems(project.ProjectItems);
		}

		protected void ConvertProjectItems(ProjectItems items)
		{
			if(items == null) return;
			for(int i = 1; i <= items.Count; i++)
			{
				ProjectItem item = items.Item(i);
				// Child items are visited first. An item whose Object is not a VSProjectItem is
				// skipped, but its children are still converted.
				ConvertProjectItems(item.ProjectItems);
				VSProjectItem vsitem = item.Object as VSProjectItem;
				if(vsitem == null) continue;
				ConvertProjectItem(vsitem);
			}
		}

		protected virtual void UpdateProjectReferences(Project project)
		{
			// Only projects whose Object is a VSProject have their references updated.
			if(!(project.Object is VSProject)) return;
			VSProject vsProj = (VSProject)project.Object;

			RemoveReference(vsProj, "DevExpress.XtraEditors.Core");

			// The Data reference is added only when a Grid reference is present.
			if(vsProj.References.Find("DevExpress.XtraGrid") != null) AddReference(vsProj, "DevExpress.Data");
		}

		protected virtual void RemoveReference(VSLangProj.VSProject vsProj, string name)
		{
			Reference r = vsProj.References.Find(name);
			if(r == null) return;
			r.Remove();
			// An action is reported only when the reference existed and was removed.
			OnConvert_ActionApplied(this, new StepInfoEventArgs(new ConvertStepInfo("Reference Remove: " + name, null, null), 1));
		}
		protected virtual void AddReference(VSLangProj.VSProject vsProj, string name)
		{
			vsProj.References.Add(name);
			OnConvert_ActionApplied(this, new StepInfoEventArgs(new ConvertStepInfo("Reference Add: " + name, null, null), 1));
		}

		protected virtual void ConvertProjectItem(VSLangProj.VSProjectItem item)
		{
			FileCodeModel model = item.ProjectItem.FileCodeModel;
			// Items without a code model, such as non-code files, are skipped.
			if(model == null) return;
			for(int i = 1; i <= model.CodeElements.Count; i++)
			{
				CodeElement celt = model.CodeElements.Item(i);
				// Only top-level namespaces and classes are handled here; nested namespaces are
				// reached through ConvertNamespace.
				if(celt.Kind == vsCMElement.vsCMElementNamespace) ConvertNamespace(model, celt as CodeNamespace);
				if(celt.Kind == vsCMElement.vsCMElementClass) ConvertClass(model, celt);
			}
		}

		protected virtual void ConvertNamespace(FileCodeModel model, CodeNamespace celtNamespace)
		{
			if(celtNamespace == null) return;
			for(int i = 1; i <= celtNamespace.Members.Count; i++)
			{
				CodeElement celt = celtNamespace.Members.Item(i);
				if(celt.Kind == vsCMElement.vsCMElementClass) ConvertClass(model, celt);
				if(celt.Kind == vsCMElement.vsCMElementNamespace) ConvertNamespace(model, celt as CodeNamespace);
			}
		}

		protected virtual void ConvertClass(FileCodeModel model, CodeElement celtClass)
		{
			// A new ClassConverter for each class keeps its variable lists and type cache from
			// carrying over between classes.
			ClassConverter converter = new ClassConverter(Dte, model, celtClass as CodeClass, celtClass as CodeType);
			try 
			{
				WriteLine(String.Format(" # Processing class: {0}", celtClass.FullName));
				converter.ActionApplied += new StepInfoEventHandler(OnConvert_ActionApplied);
				converter.Process += new EventHandler(OnConvert_Process);
				converter.Convert();
			} 
			finally 
			{
				converter.ActionApplied -= new StepInfoEventHandler(OnConvert_ActionApplied);
				converter.Process -= new EventHandler(OnConvert_Process);
			}
		}

		/// <summary>
		/// Empty by default; subclasses can override it to show progress.
		/// </summary>
		protected virtual void OnConvert_Process(object sender, EventArgs e)
		{
		}

		protected virtual void OnConvert_ActionApplied(object sender, StepInfoEventArgs e)
		{
			// The key starts at 0 on first use and then grows by each report's Count, so two
			// reports with Count 1 give 2.
			if(!ActionCounter.ContainsKey(e.Step.Description)) ActionCounter[e.Step.Description] = 0;
			ActionCounter[e.Step.Description] = (int)ActionCounter[e.Step.Description] + e.Count;
		}

		public virtual DTE Dte { get { return dte; } }
	}
}

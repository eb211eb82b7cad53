// Stands in for Visual Studio, whose automation object (DTE) part 015's converter drives: the
// solution, its projects and their C# or VB files are read from disk and written back when the
// solution is closed with saving. Only the members the converter calls work; every other member
// throws NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using EnvDTE;
using static VsAutomation.Automation;

namespace VsAutomation {
	static class Automation {
		internal static NotImplementedException NotServed => new NotImplementedException();
	}

	public class VsDte : DTE {
		readonly VsSolution solution = new VsSolution();
		public Solution Solution => solution;
		public void Quit() { solution.Close(false); }

		public string Name => throw NotServed;
		public string FileName => throw NotServed;
		public string Version => throw NotServed;
		public object CommandBars => throw NotServed;
		public Windows Windows => throw NotServed;
		public Events Events => throw NotServed;
		public AddIns AddIns => throw NotServed;
		public Window MainWindow => throw NotServed;
		public Window ActiveWindow => throw NotServed;
		public vsDisplay DisplayMode { get => throw NotServed; set => throw NotServed; }
		public Commands Commands => throw NotServed;
		public Properties get_Properties(string Category, string Page) => throw NotServed;
		public SelectedItems SelectedItems => throw NotServed;
		public string CommandLineArguments => throw NotServed;
		public bool get_IsOpenFile(string ViewKind, string FileName) => throw NotServed;
		public DTE DTE => throw NotServed;
		public int LocaleID => throw NotServed;
		public WindowConfigurations WindowConfigurations => throw NotServed;
		public Documents Documents => throw NotServed;
		public Document ActiveDocument => throw NotServed;
		public Globals Globals => throw NotServed;
		public StatusBar StatusBar => throw NotServed;
		public string FullName => throw NotServed;
		public bool UserControl { get => throw NotServed; set => throw NotServed; }
		public ObjectExtenders ObjectExtenders => throw NotServed;
		public Find Find => throw NotServed;
		public vsIDEMode Mode => throw NotServed;
		public ItemOperations ItemOperations => throw NotServed;
		public UndoContext UndoContext => throw NotServed;
		public Macros Macros => throw NotServed;
		public object ActiveSolutionProjects => throw NotServed;
		public DTE MacrosIDE => throw NotServed;
		public string RegistryRoot => throw NotServed;
		public DTE Application => throw NotServed;
		public ContextAttributes ContextAttributes => throw NotServed;
		public SourceControl SourceControl => throw NotServed;
		public bool SuppressUI { get => throw NotServed; set => throw NotServed; }
		public Debugger Debugger => throw NotServed;
		public string Edition => throw NotServed;
		public object GetObject(string Name) => throw NotServed;
		public Window OpenFile(string ViewKind, string FileName) => throw NotServed;
		public void ExecuteCommand(string CommandName, string CommandArgs) => throw NotServed;
		public wizardResult LaunchWizard(string VSZFile, ref object[] ContextParams) => throw NotServed;
		public string SatelliteDllPath(string Path, string Name) => throw NotServed;
	}

	/// <summary>The open solution, which is also its own collection of projects.</summary>
	public class VsSolution : Solution, Projects {
		string fileName;
		bool changed;
		readonly List<VsProject> projects = new List<VsProject>();

		public void Open(string FileName) {
			Close(false);
			fileName = Path.GetFullPath(FileName);
			foreach(string line in File.ReadAllLines(fileName)) {
				Match match = Regex.Match(line, "^Project\\(\"[^\"]*\"\\)\\s*=\\s*\"[^\"]*\",\\s*\"([^\"]*)\"");
				string path = match.Success ? Path.Combine(Path.GetDirectoryName(fileName), match.Groups[1].Value.Replace('\\', Path.DirectorySeparatorChar)) : "";
				// Solution folders and web projects are no project files.
				if(File.Exists(path)) projects.Add(new VsProject(path));
			}
		}

		public void Create(string Destination, string Name) {
			Close(false);
			fileName = Path.Combine(Path.GetFullPath(Destination), Name);
			changed = true;
		}

		/// <summary>
		/// Exclusive is ignored and the project always joins the open solution. When it is true,
		/// Visual Studio instead closes the current solution and puts the project in a new one.
		/// </summary>
		public Project AddFromFile(string FileName, bool Exclusive) {
			VsProject project = new VsProject(Path.GetFullPath(FileName));
			projects.Add(project);
			changed = true;
			return project;
		}

		public void Close(bool SaveFirst) {
			if(SaveFirst) {
				foreach(VsProject project in projects) project.SaveChanges();
				if(changed) WriteSolution();
			}
			projects.Clear();
			changed = false;
		}

		void WriteSolution() {
			// Only Project entries and an empty Global block are written, unlike Visual Studio,
			// which also records the solution's configurations in Global sections.
			string text = "Microsoft Visual Studio Solution File, Format Version 8.00\r\n";
			foreach(VsProject project in projects) {
				string path = Uri.UnescapeDataString(new Uri(fileName).MakeRelativeUri(new Uri(project.FilePath)).ToString()).Replace('/', '\\');
				text += string.Format("Project(\"{0}\") = \"{1}\", \"{2}\", \"{3}\"\r\nEndProject\r\n", project.KindGuid, Path.GetFileNameWithoutExtension(path), path, project.Guid);
			}
			File.WriteAllText(fileName, text + "Global\r\nEndGlobal\r\n");
		}

		public Projects Projects => this;
		public int Count => projects.Count;
		/// <summary>
		/// The index is cast to int, so only a project's number, counted from 1, works. Visual
		/// Studio also accepts a project's unique name, which throws InvalidCastException here.
		/// </summary>
		public Project Item(object index) => projects[(int)index - 1];

		public DTE DTE => throw NotServed;
		public DTE Parent => throw NotServed;
		public string FileName => throw NotServed;
		public Properties Properties => throw NotServed;
		public bool IsDirty { get => throw NotServed; set => throw NotServed; }
		public string get_TemplatePath(string ProjectType) => throw NotServed;
		public string FullName => throw NotServed;
		public bool Saved { get => throw NotServed; set => throw NotServed; }
		public Globals Globals => throw NotServed;
		public AddIns AddIns => throw NotServed;
		public object get_Extender(string ExtenderName) => throw NotServed;
		public object ExtenderNames => throw NotServed;
		public string ExtenderCATID => throw NotServed;
		public bool IsOpen => throw NotServed;
		public SolutionBuild SolutionBuild => throw NotServed;
		public string Kind => throw NotServed;
		public IEnumerator GetEnumerator() => throw NotServed;
		public void SaveAs(string FileName) => throw NotServed;
		public Project AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) => throw NotServed;
		public void Remove(Project proj) => throw NotServed;
		public ProjectItem FindProjectItem(string FileName) => throw NotServed;
		public string ProjectItemsTemplatePath(string ProjectKind) => throw NotServed;
	}
}

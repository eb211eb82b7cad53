// Stands in for Visual Studio's projects: a project file of Visual Studio .NET (2002/2003), its
// files and folders (Files/Include) and its references (References), which the converter removes
// and adds. Only the members the converter calls work; every other member throws
// NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using EnvDTE;
using VSLangProj;
using static VsAutomation.Automation;

namespace VsAutomation {
	/// <summary>A .csproj or .vbproj file, which is also its language's view of itself (VSProject).</summary>
	public class VsProject : Project, VSProject {
		internal readonly string FilePath;
		internal readonly XmlDocument Document = new XmlDocument { PreserveWhitespace = true };
		internal bool Changed;
		internal readonly List<VsFileCodeModel> Models = new List<VsFileCodeModel>();
		readonly VsProjectItems items = new VsProjectItems();

		public VsProject(string fileName) {
			FilePath = fileName;
			Document.Load(fileName);
			// Each part of a file's relative path is an item, so a file in a folder is an item of
			// the folder's item.
			foreach(XmlElement file in Document.SelectNodes("//Files/Include/*[@RelPath]")) {
				VsProjectItems parent = items;
				string path = Path.GetDirectoryName(fileName);
				foreach(string part in file.GetAttribute("RelPath").Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries)) {
					path = Path.Combine(path, part);
					VsProjectItem item = parent.List.Find(i => i.FilePath == path);
					if(item == null) parent.List.Add(item = new VsProjectItem(this, path));
					parent = item.Items;
				}
			}
		}

		internal string KindGuid => FilePath.EndsWith(".vbproj", StringComparison.OrdinalIgnoreCase) ? PrjKind.prjKindVBProject : PrjKind.prjKindCSharpProject;
		internal string Guid => Document.SelectSingleNode("//@ProjectGuid")?.Value;

		internal void SaveChanges() {
			foreach(VsFileCodeModel model in Models) model.SaveChanges();
			if(Changed) Document.Save(FilePath);
			Changed = false;
		}

		public object Object => this;
		public ProjectItems ProjectItems => items;
		public References References => new VsReferences(this);

		public string Name { get => throw NotServed; set => throw NotServed; }
		public string FileName => throw NotServed;
		public bool IsDirty { get => throw NotServed; set => throw NotServed; }
		public Projects Collection => throw NotServed;
		public DTE DTE => throw NotServed;
		public string Kind => throw NotServed;
		public Properties Properties => throw NotServed;
		public string UniqueName => throw NotServed;
		public object get_Extender(string ExtenderName) => throw NotServed;
		public object ExtenderNames => throw NotServed;
		public string ExtenderCATID => throw NotServed;
		public string FullName => throw NotServed;
		public bool Saved { get => throw NotServed; set => throw NotServed; }
		public ConfigurationManager ConfigurationManager => throw NotServed;
		public Globals Globals => throw NotServed;
		public ProjectItem ParentProjectItem => throw NotServed;
		public CodeModel CodeModel => throw NotServed;
		public void SaveAs(string NewFileName) => throw NotServed;
		public void Save(string FileName) => throw NotServed;
		public void Delete() => throw NotServed;
		public BuildManager BuildManager => throw NotServed;
		public Project Project => throw NotServed;
		public ProjectItem WebReferencesFolder => throw NotServed;
		public string TemplatePath => throw NotServed;
		public bool WorkOffline { get => throw NotServed; set => throw NotServed; }
		public Imports Imports => throw NotServed;
		public VSProjectEvents Events => throw NotServed;
		public ProjectItem CreateWebReferencesFolder() => throw NotServed;
		public ProjectItem AddWebReference(string bstrUrl) => throw NotServed;
		public void Refresh() => throw NotServed;
		public void CopyProject(string bstrDestFolder, string bstrDestUNCPath, prjCopyProjectOption copyProjectOption, string bstrUsername, string bstrPassword) => throw NotServed;
		public void Exec(prjExecCommand command, int bSuppressUI, object varIn, out object pVarOut) => throw NotServed;
		public void GenerateKeyPairFiles(string strPublicPrivateFile, string strPublicOnlyFile) => throw NotServed;
		public string GetUniqueFilename(object pDispatch, string bstrRoot, string bstrDesiredExt) => throw NotServed;
	}

	public class VsProjectItems : ProjectItems {
		internal readonly List<VsProjectItem> List = new List<VsProjectItem>();
		public int Count => List.Count;
		/// <summary>
		/// The index is cast to int, so an item can only be picked by its number, counted from 1.
		/// Visual Studio also accepts the item's name here, which throws InvalidCastException in
		/// this stub.
		/// </summary>
		public ProjectItem Item(object index) => List[(int)index - 1];

		public object Parent => throw NotServed;
		public DTE DTE => throw NotServed;
		public string Kind => throw NotServed;
		public Project ContainingProject => throw NotServed;
		public IEnumerator GetEnumerator() => throw NotServed;
		public ProjectItem AddFromFile(string FileName) => throw NotServed;
		public ProjectItem AddFromTemplate(string FileName, string Name) => throw NotServed;
		public ProjectItem AddFromDirectory(string Directory) => throw NotServed;
		public ProjectItem AddFolder(string Name, string Kind) => throw NotServed;
		public ProjectItem AddFromFileCopy(string FilePath) => throw NotServed;
	}

	/// <summary>A file or folder of a project, which is also its language's view of itself (VSProjectItem).</summary>
	public class VsProjectItem : ProjectItem, VSProjectItem {
		internal readonly string FilePath;
		internal readonly VsProjectItems Items = new VsProjectItems();
		readonly VsProject project;
		VsFileCodeModel model;

		public VsProjectItem(VsProject project, string path) {
			this.project = project;
			FilePath = path;
		}

		/// <summary>Read once from the file; C# and VB files have one, other items none.</summary>
		public FileCodeModel FileCodeModel {
			get {
				string extension = Path.GetExtension(FilePath).ToLower();
				if(model == null && (extension == ".cs" || extension == ".vb")) project.Models.Add(model = new VsFileCodeModel(FilePath));
				return model;
			}
		}
		public ProjectItems ProjectItems => Items;
		public object Object => this;
		public ProjectItem ProjectItem => this;

		public bool IsDirty { get => throw NotServed; set => throw NotServed; }
		public string get_FileNames(short index) => throw NotServed;
		public short FileCount => throw NotServed;
		public string Name { get => throw NotServed; set => throw NotServed; }
		public ProjectItems Collection => throw NotServed;
		public Properties Properties => throw NotServed;
		public DTE DTE => throw NotServed;
		public string Kind => throw NotServed;
		public bool get_IsOpen(string ViewKind) => throw NotServed;
		public object get_Extender(string ExtenderName) => throw NotServed;
		public object ExtenderNames => throw NotServed;
		public string ExtenderCATID => throw NotServed;
		public bool Saved { get => throw NotServed; set => throw NotServed; }
		public ConfigurationManager ConfigurationManager => throw NotServed;
		public Document Document => throw NotServed;
		public Project SubProject => throw NotServed;
		public Project ContainingProject => throw NotServed;
		public bool SaveAs(string NewFileName) => throw NotServed;
		public Window Open(string ViewKind) => throw NotServed;
		public void Remove() => throw NotServed;
		public void ExpandView() => throw NotServed;
		public void Save(string FileName) => throw NotServed;
		public void Delete() => throw NotServed;
		public void RunCustomTool() => throw NotServed;
	}

	/// <summary>The References entries of the project file, found by assembly name.</summary>
	public class VsReferences : References {
		readonly VsProject project;
		public VsReferences(VsProject project) { this.project = project; }

		public Reference Find(string bstrIdentity) {
			foreach(XmlElement element in project.Document.SelectNodes("//References/Reference"))
				if(element.GetAttribute("AssemblyName") == bstrIdentity) return new VsReference(project, element);
			return null;
		}

		/// <summary>Takes an assembly's name; the entry goes on a line of its own.</summary>
		public Reference Add(string bstrPath) {
			Reference found = Find(bstrPath);
			if(found != null) return found;
			XmlElement element = project.Document.CreateElement("Reference");
			element.SetAttribute("Name", bstrPath);
			element.SetAttribute("AssemblyName", bstrPath);
			XmlNode references = project.Document.SelectSingleNode("//References"), last = references.SelectSingleNode("Reference[last()]");
			if(last == null) references.AppendChild(element);
			else {
				references.InsertAfter(element, last);
				if(last.PreviousSibling is XmlWhitespace) references.InsertAfter(last.PreviousSibling.Clone(), last);
			}
			project.Changed = true;
			return new VsReference(project, element);
		}

		public DTE DTE => throw NotServed;
		public object Parent => throw NotServed;
		public Project ContainingProject => throw NotServed;
		public int Count => throw NotServed;
		public Reference Item(object index) => throw NotServed;
		public IEnumerator GetEnumerator() => throw NotServed;
		public Reference AddActiveX(string bstrTypeLibGuid, int lMajorVer, int lMinorVer, int lLocaleId, string bstrWrapperTool) => throw NotServed;
		public Reference AddProject(Project pProject) => throw NotServed;
	}

	public class VsReference : Reference {
		readonly VsProject project;
		readonly XmlElement element;
		public VsReference(VsProject project, XmlElement element) {
			this.project = project;
			this.element = element;
		}

		/// <summary>The entry goes with the line break and indentation before it.</summary>
		public void Remove() {
			if(element.PreviousSibling is XmlWhitespace) element.ParentNode.RemoveChild(element.PreviousSibling);
			element.ParentNode.RemoveChild(element);
			project.Changed = true;
		}

		public DTE DTE => throw NotServed;
		public References Collection => throw NotServed;
		public Project ContainingProject => throw NotServed;
		public string Name => throw NotServed;
		public prjReferenceType Type => throw NotServed;
		public string Identity => throw NotServed;
		public string Path => throw NotServed;
		public string Description => throw NotServed;
		public string Culture => throw NotServed;
		public int MajorVersion => throw NotServed;
		public int MinorVersion => throw NotServed;
		public int RevisionNumber => throw NotServed;
		public int BuildNumber => throw NotServed;
		public bool StrongName => throw NotServed;
		public Project SourceProject => throw NotServed;
		public bool CopyLocal { get => throw NotServed; set => throw NotServed; }
		public object get_Extender(string ExtenderName) => throw NotServed;
		public object ExtenderNames => throw NotServed;
		public string ExtenderCATID => throw NotServed;
		public string PublicKeyToken => throw NotServed;
		public string Version => throw NotServed;
	}
}

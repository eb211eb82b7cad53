/*
 * Registers one item wizard with each detected Visual Studio version. It writes a .vsz launcher
 * file into the item templates folder named in the registry, plus a one-line registration file in
 * a subfolder of that folder. All registry lookups go through ProjectRegistryKey, which reads
 * currentCfg, so these members work only while the base loop has set a configuration. Uninstall
 * and rollback delete both files. Subclasses can change the .vsz contents through
 * WriteConfigFile(StreamWriter) and use WizardsTemplatesDir to place extra files.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Windows.Forms;

namespace DevExpress.Xpo.Installers {
	internal class WizardInstaller : VisualStudioFeatureInstaller  {
		string projectGUID;
		string packageGUID;
		string localProjectItemsFolderName;
		string localProjectTemplateFileName;
		protected string wizardClassFullName;
		string wizardShortName;
		string wizardDescription;
		string defaultFileName;
		protected string fileExt;
		int wizardIconResID;
		int wizardItemIndex;
		protected bool wizardUI;
		protected string wizardProjectType;

		/// <summary>
		/// This is a path under HKEY_LOCAL_MACHINE, built from the active version's Projects key
		/// and the project GUID.
		/// </summary>
		protected string ProjectRegistryKey { get { return currentCfg.ProjectsRegistryKey + @"\" + projectGUID; } }
		/// <summary>
		/// Logs the error and shows it in a message box but does not rethrow, so a failed delete
		/// does not stop uninstall or rollback.
		/// </summary>
		void ProcessException(Exception e) {
			LogException(e);
			MessageBox.Show(string.Format("\"{0}\" Wizard installation. An error occurred: {1}", wizardClassFullName, e));
		}

		/// <summary>
		/// Builds a pipe-separated line. With class "A.B", short name "Rep", index 3, icon 101,
		/// default name "Report1" and extension "cs", it reads ..\A.B.vsz|
		/// |Rep|3|&lt;description&gt;|&lt;package&gt;|101|0|Report1.cs. The leading ..\ points from
		/// the item subfolder back up to TemplatesPath, where VSZFileName is written.
		/// </summary>
		string WizardRegistrationLine {
			get {
				string rel_dir = @"..\";
				return rel_dir + wizardClassFullName + ".vsz| |" + wizardShortName + "|" + wizardItemIndex.ToString() + "|" +
					wizardDescription + "|" + packageGUID + "|" + wizardIconResID.ToString() + "|0|" + defaultFileName + "." + fileExt;
			}
		}

		protected string VSZFileName {
			get {
				string dir = TemplatesPath;
				if(dir == string.Empty)
					return string.Empty;
				return Path.Combine(dir, wizardClassFullName) + ".vsz";
			}
		}
		bool IsProjectInstalled {
			get {
				return TemplatesPath != string.Empty;
			}
		}
		/// <summary>
		/// Returns the ItemTemplatesDir value, or an empty string when the key or the value is
		/// absent; a value that is not a string makes the cast throw.
		/// </summary>
		string TemplatesPath {
			get {
				Microsoft.Win32.RegistryKey projAdvRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ProjectRegistryKey);
				if(projAdvRegKey != null) {
					object val = projAdvRegKey.GetValue("ItemTemplatesDir");
					projAdvRegKey.Close();
					if(val == null) return string.Empty;
					return (string)val;
				}
				return string.Empty;
			}
		}
		/// <summary>
		/// Throws if the project key is missing. When WizardsTemplatesDir is empty, it uses
		/// ProjectTemplatesDir with its last segment replaced, so C:\VS\VC#\CSharpProjects becomes
		/// C:\VS\VC#\VCWizards. A trailing backslash is added, so callers append names directly.
		/// </summary>
		protected string WizardsTemplatesDir {
			get {
				Microsoft.Win32.RegistryKey projAdvRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ProjectRegistryKey);
				if(projAdvRegKey == null)
					throw new Exception("No Visual Studio " + currentCfg.VersionString + " installed");
				string pathToWizardProjects = (string)projAdvRegKey.GetValue("WizardsTemplatesDir");
				if(pathToWizardProjects == null || pathToWizardProjects == string.Empty) {
					pathToWizardProjects = (string)projAdvRegKey.GetValue("ProjectTemplatesDir");
					if(pathToWizardProjects != null && pathToWizardProjects != string.Empty) {
						int indSlash = pathToWizardProjects.LastIndexOf('\\');
						if(indSlash >= 0)
							pathToWizardProjects = pathToWizardProjects.Substring(0, indSlash + 1) + "VCWizards";
						else
							throw new Exception("No Visual Studio " + currentCfg.VersionString + " installed");
					}
				}
				projAdvRegKey.Close();
				if(pathToWizardProjects == null || pathToWizardProjects == string.Empty)
					return string.Empty;
				pathToWizardProjects += '\\';
				return pathToWizardProjects;
			}
		}

		public WizardInstaller(string projectGUID, string packageGUID, string localProjectItemsFolderName, string localProjectTemplateFileName,
			string wizardClassFullName, string wizardShortName, bool wizardUI, string wizardProjectType, int wizardItemIndex, 
			string wizardDescription, int wizardIconResID, string defaultFileName, string fileExt) {

			this.projectGUID = projectGUID;
			this.packageGUID = packageGUID;
			this.localProjectItemsFolderName = localProjectItemsFolderName;
			this.localProjectTemplateFileName = localProjectTemplateFileName;
			this.wizardClassFullName = wizardClassFullName;
			this.wizardShortName = wizardShortName;
			this.wizardDescription = wizardDescription;
			this.defaultFileName = defaultFileName;
			this.fileExt = fileExt;
			this.wizardIconResID = wizardIconResID;
			this.wizardItemIndex = wizardItemIndex;
			this.wizardUI = wizardUI;
			this.wizardProjectType = wizardProjectType;
		}
		/// <summary>
		/// Does nothing for a missing file; errors go to ProcessException.
		/// </summary>
		void DeleteFile(string fileName) {
			try {
				if(File.Exists(fileName))
					File.Delete(fileName);
			} catch(Exception e) {
				ProcessException(e);
			}
		}
		/// <summary>
		/// Deletes the registration file first, then the .vsz launcher.
		/// </summary>
		void RemoveRegistration() {
			string projectItemPath = Path.Combine(TemplatesPath, localProjectItemsFolderName);
			RemoveWizardRegistrationLineFromFile(Path.Combine(projectItemPath, localProjectTemplateFileName));
			if(VSZFileName != string.Empty)
				DeleteFile(VSZFileName);
		}

		/// <summary>
		/// Deletes the whole registration file. This matches AddRegistrationLine, which writes the
		/// file with that single line only.
		/// </summary>
		void RemoveWizardRegistrationLineFromFile(string fileName) {
			LogEntry();
			LogMessage("fileName=" + fileName);
			try {
				if(File.Exists(fileName))
					File.Delete(fileName);
			}
			catch(Exception e) {
				ProcessException(e);
			}
		}
		/// <summary>
		/// Returns early when there is no templates folder, in which case LogExit is skipped;
		/// otherwise the .vsz file is overwritten.
		/// </summary>
		protected void WriteConfigFile() {
			LogEntry();
			LogMessage("WizardConfigFileName=" + VSZFileName);
			if(VSZFileName == string.Empty) return;
			using(StreamWriter streamWriter = new StreamWriter(VSZFileName, false)) 
				WriteConfigFile(streamWriter);

			LogExit();
		}
		/// <summary>
		/// bool.ToString gives "True" or "False", so WIZARD_UI is written as TRUE or FALSE.
		/// </summary>
		protected virtual void WriteConfigFile(StreamWriter streamWriter) {
			streamWriter.WriteLine("VSWIZARD 7.0");
			streamWriter.WriteLine("Wizard=" + currentCfg.WizardAppIDString);
			streamWriter.WriteLine("Param=\"WIZARD_NAME = " + wizardClassFullName + '\"');
			streamWriter.WriteLine("Param=\"WIZARD_UI = " + wizardUI.ToString().ToUpper() + '\"');
			streamWriter.WriteLine("Param=\"PROJECT_TYPE = " + wizardProjectType + '\"');
		}
		/// <summary>
		/// This StreamWriter overload overwrites the file, so afterwards the file holds only this
		/// line.
		/// </summary>
		void AddRegistrationLine(string fileName, string registrationLine) {
			LogEntry();
			LogMessage("registrationLine=" + registrationLine);
			LogMessage("fileName=" + fileName);
			using(StreamWriter streamWriter = new StreamWriter(fileName)) 
				streamWriter.WriteLine(registrationLine);
			LogExit();
		}

		/// <summary>
		/// Logs currentCfg rather than the parameter; the two are the same object because the base
		/// loop sets currentCfg just before this call. The subfolder is created only if
		/// TemplatesPath itself exists.
		/// </summary>
		protected override void Install(VisualStudioConfiguration configuration, IDictionary stateSaver) {
			LogEntry();
			LogMessage("wizardClassFullName=" + wizardClassFullName);
			LogMessage("configuration=" + currentCfg.VersionString);
			LogMessage("IsProjectInstalled=" + IsProjectInstalled.ToString());
			if(IsProjectInstalled) {
				WriteConfigFile();
				string projectItemsPath = Path.Combine(TemplatesPath, localProjectItemsFolderName);
				if(!Directory.Exists(projectItemsPath) && Directory.Exists(TemplatesPath))
					Directory.CreateDirectory(projectItemsPath);
				AddRegistrationLine(projectItemsPath + "\\" + localProjectTemplateFileName, WizardRegistrationLine);
			}
			LogExit();
		}
		protected override void Uninstall(VisualStudioConfiguration configuration, IDictionary stateSaver) {
			LogEntry();
			RemoveRegistration();
			LogExit();
		}
		protected override void Rollback(VisualStudioConfiguration configuration, IDictionary stateSaver) {
			LogEntry();
			RemoveRegistration();
			LogExit();
		}
	}
}

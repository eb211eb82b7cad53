/*
 * Registers report item templates and wizards for several project languages, then registers an IDE
 * add-in for two BDS versions and installs three bundled assemblies into the global assembly
 * cache. When the base reports at least one configuration, the constructor fills the Installers
 * collection with template and wizard installers built by the factory methods, each language
 * getting a local and a web directory variant. Install runs the base installer first, then writes
 * the add-in registry values and extracts, registers and deletes the bundled DLLs. Rollback and
 * Uninstall run the base and then remove the add-in registry entries, logging failures instead of
 * rethrowing them.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Drawing.Design;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Reflection;

namespace DevExpress.Xpo.Installers {
	/// <summary>
	/// RunInstaller(true) lets installer tools such as InstallUtil find and run this class.
	/// </summary>
	[RunInstaller(true)]
	public class XtraReportsInstaller : VisualStudioFeatureInstaller {
		/// <summary>
		/// Each language has a pair of registry and package GUIDs, passed as the first two
		/// arguments of every template and wizard installer for that language.
		/// </summary>
		const string regCSharpProjects = "{FAE04EC0-301F-11d3-BF4B-00C04F79EFBC}";
		const string packageCSharpProjects = "{FAE04EC1-301F-11d3-BF4B-00C04F79EFBC}";

		const string regVBProjects = "{F184B08F-C81C-45f6-A57F-5ABD9991F28F}";
		const string packageVBProjects = "{164B10B9-B200-11D0-8C61-00A0C91E29D5}";

		const string regJSharpProjects = "{E6FDF86B-F3D1-11D4-8576-0002A516ECE8}";
		const string packageJSharpProjects = "{E6FDF8B0-F3D1-11D4-8576-0002A516ECE8}";

		const string regCPPProjects = "{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}";
		const string packageCPPProjects = "{1B027A40-8F43-11D0-8D11-00A0C91BC942}";

		const string wizardDescription = "A class for creating reports using the visual designer";
		const string wizardUIDescription = "Create new XtraReport using XtraReport Wizard";

		const string fileName = "XtraReport";
		const string templateFileNameCS = "NewReport";
		const string templateFileNameVB = "XtraReport";
		const string templateFileNameJS = "NewReport";
		const string templateFileNameCPP = "NewReport";

		const string wizardDisplayName = "XtraReport Class";
		const string wizardUIDisplayName = "XtraReport Wizard";

		/// <summary>
		/// Icon resource ids handed to the installers; the J# value reuses the C# id.
		/// </summary>
		const int vbIconResourceId = 4512;
		const int csIconResourceId = 4517;
		const int jsIconResourceId = 4517;
		const int cppIconResourceId = 9563;
		
		/// <summary>
		/// Written as the data of the add-in registry value and later used to find that value again
		/// for removal, so changing this text leaves entries from earlier installs behind.
		/// </summary>
		const string delphiAddinValue = "XtraReports Designer";
		
		/// <summary>
		/// Subkey created under AssemblyFolders on install and deleted with its whole tree on
		/// removal.
		/// </summary>
		const string delphiDXAsmFolderKeyName = "DevExpress";


		/// <summary>
		/// Local and Web variants differ only in the project items directory passed here; the
		/// .vsdir name, the "CSPROJ" tag and the template list go unchanged to XRWizardInstaller.
		/// </summary>
		XRWizardInstaller CreateCSInstallerCommon(string projectItemsDir) {
			return new XRWizardInstaller(
				regCSharpProjects, packageCSharpProjects, projectItemsDir, "XtraReports.vsdir",
				"CSharpAddXtraReportWiz", wizardDisplayName, "CSPROJ", 40, wizardDescription, csIconResourceId,
				fileName, "cs", new string[] { "NewReport" });
		}
		XRWizardInstaller CreateCSInstallerLocal() {
			return CreateCSInstallerCommon(ModifyProjectItemsDir(@"LocalProjectItems"));
		}
		XRWizardInstaller CreateCSInstallerWeb() {
			return CreateCSInstallerCommon(ModifyProjectItemsDir("webprojectitems"));
		}

		/// <summary>
		/// Same arguments as the plain C# installer, except that it targets XtraReportsWiz.vsdir
		/// with the UI wizard name and description.
		/// </summary>
		XRWizardUIInstaller CreateCSInstallerCommonWiz(string projectItemsDir) {
			return new XRWizardUIInstaller(
				regCSharpProjects, packageCSharpProjects, projectItemsDir, "XtraReportsWiz.vsdir",
				"CSharpAddXtraReportWizUI", wizardUIDisplayName, "CSPROJ", 40, wizardUIDescription, csIconResourceId,
				fileName, "cs", new string[] { "NewReport" });
		}
		XRWizardUIInstaller CreateCSInstallerLocalWiz() {
			return CreateCSInstallerCommonWiz(ModifyProjectItemsDir(@"LocalProjectItems"));
		}
		XRWizardUIInstaller CreateCSInstallerWebWiz() {
			return CreateCSInstallerCommonWiz(ModifyProjectItemsDir("webprojectitems"));
		}

		/// <summary>
		/// VB passes "XtraReport" as both wizard name and template, and its directory names contain
		/// spaces, unlike the C# ones.
		/// </summary>
		XRWizardInstaller CreateVBInstallerCommon(string projectItemsDir) {
			return new XRWizardInstaller(
				regVBProjects, packageVBProjects, projectItemsDir, "XtraReports.vsdir",
				"XtraReport", wizardDisplayName, "VBPROJ", 40, wizardDescription, vbIconResourceId,
				fileName, "vb", new string[] { "XtraReport" });
		}
		XRWizardInstaller CreateVBInstallerLocal() {
			return CreateVBInstallerCommon(ModifyProjectItemsDir(@"Local Project Items"));
		}
		XRWizardInstaller CreateVBInstallerWeb() {
			return CreateVBInstallerCommon(ModifyProjectItemsDir(@"Web Project Items"));
		}
		
		XRWizardUIInstaller CreateVBInstallerCommonWiz(string projectItemsDir) {
			return new XRWizardUIInstaller(
				regVBProjects, packageVBProjects, projectItemsDir, "XtraReportsWiz.vsdir",
				"XtraReportUI", wizardUIDisplayName, "VBPROJ", 40, wizardUIDescription, vbIconResourceId,
				fileName, "vb", new string[] { "XtraReport" });
		}
		XRWizardUIInstaller CreateVBInstallerLocalWiz() {
			return CreateVBInstallerCommonWiz(ModifyProjectItemsDir(@"Local Project Items"));
		}
		XRWizardUIInstaller CreateVBInstallerWebWiz() {
			return CreateVBInstallerCommonWiz(ModifyProjectItemsDir(@"Web Project Items"));
		}

		/// <summary>
		/// Returns the XRWizardJSInstaller subclass typed as XRWizardInstaller, so the constructor
		/// treats it like the other languages.
		/// </summary>
		XRWizardInstaller CreateJSInstallerCommon(string projectItemsDir) {

			return new XRWizardJSInstaller(
				regJSharpProjects, packageJSharpProjects, projectItemsDir, "XtraReports.vsdir",
				"VJSharpAddXtraReportWiz", wizardDisplayName, "JSHPROJ", 40, wizardDescription, jsIconResourceId,
				fileName, "jsl", new string[] { "NewReport" });
		}
		XRWizardInstaller CreateJSInstallerLocal() {
			return CreateJSInstallerCommon(ModifyProjectItemsDir(@"localprojectitems"));
		}
		XRWizardInstaller CreateJSInstallerWeb() {
			return CreateJSInstallerCommon(ModifyProjectItemsDir("webprojectitems"));
		}

		XRWizardUIInstaller CreateJSInstallerCommonWiz(string projectItemsDir) {

			return new XRWizardUIInstaller(
				regJSharpProjects, packageJSharpProjects, projectItemsDir, "XtraReportsWiz.vsdir",
				"VJSharpAddXtraReportWizUI", wizardUIDisplayName, "JSHPROJ", 40, wizardUIDescription, jsIconResourceId,
				fileName, "jsl", new string[] { "NewReport" });
		}
		XRWizardUIInstaller CreateJSInstallerLocalWiz() {
			return CreateJSInstallerCommonWiz(ModifyProjectItemsDir(@"localprojectitems"));
		}
		XRWizardUIInstaller CreateJSInstallerWebWiz() {
			return CreateJSInstallerCommonWiz(ModifyProjectItemsDir("webprojectitems"));
		}
		
		/// <summary>
		/// C++ uses the "h" extension and two template names, and its directories "Utility" and
		/// "Web" skip ModifyProjectItemsDir.
		/// </summary>
		XRWizardInstaller CreateCPPInstallerCommon(string projectItemsDir) {

			return new XRWizardInstaller(
				regCPPProjects, packageCPPProjects, projectItemsDir, "XtraReports.vsdir",
				"VCAddXtraReportWiz", wizardDisplayName, "VCPROJ", 40, wizardDescription, cppIconResourceId,
				fileName, "h", new string[] { "NewReport", "NewReport.cpp" });
		}
		XRWizardInstaller CreateCPPInstallerLocal() {
			return CreateCPPInstallerCommon("Utility");
		}
		XRWizardInstaller CreateCPPInstallerWeb() {
			return CreateCPPInstallerCommon("Web");
		}

		XRWizardUIInstaller CreateCPPInstallerCommonWiz(string projectItemsDir) {
			return new XRWizardUIInstaller(
				regCPPProjects, packageCPPProjects, projectItemsDir, "XtraReportsWiz.vsdir",
				"VCAddXtraReportWizUI", wizardUIDisplayName, "VCPROJ", 40, wizardUIDescription, cppIconResourceId,
				fileName, "h", new string[] { "NewReport", "NewReport.cpp" });
		}
		XRWizardUIInstaller CreateCPPInstallerLocalWiz() {
			return CreateCPPInstallerCommonWiz("Utility");
		}
		XRWizardUIInstaller CreateCPPInstallerWebWiz() {
			return CreateCPPInstallerCommonWiz("Web");
		}
		
		/// <summary>
		/// Installers are added only when Configurations is non-empty; otherwise base.Install has
		/// none of these children to run, and Install still performs the add-in and GAC steps.
		/// </summary>
		public XtraReportsInstaller() {
			if(Configurations.Count > 0) {
				Installers.Add(CreateCSInstallerLocal());
				Installers.Add(CreateCSInstallerWeb());

				Installers.Add(CreateVBInstallerLocal());
				Installers.Add(CreateVBInstallerWeb());

				Installers.Add(CreateJSInstallerLocal());
				Installers.Add(CreateJSInstallerWeb());

				Installers.Add(CreateCPPInstallerLocal());
				Installers.Add(CreateCPPInstallerWeb());

				Installers.Add(CreateCSInstallerLocalWiz());
				Installers.Add(CreateCSInstallerWebWiz());

				Installers.Add(CreateVBInstallerLocalWiz());
				Installers.Add(CreateVBInstallerWebWiz());

				Installers.Add(CreateJSInstallerLocalWiz());
				Installers.Add(CreateJSInstallerWebWiz());
			}
		}
		/// <summary>
		/// Returns its argument as is, so directory names reach the installers exactly as written
		/// in the factories.
		/// </summary>
		string ModifyProjectItemsDir(string dir) {
			return dir;
		}
		
		/// <summary>
		/// Returns null when the key is missing, when RootDir is absent or not a string, or when
		/// reading throws; the finally block closes the key on every path after it opens.
		/// </summary>
		string GetDXInstallRoot() {
			RegistryKey devExpressKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Developer Express Inc.NET");
			if(devExpressKey == null) {
				return null;
			}
			try {
				return devExpressKey.GetValue("RootDir") as string;
			}
			catch {
				return null;
			}
			finally {
				devExpressKey.Close();
			}
		}

		/// <summary>
		/// Combines the machine's Common Files folder with DevExpress\.NET, without checking that
		/// the folder exists.
		/// </summary>
		string GetDXCommonRoot() {
			string commonFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
			return Path.Combine(commonFilesPath, "DevExpress\\.NET");
		}
		
		/// <summary>
		/// Does nothing when the install root or the target key is missing; the key is opened,
		/// never created.
		/// </summary>
		void WriteDelphiAddinRegistryEntries(string bdsVersion, string addinAssemblyName) {

			string dxInstallPath = GetDXInstallRoot();
			if(dxInstallPath == null) {
				return;
			}
			// The value name is the full path of the add-in assembly, for example RootDir plus
			// System\XtraReports\ plus the file name.
			string addonFileName = Path.Combine(dxInstallPath, "System\\XtraReports\\" + addinAssemblyName);

			RegistryKey delphiAddonKey = Registry.CurrentUser.OpenSubKey("Software\\Borland\\BDS\\" + bdsVersion + "\\Known IDE Assemblies", true);
			if(delphiAddonKey == null) {
				return;
			}
			delphiAddonKey.SetValue(addonFileName, delphiAddinValue);
			delphiAddonKey.Close();
		}
		/// <summary>
		/// Runs only when the AssemblyFolders key already exists; CreateSubKey then opens or
		/// creates the child key.
		/// </summary>
		void WriteDelphiAssemblyFolderRegistryEntries(string bdsVersion) {

			string dxCommonPath = GetDXCommonRoot();

			RegistryKey bdsAssembliesKey = Registry.CurrentUser.OpenSubKey("Software\\Borland\\BDS\\" + bdsVersion + "\\AssemblyFolders", true);
			if(bdsAssembliesKey == null) {
				return;
			}
			RegistryKey dxAssembliesKey = bdsAssembliesKey.CreateSubKey(delphiDXAsmFolderKeyName);
			// An empty name sets the key's default value to the common folder path.
			dxAssembliesKey.SetValue("", dxCommonPath);
			dxAssembliesKey.Close();
			bdsAssembliesKey.Close();
		}
		/// <summary>
		/// Removing first clears entries from a previous install, so repeated installs with a
		/// different root path do not pile up values.
		/// </summary>
		void RegisterDelphiAddinCore(string bdsVersion, string addinAssemblyName) {
			UnregisterDelphiAddinCore(bdsVersion);
			WriteDelphiAddinRegistryEntries(bdsVersion, addinAssemblyName);
			WriteDelphiAssemblyFolderRegistryEntries(bdsVersion);
		}
		
		/// <summary>
		/// Each BDS version gets its own add-in assembly.
		/// </summary>
		void RegisterDelphiAddin() {
			RegisterDelphiAddinCore("2.0", "DevExpress.XtraReports.Design.Delphi.dll");
			RegisterDelphiAddinCore("3.0", "DevExpress.XtraReports.Design.Delphi.2005.dll");
		}
		
		/// <summary>
		/// Values are matched by their data rather than their name, because the name is an install
		/// path that may differ between installs.
		/// </summary>
		void RemoveDelphiAddinRegistryEntries(string bdsVersion) {
			RegistryKey delphiAddonKey = Registry.CurrentUser.OpenSubKey("Software\\Borland\\BDS\\" + bdsVersion + "\\Known IDE Assemblies", true);
			if(delphiAddonKey == null) {
				return;
			}
			int valuesCount = delphiAddonKey.ValueCount;
			string[] valueNames = delphiAddonKey.GetValueNames();
			for(int i = 0; i < valuesCount; i++) {
				string value = delphiAddonKey.GetValue(valueNames[i]) as string;
				if(value != null && value == delphiAddinValue) {
					// Passing false keeps DeleteValue from throwing if the value is already gone.
					delphiAddonKey.DeleteValue(valueNames[i], false);
				}
			}
			delphiAddonKey.Close();
		}

		void RemoveDelphiAssemblyFolderRegistryEntries(string bdsVersion) {
			RegistryKey bdsAssembliesKey = Registry.CurrentUser.OpenSubKey("Software\\Borland\\BDS\\" + bdsVersion + "\\AssemblyFolders", true);
			if(bdsAssembliesKey == null) {
				return;
			}
			try {
				// Exceptions, such as the subkey being absent, are swallowed so removal of a
				// never-registered folder key succeeds and the parent key is still closed.
				bdsAssembliesKey.DeleteSubKeyTree(delphiDXAsmFolderKeyName);
			}
			catch { }
			bdsAssembliesKey.Close();
		}
		void UnregisterDelphiAddinCore(string bdsVersion) {
			RemoveDelphiAddinRegistryEntries(bdsVersion);
			RemoveDelphiAssemblyFolderRegistryEntries(bdsVersion);
		}
		void UnregisterDelphiAddin() {
			UnregisterDelphiAddinCore("2.0");
			UnregisterDelphiAddinCore("3.0");
		}

		/// <summary>
		/// Tries sdkInstallRoot, then the v1.1 and v2.0 values, keeping the first one present;
		/// returns string.Empty when none exists, which RegisterDllInGAC checks for.
		/// </summary>
		string GetGACUtilFileName() {
			RegistryKey frameworkKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\.NETFramework");
			if(frameworkKey == null) {
				return string.Empty;
			}
			object sdkInstallPath = frameworkKey.GetValue("sdkInstallRoot");
			if(sdkInstallPath == null) {
				sdkInstallPath = frameworkKey.GetValue("sdkInstallRootv1.1");
			}
			if(sdkInstallPath == null) {
				sdkInstallPath = frameworkKey.GetValue("sdkInstallRootv2.0");
			}
			frameworkKey.Close();
			if(sdkInstallPath != null) {
				// Plain concatenation relies on the stored path ending in a backslash: "C:\SDK\"
				// becomes "C:\SDK\BIN\gacutil.exe".
				return sdkInstallPath.ToString() + "BIN\\gacutil.exe";
			}
			return string.Empty;
		}
		/// <summary>
		/// Runs gacutil /i on the file in a hidden window; start failures are swallowed and the
		/// exit code is not read.
		/// </summary>
		void RegisterDllInGAC(string fileName) {
			string gacUtilFileName = GetGACUtilFileName();
			if(gacUtilFileName == string.Empty) {
				return;
			}
			try {
				Process gacUtilProcess = new Process();
				gacUtilProcess.EnableRaisingEvents = true;
				gacUtilProcess.StartInfo.FileName = gacUtilFileName;
				gacUtilProcess.StartInfo.Verb =  "Open";
				gacUtilProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				gacUtilProcess.StartInfo.Arguments = " /i \"" + fileName +"\"";
				gacUtilProcess.StartInfo.UseShellExecute = false;
				gacUtilProcess.StartInfo.CreateNoWindow = true;
				gacUtilProcess.Start();
				// Waiting for exit matters because GACResourceFile deletes the file as soon as
				// this returns.
				gacUtilProcess.WaitForExit();
				gacUtilProcess.Dispose();
			}
			catch { }
		}
		/// <summary>
		/// The embedded resource name is the executing assembly's simple name plus ".Redist." plus
		/// the file name, so assembly "Setup" and "Office.dll" give "Setup.Redist.Office.dll".
		/// </summary>
		void GACResourceFile(string resourceFileName) {
			string tempDir = Path.GetTempPath();
			if(tempDir == null) {
				return;
			}
			string tempPath = Path.Combine(tempDir, resourceFileName);
			try {
				string appName = Assembly.GetExecutingAssembly().GetName().Name;
				string resourceName = appName + ".Redist." + resourceFileName;
				// Errors while saving the resource are not caught here and reach Install, which
				// logs and rethrows them.
				XRWizardInstaller.SaveResourceAsFileBin(resourceName, tempPath);
				RegisterDllInGAC(tempPath);
			}
			finally {
				if(File.Exists(tempPath)) {
					File.Delete(tempPath);
				}
			}
		}
		/// <summary>
		/// Each DLL is extracted, registered and removed in turn; an exception stops the remaining
		/// ones.
		/// </summary>
		void GACDelphiRedistFiles() {
			GACResourceFile("envdte.dll");
			GACResourceFile("extensibility.dll");
			GACResourceFile("Office.dll");
		}
		void UnGACDelphiRedistFiles() {
		}
		public override void Install(IDictionary stateSaver) {
			LogEntry();
			try {
				// The base runs first, so if it throws the add-in registration and GAC steps are
				// skipped.
				base.Install(stateSaver);
				RegisterDelphiAddin();
				GACDelphiRedistFiles();
			}
			catch(Exception e) {
				LogMessage(e.GetType().FullName + ": " + e.ToString());
				// Rethrown, so the setup engine sees the failure and rolls the install back.
				throw;
			}
			LogExit();
		}
		/// <summary>
		/// Errors are logged and swallowed so rollback continues, and LogExit is reached even when
		/// a step fails; a base failure skips the add-in removal.
		/// </summary>
		public override void Rollback(IDictionary savedState) {
			LogEntry();
			try {
				base.Rollback(savedState);
				UnregisterDelphiAddin();
				UnGACDelphiRedistFiles();
			}
			catch(Exception e) {
				LogMessage(e.GetType().FullName + ": " + e.ToString());
			}
			LogExit();
		}
		/// <summary>
		/// Same flow as Rollback: base first, then add-in registry removal, with exceptions logged
		/// rather than rethrown.
		/// </summary>
		public override void Uninstall(IDictionary savedState) {
			LogEntry();
			try {
				base.Uninstall(savedState);
				UnregisterDelphiAddin();
				UnGACDelphiRedistFiles();
			}
			catch(Exception e) {
				LogMessage(e.GetType().FullName + ": " + e.ToString());
			}
			LogExit();
		}
	}
}

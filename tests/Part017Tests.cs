/*
 * Runs the report wizard installer's Install, Uninstall and Rollback steps against a private
 * registry and temp folder, then checks the wizard files, registry entries and logs they leave.
 * Each test instance creates its own application domain named after a unique root. Machine,
 * created inside that domain, points Mono's registry stores into the root, seeds and reads keys,
 * and runs installer steps there, so the installer's static setup log starts empty. AddProject and
 * AddDelphi build the registry layout the installer reads. Dispose unloads the domain and deletes
 * the root.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo.Installers;
using Microsoft.Win32;
using Xunit;

public class Part017Tests : IDisposable {
	/// <summary>
	/// Used verbatim as project subkey names; AddProject names each folder from the four characters
	/// after the opening brace.
	/// </summary>
	const string CSharp = "{FAE04EC0-301F-11d3-BF4B-00C04F79EFBC}", VC = "{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}";
	const string Bds = @"Software\Borland\BDS\3.0\";
	/// <summary>
	/// A new folder for each test instance, so tests never share files or registry stores.
	/// </summary>
	readonly string root = Path.Combine(Path.GetTempPath(), "Part017Tests-" + Guid.NewGuid().ToString("N"));
	readonly AppDomain domain;
	readonly Machine machine;

	/// <summary>
	/// A machine of the test's own: the installers run in an application domain whose registry
	/// (Mono keeps it in files) lies under the test's folder, and whose static setup log starts afresh.
	/// </summary>
	public Part017Tests() {
		// The new domain uses the test's base directory so it can load the test and installer
		// assemblies.
		domain = AppDomain.CreateDomain(root, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
		// Machine derives from MarshalByRefObject, so this is a proxy; every registry access and
		// installer run happens inside the new domain.
		machine = (Machine)domain.CreateInstanceAndUnwrap(typeof(Machine).Assembly.FullName, typeof(Machine).FullName);
		machine.Init(root);
	}

	public void Dispose() {
		AppDomain.Unload(domain);
		Directory.Delete(root, true);
	}

	public class Machine : MarshalByRefObject {
		public void Init(string root) {
			// Mono's KeyHandler keeps the machine and user store paths in static fields, so
			// setting them here moves only this domain's registry into root.
			Type keyHandler = typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler");
			keyHandler.GetField("machine_store", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Path.Combine(root, "registry"));
			keyHandler.GetField("user_store", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Path.Combine(root, "user"));
		}
		/// <summary>
		/// VisualStudio.* keys go under classes root, keys that begin like Bds go under current
		/// user, and all others go under local machine.
		/// </summary>
		static RegistryKey Hive(string key) { return key.StartsWith("VisualStudio.") ? Registry.ClassesRoot : key.StartsWith(@"Software\Borland") ? Registry.CurrentUser : Registry.LocalMachine; }
		public void Set(string key, string name = null, string value = null) {
			// CreateSubKey builds the whole path; with no name given it only makes sure the key
			// exists, as AddDelphi needs for parent keys.
			using(RegistryKey k = Hive(key).CreateSubKey(key)) if(name != null) k.SetValue(name, value);
		}
		/// <summary>The key's values as "name=value" and its subkeys as "name\", or null when it does not exist.</summary>
		public string[] Read(string key) {
			// Subkey names get a trailing backslash so they can be told apart from values.
			using(RegistryKey k = Hive(key).OpenSubKey(key))
				return k == null ? null : k.GetValueNames().Select(n => n + "=" + k.GetValue(n)).Concat(k.GetSubKeyNames().Select(n => n + "\\")).ToArray();
		}
		/// <summary>Runs a step of the installer and its child installers as an installer host does; returns the console output.</summary>
		public string Run(string step, string setupFolder) {
			StringWriter console = new StringWriter();
			// Console output stays redirected in this domain; LogtoConsole=true makes the install
			// context write its log lines there as well.
			Console.SetOut(console);
			InstallContext context = new InstallContext(null, new[] { "LogtoConsole=true" });
			context.Parameters["SetupFolder"] = setupFolder;
			// The step is found on Installer by name; Install, Uninstall and Rollback each take a
			// state dictionary, here a new empty Hashtable.
			Run(new XtraReportsInstaller(), context, typeof(Installer).GetMethod(step));
			return console.ToString();
		}
		/// <summary>
		/// Every installer in the tree gets the same context before its step runs, parent first.
		/// </summary>
		static void Run(Installer installer, InstallContext context, MethodInfo step) {
			installer.Context = context;
			step.Invoke(installer, new object[] { new Hashtable() });
			foreach(Installer child in installer.Installers) Run(child, context, step);
		}
	}

	string Folder(string name) { return Directory.CreateDirectory(Path.Combine(root, name)).FullName; }

	/// <summary>Registers a Visual Studio version with one project type whose folders lie under root/version/project.</summary>
	string AddProject(string version, string project, string wizardsValue = "WizardsTemplatesDir") {
		// The folder is root/version plus the four characters after the project type's opening
		// brace.
		string dir = Path.Combine(root, version, project.Substring(1, 4));
		// Version 7.0 gets the DTE.7 key and every other version gets DTE.7.1.
		machine.Set(version == "7.0" ? "VisualStudio.DTE.7" : "VisualStudio.DTE.7.1");
		string key = @"Software\Microsoft\VisualStudio\" + version + @"\Projects\" + project;
		machine.Set(key, "ItemTemplatesDir", Folder(dir + "/Items"));
		// With the default value name a Wizards folder is created; with any other name only a path
		// ending in \Projects is stored, and no folder is made.
		machine.Set(key, wizardsValue, wizardsValue == "WizardsTemplatesDir" ? Folder(dir + "/Wizards") : dir + @"\Projects");
		return dir;
	}

	[Fact]
	public void InstallWritesEachWizardForEachVersionAndLogsToConsoleAndSetupLog() {
		string[] projects = { CSharp, "{F184B08F-C81C-45f6-A57F-5ABD9991F28F}", "{E6FDF86B-F3D1-11D4-8576-0002A516ECE8}", VC };
		string[] wizards = { "CSharpAddXtraReportWiz", "XtraReport", "VJSharpAddXtraReportWiz", "VCAddXtraReportWiz" };
		string[] dirs = projects.Select(p => AddProject("7.1", p)).ToArray();
		// The same four types registered under 7.0; only the first one's folder is checked.
		string cs70 = projects.Select(p => AddProject("7.0", p)).ToArray()[0];
		string console = machine.Run("Install", Folder("setup"));

		for(int i = 0; i < wizards.Length; i++) {
			string wizard = dirs[i] + "/Wizards/" + wizards[i];
			Assert.True(File.Exists(dirs[i] + "/Items/" + wizards[i] + ".vsz"));
			Assert.Contains("wizard.RenderTemplate", File.ReadAllText(wizard + "/Scripts/1033/default.js"));
			// Each non-empty Templates.inf line names a template file, with any "OpenFile | "
			// prefix removed, and that file must contain the item-name placeholder.
			foreach(string line in File.ReadAllLines(wizard + "/Templates/1033/Templates.inf").Where(l => l != ""))
				Assert.Contains("[!output SAFE_ITEM_NAME]", File.ReadAllText(wizard + "/Templates/1033/" + line.Replace("OpenFile | ", "")));
		}
		Assert.Equal(new[] { "OpenFile | NewReport.h", "NewReport.cpp", "" }, File.ReadAllLines(dirs[3] + "/Wizards/VCAddXtraReportWiz/Templates/1033/Templates.inf"));
		foreach(string dir in new[] { cs70, dirs[0] }) {
			Assert.True(File.Exists(dir + "/Items/CSharpAddXtraReportWizUI.vsz"));
			Assert.Equal(new[] { "NewReport.cs", "" }, File.ReadAllLines(dir + "/Wizards/CSharpAddXtraReportWiz/Templates/1033/Templates.inf"));
			// Both item folders receive the same one-line vsdir entry.
			foreach(string items in new[] { "LocalProjectItems", "webprojectitems" })
				Assert.Equal(new[] { @"..\CSharpAddXtraReportWiz.vsz| |XtraReport Class|40|A class for creating reports using the visual designer|{FAE04EC1-301F-11d3-BF4B-00C04F79EFBC}|4517|0|XtraReport.cs" },
					File.ReadAllLines(dir + "/Items/" + items + "/XtraReports.vsdir"));
		}
		Assert.Equal(new[] { "VSWIZARD 7.0", "Wizard=VsWizard.VsWizardEngine", "Param=\"WIZARD_NAME = CSharpAddXtraReportWiz\"", "Param=\"WIZARD_UI = FALSE\"", "Param=\"PROJECT_TYPE = CSPROJ\"" },
			File.ReadAllLines(cs70 + "/Items/CSharpAddXtraReportWiz.vsz"));
		// The 7.1 vsz differs from the 7.0 one on its second line, where the engine name ends in
		// .7.1.
		Assert.Equal("Wizard=VsWizard.VsWizardEngine.7.1", File.ReadAllLines(dirs[0] + "/Items/CSharpAddXtraReportWiz.vsz")[1]);

		// The installer's name, a tab and the config file setting must appear both on the console
		// and in XpoSetup.log under the setup folder.
		string logged = "XRWizardInstaller\tWizardConfigFileName=" + dirs[0] + "/Items/CSharpAddXtraReportWiz.vsz";
		Assert.Contains(logged, console);
		string log = File.ReadAllText(root + "/setup/XpoSetup.log");
		Assert.Contains(logged, log);
		Assert.DoesNotContain("Exception", log);
	}

	/// <summary>The key of the product's install root under HKEY_LOCAL_MACHINE, as the installer's code names it.</summary>
	static string InstallRootKey() {
		// Searches GetDXInstallRoot's instruction bytes for the first ldstr (opcode 0x72) whose
		// little-endian four-byte token has 0x70, the user-string table, as its top byte, four
		// bytes after the opcode. That token is then resolved to its string literal.
		MethodInfo method = typeof(XtraReportsInstaller).GetMethod("GetDXInstallRoot", BindingFlags.Instance | BindingFlags.NonPublic);
		byte[] il = method.GetMethodBody().GetILAsByteArray();
		int ldstr = Enumerable.Range(0, il.Length - 4).First(i => il[i] == 0x72 && il[i + 4] == 0x70);
		return method.Module.ResolveString(BitConverter.ToInt32(il, ldstr + 1));
	}

	/// <summary>A Delphi IDE 3.0 (its parent keys, one entry of another add-in) and the product's install root.</summary>
	void AddDelphi() {
		// RootDir gives the folder the add-in's path is built under.
		machine.Set(InstallRootKey(), "RootDir", root + "/product");
		// Another add-in's entry, which install must keep and removal must leave.
		machine.Set(Bds + "Known IDE Assemblies", "Other.dll", "Other");
		machine.Set(Bds + "AssemblyFolders");
	}

	[Fact]
	public void DelphiAddinEntriesAreWrittenWhereTheirParentKeysExist() {
		AddDelphi();
		machine.Run("Install", Folder("setup"));
		string[] addins = machine.Read(Bds + "Known IDE Assemblies");
		Assert.Contains("Other.dll=Other", addins);
		Assert.Single(addins, a => a.StartsWith(root + @"/product/System\XtraReports\") && a.EndsWith(".2005.dll=XtraReports Designer"));
		string folder = Assert.Single(machine.Read(Bds + "AssemblyFolders"));
		Assert.EndsWith(@"\.NET", Assert.Single(machine.Read(Bds + @"AssemblyFolders\" + folder.TrimEnd('\\'))));
		// No key is created for another IDE version.
		Assert.Null(machine.Read(@"Software\Borland\BDS\2.0"));
	}

	[Theory]
	[InlineData("Uninstall")]
	[InlineData("Rollback")]
	public void UninstallAndRollbackRemoveWhatInstallWroteAndLeaveTheRest(string step) {
		string dir = AddProject("7.1", CSharp);
		AddDelphi();
		// Unrelated files in the item and wizard folders must survive removal; afterwards they are
		// the only files left.
		File.WriteAllText(Folder(dir + "/Items/LocalProjectItems") + "/Other.vsdir", "");
		File.WriteAllText(Folder(dir + "/Wizards/OtherWiz") + "/default.js", "");
		machine.Run("Install", Folder("setup"));
		// Two entries after install: the other add-in's and this product's.
		Assert.Equal(2, machine.Read(Bds + "Known IDE Assemblies").Length);

		// root/setup already exists and holds the install's log.
		machine.Run(step, root + "/setup");
		Assert.Equal(new[] { dir + "/Items/LocalProjectItems/Other.vsdir", dir + "/Wizards/OtherWiz/default.js" },
			Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f));
		// The webprojectitems folder stays, though its file is gone.
		Assert.True(Directory.Exists(dir + "/Items/webprojectitems"));
		Assert.Equal(new[] { "Other.dll=Other" }, machine.Read(Bds + "Known IDE Assemblies"));
		// AssemblyFolders remains, but with no values or subkeys.
		Assert.Empty(machine.Read(Bds + "AssemblyFolders"));
	}

	[Fact]
	public void WizardsGoBesideProjectTemplatesWhenNoWizardsFolderIsGivenAndNoVszWithoutItemTemplatesDir() {
		// C# gets ProjectTemplatesDir in place of a wizards folder, and VC gets only
		// WizardsTemplatesDir with no ItemTemplatesDir.
		string cs = AddProject("7.1", CSharp, "ProjectTemplatesDir");
		machine.Set(@"Software\Microsoft\VisualStudio\7.1\Projects\" + VC, "WizardsTemplatesDir", Folder("vc"));
		string console = machine.Run("Install", Folder("setup"));

		// With no wizards folder given, the wizard goes into VCWizards inside the project type's
		// folder.
		Assert.True(File.Exists(cs + "/VCWizards/CSharpAddXtraReportWiz/Scripts/1033/default.js"));
		Assert.True(File.Exists(cs + "/Items/CSharpAddXtraReportWiz.vsz"));
		Assert.True(File.Exists(root + "/vc/VCAddXtraReportWiz/Templates/1033/NewReport.h"));
		Assert.Contains("XRWizardInstaller\tIsProjectInstalled=False", console);
		// Without ItemTemplatesDir, VC's templates are still written, but no vsz is written
		// anywhere under root.
		Assert.Empty(Directory.GetFiles(root, "VCAddXtraReportWiz.vsz", SearchOption.AllDirectories));
	}
}

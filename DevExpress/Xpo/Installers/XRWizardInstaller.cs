/*
 * Extends wizard registration for report item wizards. Besides the .vsz and registration files, it
 * extracts template and script files from this assembly's manifest resources into a per-wizard
 * folder under the Visual Studio wizards directory. It also copies a designer assembly into that
 * version's public assemblies folder. Uninstall and rollback delete the folder and the copied
 * assembly. Each hook catches and logs its own exceptions, so a failure here never reaches
 * InternalInstall's rethrow. The JS variant only adds lines to the .vsz file, and the UI variant
 * rewrites it and extracts no template files.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Text;

namespace DevExpress.Xpo.Installers {
	internal class XRWizardInstaller : WizardInstaller {
		/// <summary>
		/// The file name that is copied from the registered assembly folder into PublicAssemblies
		/// and removed from there on uninstall.
		/// </summary>
		const string designAsmName = "DevExpress.XtraReports.Design.dll";

		/// <summary>
		/// The first entry is a base name that gets fileExt appended; the other entries are used as
		/// full file names.
		/// </summary>
		string[] templateFileNames;

		public XRWizardInstaller(string projectGUID, string packageGUID, string localProjectItemsFolderName, string localProjectTemplateFileName,
			string wizardClassFullName, string wizardShortName, string wizardProjectType, int wizardItemIndex,
			string wizardDescription, int wizardIconResID, string defaultFileName, string fileExt, string[] templateFileNames)
			: base(projectGUID, packageGUID, localProjectItemsFolderName, localProjectTemplateFileName, wizardClassFullName, wizardShortName, false, wizardProjectType, wizardItemIndex, wizardDescription, wizardIconResID, defaultFileName, fileExt) {
			this.templateFileNames = templateFileNames;
		}

		protected static void SaveStringToFile(string text, string fileName) {
			using(StreamWriter streamWriter = new StreamWriter(fileName)) 
				streamWriter.WriteLine(text);
		}

		/// <summary>
		/// GetManifestResourceStream returns null for an unknown name, so a missing resource fails
		/// here with an exception.
		/// </summary>
		static byte[] LoadResource(string resource) {
			Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);
			Byte[] buffer = new Byte[checked((uint)s.Length)];
			s.Read(buffer, 0, buffer.Length);
			s.Close();
			return buffer;
		}
		public static void SaveResourceAsFile(string resource, string fileName) {
			Byte[] buffer = LoadResource(resource);
			// Bytes are decoded as ASCII, so any non-ASCII byte becomes '?', and WriteLine adds a
			// trailing newline.
			string text = new string(Encoding.ASCII.GetChars(buffer));
			SaveStringToFile(text, fileName);
		}
		/// <summary>
		/// Writes the raw bytes through the underlying stream, so no encoding is applied.
		/// </summary>
		public static void SaveResourceAsFileBin(string resource, string fileName) {
			Byte[] buffer = LoadResource(resource);
			using(StreamWriter sw = new StreamWriter(fileName))
				sw.BaseStream.Write(buffer, 0, buffer.Length);
		}
		protected static void EnsureDirectoryExists(string dir) {
			if(!Directory.Exists(dir))
				Directory.CreateDirectory(dir);
		}
		/// <summary>
		/// Builds &lt;WizardsTemplatesDir&gt;&lt;wizard&gt;\Scripts\1033\ and Templates\1033\,
		/// where 1033 is the English (United States) locale ID; each level is created in turn.
		/// </summary>
		protected void CreateDirectories() {
			// Item definition
			string itemDefinitionDir = WizardsTemplatesDir + wizardClassFullName + "\\";
			string dir = itemDefinitionDir;
			EnsureDirectoryExists(dir);

			dir += "Scripts\\";
			EnsureDirectoryExists(dir);
			dir += "1033\\";
			EnsureDirectoryExists(dir);

			// Templates
			dir = itemDefinitionDir + "Templates\\";
			EnsureDirectoryExists(dir);
			dir += "1033\\";
			EnsureDirectoryExists(dir);
		}
		/// <summary>
		/// Deletes the whole per-wizard folder recursively, including anything placed there after
		/// install.
		/// </summary>
		protected void DeleteWizardFiles() {
			string itemDefinitionDir = WizardsTemplatesDir + wizardClassFullName + "\\";
			if(Directory.Exists(itemDefinitionDir))
				Directory.Delete(itemDefinitionDir, true);
		}
		/// <summary>
		/// Example: with {"Rep", "Rep.resx"} and fileExt "cs", the method extracts resources
		/// &lt;asm&gt;.Templates.Rep.cs and &lt;asm&gt;.Templates.Rep.resx, and Templates.inf reads
		/// "OpenFile | Rep.cs" then "Rep.resx". With one name, the line is just "Rep.cs". The
		/// script comes from &lt;asm&gt;.Templates.default.js.cs.
		/// </summary>
		protected virtual void WriteItemTemplatesAndScripts() {
			if(WizardsTemplatesDir == string.Empty) return;
			string itemDefinitionDir = WizardsTemplatesDir + wizardClassFullName + "\\";
			string asmName = Assembly.GetExecutingAssembly().GetName().Name;
			string resourcePrefix = asmName + ".Templates.";

			CreateDirectories();

			string templatesText = string.Empty;
			for(int i = 0, n = templateFileNames.Length; i < n; i++) {
				string name = templateFileNames[i];
				string text = string.Empty;
				string fileName = string.Empty;
				if(i == 0) {
					fileName = name + "." + this.fileExt;
					if(n > 1)
						text = "OpenFile | " + fileName;
					else
						text = fileName;
				} else {
					fileName = name;
					text = name;
				}
				templatesText += text + "\r\n";
				SaveResourceAsFile(resourcePrefix + fileName, itemDefinitionDir + @"Templates\1033\" + fileName); 
			}
			SaveStringToFile(templatesText, itemDefinitionDir + @"Templates\1033\Templates.inf");
			SaveResourceAsFile(resourcePrefix + "default.js." + this.fileExt, itemDefinitionDir + @"Scripts\1033\default.js"); 
		}
		/// <summary>
		/// Reads the key's default (unnamed) value; returns null when the key is missing or the
		/// value is not a string.
		/// </summary>
		string GetHKLMDefaultKeyValue(string keyName) {
			RegistryKey k = Registry.LocalMachine.OpenSubKey(keyName);
			if(k == null) return null;
			using(k)
				return k.GetValue(string.Empty) as string;
		}
		string GetPublicAssembliesFolder(VisualStudioConfiguration cfg) {
			string keyName = cfg.AssemblyFoldersVersionedRegistryKey + @"\PublicAssemblies";
			return GetHKLMDefaultKeyValue(keyName);
		}
		string GetDXAsmFolder(VisualStudioConfiguration cfg) {
			string keyName = cfg.AssemblyFoldersRegistryKey;
			return GetHKLMDefaultKeyValue(keyName);
		}
		/// <summary>
		/// Returns quietly when any folder or the source file is missing. The copy overwrites an
		/// existing file, and any copy error is ignored.
		/// </summary>
		void CopyDesignerAssembliesToPublicAssembliesFolder(VisualStudioConfiguration cfg) {
			string publicAsmFolder = GetPublicAssembliesFolder(cfg);
			if(publicAsmFolder == null || !Directory.Exists(publicAsmFolder)) return;
			string dxAsmFolder = GetDXAsmFolder(cfg);
			if(dxAsmFolder == null || !Directory.Exists(dxAsmFolder)) return;
			string dxAsmPath = Path.Combine(dxAsmFolder, designAsmName);
			if(!File.Exists(dxAsmPath)) return;
			string destPath = Path.Combine(publicAsmFolder, designAsmName);
			try {
				File.Copy(dxAsmPath, destPath, true);
			} catch { }
		}
		void RemoveDesignerAssembliesFromPublicAssembliesFolder(VisualStudioConfiguration cfg) {
			string publicAsmFolder = GetPublicAssembliesFolder(cfg);
			if(publicAsmFolder == null || !Directory.Exists(publicAsmFolder)) return;
			string destPath = Path.Combine(publicAsmFolder, designAsmName);
			if(File.Exists(destPath)) 
				try {
					File.Delete(destPath);
				} catch { }
		}
		/// <summary>
		/// Runs base registration, then template extraction, then the assembly copy; an exception
		/// in an early step skips the later ones.
		/// </summary>
		protected override void Install(VisualStudioConfiguration cfg, IDictionary stateSaver) {
			LogEntry();
			try {
				base.Install(cfg, stateSaver);
				WriteItemTemplatesAndScripts();
				CopyDesignerAssembliesToPublicAssembliesFolder(cfg);
			} catch(Exception exc) {
				LogException(exc);
			}
			LogExit();
		}
		protected override void Uninstall(VisualStudioConfiguration cfg, IDictionary savedState) {
			LogEntry();
			try {
				base.Uninstall(cfg, savedState);
				DeleteWizardFiles();
				RemoveDesignerAssembliesFromPublicAssembliesFolder(cfg);
			} catch(Exception exc) {
				LogException(exc);
			}
			LogExit();
		}
		protected override void Rollback(VisualStudioConfiguration cfg, IDictionary savedState) {
			LogEntry();
			try {
				base.Rollback(cfg, savedState);
				DeleteWizardFiles();
				RemoveDesignerAssembliesFromPublicAssembliesFolder(cfg);
			} catch(Exception exc) {
				LogException(exc);
			}
			LogExit();
		}

		/// <summary>
		/// Because the log writer is static, this name takes effect only if this installer is the
		/// first in the process to log.
		/// </summary>
		protected override string LogFileName {
			get {
				return "XtraReportsSetup.log";
			}
		}
	}

	internal class XRWizardJSInstaller : XRWizardInstaller {
		public XRWizardJSInstaller(string projectGUID, string packageGUID, string localProjectItemsFolderName, string localProjectTemplateFileName,
			string wizardClassFullName, string wizardShortName, string wizardProjectType, int wizardItemIndex,
			string wizardDescription, int wizardIconResID, string defaultFileName, string fileExt, string[] templateFileNames)
			: base(projectGUID, packageGUID, localProjectItemsFolderName, localProjectTemplateFileName, wizardClassFullName, wizardShortName, wizardProjectType, wizardItemIndex, wizardDescription, wizardIconResID, defaultFileName, fileExt, templateFileNames) {
		}
		/// <summary>
		/// The three VJSharpWizards path parameters are added only for the 7.0 configuration.
		/// </summary>
		protected override void WriteConfigFile(StreamWriter streamWriter) {
			base.WriteConfigFile(streamWriter);
			if(currentCfg is VisualStudioConfiguration_7_0) {
				streamWriter.WriteLine("Param=\"SCRIPT_COMMON_PATH = VJSharpWizards\"");
				streamWriter.WriteLine("Param=\"RELATIVE_PATH = VJSharpWizards\"");
				streamWriter.WriteLine("Param=\"PROJECT_TEMPLATE_PATH = VJSharpWizards\"");
			}
		}
	}

	internal class XRWizardUIInstaller : XRWizardInstaller {
		public XRWizardUIInstaller(string projectGUID, string packageGUID, string localProjectItemsFolderName, string localProjectTemplateFileName,
			string wizardClassFullName, string wizardShortName, string wizardProjectType, int wizardItemIndex,
			string wizardDescription, int wizardIconResID, string defaultFileName, string fileExt, string[] templateFileNames)
			: base(projectGUID, packageGUID, localProjectItemsFolderName, localProjectTemplateFileName, wizardClassFullName, wizardShortName, wizardProjectType, wizardItemIndex, wizardDescription, wizardIconResID, defaultFileName, fileExt, templateFileNames ) {
		}
		/// <summary>
		/// No template files are written, but Install still writes the .vsz and registration files
		/// and copies the designer assembly.
		/// </summary>
		protected override void WriteItemTemplatesAndScripts() {
		}
		/// <summary>
		/// Replaces the base contents rather than extending them. It writes a fixed Wizard id
		/// instead of the version's wizard engine id, and adds initializer parameters that name a
		/// type in the designer assembly.
		/// </summary>
		protected override void WriteConfigFile(StreamWriter streamWriter) {
			streamWriter.WriteLine("VSWIZARD 7.0");
			streamWriter.WriteLine("Wizard={5C0C15BD-0023-44FF-B39E-2DD32BE65A84}");
			streamWriter.WriteLine("Param=\"WIZARD_NAME = " + wizardClassFullName + '\"');
			streamWriter.WriteLine("Param=\"WIZARD_UI = " + wizardUI.ToString().ToUpper() + '\"');
			streamWriter.WriteLine("Param=\"PROJECT_TYPE = " + wizardProjectType + '\"');
			streamWriter.WriteLine("Param=\"InitializerAssemblyName=DevExpress.XtraReports.Design\"");
			streamWriter.WriteLine("Param=\"Initializer=DevExpress.XtraReports.Design.NewXtraReportWizard\"");
			streamWriter.WriteLine("Param=\"ProjectType=WinForm\"");
		}
	}
}

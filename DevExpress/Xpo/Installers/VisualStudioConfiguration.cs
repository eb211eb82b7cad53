/*
 * Describes Visual Studio versions by their registry and COM identifiers and runs setup work once
 * for each version found on the machine. Each VisualStudioConfiguration subclass supplies a
 * version string, a wizard engine id and a DTE ProgID, and the base class builds its registry key
 * paths from these. VisualStudioFeatureInstaller keeps only the configurations whose ProgID is
 * registered. Its public Install, Uninstall and Rollback overrides call the base Installer first,
 * then loop over those configurations, setting currentCfg before calling the per-configuration
 * virtual hook that subclasses override. Every step is logged through a static writer shared by
 * all instances in the process.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.Windows.Forms;
using System.Configuration.Install;
using System.CodeDom.Compiler;

namespace DevExpress.Xpo.Installers {
	//======================================================================
	//						Configuration
	//======================================================================

	public abstract class VisualStudioConfiguration {
		public abstract string VersionString {
			get;
		}
		public abstract string WizardAppIDString {
			get;
		}
		public abstract string DTEProgID {
			get;
		}
		/// <summary>
		/// This is a relative path, and callers choose the hive. For "7.1" it is
		/// Software\Microsoft\VisualStudio\7.1, and the Projects, Addins and AssemblyFolders keys
		/// below are built on it.
		/// </summary>
		public string RegistryKey {
			get {
				return @"Software\Microsoft\VisualStudio\" + VersionString;
			}
		}
		public string AssemblyFoldersRegistryKey {
			get {
				// Unlike the other keys, this one does not use VersionString, so it is the same
				// for every configuration.
				return @"Software\Microsoft\.NETFramework\AssemblyFolders\DevExpress.Net";
			}
		}
		public string AssemblyFoldersVersionedRegistryKey {
			get {
				return RegistryKey + @"\AssemblyFolders";
			}
		}
		public string ProjectsRegistryKey {
			get {
				return RegistryKey + @"\Projects";
			}
		}
		public bool IsInstalled {
			get {
				// The key is opened only to test that it exists, and closed again.
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(DTEProgID);
				if(key != null) key.Close();
				return key != null;
			}
		}
		public string AddinsRegistryKey {
			get {
				return RegistryKey + @"\Addins";
			}
		}
	}

	public class VisualStudioConfiguration_7_0 : VisualStudioConfiguration {
		public override string VersionString {
			get { return "7.0"; }
		}
		public override string WizardAppIDString {
			get { return "VsWizard.VsWizardEngine"; }
		}
		public override string DTEProgID {
			get { // VS 2002
				return "VisualStudio.DTE.7";
			}
		}
	}

	public class VisualStudioConfiguration_7_1 : VisualStudioConfiguration {
		public override string VersionString {
			get { return "7.1"; }
		}
		public override string WizardAppIDString {
			get { return "VsWizard.VsWizardEngine.7.1"; }
		}
		public override string DTEProgID {
			get { // VS 2003
				return "VisualStudio.DTE.7.1";
			}
		}
	}

	public class VisualStudioConfiguration_8_0 : VisualStudioConfiguration {
		public override string VersionString {
			get { return "8.0"; }
		}
		public override string WizardAppIDString {
			get { return "VsWizard.VsWizardEngine.8.0"; }
		}
		public override string DTEProgID {
			get { // VS 2005
				return "VisualStudio.DTE.8.0";
			}
		}
	}

	//======================================================================
	//						Installer
	//======================================================================

	public class VisualStudioFeatureInstaller : Installer {
		/// <summary>
		/// Each loop sets this before calling a hook, so subclass members can read the active
		/// version without taking a parameter; after a loop it still holds the last configuration.
		/// </summary>
		protected VisualStudioConfiguration currentCfg;

		/// <summary>
		/// Only Rollback sets this, and it is never reset; subclasses read it through IsRollback.
		/// </summary>
		bool isRollback = false;
		ArrayList configurations = new ArrayList();

		/// <summary>
		/// This is static, so every installer in the process writes to whichever file the first
		/// logging call opened.
		/// </summary>
		private static StreamWriter logWriter;
		/// <summary>
		/// Opens the file lazily in append mode and writes a separator banner with the executing
		/// assembly's version once per process, so runs can be told apart in the log.
		/// </summary>
		private StreamWriter GetLogWriter() {
			if (logWriter == null) {
				logWriter = new StreamWriter(LogFilePath, true);
				logWriter.WriteLine(string.Empty);
				logWriter.WriteLine(string.Empty);
				logWriter.WriteLine(new String('=', 80));
				logWriter.WriteLine(Assembly.GetExecutingAssembly().GetName().Version.ToString());
				logWriter.WriteLine(new String('=', 80));
				logWriter.Flush();
			}
			return logWriter;
		}
		protected virtual string LogFileName {
			get {
				return "XpoSetup.log";
			}
		}
		private string LogFilePath {
			get {
				// Depends on the "SetupFolder" install parameter, so Context must be set before
				// anything logs.
				return Context.Parameters["SetupFolder"] + "\\" + LogFileName;
			}
		}
		protected ArrayList Configurations {
			get { return configurations; }
		}
		/// <summary>
		/// The first exception is logged and swallowed, so the configurations after it are skipped
		/// and no error reaches the caller.
		/// </summary>
		protected virtual void InternalRollback(IDictionary savedState) {
			LogEntry();
			try {
				foreach (VisualStudioConfiguration cfg in configurations) {
					currentCfg = cfg;
					LogMessage("currentConfiguration=" + currentCfg.VersionString);
					Rollback(cfg, savedState);
				}
			}
			catch (Exception e) {
				LogException(e);
			}
			LogExit();
		}
		/// <summary>
		/// Behaves like InternalRollback: a failure stops the loop and is only logged.
		/// </summary>
		protected virtual void InternalUninstall(IDictionary savedState) {
			LogEntry();
			try {
				foreach (VisualStudioConfiguration cfg in configurations) {
					currentCfg = cfg;
					LogMessage("currentConfiguration=" + currentCfg.VersionString);
					Uninstall(cfg, savedState);
				}
			}
			catch (Exception e) {
				LogException(e);
			}
			LogExit();
		}
		/// <summary>
		/// Unlike uninstall, the exception is rethrown after logging, so the install fails; LogExit
		/// is not reached in that case.
		/// </summary>
		protected virtual void InternalInstall(IDictionary stateSaver) {
			LogEntry();
			try {
				foreach (VisualStudioConfiguration cfg in configurations) {
					currentCfg = cfg;
					LogMessage("currentConfiguration=" + currentCfg.VersionString);
					Install(cfg, stateSaver);
				}
			}
			catch (Exception e) {
				LogException(e);
				throw;
			}
			LogExit();
		}
		protected virtual void Install(VisualStudioConfiguration configuration, IDictionary stateSaver) {
		}
		protected virtual void Uninstall(VisualStudioConfiguration configuration, IDictionary stateSaver) {
		}
		protected virtual void Rollback(VisualStudioConfiguration configuration, IDictionary stateSaver) {
		}
		protected void LogMessage(string message) {
			try {
				// Output goes to the install context only when "LogtoConsole" is true, and always to
				// the setup log; any logging failure is ignored so logging never breaks setup.
				string line = string.Format("{0}\t{1}\t{2}", DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss"), this.GetType().Name, message);
				if(Context != null && Context.IsParameterTrue("LogtoConsole")) {
					Context.LogMessage(line);
				}
				GetLogWriter().WriteLine(line);
				GetLogWriter().Flush();
			}
			catch { }
		}
		protected void LogException(Exception e) {
			LogMessage("Unhandled exception: " + e.ToString());
		}

		/// <summary>
		/// The frame index assumes a fixed call depth, so GetProcName must be called directly from
		/// LogEntry or LogExit.
		/// </summary>
		string GetProcName() {
			StackFrame sFrame = new StackTrace(0).GetFrame(2); //skip this method and LogEntry/LogExit to reach the caller
			return sFrame.GetMethod().Name;
		}
		protected void LogEntry() {
			LogMessage(">\t" + GetProcName());
		}
		protected void LogExit() {
			LogMessage("<\t" + GetProcName());
		}
		protected bool IsRollback {
			get { return isRollback; }
		}
		/// <summary>
		/// The 7.0 configuration is tested first and 7.1 second; when neither ProgID is registered,
		/// the list stays empty and the install loops do nothing.
		/// </summary>
		public VisualStudioFeatureInstaller() {
			AddConfiguration(new VisualStudioConfiguration_7_0());
			AddConfiguration(new VisualStudioConfiguration_7_1());
		}
		private void AddConfiguration(VisualStudioConfiguration configuration) {
			if(configuration.IsInstalled)
				configurations.Add(configuration);
		}

		/// <summary>
		/// The base Installer runs first, then the per-version hooks.
		/// </summary>
		public override void Install(IDictionary stateSaver) {
			LogEntry();
			base.Install(stateSaver);
			InternalInstall(stateSaver);
			LogExit();
		}
		/// <summary>
		/// Rollback reuses the uninstall pass: it sets the flag, then calls InternalUninstall, so
		/// each configuration goes through the Uninstall hook.
		/// </summary>
		public override void Rollback(IDictionary savedState) {
			LogEntry();
			isRollback = true;
			base.Rollback (savedState);
			InternalUninstall(savedState);
			LogExit();
		}
		public override void Uninstall(IDictionary savedState) {
			LogEntry();
			base.Uninstall (savedState);
			InternalUninstall(savedState);
			LogExit();
		}
	}
}

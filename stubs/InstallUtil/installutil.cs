// Stands in for the .NET Framework's installutil. Mono's installutil cannot host these installers:
// it rejects /Name=value switches, gives the installer no install context, runs Install for /u
// too, and Mono's Installer base class runs no child installers. This host does what the
// framework's does: it creates each [RunInstaller(true)] class of the assembly, hands it and its
// child installers the context of the command line, and runs Install (Rollback when that throws)
// or, with /u, Uninstall.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

static class InstallUtil {
	static int Main(string[] args) {
		bool uninstall = false;
		string assemblyPath = null;
		List<string> parameters = new List<string>();
		foreach(string arg in args) {
			if(File.Exists(arg)) assemblyPath = arg;
			else if(arg == "/u" || arg == "/uninstall") uninstall = true;
			else parameters.Add(arg.TrimStart('/', '-'));
		}
		InstallContext context = new InstallContext(null, parameters.ToArray());
		// Mono's context lowercases the values: put them back as given.
		foreach(string parameter in parameters) {
			int equals = parameter.IndexOf('=');
			if(equals > 0) context.Parameters[parameter.Substring(0, equals)] = parameter.Substring(equals + 1);
		}
		List<Installer> installers = new List<Installer>();
		foreach(Type type in Assembly.LoadFrom(assemblyPath).GetTypes()) {
			RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
			if(run != null && run.RunInstaller && typeof(Installer).IsAssignableFrom(type))
				installers.Add((Installer)Activator.CreateInstance(type));
		}
		IDictionary state = new Hashtable();
		try {
			foreach(Installer installer in installers)
				Run(installer, context, uninstall ? (Action<Installer>)(i => i.Uninstall(state)) : i => i.Install(state));
		}
		catch(Exception e) {
			Console.Error.WriteLine(e);
			if(!uninstall)
				foreach(Installer installer in installers) Run(installer, context, i => i.Rollback(state));
			return 1;
		}
		return 0;
	}

	static void Run(Installer installer, InstallContext context, Action<Installer> step) {
		installer.Context = context;
		step(installer);
		foreach(Installer child in installer.Installers) Run(child, context, step);
	}
}

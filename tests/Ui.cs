// Helpers for driving the demo forms in the tests: private fields, the message loop and
// the modal boxes the forms open.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ui {
	static readonly System.Diagnostics.Process windowManager = StartWindowManager();

	/// <summary>
	/// The forms expect a desktop: under a bare X server nothing activates a window, so the tests
	/// run a window manager (openbox, installed by .ci/run) when there is one.
	/// </summary>
	static System.Diagnostics.Process StartWindowManager() {
		if(Environment.GetEnvironmentVariable("DISPLAY") == null || !System.IO.File.Exists("/usr/bin/openbox")) return null;
		var info = new System.Diagnostics.ProcessStartInfo("/usr/bin/openbox") { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
		var process = System.Diagnostics.Process.Start(info);
		System.Threading.Thread.Sleep(1000);
		AppDomain.CurrentDomain.ProcessExit += delegate { try { process.Kill(); } catch(InvalidOperationException) { } };
		return process;
	}

	/// <summary>Shows the form and waits until the window manager has activated it.</summary>
	public static void ShowActive(Form form) {
		GC.KeepAlive(windowManager);
		bool active = false;
		form.Activated += delegate { active = true; };
		form.Show();
		PumpUntil(() => active);
	}

	[DllImport("__Internal")]
	static extern int mono_runtime_set_main_args(int argc, string[] argv);

	/// <summary>
	/// Programs find their data from Application.StartupPath, which Mono takes from the process's
	/// first argument: under the test host, the SDK's folder. While create runs, that argument names
	/// the program's own exe (beside the tests), as when it is started from the README command.
	/// </summary>
	public static T StartedBeside<T>(Type program, Func<T> create) {
		string[] args = Environment.GetCommandLineArgs();
		mono_runtime_set_main_args(1, new[] { new Uri(program.Assembly.CodeBase).LocalPath });
		try { return create(); }
		finally { mono_runtime_set_main_args(args.Length, args); }
	}

	const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

	public static T Field<T>(object target, string name) {
		for(Type t = target.GetType(); t != null; t = t.BaseType) {
			FieldInfo f = t.GetField(name, Members);
			if(f != null) return (T)f.GetValue(target);
		}
		throw new MissingFieldException(target.GetType().Name, name);
	}

	public static object Call(object target, string name, params object[] args) {
		for(Type t = target.GetType(); t != null; t = t.BaseType) {
			foreach(MethodInfo m in t.GetMethods(Members | BindingFlags.DeclaredOnly))
				if(m.Name == name && m.GetParameters().Length == args.Length) return m.Invoke(target, args);
		}
		throw new MissingMethodException(target.GetType().Name, name);
	}

	/// <summary>Runs the message loop until the condition holds; false when it timed out.</summary>
	public static bool PumpUntil(Func<bool> condition, int milliseconds = 5000) {
		DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
		while(!condition()) {
			if(DateTime.Now > end) return false;
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
		return true;
	}

	public static void Pump() { PumpUntil(() => false, 200); }

	/// <summary>Runs an action that opens a modal form, hands that form to inspect, then closes it.</summary>
	public static void WithModal(Action open, Action<Form> inspect, Form owner = null) {
		Timer timer = new Timer { Interval = 50 };
		bool seen = false;
		timer.Tick += delegate {
			foreach(Form f in Application.OpenForms) {
				if(f == owner || !f.Modal || !f.Visible) continue;
				timer.Stop();
				seen = true;
				try { inspect(f); }
				finally { f.Close(); }
				return;
			}
		};
		timer.Start();
		try { open(); }
		finally { timer.Dispose(); }
		Assert.True(seen, "no modal form was shown");
	}
}

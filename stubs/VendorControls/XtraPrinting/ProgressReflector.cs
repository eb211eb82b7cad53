// Stand-in for the vendor control library's progress reporting: while a bar is registered,
// the work a report does moves it.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraPrinting {
	public static class ProgressReflector {
		static readonly List<ReflectorBar> reflectors = new List<ReflectorBar>();

		public static void RegisterReflector(ReflectorBar reflector) {
			reflectors.Add(reflector);
		}
		public static void UnregisterReflector(ReflectorBar reflector) {
			reflectors.Remove(reflector);
		}
		internal static void SetRange(int maximum) {
			foreach(ReflectorBar reflector in reflectors) reflector.SetRange(maximum);
		}
		internal static void Step() {
			foreach(ReflectorBar reflector in reflectors) reflector.Step();
		}
	}
}

namespace DevExpress.XtraPrinting.Native {
	public class ReflectorBar {
		readonly ProgressBar progressBar;

		public ReflectorBar(ProgressBar progressBar) {
			this.progressBar = progressBar;
		}
		internal void SetRange(int maximum) {
			progressBar.Value = 0;
			progressBar.Maximum = maximum;
		}
		internal void Step() {
			if(progressBar.Value < progressBar.Maximum) progressBar.Value++;
			progressBar.Update();
		}
	}
}

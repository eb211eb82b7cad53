// Stand-in for the vendor control library's shell helpers: opens a file or an address with
// the desktop's program and closes that program again.
using System;
using System.Diagnostics;

namespace DevExpress.XtraReports.Native {
	public static class NativeMethods {
		public static Process StartProcess(string path) {
			// Mono's shell execute does not reach the desktop's opener, so on Unix this asks xdg-open.
			if(Environment.OSVersion.Platform == PlatformID.Unix)
				return Process.Start(new ProcessStartInfo("xdg-open", "\"" + path.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"") { UseShellExecute = false });
			return Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
		}

		public static void CloseProcess(Process process) {
			try {
				if(!process.HasExited) process.Kill();
			} catch(InvalidOperationException) {
				// It ended meanwhile.
			}
		}
	}
}

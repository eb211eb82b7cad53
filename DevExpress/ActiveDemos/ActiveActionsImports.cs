using System;
using System.Runtime.InteropServices;

namespace DevExpress.ActiveDemos {
	/// <summary>The system calls the framework makes.</summary>
	public class ActiveActionsImports {
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
	}
}

/*
 * Declares the COM message filter interface under its fixed IID so a managed class can implement
 * it.
 */
using System;
using System.Runtime.InteropServices;

namespace XtraConverter {
	/// <summary>
	/// The standard COM message filter interface that MessageFilter implements.
	/// </summary>
	[ComImport, Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	interface IOleMessageFilter {
		/// <summary>
		/// PreserveSig hands each int result back to COM as returned, with no exception mapping.
		/// </summary>
		[PreserveSig]
		int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);
		[PreserveSig]
		int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType);
		[PreserveSig]
		int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType);
	}
}

/*
 * Declares the macOS bindings of the native monitor library as private externs of FilterMonitor,
 * matching the other platform files entry point for entry point. The Get, Set and EvtStr exports
 * each appear several times, so one native accessor can be called with int, bool, 64-bit, pointer
 * or string types. CharSet decides whether string arguments are sent as single-byte or UTF-16
 * text. The constructor in FilterMonitor.cs throws on macOS and Mac Catalyst in its non-iOS
 * branch, before any delegate is bound.
 */
using System;
using System.Runtime.InteropServices;

namespace CbfFilter {
	internal partial class FilterMonitor {
		#region Static P/Invoke imports
		/// <summary>
		/// Dynamic-library file name handed to the loader for every import in this file.
		/// </summary>
		private const String LibMacOS = "libcydavik.24.0.dylib";
		#endregion

		#region Static P/Invoke methods.
		/// <summary>
		/// In the constructor's call, opts comes from IsNonWindows and is 0 on any platform other
		/// than Windows.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr MacCreate(NativeEventSink pSink, IntPtr pContext, String lpOemKey, int opts);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacDestroy(IntPtr p0);
		/// <summary>
		/// No value slot: this export takes only the property id and the array index.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacCheckIndex(IntPtr p0, int p1, int p2);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int MacGetInt(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int MacGetIntAlt(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// The pointer return is not used for 64-bit data; the value is written through p4 instead.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetHandle(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// Default bool return marshaling reads a four-byte BOOL, with nonzero meaning true.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool MacGetBool(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// Returns a pointer to single-byte text, which the wrappers decode with PtrToStringAnsi,
		/// the form they use on platforms other than Windows.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetPointer(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetWidePointer(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetBuffer(IntPtr p0, int p1, int p2, int* p3, Int64* p4);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
		/// <summary>
		/// Same export and shape as MacSetInt. It fills the SetIntSized delegate slot that
		/// SetSetting27 calls.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetIntSized(IntPtr p0, int p1, int p2, int p3, int p4);
		/// <summary>
		/// Passes the 64-bit value by reference, as a pointer.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetString(IntPtr p0, int p1, int p2, String p3, int p4);
		/// <summary>
		/// Unicode marshaling sends p3 as UTF-16. The wrappers choose this form on Windows, with
		/// property ids in the 10000 range.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetWideString(IntPtr p0, int p1, int p2, String p3, int p4);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
		/// <summary>
		/// Takes pointer and int arrays plus a 64-bit result slot, the same layout DispatchCallback
		/// receives.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int MacDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, Int64* p5);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr MacEvtStr(IntPtr p0, int p1, String p2, int p3);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr MacEvtStrWide(IntPtr p0, int p1, String p2, int p3);

		/// <summary>
		/// The wrappers read this code right after each Get. A nonzero value becomes a
		/// RegistryException carrying the GetLastError text.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacGetLastErrorCode(IntPtr p0);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr MacGetLastError(IntPtr p0);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetLastErrorAndCode(IntPtr p0, int p1, String p2);

		/// <summary>
		/// Event-error code and text, which CheckError turns into a RegistryException.
		/// </summary>
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacGetEventErrorCode(IntPtr p0);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr MacGetEventError(IntPtr p0);
		[DllImport(LibMacOS, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetEventErrorAndCode(IntPtr p0, int p1, String p2);
		#endregion
	}
}

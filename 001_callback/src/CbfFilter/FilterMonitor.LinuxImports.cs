/*
 * Declares the Linux bindings of the native monitor library for FilterMonitor, one private extern
 * per entry point and per value type. The Get and Set exports take the object handle, a property
 * id and an array index, then a value or a value slot. Several externs share each export, so ints,
 * bools, 64-bit values, pointers and ANSI or UTF-16 strings each get their own managed signature.
 * The constructor in FilterMonitor.cs throws on Linux before any delegate is bound, so these
 * externs take part only if the delegate table is filled with them.
 */
using System;
using System.Runtime.InteropServices;

namespace CbfFilter {
	internal partial class FilterMonitor {
		#region Static P/Invoke imports
		/// <summary>
		/// The loader resolves this name on the first call to any import below, not when the class
		/// loads, so an absent file shows up only as a DllNotFoundException at that call.
		/// </summary>
		private const String LibLinux = "libcydavik.so.24.0";
		#endregion

		#region Static P/Invoke methods.
		/// <summary>
		/// Returns zero on failure, which the constructor checks before making any other native
		/// call on the handle.
		/// </summary>
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr LinuxCreate(NativeEventSink pSink, IntPtr pContext, String lpOemKey, int opts);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxDestroy(IntPtr p0);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxCheckIndex(IntPtr p0, int p1, int p2);
		/// <summary>
		/// The int return is the property value, so it cannot also report failure; the wrappers
		/// read the last error code afterwards instead.
		/// </summary>
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int LinuxGetInt(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int LinuxGetIntAlt(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// p4 receives the 64-bit value, and the wrappers discard the pointer return.
		/// </summary>
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetHandle(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool LinuxGetBool(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetPointer(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// Callers decode the result of this export as UTF-16 with PtrToStringUni.
		/// </summary>
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetWidePointer(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetBuffer(IntPtr p0, int p1, int p2, int* p3, Int64* p4);
		/// <summary>
		/// SetInt and SetIntSized share this export and shape. A nonzero return is an error code,
		/// and the caller then reads its text from the last-error slot.
		/// </summary>
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetIntSized(IntPtr p0, int p1, int p2, int p3, int p4);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
		/// <summary>
		/// The bool argument uses the default four-byte BOOL marshaling and is passed as 1 or 0.
		/// </summary>
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);
		/// <summary>
		/// p3 is converted to ANSI text, and a null string is passed as a null pointer.
		/// </summary>
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetString(IntPtr p0, int p1, int p2, String p3, int p4);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetWideString(IntPtr p0, int p1, int p2, String p3, int p4);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
		/// <summary>
		/// Method-call export that takes pointer and int arrays, matching the layout
		/// DispatchCallback receives, plus a 64-bit result slot.
		/// </summary>
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int LinuxDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, Int64* p5);
		[DllImport(LibLinux, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr LinuxEvtStr(IntPtr p0, int p1, String p2, int p3);
		[DllImport(LibLinux, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr LinuxEvtStrWide(IntPtr p0, int p1, String p2, int p3);

		/// <summary>
		/// The last-error accessors back the Get and Set wrappers. The event-error accessors below
		/// carry failures raised inside DispatchCallback.
		/// </summary>
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxGetLastErrorCode(IntPtr p0);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr LinuxGetLastError(IntPtr p0);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetLastErrorAndCode(IntPtr p0, int p1, String p2);

		/// <summary>
		/// Read by CheckError and by DispatchCallback for its return value.
		/// </summary>
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxGetEventErrorCode(IntPtr p0);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr LinuxGetEventError(IntPtr p0);
		[DllImport(LibLinux, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetEventErrorAndCode(IntPtr p0, int p1, String p2);
		#endregion
	}
}

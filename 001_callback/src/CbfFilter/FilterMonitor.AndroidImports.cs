/*
 * Declares the Android bindings of the native monitor library as private externs of FilterMonitor.
 * Each extern names one exported entry point. The Get, Set and EvtStr exports are declared several
 * times with different parameter and return types, so one native accessor can be read or written
 * as an int, bool, 64-bit value, pointer or string. FilterMonitor.cs picks a platform in its
 * constructor and copies the matching externs into shared static delegates. On Android that
 * constructor throws before binding anything, and IsLibraryAvailable calls AndroidSetString as a
 * load probe.
 */
using System;
using System.Runtime.InteropServices;

namespace CbfFilter {
	internal partial class FilterMonitor {
		#region Static P/Invoke imports
		/// <summary>
		/// File name the loader resolves for every import in this file. If it cannot be found, the
		/// first call throws DllNotFoundException, which IsLibraryAvailable turns into false.
		/// </summary>
		private const String LibAndroid = "libcydavik.24.0.so";
		#endregion

		#region Static P/Invoke methods.
		/// <summary>
		/// pSink is the callback the library raises events through, and pContext is the value
		/// DispatchCallback later receives as its context. A zero result means no native object was
		/// made.
		/// </summary>
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr AndroidCreate(NativeEventSink pSink, IntPtr pContext, String lpOemKey, int opts);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidDestroy(IntPtr p0);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidCheckIndex(IntPtr p0, int p1, int p2);
		/// <summary>
		/// In each Get overload p1 is the property id and p2 the array index. The return value is
		/// the data itself, so the wrappers judge success afterwards from the last error code.
		/// </summary>
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int AndroidGetInt(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int AndroidGetIntAlt(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// 64-bit results arrive through p4, not the return value. Callers pass the address of a
		/// local set to zero.
		/// </summary>
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr AndroidGetHandle(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// With no MarshalAs attribute the bool return is marshaled as a four-byte BOOL, so any
		/// nonzero int reads as true.
		/// </summary>
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool AndroidGetBool(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr AndroidGetPointer(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr AndroidGetWidePointer(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr AndroidGetBuffer(IntPtr p0, int p1, int p2, int* p3, Int64* p4);
		/// <summary>
		/// In each Set overload p3 carries the value and p4 a size argument, which the shown
		/// callers pass as 0. A nonzero return is the error code.
		/// </summary>
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetIntSized(IntPtr p0, int p1, int p2, int p3, int p4);
		/// <summary>
		/// Passed by reference, so the library receives a pointer to the 64-bit value.
		/// </summary>
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetString(IntPtr p0, int p1, int p2, String p3, int p4);
		/// <summary>
		/// With the Unicode char set p3 is passed as UTF-16, whereas the ANSI declaration above
		/// converts it to single-byte characters.
		/// </summary>
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetWideString(IntPtr p0, int p1, int p2, String p3, int p4);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
		/// <summary>
		/// p3 and p4 point to an array of pointers and an array of ints, the same layout
		/// DispatchCallback receives, and p5 points to a 64-bit result slot.
		/// </summary>
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int AndroidDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, Int64* p5);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr AndroidEvtStr(IntPtr p0, int p1, String p2, int p3);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr AndroidEvtStrWide(IntPtr p0, int p1, String p2, int p3);

		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidGetLastErrorCode(IntPtr p0);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr AndroidGetLastError(IntPtr p0);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetLastErrorAndCode(IntPtr p0, int p1, String p2);

		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidGetEventErrorCode(IntPtr p0);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr AndroidGetEventError(IntPtr p0);
		[DllImport(LibAndroid, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetEventErrorAndCode(IntPtr p0, int p1, String p2);
		#endregion
	}
}

/*
 * Declares the same native entry points as the other platform files, resolved against
 * "__Internal". That value makes the runtime look the symbols up in the app's own executable image
 * rather than in a separate shared library file. Overloads of the Get, Set and EvtStr exports give
 * one native accessor typed views for int, bool, 64-bit, pointer and string values. The
 * constructor in FilterMonitor.cs refers to these Ios externs in its iOS branch when filling the
 * shared static delegate table, and the wrapper methods call the library through that table.
 */
using System;
using System.Runtime.InteropServices;

namespace CbfFilter {
	internal partial class FilterMonitor {
		#region Static P/Invoke imports
		/// <summary>
		/// Not a file name: with this value the loader searches symbols already linked into the
		/// running executable.
		/// </summary>
		private const String LibInternal = "__Internal";
		#endregion

		#region Static P/Invoke methods.
		/// <summary>
		/// The context pointer passed here comes back as the first argument of each sink call,
		/// where DispatchCallback turns it into the owning FilterMonitor. Zero from this call means
		/// creation failed.
		/// </summary>
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr IosCreate(NativeEventSink pSink, IntPtr pContext, String lpOemKey, int opts);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosDestroy(IntPtr p0);
		/// <summary>
		/// Takes a property id and an array index and returns an int status, with no value slot.
		/// </summary>
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosCheckIndex(IntPtr p0, int p1, int p2);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int IosGetInt(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// Same export and shape as IosGetInt; it gives the separate GetIntAlt delegate slot a
		/// typed target.
		/// </summary>
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int IosGetIntAlt(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr IosGetHandle(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// The bool return uses default marshaling, a four-byte BOOL in which any nonzero value is
		/// true.
		/// </summary>
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool IosGetBool(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr IosGetPointer(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// The returned pointer is left unconverted; callers read it as a UTF-16 string with
		/// PtrToStringUni.
		/// </summary>
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr IosGetWidePointer(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		/// <summary>
		/// p3 is an int pointer that the export fills together with the returned buffer pointer.
		/// </summary>
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr IosGetBuffer(IntPtr p0, int p1, int p2, int* p3, Int64* p4);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetIntSized(IntPtr p0, int p1, int p2, int p3, int p4);
		/// <summary>
		/// The ref parameter hands the library a pointer to the caller's 64-bit local.
		/// </summary>
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetString(IntPtr p0, int p1, int p2, String p3, int p4);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetWideString(IntPtr p0, int p1, int p2, String p3, int p4);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int IosDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, Int64* p5);
		/// <summary>
		/// The ANSI and Unicode EvtStr declarations differ only in how p2 is converted.
		/// DispatchEvtStr chooses between them by its option argument.
		/// </summary>
		[DllImport(LibInternal, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr IosEvtStr(IntPtr p0, int p1, String p2, int p3);
		[DllImport(LibInternal, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr IosEvtStrWide(IntPtr p0, int p1, String p2, int p3);

		/// <summary>
		/// Last-error accessors. The wrappers read the code right after each Get and use the text
		/// as the RegistryException message.
		/// </summary>
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosGetLastErrorCode(IntPtr p0);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr IosGetLastError(IntPtr p0);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetLastErrorAndCode(IntPtr p0, int p1, String p2);

		/// <summary>
		/// Event-error accessors, read by CheckError and by DispatchCallback when it returns to the
		/// library.
		/// </summary>
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosGetEventErrorCode(IntPtr p0);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr IosGetEventError(IntPtr p0);
		[DllImport(LibInternal, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetEventErrorAndCode(IntPtr p0, int p1, String p2);
		#endregion
	}
}

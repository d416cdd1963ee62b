/*
 * Wraps one native monitor object in a managed class. The constructor chooses a platform-specific
 * set of P/Invoke entry points and stores them in shared static delegates. It then creates the
 * native object with a callback and a GCHandle to itself, and keeps the returned handle. Property
 * accessors go through the generic Get and Set exports with a numeric property id; operations go
 * through the Do export with an array of pointer-sized slots, inputs first and results written
 * back into later slots. Nonzero codes are thrown as FilterException with the native last-error
 * text, and native code calls back into HandleCallback, which serves stream requests and forwards
 * numbered events to the IMonitorEvents sink.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using cbf220__QA;
using NativeEventSink = CbfFilter.NativeEventSink;
using IMonitorEvents = cbf220X.IMonitorEvents;
using FilterException = cbf220X.FilterException;

namespace cbf220X {
	/// <summary>
	/// Marked unsafe because the getters and Do wrappers pass stack addresses and pinned array
	/// addresses to native code. One instance owns one native handle, while the static delegate
	/// table below is shared by every instance.
	/// </summary>
	unsafe internal class FilterMonitor : IDisposable {
		/// <summary>
		/// Each delegate type mirrors one native signature. Create receives the callback sink, a
		/// context pointer (the value of the monitor's GCHandle), a key string and an options value
		/// that the constructor sets to 0 off Windows and 1 on Windows.
		/// </summary>
		public delegate nint CreateMonitorDelegate(NativeEventSink pSink, nint pContext, string lpOemKey, int opts);
		public delegate int DestroyMonitorDelegate(nint pObj);
		public delegate int CheckIndexDelegate(nint pObj, int propid, int arridx);
		/// <summary>
		/// The Get family all bind the same native Get export and differ only in return type, so
		/// each caller picks the one whose return matches the property kind. The last pointer is an
		/// out slot for 64-bit values and is passed as null wherever the value comes back as the
		/// return.
		/// </summary>
		public unsafe delegate int GetIntegerDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public unsafe delegate int GetIntValueDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public unsafe delegate int GetFlagDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		/// <summary>
		/// For this getter the 64-bit value arrives through pllVal; the callers in this class
		/// discard the nint return value.
		/// </summary>
		public unsafe delegate nint GetInt64Delegate(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
		public unsafe delegate bool GetBoolDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		/// <summary>
		/// GetPointer returns the address of a narrow string; the callers read it with
		/// PtrToStringAnsi and do not free it.
		/// </summary>
		public unsafe delegate nint GetPointerDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public unsafe delegate nint GetStringPointerDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		/// <summary>
		/// Unlike the other getters, the fourth argument is an int pointer, so a length can come
		/// back alongside the returned pointer.
		/// </summary>
		public unsafe delegate nint GetSizedPointerDelegate(nint pObj, int propid, int arridx, int *pcbVal, long* pllIgnore);
		/// <summary>
		/// All Set delegates bind the same native Set export; the type of the value parameter
		/// selects the marshaling, and every caller in this class passes 0 for cbVal.
		/// </summary>
		public delegate int SetIntegerDelegate(nint pObj, int propid, int arridx, int val, int cbVal);
		public delegate int SetIntegerValueDelegate(nint pObj, int propid, int arridx, int val, int cbVal);
		public delegate int SetIntCodeDelegate(nint pObj, int propid, int arridx, int val, int cbVal);
		public delegate int SetObjectDelegate(nint pObj, int propid, int arridx, object val, int cbVal);
		/// <summary>
		/// The 64-bit value goes by reference, so native code receives its address rather than the
		/// value, which keeps all 64 bits whatever the process bitness.
		/// </summary>
		public delegate int SetInt64Delegate(nint pObj, int propid, int arridx, ref long val, int cbVal);
		public delegate int SetBoolDelegate(nint pObj, int propid, int arridx, bool val, int cbVal);
		/// <summary>
		/// SetString sends a narrow (ANSI) string and SetStringValue a UTF-16 one; the string
		/// property setters below use the first off Windows and the second on Windows.
		/// </summary>
		public delegate int SetStringDelegate(nint pObj, int propid, int arridx, String val, int cbVal);
		public delegate int SetStringValueDelegate(nint pObj, int propid, int arridx, String val, int cbVal);
		public delegate int SetIntPointerDelegate(nint pObj, int propid, int arridx, nint val, int cbVal);
		/// <summary>
		/// methid selects the operation and cparam counts the input slots. param and cbparam point
		/// at the caller's pinned slot and size arrays, and pllVal, when not null, receives a
		/// 64-bit result.
		/// </summary>
		public unsafe delegate int DoMethodDelegate(nint pObj, int methid, int cparam, nint *param, int *cbparam, long* pllVal);
		/// <summary>
		/// Both bind the same native EvtStr export; the pointer variant sends the string as ANSI
		/// and the other as UTF-16, and DispatchEvtStr chooses between them by option.
		/// </summary>
		public delegate nint EvtStrPointerDelegate(nint pEvtStr, int id, String pVal, int opt);
		public delegate nint EvtStrDelegate(nint pEvtStr, int id, String pVal, int opt);
		/// <summary>
		/// There are two error channels. The last-error pair reports failures of calls made from
		/// managed code, and the event-error pair carries the outcome of a callback back to native
		/// code.
		/// </summary>
		public delegate int GetLastErrorCodeDelegate(nint pObj);
		public delegate nint GetLastErrorPointerDelegate(nint pObj);
		public delegate int SetErrorDelegate(nint pObj, int code, String message);
		public delegate int GetEventErrorCodeDelegate(nint pObj);
		public delegate nint GetEventErrorDelegate(nint pObj);
		public delegate int SetErrorAndCodeDelegate(nint pObj, int code, String message);

		/// <summary>
		/// Library names per platform. The Windows name has no extension, so the loader appends
		/// one, while the Linux and macOS names are full versioned file names.
		/// </summary>
		private const String WindowsLibrary = "cydavik22";
		private const String LinuxLibrary = "libcydavik.so.22.0";
		private const String GenericLibrary = "cydavik";
		private const String MacLibrary = "libcydavik.22.0.dylib";
		/// <summary>
		/// With this name the runtime resolves the entry points among symbols linked into the
		/// executable itself instead of loading a separate library.
		/// </summary>
		private const String InternalLibrary = "__Internal";

		/// <summary>
		/// These static delegates are the dispatch table that every instance method calls through.
		/// Each constructor reassigns them, and they stay null until the first instance is built,
		/// so a static helper such as DispatchEvtStr called before that throws
		/// NullReferenceException.
		/// </summary>
		public static CreateMonitorDelegate CreateMonitor;
		public static DestroyMonitorDelegate DestroyMonitor;
		public static CheckIndexDelegate CheckIndex;
		public static GetIntegerDelegate GetInteger;
		public static GetIntValueDelegate GetIntValue;
		public static GetFlagDelegate GetFlag;
		public static GetInt64Delegate GetInt64;
		public static GetBoolDelegate GetBool;
		public static GetPointerDelegate GetPointer;
		public static GetStringPointerDelegate GetStringPointer;
		public static GetSizedPointerDelegate GetSizedPointer;
		public static SetIntegerDelegate SetInteger;
		public static SetIntegerValueDelegate SetIntegerValue;
		public static SetIntCodeDelegate SetIntCode;
		public static SetObjectDelegate SetObject;
		public static SetInt64Delegate SetInt64;
		public static SetBoolDelegate SetBool;
		public static SetStringDelegate SetString;
		public static SetStringValueDelegate SetStringValue;
		public static SetIntPointerDelegate SetIntPointer;
		public static DoMethodDelegate DoMethod;
		public static EvtStrPointerDelegate EvtStrPointer;
		public static EvtStrDelegate EvtStr;
		public static GetLastErrorCodeDelegate GetLastErrorCode;
		/// <summary>
		/// GetLastError returns a pointer to an ANSI message, which GetLastErrorText converts.
		/// </summary>
		public static GetLastErrorPointerDelegate GetLastError;
		/// <summary>
		/// The field names do not match the delegate type names: SetLastErrorAndCode holds a
		/// SetErrorDelegate and SetEventErrorAndCode a SetErrorAndCodeDelegate, two types with the
		/// same signature.
		/// </summary>
		public static SetErrorDelegate SetLastErrorAndCode;
		public static GetEventErrorCodeDelegate GetEventErrorCode;
		public static GetEventErrorDelegate GetEventError;
		public static SetErrorAndCodeDelegate SetEventErrorAndCode;
		/// <summary>
		/// Windows bindings: one extern per delegate, all StdCall with exact export names. Each
		/// platform block below repeats this set against its own library.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint CreateMonitorWin(NativeEventSink p0, nint p1, [MarshalAs(UnmanagedType.LPStr)] String p2, int p3);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int DestroyMonitorWin(nint p0);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int CheckIndexWin(nint p0, int p1, int p2);
		/// <summary>
		/// The single CydaVik_CBMonitor_Get export is imported under several managed signatures;
		/// which one fits depends on the property id the caller passes.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerWin(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntValueWin(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetFlagWin(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetInt64Win(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GetBoolWin(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetPointerWin(nint p0, int p1, int p2, int p3, long* p4);
		/// <summary>
		/// No string argument is marshaled by this import. The caller reads the returned pointer as
		/// UTF-16 text with PtrToStringUni.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringPointerWin(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetSizedPointerWin(nint p0, int p1, int p2, int* p3, long* p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerWin(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerValueWin(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntCodeWin(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetObjectWin(nint p0, int p1, int p2, object p3, int p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetInt64Win(nint p0, int p1, int p2, ref long p3, int p4);
		/// <summary>
		/// MarshalAs Bool sends the flag as a 4-byte Win32 BOOL, 1 for true and 0 for false.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBoolWin(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.Bool)] bool p3, int p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringWin(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] String p3, int p4);
		/// <summary>
		/// UTF-16 variant of the string setter, used on Windows together with property ids offset
		/// by 10000.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringValueWin(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] String p3, int p4);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntPointerWin(nint p0, int p1, int p2, nint p3, int p4);
		/// <summary>
		/// Do receives the addresses of the caller's pinned slot and size arrays, so native code
		/// can write results back into them.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int DoMethodWin(nint p0, int p1, int p2, nint *p3, int *p4, long* p5);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EvtStrPointerWin(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2, int p3);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EvtStrWin(nint p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] String p2, int p3);
		/// <summary>
		/// Linux bindings against the versioned shared object, with the same entry points and
		/// signatures as the Windows set.
		/// </summary>
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint CreateMonitorLinux(NativeEventSink p0, nint p1, [MarshalAs(UnmanagedType.LPStr)] String p2, int p3);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int DestroyMonitorLinux(nint p0);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int CheckIndexLinux(nint p0, int p1, int p2);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerLinux(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntValueLinux(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetFlagLinux(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetInt64Linux(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GetBoolLinux(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetPointerLinux(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringPointerLinux(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetSizedPointerLinux(nint p0, int p1, int p2, int* p3, long* p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerLinux(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerValueLinux(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntCodeLinux(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetObjectLinux(nint p0, int p1, int p2, object p3, int p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetInt64Linux(nint p0, int p1, int p2, ref long p3, int p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBoolLinux(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.Bool)] bool p3, int p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringLinux(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] String p3, int p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringValueLinux(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] String p3, int p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntPointerLinux(nint p0, int p1, int p2, nint p3, int p4);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int DoMethodLinux(nint p0, int p1, int p2, nint *p3, int *p4, long* p5);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EvtStrPointerLinux(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2, int p3);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EvtStrLinux(nint p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] String p2, int p3);
		/// <summary>
		/// Bindings against the unversioned library name, which IsGenericLibraryAvailable probes
		/// before a platform kind has been chosen.
		/// </summary>
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint CreateMonitorGeneric(NativeEventSink p0, nint p1, [MarshalAs(UnmanagedType.LPStr)] String p2, int p3);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int DestroyMonitorGeneric(nint p0);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int CheckIndexGeneric(nint p0, int p1, int p2);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerGeneric(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntValueGeneric(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetFlagGeneric(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetInt64Generic(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GetBoolGeneric(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetPointerGeneric(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringPointerGeneric(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetSizedPointerGeneric(nint p0, int p1, int p2, int *p3, long* p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerGeneric(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerValueGeneric(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntCodeGeneric(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetObjectGeneric(nint p0, int p1, int p2, object p3, int p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetInt64Generic(nint p0, int p1, int p2, ref long p3, int p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBoolGeneric(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.Bool)] bool p3, int p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringGeneric(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] String p3, int p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringValueGeneric(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] String p3, int p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntPointerGeneric(nint p0, int p1, int p2, nint p3, int p4);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int DoMethodGeneric(nint p0, int p1, int p2, nint *p3, int *p4, long* p5);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EvtStrPointerGeneric(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2, int p3);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EvtStrGeneric(nint p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] String p2, int p3);
		/// <summary>
		/// macOS bindings against the versioned dylib.
		/// </summary>
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint CreateMonitorMac(NativeEventSink p0, nint p1, [MarshalAs(UnmanagedType.LPStr)] String p2, int p3);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int DestroyMonitorMac(nint p0);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int CheckIndexMac(nint p0, int p1, int p2);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerMac(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntValueMac(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetFlagMac(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetInt64Mac(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GetBoolMac(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetPointerMac(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringPointerMac(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetSizedPointerMac(nint p0, int p1, int p2, int *p3, long* p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerMac(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerValueMac(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntCodeMac(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetObjectMac(nint p0, int p1, int p2, object p3, int p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetInt64Mac(nint p0, int p1, int p2, ref long p3, int p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBoolMac(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.Bool)] bool p3, int p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringMac(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] String p3, int p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringValueMac(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] String p3, int p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntPointerMac(nint p0, int p1, int p2, nint p3, int p4);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int DoMethodMac(nint p0, int p1, int p2, nint *p3, int *p4, long* p5);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EvtStrPointerMac(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2, int p3);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EvtStrMac(nint p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] String p2, int p3);
		/// <summary>
		/// Bindings for a build where the native code is linked statically into the process.
		/// </summary>
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint CreateMonitorInternal(NativeEventSink p0, nint p1, [MarshalAs(UnmanagedType.LPStr)] String p2, int p3);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int DestroyMonitorInternal(nint p0);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int CheckIndexInternal(nint p0, int p1, int p2);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerInternal(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntValueInternal(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetFlagInternal(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetInt64Internal(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GetBoolInternal(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetPointerInternal(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringPointerInternal(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetSizedPointerInternal(nint p0, int p1, int p2, int *p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerInternal(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerValueInternal(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntCodeInternal(nint p0, int p1, int p2, int p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetObjectInternal(nint p0, int p1, int p2, object p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetInt64Internal(nint p0, int p1, int p2, ref long p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBoolInternal(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.Bool)] bool p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringInternal(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] String p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringValueInternal(nint p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] String p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntPointerInternal(nint p0, int p1, int p2, nint p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int DoMethodInternal(nint p0, int p1, int p2, nint *p3, int *p4, long* p5);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EvtStrPointerInternal(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2, int p3);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EvtStrInternal(nint p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] String p2, int p3);
		/// <summary>
		/// Error accessors, imported per platform with the same library names. Both setters send
		/// the message as ANSI text.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastErrorCodeWin(nint p0);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetLastErrorWin(nint p0);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetLastErrorAndCodeWin(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetEventErrorCodeWin(nint p0);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetEventErrorWin(nint p0);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetEventErrorAndCodeWin(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastErrorCodeLinux(nint p0);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetLastErrorLinux(nint p0);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetLastErrorAndCodeLinux(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetEventErrorCodeLinux(nint p0);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetEventErrorLinux(nint p0);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetEventErrorAndCodeLinux(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastErrorCodeGeneric(nint p0);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetLastErrorGeneric(nint p0);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetLastErrorAndCodeGeneric(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetEventErrorCodeGeneric(nint p0);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetEventErrorGeneric(nint p0);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetEventErrorAndCodeGeneric(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastErrorCodeMac(nint p0);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetLastErrorMac(nint p0);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetLastErrorAndCodeMac(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetEventErrorCodeMac(nint p0);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetEventErrorMac(nint p0);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetEventErrorAndCodeMac(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastErrorCodeInternal(nint p0);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetLastErrorInternal(nint p0);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetLastErrorAndCodeInternal(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetEventErrorCodeInternal(nint p0);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetEventErrorInternal(nint p0);
		[DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetEventErrorAndCodeInternal(nint p0, int p1, [MarshalAs(UnmanagedType.LPStr)] String p2);

		/// <summary>
		/// Only stores the value in the public field; no native call is made.
		/// </summary>
		public void SetProductName(String name) {
			ProductName = name;
		}

		public void SetConfigValue(String value) {
			ConfigValue = value;
		}

		/// <summary>
		/// Option 1 sends the value as ANSI and option 2 as UTF-16, both to the same native EvtStr
		/// export with the option passed through; any other option throws before native code is
		/// reached. Being static, it relies on a constructor having bound the delegates first.
		/// </summary>
		internal static nint DispatchEvtStr(nint evtStr, int id, String value, int option) {
			switch (option) {
				case 1: return EvtStrPointer(evtStr, id, value, option);
				case 2: return EvtStr(evtStr, id, value, option);
				default: throw new FilterException(-1, "Fatal error: invalid EvtStr option.");
			}
		}

		/// <summary>
		/// Reads the native last-error message for obj as ANSI text. Every wrapper below calls it
		/// immediately after a failing call, so the message belongs to that call.
		/// </summary>
		private String GetLastErrorText(nint obj) {
			return String.Copy(Marshal.PtrToStringAnsi(GetLastError(obj)));
		}

		/// <summary>
		/// Thin reader for the last-error code; Config uses it to answer the LastErrorCode setting.
		/// </summary>
		private int ReadLastErrorCode(nint obj) {
			return GetLastErrorCode(obj);
		}

		/// <summary>
		/// Counterpart of GetLastErrorText for the event-error slot that callbacks set.
		/// </summary>
		private String GetEventErrorText(nint obj) {
			return String.Copy(Marshal.PtrToStringAnsi(GetEventError(obj)));
		}

		private int ReadEventErrorCode(nint obj) {
			return GetEventErrorCode(obj);
		}

		/// <summary>
		/// Stores a callback's outcome on the native side: null clears it with code 0 and a null
		/// message, otherwise the exception's code and description are stored. HandleCallback
		/// returns that code to native code when it finishes.
		/// </summary>
		public void SetEventError(FilterException error) {
			if (error == null) SetEventErrorAndCode(handle, 0, null);
			else SetEventErrorAndCode(handle, error.GetCode(), error.GetDescription());
		}

		/// <summary>
		/// Turns a pending native event error into a FilterException without throwing it, and
		/// returns null when there is no handle or the code is 0. This method only reads the error
		/// and does not reset it.
		/// </summary>
		protected FilterException TakeError() {
			if (handle == IntPtr.Zero) return null;
			int code = ReadEventErrorCode(handle);
			if (code != 0) return new FilterException(code, GetEventErrorText(handle));
			return null;
		}

		public void SetEnabled(bool value) {
			enabled = value;
		}

		public bool IsEnabled() {
			return enabled;
		}

		public String ProductName = "CydaVik";
		public String ConfigValue = "0";
		/// <summary>
		/// Native object handle: zero before creation and after ReleaseHandle. Every property and
		/// Do wrapper checks it, and with a zero handle returns a default value or skips the native
		/// call.
		/// </summary>
		private nint handle = IntPtr.Zero;
		/// <summary>
		/// The delegate handed to native code as the callback. Keeping it in an instance field
		/// keeps it reachable for as long as the monitor is, which a delegate held by native code
		/// requires.
		/// </summary>
		private NativeEventSink callbackSink = new NativeEventSink(HandleCallback);
		private bool enabled = true;
		/// <summary>
		/// Maps the 32-bit ids carried by native stream requests to managed streams; looking up an
		/// unknown id yields null.
		/// </summary>
		private Dictionary<int, Stream> streams = new Dictionary<int, Stream>();
		/// <summary>
		/// Normal GCHandle to this instance. Its IntPtr value is the context that native code
		/// passes back to HandleCallback, and while it is allocated the instance stays reachable.
		/// </summary>
		private GCHandle selfHandle;
		/// <summary>
		/// Receives the numbered events; the constructor sets it once from its sink argument.
		/// </summary>
		private IMonitorEvents eventSink;
		/// <summary>
		/// Set by ReleaseHandle so that repeated calls to Dispose or the finalizer do nothing.
		/// </summary>
		private bool disposed;
		private MonitorFilterRules filterRules;
		private MonitorPassthroughRules passthroughRules;

		/// <summary>
		/// Construction order: choose the platform kind if not yet known, bind every delegate for
		/// that kind, cast the sink, allocate the GCHandle, create the native object, store the
		/// key, and build the rule collections. Each step depends on the one before it, since the
		/// rule collections receive this instance and the key setter needs the handle.
		/// </summary>
		public FilterMonitor(object sink, object owner, String key) {
			// The generic library is tried only while PlatformDetector still needs detection; when
			// it loads, the Generic kind is recorded, otherwise Default.
			if (PlatformDetector.NeedsDetection()) PlatformDetector.SetPlatform(IsGenericLibraryAvailable() ? PlatformDetector.PlatformKind.Generic : PlatformDetector.PlatformKind.Default);
			// The checks run in this order and the first true one wins; the Windows bindings are
			// the fallback when none matches.
			if (PlatformDetector.IsLinux()) {
				CreateMonitor = CreateMonitorLinux;
				DestroyMonitor = DestroyMonitorLinux;
				CheckIndex = CheckIndexLinux;
				GetInteger = GetIntegerLinux;
				GetIntValue = GetIntValueLinux;
				GetFlag = GetFlagLinux;
				GetInt64 = GetInt64Linux;
				GetBool = GetBoolLinux;
				GetPointer = GetPointerLinux;
				GetStringPointer = GetStringPointerLinux;
				GetSizedPointer = GetSizedPointerLinux;
				SetInteger = SetIntegerLinux;
				SetIntegerValue = SetIntegerValueLinux;
				SetIntCode = SetIntCodeLinux;
				SetObject = SetObjectLinux;
				SetInt64 = SetInt64Linux;
				SetBool = SetBoolLinux;
				SetString = SetStringLinux;
				SetStringValue = SetStringValueLinux;
				SetIntPointer = SetIntPointerLinux;
				DoMethod = DoMethodLinux;
				EvtStrPointer = EvtStrPointerLinux;
				EvtStr = EvtStrLinux;
				GetLastErrorCode = GetLastErrorCodeLinux;
				GetLastError = GetLastErrorLinux;
				SetLastErrorAndCode = SetLastErrorAndCodeLinux;
				GetEventErrorCode = GetEventErrorCodeLinux;
				GetEventError = GetEventErrorLinux;
				SetEventErrorAndCode = SetEventErrorAndCodeLinux;
			}
			else if (PlatformDetector.IsGeneric()) {
				CreateMonitor = CreateMonitorGeneric;
				DestroyMonitor = DestroyMonitorGeneric;
				CheckIndex = CheckIndexGeneric;
				GetInteger = GetIntegerGeneric;
				GetIntValue = GetIntValueGeneric;
				GetFlag = GetFlagGeneric;
				GetInt64 = GetInt64Generic;
				GetBool = GetBoolGeneric;
				GetPointer = GetPointerGeneric;
				GetStringPointer = GetStringPointerGeneric;
				GetSizedPointer = GetSizedPointerGeneric;
				SetInteger = SetIntegerGeneric;
				SetIntegerValue = SetIntegerValueGeneric;
				SetIntCode = SetIntCodeGeneric;
				SetObject = SetObjectGeneric;
				SetInt64 = SetInt64Generic;
				SetBool = SetBoolGeneric;
				SetString = SetStringGeneric;
				SetStringValue = SetStringValueGeneric;
				SetIntPointer = SetIntPointerGeneric;
				DoMethod = DoMethodGeneric;
				EvtStrPointer = EvtStrPointerGeneric;
				EvtStr = EvtStrGeneric;
				GetLastErrorCode = GetLastErrorCodeGeneric;
				GetLastError = GetLastErrorGeneric;
				SetLastErrorAndCode = SetLastErrorAndCodeGeneric;
				GetEventErrorCode = GetEventErrorCodeGeneric;
				GetEventError = GetEventErrorGeneric;
				SetEventErrorAndCode = SetEventErrorAndCodeGeneric;
			}
			else if (PlatformDetector.IsMac()) {
				CreateMonitor = CreateMonitorMac;
				DestroyMonitor = DestroyMonitorMac;
				CheckIndex = CheckIndexMac;
				GetInteger = GetIntegerMac;
				GetIntValue = GetIntValueMac;
				GetFlag = GetFlagMac;
				GetInt64 = GetInt64Mac;
				GetBool = GetBoolMac;
				GetPointer = GetPointerMac;
				GetStringPointer = GetStringPointerMac;
				GetSizedPointer = GetSizedPointerMac;
				SetInteger = SetIntegerMac;
				SetIntegerValue = SetIntegerValueMac;
				SetIntCode = SetIntCodeMac;
				SetObject = SetObjectMac;
				SetInt64 = SetInt64Mac;
				SetBool = SetBoolMac;
				SetString = SetStringMac;
				SetStringValue = SetStringValueMac;
				SetIntPointer = SetIntPointerMac;
				DoMethod = DoMethodMac;
				EvtStrPointer = EvtStrPointerMac;
				EvtStr = EvtStrMac;
				GetLastErrorCode = GetLastErrorCodeMac;
				GetLastError = GetLastErrorMac;
				SetLastErrorAndCode = SetLastErrorAndCodeMac;
				GetEventErrorCode = GetEventErrorCodeMac;
				GetEventError = GetEventErrorMac;
				SetEventErrorAndCode = SetEventErrorAndCodeMac;
			}
			else if (PlatformDetector.IsStaticLink()) {
				CreateMonitor = CreateMonitorInternal;
				DestroyMonitor = DestroyMonitorInternal;
				CheckIndex = CheckIndexInternal;
				GetInteger = GetIntegerInternal;
				GetIntValue = GetIntValueInternal;
				GetFlag = GetFlagInternal;
				GetInt64 = GetInt64Internal;
				GetBool = GetBoolInternal;
				GetPointer = GetPointerInternal;
				GetStringPointer = GetStringPointerInternal;
				GetSizedPointer = GetSizedPointerInternal;
				SetInteger = SetIntegerInternal;
				SetIntegerValue = SetIntegerValueInternal;
				SetIntCode = SetIntCodeInternal;
				SetObject = SetObjectInternal;
				SetInt64 = SetInt64Internal;
				SetBool = SetBoolInternal;
				SetString = SetStringInternal;
				SetStringValue = SetStringValueInternal;
				SetIntPointer = SetIntPointerInternal;
				DoMethod = DoMethodInternal;
				EvtStrPointer = EvtStrPointerInternal;
				EvtStr = EvtStrInternal;
				GetLastErrorCode = GetLastErrorCodeInternal;
				GetLastError = GetLastErrorInternal;
				SetLastErrorAndCode = SetLastErrorAndCodeInternal;
				GetEventErrorCode = GetEventErrorCodeInternal;
				GetEventError = GetEventErrorInternal;
				SetEventErrorAndCode = SetEventErrorAndCodeInternal;
			}
			else {
				CreateMonitor = CreateMonitorWin;
				DestroyMonitor = DestroyMonitorWin;
				CheckIndex = CheckIndexWin;
				GetInteger = GetIntegerWin;
				GetIntValue = GetIntValueWin;
				GetFlag = GetFlagWin;
				GetInt64 = GetInt64Win;
				GetBool = GetBoolWin;
				GetPointer = GetPointerWin;
				GetStringPointer = GetStringPointerWin;
				GetSizedPointer = GetSizedPointerWin;
				SetInteger = SetIntegerWin;
				SetIntegerValue = SetIntegerValueWin;
				SetIntCode = SetIntCodeWin;
				SetObject = SetObjectWin;
				SetInt64 = SetInt64Win;
				SetBool = SetBoolWin;
				SetString = SetStringWin;
				SetStringValue = SetStringValueWin;
				SetIntPointer = SetIntPointerWin;
				DoMethod = DoMethodWin;
				EvtStrPointer = EvtStrPointerWin;
				EvtStr = EvtStrWin;
				GetLastErrorCode = GetLastErrorCodeWin;
				GetLastError = GetLastErrorWin;
				SetLastErrorAndCode = SetLastErrorAndCodeWin;
				GetEventErrorCode = GetEventErrorCodeWin;
				GetEventError = GetEventErrorWin;
				SetEventErrorAndCode = SetEventErrorAndCodeWin;
			}
			// The sink must be castable to IMonitorEvents. Any other type throws an InvalidCastException
			// here, before the native object is created.
			eventSink = (IMonitorEvents) sink;
			// The handle's value is the native context for every callback, so it must stay
			// allocated as long as native code can call back. ReleaseHandle frees it only after
			// destroying the native object.
			selfHandle = GCHandle.Alloc(this);
			// The key argument is null at creation and the real key is stored right after. The
			// options value is 0 off Windows and 1 on Windows.
			handle = CreateMonitor(callbackSink, (nint) selfHandle, null, IsNotWindows() ? 0 : 1);
			// Without this check every wrapper would see a zero handle and quietly return
			// defaults, so construction stops with code -1.
			if (handle == IntPtr.Zero)
				throw new FilterException(-1, "Fatal error: cannot create internal object.");
			// The key goes to property 8007 through the ANSI setter on every platform, the same id
			// that IsGenericLibraryAvailable uses for its probe.
			SetString(handle, 8007, 0, key, 0);
			// The rule collections are built last because they receive this instance, which by now
			// holds a live handle.
			filterRules = new MonitorFilterRules(this);
			passthroughRules = new MonitorPassthroughRules(this);
		}

		/// <summary>
		/// Releases through the non-disposing path. While selfHandle is allocated it keeps the
		/// instance reachable, so this runs only once that handle has been freed or was never
		/// allocated.
		/// </summary>
		~FilterMonitor() {
			ReleaseHandle(false);
		}

		static FilterMonitor() {
		}
		/// <summary>
		/// Null until IsNotWindows first runs; shared by every instance.
		/// </summary>
		private static bool? notWindows;
		/// <summary>
		/// Caches the OS check on first use; every Windows versus non-Windows choice in this class
		/// goes through it. Concurrent first calls may each compute it, and they all store the same
		/// answer.
		/// </summary>
		private static bool IsNotWindows() {
			if (!notWindows.HasValue) {
				notWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			}
			return notWindows.Value;
		}

		/// <summary>
		/// Releases the native object and GCHandle, then suppresses finalization because nothing is
		/// left for the finalizer to release.
		/// </summary>
		public void Dispose() {
			ReleaseHandle(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Destroys the native object, zeroes the handle and then frees the GCHandle, in that order
		/// so native code is gone before its context pointer stops being valid. The disposed flag
		/// is read outside the lock and set after it, and the disposing argument does not change
		/// what is released.
		/// </summary>
		public void ReleaseHandle(bool disposing) {
			if (!disposed) {
				lock (this) {
					if (handle != IntPtr.Zero) DestroyMonitor(handle);
					// Zeroing the handle makes every later property or method call take its
					// zero-handle path instead of reaching native code.
					handle = System.IntPtr.Zero;
					if (selfHandle.IsAllocated) selfHandle.Free();
				}
			}
			disposed = true;
		}

		/// <summary>
		/// The pointer refers to a 32-bit stream id written by native code; ReadInt32 reads it and
		/// GetStreamById resolves it, giving null for an unknown id.
		/// </summary>
		internal Stream GetStreamFromPointer(nint pointer) {
			return GetStreamById(Marshal.ReadInt32(pointer));
		}

		internal Stream GetStreamById(int id) {
			Stream stream = null;
			streams.TryGetValue(id, out stream);
			return stream;
		}

		/// <summary>
		/// Static entry point for every native callback; it is static so that the callbackSink
		/// field initializer can refer to it. It recovers the monitor from context, serves stream
		/// requests 500 to 506 or forwards events 1 to 40 to the sink, and turns any exception into
		/// the native event error. The return value is the event-error code read back from the
		/// native side.
		/// </summary>
		internal static unsafe int HandleCallback(nint context, int eventId, int paramCount, nint *args, int *sizes) {
			// context is the value of selfHandle; casting it back to a GCHandle and taking Target
			// recovers the instance, which requires that handle to still be allocated.
			FilterMonitor monitor = (FilterMonitor) ((GCHandle) context).Target;
			// With no monitor or no sink the callback reports 0 to native code and does nothing.
			if (monitor == null || monitor.eventSink == null) return 0;
			// Affinity begins before the try and ends in finally, so every path through the
			// switch, including a thrown exception, ends it.
			Thread.BeginThreadAffinity();
			try {
			// Ids 500 to 506 are stream requests served from the streams table; the low ids are
			// events for the sink.
			switch (eventId) {
				// Read request: args[0] points at the stream id, args[1] at the native buffer, and
				// sizes[1] holds the requested byte count on entry and the count actually read on
				// return.
				case 500: {
					Stream readStream = monitor.GetStreamFromPointer(args[0]);
					// A negative requested count makes the array allocation throw, which the catch
					// below turns into the event error.
					byte[] readBuffer = new byte[sizes[1]];
					// When no stream is registered under the id, readStream is null and the call
					// throws; the catch below makes that the event error, so the request fails
					// with -1. The same holds for the write, seek, flush and length cases.
					sizes[1] = readStream.Read(readBuffer, 0, readBuffer.Length);
					// The whole buffer, not just the bytes read, is copied, so args[1] must have
					// room for the count given on entry. A request of 4096 bytes from a stream
					// with 100 left sets sizes[1] to 100 but still copies 4096 bytes, the tail
					// being zeros.
					System.Runtime.InteropServices.Marshal.Copy(readBuffer, 0, args[1], readBuffer.Length);
					break;
				}
				// Write request: exactly sizes[1] bytes are copied out of the native buffer and
				// all of them are written, and sizes[1] is set to that same count, so a successful
				// write always reports the full request.
				case 501: {
					Stream writeStream = monitor.GetStreamFromPointer(args[0]);
					byte[] writeBuffer = new byte[sizes[1]];
					System.Runtime.InteropServices.Marshal.Copy(args[1], writeBuffer, 0, sizes[1]);
					writeStream.Write(writeBuffer, 0, writeBuffer.Length);
					sizes[1] = writeBuffer.Length;
					break;
				}
				// Seek request: args[1] points at a 64-bit offset and args[2] at a 32-bit origin.
				case 502: {
					Stream seekStream = monitor.GetStreamFromPointer(args[0]);
					// The new position is written back over the offset slot as a 64-bit value.
					long offset = Marshal.ReadInt64(args[1]);
					// The origin is cast to SeekOrigin without a range check (0 Begin, 1 Current,
					// 2 End), so any other value reaches Seek unchanged.
					SeekOrigin origin = (SeekOrigin) Marshal.ReadInt32(args[2]);
					Marshal.WriteInt64(args[1], seekStream.Seek(offset, origin));
					break;
				}
				// Flush request: only the stream id is read.
				case 503: {
					Stream flushStream = monitor.GetStreamFromPointer(args[0]);
					flushStream.Flush();
					break;
				}
				// Close is the only stream case that tolerates an unknown id: a null lookup is
				// skipped and the request succeeds.
				case 504: {
					Stream closeStream = monitor.GetStreamFromPointer(args[0]);
					if (closeStream != null)
						closeStream.Close();
					break;
				}
				case 506: {
					Stream lengthStream = monitor.GetStreamFromPointer(args[0]);
					// The length is written as a 64-bit value, like the seek result.
					Marshal.WriteInt64(args[1], lengthStream.Length);
					break;
				}
				// Ids 1 to 40 pass the raw parameter count and the argument and size pointers to
				// the matching sink method, which decodes them; anything it throws is caught
				// below.
				case 1: monitor.eventSink.FireAfterFilterAttachToVolume(paramCount, args, sizes); break;
				case 2: monitor.eventSink.FireAfterFilterDetachFromVolume(paramCount, args, sizes); break;
				case 3: monitor.eventSink.FireBeforeFilterAttachToVolume(paramCount, args, sizes); break;
				case 4: monitor.eventSink.FireError(paramCount, args, sizes); break;
				case 5: monitor.eventSink.FireFilterStart(paramCount, args, sizes); break;
				case 6: monitor.eventSink.FireFilterStop(paramCount, args, sizes); break;
				case 7: monitor.eventSink.FireNotifyCanFileBeDeleted(paramCount, args, sizes); break;
				case 8: monitor.eventSink.FireNotifyCleanupFile(paramCount, args, sizes); break;
				case 9: monitor.eventSink.FireNotifyCloseFile(paramCount, args, sizes); break;
				case 10: monitor.eventSink.FireNotifyCreateFile(paramCount, args, sizes); break;
				case 11: monitor.eventSink.FireNotifyCreateHardLink(paramCount, args, sizes); break;
				case 12: monitor.eventSink.FireNotifyDeleteFile(paramCount, args, sizes); break;
				case 13: monitor.eventSink.FireNotifyDeleteReparsePoint(paramCount, args, sizes); break;
				case 14: monitor.eventSink.FireNotifyEnumerateDirectory(paramCount, args, sizes); break;
				case 15: monitor.eventSink.FireNotifyFilterAttachToVolume(paramCount, args, sizes); break;
				case 16: monitor.eventSink.FireNotifyFilterDetachFromVolume(paramCount, args, sizes); break;
				case 17: monitor.eventSink.FireNotifyFsctl(paramCount, args, sizes); break;
				case 18: monitor.eventSink.FireNotifyGetFileSecurity(paramCount, args, sizes); break;
				case 19: monitor.eventSink.FireNotifyGetFileSizes(paramCount, args, sizes); break;
				case 20: monitor.eventSink.FireNotifyGetReparsePoint(paramCount, args, sizes); break;
				case 21: monitor.eventSink.FireNotifyIoctl(paramCount, args, sizes); break;
				case 22: monitor.eventSink.FireNotifyLock(paramCount, args, sizes); break;
				case 23: monitor.eventSink.FireNotifyOpenFile(paramCount, args, sizes); break;
				case 24: monitor.eventSink.FireNotifyQueryEa(paramCount, args, sizes); break;
				case 25: monitor.eventSink.FireNotifyQueryFileInfo(paramCount, args, sizes); break;
				case 26: monitor.eventSink.FireNotifyReadFile(paramCount, args, sizes); break;
				case 27: monitor.eventSink.FireNotifyRenameOrMoveFile(paramCount, args, sizes); break;
				case 28: monitor.eventSink.FireNotifySetAllocationSize(paramCount, args, sizes); break;
				case 29: monitor.eventSink.FireNotifySetEa(paramCount, args, sizes); break;
				case 30: monitor.eventSink.FireNotifySetFileAttributes(paramCount, args, sizes); break;
				case 31: monitor.eventSink.FireNotifySetFileInfo(paramCount, args, sizes); break;
				case 32: monitor.eventSink.FireNotifySetFileSecurity(paramCount, args, sizes); break;
				case 33: monitor.eventSink.FireNotifySetFileSize(paramCount, args, sizes); break;
				case 34: monitor.eventSink.FireNotifySetReparsePoint(paramCount, args, sizes); break;
				case 35: monitor.eventSink.FireNotifyUnlockAll(paramCount, args, sizes); break;
				case 36: monitor.eventSink.FireNotifyUnlockAllByKey(paramCount, args, sizes); break;
				case 37: monitor.eventSink.FireNotifyUnlockSingle(paramCount, args, sizes); break;
				case 38: monitor.eventSink.FireNotifyWriteFile(paramCount, args, sizes); break;
				case 39: monitor.eventSink.FireWorkerThreadCreation(paramCount, args, sizes); break;
				case 40: monitor.eventSink.FireWorkerThreadTermination(paramCount, args, sizes); break;
				// 505 is accepted and ignored; ids that are not listed fall out of the switch and
				// also do nothing.
				case 505: break;
			}
			}
			catch (FilterException error) {
				// A FilterException keeps its own code and description.
				monitor.SetEventError(error);
			}
			catch (Exception error) {
				// Any other exception becomes code -1 with the exception's message.
				monitor.SetEventError(new FilterException(-1, error.Message));
			}
			finally {
				Thread.EndThreadAffinity();
			}
			// The code is read back from native state rather than tracked locally, so it reflects
			// what SetEventError stored.
			return monitor.ReadEventErrorCode(monitor.handle);
		}

		/// <summary>
		/// Reads the native code page from property 8000 and returns the BodyName of the matching
		/// encoding. A code page of 0 is replaced by a fixed code page off Windows and passed on
		/// unchanged on Windows. A zero handle gives null, and so does any exception, such as an
		/// unsupported code page.
		/// </summary>
		internal String GetCharset() {
			if (handle == IntPtr.Zero) return null;
			try {
				// GetInteger returns the value directly here and no last-error code is checked.
				int codePage = GetInteger(handle, 8000, 0, 0, null);
				if (codePage == 0) {
					if (IsNotWindows()) codePage = 28591;
				}
				return Encoding.GetEncoding(codePage).BodyName;
			}
			catch {
				return null;
			}
		}

		/// <summary>
		/// Pattern of the getters below: call the native getter, read the last-error code, and
		/// throw with the last-error text when it is nonzero. The pointer for property 8001 is read
		/// as ANSI on every platform, and a zero handle gives null.
		/// </summary>
		internal String GetRuntimeLicense() {
			if (handle == IntPtr.Zero) return null;
			nint result = GetPointer(handle, 8001, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return Marshal.PtrToStringAnsi(result);
		}

		/// <summary>
		/// Pattern of the setters below: the native Set returns the error code itself, so no
		/// separate error read is needed. With a zero handle the value is dropped without error.
		/// </summary>
		internal void SetRuntimeLicense(String value) {
			if (handle == IntPtr.Zero) return;
			int code = SetString(handle, 8001, 0, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Property 1 read as a flag; a zero handle reads as false.
		/// </summary>
		internal bool GetActive() {
			if (handle == IntPtr.Zero) return false;
			bool result = GetBool(handle, 1, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		/// <summary>
		/// Writes the same property 1 that GetActive reads.
		/// </summary>
		internal void SetFlagState(bool value) {
			if (handle == IntPtr.Zero) return;
			int code = SetBool(handle, 1, 0, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// String properties depend on the platform. Off Windows property 2 is read as an ANSI
		/// pointer; on Windows property 10002, the plain id plus 10000, is read as UTF-16. A zero
		/// handle gives an empty string, not null.
		/// </summary>
		internal String GetAltitude() {
			if (handle == IntPtr.Zero) return "";
			nint result = IsNotWindows() ? GetPointer(handle, 2, 0, 0, null) : GetStringPointer(handle, 10002, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			if (!IsNotWindows())
				return Marshal.PtrToStringUni(result);
			else
				return Marshal.PtrToStringAnsi(result);
		}

		/// <summary>
		/// Mirrors GetAltitude: ANSI setter with id 2 off Windows, UTF-16 setter with id 10002 on
		/// Windows.
		/// </summary>
		internal void SetAltitude(String value) {
			if (handle == IntPtr.Zero) return;
			int code = IsNotWindows() ? SetString(handle, 2, 0, value, 0) : SetStringValue(handle, 10002, 0, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Unindexed int property 3; a zero handle reads as 0.
		/// </summary>
		internal int GetIntProp3() {
			if (handle == IntPtr.Zero) return 0;
			int result = GetInteger(handle, 3, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetIntProp3(int value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInteger(handle, 3, 0, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Indexed int property 4. index is passed as arridx without a range check here, and a
		/// native failure surfaces as a FilterException through the last-error code.
		/// </summary>
		internal int GetIntProp4(int index) {
			if (handle == IntPtr.Zero) return 0;
			int result = GetInteger(handle, 4, index, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetIntProp4(int index, int value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInteger(handle, 4, index, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// 64-bit properties come back through the pointer to result, not through the return value.
		/// result starts at 0, so the caller sees 0 if native code writes nothing and reports no
		/// error.
		/// </summary>
		internal long GetLongProp5(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 5, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		/// <summary>
		/// value is the method's own copy, so passing it by ref lets native code read it by address
		/// without touching the caller's variable.
		/// </summary>
		internal void SetLongProp5(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 5, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Indexed string property: id 6 read as ANSI off Windows, id 10006 read as UTF-16 on
		/// Windows, with index passed through on both paths.
		/// </summary>
		internal String GetStringProp6(int index) {
			if (handle == IntPtr.Zero) return "";
			nint result = IsNotWindows() ? GetPointer(handle, 6, index, 0, null) : GetStringPointer(handle, 10006, index, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			if (!IsNotWindows())
				return Marshal.PtrToStringUni(result);
			else
				return Marshal.PtrToStringAnsi(result);
		}

		/// <summary>
		/// Indexed string setter paired with GetStringProp6, using the same 6 and 10006 split.
		/// </summary>
		internal void SetStringProp6(int index, String value) {
			if (handle == IntPtr.Zero) return;
			int code = IsNotWindows() ? SetString(handle, 6, index, value, 0) : SetStringValue(handle, 10006, index, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Indexed 64-bit property 7, read through result like GetLongProp5.
		/// </summary>
		internal long GetLongProp7(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 7, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp7(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 7, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Indexed 64-bit property 8; same pattern.
		/// </summary>
		internal long GetLongProp8(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 8, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp8(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 8, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Indexed string property with ids 9 and 10009, split by platform like property 6.
		/// </summary>
		internal String GetStringProp9(int index) {
			if (handle == IntPtr.Zero) return "";
			nint result = IsNotWindows() ? GetPointer(handle, 9, index, 0, null) : GetStringPointer(handle, 10009, index, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			if (!IsNotWindows())
				return Marshal.PtrToStringUni(result);
			else
				return Marshal.PtrToStringAnsi(result);
		}

		internal void SetStringProp9(int index, String value) {
			if (handle == IntPtr.Zero) return;
			int code = IsNotWindows() ? SetString(handle, 9, index, value, 0) : SetStringValue(handle, 10009, index, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Indexed 64-bit properties 10, 11 and 12 follow in the same pattern, each with a matching
		/// setter.
		/// </summary>
		internal long GetLongProp10(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 10, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp10(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 10, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		internal long GetLongProp11(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 11, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp11(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 11, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		internal long GetLongProp12(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 12, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp12(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 12, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Unindexed int property 13; a zero handle reads as 0 and a zero-handle write is dropped.
		/// </summary>
		internal int GetFireVolumeEvents() {
			if (handle == IntPtr.Zero) return 0;
			int result = GetInteger(handle, 13, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetFireVolumeEvents(int value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInteger(handle, 13, 0, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		internal int GetIntProp14() {
			if (handle == IntPtr.Zero) return 0;
			int result = GetInteger(handle, 14, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetIntProp14(int value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInteger(handle, 14, 0, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Indexed int property 15, paired with SetIntProp15.
		/// </summary>
		internal int GetIntProp15(int index) {
			if (handle == IntPtr.Zero) return 0;
			int result = GetInteger(handle, 15, index, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetIntProp15(int index, int value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInteger(handle, 15, index, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		internal long GetLongProp16(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 16, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp16(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 16, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Indexed string property with ids 17 and 10017, split by platform.
		/// </summary>
		internal String GetStringProp17(int index) {
			if (handle == IntPtr.Zero) return "";
			nint result = IsNotWindows() ? GetPointer(handle, 17, index, 0, null) : GetStringPointer(handle, 10017, index, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			if (!IsNotWindows())
				return Marshal.PtrToStringUni(result);
			else
				return Marshal.PtrToStringAnsi(result);
		}

		internal void SetStringProp17(int index, String value) {
			if (handle == IntPtr.Zero) return;
			int code = IsNotWindows() ? SetString(handle, 17, index, value, 0) : SetStringValue(handle, 10017, index, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		internal long GetLongProp18(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 18, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp18(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 18, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		internal long GetLongProp19(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 19, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp19(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 19, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Indexed string property with ids 20 and 10020, split by platform.
		/// </summary>
		internal String GetStringProp20(int index) {
			if (handle == IntPtr.Zero) return "";
			nint result = IsNotWindows() ? GetPointer(handle, 20, index, 0, null) : GetStringPointer(handle, 10020, index, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			if (!IsNotWindows())
				return Marshal.PtrToStringUni(result);
			else
				return Marshal.PtrToStringAnsi(result);
		}

		internal void SetStringProp20(int index, String value) {
			if (handle == IntPtr.Zero) return;
			int code = IsNotWindows() ? SetString(handle, 20, index, value, 0) : SetStringValue(handle, 10020, index, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Indexed 64-bit properties 21, 22 and 23 follow, each read through result and written by
		/// reference.
		/// </summary>
		internal long GetLongProp21(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 21, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp21(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 21, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		internal long GetLongProp22(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 22, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp22(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 22, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		internal long GetLongProp23(int index) {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 23, index, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetLongProp23(int index, long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 23, index, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Unindexed flag property 24; a zero handle reads as false.
		/// </summary>
		internal bool GetProcessCachedIORequests() {
			if (handle == IntPtr.Zero) return false;
			bool result = GetBool(handle, 24, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetProcessCachedIORequests(bool value) {
			if (handle == IntPtr.Zero) return;
			int code = SetBool(handle, 24, 0, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Unindexed flag property 25; same pattern as property 24.
		/// </summary>
		internal bool GetProcessFailedRequests() {
			if (handle == IntPtr.Zero) return false;
			bool result = GetBool(handle, 25, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetProcessFailedRequests(bool value) {
			if (handle == IntPtr.Zero) return;
			int code = SetBool(handle, 25, 0, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Uses GetIntValue and SetIntegerValue rather than GetInteger and SetInteger; both pairs
		/// bind the same native Get and Set exports with identical signatures.
		/// </summary>
		internal int GetSerializeEvents() {
			if (handle == IntPtr.Zero) return 0;
			int result = GetIntValue(handle, 26, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetSerializeEvents(int value) {
			if (handle == IntPtr.Zero) return;
			int code = SetIntegerValue(handle, 26, 0, value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Unindexed 64-bit property 27, read through result.
		/// </summary>
		internal long GetTag() {
			if (handle == IntPtr.Zero) return 0;
			long result = 0;
			GetInt64(handle, 27, 0, 0, &result);
			int code = GetLastErrorCode(handle);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			return result;
		}

		internal void SetTag(long value) {
			if (handle == IntPtr.Zero) return;
			int code = SetInt64(handle, 27, 0, ref value, 0);
			if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
		}

		/// <summary>
		/// Returns the collection the constructor built; it is never replaced afterwards.
		/// </summary>
		internal MonitorFilterRules GetFilterRules() {
			return filterRules;
		}

		internal MonitorPassthroughRules GetPassthroughRules() {
			return passthroughRules;
		}

		/// <summary>
		/// Do call pattern: inputs fill the leading slots, both arrays are pinned with fixed and
		/// passed to DoMethod, memory allocated here is freed, then an error throws and otherwise
		/// the result is read from the slot after the inputs. Here args[0] is the name, args[1]
		/// points to an 8-byte copy of value, and args[2] is the result, true when nonzero. The
		/// method id is 2 off Windows and 10002 on Windows.
		/// </summary>
		public bool AddFilterRule(String name, long value) {
			nint[] args = new nint[3];
			int[] sizes = new int[3];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(name + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(name + "\u0000");
			for (int index = 0; index <= 2; index++) {
				sizes[index] = 0;
			}
			// The long goes by address in its own 8-byte block, since a slot holds one
			// pointer-sized value and could not carry 64 bits in a 32-bit process.
			args[1] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], value);
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				// With a zero handle code is 0 and no native call happens, so the method returns
				// false because args[2] is still zero.
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 2 : 10002, 2, argsPtr, sizesPtr, null);
				// The blocks are freed before the error check, so a failing call still releases
				// them.
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (args[1] != IntPtr.Zero) Marshal.FreeHGlobal(args[1]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[2] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// Two strings in args[0] and args[1], five longs each in its own 8-byte block in args[2]
		/// to args[6], and the result in args[7]; seven inputs, method 3 off Windows and 10003 on
		/// Windows.
		/// </summary>
		public bool AddFilterRuleEx(String first, String second, long value1, long value2, long value3, long value4, long value5) {
			nint[] args = new nint[8];
			int[] sizes = new int[8];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(first + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(first + "\u0000");
			if (IsNotWindows())
				args[1] = (nint) Marshal.StringToHGlobalAnsi(second + "\u0000");
			if (!IsNotWindows())
				args[1] = (nint) Marshal.StringToHGlobalUni(second + "\u0000");
			args[2] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[2], value1);
			args[3] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[3], value2);
			args[4] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[4], value3);
			args[5] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[5], value4);
			args[6] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[6], value5);
			for (int index = 0; index <= 7; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 3 : 10003, 7, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (args[1] != IntPtr.Zero) Marshal.FreeHGlobal(args[1]);
				if (args[2] != IntPtr.Zero) Marshal.FreeHGlobal(args[2]);
				if (args[3] != IntPtr.Zero) Marshal.FreeHGlobal(args[3]);
				if (args[4] != IntPtr.Zero) Marshal.FreeHGlobal(args[4]);
				if (args[5] != IntPtr.Zero) Marshal.FreeHGlobal(args[5]);
				if (args[6] != IntPtr.Zero) Marshal.FreeHGlobal(args[6]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[7] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// Same slot layout as AddFilterRule, with method 4 off Windows and 10004 on Windows.
		/// </summary>
		public bool AddPassthroughRule(String name, long value) {
			nint[] args = new nint[3];
			int[] sizes = new int[3];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(name + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(name + "\u0000");
			for (int index = 0; index <= 2; index++) {
				sizes[index] = 0;
			}
			args[1] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], value);
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 4 : 10004, 2, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (args[1] != IntPtr.Zero) Marshal.FreeHGlobal(args[1]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[2] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// Same slot layout as AddFilterRuleEx, with method 5 off Windows and 10005 on Windows.
		/// </summary>
		public bool AddPassthroughRuleEx(String first, String second, long value1, long value2, long value3, long value4, long value5) {
			nint[] args = new nint[8];
			int[] sizes = new int[8];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(first + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(first + "\u0000");
			if (IsNotWindows())
				args[1] = (nint) Marshal.StringToHGlobalAnsi(second + "\u0000");
			if (!IsNotWindows())
				args[1] = (nint) Marshal.StringToHGlobalUni(second + "\u0000");
			args[2] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[2], value1);
			args[3] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[3], value2);
			args[4] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[4], value3);
			args[5] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[5], value4);
			args[6] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[6], value5);
			for (int index = 0; index <= 7; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 5 : 10005, 7, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (args[1] != IntPtr.Zero) Marshal.FreeHGlobal(args[1]);
				if (args[2] != IntPtr.Zero) Marshal.FreeHGlobal(args[2]);
				if (args[3] != IntPtr.Zero) Marshal.FreeHGlobal(args[3]);
				if (args[4] != IntPtr.Zero) Marshal.FreeHGlobal(args[4]);
				if (args[5] != IntPtr.Zero) Marshal.FreeHGlobal(args[5]);
				if (args[6] != IntPtr.Zero) Marshal.FreeHGlobal(args[6]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[7] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// Two settings are answered in managed code: LastError returns the last-error text and
		/// LastErrorCode returns its number as a string. Any other setting goes to method 6 as ANSI
		/// text on every platform, without the Windows offset, and the answer is read from args[1]
		/// as ANSI. With a zero handle args[1] stays zero and the result is null.
		/// </summary>
		public String Config(String setting) {
			if (setting == "LastError") return GetLastErrorText(handle);
			// Concatenating with an empty string turns the code into text, so 0 becomes "0".
			if (setting == "LastErrorCode") return ReadLastErrorCode(handle) + "";
			nint[] args = new nint[2];
			int[] sizes = new int[2];
			args[0] = (nint) Marshal.StringToHGlobalAnsi(setting + "\u0000");
			for (int index = 0; index <= 1; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, 6, 1, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				return Marshal.PtrToStringAnsi(args[1]);
			}
		}

		/// <summary>
		/// No inputs: cparam is 0 and the single slot args[0] receives the result, true when
		/// nonzero; method 7 off Windows and 10007 on Windows.
		/// </summary>
		public bool DeleteAllFilterRules() {
			nint[] args = new nint[1];
			int[] sizes = new int[1];
			for (int index = 0; index <= 0; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 7 : 10007, 0, argsPtr, sizesPtr, null);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[0] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// Same shape as DeleteAllFilterRules, with method 8 off Windows and 10008 on Windows.
		/// </summary>
		public bool DeleteAllPassthroughRules() {
			nint[] args = new nint[1];
			int[] sizes = new int[1];
			for (int index = 0; index <= 0; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 8 : 10008, 0, argsPtr, sizesPtr, null);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[0] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// Same slot layout as AddFilterRule (name, long by address, result in args[2]), with
		/// method 9 off Windows and 10009 on Windows.
		/// </summary>
		public bool DeleteFilterRule(String name, long value) {
			nint[] args = new nint[3];
			int[] sizes = new int[3];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(name + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(name + "\u0000");
			args[1] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], value);
			for (int index = 0; index <= 2; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 9 : 10009, 2, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (args[1] != IntPtr.Zero) Marshal.FreeHGlobal(args[1]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[2] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// Same layout again, with method 10 off Windows and 10010 on Windows.
		/// </summary>
		public bool DeletePassthroughRule(String name, long value) {
			nint[] args = new nint[3];
			int[] sizes = new int[3];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(name + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(name + "\u0000");
			args[1] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], value);
			for (int index = 0; index <= 2; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 10 : 10010, 2, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (args[1] != IntPtr.Zero) Marshal.FreeHGlobal(args[1]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[2] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// Two strings in args[0] and args[1], and the flag by value as 0 or 1 in args[2], so the
		/// flag needs no allocation and is not freed; the result is in args[3].
		/// </summary>
		public bool FileMatchesMask(String first, String second, bool flag) {
			nint[] args = new nint[4];
			int[] sizes = new int[4];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(first + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(first + "\u0000");
			if (IsNotWindows())
				args[1] = (nint) Marshal.StringToHGlobalAnsi(second + "\u0000");
			if (!IsNotWindows())
				args[1] = (nint) Marshal.StringToHGlobalUni(second + "\u0000");
			args[2] = (nint) (flag ? 1 : 0);
			for (int index = 0; index <= 3; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 11 : 10011, 3, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (args[1] != IntPtr.Zero) Marshal.FreeHGlobal(args[1]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[3] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// The converted path comes back as a pointer in args[1], read as UTF-16 on Windows and
		/// ANSI elsewhere, and this method does not free it. A zero handle returns null.
		/// </summary>
		public String GetDOSPathName(String name) {
			nint[] args = new nint[2];
			int[] sizes = new int[2];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(name + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(name + "\u0000");
			for (int index = 0; index <= 1; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 12 : 10012, 1, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (!IsNotWindows())
					return Marshal.PtrToStringUni(args[1]);
				else
					return Marshal.PtrToStringAnsi(args[1]);
			}
		}

		/// <summary>
		/// The status comes back in args[1] as a pointer-sized value. Masking to the low 32 bits
		/// and casting yields the int, so with default unchecked arithmetic a slot holding
		/// 0xFFFFFFFF gives -1.
		/// </summary>
		public int GetDriverStatus(String name) {
			nint[] args = new nint[2];
			int[] sizes = new int[2];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(name + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(name + "\u0000");
			for (int index = 0; index <= 1; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 13 : 10013, 1, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				return (int) (args[1].ToInt64() & 0xffffffff);
			}
		}

		/// <summary>
		/// The 64-bit version is written through pllVal into result instead of a slot, so it keeps
		/// all 64 bits whatever the process bitness; a zero handle returns 0.
		/// </summary>
		public long GetDriverVersion(String name) {
			nint[] args = new nint[2];
			int[] sizes = new int[2];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(name + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(name + "\u0000");
			for (int index = 0; index <= 1; index++) {
				sizes[index] = 0;
			}
			long result = 0;
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 14 : 10014, 1, argsPtr, sizesPtr, &result);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				return result;
			}
		}

		/// <summary>
		/// No inputs; the file name comes back in args[0], UTF-16 on Windows and ANSI elsewhere,
		/// and null with a zero handle.
		/// </summary>
		public String GetEventFilename() {
			nint[] args = new nint[1];
			int[] sizes = new int[1];
			for (int index = 0; index <= 0; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 15 : 10015, 0, argsPtr, sizesPtr, null);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (!IsNotWindows())
					return Marshal.PtrToStringUni(args[0]);
				else
					return Marshal.PtrToStringAnsi(args[0]);
			}
		}

		/// <summary>
		/// Same shape as GetDOSPathName, with method 16 off Windows and 10016 on Windows.
		/// </summary>
		public String GetNTPathName(String name) {
			nint[] args = new nint[2];
			int[] sizes = new int[2];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(name + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(name + "\u0000");
			for (int index = 0; index <= 1; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 16 : 10016, 1, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (!IsNotWindows())
					return Marshal.PtrToStringUni(args[1]);
				else
					return Marshal.PtrToStringAnsi(args[1]);
			}
		}

		/// <summary>
		/// The 64-bit value arrives through result and is read as a UTC file time in 100-nanosecond
		/// intervals. The 0 returned with a zero handle maps to the file-time epoch, and a negative
		/// value makes FromFileTimeUtc throw ArgumentOutOfRangeException.
		/// </summary>
		public DateTime GetOperationTime() {
			nint[] args = new nint[1];
			int[] sizes = new int[1];
			for (int index = 0; index <= 0; index++) {
				sizes[index] = 0;
			}
			long result = 0;
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 17 : 10017, 0, argsPtr, sizesPtr, &result);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				return DateTime.FromFileTimeUtc(result);
			}
		}

		/// <summary>
		/// No inputs; the id in args[0] is masked to its low 32 bits like GetDriverStatus, and a
		/// zero handle gives 0.
		/// </summary>
		public int GetOriginatorProcessId() {
			nint[] args = new nint[1];
			int[] sizes = new int[1];
			for (int index = 0; index <= 0; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 18 : 10018, 0, argsPtr, sizesPtr, null);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				return (int) (args[0].ToInt64() & 0xffffffff);
			}
		}

		/// <summary>
		/// No inputs; the name in args[0] is read as UTF-16 on Windows and ANSI elsewhere.
		/// </summary>
		public String GetOriginatorProcessName() {
			nint[] args = new nint[1];
			int[] sizes = new int[1];
			for (int index = 0; index <= 0; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 19 : 10019, 0, argsPtr, sizesPtr, null);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (!IsNotWindows())
					return Marshal.PtrToStringUni(args[0]);
				else
					return Marshal.PtrToStringAnsi(args[0]);
			}
		}

		/// <summary>
		/// Same shape as GetOriginatorProcessId, with method 20 off Windows and 10020 on Windows.
		/// </summary>
		public int GetOriginatorThreadId() {
			nint[] args = new nint[1];
			int[] sizes = new int[1];
			for (int index = 0; index <= 0; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 20 : 10020, 0, argsPtr, sizesPtr, null);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				return (int) (args[0].ToInt64() & 0xffffffff);
			}
		}

		/// <summary>
		/// text and size are both in and out, and buffer belongs to the caller and passes through
		/// unchanged. args[0] points at a pointer-sized cell holding a copy of text, which native
		/// code may replace; args[2] points at an int cell carrying size in and back out. Both
		/// outputs are updated before the error check, so they change even when the call fails.
		/// </summary>
		public void GetRemoteAccessInformation(ref String text, nint buffer, ref int size) {
			nint[] args = new nint[4];
			int[] sizes = new int[4];
			nint textPtr = 0;
			if (IsNotWindows())
				textPtr = (nint) Marshal.StringToHGlobalAnsi(text + "\u0000");
			if (!IsNotWindows())
				textPtr = (nint) Marshal.StringToHGlobalUni(text + "\u0000");
			args[0] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(nint)));
			Marshal.WriteIntPtr(args[0], textPtr);
			args[1] = buffer;
			args[2] = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(int)));
			Marshal.WriteInt32(args[2], size);
			for (int index = 0; index <= 3; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 21 : 10021, 3, argsPtr, sizesPtr, null);
				// Read before the frees below, because the cell may still hold textPtr itself.
				// With a zero handle it does, so text reads back unchanged, except that a null
				// text comes back as an empty string.
				nint resultPtr = Marshal.ReadIntPtr(args[0], 0);
				if (IsNotWindows())
					text = Marshal.PtrToStringAnsi(resultPtr);
				if (!IsNotWindows())
					text = Marshal.PtrToStringUni(resultPtr);
				// Only the original copy and the cell are freed; a different pointer left in the
				// cell by native code is not freed here.
				if (textPtr != IntPtr.Zero) Marshal.FreeHGlobal(textPtr);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				// size is read back before its cell is freed.
				size = Marshal.ReadInt32(args[2]);
				if (args[2] != IntPtr.Zero) Marshal.FreeHGlobal(args[2]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			}
		}

		/// <summary>
		/// No inputs; the GUID text in args[0] is read as UTF-16 on Windows and ANSI elsewhere.
		/// </summary>
		public String GetVolumeGUID() {
			nint[] args = new nint[1];
			int[] sizes = new int[1];
			for (int index = 0; index <= 0; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 22 : 10022, 0, argsPtr, sizesPtr, null);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (!IsNotWindows())
					return Marshal.PtrToStringUni(args[0]);
				else
					return Marshal.PtrToStringAnsi(args[0]);
			}
		}

		/// <summary>
		/// One string input and no result slot; only the error code matters.
		/// </summary>
		public void Initialize(String text) {
			nint[] args = new nint[2];
			int[] sizes = new int[2];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(text + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(text + "\u0000");
			for (int index = 0; index <= 1; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 23 : 10023, 1, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			}
		}

		/// <summary>
		/// Four strings in args[0] to args[3], flags by value in args[4] and the result in args[5];
		/// five inputs, and only the four string blocks are freed.
		/// </summary>
		public bool Install(String first, String second, String third, String fourth, int flags) {
			nint[] args = new nint[6];
			int[] sizes = new int[6];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(first + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(first + "\u0000");
			if (IsNotWindows())
				args[1] = (nint) Marshal.StringToHGlobalAnsi(second + "\u0000");
			if (!IsNotWindows())
				args[1] = (nint) Marshal.StringToHGlobalUni(second + "\u0000");
			if (IsNotWindows())
				args[2] = (nint) Marshal.StringToHGlobalAnsi(third + "\u0000");
			if (!IsNotWindows())
				args[2] = (nint) Marshal.StringToHGlobalUni(third + "\u0000");
			if (IsNotWindows())
				args[3] = (nint) Marshal.StringToHGlobalAnsi(fourth + "\u0000");
			if (!IsNotWindows())
				args[3] = (nint) Marshal.StringToHGlobalUni(fourth + "\u0000");
			// Widening to nint keeps the sign, so a negative flags value reaches native code
			// sign-extended.
			args[4] = (nint) flags;
			for (int index = 0; index <= 5; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 24 : 10024, 5, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (args[1] != IntPtr.Zero) Marshal.FreeHGlobal(args[1]);
				if (args[2] != IntPtr.Zero) Marshal.FreeHGlobal(args[2]);
				if (args[3] != IntPtr.Zero) Marshal.FreeHGlobal(args[3]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[5] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// The status goes by value in args[0], sign-extended on a 64-bit process, and the
		/// converted code comes back in args[1], masked to 32 bits.
		/// </summary>
		public int NtStatusToWin32Error(int option) {
			nint[] args = new nint[2];
			int[] sizes = new int[2];
			args[0] = (nint) option;
			for (int index = 0; index <= 1; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 25 : 10025, 1, argsPtr, sizesPtr, null);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				return (int) (args[1].ToInt64() & 0xffffffff);
			}
		}

		/// <summary>
		/// A string in args[0], then the int value and two 0 or 1 flags by value in args[1] to
		/// args[3], and the result in args[4]. Only args[0] is allocated and freed.
		/// </summary>
		public bool ShutdownSystem(String text, int value, bool firstFlag, bool secondFlag) {
			nint[] args = new nint[5];
			int[] sizes = new int[5];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(text + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(text + "\u0000");
			args[1] = (nint) value;
			args[2] = (nint) (firstFlag ? 1 : 0);
			args[3] = (nint) (secondFlag ? 1 : 0);
			for (int index = 0; index <= 4; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 26 : 10026, 4, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[4] != IntPtr.Zero) return true;
				else return false;
			}
		}

		/// <summary>
		/// No inputs and no result; only the error code matters, and a zero handle skips the call.
		/// </summary>
		public void StartFilter() {
			nint[] args = new nint[1];
			int[] sizes = new int[1];
			for (int index = 0; index <= 0; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 27 : 10027, 0, argsPtr, sizesPtr, null);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			}
		}

		/// <summary>
		/// The flag goes by value as 0 or 1 in args[0].
		/// </summary>
		public void StopFilter(bool value) {
			nint[] args = new nint[2];
			int[] sizes = new int[2];
			args[0] = (nint) (value ? 1 : 0);
			for (int index = 0; index <= 1; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 28 : 10028, 1, argsPtr, sizesPtr, null);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
			}
		}

		/// <summary>
		/// Three strings in args[0] to args[2], flags by value in args[3] and the result in
		/// args[4]; four inputs, with the three string blocks freed.
		/// </summary>
		public bool Uninstall(String first, String second, String third, int flags) {
			nint[] args = new nint[5];
			int[] sizes = new int[5];
			if (IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalAnsi(first + "\u0000");
			if (!IsNotWindows())
				args[0] = (nint) Marshal.StringToHGlobalUni(first + "\u0000");
			if (IsNotWindows())
				args[1] = (nint) Marshal.StringToHGlobalAnsi(second + "\u0000");
			if (!IsNotWindows())
				args[1] = (nint) Marshal.StringToHGlobalUni(second + "\u0000");
			if (IsNotWindows())
				args[2] = (nint) Marshal.StringToHGlobalAnsi(third + "\u0000");
			if (!IsNotWindows())
				args[2] = (nint) Marshal.StringToHGlobalUni(third + "\u0000");
			args[3] = (nint) flags;
			for (int index = 0; index <= 4; index++) {
				sizes[index] = 0;
			}
			fixed (nint* argsPtr = args) fixed (int* sizesPtr = sizes) {
				int code = handle == IntPtr.Zero ? 0 : DoMethod(handle, IsNotWindows() ? 29 : 10029, 4, argsPtr, sizesPtr, null);
				if (args[0] != IntPtr.Zero) Marshal.FreeHGlobal(args[0]);
				if (args[1] != IntPtr.Zero) Marshal.FreeHGlobal(args[1]);
				if (args[2] != IntPtr.Zero) Marshal.FreeHGlobal(args[2]);
				if (code != 0) throw new FilterException(code, GetLastErrorText(handle));
				if (args[4] != IntPtr.Zero) return true;
				else return false;
			}
		}
		/// <summary>
		/// Probes the unversioned library by calling its Set export with a zero handle.
		/// DllNotFoundException means the library could not be loaded, which gives false. Any other
		/// exception, such as a missing entry point, still means the library loaded, so the method
		/// returns true, as it does on a normal return; the return code of the probe is ignored.
		/// </summary>
		private bool IsGenericLibraryAvailable() {
			try {
				SetStringGeneric(System.IntPtr.Zero, 8007, 0, "", 0);
			}
			catch (System.DllNotFoundException) {
				return false;
			}
			catch (System.Exception) {
			}
			return true;
		}
	}
}

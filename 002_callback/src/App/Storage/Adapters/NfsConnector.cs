/*
 * Wraps a native NFS library object behind a managed class, binding its C exports through P/Invoke
 * and routing native callbacks to a managed event sink. The constructor picks the import set for
 * the detected OS, stores it in static delegates shared by every instance, then creates the native
 * object with a callback and a GCHandle to itself as context. Native code calls HandleEvent
 * through that callback, which casts the context back to the connector and dispatches to the sink
 * or to registered streams. Exceptions raised there are stored as the native "event error", whose
 * code is the callback's return value. Property getters and setters read or write numbered native
 * properties, choosing ANSI or Unicode string imports by OS, and turn nonzero native error codes
 * into NfsException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.CompilerServices;
using System.IO;

namespace App.Storage.Adapters
{
	internal partial class NfsConnector: IDisposable
	{
		/// <summary>
		/// Client identifier; the constructor sets it to a fixed default and SetClientName replaces
		/// it.
		/// </summary>
		public string ClientName;

		/// <summary>
		/// Client version string; the constructor sets it to "0" and SetClientVersion replaces it.
		/// </summary>
		public string ClientVersion;

		/// <summary>
		/// Windows library name; the DllImport attributes below repeat it as a literal, because
		/// attribute arguments must be constants written at each use.
		/// </summary>
		private const string WindowsLibrary = "torbelor24";

		/// <summary>
		/// Linux library file name, in the form with the version after ".so".
		/// </summary>
		private const string LinuxLibrary = "libtorbelor.so.24.0";

		/// <summary>
		/// Linux library file name, in the form with the version before ".so".
		/// </summary>
		private const string LinuxAltLibrary = "libtorbelor.24.0.so";

		/// <summary>
		/// macOS library file name.
		/// </summary>
		private const string MacLibrary = "libtorbelor.24.0.dylib";

		/// <summary>
		/// Library name for imports resolved from the running process itself rather than from a
		/// separate file, the usual convention for statically linked native code under Mono.
		/// </summary>
		private const string InternalLibrary = "__Internal";

		/// <summary>
		/// Pointer to the native object returned by NativeCreate; every property accessor treats
		/// IntPtr.Zero as "no object" and returns a default instead of calling native code.
		/// </summary>
		private IntPtr _handle;

		/// <summary>
		/// Callback passed to NativeCreate. Holding it in a field keeps the delegate reachable
		/// while the connector is, so the function pointer the native side holds stays valid.
		/// </summary>
		private EventSinkCallback _eventSink;

		/// <summary>
		/// Set to true by the constructor; exposed only through SetEventsEnabled and
		/// AreEventsEnabled.
		/// </summary>
		private bool _eventsEnabled;

		/// <summary>
		/// The Native* delegates are static, so all instances share them; each constructor rebinds
		/// all of them to the current platform's imports before creating its native object.
		/// </summary>
		public static CreateObjectDelegate NativeCreate;

		public static DestroyDelegate NativeDestroy;

		public static CheckIndexDelegate NativeCheckIndex;

		public static SetBoolDelegate NativeSetBool;

		public static GetBufferDelegate NativeGetBuffer;

		public static GetIntDelegate NativeGetInt;

		public static SetAnsiStringDelegate NativeSetAnsiString;

		public static GetBoolDelegate NativeGetBool;

		public static SetInt64Delegate NativeSetInt64;

		public static GetAnsiStringDelegate NativeGetAnsiString;

		public static GetUnicodeStringDelegate NativeGetUnicodeString;

		public static SetHandleDelegate NativeSetHandle;

		public static InvokeDelegate NativeInvoke;

		public static EventStringAnsiDelegate NativeEventStringAnsi;

		public static EventStringUnicodeDelegate NativeEventStringUnicode;

		public static GetLastErrorCodeDelegate NativeGetLastErrorCode;

		public static GetHandleDelegate NativeGetHandle;

		public static GetLastErrorDelegate NativeGetLastError;

		public static SetLastErrorDelegate NativeSetLastError;

		public static GetEventErrorCodeDelegate NativeGetEventErrorCode;

		public static GetEventErrorDelegate NativeGetEventError;

		public static SetEventErrorDelegate NativeSetEventError;

		public static SetIntDelegate NativeSetInt;

		public static SetInt32Delegate NativeSetInt32;

		public static GetIntegerDelegate NativeGetInteger;

		public static SetUnicodeStringDelegate NativeSetUnicodeString;

		/// <summary>
		/// GCHandle to this connector, passed to the native object as callback context and turned
		/// back into the object in HandleEvent.
		/// </summary>
		private GCHandle _selfHandle;

		/// <summary>
		/// Receiver of decoded native events; HandleEvent returns 0 without dispatching when it is
		/// null.
		/// </summary>
		private INfsEventSink _sink;

		private bool _disposed;

		/// <summary>
		/// Helper built at the end of the constructor around this connector and returned by
		/// GetPropertyAccessor.
		/// </summary>
		private NfsPropertyAccessor _propertyAccessor;

		/// <summary>
		/// Cached result of UseAnsi; null until the first call computes it.
		/// </summary>
		private static bool? _ansiMode;

		/// <summary>
		/// Maps the int ids that the native side passes by pointer in stream events (500 and up) to
		/// managed streams; GetStream looks them up here.
		/// </summary>
		private Dictionary<int, Stream> _streams;

		/// <summary>
		/// Windows imports. Each one is bound with StdCall and the ANSI or Unicode string
		/// marshaling that matches the delegate type it is later wrapped in.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr WinCreate(EventSinkCallback lpSink, IntPtr pContext, [MarshalAs(UnmanagedType.LPStr)] string lpOemKey, int opts);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinDestroy(IntPtr lpObj);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinCheckIndex(IntPtr lpObj, int propid, int arridx);

		/// <summary>
		/// Several imports bind the same native get export with different return types (int,
		/// IntPtr, bool); the caller picks the view that matches the property being read.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int WinGetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int WinGetInteger(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr WinGetHandle(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern bool WinGetBool(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr WinGetAnsiString(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr WinGetUnicodeString(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		/// <summary>
		/// Buffer variant of the get export: the byte length comes back through lpcbVal, next to
		/// the returned pointer.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr WinGetBuffer(IntPtr lpObj, int propid, int arridx, int* lpcbVal, long* pllVal);

		/// <summary>
		/// For the int set imports the fourth argument carries the value despite its iIgnore name;
		/// every shown caller passes 0 for cbVal.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinSetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, int cbVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinSetInt32(IntPtr lpObj, int propid, int arridx, int iIgnore, int cbVal);

		/// <summary>
		/// 64-bit values go by reference, so the native side reads them through a pointer rather
		/// than as a 32-bit argument.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinSetInt64(IntPtr lpObj, int propid, int arridx, ref long llVal, int cbVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinSetBool(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.Bool)] bool val, int cbVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinSetAnsiString(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] string lpszVal, int cbVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinSetUnicodeString(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] string lpszVal, int cbVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinSetHandle(IntPtr lpObj, int propid, int arridx, IntPtr val, int cbVal);

		/// <summary>
		/// Generic method-call export: methid selects the native method, and the arguments travel
		/// as parallel pointer and size arrays with a 64-bit slot for extra results.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int WinDo(IntPtr lpObj, int methid, int cparam, IntPtr* param, int* cbparam, long* llVal);

		/// <summary>
		/// Event-string export in ANSI and Unicode forms; InvokeEvtStr picks one by its option
		/// value.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr WinEvtStrAnsi(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPStr)] string pVal, int opt);

		[DllImport("torbelor24", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr WinEvtStrUnicode(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPWStr)] string pVal, int opt);

		/// <summary>
		/// Linux imports from the ".so.24.0" file, mirroring the Windows set one for one.
		/// </summary>
		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr LinuxCreate(EventSinkCallback lpSink, IntPtr pContext, [MarshalAs(UnmanagedType.LPStr)] string lpOemKey, int opts);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxDestroy(IntPtr lpObj);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxCheckIndex(IntPtr lpObj, int propid, int arridx);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int LinuxGetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int LinuxGetInteger(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr LinuxGetHandle(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern bool LinuxGetBool(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr LinuxGetAnsiString(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr LinuxGetUnicodeString(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr LinuxGetBuffer(IntPtr lpObj, int propid, int arridx, int* lpcbVal, long* pllVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxSetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, int cbVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxSetInt32(IntPtr lpObj, int propid, int arridx, int iIgnore, int cbVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxSetInt64(IntPtr lpObj, int propid, int arridx, ref long llVal, int cbVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxSetBool(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.Bool)] bool val, int cbVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxSetAnsiString(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] string lpszVal, int cbVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxSetUnicodeString(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] string lpszVal, int cbVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxSetHandle(IntPtr lpObj, int propid, int arridx, IntPtr val, int cbVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int LinuxDo(IntPtr lpObj, int methid, int cparam, IntPtr* param, int* cbparam, long* llVal);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr LinuxEvtStrAnsi(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPStr)] string pVal, int opt);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr LinuxEvtStrUnicode(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPWStr)] string pVal, int opt);

		/// <summary>
		/// A second Linux import set for the other file-name form; among the shown members only
		/// IsLibraryAvailable calls one of them.
		/// </summary>
		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr LinuxAltCreate(EventSinkCallback lpSink, IntPtr pContext, [MarshalAs(UnmanagedType.LPStr)] string lpOemKey, int opts);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltDestroy(IntPtr lpObj);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltCheckIndex(IntPtr lpObj, int propid, int arridx);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int LinuxAltGetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int LinuxAltGetInteger(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr LinuxAltGetHandle(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern bool LinuxAltGetBool(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr LinuxAltGetAnsiString(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr LinuxAltGetUnicodeString(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr LinuxAltGetBuffer(IntPtr lpObj, int propid, int arridx, int* lpcbVal, long* pllVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltSetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, int cbVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltSetInt32(IntPtr lpObj, int propid, int arridx, int iIgnore, int cbVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltSetInt64(IntPtr lpObj, int propid, int arridx, ref long llVal, int cbVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltSetBool(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.Bool)] bool val, int cbVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltSetAnsiString(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] string lpszVal, int cbVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltSetUnicodeString(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] string lpszVal, int cbVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltSetHandle(IntPtr lpObj, int propid, int arridx, IntPtr val, int cbVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int LinuxAltDo(IntPtr lpObj, int methid, int cparam, IntPtr* param, int* cbparam, long* llVal);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr LinuxAltEvtStrAnsi(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPStr)] string pVal, int opt);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr LinuxAltEvtStrUnicode(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPWStr)] string pVal, int opt);

		/// <summary>
		/// macOS imports, bound when the platform detector reports macOS or Mac Catalyst.
		/// </summary>
		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr MacCreate(EventSinkCallback lpSink, IntPtr pContext, [MarshalAs(UnmanagedType.LPStr)] string lpOemKey, int opts);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacDestroy(IntPtr lpObj);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacCheckIndex(IntPtr lpObj, int propid, int arridx);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int MacGetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int MacGetInteger(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr MacGetHandle(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern bool MacGetBool(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr MacGetAnsiString(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr MacGetUnicodeString(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr MacGetBuffer(IntPtr lpObj, int propid, int arridx, int* lpcbVal, long* pllVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacSetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, int cbVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacSetInt32(IntPtr lpObj, int propid, int arridx, int iIgnore, int cbVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacSetInt64(IntPtr lpObj, int propid, int arridx, ref long llVal, int cbVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacSetBool(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.Bool)] bool val, int cbVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacSetAnsiString(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] string lpszVal, int cbVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacSetUnicodeString(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] string lpszVal, int cbVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacSetHandle(IntPtr lpObj, int propid, int arridx, IntPtr val, int cbVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int MacDo(IntPtr lpObj, int methid, int cparam, IntPtr* param, int* cbparam, long* llVal);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr MacEvtStrAnsi(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPStr)] string pVal, int opt);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr MacEvtStrUnicode(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPWStr)] string pVal, int opt);

		/// <summary>
		/// Imports resolved from the running process, using the same entry points as the file-based
		/// sets.
		/// </summary>
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr InternalCreate(EventSinkCallback lpSink, IntPtr pContext, [MarshalAs(UnmanagedType.LPStr)] string lpOemKey, int opts);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalDestroy(IntPtr lpObj);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalCheckIndex(IntPtr lpObj, int propid, int arridx);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int InternalGetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int InternalGetInteger(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr InternalGetHandle(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern bool InternalGetBool(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr InternalGetAnsiString(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr InternalGetUnicodeString(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern IntPtr InternalGetBuffer(IntPtr lpObj, int propid, int arridx, int* lpcbVal, long* pllVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalSetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, int cbVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalSetInt32(IntPtr lpObj, int propid, int arridx, int iIgnore, int cbVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalSetInt64(IntPtr lpObj, int propid, int arridx, ref long llVal, int cbVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalSetBool(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.Bool)] bool val, int cbVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalSetAnsiString(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] string lpszVal, int cbVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalSetUnicodeString(IntPtr lpObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] string lpszVal, int cbVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalSetHandle(IntPtr lpObj, int propid, int arridx, IntPtr val, int cbVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private unsafe static extern int InternalDo(IntPtr lpObj, int methid, int cparam, IntPtr* param, int* cbparam, long* llVal);

		[DllImport("__Internal", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr InternalEvtStrAnsi(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPStr)] string pVal, int opt);

		[DllImport("__Internal", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr InternalEvtStrUnicode(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPWStr)] string pVal, int opt);

		/// <summary>
		/// Error-state exports for Windows. "Last error" describes the most recent get or set call,
		/// while "event error" is the value a callback hands back to native code.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinGetLastErrorCode(IntPtr lpObj);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr WinGetLastError(IntPtr lpObj);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinSetLastError(IntPtr lpObj, int errorCode, [MarshalAs(UnmanagedType.LPStr)] string description);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinGetEventErrorCode(IntPtr lpObj);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr WinGetEventError(IntPtr lpObj);

		[DllImport("torbelor24", EntryPoint="TorbeLor_NFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int WinSetEventError(IntPtr lpObj, int errorCode, [MarshalAs(UnmanagedType.LPStr)] string description);

		/// <summary>
		/// Linux error-state exports, matching the Windows ones.
		/// </summary>
		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxGetLastErrorCode(IntPtr lpObj);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr LinuxGetLastError(IntPtr lpObj);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxSetLastError(IntPtr lpObj, int errorCode, [MarshalAs(UnmanagedType.LPStr)] string description);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxGetEventErrorCode(IntPtr lpObj);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr LinuxGetEventError(IntPtr lpObj);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_NFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxSetEventError(IntPtr lpObj, int errorCode, [MarshalAs(UnmanagedType.LPStr)] string description);

		/// <summary>
		/// Error-state exports for the alternate Linux file name.
		/// </summary>
		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltGetLastErrorCode(IntPtr lpObj);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr LinuxAltGetLastError(IntPtr lpObj);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltSetLastError(IntPtr lpObj, int errorCode, [MarshalAs(UnmanagedType.LPStr)] string description);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltGetEventErrorCode(IntPtr lpObj);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr LinuxAltGetEventError(IntPtr lpObj);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_NFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int LinuxAltSetEventError(IntPtr lpObj, int errorCode, [MarshalAs(UnmanagedType.LPStr)] string description);

		/// <summary>
		/// macOS error-state exports.
		/// </summary>
		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacGetLastErrorCode(IntPtr lpObj);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr MacGetLastError(IntPtr lpObj);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacSetLastError(IntPtr lpObj, int errorCode, [MarshalAs(UnmanagedType.LPStr)] string description);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacGetEventErrorCode(IntPtr lpObj);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr MacGetEventError(IntPtr lpObj);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_NFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int MacSetEventError(IntPtr lpObj, int errorCode, [MarshalAs(UnmanagedType.LPStr)] string description);

		/// <summary>
		/// Error-state exports resolved from the running process.
		/// </summary>
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalGetLastErrorCode(IntPtr lpObj);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr InternalGetLastError(IntPtr lpObj);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalSetLastError(IntPtr lpObj, int errorCode, [MarshalAs(UnmanagedType.LPStr)] string description);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalGetEventErrorCode(IntPtr lpObj);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern IntPtr InternalGetEventError(IntPtr lpObj);

		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]

		private static extern int InternalSetEventError(IntPtr lpObj, int errorCode, [MarshalAs(UnmanagedType.LPStr)] string description);

		/// <summary>
		/// Replaces the value the constructor set.
		/// </summary>
		public void SetClientName(string name)
		{
			this.ClientName = name;
		}

		public void SetClientVersion(string version)
		{
			this.ClientVersion = version;
		}

		/// <summary>
		/// Picks the event-string import by option: 1 uses the ANSI form, 2 the Unicode form, and
		/// any other value throws NfsException with code -1. The option is also passed on to native
		/// code unchanged.
		/// </summary>
		internal static IntPtr InvokeEvtStr(IntPtr evtStr, int id, [MarshalAs(UnmanagedType.LPStr)] string value, int option)
		{
			switch (option)
			{
			case 1:
				return NativeEventStringAnsi(evtStr, id, value, option);
			case 2:
				return NativeEventStringUnicode(evtStr, id, value, option);
			default:
				throw new NfsException(-1, "Fatal error: invalid EvtStr option.");
			}
		}

		/// <summary>
		/// Converts a DateTime to a UTC file time, or returns 0 for values that fall before 1601 in
		/// UTC, where the FILETIME range starts. Non-Local values with Year &lt; 1601 return 0. A
		/// Local value returns 0 only if its UTC conversion is before 1601. For example, local
		/// 1600-12-31 23:00 at UTC-5 becomes 1601-01-01 04:00 UTC and is converted. All other
		/// values go straight to ToFileTimeUtc.
		/// </summary>
		private static long ToFileTime(DateTime value)
		{
			if (value.Kind == DateTimeKind.Local || value.Year < 1601)
			{
				if (value.Kind != DateTimeKind.Local || value.ToUniversalTime().Year < 1601)
				{
					return 0L;
				}
			}
			return value.ToFileTimeUtc();
		}

		/// <summary>
		/// Reads the native last-error text for the handle and returns it as a managed string. The
		/// getters and setters below use it to fill NfsException.
		/// </summary>
		private string GetLastErrorText(IntPtr handle)
		{
			return string.Copy(Marshal.PtrToStringAnsi(NativeGetLastError(handle)));
		}

		/// <summary>
		/// Native code of the most recent get or set failure; 0 means the call succeeded.
		/// </summary>
		private int GetLastErrorCode(IntPtr handle)
		{
			return NativeGetLastErrorCode(handle);
		}

		/// <summary>
		/// Reads the native event-error text, which ReportError sets and GetPendingError reads
		/// back.
		/// </summary>
		private string GetEventErrorText(IntPtr handle)
		{
			return string.Copy(Marshal.PtrToStringAnsi(NativeGetEventError(handle)));
		}

		/// <summary>
		/// Event-error code; HandleEvent returns this value to native code as its callback result.
		/// </summary>
		private int GetEventErrorCode(IntPtr handle)
		{
			return NativeGetEventErrorCode(handle);
		}

		/// <summary>
		/// Stores an error on the native object so it travels back with the current callback.
		/// Passing null writes code 0 with no text, which clears any pending error.
		/// </summary>
		public void ReportError(NfsException e)
		{
			if (e == null)
			{
				NativeSetEventError(this._handle, 0, null);
			}
			else
			{
				NativeSetEventError(this._handle, e.GetCode(), e.GetDescription());
			}
		}

		/// <summary>
		/// Throws the stored event error, if there is one. The error is cleared first, so the
		/// exception does not stay pending and get thrown again by a later call.
		/// </summary>
		private void ThrowPendingError()
		{
			NfsException error = this.GetPendingError();
			if (error != null)
			{
				this.ReportError(null);
				throw error;
			}
		}

		/// <summary>
		/// Builds an NfsException from the native event-error code and text, or returns null when
		/// the code is 0 or no native object exists.
		/// </summary>
		protected NfsException GetPendingError()
		{
			if (this._handle == IntPtr.Zero)
			{
				return null;
			}
			int num = this.GetEventErrorCode(this._handle);
			if (num != 0)
			{
				return new NfsException(num, this.GetEventErrorText(this._handle));
			}
			return null;
		}

		/// <summary>
		/// Only updates the flag; no native call is made.
		/// </summary>
		public void SetEventsEnabled(bool enabled)
		{
			this._eventsEnabled = enabled;
		}

		public bool AreEventsEnabled()
		{
			return this._eventsEnabled;
		}

		/// <summary>
		/// Binds the platform imports, creates the native object with this instance as callback
		/// context, and installs the runtime license. The owner argument is not read here. Because
		/// sink is cast to INfsEventSink, any other non-null type throws InvalidCastException after
		/// the static delegates have already been rebound.
		/// </summary>
		public unsafe NfsConnector(object sink, object owner, string runtimeLicense)
		{
			// Default client identity, which SetClientName and SetClientVersion can overwrite.
			this.ClientName = "TorbeLor";
			this.ClientVersion = "0";
			this._handle = IntPtr.Zero;
			// Wraps the static HandleEvent; the native side receives this delegate as a function
			// pointer.
			this._eventSink = new EventSinkCallback(HandleEvent);
			this._eventsEnabled = true;
			this._streams = new Dictionary<int, Stream>();
			// Linux binds only to libtorbelor.so.24.0; the LinuxAlt imports are never bound
			// here.
			if (FuseBridgePlatform.PlatformDetector.IsLinux())
			{
				NativeCreate = new CreateObjectDelegate(LinuxCreate);
				NativeDestroy = new DestroyDelegate(LinuxDestroy);
				NativeCheckIndex = new CheckIndexDelegate(LinuxCheckIndex);
				NativeGetInt = new GetIntDelegate(LinuxGetInt);
				NativeGetInteger = new GetIntegerDelegate(LinuxGetInteger);
				NativeGetHandle = new GetHandleDelegate(LinuxGetHandle);
				NativeGetBool = new GetBoolDelegate(LinuxGetBool);
				NativeGetAnsiString = new GetAnsiStringDelegate(LinuxGetAnsiString);
				NativeGetUnicodeString = new GetUnicodeStringDelegate(LinuxGetUnicodeString);
				NativeGetBuffer = new GetBufferDelegate(LinuxGetBuffer);
				NativeSetInt = new SetIntDelegate(LinuxSetInt);
				NativeSetInt32 = new SetInt32Delegate(LinuxSetInt32);
				NativeSetInt64 = new SetInt64Delegate(LinuxSetInt64);
				NativeSetBool = new SetBoolDelegate(LinuxSetBool);
				NativeSetAnsiString = new SetAnsiStringDelegate(LinuxSetAnsiString);
				NativeSetUnicodeString = new SetUnicodeStringDelegate(LinuxSetUnicodeString);
				NativeSetHandle = new SetHandleDelegate(LinuxSetHandle);
				NativeInvoke = new InvokeDelegate(LinuxDo);
				NativeEventStringAnsi = new EventStringAnsiDelegate(LinuxEvtStrAnsi);
				NativeEventStringUnicode = new EventStringUnicodeDelegate(LinuxEvtStrUnicode);
				NativeGetLastErrorCode = new GetLastErrorCodeDelegate(LinuxGetLastErrorCode);
				NativeGetLastError = new GetLastErrorDelegate(LinuxGetLastError);
				NativeSetLastError = new SetLastErrorDelegate(LinuxSetLastError);
				NativeGetEventErrorCode = new GetEventErrorCodeDelegate(LinuxGetEventErrorCode);
				NativeGetEventError = new GetEventErrorDelegate(LinuxGetEventError);
				NativeSetEventError = new SetEventErrorDelegate(LinuxSetEventError);
			}
			else if (FuseBridgePlatform.PlatformDetector.IsAndroid())
			{
				// Android throws before any delegates are bound or any native object is created.
				throw new NfsException(-1, "Fatal error: NFS is not available on Android");
			}
			else if (FuseBridgePlatform.PlatformDetector.IsIOS())
			{
				if (FuseBridgePlatform.PlatformDetector.IsIOS())
				{
					throw new NfsException(-1, "Fatal error: NFS is not available on iOS");
				}
				NativeCreate = new CreateObjectDelegate(InternalCreate);
				NativeDestroy = new DestroyDelegate(InternalDestroy);
				NativeCheckIndex = new CheckIndexDelegate(InternalCheckIndex);
				NativeGetInt = new GetIntDelegate(InternalGetInt);
				NativeGetInteger = new GetIntegerDelegate(InternalGetInteger);
				NativeGetHandle = new GetHandleDelegate(InternalGetHandle);
				NativeGetBool = new GetBoolDelegate(InternalGetBool);
				NativeGetAnsiString = new GetAnsiStringDelegate(InternalGetAnsiString);
				NativeGetUnicodeString = new GetUnicodeStringDelegate(InternalGetUnicodeString);
				NativeGetBuffer = new GetBufferDelegate(InternalGetBuffer);
				NativeSetInt = new SetIntDelegate(InternalSetInt);
				NativeSetInt32 = new SetInt32Delegate(InternalSetInt32);
				NativeSetInt64 = new SetInt64Delegate(InternalSetInt64);
				NativeSetBool = new SetBoolDelegate(InternalSetBool);
				NativeSetAnsiString = new SetAnsiStringDelegate(InternalSetAnsiString);
				NativeSetUnicodeString = new SetUnicodeStringDelegate(InternalSetUnicodeString);
				NativeSetHandle = new SetHandleDelegate(InternalSetHandle);
				NativeInvoke = new InvokeDelegate(InternalDo);
				NativeEventStringAnsi = new EventStringAnsiDelegate(InternalEvtStrAnsi);
				NativeEventStringUnicode = new EventStringUnicodeDelegate(InternalEvtStrUnicode);
				NativeGetLastErrorCode = new GetLastErrorCodeDelegate(InternalGetLastErrorCode);
				NativeGetLastError = new GetLastErrorDelegate(InternalGetLastError);
				NativeSetLastError = new SetLastErrorDelegate(InternalSetLastError);
				NativeGetEventErrorCode = new GetEventErrorCodeDelegate(InternalGetEventErrorCode);
				NativeGetEventError = new GetEventErrorDelegate(InternalGetEventError);
				NativeSetEventError = new SetEventErrorDelegate(InternalSetEventError);
			}
			else if (FuseBridgePlatform.PlatformDetector.IsMacOS() || FuseBridgePlatform.PlatformDetector.IsMacCatalyst())
			{
				// Mac Catalyst uses the same dylib imports as macOS.
				NativeCreate = new CreateObjectDelegate(MacCreate);
				NativeDestroy = new DestroyDelegate(MacDestroy);
				NativeCheckIndex = new CheckIndexDelegate(MacCheckIndex);
				NativeGetInt = new GetIntDelegate(MacGetInt);
				NativeGetInteger = new GetIntegerDelegate(MacGetInteger);
				NativeGetHandle = new GetHandleDelegate(MacGetHandle);
				NativeGetBool = new GetBoolDelegate(MacGetBool);
				NativeGetAnsiString = new GetAnsiStringDelegate(MacGetAnsiString);
				NativeGetUnicodeString = new GetUnicodeStringDelegate(MacGetUnicodeString);
				NativeGetBuffer = new GetBufferDelegate(MacGetBuffer);
				NativeSetInt = new SetIntDelegate(MacSetInt);
				NativeSetInt32 = new SetInt32Delegate(MacSetInt32);
				NativeSetInt64 = new SetInt64Delegate(MacSetInt64);
				NativeSetBool = new SetBoolDelegate(MacSetBool);
				NativeSetAnsiString = new SetAnsiStringDelegate(MacSetAnsiString);
				NativeSetUnicodeString = new SetUnicodeStringDelegate(MacSetUnicodeString);
				NativeSetHandle = new SetHandleDelegate(MacSetHandle);
				NativeInvoke = new InvokeDelegate(MacDo);
				NativeEventStringAnsi = new EventStringAnsiDelegate(MacEvtStrAnsi);
				NativeEventStringUnicode = new EventStringUnicodeDelegate(MacEvtStrUnicode);
				NativeGetLastErrorCode = new GetLastErrorCodeDelegate(MacGetLastErrorCode);
				NativeGetLastError = new GetLastErrorDelegate(MacGetLastError);
				NativeSetLastError = new SetLastErrorDelegate(MacSetLastError);
				NativeGetEventErrorCode = new GetEventErrorCodeDelegate(MacGetEventErrorCode);
				NativeGetEventError = new GetEventErrorDelegate(MacGetEventError);
				NativeSetEventError = new SetEventErrorDelegate(MacSetEventError);
			}
			else
			{
				// Any platform not matched above, including Windows, uses the Windows imports.
				NativeCreate = new CreateObjectDelegate(WinCreate);
				NativeDestroy = new DestroyDelegate(WinDestroy);
				NativeCheckIndex = new CheckIndexDelegate(WinCheckIndex);
				NativeGetInt = new GetIntDelegate(WinGetInt);
				NativeGetInteger = new GetIntegerDelegate(WinGetInteger);
				NativeGetHandle = new GetHandleDelegate(WinGetHandle);
				NativeGetBool = new GetBoolDelegate(WinGetBool);
				NativeGetAnsiString = new GetAnsiStringDelegate(WinGetAnsiString);
				NativeGetUnicodeString = new GetUnicodeStringDelegate(WinGetUnicodeString);
				NativeGetBuffer = new GetBufferDelegate(WinGetBuffer);
				NativeSetInt = new SetIntDelegate(WinSetInt);
				NativeSetInt32 = new SetInt32Delegate(WinSetInt32);
				NativeSetInt64 = new SetInt64Delegate(WinSetInt64);
				NativeSetBool = new SetBoolDelegate(WinSetBool);
				NativeSetAnsiString = new SetAnsiStringDelegate(WinSetAnsiString);
				NativeSetUnicodeString = new SetUnicodeStringDelegate(WinSetUnicodeString);
				NativeSetHandle = new SetHandleDelegate(WinSetHandle);
				NativeInvoke = new InvokeDelegate(WinDo);
				NativeEventStringAnsi = new EventStringAnsiDelegate(WinEvtStrAnsi);
				NativeEventStringUnicode = new EventStringUnicodeDelegate(WinEvtStrUnicode);
				NativeGetLastErrorCode = new GetLastErrorCodeDelegate(WinGetLastErrorCode);
				NativeGetLastError = new GetLastErrorDelegate(WinGetLastError);
				NativeSetLastError = new SetLastErrorDelegate(WinSetLastError);
				NativeGetEventErrorCode = new GetEventErrorCodeDelegate(WinGetEventErrorCode);
				NativeGetEventError = new GetEventErrorDelegate(WinGetEventError);
				NativeSetEventError = new SetEventErrorDelegate(WinSetEventError);
			}
			// A null sink stays null through the cast; HandleEvent then returns 0 for every event.
			this._sink = (INfsEventSink)sink;
			// The handle keeps this object reachable from native code; its IntPtr form is the
			// context that HandleEvent casts back.
			this._selfHandle = GCHandle.Alloc(this);
			// The license key argument is null. The last argument is 1 when UseAnsi is false
			// (Windows) and 0 otherwise, telling the native object which string width the process
			// uses.
			this._handle = NativeCreate(this._eventSink, (IntPtr)this._selfHandle, null, ((!UseAnsi()) ? 1 : 0));
			// By this point the static delegates are rebound and the GCHandle is allocated; the
			// throw exits without releasing the handle.
			if (this._handle == IntPtr.Zero)
			{
				throw new NfsException(-1, "Fatal error: cannot create internal object.");
			}
			// The runtime license goes through the ANSI setter on every platform, and its return
			// code is not checked.
			NativeSetAnsiString(this._handle, 8007, 0, runtimeLicense, 0);
			// Built last, so the accessor receives a connector whose native object already exists.
			this._propertyAccessor = new NfsPropertyAccessor(this);
		}

		/// <summary>
		/// Finalizer path: calls Dispose(false), the branch used when the runtime finalizes the
		/// object rather than user code.
		/// </summary>
		~NfsConnector()
		{
			this.Dispose(false);
		}

		/// <summary>
		/// True on every OS but Windows. The result is computed once and cached in the static
		/// field, so all instances agree on string width. Callers use it to choose between the ANSI
		/// property ids and the Unicode ids, which are the same ids plus 10000 (2 and 10002, for
		/// example).
		/// </summary>
		private static bool UseAnsi()
		{
			if (!_ansiMode.HasValue)
			{
				_ansiMode = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			}
			return _ansiMode.Value;
		}

		/// <summary>
		/// Standard dispose pattern: does the managed-and-native cleanup, then suppresses the
		/// finalizer so Dispose(false) does not run later.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Native stream events pass a pointer to a 32-bit stream id; the id is read from that
		/// address and looked up in _streams.
		/// </summary>
		internal unsafe Stream GetStreamByHandle(IntPtr handle)
		{
			return this.GetStream(Marshal.ReadInt32(handle));
		}

		/// <summary>
		/// Returns null when no stream is registered under the id, since TryGetValue leaves result
		/// at its default.
		/// </summary>
		internal Stream GetStream(int id)
		{
			Stream result = null;
			this._streams.TryGetValue(id, out result);
			return result;
		}

		/// <summary>
		/// Native callback. It resolves the connector from the GCHandle context and runs the event,
		/// then returns the event-error code (0 for success). Sink events 1 to 26 hand the raw
		/// argument pointers and sizes to the sink. Events 500 to 506 serve stream I/O directly.
		/// Any exception is stored with ReportError instead of escaping into native code.
		/// </summary>
		internal unsafe static int HandleEvent(IntPtr context, int eventId, int paramCount, IntPtr* parameters, int* sizes)
		{
			// Reverses the IntPtr conversion made in the constructor; Target is null once the
			// handle no longer refers to an object.
			GCHandle gCHandle = (GCHandle)context;
			NfsConnector connector = (NfsConnector)gCHandle.Target;
			if (connector == null || connector._sink == null)
			{
				return 0;
			}
			// Thread affinity is held while the sink runs so the managed thread stays bound to the
			// native thread that called in; EndThreadAffinity below runs on every path.
			Thread.BeginThreadAffinity();
			try {
			// Event ids 1 to 26 map one to one onto the sink's Fire methods, in alphabetical order
			// of event name. The raw parameter and size arrays pass through, so the sink decodes
			// them itself.
			switch (eventId)
			{
			case 1:
				connector._sink.FireAccess(paramCount, parameters, sizes);
				break;
			case 2:
				connector._sink.FireChmod(paramCount, parameters, sizes);
				break;
			case 3:
				connector._sink.FireChown(paramCount, parameters, sizes);
				break;
			case 4:
				connector._sink.FireClose(paramCount, parameters, sizes);
				break;
			case 5:
				connector._sink.FireCommit(paramCount, parameters, sizes);
				break;
			case 6:
				connector._sink.FireConnected(paramCount, parameters, sizes);
				break;
			case 7:
				connector._sink.FireConnectionRequest(paramCount, parameters, sizes);
				break;
			case 8:
				connector._sink.FireCreateLink(paramCount, parameters, sizes);
				break;
			case 9:
				connector._sink.FireDisconnected(paramCount, parameters, sizes);
				break;
			case 10:
				connector._sink.FireError(paramCount, parameters, sizes);
				break;
			case 11:
				connector._sink.FireGetAttr(paramCount, parameters, sizes);
				break;
			case 12:
				connector._sink.FireLock(paramCount, parameters, sizes);
				break;
			case 13:
				connector._sink.FireLog(paramCount, parameters, sizes);
				break;
			case 14:
				connector._sink.FireLookup(paramCount, parameters, sizes);
				break;
			case 15:
				connector._sink.FireMkDir(paramCount, parameters, sizes);
				break;
			case 16:
				connector._sink.FireOpen(paramCount, parameters, sizes);
				break;
			case 17:
				connector._sink.FireRead(paramCount, parameters, sizes);
				break;
			case 18:
				connector._sink.FireReadDir(paramCount, parameters, sizes);
				break;
			case 19:
				connector._sink.FireReadLink(paramCount, parameters, sizes);
				break;
			case 20:
				connector._sink.FireRename(paramCount, parameters, sizes);
				break;
			case 21:
				connector._sink.FireRmDir(paramCount, parameters, sizes);
				break;
			case 22:
				connector._sink.FireTruncate(paramCount, parameters, sizes);
				break;
			case 23:
				connector._sink.FireUnlink(paramCount, parameters, sizes);
				break;
			case 24:
				connector._sink.FireUnlock(paramCount, parameters, sizes);
				break;
			case 25:
				connector._sink.FireUTime(paramCount, parameters, sizes);
				break;
			case 26:
				connector._sink.FireWrite(paramCount, parameters, sizes);
				break;
			default:
				// Ids outside 1 to 26 reach this inner switch. Ids it does not list do nothing and
				// fall through to returning the current event-error code.
				switch (eventId)
				{
				case 500:
				{
					// Read request: sizes[1] holds the capacity of the native buffer at
					// parameters[1]. For example, with capacity 4096 and a stream that returns 100
					// bytes, sizes[1] becomes 100 while all 4096 bytes of the managed array, the
					// tail still zero, are copied into the native buffer.
					Stream stream = connector.GetStreamByHandle(parameters[0]);
					byte[] array = new byte[sizes[1]];
					sizes[1] = stream.Read(array, 0, array.Length);
					Marshal.Copy(array, 0, parameters[1], array.Length);
					break;
				}
				case 501:
				{
					// Write request: copies sizes[1] bytes from the native buffer, writes them all
					// to the stream, and reports that same count back in sizes[1].
					Stream stream2 = connector.GetStreamByHandle(parameters[0]);
					byte[] array2 = new byte[sizes[1]];
					Marshal.Copy(parameters[1], array2, 0, sizes[1]);
					stream2.Write(array2, 0, array2.Length);
					sizes[1] = array2.Length;
					break;
				}
				case 502:
				{
					// Seek request: parameters[1] points to a 64-bit offset and parameters[2] to a
					// 32-bit origin, cast straight to SeekOrigin (0 Begin, 1 Current, 2 End).
					Stream stream3 = connector.GetStreamByHandle(parameters[0]);
					long value = Marshal.ReadInt64(parameters[1]);
					SeekOrigin origin = (SeekOrigin)Marshal.ReadInt32(parameters[2]);
					// The position is written back as a full 64-bit value.
					Marshal.WriteInt64(parameters[1], stream3.Seek(value, origin));
					break;
				}
				case 503:
					// Flushes the stream found for the id.
					connector.GetStreamByHandle(parameters[0]).Flush();
					break;
				case 504:
				{
					// Close request: closes the stream if one is registered, but leaves its entry
					// in _streams.
					Stream stream4 = connector.GetStreamByHandle(parameters[0]);
					if (stream4 != null)
					{
						stream4.Close();
					}
					break;
				}
				// Length is returned through parameters[1] with the same 64-bit write as
				// Seek.
				case 506:
				{
					// A missing id yields a null stream here, and the NullReferenceException ends
					// up in the catch below.
					Stream stream5 = connector.GetStreamByHandle(parameters[0]);
					Marshal.WriteInt64(parameters[1], stream5.Length);
					break;
				}
				}
				break;
			}
			} catch (Exception ex) {
				// Exceptions other than NfsException are wrapped with code -1 and their message,
				// so the native side always gets a nonzero code and text for a failure.
				connector.ReportError(ex as NfsException ?? new NfsException(-1, ex.Message));
			} finally {
				Thread.EndThreadAffinity();
			}
			// Returns the event-error code, so a failure reported by the sink or by the catch
			// above reaches native code as the callback's result.
			return connector.GetEventErrorCode(connector._handle);
		}

		/// <summary>
		/// Resolves the native object's code-page property to an encoding body name. If the
		/// property is 0 on a non-Windows platform, code page 28591 is used instead. Any lookup
		/// failure, or a missing native object, returns null.
		/// </summary>
		internal unsafe string GetEncodingName()
		{
			if (this._handle == IntPtr.Zero)
			{
				return null;
			}
			try
			{
				int num = NativeGetInt(this._handle, 8000, 0, 0, null);
				if (num == 0 && UseAnsi())
				{
					num = 28591;
				}
				return Encoding.GetEncoding(num).BodyName;
			}
			catch
			{
				// Encoding.GetEncoding throws for unsupported code pages; that becomes null, and
				// PtrToEncodedString then falls back to "utf-8".
				return null;
			}
		}

		/// <summary>
		/// Reads an ANSI string property and checks the last-error code after the call, because the
		/// pointer return cannot signal failure on its own.
		/// </summary>
		internal unsafe string GetDefaultString()
		{
			if (this._handle == IntPtr.Zero)
			{
				return null;
			}
			IntPtr intPtr = NativeGetAnsiString(this._handle, 8001, 0, 0, null);
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			return Marshal.PtrToStringAnsi(intPtr);
		}

		/// <summary>
		/// Setters return the native status directly, so no separate last-error read is needed; a
		/// nonzero status throws with the native error text.
		/// </summary>
		internal void SetDefaultString(string value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = NativeSetAnsiString(this._handle, 8001, 0, value, 0);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// Getters follow one pattern: return a default when there is no native object, call the
		/// native getter, then throw NfsException if the last-error code is nonzero.
		/// </summary>
		internal unsafe int GetCommandResult()
		{
			if (this._handle == IntPtr.Zero)
			{
				return 0;
			}
			int result = NativeGetInt(this._handle, 1, 0, 0, null);
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			return result;
		}

		/// <summary>
		/// Writes an int property. The value goes in the fourth argument and cbVal is 0, the same
		/// as every other int setter here.
		/// </summary>
		internal void SetCommandResult(int value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = NativeSetInt(this._handle, 1, 0, value, 0);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// Indexed string property: index chooses the array element. ANSI platforms read id 2 and
		/// Unicode platforms read id 10002, and the pointer is decoded with the matching width.
		/// </summary>
		internal unsafe string GetIndexedString(int index)
		{
			if (this._handle == IntPtr.Zero)
			{
				return "";
			}
			IntPtr intPtr = (UseAnsi() ? NativeGetAnsiString(this._handle, 2, index, 0, null) : NativeGetUnicodeString(this._handle, 10002, index, 0, null));
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			if (!UseAnsi())
			{
				return Marshal.PtrToStringUni(intPtr);
			}
			return Marshal.PtrToStringAnsi(intPtr);
		}

		/// <summary>
		/// Mirrors GetIndexedString: the string width, and with it the id (2 or 10002), depends on
		/// UseAnsi.
		/// </summary>
		internal void SetIndexedString(int index, string value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = (UseAnsi() ? NativeSetAnsiString(this._handle, 2, index, value, 0) : NativeSetUnicodeString(this._handle, 10002, index, value, 0));
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// The 64-bit value comes back through the pointer argument rather than the return value,
		/// so the IntPtr result of NativeGetHandle is ignored.
		/// </summary>
		internal unsafe long GetIndexedInt64(int index)
		{
			if (this._handle == IntPtr.Zero)
			{
				return 0L;
			}
			long result = 0L;
			NativeGetHandle(this._handle, 3, index, 0, &result);
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			return result;
		}

		/// <summary>
		/// The value goes by reference to the 64-bit set import, keeping it full width on every
		/// platform.
		/// </summary>
		internal void SetIndexedInt64(int index, long value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = NativeSetInt64(this._handle, 3, index, ref value, 0);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// The bool comes back as the return value of the get export; errors still come from the
		/// last-error code.
		/// </summary>
		internal unsafe bool GetIndexedBool(int index)
		{
			if (this._handle == IntPtr.Zero)
			{
				return false;
			}
			bool result = NativeGetBool(this._handle, 4, index, 0, null);
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			return result;
		}

		internal void SetIndexedBool(int index, bool value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = NativeSetBool(this._handle, 4, index, value, 0);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// Same id scheme as GetIndexedString: 6 for ANSI, 10006 for Unicode.
		/// </summary>
		internal unsafe string GetIndexedName(int index)
		{
			if (this._handle == IntPtr.Zero)
			{
				return "";
			}
			IntPtr intPtr = (UseAnsi() ? NativeGetAnsiString(this._handle, 6, index, 0, null) : NativeGetUnicodeString(this._handle, 10006, index, 0, null));
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			if (!UseAnsi())
			{
				return Marshal.PtrToStringUni(intPtr);
			}
			return Marshal.PtrToStringAnsi(intPtr);
		}

		/// <summary>
		/// ANSI writes go to id 6 and Unicode writes to 10006, matching GetIndexedName.
		/// </summary>
		internal void SetIndexedName(int index, string value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = (UseAnsi() ? NativeSetAnsiString(this._handle, 6, index, value, 0) : NativeSetUnicodeString(this._handle, 10006, index, value, 0));
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// Indexed int property read through the int-returning get import.
		/// </summary>
		internal unsafe int GetIndexedOptions(int index)
		{
			if (this._handle == IntPtr.Zero)
			{
				return 0;
			}
			int result = NativeGetInt(this._handle, 7, index, 0, null);
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			return result;
		}

		internal void SetIndexedOptions(int index, int value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = NativeSetInt(this._handle, 7, index, value, 0);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// ANSI reads use id 8 and Unicode reads use 10008.
		/// </summary>
		internal unsafe string GetIndexedPath(int index)
		{
			if (this._handle == IntPtr.Zero)
			{
				return "";
			}
			IntPtr intPtr = (UseAnsi() ? NativeGetAnsiString(this._handle, 8, index, 0, null) : NativeGetUnicodeString(this._handle, 10008, index, 0, null));
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			if (!UseAnsi())
			{
				return Marshal.PtrToStringUni(intPtr);
			}
			return Marshal.PtrToStringAnsi(intPtr);
		}

		/// <summary>
		/// Writes the indexed string at id 8 or 10008, depending on UseAnsi.
		/// </summary>
		internal void SetIndexedPath(int index, string value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = (UseAnsi() ? NativeSetAnsiString(this._handle, 8, index, value, 0) : NativeSetUnicodeString(this._handle, 10008, index, value, 0));
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// Indexed int property; returns 0 when there is no native object.
		/// </summary>
		internal unsafe int GetIndexedMode(int index)
		{
			if (this._handle == IntPtr.Zero)
			{
				return 0;
			}
			int result = NativeGetInt(this._handle, 9, index, 0, null);
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			return result;
		}

		internal void SetIndexedMode(int index, int value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = NativeSetInt(this._handle, 9, index, value, 0);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// Indexed int property with id 10; values pass through unchanged, with no unit conversion.
		/// </summary>
		internal unsafe int GetIndexedTimeout(int index)
		{
			if (this._handle == IntPtr.Zero)
			{
				return 0;
			}
			int result = NativeGetInt(this._handle, 10, index, 0, null);
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			return result;
		}

		internal void SetIndexedTimeout(int index, int value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = NativeSetInt(this._handle, 10, index, value, 0);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// Non-indexed bool property: the array index is always 0.
		/// </summary>
		internal unsafe bool GetActiveFlag()
		{
			if (this._handle == IntPtr.Zero)
			{
				return false;
			}
			bool result = NativeGetBool(this._handle, 11, 0, 0, null);
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			return result;
		}

		internal void SetActiveFlag(bool value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = NativeSetBool(this._handle, 11, 0, value, 0);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// Non-indexed string property: ANSI uses id 12 and Unicode uses 10012.
		/// </summary>
		internal unsafe string GetWorkingDirectory()
		{
			if (this._handle == IntPtr.Zero)
			{
				return "";
			}
			IntPtr intPtr = (UseAnsi() ? NativeGetAnsiString(this._handle, 12, 0, 0, null) : NativeGetUnicodeString(this._handle, 10012, 0, 0, null));
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			if (!UseAnsi())
			{
				return Marshal.PtrToStringUni(intPtr);
			}
			return Marshal.PtrToStringAnsi(intPtr);
		}

		/// <summary>
		/// Writes id 12 or 10012 with array index 0.
		/// </summary>
		internal void SetWorkingDirectory(string value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = (UseAnsi() ? NativeSetAnsiString(this._handle, 12, 0, value, 0) : NativeSetUnicodeString(this._handle, 10012, 0, value, 0));
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// Non-indexed int property at id 13.
		/// </summary>
		internal unsafe int GetBlockSize()
		{
			if (this._handle == IntPtr.Zero)
			{
				return 0;
			}
			int result = NativeGetInt(this._handle, 13, 0, 0, null);
			int num = NativeGetLastErrorCode(this._handle);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
			return result;
		}

		internal void SetBlockSize(int value)
		{
			if (this._handle == IntPtr.Zero)
			{
				return;
			}
			int num = NativeSetInt(this._handle, 13, 0, value, 0);
			if (num != 0)
			{
				throw new NfsException(num, this.GetLastErrorText(this._handle));
			}
		}

		/// <summary>
		/// Returns the accessor built by the constructor; it is null only if construction failed
		/// before that step.
		/// </summary>
		internal NfsPropertyAccessor GetPropertyAccessor()
		{
			return this._propertyAccessor;
		}

		/// <summary>
		/// Probes whether the alternate Linux library can be loaded by calling one of its imports
		/// with a zero object. DllNotFoundException means the file is missing. Any other exception
		/// means the file loaded, so the method returns true.
		/// </summary>
		private bool IsLibraryAvailable()
		{
			try
			{
				LinuxAltSetAnsiString(IntPtr.Zero, 8007, 0, "", 0);
			}
			catch (DllNotFoundException)
			{
				return false;
			}
			catch (Exception)
			{
			}
			return true;
		}

		/// <summary>
		/// Decodes a NUL-terminated byte string from native memory using the native object's
		/// encoding. The order is: encoding name, byte count, copy, decode. A zero pointer or a
		/// zero-length string yields an empty string.
		/// </summary>
		private unsafe string PtrToEncodedString(IntPtr e)
		{
			if (e == IntPtr.Zero)
			{
				return "";
			}
			string text = this.GetEncodingName();
			if (text == null)
			{
				// When GetEncodingName returns null, UTF-8 is the default.
				text = "utf-8";
			}
			int num = 0;
			byte* ptr = (byte*)(void*)e;
			// Counts bytes up to the terminating zero; for bytes 41 42 00 the count is 2.
			while (ptr[num] != 0)
			{
				num++;
			}
			if (num == 0)
			{
				return string.Empty;
			}
			byte[] array = new byte[num];
			Marshal.Copy(e, array, 0, num);
			string result;
			try
			{
				result = Encoding.GetEncoding(text).GetString(array);
			}
			catch (Exception)
			{
				// If the encoding name is unknown or decoding fails, the same memory is read again
				// with the platform ANSI conversion.
				result = Marshal.PtrToStringAnsi(e);
			}
			return result;
		}

		/// <summary>
		/// The delegate types below match the import signatures, so one static field can hold the
		/// import for any platform. String marshaling attributes are repeated here because they
		/// govern calls made through the delegate.
		/// </summary>
		public delegate int SetBoolDelegate(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.Bool)] bool val, int cbVal);

		/// <summary>
		/// Matches the buffer get imports: the length comes back through pcbVal.
		/// </summary>
		public unsafe delegate IntPtr GetBufferDelegate(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

		public unsafe delegate int GetIntDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		public delegate int SetAnsiStringDelegate(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] string val, int cbVal);

		public unsafe delegate bool GetBoolDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		/// <summary>
		/// Matches the 64-bit set imports, whose value goes by reference.
		/// </summary>
		public delegate int SetInt64Delegate(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);

		public delegate int CheckIndexDelegate(IntPtr pObj, int propid, int arridx);

		public delegate int SetHandleDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

		public delegate IntPtr EventStringUnicodeDelegate(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPWStr)] string pVal, int opt);

		public delegate int GetLastErrorCodeDelegate(IntPtr pObj);

		public unsafe delegate IntPtr GetHandleDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);

		public delegate int GetEventErrorCodeDelegate(IntPtr pObj);

		public delegate int DestroyDelegate(IntPtr pObj);

		/// <summary>
		/// Matches the generic method-call imports; the pointer arguments require an unsafe
		/// delegate.
		/// </summary>
		public unsafe delegate int InvokeDelegate(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);

		public delegate int SetUnicodeStringDelegate(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPWStr)] string val, int cbVal);

		public delegate int SetIntDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);

		public delegate IntPtr GetLastErrorDelegate(IntPtr pObj);

		public unsafe delegate IntPtr GetAnsiStringDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		public unsafe delegate IntPtr GetUnicodeStringDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		public delegate int SetEventErrorDelegate(IntPtr pObj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);

		public delegate int SetLastErrorDelegate(IntPtr pObj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);

		/// <summary>
		/// Matches the create imports; pSink becomes the native callback, and pContext comes back
		/// to HandleEvent as its context.
		/// </summary>
		public delegate IntPtr CreateObjectDelegate(EventSinkCallback pSink, IntPtr pContext, [MarshalAs(UnmanagedType.LPStr)] string lpOemKey, int opts);

		public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);

		public delegate int SetInt32Delegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);

		public unsafe delegate int GetIntegerDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		public delegate IntPtr EventStringAnsiDelegate(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPStr)] string pVal, int opt);
	}
}

/*
 * Wraps a native file system object in a managed class. The constructor picks one of five sets of
 * P/Invoke bindings to the same native entry points and stores them in static delegate fields that
 * every instance shares. It then creates the native object, passing a callback delegate and a
 * GCHandle to itself as the context. The option getters and setters go through those delegates
 * using numeric property ids, and they turn a nonzero native error code into a ConnectorException
 * that carries the native error text. Native code calls back into HandleCallback, which recovers
 * the instance and either forwards numbered events to the FuseEventSink or serves stream requests
 * from a dictionary of managed streams. Exceptions raised in a callback are stored as the native
 * event error, and GetPendingError and ThrowPendingError later read that error and clear it.
 */
using App.Forwarding;
using cbc220__k;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace App.Forwarding
{

	internal partial class FuseFileSystem : System.IDisposable
	{
		/// <summary>
		/// The five library name constants match, one for one, the strings written out in the
		/// DllImport attributes below: Windows, versioned Linux, unversioned, macOS and in-process.
		/// Each attribute spells out its own literal, so changing a constant does not retarget any
		/// binding.
		/// </summary>
		private const string WindowsLibrary = "torbelor22";
		private const string LinuxLibrary = "libtorbelor.so.22.0";
		private const string UnversionedLibrary = "torbelor";
		private const string MacLibrary = "libtorbelor.22.0.dylib";
		/// <summary>
		/// "__Internal" is the Mono convention for looking up symbols in the running executable
		/// itself rather than in a separately loaded shared library.
		/// </summary>
		private const string InternalLibrary = "__Internal";


		/// <summary>
		/// Each delegate type below mirrors one native signature, and the static field beside it
		/// holds the binding chosen for the current platform. Create takes the managed callback, an
		/// opaque context pointer that comes back as the first callback argument, a key string and
		/// an options integer. The constructor passes null for the key and 0 or 1 for the options,
		/// depending on the platform.
		/// </summary>
		public delegate nint CreateHandler(SinkCallback pSink, nint pContext, string lpOemKey, int opts);
		/// <summary>
		/// Static fields are shared by all instances and stay null until the first constructor
		/// runs. Every later constructor overwrites all of them with the binding set for the
		/// platform it detects.
		/// </summary>
		public static FuseFileSystem.CreateHandler Create;

		public delegate int DestroyHandler(nint pObj);
		public static FuseFileSystem.DestroyHandler Destroy;

		/// <summary>
		/// Takes the native object, a property id and an array index, and returns an int status
		/// from the native check.
		/// </summary>
		public delegate int CheckIndexHandler(nint pObj, int propid, int arridx);
		public static FuseFileSystem.CheckIndexHandler CheckIndex;

		/// <summary>
		/// GetCount, GetInt and GetLongValue share one shape: object, property id, array index, an
		/// int and a pointer to a 64-bit slot. All three are bound to the same native Get entry
		/// point, and the property id decides what is read.
		/// </summary>
		public unsafe delegate int GetCountHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public static FuseFileSystem.GetCountHandler GetCount;

		public unsafe delegate int GetIntHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public static FuseFileSystem.GetIntHandler GetInt;

		public unsafe delegate int GetLongValueHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public static FuseFileSystem.GetLongValueHandler GetLongValue;

		/// <summary>
		/// GetHandle returns a pointer-sized value and also takes a 64-bit out slot (pllVal).
		/// GetLongOption passes the address of a local long here and reads the result from that
		/// local, not from the return value.
		/// </summary>
		public unsafe delegate nint GetHandleHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
		public static FuseFileSystem.GetHandleHandler GetHandle;

		/// <summary>
		/// The same native Get entry point is declared here with a bool return. With default
		/// marshalling, the native side returns a 4-byte Win32 BOOL, where any nonzero value
		/// becomes true.
		/// </summary>
		public unsafe delegate bool GetBoolHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public static FuseFileSystem.GetBoolHandler GetBool;

		/// <summary>
		/// GetStringPointer and GetTextPointer both return a raw pointer, and callers must turn it
		/// into a string themselves. GetOptionString does this with PtrToStringAnsi.
		/// </summary>
		public unsafe delegate nint GetStringPointerHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public static FuseFileSystem.GetStringPointerHandler GetStringPointer;

		public unsafe delegate nint GetTextPointerHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public static FuseFileSystem.GetTextPointerHandler GetTextPointer;

		/// <summary>
		/// GetBytes replaces the int argument with an int pointer (pcbVal), so the native side can
		/// report a byte count next to the returned data pointer.
		/// </summary>
		public unsafe delegate nint GetBytesHandler(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
		public static FuseFileSystem.GetBytesHandler GetBytes;

		/// <summary>
		/// SetInt, SetNumber and SetIntValue have identical signatures and all bind to the native
		/// Set entry point. They differ only in which managed name a caller uses: SetCountOption
		/// uses SetInt and SetFlag uses SetNumber. Each returns the native error code directly.
		/// </summary>
		public delegate int SetIntHandler(nint pObj, int propid, int arridx, int val, int cbVal);
		public static FuseFileSystem.SetIntHandler SetInt;

		public delegate int SetNumberHandler(nint pObj, int propid, int arridx, int val, int cbVal);
		public static FuseFileSystem.SetNumberHandler SetNumber;

		public delegate int SetIntValueHandler(nint pObj, int propid, int arridx, int val, int cbVal);
		public static FuseFileSystem.SetIntValueHandler SetIntValue;

		/// <summary>
		/// The value parameter is typed object, so its native form depends on the runtime's default
		/// marshalling of object.
		/// </summary>
		public delegate int SetObjectHandler(nint pObj, int propid, int arridx, object val, int cbVal);
		public static FuseFileSystem.SetObjectHandler SetObject;

		/// <summary>
		/// Passing the long by ref sends the native Set a pointer to a 64-bit value. This lets
		/// SetLongOption move a full 64-bit number through an entry point whose other overloads
		/// take an int.
		/// </summary>
		public delegate int SetLongHandler(nint pObj, int propid, int arridx, ref long val, int cbVal);
		public static FuseFileSystem.SetLongHandler SetLong;

		public delegate int SetBoolHandler(nint pObj, int propid, int arridx, bool val, int cbVal);
		public static FuseFileSystem.SetBoolHandler SetBool;

		/// <summary>
		/// SetText and SetString both send a string to the native Set. SetText is bound with
		/// CharSet.Ansi and SetString with CharSet.Unicode, so the native side receives narrow or
		/// UTF-16 text depending on which one is called.
		/// </summary>
		public delegate int SetTextHandler(nint pObj, int propid, int arridx, string val, int cbVal);
		public static FuseFileSystem.SetTextHandler SetText;

		public delegate int SetStringHandler(nint pObj, int propid, int arridx, string val, int cbVal);
		public static FuseFileSystem.SetStringHandler SetString;

		public delegate int SetPointerHandler(nint pObj, int propid, int arridx, nint val, int cbVal);
		public static FuseFileSystem.SetPointerHandler SetPointer;

		/// <summary>
		/// Do calls a native method by id (methid). It passes an int count, a pointer to
		/// pointer-sized values, a pointer to ints and a 64-bit out slot.
		/// </summary>
		public unsafe delegate int DoHandler(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
		public static FuseFileSystem.DoHandler Do;

		/// <summary>
		/// EvtStrOption and EvtStr bind the same native event-string entry point, once with ANSI
		/// and once with Unicode string marshalling. DispatchEvtStr chooses between them.
		/// </summary>
		public delegate nint EvtStrOptionHandler(nint pEvtStr, int id, string pVal, int opt);
		public static FuseFileSystem.EvtStrOptionHandler EvtStrOption;

		public delegate nint EvtStrHandler(nint pEvtStr, int id, string pVal, int opt);
		public static FuseFileSystem.EvtStrHandler EvtStr;

		/// <summary>
		/// GetErrorCode and GetErrorText read the native object's last error. The option accessors
		/// check GetErrorCode after every get and use GetErrorText for the exception message.
		/// </summary>
		public delegate int GetErrorCodeHandler(nint pObj);
		public static FuseFileSystem.GetErrorCodeHandler GetErrorCode;

		public delegate nint GetErrorTextHandler(nint pObj);
		public static FuseFileSystem.GetErrorTextHandler GetErrorText;

		/// <summary>
		/// The constructor binds SetEventError to the native SetLastErrorAndCode entry point. It is
		/// the only one of the three error setters that writes the last-error pair and not the
		/// event-error pair.
		/// </summary>
		public delegate int SetEventErrorHandler(nint pObj, int code, string message);
		public static FuseFileSystem.SetEventErrorHandler SetEventError;

		/// <summary>
		/// GetEventErrorCode and GetEventErrorText read the event error pair. GetPendingError uses
		/// them, and so does the return value of HandleCallback.
		/// </summary>
		public delegate int GetEventErrorCodeHandler(nint pObj);
		public static FuseFileSystem.GetEventErrorCodeHandler GetEventErrorCode;

		public delegate nint GetEventErrorTextHandler(nint pObj);
		public static FuseFileSystem.GetEventErrorTextHandler GetEventErrorText;

		/// <summary>
		/// SetError2 is bound to the native SetEventErrorAndCode entry point. SetError writes
		/// through it, so a code stored here is what GetLastEventErrorCode later returns.
		/// </summary>
		public delegate int SetErrorHandler(nint pObj, int code, string message);
		public static FuseFileSystem.SetErrorHandler SetError2;

		/// <summary>
		/// Normal GCHandle to this instance. Its IntPtr form is the context pointer handed to
		/// Create, and HandleCallback turns that pointer back into the instance. While the handle
		/// is allocated it keeps the object reachable.
		/// </summary>
		private System.Runtime.InteropServices.GCHandle _selfHandle;

		/// <summary>
		/// Receives every numbered event. If it is null, HandleCallback returns 0 without
		/// dispatching anything.
		/// </summary>
		private FuseEventSink _eventSink;

		private bool _disposed;

		/// <summary>
		/// Lazily filled cache for IsNonWindows. Null means "not yet checked".
		/// </summary>
		private static System.Nullable<bool> _isNonWindows;

		/// <summary>
		/// Windows bindings, loaded from "torbelor22". The externs from here to the Linux block
		/// cover Create, Destroy, CheckIndex, the typed Get and Set overloads, Do and the two
		/// EvtStr variants. Several managed externs share one EntryPoint and differ only in their
		/// declared return or parameter types.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Create")]
		private static extern nint WinCreate(SinkCallback p0, nint p1, string p2, int p3);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Destroy")]
		private static extern int WinDestroy(nint p0);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_CheckIndex")]
		private static extern int WinCheckIndex(nint p0, int p1, int p2);

		/// <summary>
		/// GetCount, GetInt, GetLongValue, GetHandle, GetBool, GetStringPointer, GetTextPointer and
		/// GetBytes all name the same native Get export. The declared return type only controls how
		/// the native return register is read back.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int WinGetCount(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int WinGetInt(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int WinGetLongValue(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint WinGetHandle(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern bool WinGetBool(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint WinGetStringPointer(nint p0, int p1, int p2, int p3, long* p4);

		/// <summary>
		/// CharSet has no effect on a pointer return, so this Unicode declaration and the ANSI
		/// GetStringPointer above return the same raw pointer.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint WinGetTextPointer(nint p0, int p1, int p2, int p3, long* p4);

		/// <summary>
		/// The fourth argument is an int pointer here, not an int, so the native Get can write a
		/// length through it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint WinGetBytes(nint p0, int p1, int p2, int* p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int WinSetInt(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int WinSetNumber(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int WinSetIntValue(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int WinSetObject(nint p0, int p1, int p2, object p3, int p4);

		/// <summary>
		/// ref long is marshalled as a pointer to the caller's 64-bit value.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int WinSetLong(nint p0, int p1, int p2, ref long p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int WinSetBool(nint p0, int p1, int p2, bool p3, int p4);

		/// <summary>
		/// The ANSI variant of the string setter. On non-Windows .NET, CharSet.Ansi strings are
		/// marshalled as UTF-8.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int WinSetText(nint p0, int p1, int p2, string p3, int p4);

		/// <summary>
		/// The Unicode variant of the string setter, which passes UTF-16 text to the same Set
		/// export.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int WinSetString(nint p0, int p1, int p2, string p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int WinSetPointer(nint p0, int p1, int p2, nint p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Do")]
		private unsafe static extern int WinDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);

		/// <summary>
		/// The same EvtStr export is declared twice, with ANSI here and with Unicode below.
		/// DispatchEvtStr picks one by its option argument.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_EvtStr")]
		private static extern nint WinEvtStrOption(nint p0, int p1, string p2, int p3);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_EvtStr")]
		private static extern nint WinEvtStr(nint p0, int p1, string p2, int p3);

		/// <summary>
		/// Linux bindings, loaded from the versioned shared object "libtorbelor.so.22.0". Each
		/// declaration mirrors the Windows block one for one.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Create")]
		private static extern nint LinuxCreate(SinkCallback p0, nint p1, string p2, int p3);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Destroy")]
		private static extern int LinuxDestroy(nint p0);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_CheckIndex")]
		private static extern int LinuxCheckIndex(nint p0, int p1, int p2);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int LinuxGetCount(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int LinuxGetInt(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int LinuxGetLongValue(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint LinuxGetHandle(nint p0, int p1, int p2, int p3, long* p4);

		/// <summary>
		/// Same bool-return overload of the Get export as in the Windows block.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern bool LinuxGetBool(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint LinuxGetStringPointer(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint LinuxGetTextPointer(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint LinuxGetBytes(nint p0, int p1, int p2, int* p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int LinuxSetInt(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int LinuxSetNumber(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int LinuxSetIntValue(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int LinuxSetObject(nint p0, int p1, int p2, object p3, int p4);

		/// <summary>
		/// ref long again sends a pointer to the 64-bit value.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int LinuxSetLong(nint p0, int p1, int p2, ref long p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int LinuxSetBool(nint p0, int p1, int p2, bool p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int LinuxSetText(nint p0, int p1, int p2, string p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int LinuxSetString(nint p0, int p1, int p2, string p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int LinuxSetPointer(nint p0, int p1, int p2, nint p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Do")]
		private unsafe static extern int LinuxDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_EvtStr")]
		private static extern nint LinuxEvtStrOption(nint p0, int p1, string p2, int p3);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_EvtStr")]
		private static extern nint LinuxEvtStr(nint p0, int p1, string p2, int p3);

		/// <summary>
		/// Bindings against the unversioned name "torbelor", which the runtime resolves with its
		/// usual platform prefix and suffix probing. IsLibraryAvailable calls UnversionedSetText
		/// directly to test whether this name loads.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Create")]
		private static extern nint UnversionedCreate(SinkCallback p0, nint p1, string p2, int p3);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Destroy")]
		private static extern int UnversionedDestroy(nint p0);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_CheckIndex")]
		private static extern int UnversionedCheckIndex(nint p0, int p1, int p2);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int UnversionedGetCount(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int UnversionedGetInt(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int UnversionedGetLongValue(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint UnversionedGetHandle(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern bool UnversionedGetBool(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint UnversionedGetStringPointer(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint UnversionedGetTextPointer(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint UnversionedGetBytes(nint p0, int p1, int p2, int* p3, long* p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int UnversionedSetInt(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int UnversionedSetNumber(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int UnversionedSetIntValue(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int UnversionedSetObject(nint p0, int p1, int p2, object p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int UnversionedSetLong(nint p0, int p1, int p2, ref long p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int UnversionedSetBool(nint p0, int p1, int p2, bool p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int UnversionedSetText(nint p0, int p1, int p2, string p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int UnversionedSetString(nint p0, int p1, int p2, string p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int UnversionedSetPointer(nint p0, int p1, int p2, nint p3, int p4);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Do")]
		private unsafe static extern int UnversionedDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_EvtStr")]
		private static extern nint UnversionedEvtStrOption(nint p0, int p1, string p2, int p3);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_EvtStr")]
		private static extern nint UnversionedEvtStr(nint p0, int p1, string p2, int p3);

		/// <summary>
		/// macOS bindings, loaded from "libtorbelor.22.0.dylib". They mirror the other blocks entry
		/// for entry.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Create")]
		private static extern nint MacCreate(SinkCallback p0, nint p1, string p2, int p3);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Destroy")]
		private static extern int MacDestroy(nint p0);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_CheckIndex")]
		private static extern int MacCheckIndex(nint p0, int p1, int p2);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int MacGetCount(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int MacGetInt(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int MacGetLongValue(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint MacGetHandle(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern bool MacGetBool(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint MacGetStringPointer(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint MacGetTextPointer(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint MacGetBytes(nint p0, int p1, int p2, int* p3, long* p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int MacSetInt(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int MacSetNumber(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int MacSetIntValue(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int MacSetObject(nint p0, int p1, int p2, object p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int MacSetLong(nint p0, int p1, int p2, ref long p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int MacSetBool(nint p0, int p1, int p2, bool p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int MacSetText(nint p0, int p1, int p2, string p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int MacSetString(nint p0, int p1, int p2, string p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int MacSetPointer(nint p0, int p1, int p2, nint p3, int p4);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Do")]
		private unsafe static extern int MacDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_EvtStr")]
		private static extern nint MacEvtStrOption(nint p0, int p1, string p2, int p3);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_EvtStr")]
		private static extern nint MacEvtStr(nint p0, int p1, string p2, int p3);

		/// <summary>
		/// Bindings that look up the same exports in the running executable ("__Internal"). They
		/// are chosen when _VI returns true.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Create")]
		private static extern nint InternalCreate(SinkCallback p0, nint p1, string p2, int p3);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Destroy")]
		private static extern int InternalDestroy(nint p0);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_CheckIndex")]
		private static extern int InternalCheckIndex(nint p0, int p1, int p2);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int InternalGetCount(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int InternalGetInt(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern int InternalGetLongValue(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint InternalGetHandle(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern bool InternalGetBool(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint InternalGetStringPointer(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint InternalGetTextPointer(nint p0, int p1, int p2, int p3, long* p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Get")]
		private unsafe static extern nint InternalGetBytes(nint p0, int p1, int p2, int* p3, long* p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int InternalSetInt(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int InternalSetNumber(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int InternalSetIntValue(nint p0, int p1, int p2, int p3, int p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int InternalSetObject(nint p0, int p1, int p2, object p3, int p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int InternalSetLong(nint p0, int p1, int p2, ref long p3, int p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int InternalSetBool(nint p0, int p1, int p2, bool p3, int p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int InternalSetText(nint p0, int p1, int p2, string p3, int p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int InternalSetString(nint p0, int p1, int p2, string p3, int p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Set")]
		private static extern int InternalSetPointer(nint p0, int p1, int p2, nint p3, int p4);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_Do")]
		private unsafe static extern int InternalDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_EvtStr")]
		private static extern nint InternalEvtStrOption(nint p0, int p1, string p2, int p3);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "TorbeLor_EvtStr")]
		private static extern nint InternalEvtStr(nint p0, int p1, string p2, int p3);

		/// <summary>
		/// Error accessors for Windows. Each platform has six exports: last-error code and text,
		/// setting the last error, event-error code and text, and setting the event error.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetLastErrorCode")]
		private static extern int WinGetLastErrorCode(nint p0);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetLastError")]
		private static extern nint WinGetLastError(nint p0);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_SetLastErrorAndCode")]
		private static extern int WinSetLastErrorAndCode(nint p0, int p1, string p2);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetEventErrorCode")]
		private static extern int WinGetEventErrorCode(nint p0);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetEventError")]
		private static extern nint WinGetEventError(nint p0);

		[System.Runtime.InteropServices.DllImport("torbelor22", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_SetEventErrorAndCode")]
		private static extern int WinSetEventErrorAndCode(nint p0, int p1, string p2);

		/// <summary>
		/// The six error exports for Linux, from the versioned shared object.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetLastErrorCode")]
		private static extern int LinuxGetLastErrorCode(nint p0);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetLastError")]
		private static extern nint LinuxGetLastError(nint p0);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_SetLastErrorAndCode")]
		private static extern int LinuxSetLastErrorAndCode(nint p0, int p1, string p2);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetEventErrorCode")]
		private static extern int LinuxGetEventErrorCode(nint p0);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetEventError")]
		private static extern nint LinuxGetEventError(nint p0);

		[System.Runtime.InteropServices.DllImport("libtorbelor.so.22.0", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_SetEventErrorAndCode")]
		private static extern int LinuxSetEventErrorAndCode(nint p0, int p1, string p2);

		/// <summary>
		/// The six error exports under the unversioned library name.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetLastErrorCode")]
		private static extern int UnversionedGetLastErrorCode(nint p0);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetLastError")]
		private static extern nint UnversionedGetLastError(nint p0);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_SetLastErrorAndCode")]
		private static extern int UnversionedSetLastErrorAndCode(nint p0, int p1, string p2);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetEventErrorCode")]
		private static extern int UnversionedGetEventErrorCode(nint p0);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetEventError")]
		private static extern nint UnversionedGetEventError(nint p0);

		[System.Runtime.InteropServices.DllImport("torbelor", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_SetEventErrorAndCode")]
		private static extern int UnversionedSetEventErrorAndCode(nint p0, int p1, string p2);

		/// <summary>
		/// The six error exports for macOS.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetLastErrorCode")]
		private static extern int MacGetLastErrorCode(nint p0);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetLastError")]
		private static extern nint MacGetLastError(nint p0);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_SetLastErrorAndCode")]
		private static extern int MacSetLastErrorAndCode(nint p0, int p1, string p2);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetEventErrorCode")]
		private static extern int MacGetEventErrorCode(nint p0);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetEventError")]
		private static extern nint MacGetEventError(nint p0);

		[System.Runtime.InteropServices.DllImport("libtorbelor.22.0.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_SetEventErrorAndCode")]
		private static extern int MacSetEventErrorAndCode(nint p0, int p1, string p2);

		/// <summary>
		/// The six error exports resolved in the running executable.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetLastErrorCode")]
		private static extern int InternalGetLastErrorCode(nint p0);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetLastError")]
		private static extern nint InternalGetLastError(nint p0);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_SetLastErrorAndCode")]
		private static extern int InternalSetLastErrorAndCode(nint p0, int p1, string p2);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetEventErrorCode")]
		private static extern int InternalGetEventErrorCode(nint p0);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_GetEventError")]
		private static extern nint InternalGetEventError(nint p0);

		[System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "TorbeLor_FUSE_SetEventErrorAndCode")]
		private static extern int InternalSetEventErrorAndCode(nint p0, int p1, string p2);

		private void NoOp()
		{
		}

		/// <summary>
		/// Stores the value in the public Product field. The constructor sets its default.
		/// </summary>
		public void SetProduct(string e)
		{
			Product = e;
		}

		/// <summary>
		/// Stores the value in the public RuntimeKey field. Its default is "0".
		/// </summary>
		public void SetRuntimeKey(string e)
		{
			RuntimeKey = e;
		}

		/// <summary>
		/// Routes an event string by its option value. 1 uses the ANSI-marshalled entry point and 2
		/// uses the Unicode one. Both reach the same native function, TorbeLor_EvtStr.
		/// </summary>
		internal static nint DispatchEvtStr(nint e, int o, string s, int t)
		{
			// t is also forwarded unchanged as the native option argument, so the native side sees
			// 1 or 2. Any other value throws ConnectorException with code -1 before any native
			// call. The static delegates are null until some FuseFileSystem constructor has run,
			// so calling this earlier throws NullReferenceException.
			switch (t)
			{
				case 1:
					{
						return EvtStrOption(e, o, s, t);
					}
				case 2:
					{
						return EvtStr(e, o, s, t);
					}
				default:
					{
						throw new ConnectorException(-1, "Fatal error: invalid EvtStr option.");
					}
			}
		}

		/// <summary>
		/// Converts a DateTime to a Windows file time, using 0 for anything that would fall before
		/// 1601 UTC. DateTime.ToFileTimeUtc throws ArgumentOutOfRangeException for such values, and
		/// it converts a Local value to UTC itself.
		/// </summary>
		private static long ToFileTime(System.DateTime e)
		{
			// The outer test only lets Local values or values whose own year is before 1601 reach
			// the inner check. A Utc or Unspecified value from 1601 on goes straight to
			// ToFileTimeUtc.
			if (e.Kind == System.DateTimeKind.Local || e.Year < 1601)
			{
				// Example: an Unspecified 1600-12-31 fails the Kind test and returns 0. A Local
				// 1601-01-01 00:30 in a UTC+1 zone becomes 1600-12-31 23:30 UTC and also returns
				// 0. The same Local time in a UTC-5 zone converts to 05:30 UTC and is kept.
				if (e.Kind != System.DateTimeKind.Local || e.ToUniversalTime().Year < 1601)
				{
					return (long)(0);
				}
			}
			return e.ToFileTimeUtc();
		}

		/// <summary>
		/// Reads the native last-error text as an ANSI string and copies it into a new managed
		/// string. A null native pointer gives a null string from PtrToStringAnsi, and string.Copy
		/// throws ArgumentNullException on null.
		/// </summary>
		private string GetLastErrorText(nint e)
		{
			return string.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(GetErrorText(e)));
		}

		/// <summary>
		/// Returns the native last-error code for the given object handle. The option getters call
		/// it right after a get, because the getters do not return a status.
		/// </summary>
		private int GetLastErrorCode(nint e)
		{
			return GetErrorCode(e);
		}

		/// <summary>
		/// Same conversion as GetLastErrorText, applied to the event-error text, so the same null
		/// rule applies.
		/// </summary>
		private string GetLastEventErrorText(nint e)
		{
			return string.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(GetEventErrorText(e)));
		}

		/// <summary>
		/// The event-error code is the value HandleCallback returns to native code and the value
		/// GetPendingError tests for nonzero.
		/// </summary>
		private int GetLastEventErrorCode(nint e)
		{
			return GetEventErrorCode(e);
		}

		/// <summary>
		/// Writes a ConnectorException into the native event-error slot through SetError2. A null
		/// argument writes code 0 and a null message, which makes GetPendingError return null
		/// afterwards.
		/// </summary>
		public void SetError(ConnectorException e)
		{
			if (e == (object)(null))
			{
				SetError2(_handle, 0, (string)(null));
			}
			else
			{
				// Otherwise the values from the exception's _Rl and _zJ go in as the code and
				// message arguments, in that order.
				SetError2(_handle, e._Rl(), e._zJ());
			}
		}

		/// <summary>
		/// The stored error is cleared before it is thrown. Without that, the next GetPendingError
		/// would find the same nonzero code and report the same failure again.
		/// </summary>
		private void ThrowPendingError()
		{
			ConnectorException e = GetPendingError();
			if (e != (object)(null))
			{
				SetError((ConnectorException)(null));
				throw e;
			}
		}

		/// <summary>
		/// Returns null when no native object exists or the event-error code is 0. Otherwise it
		/// returns a new exception built from the event code and text, and the stored error is left
		/// in place.
		/// </summary>
		protected ConnectorException GetPendingError()
		{
			int e;
			if (_handle == System.IntPtr.Zero)
			{
				return (ConnectorException)(null);
			}
			e = GetLastEventErrorCode(_handle);
			if (e != 0)
			{
				return new ConnectorException(e, GetLastEventErrorText(_handle));
			}
			return (ConnectorException)(null);
		}

		/// <summary>
		/// Only stores the flag. Its default is true.
		/// </summary>
		public void SetEventsEnabled(bool e)
		{
			_eventsEnabled = e;
		}

		public bool AreEventsEnabled()
		{
			return _eventsEnabled;
		}

		/// <summary>
		/// Public and writable both directly and through SetProduct. The constructor sets it to a
		/// fixed default.
		/// </summary>
		public string Product;

		public string RuntimeKey;

		/// <summary>
		/// Native object pointer returned by Create. The option accessors treat Zero as "no
		/// object": getters return 0 or null and setters do nothing.
		/// </summary>
		private nint _handle;

		/// <summary>
		/// Held in a field so the delegate stays reachable for as long as native code can call it.
		/// A delegate collected by the GC would leave native code with a dangling function pointer.
		/// </summary>
		private SinkCallback _sinkCallback;

		private bool _eventsEnabled;

		/// <summary>
		/// Maps a 32-bit stream id, read from native memory, to the managed stream that callback
		/// codes 500 to 506 act on.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, System.IO.Stream> _streams;

		/// <summary>
		/// e must be a FuseEventSink or null, because it is cast below and any other type throws
		/// InvalidCastException. s is written to the native object as text property 8007 once the
		/// object exists. The steps must run in order: bind the delegates, allocate the self
		/// handle, call Create, and only then set properties.
		/// </summary>
		public unsafe FuseFileSystem(object e, object o, string s)
		{
			// Instance defaults come first, so they are already set when the native object is
			// created and can call back.
			Product = "TorbeLor";
			RuntimeKey = "0";
			_handle = System.IntPtr.Zero;
			_sinkCallback = new SinkCallback(HandleCallback);
			_eventsEnabled = true;
			_streams = new System.Collections.Generic.Dictionary<int, System.IO.Stream>();
			// The _fP, _tH, _5C and _VI checks run in that order, and the first one that returns
			// true picks the binding set. If none of them does, the Windows bindings are used.
			if (cbc220__k.PlatformDetector._fP())
			{
				// Linux set: all 29 static delegates are pointed at the Linux externs, from the
				// versioned shared object.
				Create = new CreateHandler(LinuxCreate);
				Destroy = new DestroyHandler(LinuxDestroy);
				CheckIndex = new CheckIndexHandler(LinuxCheckIndex);
				GetCount = new GetCountHandler(LinuxGetCount);
				GetInt = new GetIntHandler(LinuxGetInt);
				GetLongValue = new GetLongValueHandler(LinuxGetLongValue);
				GetHandle = new GetHandleHandler(LinuxGetHandle);
				GetBool = new GetBoolHandler(LinuxGetBool);
				GetStringPointer = new GetStringPointerHandler(LinuxGetStringPointer);
				GetTextPointer = new GetTextPointerHandler(LinuxGetTextPointer);
				GetBytes = new GetBytesHandler(LinuxGetBytes);
				SetInt = new SetIntHandler(LinuxSetInt);
				SetNumber = new SetNumberHandler(LinuxSetNumber);
				SetIntValue = new SetIntValueHandler(LinuxSetIntValue);
				SetObject = new SetObjectHandler(LinuxSetObject);
				SetLong = new SetLongHandler(LinuxSetLong);
				SetBool = new SetBoolHandler(LinuxSetBool);
				SetText = new SetTextHandler(LinuxSetText);
				SetString = new SetStringHandler(LinuxSetString);
				SetPointer = new SetPointerHandler(LinuxSetPointer);
				Do = new DoHandler(LinuxDo);
				EvtStrOption = new EvtStrOptionHandler(LinuxEvtStrOption);
				EvtStr = new EvtStrHandler(LinuxEvtStr);
				// The error delegates are mapped as follows: GetErrorCode and GetErrorText to the
				// last-error exports, SetEventError to SetLastErrorAndCode, the GetEventError pair
				// to the event-error exports, and SetError2 to SetEventErrorAndCode. The same
				// pattern repeats in every branch.
				GetErrorCode = new GetErrorCodeHandler(LinuxGetLastErrorCode);
				GetErrorText = new GetErrorTextHandler(LinuxGetLastError);
				SetEventError = new SetEventErrorHandler(LinuxSetLastErrorAndCode);
				GetEventErrorCode = new GetEventErrorCodeHandler(LinuxGetEventErrorCode);
				GetEventErrorText = new GetEventErrorTextHandler(LinuxGetEventError);
				SetError2 = new SetErrorHandler(LinuxSetEventErrorAndCode);
			}
			else if (cbc220__k.PlatformDetector._tH())
			{
				// Unversioned set: the same 29 assignments, pointing at the "torbelor" externs.
				Create = new CreateHandler(UnversionedCreate);
				Destroy = new DestroyHandler(UnversionedDestroy);
				CheckIndex = new CheckIndexHandler(UnversionedCheckIndex);
				GetCount = new GetCountHandler(UnversionedGetCount);
				GetInt = new GetIntHandler(UnversionedGetInt);
				GetLongValue = new GetLongValueHandler(UnversionedGetLongValue);
				GetHandle = new GetHandleHandler(UnversionedGetHandle);
				GetBool = new GetBoolHandler(UnversionedGetBool);
				GetStringPointer = new GetStringPointerHandler(UnversionedGetStringPointer);
				GetTextPointer = new GetTextPointerHandler(UnversionedGetTextPointer);
				GetBytes = new GetBytesHandler(UnversionedGetBytes);
				SetInt = new SetIntHandler(UnversionedSetInt);
				SetNumber = new SetNumberHandler(UnversionedSetNumber);
				SetIntValue = new SetIntValueHandler(UnversionedSetIntValue);
				SetObject = new SetObjectHandler(UnversionedSetObject);
				SetLong = new SetLongHandler(UnversionedSetLong);
				SetBool = new SetBoolHandler(UnversionedSetBool);
				SetText = new SetTextHandler(UnversionedSetText);
				SetString = new SetStringHandler(UnversionedSetString);
				SetPointer = new SetPointerHandler(UnversionedSetPointer);
				Do = new DoHandler(UnversionedDo);
				EvtStrOption = new EvtStrOptionHandler(UnversionedEvtStrOption);
				EvtStr = new EvtStrHandler(UnversionedEvtStr);
				GetErrorCode = new GetErrorCodeHandler(UnversionedGetLastErrorCode);
				GetErrorText = new GetErrorTextHandler(UnversionedGetLastError);
				SetEventError = new SetEventErrorHandler(UnversionedSetLastErrorAndCode);
				GetEventErrorCode = new GetEventErrorCodeHandler(UnversionedGetEventErrorCode);
				GetEventErrorText = new GetEventErrorTextHandler(UnversionedGetEventError);
				SetError2 = new SetErrorHandler(UnversionedSetEventErrorAndCode);
			}
			else if (cbc220__k.PlatformDetector._5C())
			{
				// macOS set: the same 29 assignments, pointing at the dylib externs.
				Create = new CreateHandler(MacCreate);
				Destroy = new DestroyHandler(MacDestroy);
				CheckIndex = new CheckIndexHandler(MacCheckIndex);
				GetCount = new GetCountHandler(MacGetCount);
				GetInt = new GetIntHandler(MacGetInt);
				GetLongValue = new GetLongValueHandler(MacGetLongValue);
				GetHandle = new GetHandleHandler(MacGetHandle);
				GetBool = new GetBoolHandler(MacGetBool);
				GetStringPointer = new GetStringPointerHandler(MacGetStringPointer);
				GetTextPointer = new GetTextPointerHandler(MacGetTextPointer);
				GetBytes = new GetBytesHandler(MacGetBytes);
				SetInt = new SetIntHandler(MacSetInt);
				SetNumber = new SetNumberHandler(MacSetNumber);
				SetIntValue = new SetIntValueHandler(MacSetIntValue);
				SetObject = new SetObjectHandler(MacSetObject);
				SetLong = new SetLongHandler(MacSetLong);
				SetBool = new SetBoolHandler(MacSetBool);
				SetText = new SetTextHandler(MacSetText);
				SetString = new SetStringHandler(MacSetString);
				SetPointer = new SetPointerHandler(MacSetPointer);
				Do = new DoHandler(MacDo);
				EvtStrOption = new EvtStrOptionHandler(MacEvtStrOption);
				EvtStr = new EvtStrHandler(MacEvtStr);
				GetErrorCode = new GetErrorCodeHandler(MacGetLastErrorCode);
				GetErrorText = new GetErrorTextHandler(MacGetLastError);
				SetEventError = new SetEventErrorHandler(MacSetLastErrorAndCode);
				GetEventErrorCode = new GetEventErrorCodeHandler(MacGetEventErrorCode);
				GetEventErrorText = new GetEventErrorTextHandler(MacGetEventError);
				SetError2 = new SetErrorHandler(MacSetEventErrorAndCode);
			}
			else if (cbc220__k.PlatformDetector._VI())
			{
				// In-process set: the same 29 assignments, pointing at the "__Internal" externs.
				Create = new CreateHandler(InternalCreate);
				Destroy = new DestroyHandler(InternalDestroy);
				CheckIndex = new CheckIndexHandler(InternalCheckIndex);
				GetCount = new GetCountHandler(InternalGetCount);
				GetInt = new GetIntHandler(InternalGetInt);
				GetLongValue = new GetLongValueHandler(InternalGetLongValue);
				GetHandle = new GetHandleHandler(InternalGetHandle);
				GetBool = new GetBoolHandler(InternalGetBool);
				GetStringPointer = new GetStringPointerHandler(InternalGetStringPointer);
				GetTextPointer = new GetTextPointerHandler(InternalGetTextPointer);
				GetBytes = new GetBytesHandler(InternalGetBytes);
				SetInt = new SetIntHandler(InternalSetInt);
				SetNumber = new SetNumberHandler(InternalSetNumber);
				SetIntValue = new SetIntValueHandler(InternalSetIntValue);
				SetObject = new SetObjectHandler(InternalSetObject);
				SetLong = new SetLongHandler(InternalSetLong);
				SetBool = new SetBoolHandler(InternalSetBool);
				SetText = new SetTextHandler(InternalSetText);
				SetString = new SetStringHandler(InternalSetString);
				SetPointer = new SetPointerHandler(InternalSetPointer);
				Do = new DoHandler(InternalDo);
				EvtStrOption = new EvtStrOptionHandler(InternalEvtStrOption);
				EvtStr = new EvtStrHandler(InternalEvtStr);
				GetErrorCode = new GetErrorCodeHandler(InternalGetLastErrorCode);
				GetErrorText = new GetErrorTextHandler(InternalGetLastError);
				SetEventError = new SetEventErrorHandler(InternalSetLastErrorAndCode);
				GetEventErrorCode = new GetEventErrorCodeHandler(InternalGetEventErrorCode);
				GetEventErrorText = new GetEventErrorTextHandler(InternalGetEventError);
				SetError2 = new SetErrorHandler(InternalSetEventErrorAndCode);
			}
			else
			{
				// Default set: the Windows "torbelor22" externs, used when none of the four checks
				// returned true.
				Create = new CreateHandler(WinCreate);
				Destroy = new DestroyHandler(WinDestroy);
				CheckIndex = new CheckIndexHandler(WinCheckIndex);
				GetCount = new GetCountHandler(WinGetCount);
				GetInt = new GetIntHandler(WinGetInt);
				GetLongValue = new GetLongValueHandler(WinGetLongValue);
				GetHandle = new GetHandleHandler(WinGetHandle);
				GetBool = new GetBoolHandler(WinGetBool);
				GetStringPointer = new GetStringPointerHandler(WinGetStringPointer);
				GetTextPointer = new GetTextPointerHandler(WinGetTextPointer);
				GetBytes = new GetBytesHandler(WinGetBytes);
				SetInt = new SetIntHandler(WinSetInt);
				SetNumber = new SetNumberHandler(WinSetNumber);
				SetIntValue = new SetIntValueHandler(WinSetIntValue);
				SetObject = new SetObjectHandler(WinSetObject);
				SetLong = new SetLongHandler(WinSetLong);
				SetBool = new SetBoolHandler(WinSetBool);
				SetText = new SetTextHandler(WinSetText);
				SetString = new SetStringHandler(WinSetString);
				SetPointer = new SetPointerHandler(WinSetPointer);
				Do = new DoHandler(WinDo);
				EvtStrOption = new EvtStrOptionHandler(WinEvtStrOption);
				EvtStr = new EvtStrHandler(WinEvtStr);
				GetErrorCode = new GetErrorCodeHandler(WinGetLastErrorCode);
				GetErrorText = new GetErrorTextHandler(WinGetLastError);
				SetEventError = new SetEventErrorHandler(WinSetLastErrorAndCode);
				GetEventErrorCode = new GetEventErrorCodeHandler(WinGetEventErrorCode);
				GetEventErrorText = new GetEventErrorTextHandler(WinGetEventError);
				SetError2 = new SetErrorHandler(WinSetEventErrorAndCode);
			}
			// A null e yields a null sink, and HandleCallback then returns 0 for every callback.
			_eventSink = (FuseEventSink)e;
			// The handle must exist before Create, because its pointer is the context argument
			// that native code returns on every callback.
			_selfHandle = System.Runtime.InteropServices.GCHandle.Alloc(this);
			// Options argument: IsNonWindows gives 0 off Windows and 1 on Windows. The key
			// argument is null.
			_handle = Create(_sinkCallback, System.Runtime.InteropServices.GCHandle.ToIntPtr(_selfHandle), (string)(null), IsNonWindows() ? 0 : 1);
			// A Zero result aborts construction with code -1. _selfHandle is allocated before this
			// check.
			if (_handle == System.IntPtr.Zero)
			{
				throw new ConnectorException(-1, "Fatal error: cannot create internal object.");
			}
			// The string s goes through the ANSI setter to property 8007, with array index 0. Its
			// return code is not checked here.
			SetText(_handle, 8007, 0, s, 0);
		}

		~FuseFileSystem()
		{
			// The finalizer passes false to _8l, and Dispose passes true.
			_8l(false);
		}

		static FuseFileSystem()
		{
		}

		private static bool IsNonWindows()
		{
			// RuntimeInformation is queried once and then cached. A race between threads only
			// computes the same value twice.
			if (!_isNonWindows.HasValue)
				_isNonWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			return _isNonWindows.Value;
		}

		public void Dispose()
		{
			// SuppressFinalize stops the finalizer from calling _8l a second time after an
			// explicit Dispose.
			_8l(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// e points to native memory that starts with a 32-bit stream id. In callbacks it is t[0].
		/// </summary>
		internal System.IO.Stream GetStreamByHandle(nint e)
		{
			return GetStreamById(Marshal.ReadInt32(e));
		}

		internal System.IO.Stream GetStreamById(int e)
		{
			System.IO.Stream o = (System.IO.Stream)null;
			// TryGetValue sets o to null when the id is unknown, so a missing stream gives null,
			// not an exception.
			this._streams.TryGetValue(e, out o);
			return o;
		}

		/// <summary>
		/// Native entry for all callbacks. e is the context pointer from Create, o selects the
		/// action, s is passed through to the sink, t points to pointer-sized argument slots and u
		/// to int slots. The return value is the native event-error code after the call, so an
		/// exception stored in the catch block below reaches native code as that code.
		/// </summary>
		internal static unsafe int HandleCallback(nint e, int o, int s, nint* t, int* u)
		{
			FuseFileSystem v;
			// GCHandle.FromIntPtr turns the context pointer back into the handle that was
			// allocated in the constructor. Its Target is this FuseFileSystem.
			var a = GCHandle.FromIntPtr(e);
			v = (FuseFileSystem)a.Target;
			// A missing instance or sink returns 0 at once. Thread affinity is not entered on this
			// path, so there is nothing to undo.
			if (v == null || v._eventSink == null)
				return 0;
			// Keeps the handler on the current OS thread for the length of the call. It is paired
			// with EndThreadAffinity in the finally block below.
			Thread.BeginThreadAffinity();
			try
			{
			// Codes 1 to 25 follow the sink methods in alphabetical order, from FireAccess to
			// FireWrite, and each receives s, t and u unchanged. Codes 500 to 506 serve stream
			// requests. Any other code does nothing and falls through to the return.
			switch (o)
			{
				case 1:
					v._eventSink.FireAccess(s, t, u);
					break;
				case 2:
					v._eventSink.FireChmod(s, t, u);
					break;
				case 3:
					v._eventSink.FireChown(s, t, u);
					break;
				case 4:
					v._eventSink.FireCopyFileRange(s, t, u);
					break;
				case 5:
					v._eventSink.FireCreate(s, t, u);
					break;
				case 6:
					v._eventSink.FireDestroy(s, t, u);
					break;
				case 7:
					v._eventSink.FireError(s, t, u);
					break;
				case 8:
					v._eventSink.FireFAllocate(s, t, u);
					break;
				case 9:
					v._eventSink.FireFlush(s, t, u);
					break;
				case 10:
					v._eventSink.FireFSync(s, t, u);
					break;
				case 11:
					v._eventSink.FireGetAttr(s, t, u);
					break;
				case 12:
					v._eventSink.FireInit(s, t, u);
					break;
				case 13:
					v._eventSink.FireLock(s, t, u);
					break;
				case 14:
					v._eventSink.FireMkDir(s, t, u);
					break;
				case 15:
					v._eventSink.FireOpen(s, t, u);
					break;
				case 16:
					v._eventSink.FireRead(s, t, u);
					break;
				case 17:
					v._eventSink.FireReadDir(s, t, u);
					break;
				case 18:
					v._eventSink.FireRelease(s, t, u);
					break;
				case 19:
					v._eventSink.FireRename(s, t, u);
					break;
				case 20:
					v._eventSink.FireRmDir(s, t, u);
					break;
				case 21:
					v._eventSink.FireStatFS(s, t, u);
					break;
				case 22:
					v._eventSink.FireTruncate(s, t, u);
					break;
				case 23:
					v._eventSink.FireUnlink(s, t, u);
					break;
				case 24:
					v._eventSink.FireUtimens(s, t, u);
					break;
				case 25:
					v._eventSink.FireWrite(s, t, u);
					break;
				case 500:
					{ /* this is FUSEStream.Read */
						// Stream requests share one layout: t[0] points to the stream id, t[1]
						// points to the data buffer or value slot, and u[1] (byte offset 4) holds
						// the byte count in and out.
						System.IO.Stream stream = (System.IO.Stream)v.GetStreamByHandle(*t);

						// Example: if u[1] is 4096 and the stream returns 100 bytes, u[1] becomes
						// 100. The copy on the next line still moves buffer.Length, which is 4096
						// bytes, into the native buffer at t[1].
						byte[] buffer = new byte[*(int*)((IntPtr)u + 4)];
						*(int*)((IntPtr)u + 4) = stream.Read(buffer, 0, buffer.Length);
						// Marshal.Copy writes into the unmanaged address stored in t[1]. That
						// address must have room for the full requested count.
						Marshal.Copy(buffer, 0, *(IntPtr*)((IntPtr)t + (IntPtr.Size)), buffer.Length);
						break;
					}
				case 501:
					{ /* this is FUSEStream.Write */
						System.IO.Stream stream = (System.IO.Stream)v.GetStreamByHandle(*t);

						// Write path: the native buffer at t[1] is copied into a managed array of
						// u[1] bytes and written to the stream.
						byte[] buffer = new byte[*(int*)((IntPtr)u + 4)];
						Marshal.Copy(*(IntPtr*)((IntPtr)t + (IntPtr.Size)), buffer, 0, *(int*)((IntPtr)u + 4));
						stream.Write(buffer, 0, buffer.Length);
						*(int*)((IntPtr)u + 4) = buffer.Length;

						break;
					}
				case 502:
					{ /* this is FUSEStream.Seek */
						System.IO.Stream stream = (System.IO.Stream)v.GetStreamByHandle(*t);

						// For seek, t[1] points to a 64-bit offset and t[2] points to a 32-bit
						// origin. The origin is cast straight to SeekOrigin, so 0, 1 and 2 mean
						// Begin, Current and End.
						long offset = Marshal.ReadInt64(*(IntPtr*)((IntPtr)t + (IntPtr.Size)));
						SeekOrigin origin = (SeekOrigin)Marshal.ReadInt32(*(IntPtr*)((IntPtr)t + ((IntPtr.Size) * 2L)));
						// The new position is written back into the same slot that held the
						// offset, as a 64-bit value.
						Marshal.WriteInt64(*(IntPtr*)((IntPtr)t + (IntPtr.Size)), stream.Seek(offset, origin));
						break;
					}
				case 503:
					{ /* this is FUSEStream.Flush */
						// Flush only forwards to the stream and writes nothing back.
						System.IO.Stream stream = (System.IO.Stream)v.GetStreamByHandle(*t);

						stream.Flush();
						break;
					}
				case 504:
					{ /* this is FUSEStream.Close */
						// Close checks for null, so an unknown id here is a no-op. The stream
						// stays in _streams after it is closed.
						System.IO.Stream stream = (System.IO.Stream)v.GetStreamByHandle(*t);
						if (stream != null)
							stream.Close();
						break;
					}
				case 505:
					{ /* this is FUSEStream.Dispose */
						// Dispose requests are accepted and ignored.
						break;
					}
				case 506:
					{ /* this is FUSEStream.get_Length */
						System.IO.Stream stream = (System.IO.Stream)v.GetStreamByHandle(*t);
						// The length is written back as a 64-bit value into the slot t[1]
						// points to.
						Marshal.WriteInt64(*(IntPtr*)((IntPtr)t + (IntPtr.Size)), stream.Length);

						break;
					}
			}

			}
			catch (System.Exception ex)
			{
				// Any exception becomes the stored event error. A ConnectorException keeps its own
				// values, and any other exception becomes code -1 with its message. The return
				// below then reads that code back.
				v.SetError(ex as ConnectorException ?? new ConnectorException(-1, ex.Message));
			}
			finally
			{
				Thread.EndThreadAffinity();
			}
			// On success this returns whatever event-error code is already stored, which is 0
			// unless something set it earlier and did not clear it.
			return v.GetLastEventErrorCode(v._handle);
		}

		/// <summary>
		/// Reads property 8000 as a code page and returns that encoding's BodyName, or null when
		/// there is no native object or any step throws, for example on a code page the runtime
		/// cannot supply.
		/// </summary>
		internal unsafe string GetEncodingName()
		{
			if (_handle == System.IntPtr.Zero)
			{
				return (string)null;
			}

			try
			{
				// The code page is read through GetCount with a null 64-bit slot. No error code is
				// checked here; the catch block handles failure.
				int iTestCodepage = GetCount(_handle, 8000, 0, 0, null);
				if (iTestCodepage == 0 && IsNonWindows())
					iTestCodepage = 28591; // System.Text.Encoding.Latin1.CodePage

				// Example: on Linux a value of 0 is replaced by 28591, so the result is that
				// encoding's BodyName. On Windows a 0 goes to GetEncoding(0) unchanged.
				return System.Text.Encoding.GetEncoding(iTestCodepage).BodyName;
			}
			catch
			{
				return (string)null;
			}
		}

		/// <summary>
		/// Getters call the native Get, then ask GetErrorCode for the status, because the Get
		/// itself returns the value and not an error code. A nonzero code throws with the native
		/// last-error text.
		/// </summary>
		internal unsafe string GetOptionString()
		{
			if (this._handle == System.IntPtr.Zero)
				return (string)null;
			nint ret = GetStringPointer(this._handle, 8001, 0, 0, null);
			var err = GetErrorCode(this._handle);
			if (err != 0)
				throw new ConnectorException(err, this.GetLastErrorText(this._handle));
			// A Zero pointer from the native side gives null from PtrToStringAnsi, not an empty
			// string.
			return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ret);
		}

		/// <summary>
		/// Setters get the error code as the native Set's return value, so no separate GetErrorCode
		/// call is needed. Text goes through the ANSI SetText binding.
		/// </summary>
		internal void SetOptionString(string val)
		{
			if (this._handle == System.IntPtr.Zero)
				return;
			var err = SetText(this._handle, 8001, 0, val, 0);
			if (err != 0)
				throw new ConnectorException(err, this.GetLastErrorText(this._handle));
		}

		/// <summary>
		/// Property 1, read through the int-returning Get overload with a null 64-bit slot. Zero is
		/// returned without any native call when there is no native object.
		/// </summary>
		internal unsafe int GetFlag()
		{
			if (_handle == System.IntPtr.Zero)
				return (int)(0);
			int ret = GetInt(_handle, 1, 0, 0, (long*)(null));
			int err = GetErrorCode(_handle);
			if (err != 0)
				throw new ConnectorException(err, GetLastErrorText(_handle));
			return ret;
		}

		/// <summary>
		/// Writes property 1 through the SetNumber binding. The final argument, 0, is passed as
		/// cbVal.
		/// </summary>
		internal void SetFlag(int val)
		{
			if (this._handle == System.IntPtr.Zero)
				return;
			int err = SetNumber(this._handle, 1, 0, val, 0);
			if (err != 0)
				throw new ConnectorException(err, this.GetLastErrorText(this._handle));
		}

		/// <summary>
		/// Property 2 is read through the GetCount overload and checked in the same way as the
		/// other getters.
		/// </summary>
		internal unsafe int GetCountOption()
		{
			if (this._handle == System.IntPtr.Zero)
				return (int)(0);
			int ret = GetCount(this._handle, 2, 0, 0, null);
			int err = GetErrorCode(this._handle);
			if (err != 0)
				throw new ConnectorException(err, this.GetLastErrorText(this._handle));
			return ret;
		}

		/// <summary>
		/// Property 2 is written through SetInt, a different managed binding from SetFlag's
		/// SetNumber, although both reach the same native Set.
		/// </summary>
		internal void SetCountOption(int val)
		{
			if (_handle == System.IntPtr.Zero)
				return;
			var err = SetInt(_handle, 2, 0, val, 0);
			if (err != 0)
				throw new ConnectorException(err, GetLastErrorText(_handle));
		}

		/// <summary>
		/// Property 3 is a 64-bit value. It arrives through the out slot of GetHandle and not
		/// through the return value, which is ignored. Example: if the native side stores
		/// 5000000000 in the slot, ret holds it in full, while a 32-bit return could not carry that
		/// value.
		/// </summary>
		internal unsafe long GetLongOption()
		{
			if (this._handle == System.IntPtr.Zero)
				return (long)(0);
			long ret = (long)(0);
			GetHandle(this._handle, 3, 0, 0, &ret);
			int err = GetErrorCode(this._handle);
			if (err != 0)
				throw new ConnectorException(err, this.GetLastErrorText(this._handle));
			return ret;
		}

		/// <summary>
		/// Sends property 3 by reference, so the native side reads the full 64-bit value from val.
		/// </summary>
		internal void SetLongOption(long val)
		{
			if (this._handle == System.IntPtr.Zero)
				return;
			int err = SetLong(this._handle, 3, 0, ref val, 0);
			if (err != 0)
				throw new ConnectorException(err, this.GetLastErrorText(this._handle));
		}

		/// <summary>
		/// Tests only the unversioned library name by calling its SetText export with a Zero
		/// object. DllNotFoundException means the library could not be loaded and returns false.
		/// Success, or any other exception thrown once the library has loaded, returns true.
		/// </summary>
		private bool IsLibraryAvailable()
		{
			try
			{
				UnversionedSetText(System.IntPtr.Zero, 8007, 0, string.Empty, 0);
				return true;
			}
			catch (System.DllNotFoundException)
			{
				return false;
			}
			catch (System.Exception)
			{
				return true;
			}
		}
	}
}

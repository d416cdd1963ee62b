/*
 * Wraps one native cache object behind P/Invoke bindings chosen per platform, and exposes typed
 * property getters and setters plus numbered actions over the object's handle. The constructor
 * picks the Linux, Android, statically linked (iOS), macOS or Windows entry points and stores them
 * in shared static delegate fields. It then creates the native object, handing it a callback
 * delegate and a GCHandle to this instance as context. Accessors and ExecuteAction methods route
 * through those delegates with the handle and an integer id; a nonzero status from the native side
 * becomes a NativeException carrying the native error text. Native code calls back into
 * HandleNativeCallback to serve stream I/O and raise events, and failures there are parked in a
 * separate event-error slot whose code is returned to native code. Dispose or the finalizer
 * destroys the handle and frees the GCHandle; after that, the property accessors return defaults
 * and the ExecuteAction methods skip the native call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using PlatformSupport;

namespace Cbfs.Nfs.Connect {
	/// <summary>
	/// Owns exactly one native object handle for its lifetime. It implements IDisposable so the
	/// handle and the GCHandle referencing this instance can be released at a known point instead
	/// of waiting for finalization.
	/// </summary>
	internal class NativeCache: IDisposable {
		/// <summary>
		/// These are the library file names for each platform's binding set. StaticLibrary's value
		/// is the runtime's convention for resolving symbols from the already-linked program, which
		/// the iOS branch of the constructor relies on.
		/// </summary>
		private const string WindowsLibrary = "torbelor24";
		private const string LinuxLibrary = "libtorbelor.so.24.0";
		private const string AndroidLibrary = "libtorbelor.24.0.so";
		private const string MacLibrary = "libtorbelor.24.0.dylib";
		private const string StaticLibrary = "__Internal";
		// TorbeLor_CBCache API Bindings
		public static CreateDelegate CreateHandler;
		/// <summary>
		/// Shared static entry points that the constructor fills from one platform's extern set.
		/// Instance members and DispatchEventString call native code only through these fields; the
		/// one direct extern call is in IsAndroidLibraryPresent. Because the fields are static,
		/// constructing any instance rebinds them for every instance in the process.
		/// </summary>
		public static DestroyDelegate DestroyHandler;
		public static GetBoolDelegate GetBoolHandler;
		public static GetIntegerDelegate GetIntegerHandler;
		public static GetCountDelegate GetCountHandler;
		public static GetInt64Delegate GetInt64Handler;
		public static SetInt64Delegate SetInt64Handler;
		public static SetIntegerDelegate SetIntegerHandler;
		public static SetCountDelegate SetCountHandler;
		public static SetBoolDelegate SetBoolHandler;
		public static CheckIndexDelegate CheckIndexHandler;
		public static SetStringDelegate SetStringHandler;
		public static SetWideStringDelegate SetWideStringHandler;
		public static GetWideStringDelegate GetWideStringHandler;
		public static GetStringDelegate GetStringHandler;
		public static GetBufferDelegate GetBufferHandler;
		public static SetPointerDelegate SetPointerHandler;
		public static DoDelegate DoHandler;
		public static EvtStrAnsiDelegate EvtStrAnsiHandler;
		public static EvtStrUnicodeDelegate EvtStrUnicodeHandler;
		public static GetLastErrorCodeDelegate GetLastErrorCodeHandler;
		public static GetLastErrorTextDelegate GetLastErrorTextHandler;
		public static SetLastErrorDelegate SetLastErrorHandler;
		public static SetEventErrorDelegate SetEventErrorHandler;
		public static GetEventErrorCodeDelegate GetEventErrorCodeHandler;
		public static GetEventErrorTextDelegate GetEventErrorTextHandler;
		// internal proc and func declarations
		public delegate nint CreateDelegate(NativeCallback pSink, nint pContext, string lpOemKey, int opts);

		/// <summary>
		/// Windows binding for object creation. It receives the managed callback (marshalled to a
		/// function pointer), an opaque context value, an ANSI key string and an options flag. It
		/// returns the native object handle, and the constructor treats zero as failure.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint WinCreate(NativeCallback p0, nint p1, string p2, int p3);

		public delegate int DestroyDelegate(nint pObj);

		/// <summary>
		/// Destroys the native object identified by the handle. ReleaseNativeHandle calls it once,
		/// under a lock, before the handle field is cleared.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinDestroy(nint p0);

		public delegate int CheckIndexDelegate(nint pObj, int propid, int arridx);

		/// <summary>
		/// Takes a property id and an array index and returns an int status.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinCheckIndex(nint p0, int p1, int p2);

		public unsafe delegate int GetIntegerDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		/// <summary>
		/// The integer, count, Int64, bool, string, wide-string and buffer getters all bind the
		/// same native Get entry with the same argument layout; only the declared return type
		/// differs. Each caller picks the binding whose return type matches how that property's
		/// value comes back.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int WinGetInteger(nint p0, int p1, int p2, int p3, long* p4);

		public unsafe delegate int GetCountDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int WinGetCount(nint p0, int p1, int p2, int p3, long* p4);

		/// <summary>
		/// For 64-bit values the result arrives through the final long pointer rather than the
		/// return value. The Int64 property getters pass the address of a local and discard the
		/// nint return.
		/// </summary>
		public unsafe delegate nint GetInt64Delegate(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint WinGetInt64(nint p0, int p1, int p2, int p3, long* p4);

		public unsafe delegate bool GetBoolDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		/// <summary>
		/// A bool return marshals by default as a 4-byte Win32 BOOL, so any nonzero int from native
		/// code reads as true.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern bool WinGetBool(nint p0, int p1, int p2, int p3, long* p4);

		public unsafe delegate nint GetStringDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint WinGetString(nint p0, int p1, int p2, int p3, long* p4);

		public unsafe delegate nint GetWideStringDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		/// <summary>
		/// CharSet.Unicode here affects no argument, because none is a string. The returned pointer
		/// is read by callers as UTF-16 through PtrToStringUni, matching the ids offset by 10000
		/// that are used with this binding on Windows.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint WinGetWideString(nint p0, int p1, int p2, int p3, long* p4);

		public unsafe delegate nint GetBufferDelegate(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

		/// <summary>
		/// The buffer getter differs from the others in taking an int pointer as the fourth
		/// argument, through which native code can report the length of the returned buffer.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint WinGetBuffer(nint p0, int p1, int p2, int* p3, long* p4);

		public delegate int SetIntegerDelegate(nint pObj, int propid, int arridx, int val, int cbVal);

		/// <summary>
		/// All setters share the native Set entry; only the type of the fourth argument changes
		/// between them. Every caller in this class passes 0 for the trailing cbVal argument.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetInteger(nint p0, int p1, int p2, int p3, int p4);

		public delegate int SetCountDelegate(nint pObj, int propid, int arridx, int val, int cbVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetCount(nint p0, int p1, int p2, int p3, int p4);

		public delegate int SetInt64Delegate(nint pObj, int propid, int arridx, ref long val, int cbVal);

		/// <summary>
		/// The 64-bit value is passed by ref, so native code receives a pointer to the caller's
		/// long. This way all 64 bits cross the boundary even in a 32-bit process, where a by-value
		/// nint-sized slot could not hold them.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetInt64(nint p0, int p1, int p2, ref long p3, int p4);

		public delegate int SetBoolDelegate(nint pObj, int propid, int arridx, bool val, int cbVal);

		/// <summary>
		/// The bool parameter marshals by default as a 4-byte BOOL, giving 1 for true and 0 for
		/// false.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetBool(nint p0, int p1, int p2, bool p3, int p4);

		public delegate int SetStringDelegate(nint pObj, int propid, int arridx, string val, int cbVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetString(nint p0, int p1, int p2, string p3, int p4);

		public delegate int SetWideStringDelegate(nint pObj, int propid, int arridx, string val, int cbVal);

		/// <summary>
		/// With CharSet.Unicode the string argument is marshalled as UTF-16. The Windows branches
		/// of the string setters use this binding with the id plus 10000.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetWideString(nint p0, int p1, int p2, string p3, int p4);

		public delegate int SetPointerDelegate(nint pObj, int propid, int arridx, nint val, int cbVal);

		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetPointer(nint p0, int p1, int p2, nint p3, int p4);

		public unsafe delegate int DoDelegate(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);

		/// <summary>
		/// Generic method invocation. Arguments are the method id, the number of input parameters,
		/// parallel arrays of nint values and int sizes, and an optional pointer that receives a
		/// 64-bit result. The int return is the error status, and native code may write outputs
		/// back into the parameter and size arrays.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int WinDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);

		public delegate nint EvtStrAnsiDelegate(nint pEvtStr, int id, string pVal, int opt);

		/// <summary>
		/// The ANSI and Unicode event-string bindings share one entry point. Their CharSet alone
		/// decides whether pVal crosses as single-byte text or as UTF-16; DispatchEventString picks
		/// between them by the opt value.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint WinEvtStrAnsi(nint p0, int p1, string p2, int p3);

		public delegate nint EvtStrUnicodeDelegate(nint pEvtStr, int id, string pVal, int opt);

		[DllImport("torbelor24", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint WinEvtStrUnicode(nint p0, int p1, string p2, int p3);

		/// <summary>
		/// The Linux set mirrors the Windows declarations entry for entry, differing only in the
		/// library file name. The constructor assigns these when PlatformProbe reports Linux.
		/// </summary>
		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint LinuxCreate(NativeCallback p0, nint p1, string p2, int p3);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxDestroy(nint p0);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxCheckIndex(nint p0, int p1, int p2);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int LinuxGetInteger(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int LinuxGetCount(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint LinuxGetInt64(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern bool LinuxGetBool(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint LinuxGetString(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint LinuxGetWideString(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint LinuxGetBuffer(nint p0, int p1, int p2, int* p3, long* p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetInteger(nint p0, int p1, int p2, int p3, int p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetCount(nint p0, int p1, int p2, int p3, int p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetInt64(nint p0, int p1, int p2, ref long p3, int p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetBool(nint p0, int p1, int p2, bool p3, int p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetString(nint p0, int p1, int p2, string p3, int p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetWideString(nint p0, int p1, int p2, string p3, int p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetPointer(nint p0, int p1, int p2, nint p3, int p4);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int LinuxDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint LinuxEvtStrAnsi(nint p0, int p1, string p2, int p3);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint LinuxEvtStrUnicode(nint p0, int p1, string p2, int p3);

		/// <summary>
		/// The Android set has the same shape. Besides binding these entry points,
		/// IsAndroidLibraryPresent calls AndroidSetString directly to test whether this library
		/// file loads at all.
		/// </summary>
		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint AndroidCreate(NativeCallback p0, nint p1, string p2, int p3);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidDestroy(nint p0);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidCheckIndex(nint p0, int p1, int p2);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int AndroidGetInteger(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int AndroidGetCount(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint AndroidGetInt64(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern bool AndroidGetBool(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint AndroidGetString(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint AndroidGetWideString(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint AndroidGetBuffer(nint p0, int p1, int p2, int* p3, long* p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetInteger(nint p0, int p1, int p2, int p3, int p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetCount(nint p0, int p1, int p2, int p3, int p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetInt64(nint p0, int p1, int p2, ref long p3, int p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetBool(nint p0, int p1, int p2, bool p3, int p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetString(nint p0, int p1, int p2, string p3, int p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetWideString(nint p0, int p1, int p2, string p3, int p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetPointer(nint p0, int p1, int p2, nint p3, int p4);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int AndroidDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint AndroidEvtStrAnsi(nint p0, int p1, string p2, int p3);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint AndroidEvtStrUnicode(nint p0, int p1, string p2, int p3);

		/// <summary>
		/// The macOS set is used both for macOS and for Mac Catalyst.
		/// </summary>
		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint MacCreate(NativeCallback p0, nint p1, string p2, int p3);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacDestroy(nint p0);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacCheckIndex(nint p0, int p1, int p2);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int MacGetInteger(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int MacGetCount(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint MacGetInt64(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern bool MacGetBool(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint MacGetString(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint MacGetWideString(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint MacGetBuffer(nint p0, int p1, int p2, int* p3, long* p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetInteger(nint p0, int p1, int p2, int p3, int p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetCount(nint p0, int p1, int p2, int p3, int p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetInt64(nint p0, int p1, int p2, ref long p3, int p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetBool(nint p0, int p1, int p2, bool p3, int p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetString(nint p0, int p1, int p2, string p3, int p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetWideString(nint p0, int p1, int p2, string p3, int p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetPointer(nint p0, int p1, int p2, nint p3, int p4);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int MacDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint MacEvtStrAnsi(nint p0, int p1, string p2, int p3);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint MacEvtStrUnicode(nint p0, int p1, string p2, int p3);

		/// <summary>
		/// The statically linked set resolves the same entry points from the running program
		/// itself. The constructor uses it on iOS.
		/// </summary>
		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint StaticCreate(NativeCallback p0, nint p1, string p2, int p3);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticDestroy(nint p0);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticCheckIndex(nint p0, int p1, int p2);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int StaticGetInteger(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int StaticGetCount(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint StaticGetInt64(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern bool StaticGetBool(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint StaticGetString(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint StaticGetWideString(nint p0, int p1, int p2, int p3, long* p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern nint StaticGetBuffer(nint p0, int p1, int p2, int* p3, long* p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticSetInteger(nint p0, int p1, int p2, int p3, int p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticSetCount(nint p0, int p1, int p2, int p3, int p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticSetInt64(nint p0, int p1, int p2, ref long p3, int p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticSetBool(nint p0, int p1, int p2, bool p3, int p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticSetString(nint p0, int p1, int p2, string p3, int p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticSetWideString(nint p0, int p1, int p2, string p3, int p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticSetPointer(nint p0, int p1, int p2, nint p3, int p4);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static unsafe extern int StaticDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);

		[DllImport("__Internal", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint StaticEvtStrAnsi(nint p0, int p1, string p2, int p3);

		[DllImport("__Internal", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint StaticEvtStrUnicode(nint p0, int p1, string p2, int p3);

		/// <summary>
		/// The remaining delegate types cover two separate error slots on the native object. One is
		/// the last-error code and text that the getters and actions read; the other is the
		/// event-error code and text that callbacks fill in.
		/// </summary>
		public delegate int GetLastErrorCodeDelegate(nint pObj);

		/// <summary>
		/// Returns the status of the most recent call on the object. Getters call it right after
		/// fetching a value, because the value-returning Get does not report its own status.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinGetLastErrorCode(nint p0);

		public delegate nint GetLastErrorTextDelegate(nint pObj);

		/// <summary>
		/// Returns a pointer to NUL-terminated ANSI text held by the native object. The managed
		/// wrapper GetLastErrorText copies it and never frees the pointer.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint WinGetLastErrorText(nint p0);

		public delegate int SetLastErrorDelegate(nint pObj, int code, string message);

		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetLastError(nint p0, int p1, string p2);

		public delegate int GetEventErrorCodeDelegate(nint pObj);

		/// <summary>
		/// Reads the event-error code. It is nonzero only after a callback error was recorded
		/// through SetEventError and not yet cleared.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinGetEventErrorCode(nint p0);

		public delegate nint GetEventErrorTextDelegate(nint pObj);

		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint WinGetEventErrorText(nint p0);

		public delegate int SetEventErrorDelegate(nint pObj, int code, string message);

		/// <summary>
		/// Stores a code and message in the event-error slot. RecordError writes here, and a zero
		/// code with a null message is how it clears the slot.
		/// </summary>
		[DllImport("torbelor24", EntryPoint="TorbeLor_CBCache_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetEventError(nint p0, int p1, string p2);

		/// <summary>
		/// Linux error-slot bindings, matching the Windows ones above.
		/// </summary>
		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxGetLastErrorCode(nint p0);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint LinuxGetLastErrorText(nint p0);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetLastError(nint p0, int p1, string p2);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxGetEventErrorCode(nint p0);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint LinuxGetEventErrorText(nint p0);

		[DllImport("libtorbelor.so.24.0", EntryPoint="TorbeLor_CBCache_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetEventError(nint p0, int p1, string p2);

		/// <summary>
		/// Android error-slot bindings.
		/// </summary>
		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidGetLastErrorCode(nint p0);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint AndroidGetLastErrorText(nint p0);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetLastError(nint p0, int p1, string p2);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidGetEventErrorCode(nint p0);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint AndroidGetEventErrorText(nint p0);

		[DllImport("libtorbelor.24.0.so", EntryPoint="TorbeLor_CBCache_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int AndroidSetEventError(nint p0, int p1, string p2);

		/// <summary>
		/// macOS and Mac Catalyst error-slot bindings.
		/// </summary>
		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacGetLastErrorCode(nint p0);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint MacGetLastErrorText(nint p0);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetLastError(nint p0, int p1, string p2);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacGetEventErrorCode(nint p0);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint MacGetEventErrorText(nint p0);

		[DllImport("libtorbelor.24.0.dylib", EntryPoint="TorbeLor_CBCache_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetEventError(nint p0, int p1, string p2);

		/// <summary>
		/// Error-slot bindings for the statically linked build.
		/// </summary>
		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticGetLastErrorCode(nint p0);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint StaticGetLastErrorText(nint p0);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticSetLastError(nint p0, int p1, string p2);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticGetEventErrorCode(nint p0);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint StaticGetEventErrorText(nint p0);

		[DllImport("__Internal", EntryPoint="TorbeLor_CBCache_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int StaticSetEventError(nint p0, int p1, string p2);
		// internal Initialize and Destroy declarations
		private void InitializeInternal() {
		}
		// Private attribute configuration fields
		public string ComponentName = "TorbeLor";
		/// <summary>
		/// Configuration strings held on the instance. Within this class they are only assigned by
		/// the two setters below and are not passed to native code.
		/// </summary>
		public string SettingValue = "0";
		// configuration setting methods
		public void SetComponentName(String value) {
			ComponentName = value;
		}

		public void SetSettingValue(String value) {
			SettingValue = value;
		}
		// Internal EvtStr function
		internal static nint DispatchEventString(nint pEvtStr, int id, string pVal, int opt) {
			// opt selects the marshalling: 1 sends pVal as ANSI and 2 as UTF-16, and the same opt
			// value is forwarded to native code. Any other value is rejected with code -1 before
			// reaching native code; for example, opt 3 throws "invalid EvtStr option".
			switch (opt) {
			case 1: return EvtStrAnsiHandler(pEvtStr, id, pVal, opt);
			case 2: return EvtStrUnicodeHandler(pEvtStr, id, pVal, opt);
			default: throw new NativeException(-1, "Fatal error: invalid EvtStr option.");
			}
		}
		// Private marshalling methods for converting strings
		private unsafe static int WriteStringToBuffer(string text, nint buffer, int capacity) {
		// Writes the string into the passed native buffer.
			if (System.String.IsNullOrEmpty(text) || buffer == IntPtr.Zero)
				return 0;
			// On non-Windows systems the text is UTF-8 encoded and capacity counts bytes. The
			// return value is the number of bytes written, so "é" gives 2. Encoding.GetBytes
			// throws ArgumentException when the encoded text exceeds capacity, and no NUL
			// terminator is added.
			if (IsNonWindows()) {
				// The fixed statement pins the string so the raw char pointer stays valid while
				// GetBytes reads from it.
				fixed (char *p0 = text) {
					return System.Text.Encoding.UTF8.GetBytes(p0, text.Length, (byte*)buffer, capacity);
				}
			} else {
				// On Windows, capacity counts UTF-16 characters. The length check is therefore
				// done in characters, and the byte limit handed to GetBytes is capacity * 2. For
				// example, "abc" with capacity 3 writes 6 bytes and returns 3, while "abcd" with
				// capacity 3 throws here before anything is written.
				if (text.Length > capacity) {
					throw new System.ArgumentException("Cannot marshal string, too large for destination buffer.");
				}
				fixed (char *p0 = text) {
					System.Text.Encoding.Unicode.GetBytes(p0, text.Length, (byte*)buffer, capacity * 2);
					return text.Length;
				}
			}
		}
		/// <summary>
		/// Converts to Windows file time, counted in 100 ns ticks since 1601-01-01 UTC. Utc and
		/// Unspecified values qualify by their own year, while Local values qualify by their UTC
		/// year, so 01:00 on 1 Jan 1601 at UTC+2 converts to 1600 and gives 0. Returning 0 for
		/// earlier dates avoids the ArgumentOutOfRangeException that ToFileTimeUtc raises before
		/// the epoch.
		/// </summary>
		private static long ToFileTime(System.DateTime value) {
			if (value.Kind != System.DateTimeKind.Local && value.Year >= 1601) {
				return value.ToFileTimeUtc();
			} else if (value.Kind == System.DateTimeKind.Local && value.ToUniversalTime().Year >= 1601) {
				return value.ToFileTimeUtc();
			} else {
				return 0;
			}
		}
		// Private functions for reading the error condition of the last API function executed.
		private string GetLastErrorText(nint p) { // reads the last error message from the object's data.
			// Reads the ANSI text for the object's last failed call into a managed string. The
			// native pointer is not freed here, so the text buffer remains the native side's to
			// manage.
			return string.Copy(Marshal.PtrToStringAnsi(GetLastErrorTextHandler(p)));
		}
		private int GetLastErrorCode(nint p) { // gets the last error code from the object.
			// Returns the raw status of the last call; 0 means success. ReadNamedProperty exposes
			// it as text under the name "LastErrorCode".
			return GetLastErrorCodeHandler(p);
		}
		private string GetEventErrorText(nint p) { // reads the last event error message from the object's data.
			// Event-error text comes from a different slot than GetLastErrorText: RecordError
			// fills it from callback failures, while the getters and actions read the other slot.
			return string.Copy(Marshal.PtrToStringAnsi(GetEventErrorTextHandler(p)));
		}
		private int GetEventErrorCode(nint p) { // gets the last event error code from the object.
			// Used both by GetPendingError and as the return value of HandleNativeCallback, which
			// is how a callback failure reaches native code.
			return GetEventErrorCodeHandler(p);
		}
		/// <summary>
		/// A null error clears the event-error slot by writing code 0 with no message, so
		/// GetPendingError then reports nothing. A non-null error stores its own code and message,
		/// and HandleNativeCallback's return value read from this slot carries that code back to
		/// native code.
		/// </summary>
		public void RecordError(NativeException error) {
			if (error == null) {
				SetEventErrorHandler(_handle, 0, null);
				return;
			}
			SetEventErrorHandler(_handle, error.GetCode(), error.GetMessage());
		}
		/// <summary>
		/// The slot is cleared before throwing so that a later check does not report the same error
		/// a second time.
		/// </summary>
		private void ThrowPendingError() {
			NativeException error = GetPendingError();
			if (error != null) {
				RecordError(null);
				throw error;
			}
		}
		/// <summary>
		/// Returns null when the handle is gone or the event-error code is 0. Otherwise it pairs
		/// the code with the stored text; for example, a stored code 5 produces NativeException(5,
		/// text).
		/// </summary>
		protected NativeException GetPendingError() {
			if (_handle == IntPtr.Zero) {
				return null;
			}
			int code = GetEventErrorCode(_handle);
			if (code != 0) {
				return new NativeException(code, GetEventErrorText(_handle));
			}
			return null;
		}
		/// <summary>
		/// The flag is only stored and returned; nothing else in this class reads it.
		/// </summary>
		public void SetErrorsEnabled(bool value) {
			_errorsEnabled = value;
		}
		public bool AreErrorsEnabled() {
			return _errorsEnabled;
		}
		// Private properties
		private System.IntPtr _handle = System.IntPtr.Zero;
		/// <summary>
		/// The delegate is held in a field for the instance's lifetime because native code keeps
		/// the function pointer marshalled from it. The runtime does not keep a delegate alive on
		/// the native side's behalf, so without this reference the callback target could be
		/// collected while still registered.
		/// </summary>
		private unsafe NativeCallback _callback = new NativeCallback(HandleNativeCallback);
		/// <summary>
		/// Only SetErrorsEnabled and AreErrorsEnabled touch this flag, starting from true.
		/// </summary>
		private bool _errorsEnabled = true;
		/// <summary>
		/// Streams keyed by integer id. Stream callbacks receive a pointer to an id and resolve it
		/// here through GetStreamByHandle. The dictionary has no locking of its own.
		/// </summary>
		private Dictionary<int, System.IO.Stream> _streams = new Dictionary<int, System.IO.Stream>();
		/// <summary>
		/// A Normal GCHandle to this instance, passed to native code as callback context.
		/// HandleNativeCallback turns the context back into the object. The handle keeps the
		/// instance reachable until ReleaseNativeHandle frees it.
		/// </summary>
		private GCHandle _selfHandle;
		/// <summary>
		/// The target for event callbacks. When it is null, HandleNativeCallback returns 0 without
		/// handling anything, stream requests included.
		/// </summary>
		private CacheEventSource _events;
		/// <summary>
		/// Created only after the native handle exists, because the accessor receives this fully
		/// initialized instance.
		/// </summary>
		private StorageAccessor _accessor;
		// constructor and finalizer
		public unsafe NativeCache(object events, object owner, string licenseKey) {
			// When PlatformProbe requests a probe, whether the Android library loads decides
			// between Android and Linux. This runs before the IsLinux and IsAndroid checks below
			// so that they see the result.
			if (PlatformProbe.IsProbeRequested()) {
				PlatformProbe.SetPlatform(IsAndroidLibraryPresent() ? PlatformProbe.PlatformKind.Android : PlatformProbe.PlatformKind.Linux);
			}
			// The order of checks matters: Linux, then Android, then iOS with the statically
			// linked set, then macOS or Mac Catalyst. Anything else falls through to the Windows
			// bindings. The assignments go to static fields, so the platform chosen by the most
			// recently constructed instance is the one all instances use.
			if (PlatformProbe.IsLinux()) {
				CreateHandler = LinuxCreate;
				DestroyHandler = LinuxDestroy;
				CheckIndexHandler = LinuxCheckIndex;
				GetIntegerHandler = LinuxGetInteger;
				GetCountHandler = LinuxGetCount;
				GetInt64Handler = LinuxGetInt64;
				GetBoolHandler = LinuxGetBool;
				GetStringHandler = LinuxGetString;
				GetWideStringHandler = LinuxGetWideString;
				GetBufferHandler = LinuxGetBuffer;
				SetIntegerHandler = LinuxSetInteger;
				SetCountHandler = LinuxSetCount;
				SetInt64Handler = LinuxSetInt64;
				SetBoolHandler = LinuxSetBool;
				SetStringHandler = LinuxSetString;
				SetWideStringHandler = LinuxSetWideString;
				SetPointerHandler = LinuxSetPointer;
				DoHandler = LinuxDo;
				EvtStrAnsiHandler = LinuxEvtStrAnsi;
				EvtStrUnicodeHandler = LinuxEvtStrUnicode;
				GetLastErrorCodeHandler = LinuxGetLastErrorCode;
				GetLastErrorTextHandler = LinuxGetLastErrorText;
				SetLastErrorHandler = LinuxSetLastError;
				GetEventErrorCodeHandler = LinuxGetEventErrorCode;
				GetEventErrorTextHandler = LinuxGetEventErrorText;
				SetEventErrorHandler = LinuxSetEventError;
			} else if (PlatformProbe.IsAndroid()) {
				CreateHandler = AndroidCreate;
				DestroyHandler = AndroidDestroy;
				CheckIndexHandler = AndroidCheckIndex;
				GetIntegerHandler = AndroidGetInteger;
				GetCountHandler = AndroidGetCount;
				GetInt64Handler = AndroidGetInt64;
				GetBoolHandler = AndroidGetBool;
				GetStringHandler = AndroidGetString;
				GetWideStringHandler = AndroidGetWideString;
				GetBufferHandler = AndroidGetBuffer;
				SetIntegerHandler = AndroidSetInteger;
				SetCountHandler = AndroidSetCount;
				SetInt64Handler = AndroidSetInt64;
				SetBoolHandler = AndroidSetBool;
				SetStringHandler = AndroidSetString;
				SetWideStringHandler = AndroidSetWideString;
				SetPointerHandler = AndroidSetPointer;
				DoHandler = AndroidDo;
				EvtStrAnsiHandler = AndroidEvtStrAnsi;
				EvtStrUnicodeHandler = AndroidEvtStrUnicode;
				GetLastErrorCodeHandler = AndroidGetLastErrorCode;
				GetLastErrorTextHandler = AndroidGetLastErrorText;
				SetLastErrorHandler = AndroidSetLastError;
				GetEventErrorCodeHandler = AndroidGetEventErrorCode;
				GetEventErrorTextHandler = AndroidGetEventErrorText;
				SetEventErrorHandler = AndroidSetEventError;
			} else if (PlatformProbe.IsIOS()) {
				CreateHandler = StaticCreate;
				DestroyHandler = StaticDestroy;
				CheckIndexHandler = StaticCheckIndex;
				GetIntegerHandler = StaticGetInteger;
				GetCountHandler = StaticGetCount;
				GetInt64Handler = StaticGetInt64;
				GetBoolHandler = StaticGetBool;
				GetStringHandler = StaticGetString;
				GetWideStringHandler = StaticGetWideString;
				GetBufferHandler = StaticGetBuffer;
				SetIntegerHandler = StaticSetInteger;
				SetCountHandler = StaticSetCount;
				SetInt64Handler = StaticSetInt64;
				SetBoolHandler = StaticSetBool;
				SetStringHandler = StaticSetString;
				SetWideStringHandler = StaticSetWideString;
				SetPointerHandler = StaticSetPointer;
				DoHandler = StaticDo;
				EvtStrAnsiHandler = StaticEvtStrAnsi;
				EvtStrUnicodeHandler = StaticEvtStrUnicode;
				GetLastErrorCodeHandler = StaticGetLastErrorCode;
				GetLastErrorTextHandler = StaticGetLastErrorText;
				SetLastErrorHandler = StaticSetLastError;
				GetEventErrorCodeHandler = StaticGetEventErrorCode;
				GetEventErrorTextHandler = StaticGetEventErrorText;
				SetEventErrorHandler = StaticSetEventError;
			} else if (PlatformProbe.IsMacOS() || PlatformProbe.IsMacCatalyst()) {
				CreateHandler = MacCreate;
				DestroyHandler = MacDestroy;
				CheckIndexHandler = MacCheckIndex;
				GetIntegerHandler = MacGetInteger;
				GetCountHandler = MacGetCount;
				GetInt64Handler = MacGetInt64;
				GetBoolHandler = MacGetBool;
				GetStringHandler = MacGetString;
				GetWideStringHandler = MacGetWideString;
				GetBufferHandler = MacGetBuffer;
				SetIntegerHandler = MacSetInteger;
				SetCountHandler = MacSetCount;
				SetInt64Handler = MacSetInt64;
				SetBoolHandler = MacSetBool;
				SetStringHandler = MacSetString;
				SetWideStringHandler = MacSetWideString;
				SetPointerHandler = MacSetPointer;
				DoHandler = MacDo;
				EvtStrAnsiHandler = MacEvtStrAnsi;
				EvtStrUnicodeHandler = MacEvtStrUnicode;
				GetLastErrorCodeHandler = MacGetLastErrorCode;
				GetLastErrorTextHandler = MacGetLastErrorText;
				SetLastErrorHandler = MacSetLastError;
				GetEventErrorCodeHandler = MacGetEventErrorCode;
				GetEventErrorTextHandler = MacGetEventErrorText;
				SetEventErrorHandler = MacSetEventError;
			} else {
				// The default branch binds the Windows library. Windows is also the case where
				// IsNonWindows is false, which selects the UTF-16 ids and marshalling elsewhere in
				// the class.
				CreateHandler = WinCreate;
				DestroyHandler = WinDestroy;
				CheckIndexHandler = WinCheckIndex;
				GetIntegerHandler = WinGetInteger;
				GetCountHandler = WinGetCount;
				GetInt64Handler = WinGetInt64;
				GetBoolHandler = WinGetBool;
				GetStringHandler = WinGetString;
				GetWideStringHandler = WinGetWideString;
				GetBufferHandler = WinGetBuffer;
				SetIntegerHandler = WinSetInteger;
				SetCountHandler = WinSetCount;
				SetInt64Handler = WinSetInt64;
				SetBoolHandler = WinSetBool;
				SetStringHandler = WinSetString;
				SetWideStringHandler = WinSetWideString;
				SetPointerHandler = WinSetPointer;
				DoHandler = WinDo;
				EvtStrAnsiHandler = WinEvtStrAnsi;
				EvtStrUnicodeHandler = WinEvtStrUnicode;
				GetLastErrorCodeHandler = WinGetLastErrorCode;
				GetLastErrorTextHandler = WinGetLastErrorText;
				SetLastErrorHandler = WinSetLastError;
				GetEventErrorCodeHandler = WinGetEventErrorCode;
				GetEventErrorTextHandler = WinGetEventErrorText;
				SetEventErrorHandler = WinSetEventError;
			}
			// The cast throws InvalidCastException if events is not a CacheEventSource. A null
			// value passes through and turns off callback handling entirely.
			_events = (CacheEventSource)events;
			// The GCHandle is allocated before Create, so the context value handed to native code
			// already refers to this instance if native code calls back during creation.
			_selfHandle = GCHandle.Alloc(this);
			// The options argument is 1 on Windows and 0 elsewhere. The key string argument is
			// null; the licence key is supplied right after creation through string property id
			// 8007.
			_handle = CreateHandler(_callback, (IntPtr)_selfHandle, null, !IsNonWindows() ? 1 : 0);
			// A zero handle means creation failed. The constructor throws with code -1 and does
			// not go on to set the key or build the accessor.
			if (_handle == IntPtr.Zero) {
				throw new NativeException(-1, "Fatal error: cannot create internal object.");
			}
			SetStringHandler(_handle, 8007, 0, licenseKey, 0);
			// The accessor is constructed last, once the handle and key are in place.
			_accessor = new StorageAccessor(this);
		}
		/// <summary>
		/// Runs only when Dispose was not called, because Dispose suppresses finalization.
		/// ReleaseNativeHandle does the same work whichever value is passed.
		/// </summary>
		~NativeCache() {
			ReleaseNativeHandle(false);
		}
		// Operating system detection
		private static System.Nullable<bool> _isNonWindows;
		/// <summary>
		/// The platform answer is computed once and cached in a static nullable. Concurrent first
		/// calls compute and store the same value.
		/// </summary>
		private static bool IsNonWindows() {
			if (!_isNonWindows.HasValue) {
				_isNonWindows = !System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows);
			}
			return _isNonWindows.Value;
		}
		// properties and methods
		private bool _disposed = false;
		/// <summary>
		/// Native state is released before finalization is suppressed. Repeat calls do nothing
		/// further because ReleaseNativeHandle checks _disposed.
		/// </summary>
		public void Dispose() {
			ReleaseNativeHandle(true);
			System.GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Destroy runs before the GCHandle is freed, so a callback arriving during destruction can
		/// still resolve its context. _handle is zeroed inside the lock so that later accessors see
		/// the disposed state and return defaults. The lock is taken on this instance.
		/// </summary>
		public void ReleaseNativeHandle(bool disposing) {
			if (!_disposed) {
				lock (this) {
					if (_handle != IntPtr.Zero) {
						DestroyHandler(_handle);
					}
					_handle = IntPtr.Zero;
					if (_selfHandle.IsAllocated) _selfHandle.Free();
				}
			}
			// The flag is set on every path, including when the instance was already disposed.
			_disposed = true;
		}
		/// <summary>
		/// id points at a 32-bit stream id written by native code. Reading, say, 3 from that
		/// address looks up the stream registered under key 3 in _streams.
		/// </summary>
		internal Stream GetStreamByHandle(nint id) {
			return GetStreamById(Marshal.ReadInt32(id));
		}
		/// <summary>
		/// TryGetValue leaves the local null on a miss, so an unknown id yields null instead of
		/// throwing KeyNotFoundException.
		/// </summary>
		internal Stream GetStreamById(int id) {
			Stream it = null;
			_streams.TryGetValue(id, out it);
			return it;
		}
		// native callback proc/func declarations
		internal static unsafe int HandleNativeCallback(nint context, int methodId, int paramCount, nint* parameters, int* sizes) {
			// context is the value of the GCHandle passed to Create. Converting it back and
			// reading Target recovers the owning NativeCache, since the method is static and has
			// no instance of its own.
			GCHandle gch = (GCHandle)context;
			NativeCache cache = (NativeCache)gch.Target;
			// With no instance or no event sink, the method returns 0 at once, so stream requests
			// go unanswered as well as events.
			if (cache == null || cache._events == null) {
				return 0; // do not notify
			}

			// BeginThreadAffinity tells a hosting runtime that the following code depends on the
			// current OS thread's identity. The finally block pairs it with EndThreadAffinity even
			// when handling fails.
			System.Threading.Thread.BeginThreadAffinity();
			try {
			switch (methodId) {
			// Read request: sizes[1] holds the requested byte count. For 4096, a 4096-byte array
			// is read into; if the stream returns 100, sizes[1] becomes 100 so native code knows
			// how many of the copied bytes are valid. The whole array is still copied to
			// parameters[1].
			case 500:
				System.IO.Stream readStream = cache.GetStreamByHandle(parameters[0]);
				byte[] readBuffer = new byte[sizes[1]];
				sizes[1] = readStream.Read(readBuffer, 0, readBuffer.Length);
				System.Runtime.InteropServices.Marshal.Copy(readBuffer, 0, parameters[1],
					readBuffer.Length);
				break;
			// Write request: exactly sizes[1] bytes are copied out of native memory and written to
			// the stream. sizes[1] is then set to that same count to report the bytes written.
			case 501:
				System.IO.Stream writeStream = cache.GetStreamByHandle(parameters[0]);
				byte[] writeBuffer = new byte[sizes[1]];
				System.Runtime.InteropServices.Marshal.Copy(parameters[1], writeBuffer, 0,
					sizes[1]);
				writeStream.Write(writeBuffer, 0, writeBuffer.Length);
				sizes[1] = writeBuffer.Length;
				break;
			// Seek request: parameters[1] points to a 64-bit offset and parameters[2] to a 32-bit
			// origin, cast to SeekOrigin (0 Begin, 1 Current, 2 End). The resulting position is
			// written back into the offset slot, so that slot serves as both input and output.
			case 502:
				System.IO.Stream seekStream = cache.GetStreamByHandle(parameters[0]);
				long offset = Marshal.ReadInt64(parameters[1]);
				System.IO.SeekOrigin origin = (System.IO.SeekOrigin)System.Runtime.InteropServices.Marshal.ReadInt32(parameters[2]);
				Marshal.WriteInt64(parameters[1], seekStream.Seek(offset, origin));
				break;
			// Flush request: flushes the stream that the id resolves to.
			case 503:
				System.IO.Stream flushStream = cache.GetStreamByHandle(parameters[0]);
				flushStream.Flush();
				break;
			// Close request: a null check here tolerates an unknown id. The closed stream's entry
			// stays in _streams.
			case 504:
				System.IO.Stream it = cache.GetStreamByHandle(parameters[0]);
				if (it != null) {
					it.Close();
				}
				break;
			// Length request: the stream's length goes into the 64-bit slot that parameters[1]
			// points to.
			case 506:
				System.IO.Stream lengthStream = cache.GetStreamByHandle(parameters[0]);
				Marshal.WriteInt64(parameters[1], lengthStream.Length);
				break;
			// Ids 1 to 10 forward the raw parameter count and the parameter and size arrays to the
			// event source, which decodes them. Id 505 is accepted and does nothing, and any
			// unlisted id falls straight to the return.
			case 1:
				cache._events.FireBeforeFlush(paramCount, parameters, sizes);
				break;
			case 2:
				cache._events.FireBeforePurge(paramCount, parameters, sizes);
				break;
			case 3:
				cache._events.FireEndCleanup(paramCount, parameters, sizes);
				break;
			case 4:
				cache._events.FireError(paramCount, parameters, sizes);
				break;
			case 5:
				cache._events.FireLog(paramCount, parameters, sizes);
				break;
			case 6:
				cache._events.FireProgress(paramCount, parameters, sizes);
				break;
			case 7:
				cache._events.FireReadData(paramCount, parameters, sizes);
				break;
			case 8:
				cache._events.FireStartCleanup(paramCount, parameters, sizes);
				break;
			case 9:
				cache._events.FireStatus(paramCount, parameters, sizes);
				break;
			case 10:
				cache._events.FireWriteData(paramCount, parameters, sizes);
				break;
			case 505:
				break;
			} // switch
			} catch (NativeException ex) {
				// Exceptions are not allowed to propagate into native code; they are recorded in
				// the event-error slot instead. A NativeException keeps its own code, while any
				// other exception becomes code -1 with its message, as the next handler shows.
				cache.RecordError(ex);
			} catch (Exception ex) {
				cache.RecordError(new NativeException(-1, ex.Message));
			} finally {
			// EndThreadAffinity ends the thread-affinity region opened before the switch.
			System.Threading.Thread.EndThreadAffinity();
			}
			// The return value tells native code whether the callback failed. It is whatever code
			// the event-error slot now holds: 0 unless RecordError stored one during this callback
			// or an earlier one that was never cleared.
			return cache.GetEventErrorCode(cache._handle);
		} // HandleNativeCallback
		// Support methods for manipulating C-style strings, arrays, and error messages/codes
		internal unsafe string GetEncodingName() {
			// The code page comes from integer property id 8000, and 0 on non-Windows systems is
			// replaced as the inline comment notes. On Windows, 0 reaches Encoding.GetEncoding(0),
			// the runtime's default encoding. BodyName gives a name such as "utf-8" for code page
			// 65001. Any failure, including a code page the runtime cannot supply without a
			// registered provider, yields null.
			if (_handle == IntPtr.Zero) {
				return null;
			}
			try {
				int cp = GetIntegerHandler(_handle, 8000, 0, 0, null);
				if (cp == 0 && IsNonWindows()) {
					cp = 28591; // ISO-8859-1
				}

				return System.Text.Encoding.GetEncoding(cp).BodyName;
			}
			catch {
				return null;
			}
		}
		/// <summary>
		/// After the pointer is fetched, the last-error code is checked first, so a failed call
		/// throws instead of decoding whatever pointer came back. The text is decoded as ANSI on
		/// every platform, unlike the UTF-16 string properties.
		/// </summary>
		internal unsafe string ReadTextSetting() {
			if (_handle == IntPtr.Zero) {
				return null;
			}
			nint value = GetStringHandler(_handle, 8001, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
		}
		/// <summary>
		/// Set returns its status directly, so no separate last-error read is needed. On failure
		/// the exception carries the native error text.
		/// </summary>
		internal void WriteTextSetting(string value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetStringHandler(_handle, 8001, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// This is the getter pattern the typed properties below follow. With no handle, the
		/// default is returned without a native call. Otherwise the value is fetched, then the
		/// last-error code is read, because the getter's return carries the value rather than the
		/// status; a nonzero code throws with the native text.
		/// </summary>
		internal unsafe bool ReadBoolProperty1() {
			if (_handle == IntPtr.Zero) {
				return false;
			}
			bool value = GetBoolHandler(_handle, 1, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		/// <summary>
		/// This is the setter pattern. Set returns the status itself, and a disposed instance
		/// ignores the write without raising anything.
		/// </summary>
		internal void WriteBoolProperty1(bool value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetBoolHandler(_handle, 1, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Property id 2 uses the same bool binding and error check as id 1.
		/// </summary>
		internal unsafe bool ReadBoolProperty2() {
			if (_handle == IntPtr.Zero) {
				return false;
			}
			bool value = GetBoolHandler(_handle, 2, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		/// <summary>
		/// Writes bool property 2; the value marshals as 4-byte BOOL 1 or 0.
		/// </summary>
		internal void WriteBoolProperty2(bool value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetBoolHandler(_handle, 2, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// String getter pattern: on non-Windows systems id 3 is read as ANSI through
		/// GetStringHandler, while Windows reads id 10003 through the wide binding. The string ids
		/// here all follow this plus-10000 rule, for example 4 and 10004, or 23 and 10023. A
		/// disposed instance returns "" rather than null.
		/// </summary>
		internal unsafe string ReadStringProperty3() {
			if (_handle == IntPtr.Zero) {
				return "";
			}
			nint value = IsNonWindows() ? GetStringHandler(_handle, 3, 0, 0, null) : GetWideStringHandler(_handle, 10003, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			// The decoder must match the binding chosen above. A UTF-16 buffer read as ANSI would
			// stop at the first zero byte: "AB" is stored as 41 00 42 00, and PtrToStringAnsi
			// would return just "A".
			return IsNonWindows() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value) : System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
		}
		/// <summary>
		/// On Windows the value goes through the Unicode binding as UTF-16 under id 10003;
		/// elsewhere it is sent as ANSI under id 3.
		/// </summary>
		internal void WriteStringProperty3(string value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = IsNonWindows() ? SetStringHandler(_handle, 3, 0, value, 0) : SetWideStringHandler(_handle, 10003, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// String property 4 follows the same platform split, using id 4 or 10004.
		/// </summary>
		internal unsafe string ReadStringProperty4() {
			if (_handle == IntPtr.Zero) {
				return "";
			}
			nint value = IsNonWindows() ? GetStringHandler(_handle, 4, 0, 0, null) : GetWideStringHandler(_handle, 10004, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return IsNonWindows() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value) : System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
		}
		/// <summary>
		/// Writes string property 4 under id 4 or 10004, matching the getter.
		/// </summary>
		internal void WriteStringProperty4(string value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = IsNonWindows() ? SetStringHandler(_handle, 4, 0, value, 0) : SetWideStringHandler(_handle, 10004, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// An integer property read through the integer binding, passing 0 and null for the
		/// trailing arguments this binding does not use.
		/// </summary>
		internal unsafe int ReadIntProperty5() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 5, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		/// <summary>
		/// The integer value travels by value in the fourth argument, with cbVal left at 0.
		/// </summary>
		internal void WriteIntProperty5(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 5, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Bool property 6 follows the bool getter pattern: a nonzero BOOL reads as true, and a
		/// disposed instance returns false.
		/// </summary>
		internal unsafe bool ReadBoolProperty6() {
			if (_handle == IntPtr.Zero) {
				return false;
			}
			bool value = GetBoolHandler(_handle, 6, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		/// <summary>
		/// Writes bool property 6 through the shared Set entry.
		/// </summary>
		internal void WriteBoolProperty6(bool value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetBoolHandler(_handle, 6, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 7; returns 0 after disposal.
		/// </summary>
		internal unsafe int ReadIntProperty7() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 7, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty7(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 7, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 8 follows the same fetch-then-check pattern.
		/// </summary>
		internal unsafe int ReadIntProperty8() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 8, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty8(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 8, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 9, read and written like the other integer properties.
		/// </summary>
		internal unsafe int ReadIntProperty9() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 9, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty9(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 9, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// This uses the count binding rather than the integer one. Both reach the same native Get
		/// with the same signature, so the difference is only which delegate field is named.
		/// </summary>
		internal unsafe int ReadIntProperty10() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetCountHandler(_handle, 10, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		/// <summary>
		/// Writes through the count setter, which shares the Set entry and signature with the
		/// integer setter.
		/// </summary>
		internal void WriteIntProperty10(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetCountHandler(_handle, 10, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Bool property 11; a disposed instance returns false without a native call.
		/// </summary>
		internal unsafe bool ReadBoolProperty11() {
			if (_handle == IntPtr.Zero) {
				return false;
			}
			bool value = GetBoolHandler(_handle, 11, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteBoolProperty11(bool value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetBoolHandler(_handle, 11, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// The value comes back through the pointer to the local, and the handler's nint return is
		/// discarded. The local starts at 0, so a disposed instance, or a call that writes nothing,
		/// yields 0.
		/// </summary>
		internal unsafe long ReadInt64Property12() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			long value = 0;
			GetInt64Handler(_handle, 12, 0, 0, &value);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		/// <summary>
		/// value is passed by ref so native code reads all 64 bits through a pointer regardless of
		/// process bitness. The parameter is a copy, so native code writing through the pointer
		/// does not reach the caller.
		/// </summary>
		internal void WriteInt64Property12(long value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetInt64Handler(_handle, 12, 0, ref value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Property 13 is read through the count binding, like properties 10, 17 and 21.
		/// </summary>
		internal unsafe int ReadIntProperty13() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetCountHandler(_handle, 13, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty13(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetCountHandler(_handle, 13, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Bool property 14, with the same pattern as the other bool properties.
		/// </summary>
		internal unsafe bool ReadBoolProperty14() {
			if (_handle == IntPtr.Zero) {
				return false;
			}
			bool value = GetBoolHandler(_handle, 14, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteBoolProperty14(bool value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetBoolHandler(_handle, 14, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 15.
		/// </summary>
		internal unsafe int ReadIntProperty15() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 15, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty15(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 15, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 16.
		/// </summary>
		internal unsafe int ReadIntProperty16() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 16, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty16(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 16, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Property 17, read and written through the count bindings.
		/// </summary>
		internal unsafe int ReadIntProperty17() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetCountHandler(_handle, 17, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty17(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetCountHandler(_handle, 17, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 18.
		/// </summary>
		internal unsafe int ReadIntProperty18() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 18, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty18(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 18, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 19.
		/// </summary>
		internal unsafe int ReadIntProperty19() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 19, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty19(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 19, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 20.
		/// </summary>
		internal unsafe int ReadIntProperty20() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 20, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty20(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 20, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Property 21, read and written through the count bindings.
		/// </summary>
		internal unsafe int ReadIntProperty21() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetCountHandler(_handle, 21, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty21(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetCountHandler(_handle, 21, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// 64-bit property 22, filled through the pointer to a local that starts at 0.
		/// </summary>
		internal unsafe long ReadInt64Property22() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			long value = 0;
			GetInt64Handler(_handle, 22, 0, 0, &value);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteInt64Property22(long value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetInt64Handler(_handle, 22, 0, ref value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// String property 23 uses id 23 as ANSI on non-Windows systems and id 10023 as UTF-16 on
		/// Windows.
		/// </summary>
		internal unsafe string ReadStringProperty23() {
			if (_handle == IntPtr.Zero) {
				return "";
			}
			nint value = IsNonWindows() ? GetStringHandler(_handle, 23, 0, 0, null) : GetWideStringHandler(_handle, 10023, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return IsNonWindows() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value) : System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
		}
		/// <summary>
		/// Writes string property 23; the id and marshalling follow the platform, as in the getter.
		/// </summary>
		internal void WriteStringProperty23(string value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = IsNonWindows() ? SetStringHandler(_handle, 23, 0, value, 0) : SetWideStringHandler(_handle, 10023, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 24.
		/// </summary>
		internal unsafe int ReadIntProperty24() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 24, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty24(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 24, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// 64-bit property 25; the result is taken from the local, not from the handler's return.
		/// </summary>
		internal unsafe long ReadInt64Property25() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			long value = 0;
			GetInt64Handler(_handle, 25, 0, 0, &value);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteInt64Property25(long value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetInt64Handler(_handle, 25, 0, ref value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// 64-bit property 26.
		/// </summary>
		internal unsafe long ReadInt64Property26() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			long value = 0;
			GetInt64Handler(_handle, 26, 0, 0, &value);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteInt64Property26(long value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetInt64Handler(_handle, 26, 0, ref value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// 64-bit property 27.
		/// </summary>
		internal unsafe long ReadInt64Property27() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			long value = 0;
			GetInt64Handler(_handle, 27, 0, 0, &value);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteInt64Property27(long value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetInt64Handler(_handle, 27, 0, ref value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// 64-bit property 28.
		/// </summary>
		internal unsafe long ReadInt64Property28() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			long value = 0;
			GetInt64Handler(_handle, 28, 0, 0, &value);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteInt64Property28(long value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetInt64Handler(_handle, 28, 0, ref value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 29.
		/// </summary>
		internal unsafe int ReadIntProperty29() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 29, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty29(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 29, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Integer property 30, the last typed property here.
		/// </summary>
		internal unsafe int ReadIntProperty30() {
			if (_handle == IntPtr.Zero) {
				return 0;
			}
			int value = GetIntegerHandler(_handle, 30, 0, 0, null);
			int err = GetLastErrorCodeHandler(_handle);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return value;
		}
		internal void WriteIntProperty30(int value) {
			if (_handle == IntPtr.Zero) {
				return;
			}
			int err = SetIntegerHandler(_handle, 30, 0, value, 0);
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Returns the StorageAccessor built in the constructor, typed as its AccessorBase.
		/// </summary>
		internal AccessorBase GetErrorSink() {
			return _accessor;
		}
		/// <summary>
		/// The argument has no effect; GetErrorSink keeps returning the accessor from the
		/// constructor.
		/// </summary>
		internal void SetErrorSink(AccessorBase sink) {
		}
		/// <summary>
		/// This is the action pattern. args and sizes are stack arrays with one slot more than the
		/// inputs, sizes are zeroed so native code sees no buffer lengths, and the method id is 2
		/// on non-Windows systems and 10002 on Windows. With no handle, err stays 0 and nothing is
		/// called.
		/// </summary>
		public unsafe void ExecuteAction2() {
			nint* args = stackalloc nint[1];
			int* sizes = stackalloc int[1];
			for (int i=0; i<=0; i++) {
				sizes[i] = 0;
			}
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 2 : 10002), 0, args, sizes, null) : 0;
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Strings are copied to unmanaged memory as ANSI or UTF-16 to match the method-id variant.
		/// The appended "\0" adds one more terminator after the one that StringToHGlobal already
		/// writes. The memory is freed after Do returns and before any throw, so an error does not
		/// leak it.
		/// </summary>
		public unsafe void ExecuteAction3(string text, int number) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			// An int fits an nint slot on any bitness, so it is carried directly in the slot
			// rather than through a pointer.
			args[1] = new System.IntPtr(number);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 3 : 10003), 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Bools are passed as slot values 1 or 0.
		/// </summary>
		public unsafe void ExecuteAction4(bool first, bool second) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = new System.IntPtr((first != false ? 1 : 0));
			args[1] = new System.IntPtr((second != false ? 1 : 0));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 4 : 10004), 2, args, sizes, null) : 0;
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Two ints are passed directly in slots 0 and 1; no memory is allocated, so nothing needs
		/// freeing.
		/// </summary>
		public unsafe void ExecuteAction5(int first, int second) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = new System.IntPtr(first);
			args[1] = new System.IntPtr(second);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 5 : 10005), 2, args, sizes, null) : 0;
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// A long may not fit an nint slot in a 32-bit process. It is therefore written into an
		/// 8-byte unmanaged block, the slot holds the block's address, and the block is freed after
		/// the call.
		/// </summary>
		public unsafe void ExecuteAction6(long number) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], number);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 6 : 10006), 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// The names "LastError" and "LastErrorCode" are answered from the last-error slot without
		/// calling Do; with code 0 the latter returns "0". Any other name goes to method id 7, the
		/// same on every platform, always as ANSI. The reply pointer is read from slot 1.
		/// </summary>
		public unsafe string ReadNamedProperty(string name) {
			if (name == "LastError") {
				return GetLastErrorText(_handle);
			} else if (name == "LastErrorCode") {
				return GetLastErrorCode(_handle).ToString() ?? "";
			} else {
				nint* args = stackalloc nint[2];
				int* sizes = stackalloc int[2];
				for (int i=0; i<=1; i++) {
					sizes[i] = 0;
				}
				args[0] = Marshal.StringToHGlobalAnsi(name + "\0");
				int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, 7, 1, args, sizes, null) : 0;
				if (args[0] != IntPtr.Zero) {
					Marshal.FreeHGlobal(args[0]);
				}
				if (err != 0) {
					throw new NativeException(err, GetLastErrorText(_handle));
				}
				// Slot 1 is written by the native call, so it remains readable after the name's
				// memory in slot 0 has been freed.
				return Marshal.PtrToStringAnsi(args[1]);
			}
		}
		/// <summary>
		/// An action with no inputs, using id 8 or 10008.
		/// </summary>
		public unsafe void ExecuteAction8() {
			nint* args = stackalloc nint[1];
			int* sizes = stackalloc int[1];
			for (int i=0; i<=0; i++) {
				sizes[i] = 0;
			}
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 8 : 10008), 0, args, sizes, null) : 0;
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// The 64-bit result comes back through the pointer to the local rather than through a
		/// slot. A disposed instance returns 0.
		/// </summary>
		public unsafe long ExecuteAction9(int number) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = new System.IntPtr(number);
			long result = 0;
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 9 : 10009), 1, args, sizes, &result) : 0;
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return result;
		}
		/// <summary>
		/// Both strings are allocated with the same encoding, and each allocation is freed before
		/// the status check.
		/// </summary>
		public unsafe void ExecuteAction10(string first, string second) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0")
				: Marshal.StringToHGlobalUni(first + "\0"));
			args[1] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0")
				: Marshal.StringToHGlobalUni(second + "\0"));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 10 : 10010), 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[1]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// A single string input in slot 0, freed after the call.
		/// </summary>
		public unsafe void ExecuteAction11(string text) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 11 : 10011), 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// A string followed by two ints in slots 1 and 2; only the string allocation needs
		/// freeing.
		/// </summary>
		public unsafe void ExecuteAction12(string text, int first, int second) {
			nint* args = stackalloc nint[4];
			int* sizes = stackalloc int[4];
			for (int i=0; i<=3; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = new System.IntPtr(first);
			args[2] = new System.IntPtr(second);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 12 : 10012), 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		public unsafe void ExecuteAction13(string text) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 13 : 10013), 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Slot 1, just past the single input, receives the native output, and any nonzero value
		/// there reads as true.
		/// </summary>
		public unsafe bool ExecuteAction14(string text) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 14 : 10014), 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return (args[1] != IntPtr.Zero) ? true : false;
		}
		/// <summary>
		/// The pointer argument is passed through unchanged in slot 3. The result takes the low 32
		/// bits of slot 4: a slot holding 0xFFFFFFFFFFFFFFFE masks to 0xFFFFFFFE, which the cast
		/// turns into -2.
		/// </summary>
		public unsafe int ExecuteAction15(string text, int first, int second, nint pointer) {
			nint* args = stackalloc nint[5];
			int* sizes = stackalloc int[5];
			for (int i=0; i<=4; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = new System.IntPtr(first);
			args[2] = new System.IntPtr(second);
			args[3] = new System.IntPtr(pointer);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 15 : 10015), 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return (int)(args[4].ToInt64() & 0xFFFFFFFF);
		}
		/// <summary>
		/// As in action 14, the output lands in slot 1 and a nonzero value means true.
		/// </summary>
		public unsafe bool ExecuteAction16(string text) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 16 : 10016), 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return (args[1] != IntPtr.Zero) ? true : false;
		}
		/// <summary>
		/// One string input, with the 64-bit result returned through the pointer to the local
		/// result.
		/// </summary>
		public unsafe long ExecuteAction17(string text) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			long result = 0;
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 17 : 10017), 1, args, sizes, &result) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return result;
		}
		/// <summary>
		/// With two inputs, the bool output is read from slot 2.
		/// </summary>
		public unsafe bool ExecuteAction18(string text, int number) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = new System.IntPtr(number);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 18 : 10018), 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return (args[2] != IntPtr.Zero) ? true : false;
		}
		/// <summary>
		/// Each long gets its own 8-byte block, and all three unmanaged allocations are freed
		/// before the status check. The pointer argument in slot 3 is not owned here and is not
		/// freed.
		/// </summary>
		public unsafe void ExecuteAction19(string text, long first, long second, nint pointer) {
			nint* args = stackalloc nint[5];
			int* sizes = stackalloc int[5];
			for (int i=0; i<=4; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], first);
			args[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[2], second);
			args[3] = new System.IntPtr(pointer);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 19 : 10019), 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[2] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[2]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Seven inputs, with slot 7 left for output. Only slots 0, 1 and 5 hold allocations, for
		/// the string and the two longs, so only those are freed; the flag and the ints travel in
		/// their slots.
		/// </summary>
		public unsafe void ExecuteAction20(string text, long first, bool flag, int second, int third, long fourth, nint pointer) {
			nint* args = stackalloc nint[8];
			int* sizes = stackalloc int[8];
			for (int i=0; i<=7; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], first);
			args[2] = new System.IntPtr((flag != false ? 1 : 0));
			args[3] = new System.IntPtr(second);
			args[4] = new System.IntPtr(third);
			args[5] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[5], fourth);
			args[6] = new System.IntPtr(pointer);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 20 : 10020), 7, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[5] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[5]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// A single string input, freed after the call.
		/// </summary>
		public unsafe void ExecuteAction21(string text) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 21 : 10021), 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// The buffer is pinned so the GC cannot move it while native code works through args[2].
		/// sizes[2] reports the full array length, while offset and count in slots 3 and 4 select a
		/// range, for example offset 512 and count 1024 inside a 4096-byte buffer. The pin is
		/// released before any throw, and the bool result is read from slot 5.
		/// </summary>
		public unsafe bool ExecuteAction22(string text, long position, byte[] buffer, int offset, int count) {
			nint* args = stackalloc nint[6];
			int* sizes = stackalloc int[6];
			for (int i=0; i<=5; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], position);
			GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			args[2] = ((buffer != null) ? Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0): IntPtr.Zero);
			sizes[2] = (buffer != null) ? buffer.Length : 0;
			args[3] = new System.IntPtr(offset);
			args[4] = new System.IntPtr(count);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 22 : 10022), 5, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[1]);
			}
			pin.Free();
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return (args[5] != IntPtr.Zero) ? true : false;
		}
		/// <summary>
		/// A string plus a bool passed as 1 or 0.
		/// </summary>
		public unsafe void ExecuteAction23(string text, bool flag) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = new System.IntPtr((flag != false ? 1 : 0));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 23 : 10023), 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// The string, a long in its own 8-byte block, and a bool; the string and the block are
		/// freed.
		/// </summary>
		public unsafe void ExecuteAction24(string text, long number, bool flag) {
			nint* args = stackalloc nint[4];
			int* sizes = stackalloc int[4];
			for (int i=0; i<=3; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], number);
			args[2] = new System.IntPtr((flag != false ? 1 : 0));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 24 : 10024), 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[1]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// The long goes through an 8-byte block, while the two ints and the flag sit directly in
		/// slots 2 to 4.
		/// </summary>
		public unsafe void ExecuteAction25(string text, long number, int first, int second, bool flag) {
			nint* args = stackalloc nint[6];
			int* sizes = stackalloc int[6];
			for (int i=0; i<=5; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], number);
			args[2] = new System.IntPtr(first);
			args[3] = new System.IntPtr(second);
			args[4] = new System.IntPtr((flag != false ? 1 : 0));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 25 : 10025), 5, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[1]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// A string plus an int in slot 1; no output is read.
		/// </summary>
		public unsafe void ExecuteAction26(string text, int number) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = new System.IntPtr(number);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 26 : 10026), 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Same inputs as action 26, but the bool output in slot 2 is returned.
		/// </summary>
		public unsafe bool ExecuteAction27(string text, int number) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = new System.IntPtr(number);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 27 : 10027), 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return (args[2] != IntPtr.Zero) ? true : false;
		}
		/// <summary>
		/// Native code returns a buffer address in args[2] and its byte length in sizes[2]. Both
		/// are used to copy into a new managed array, so sizes[2] = 16 gives a 16-byte result.
		/// </summary>
		public unsafe byte[] ExecuteAction28(string text, int number) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = new System.IntPtr(number);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 28 : 10028), 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			byte[] result = new byte[sizes[2]];
			Marshal.Copy(args[2], result, 0, sizes[2]);
			return result;
		}
		/// <summary>
		/// The int result is the low 32 bits of slot 2, masked as in action 15.
		/// </summary>
		public unsafe int ExecuteAction29(string text, int number) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = new System.IntPtr(number);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 29 : 10029), 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return (int)(args[2].ToInt64() & 0xFFFFFFFF);
		}
		/// <summary>
		/// The buffer is pinned for the call and its full length is passed in sizes[2]; there is no
		/// offset or count, so native code sees the whole array.
		/// </summary>
		public unsafe void ExecuteAction30(string text, int number, byte[] buffer) {
			nint* args = stackalloc nint[4];
			int* sizes = stackalloc int[4];
			for (int i=0; i<=3; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = new System.IntPtr(number);
			GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			args[2] = ((buffer != null) ? Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0): IntPtr.Zero);
			sizes[2] = (buffer != null) ? buffer.Length : 0;
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 30 : 10030), 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			pin.Free();
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// The long uses an 8-byte block, the int and the flag use slots; both allocations are
		/// freed before any throw.
		/// </summary>
		public unsafe void ExecuteAction31(string text, long number, int second, bool flag) {
			nint* args = stackalloc nint[5];
			int* sizes = stackalloc int[5];
			for (int i=0; i<=4; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], number);
			args[2] = new System.IntPtr(second);
			args[3] = new System.IntPtr((flag != false ? 1 : 0));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 31 : 10031), 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[1]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Same layout as action 22 under id 32 or 10032: pinned buffer, offset and count in slots
		/// 3 and 4, bool result in slot 5.
		/// </summary>
		public unsafe bool ExecuteAction32(string text, long position, byte[] buffer, int offset, int count) {
			nint* args = stackalloc nint[6];
			int* sizes = stackalloc int[6];
			for (int i=0; i<=5; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], position);
			GCHandle pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			args[2] = ((buffer != null) ? Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0): IntPtr.Zero);
			sizes[2] = (buffer != null) ? buffer.Length : 0;
			args[3] = new System.IntPtr(offset);
			args[4] = new System.IntPtr(count);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 32 : 10032), 5, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[1]);
			}
			pin.Free();
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return (args[5] != IntPtr.Zero) ? true : false;
		}
		/// <summary>
		/// The long travels through an 8-byte block. The string result in slot 1 is decoded with
		/// the platform's encoding: ANSI on non-Windows systems, UTF-16 on Windows.
		/// </summary>
		public unsafe string ExecuteAction33(long number) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], number);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 33 : 10033), 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
			return (IsNonWindows() ? Marshal.PtrToStringAnsi(args[1]) : Marshal.PtrToStringUni(args[1]));
		}
		/// <summary>
		/// A string plus a bool passed as 1 or 0.
		/// </summary>
		public unsafe void ExecuteAction34(string text, bool flag) {
			nint* args = stackalloc nint[3];
			int* sizes = stackalloc int[3];
			for (int i=0; i<=2; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			args[1] = new System.IntPtr((flag != false ? 1 : 0));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 34 : 10034), 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// Another action with no inputs, using id 35 or 10035.
		/// </summary>
		public unsafe void ExecuteAction35() {
			nint* args = stackalloc nint[1];
			int* sizes = stackalloc int[1];
			for (int i=0; i<=0; i++) {
				sizes[i] = 0;
			}
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 35 : 10035), 0, args, sizes, null) : 0;
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// A single string input, freed after the call.
		/// </summary>
		public unsafe void ExecuteAction36(string text) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = (IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0")
				: Marshal.StringToHGlobalUni(text + "\0"));
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 36 : 10036), 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero) {
				Marshal.FreeHGlobal(args[0]);
			}
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// A single int passed directly in slot 0, so there is nothing to free.
		/// </summary>
		public unsafe void ExecuteAction37(int number) {
			nint* args = stackalloc nint[2];
			int* sizes = stackalloc int[2];
			for (int i=0; i<=1; i++) {
				sizes[i] = 0;
			}
			args[0] = new System.IntPtr(number);
			int err = (_handle != IntPtr.Zero) ? DoHandler(_handle, (IsNonWindows() ? 37 : 10037), 1, args, sizes, null) : 0;
			if (err != 0) {
				throw new NativeException(err, GetLastErrorText(_handle));
			}
		}
		/// <summary>
		/// This tests whether the Android library file can be loaded, by calling one of its entry
		/// points directly with a zero handle and an empty string. Only DllNotFoundException means
		/// absent. Any other exception, including a missing entry point or a native rejection of
		/// the zero handle, still counts as present, because the file was found.
		/// </summary>
		private bool IsAndroidLibraryPresent() {
			try {
				AndroidSetString(IntPtr.Zero, 8007, 0, "", 0);
			} catch (DllNotFoundException) {
				return false;
			} catch (Exception) {
				// assume all other exceptions can be ignored during this check
			}
			return true;
		}
		/// <summary>
		/// Scans to the NUL terminator and copies the bytes; bytes 48 69 00 give length 2. The
		/// bytes are then decoded with the native code page's encoding, or with UTF-8 when that is
		/// unknown. If decoding fails, the text is re-read as ANSI. GetEncodingName makes a native
		/// call on each use.
		/// </summary>
		private unsafe string ReadNativeString(nint text) {
			if (text == IntPtr.Zero) {
				return "";
			}
			string encodingName = GetEncodingName();
			if (encodingName == null) {
				encodingName = "utf-8";
			}
			int length = 0;
			for (byte *p = (byte *)text; p[length]!=0; length++) {}
			if (length == 0) {
				return String.Empty;
			}
			byte[] bytes = new byte[length];
			System.Runtime.InteropServices.Marshal.Copy(text, bytes, 0, length);
			try {
				return System.Text.Encoding.GetEncoding(encodingName).GetString(bytes);
			} catch (Exception) {
				return Marshal.PtrToStringAnsi(text);
			}
		}
	}
}

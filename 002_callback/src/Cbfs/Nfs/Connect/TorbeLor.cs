/*
 * Wraps one native object behind a set of static delegate fields, one per native export. The
 * constructor first checks the platform. It then binds each delegate either to the named-library
 * imports or to the `__Internal` ones, creates the native object with a callback and a GCHandle to
 * itself as context, and stores the key. Typed getters and setters forward a numeric property id
 * and an array index to the shared Get and Set exports, and turn a nonzero error code into a
 * NativeException. The InvokeMethod calls pack their arguments into a stackalloc'd pointer array
 * for the Do export. Native code calls back through DispatchCallback, which either serves stream
 * requests from the `_streams` map or forwards file-system events to the owner's event sink.
 * Dispose or the finalizer destroys the native object and frees the handle.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using PlatformSupport;

namespace Cbfs.Nfs.Connect
{

	/// <summary>
	/// Owns one native object pointer and a GCHandle to itself. Both are created in the constructor
	/// and released together in ReleaseHandle; after that, every property accessor falls back to a
	/// default value.
	/// </summary>
	internal class TorbeLor : IDisposable
	{
		/// <summary>
		/// Identifying name, defaulting to the class name. SetComponentName overwrites it as given,
		/// with no validation.
		/// </summary>
		public string ComponentName = "TorbeLor";

		public void SetComponentName(string name)
		{
			this.ComponentName = name;
		}

		/// <summary>
		/// Defaults to the string "0", not an empty string. SetTag replaces it as given, including
		/// with null.
		/// </summary>
		public string Tag = "0";

		public void SetTag(string tag)
		{
			this.Tag = tag;
		}

		/// <summary>
		/// Runs only when Dispose was not called, because Dispose suppresses finalization. It
		/// destroys the native object and frees the GCHandle through the same ReleaseHandle path
		/// that Dispose uses.
		/// </summary>
		~TorbeLor()
		{
			this.ReleaseHandle(false);
		}

		/// <summary>
		/// Every native export is reached through a public static delegate field with a matching
		/// signature. This lets the constructor swap between the named-library import and the
		/// `__Internal` import without changing any call site.
		/// </summary>
		public delegate IntPtr CreateDelegate(NativeCallback pSink, IntPtr pContext, string lpOemKey, int opts);
		/// <summary>
		/// Library name used by every Windows-prefixed import. It carries no extension, so the
		/// runtime's native loader applies its own file-name probing.
		/// </summary>
		private const string WindowsLibrary = "torbelor24";
		/// <summary>
		/// Used by a single import, AndroidSetAnsiString, which IsAndroidLibraryAvailable calls
		/// only to test whether this file can be loaded.
		/// </summary>
		private const string AndroidLibrary = "libtorbelor.24.0.so";
		/// <summary>
		/// `__Internal` tells the runtime to resolve the entry point in the process's own image
		/// rather than in a separate library file.
		/// </summary>
		private const string InternalLibrary = "__Internal";
		/// <summary>
		/// Create receives the callback delegate, an opaque context (the GCHandle of this object),
		/// a key string and an options flag. It returns the native object pointer; the constructor
		/// treats zero as failure.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Create", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern IntPtr WindowsCreate(NativeCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Create", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern IntPtr InternalCreate(NativeCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);
		/// <summary>
		/// Null until a constructor runs. These fields are static, so every new instance reassigns
		/// all of them, and a call through one before any construction throws
		/// NullReferenceException.
		/// </summary>
		public static CreateDelegate CreateHandler = null;
		
		/// <summary>
		/// Takes the native object pointer. ReleaseHandle calls it once per non-zero pointer and
		/// does not use the int it returns.
		/// </summary>
		public delegate int DestroyDelegate(IntPtr pObj);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Destroy", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int WindowsDestroy(IntPtr p0);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Destroy", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalDestroy(IntPtr p0);
		public static DestroyDelegate DestroyHandler = null;
		
		/// <summary>
		/// Takes a property id and an array index, like the getters, and is bound in the
		/// constructor alongside them.
		/// </summary>
		public delegate int CheckIndexDelegate(IntPtr pObj, int propid, int arridx);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_CheckIndex", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int WindowsCheckIndex(IntPtr p0, int p1, int p2);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_CheckIndex", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalCheckIndex(IntPtr p0, int p1, int p2);
		public static CheckIndexDelegate CheckIndexHandler = null;
		
		/// <summary>
		/// The Get export serves every getter shape. The same entry point is imported several times
		/// with different managed return types, so each caller chooses how the native return is
		/// read: int, bool or pointer.
		/// </summary>
		public unsafe delegate int GetIntDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern unsafe int WindowsGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern unsafe int InternalGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
		public static GetIntDelegate GetIntHandler = null;
		
		/// <summary>
		/// Same export and signature as GetInt. It is a separate delegate so that the count
		/// properties, 12 and 36, go through their own field.
		/// </summary>
		public unsafe delegate int GetCountDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern unsafe int WindowsGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern unsafe int InternalGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
		public static GetCountDelegate GetCountHandler = null;
		
		/// <summary>
		/// For 64-bit properties the value comes back through the `long*` argument, not the return
		/// value. Callers pass the address of a local and ignore the returned IntPtr.
		/// </summary>
		public unsafe delegate IntPtr GetInt64Delegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern unsafe IntPtr WindowsGetInt64(IntPtr p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern unsafe IntPtr InternalGetInt64(IntPtr p0, int p1, int p2, int p3, long* p4);
		public static GetInt64Delegate GetInt64Handler = null;
		
		/// <summary>
		/// The return is marshalled as a one-byte bool (I1), so only the low byte of the native
		/// return decides between true and false.
		/// </summary>
		public unsafe delegate bool GetBoolDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern unsafe bool WindowsGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern unsafe bool InternalGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);
		public static GetBoolDelegate GetBoolHandler = null;
		
		/// <summary>
		/// Returns a pointer to a native ANSI string. Callers convert it with PtrToStringAnsi and
		/// do not free it.
		/// </summary>
		public unsafe delegate IntPtr GetAnsiStringDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern unsafe IntPtr WindowsGetAnsiString(IntPtr p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern unsafe IntPtr InternalGetAnsiString(IntPtr p0, int p1, int p2, int p3, long* p4);
		public static GetAnsiStringDelegate GetAnsiStringHandler = null;
		
		/// <summary>
		/// CharSet.Unicode variant of Get. It is used on Windows with the property id raised by
		/// 10000, and the pointer it returns is read with PtrToStringUni.
		/// </summary>
		public unsafe delegate IntPtr GetUnicodeStringDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, PreserveSig = true)]
		private static extern unsafe IntPtr WindowsGetUnicodeString(IntPtr p0, int p1, int p2, int p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, PreserveSig = true)]
		private static extern unsafe IntPtr InternalGetUnicodeString(IntPtr p0, int p1, int p2, int p3, long* p4);
		public static GetUnicodeStringDelegate GetUnicodeStringHandler = null;
		
		/// <summary>
		/// The `int*` argument carries a byte count for buffer-valued properties alongside the
		/// returned pointer.
		/// </summary>
		public unsafe delegate IntPtr GetBufferDelegate(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern unsafe IntPtr WindowsGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Get", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern unsafe IntPtr InternalGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);
		public static GetBufferDelegate GetBufferHandler = null;
		
		/// <summary>
		/// Set export. The last argument is a byte length, and every setter in this class passes 0
		/// for it. A nonzero return is the error code.
		/// </summary>
		public delegate int SetIntDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int WindowsSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
		public static SetIntDelegate SetIntHandler = null;
		
		/// <summary>
		/// Same export and signature as SetInt. It is kept apart so that count properties are
		/// written through their own delegate.
		/// </summary>
		public delegate int SetCountDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int WindowsSetCount(IntPtr p0, int p1, int p2, int p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalSetCount(IntPtr p0, int p1, int p2, int p3, int p4);
		public static SetCountDelegate SetCountHandler = null;
		
		/// <summary>
		/// The 64-bit value is passed by reference, so the native side receives a pointer to a long
		/// rather than the value itself.
		/// </summary>
		public delegate int SetInt64Delegate(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int WindowsSetInt64(IntPtr p0, int p1, int p2, ref long p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalSetInt64(IntPtr p0, int p1, int p2, ref long p3, int p4);
		public static SetInt64Delegate SetInt64Handler = null;
		
		/// <summary>
		/// The bool is marshalled as a single byte (I1) so its width matches the native parameter.
		/// </summary>
		public delegate int SetBoolDelegate(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int WindowsSetBool(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.I1)] bool p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalSetBool(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.I1)] bool p3, int p4);
		public static SetBoolDelegate SetBoolHandler = null;
		
		/// <summary>
		/// The marshaller passes a temporary null-terminated ANSI copy of the managed string for
		/// the duration of the call.
		/// </summary>
		public delegate int SetAnsiStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
		private static extern int WindowsSetAnsiString(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] string p3, int p4);
		/// <summary>
		/// Not assigned to any handler field. Its only caller is the library probe, which passes a
		/// zero object pointer.
		/// </summary>
		[DllImport(AndroidLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
		private static extern int AndroidSetAnsiString(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] string p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalSetAnsiString(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] string p3, int p4);
		public static SetAnsiStringDelegate SetAnsiStringHandler = null;
		
		/// <summary>
		/// UTF-16 counterpart used on Windows with the property id plus 10000. The string is
		/// marshalled as a null-terminated wide-character copy.
		/// </summary>
		public delegate int SetUnicodeStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
		private static extern int WindowsSetUnicodeString(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, PreserveSig = true)]
		private static extern int InternalSetUnicodeString(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);
		public static SetUnicodeStringDelegate SetUnicodeStringHandler = null;
		
		/// <summary>
		/// Passes a raw pointer value to the Set export unchanged, with the same error-code return
		/// as the other setters.
		/// </summary>
		public delegate int SetPointerDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
		private static extern int WindowsSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Set", ExactSpelling = false, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
		private static extern int InternalSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
		public static SetPointerDelegate SetPointerHandler = null;
		
		/// <summary>
		/// Method-call export. methid selects the operation, cparam counts the input slots in
		/// param, and cbparam holds a size per slot. pllVal receives a 64-bit result when the
		/// caller passes one. Other outputs come back written into the param slots that follow the
		/// inputs.
		/// </summary>
		public unsafe delegate int DoDelegate(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_Do", ExactSpelling = false, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
		private static extern unsafe int WindowsDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_Do", ExactSpelling = false, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
		private static extern unsafe int InternalDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
		public static DoDelegate DoHandler = null;
		
		/// <summary>
		/// Event-string export taking an ANSI string. DispatchEventString reaches it when option is
		/// 1.
		/// </summary>
		public delegate IntPtr GetEventStringDelegate(IntPtr pEvtStr, int id, string pVal, int opt);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_EvtStr", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern IntPtr WindowsEventString(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_EvtStr", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern IntPtr InternalEventString(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);
		public static GetEventStringDelegate GetEventStringHandler = null;
		
		/// <summary>
		/// Same EvtStr export with the string marshalled as UTF-16. DispatchEventString selects it
		/// when option is 2.
		/// </summary>
		public delegate IntPtr GetEventStringUnicodeDelegate(IntPtr pEvtStr, int id, string pVal, int opt);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_EvtStr", ExactSpelling = false, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, PreserveSig = true)]
		private static extern IntPtr WindowsEventStringUnicode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] string p2, int p3);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_EvtStr", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, PreserveSig = true)]
		private static extern IntPtr InternalEventStringUnicode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] string p2, int p3);
		public static GetEventStringUnicodeDelegate GetEventStringUnicodeHandler = null;
		
		/// <summary>
		/// Error state of the last property or method call. Getters read it after every Get,
		/// because a Get return carries the value rather than a status.
		/// </summary>
		public delegate int GetLastErrorCodeDelegate(IntPtr pObj);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_GetLastErrorCode", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int WindowsGetLastErrorCode(IntPtr p0);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_GetLastErrorCode", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalGetLastErrorCode(IntPtr p0);
		public static GetLastErrorCodeDelegate GetLastErrorCodeHandler = null;
		
		/// <summary>
		/// Returns a pointer to the native ANSI message for the last call. ReadLastError converts
		/// it into a managed string.
		/// </summary>
		public delegate IntPtr GetLastErrorDelegate(IntPtr pObj);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_GetLastError", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern IntPtr WindowsGetLastError(IntPtr p0);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_GetLastError", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern IntPtr InternalGetLastError(IntPtr p0);
		public static GetLastErrorDelegate GetLastErrorHandler = null;
		
		/// <summary>
		/// Takes a code and an ANSI message for the last-error slot, the slot that GetLastErrorCode
		/// and GetLastError read.
		/// </summary>
		public delegate int SetLastErrorAndCodeDelegate(IntPtr pObj, int code, string message);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_SetLastErrorAndCode", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int WindowsSetLastErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_SetLastErrorAndCode", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalSetLastErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);
		public static SetLastErrorAndCodeDelegate SetLastErrorAndCodeHandler = null;
		
		/// <summary>
		/// Error slot kept apart from the last-call error, for failures while handling a callback.
		/// DispatchCallback returns this code to native code after each event.
		/// </summary>
		public delegate int GetEventErrorCodeDelegate(IntPtr pObj);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_GetEventErrorCode", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int WindowsGetEventErrorCode(IntPtr p0);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_GetEventErrorCode", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalGetEventErrorCode(IntPtr p0);
		public static GetEventErrorCodeDelegate GetEventErrorCodeHandler = null;
		
		/// <summary>
		/// Message pointer for the event-error slot. ReadEventError copies it into managed memory.
		/// </summary>
		public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_GetEventError", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern IntPtr WindowsGetEventError(IntPtr p0);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_GetEventError", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern IntPtr InternalGetEventError(IntPtr p0);
		public static GetEventErrorDelegate GetEventErrorHandler = null;
		
		/// <summary>
		/// Written by SetLastError. This is how a managed exception raised in a handler becomes the
		/// error code of that callback.
		/// </summary>
		public delegate int SetEventErrorAndCodeDelegate(IntPtr pObj, int code, string message);
		[DllImport(WindowsLibrary, EntryPoint = "TorbeLor_CBFS_SetEventErrorAndCode", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int WindowsSetEventErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);
		[DllImport(InternalLibrary, EntryPoint = "TorbeLor_CBFS_SetEventErrorAndCode", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, PreserveSig = true)]
		private static extern int InternalSetEventErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);
		public static SetEventErrorAndCodeDelegate SetEventErrorAndCodeHandler = null;

		/// <summary>
		/// Normal (strong) GCHandle to this object, passed to native code as the callback context.
		/// While allocated it keeps the object reachable; ReleaseHandle frees it.
		/// </summary>
		private GCHandle _handle;
		/// <summary>
		/// Set from the constructor's owner argument. Events 1 to 58 are forwarded to it, and
		/// DispatchCallback returns 0 at once while it is null.
		/// </summary>
		private CbfsEventSink _eventSink;
		/// <summary>
		/// Set by ReleaseHandle on every call. Only the first call does the destroy work.
		/// </summary>
		private bool _disposed;
		/// <summary>
		/// The four operation objects are built at the end of the constructor, each given this
		/// instance. The getters below hand them out unchanged.
		/// </summary>
		private FileOperations _fileOperations;
		private VolumeOperations _volumeOperations;
		private QuotaOperations _quotaOperations;
		private StreamOperations _streamOperations;
		/// <summary>
		/// Static nullable cache: null until IsNonWindows first runs, then holding the platform
		/// answer for the whole process.
		/// </summary>
		private static bool? _isNonWindows;
		/// <summary>
		/// Zero before construction succeeds and after ReleaseHandle. Every getter and setter
		/// checks it and returns a default instead of calling native code.
		/// </summary>
		private IntPtr _nativeObject = IntPtr.Zero;
		/// <summary>
		/// Held in an instance field so the delegate stays reachable as long as this object does.
		/// Native code keeps only the function pointer made from it, and that pointer stays valid
		/// only while the delegate lives.
		/// </summary>
		private unsafe NativeCallback _callback = new NativeCallback(DispatchCallback);
		/// <summary>
		/// Defaults to true. SetThrowOnError toggles it and IsThrowOnError reads it back.
		/// </summary>
		private bool _throwOnError = true;
		/// <summary>
		/// Maps an integer stream id to a managed Stream for the stream callbacks 500 to 506. A
		/// missing id yields null from GetStream.
		/// </summary>
		private Dictionary<int, Stream> _streams = new Dictionary<int, Stream>();

		/// <summary>
		/// Picks the ANSI or the Unicode EvtStr import from option: 1 passes value as ANSI and 2 as
		/// UTF-16. Any other value throws a NativeException with code -1 before native code is
		/// reached.
		/// </summary>
		internal static IntPtr DispatchEventString(IntPtr eventString, int id, string value, int option)
		{
			switch (option)
			{
				case 1:
					return GetEventStringHandler(eventString, id, value, option);
				case 2:
					return GetEventStringUnicodeHandler(eventString, id, value, option);
				default:
					throw new NativeException(-1, "Fatal error: invalid EvtStr option.");
			}
		}

		/// <summary>
		/// Converts the native last-error message as ANSI. string.Copy then returns a separate
		/// managed string object holding the same text.
		/// </summary>
		private string ReadLastError(IntPtr handle)
		{
			return string.Copy(Marshal.PtrToStringAnsi(GetLastErrorHandler(handle)));
		}

		/// <summary>
		/// Thin read of the last-error code. GetNamedValue formats it with ToString for the
		/// "LastErrorCode" name.
		/// </summary>
		private int ReadLastErrorCode(IntPtr handle)
		{
			return GetLastErrorCodeHandler(handle);
		}

		/// <summary>
		/// Converts the native event-error message as ANSI. GetPendingError uses it to fill the
		/// exception message.
		/// </summary>
		private string ReadEventError(IntPtr handle)
		{
			return string.Copy(Marshal.PtrToStringAnsi(GetEventErrorHandler(handle)));
		}

		/// <summary>
		/// DispatchCallback returns this code after each event, so zero tells native code the event
		/// succeeded.
		/// </summary>
		private int ReadEventErrorCode(IntPtr handle)
		{
			return GetEventErrorCodeHandler(handle);
		}

		/// <summary>
		/// Records an error for the current callback in the native event-error slot, not in the
		/// last-error slot that ReadLastError reads. A null error clears the slot by writing code 0
		/// and a null message.
		/// </summary>
		public void SetLastError(NativeException error)
		{
			if (error == null)
			{
				SetEventErrorAndCodeHandler(_nativeObject, 0, null);
				return;
			}
			// The code and message come from the exception's own accessors. DispatchCallback
			// passes in a NativeException with code -1 for any other exception type.
			SetEventErrorAndCodeHandler(_nativeObject, error.GetCode(), error.GetErrorMessage());
		}

		/// <summary>
		/// Builds an exception from the event-error slot. A destroyed native object and a code of 0
		/// both mean nothing is pending and return null; any other code yields a NativeException
		/// carrying that code and the native message.
		/// </summary>
		protected NativeException GetPendingError()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return null;
			}
			int code = ReadEventErrorCode(_nativeObject);
			if (code != 0)
			{
				return new NativeException(code, ReadEventError(_nativeObject));
			}
			return null;
		}

		/// <summary>
		/// Only stores the flag. IsThrowOnError returns it to callers.
		/// </summary>
		public void SetThrowOnError(bool value)
		{
			_throwOnError = value;
		}

		public bool IsThrowOnError()
		{
			return _throwOnError;
		}

		/// <summary>
		/// Construction order matters here. The platform is checked and the handlers are bound
		/// before Create is called, the GCHandle exists before Create so its IntPtr can serve as
		/// context, and the operation objects are built only once the native object exists. Any
		/// failure throws a NativeException with code -1.
		/// </summary>
		public unsafe TorbeLor(object owner, object reserved, string key)
		{
			// When PlatformProbe reports that detection is still needed, the Android library probe
			// decides between Android and Linux. Both of those outcomes are refused just below.
			if (PlatformProbe.NeedsDetection())
			{
				PlatformProbe.SetPlatform(IsAndroidLibraryAvailable() ? PlatformProbe.PlatformKind.Android : PlatformProbe.PlatformKind.Linux);
			}
			// Linux and Android are rejected before any handler is bound, so a failed construction
			// leaves the static handler fields as they were.
			if (PlatformProbe.IsLinux())
			{
				throw new NativeException(-1, "Fatal error: CBFS is not available on Linux");
			}
			if (PlatformProbe.IsAndroid())
			{
				throw new NativeException(-1, "Fatal error: CBFS is not available on Android");
			}
			if (PlatformProbe.IsIOS())
			{
				if (PlatformProbe.IsIOS())
				{
					throw new NativeException(-1, "Fatal error: CBFS is not available on iOS");
				}
				if (PlatformProbe.IsMacCatalyst())
				{
					throw new NativeException(-1, "Fatal error: CBFS is not available with macOS Catalyst API");
				}
				// Statically linked entry points, looked up in the process image rather than in a
				// named library file.
				CreateHandler = new CreateDelegate(InternalCreate);
				DestroyHandler = new DestroyDelegate(InternalDestroy);
				CheckIndexHandler = new CheckIndexDelegate(InternalCheckIndex);
				GetIntHandler = new GetIntDelegate(InternalGetInt);
				GetCountHandler = new GetCountDelegate(InternalGetCount);
				GetInt64Handler = new GetInt64Delegate(InternalGetInt64);
				GetBoolHandler = new GetBoolDelegate(InternalGetBool);
				GetAnsiStringHandler = new GetAnsiStringDelegate(InternalGetAnsiString);
				GetUnicodeStringHandler = new GetUnicodeStringDelegate(InternalGetUnicodeString);
				GetBufferHandler = new GetBufferDelegate(InternalGetBuffer);
				SetIntHandler = new SetIntDelegate(InternalSetInt);
				SetCountHandler = new SetCountDelegate(InternalSetCount);
				SetInt64Handler = new SetInt64Delegate(InternalSetInt64);
				SetBoolHandler = new SetBoolDelegate(InternalSetBool);
				SetAnsiStringHandler = new SetAnsiStringDelegate(InternalSetAnsiString);
				SetUnicodeStringHandler = new SetUnicodeStringDelegate(InternalSetUnicodeString);
				SetPointerHandler = new SetPointerDelegate(InternalSetPointer);
				DoHandler = new DoDelegate(InternalDo);
				GetEventStringHandler = new GetEventStringDelegate(InternalEventString);
				GetEventStringUnicodeHandler = new GetEventStringUnicodeDelegate(InternalEventStringUnicode);
				GetLastErrorCodeHandler = new GetLastErrorCodeDelegate(InternalGetLastErrorCode);
				GetLastErrorHandler = new GetLastErrorDelegate(InternalGetLastError);
				SetLastErrorAndCodeHandler = new SetLastErrorAndCodeDelegate(InternalSetLastErrorAndCode);
				GetEventErrorCodeHandler = new GetEventErrorCodeDelegate(InternalGetEventErrorCode);
				GetEventErrorHandler = new GetEventErrorDelegate(InternalGetEventError);
				SetEventErrorAndCodeHandler = new SetEventErrorAndCodeDelegate(InternalSetEventErrorAndCode);
			}
			else
			{
				// Mac platforms are refused; every other platform that reaches this branch binds
				// the named-library imports.
				if (PlatformProbe.IsMacOS() || PlatformProbe.IsMacCatalyst())
				{
					throw new NativeException(-1, "Fatal error: CBFS is not available on macOS");
				}
				// Each import is wrapped in a new delegate instance on every construction. The
				// static fields therefore always hold the binding chosen by the most recent
				// constructor.
				CreateHandler = new CreateDelegate(WindowsCreate);
				DestroyHandler = new DestroyDelegate(WindowsDestroy);
				CheckIndexHandler = new CheckIndexDelegate(WindowsCheckIndex);
				GetIntHandler = new GetIntDelegate(WindowsGetInt);
				GetCountHandler = new GetCountDelegate(WindowsGetCount);
				GetInt64Handler = new GetInt64Delegate(WindowsGetInt64);
				GetBoolHandler = new GetBoolDelegate(WindowsGetBool);
				GetAnsiStringHandler = new GetAnsiStringDelegate(WindowsGetAnsiString);
				GetUnicodeStringHandler = new GetUnicodeStringDelegate(WindowsGetUnicodeString);
				GetBufferHandler = new GetBufferDelegate(WindowsGetBuffer);
				SetIntHandler = new SetIntDelegate(WindowsSetInt);
				SetCountHandler = new SetCountDelegate(WindowsSetCount);
				SetInt64Handler = new SetInt64Delegate(WindowsSetInt64);
				SetBoolHandler = new SetBoolDelegate(WindowsSetBool);
				SetAnsiStringHandler = new SetAnsiStringDelegate(WindowsSetAnsiString);
				SetUnicodeStringHandler = new SetUnicodeStringDelegate(WindowsSetUnicodeString);
				SetPointerHandler = new SetPointerDelegate(WindowsSetPointer);
				DoHandler = new DoDelegate(WindowsDo);
				GetEventStringHandler = new GetEventStringDelegate(WindowsEventString);
				GetEventStringUnicodeHandler = new GetEventStringUnicodeDelegate(WindowsEventStringUnicode);
				GetLastErrorCodeHandler = new GetLastErrorCodeDelegate(WindowsGetLastErrorCode);
				GetLastErrorHandler = new GetLastErrorDelegate(WindowsGetLastError);
				SetLastErrorAndCodeHandler = new SetLastErrorAndCodeDelegate(WindowsSetLastErrorAndCode);
				GetEventErrorCodeHandler = new GetEventErrorCodeDelegate(WindowsGetEventErrorCode);
				GetEventErrorHandler = new GetEventErrorDelegate(WindowsGetEventError);
				SetEventErrorAndCodeHandler = new SetEventErrorAndCodeDelegate(WindowsSetEventErrorAndCode);
			}
			// A null owner is accepted and leaves every callback inert. An owner that is not an
			// event sink throws InvalidCastException here, before any native object exists.
			_eventSink = (CbfsEventSink)owner;
			// The handle has to exist before Create, because its IntPtr is the context that native
			// code passes back to DispatchCallback on every event.
			_handle = GCHandle.Alloc(this);
			// Create receives a null key. The options argument is 1 on Windows and 0 elsewhere,
			// taken from the cached IsNonWindows answer.
			_nativeObject = CreateHandler(_callback, GCHandle.ToIntPtr(_handle), null, !IsNonWindows() ? 1 : 0);
			// A zero pointer means native creation failed. The exception is thrown with the
			// GCHandle still allocated.
			if (_nativeObject == IntPtr.Zero)
			{
				throw new NativeException(-1, "Fatal error: cannot create internal object.");
			}
			// The key is passed afterward as ANSI string property 8007 on every platform, using
			// the handler bound above.
			SetAnsiStringHandler(_nativeObject, 8007, 0, key, 0);
			// Built last, so each operation object receives a wrapper whose native object already
			// exists.
			_fileOperations = new FileOperations(this);
			_volumeOperations = new VolumeOperations(this);
			_quotaOperations = new QuotaOperations(this);
			_streamOperations = new StreamOperations(this);
		}

		/// <summary>
		/// Asks RuntimeInformation once and caches the answer, with null meaning "not computed
		/// yet". Two threads racing here compute and store the same value.
		/// </summary>
		private static bool IsNonWindows()
		{
			if (!_isNonWindows.HasValue)
			{
				_isNonWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			}
			return _isNonWindows.Value;
		}

		/// <summary>
		/// Suppressing finalization after the release keeps the finalizer from repeating the work;
		/// ReleaseHandle would ignore a second call anyway.
		/// </summary>
		public void Dispose()
		{
			ReleaseHandle(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposing flag does not change what happens. The first call destroys the native
		/// object if one exists, zeroes the pointer so accessors fall back to defaults, and frees
		/// the GCHandle. Later calls only set `_disposed` again.
		/// </summary>
		public void ReleaseHandle(bool disposing)
		{
			if (!_disposed)
			{
				// Inside the lock the pointer is destroyed and zeroed together, so two concurrent
				// releases of the same instance call Destroy at most once for a given pointer.
				lock (this)
				{
					if (_nativeObject != IntPtr.Zero)
					{
						DestroyHandler(_nativeObject);
					}
					_nativeObject = IntPtr.Zero;
					// IsAllocated guards the free, because GCHandle.Free on a handle that is no
					// longer allocated throws InvalidOperationException.
					if (_handle.IsAllocated)
					{
						_handle.Free();
					}
				}
			}
			_disposed = true;
		}

		/// <summary>
		/// The native parameter points at a 32-bit stream id, which is read and looked up in
		/// `_streams`. An unknown id gives null.
		/// </summary>
		internal Stream GetStreamFromPointer(IntPtr pointer)
		{
			return GetStream(Marshal.ReadInt32(pointer));
		}

		/// <summary>
		/// TryGetValue leaves stream as null when the id is absent, so callers get null rather than
		/// an exception.
		/// </summary>
		internal Stream GetStream(int id)
		{
			Stream stream = null;
			_streams.TryGetValue(id, out stream);
			return stream;
		}

		/// <summary>
		/// Entry point native code calls for every event. context is the GCHandle IntPtr given to
		/// Create, eventId selects the action, and parameters and sizes are parallel arrays of
		/// paramCount slots. The return value is the event-error code read after handling, so a
		/// handler reports failure by leaving a nonzero code there.
		/// </summary>
		internal static unsafe int DispatchCallback(IntPtr context, int eventId, int paramCount, IntPtr* parameters, int* sizes)
		{
			// Resolves the owning instance from the handle. A callback for an owner with no event
			// sink returns 0 and touches nothing else.
			TorbeLor owner = (TorbeLor)GCHandle.FromIntPtr(context).Target;
			if (owner == null || owner._eventSink == null)
			{
				return 0;
			}
			// Pairs with EndThreadAffinity below, which runs even when a handler throws.
			Thread.BeginThreadAffinity();
			try {
			switch (eventId)
			{
				// Read request. parameters[0] points at a stream id, and sizes[1] is the capacity
				// of the native buffer at parameters[1]. Example: with a capacity of 4096 and 100
				// bytes left in the stream, sizes[1] becomes 100 and all 4096 array bytes are
				// copied, of which only the first 100 are data.
				case 500:
				{
					// An unknown id gives a null stream here and in the other stream cases except
					// close. The method call on it then throws NullReferenceException, and the
					// catch below turns that into code -1.
					Stream stream = owner.GetStreamFromPointer(parameters[0]);
					byte[] buffer = new byte[sizes[1]];
					sizes[1] = stream.Read(buffer, 0, buffer.Length);
					Marshal.Copy(buffer, 0, parameters[1], buffer.Length);
					break;
				}
				// Write request. sizes[1] bytes are copied out of native memory, written in full,
				// and the same count is reported back in sizes[1].
				case 501:
				{
					Stream stream = owner.GetStreamFromPointer(parameters[0]);
					byte[] buffer = new byte[sizes[1]];
					Marshal.Copy(parameters[1], buffer, 0, sizes[1]);
					stream.Write(buffer, 0, buffer.Length);
					sizes[1] = buffer.Length;
					break;
				}
				// Seek request. parameters[1] is an in/out 64-bit slot that holds the offset on
				// entry and receives the new position. parameters[2] holds the SeekOrigin as an
				// int: 0 Begin, 1 Current, 2 End. Example: offset -10 with origin 2 on a 100-byte
				// stream writes 90 back.
				case 502:
				{
					Stream stream = owner.GetStreamFromPointer(parameters[0]);
					long offset = Marshal.ReadInt64(parameters[1]);
					SeekOrigin origin = (SeekOrigin)Marshal.ReadInt32(parameters[2]);
					Marshal.WriteInt64(parameters[1], stream.Seek(offset, origin));
					break;
				}
				// Flush request for the stream named by the id in parameters[0].
				case 503:
					owner.GetStreamFromPointer(parameters[0]).Flush();
					break;
				// Close is the only stream case that checks for a missing stream. An unknown id is
				// skipped instead of raising an error.
				case 504:
				{
					Stream stream = owner.GetStreamFromPointer(parameters[0]);
					if (stream != null)
					{
						stream.Close();
					}
					break;
				}
				// Length request, written as 64 bits into parameters[1]. A stream that cannot
				// report its length throws NotSupportedException, and the catch below records it
				// as code -1.
				case 506:
				{
					Stream stream = owner.GetStreamFromPointer(parameters[0]);
					Marshal.WriteInt64(parameters[1], stream.Length);
					break;
				}
				// Event ids 1 to 58 go to the sink's matching Fire method with the raw count and
				// arrays. Those methods decode the parameters and may set the event error
				// themselves.
				case 1: owner._eventSink.FireCanFileBeDeleted(paramCount, parameters, sizes); break;
				case 2: owner._eventSink.FireCleanupFile(paramCount, parameters, sizes); break;
				case 3: owner._eventSink.FireCloseDirectoryEnumeration(paramCount, parameters, sizes); break;
				case 4: owner._eventSink.FireCloseFile(paramCount, parameters, sizes); break;
				case 5: owner._eventSink.FireCloseHardLinksEnumeration(paramCount, parameters, sizes); break;
				case 6: owner._eventSink.FireCloseNamedStreamsEnumeration(paramCount, parameters, sizes); break;
				case 7: owner._eventSink.FireCloseQuotasEnumeration(paramCount, parameters, sizes); break;
				case 8: owner._eventSink.FireCreateFile(paramCount, parameters, sizes); break;
				case 9: owner._eventSink.FireCreateHardLink(paramCount, parameters, sizes); break;
				case 10: owner._eventSink.FireDeleteFile(paramCount, parameters, sizes); break;
				case 11: owner._eventSink.FireDeleteObjectId(paramCount, parameters, sizes); break;
				case 12: owner._eventSink.FireDeleteReparsePoint(paramCount, parameters, sizes); break;
				case 13: owner._eventSink.FireEjected(paramCount, parameters, sizes); break;
				case 14: owner._eventSink.FireEnumerateDirectory(paramCount, parameters, sizes); break;
				case 15: owner._eventSink.FireEnumerateHardLinks(paramCount, parameters, sizes); break;
				case 16: owner._eventSink.FireEnumerateNamedStreams(paramCount, parameters, sizes); break;
				case 17: owner._eventSink.FireError(paramCount, parameters, sizes); break;
				case 18: owner._eventSink.FireFlushFile(paramCount, parameters, sizes); break;
				case 19: owner._eventSink.FireFsctl(paramCount, parameters, sizes); break;
				case 20: owner._eventSink.FireGetDefaultQuotaInfo(paramCount, parameters, sizes); break;
				case 21: owner._eventSink.FireGetFileInfo(paramCount, parameters, sizes); break;
				case 22: owner._eventSink.FireGetFileNameByFileId(paramCount, parameters, sizes); break;
				case 23: owner._eventSink.FireGetFileSecurity(paramCount, parameters, sizes); break;
				case 24: owner._eventSink.FireGetObjectId(paramCount, parameters, sizes); break;
				case 25: owner._eventSink.FireGetReparsePoint(paramCount, parameters, sizes); break;
				case 26: owner._eventSink.FireGetVolumeId(paramCount, parameters, sizes); break;
				case 27: owner._eventSink.FireGetVolumeLabel(paramCount, parameters, sizes); break;
				case 28: owner._eventSink.FireGetVolumeSize(paramCount, parameters, sizes); break;
				case 29: owner._eventSink.FireIoctl(paramCount, parameters, sizes); break;
				case 30: owner._eventSink.FireIsDirectoryEmpty(paramCount, parameters, sizes); break;
				case 31: owner._eventSink.FireLockFile(paramCount, parameters, sizes); break;
				case 32: owner._eventSink.FireMount(paramCount, parameters, sizes); break;
				case 33: owner._eventSink.FireOffloadReadFile(paramCount, parameters, sizes); break;
				case 34: owner._eventSink.FireOffloadWriteFile(paramCount, parameters, sizes); break;
				case 35: owner._eventSink.FireOpenFile(paramCount, parameters, sizes); break;
				case 36: owner._eventSink.FireQueryAllocatedRanges(paramCount, parameters, sizes); break;
				case 37: owner._eventSink.FireQueryCompressionInfo(paramCount, parameters, sizes); break;
				case 38: owner._eventSink.FireQueryEa(paramCount, parameters, sizes); break;
				case 39: owner._eventSink.FireQueryQuotas(paramCount, parameters, sizes); break;
				case 40: owner._eventSink.FireReadFile(paramCount, parameters, sizes); break;
				case 41: owner._eventSink.FireRenameOrMoveFile(paramCount, parameters, sizes); break;
				case 42: owner._eventSink.FireSetAllocationSize(paramCount, parameters, sizes); break;
				case 43: owner._eventSink.FireSetDefaultQuotaInfo(paramCount, parameters, sizes); break;
				case 44: owner._eventSink.FireSetEa(paramCount, parameters, sizes); break;
				case 45: owner._eventSink.FireSetFileAttributes(paramCount, parameters, sizes); break;
				case 46: owner._eventSink.FireSetFileSecurity(paramCount, parameters, sizes); break;
				case 47: owner._eventSink.FireSetFileSize(paramCount, parameters, sizes); break;
				case 48: owner._eventSink.FireSetObjectId(paramCount, parameters, sizes); break;
				case 49: owner._eventSink.FireSetQuotas(paramCount, parameters, sizes); break;
				case 50: owner._eventSink.FireSetReparsePoint(paramCount, parameters, sizes); break;
				case 51: owner._eventSink.FireSetValidDataLength(paramCount, parameters, sizes); break;
				case 52: owner._eventSink.FireSetVolumeLabel(paramCount, parameters, sizes); break;
				case 53: owner._eventSink.FireUnlockFile(paramCount, parameters, sizes); break;
				case 54: owner._eventSink.FireUnmount(paramCount, parameters, sizes); break;
				case 55: owner._eventSink.FireWorkerThreadCreation(paramCount, parameters, sizes); break;
				case 56: owner._eventSink.FireWorkerThreadTermination(paramCount, parameters, sizes); break;
				case 57: owner._eventSink.FireWriteFile(paramCount, parameters, sizes); break;
				case 58: owner._eventSink.FireZeroizeFileRange(paramCount, parameters, sizes); break;
				// Id 505 is accepted with no action. Any id not listed also falls through with no
				// action, and the return is still the current event-error code.
				case 505:
					break;
			}
			} catch (Exception ex) {
				// Exceptions are stored as the event error instead of propagating into native
				// code. A NativeException keeps its own code, and any other exception becomes code
				// -1 with its message.
				owner.SetLastError(ex as NativeException ?? new NativeException(-1, ex.Message));
			} finally {
				Thread.EndThreadAffinity();
			}
			// Read after the try block, so the return reflects both a failure recorded by the
			// catch and any code a handler set through SetLastError.
			return owner.ReadEventErrorCode(owner._nativeObject);
		}

		/// <summary>
		/// Property 8000 is read as a code page. Any failure returns null, including an unknown
		/// code page, which makes Encoding.GetEncoding throw.
		/// </summary>
		internal unsafe string GetEncodingName()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return null;
			}
			try
			{
				int codePage = GetIntHandler(_nativeObject, 8000, 0, 0, null);
				// Example: code page 0 on a non-Windows system becomes 28591. Code page 0 on
				// Windows stays 0, and Encoding.GetEncoding(0) returns the default encoding.
				if (codePage == 0 && IsNonWindows())
				{
					codePage = 28591;
				}
				return Encoding.GetEncoding(codePage).BodyName;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Reads ANSI string property 8001 on every platform. The error code is checked before the
		/// pointer is decoded, so a failed call throws instead of returning text.
		/// </summary>
		internal unsafe string GetConfiguration()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return null;
			}
			IntPtr value = GetAnsiStringHandler(_nativeObject, 8001, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Writes property 8001 as ANSI on every platform, unlike the numbered string properties
		/// that switch to Unicode on Windows. With no native object the value is dropped.
		/// </summary>
		internal void SetConfiguration(string value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetAnsiStringHandler(_nativeObject, 8001, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Raw getter with neither the zero-pointer check nor the error check. It returns exactly
		/// what the native Get yields for the given id and index.
		/// </summary>
		private unsafe int ReadInt(int propertyId, int index)
		{
			return GetIntHandler(_nativeObject, propertyId, index, 0, null);
		}

		/// <summary>
		/// Template for the int getters below. With no native object it returns 0. Otherwise it
		/// reads property 1 at index 0 and then asks for the last-error code, since an int return
		/// cannot signal failure. A nonzero code throws with the native message.
		/// </summary>
		internal unsafe int GetIntProperty1()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 1, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Template for the setters below. With no native object the write is dropped silently.
		/// Otherwise the Set return is itself the error code, and a nonzero value throws with the
		/// last-error message; the trailing 0 is the unused byte length.
		/// </summary>
		internal void SetIntProperty1(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 1, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed variant: the caller's index goes to native code as the array index. No range
		/// check is made here, so a bad index is judged on the native side.
		/// </summary>
		internal unsafe int GetIntProperty2(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 2, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes one element of int array property 2. The index passes through unchecked and the
		/// value travels as a plain int.
		/// </summary>
		internal void SetIntProperty2(int index, int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 2, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Bool getters default to false with no native object. The native return is read as a
		/// one-byte bool, and the error code is then checked exactly as for ints.
		/// </summary>
		internal unsafe bool GetBoolProperty3(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 3, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes element index of bool property 3, marshalled as one byte. A nonzero return
		/// throws.
		/// </summary>
		internal void SetBoolProperty3(int index, bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 3, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed int property 4, read with the same 0 default and post-call error check as
		/// property 2.
		/// </summary>
		internal unsafe int GetIntProperty4(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 4, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes element index of int property 4. A failed write throws with the last-error
		/// message.
		/// </summary>
		internal void SetIntProperty4(int index, int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 4, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// String getters choose the wire format by platform. Non-Windows asks the ANSI export for
		/// property 5, and Windows asks the Unicode export for 10005, the same id plus 10000. With
		/// no native object it returns an empty string rather than null.
		/// </summary>
		internal unsafe string GetStringProperty5(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return "";
			}
			IntPtr value = IsNonWindows() ? GetAnsiStringHandler(_nativeObject, 5, index, 0, null) : GetUnicodeStringHandler(_nativeObject, 10005, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			// The decoder has to match the export chosen above, so the same platform test picks
			// PtrToStringUni on Windows and PtrToStringAnsi elsewhere.
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Same 5 and 10005 split as the getter. The marshaller sends a temporary null-terminated
		/// copy in the matching encoding, and a null value reaches native code as a null pointer.
		/// </summary>
		internal void SetStringProperty5(int index, string value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = IsNonWindows() ? SetAnsiStringHandler(_nativeObject, 5, index, value, 0) : SetUnicodeStringHandler(_nativeObject, 10005, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 6, read at index 0.
		/// </summary>
		internal unsafe int GetIntProperty6()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 6, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes scalar int property 6. It is a no-op when the native object is gone.
		/// </summary>
		internal void SetIntProperty6(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 6, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed int property 7. As with every getter, the value is returned only after the error
		/// code reads zero.
		/// </summary>
		internal unsafe int GetIntProperty7(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 7, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes element index of int property 7.
		/// </summary>
		internal void SetIntProperty7(int index, int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 7, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed bool property 8. It returns false with no native object, which matches the value
		/// a cleared flag would show.
		/// </summary>
		internal unsafe bool GetBoolProperty8(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 8, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes element index of bool property 8.
		/// </summary>
		internal void SetBoolProperty8(int index, bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 8, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed int property 9.
		/// </summary>
		internal unsafe int GetIntProperty9(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 9, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes element index of int property 9. A nonzero Set result throws.
		/// </summary>
		internal void SetIntProperty9(int index, int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 9, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed string property, 10 on non-Windows and 10010 on Windows. The index is forwarded
		/// to both exports unchanged.
		/// </summary>
		internal unsafe string GetStringProperty10(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return "";
			}
			IntPtr value = IsNonWindows() ? GetAnsiStringHandler(_nativeObject, 10, index, 0, null) : GetUnicodeStringHandler(_nativeObject, 10010, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Writes element index of string property 10 or 10010, encoded to match the platform.
		/// </summary>
		internal void SetStringProperty10(int index, string value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = IsNonWindows() ? SetAnsiStringHandler(_nativeObject, 10, index, value, 0) : SetUnicodeStringHandler(_nativeObject, 10010, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 11, read at index 0.
		/// </summary>
		internal unsafe bool GetBoolProperty11()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 11, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes scalar bool property 11.
		/// </summary>
		internal void SetBoolProperty11(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 11, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Count properties go through GetCountHandler, which maps to the same Get export as the
		/// ints. The result is a plain int with the same 0 default and error check.
		/// </summary>
		internal unsafe int GetCountProperty12()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetCountHandler(_nativeObject, 12, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes count property 12 through SetCountHandler. How the native side responds to a
		/// changed count is decided there.
		/// </summary>
		internal void SetCountProperty12(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetCountHandler(_nativeObject, 12, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar string property 13, or 10013 on Windows. It returns an empty string when the
		/// native object is gone.
		/// </summary>
		internal unsafe string GetStringProperty13()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return "";
			}
			IntPtr value = IsNonWindows() ? GetAnsiStringHandler(_nativeObject, 13, 0, 0, null) : GetUnicodeStringHandler(_nativeObject, 10013, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Writes scalar string property 13 or 10013.
		/// </summary>
		internal void SetStringProperty13(string value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = IsNonWindows() ? SetAnsiStringHandler(_nativeObject, 13, 0, value, 0) : SetUnicodeStringHandler(_nativeObject, 10013, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 14.
		/// </summary>
		internal unsafe bool GetBoolProperty14()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 14, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 14.
		/// </summary>
		internal void SetBoolProperty14(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 14, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 15.
		/// </summary>
		internal unsafe bool GetBoolProperty15()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 15, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 15.
		/// </summary>
		internal void SetBoolProperty15(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 15, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 16.
		/// </summary>
		internal unsafe int GetIntProperty16()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 16, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes int property 16.
		/// </summary>
		internal void SetIntProperty16(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 16, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 17.
		/// </summary>
		internal unsafe int GetIntProperty17()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 17, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes int property 17.
		/// </summary>
		internal void SetIntProperty17(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 17, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// 64-bit getter. The value arrives through the pointer to the local, which starts at 0, so
		/// a call that writes nothing still yields 0. The IntPtr return is ignored, and the error
		/// code alone decides success.
		/// </summary>
		internal unsafe long GetLongProperty18()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0L;
			}
			long value = 0L;
			GetInt64Handler(_nativeObject, 18, 0, 0, &value);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// value is a by-value parameter, so passing it by ref gives native code a pointer to this
		/// method's own copy rather than to the caller's variable.
		/// </summary>
		internal void SetLongProperty18(long value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetInt64Handler(_nativeObject, 18, 0, ref value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 19.
		/// </summary>
		internal unsafe bool GetBoolProperty19()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 19, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 19.
		/// </summary>
		internal void SetBoolProperty19(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 19, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 20.
		/// </summary>
		internal unsafe int GetIntProperty20()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 20, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes int property 20.
		/// </summary>
		internal void SetIntProperty20(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 20, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 21.
		/// </summary>
		internal unsafe int GetIntProperty21()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 21, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes int property 21.
		/// </summary>
		internal void SetIntProperty21(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 21, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 22. It uses the same out-pointer pattern as property 18, with
		/// the caller's index added.
		/// </summary>
		internal unsafe long GetLongProperty22(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0L;
			}
			long value = 0L;
			GetInt64Handler(_nativeObject, 22, index, 0, &value);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes element index of 64-bit property 22 by reference.
		/// </summary>
		internal void SetLongProperty22(int index, long value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetInt64Handler(_nativeObject, 22, index, ref value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed int property 23.
		/// </summary>
		internal unsafe int GetIntProperty23(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 23, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes element index of int property 23.
		/// </summary>
		internal void SetIntProperty23(int index, int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 23, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed string property 24, or 10024 on Windows.
		/// </summary>
		internal unsafe string GetStringProperty24(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return "";
			}
			IntPtr value = IsNonWindows() ? GetAnsiStringHandler(_nativeObject, 24, index, 0, null) : GetUnicodeStringHandler(_nativeObject, 10024, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Writes element index of string property 24 or 10024.
		/// </summary>
		internal void SetStringProperty24(int index, string value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = IsNonWindows() ? SetAnsiStringHandler(_nativeObject, 24, index, value, 0) : SetUnicodeStringHandler(_nativeObject, 10024, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 25.
		/// </summary>
		internal unsafe bool GetBoolProperty25()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 25, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 25.
		/// </summary>
		internal void SetBoolProperty25(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 25, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 26.
		/// </summary>
		internal unsafe int GetIntProperty26()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 26, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes int property 26.
		/// </summary>
		internal void SetIntProperty26(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 26, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 27.
		/// </summary>
		internal unsafe int GetIntProperty27()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 27, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes int property 27.
		/// </summary>
		internal void SetIntProperty27(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 27, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed bool property 28.
		/// </summary>
		internal unsafe bool GetBoolProperty28(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 28, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes element index of bool property 28.
		/// </summary>
		internal void SetBoolProperty28(int index, bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 28, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed string property 29, or 10029 on Windows.
		/// </summary>
		internal unsafe string GetStringProperty29(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return "";
			}
			IntPtr value = IsNonWindows() ? GetAnsiStringHandler(_nativeObject, 29, index, 0, null) : GetUnicodeStringHandler(_nativeObject, 10029, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Writes element index of string property 29 or 10029.
		/// </summary>
		internal void SetStringProperty29(int index, string value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = IsNonWindows() ? SetAnsiStringHandler(_nativeObject, 29, index, value, 0) : SetUnicodeStringHandler(_nativeObject, 10029, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed int property 30.
		/// </summary>
		internal unsafe int GetIntProperty30(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 30, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes element index of int property 30.
		/// </summary>
		internal void SetIntProperty30(int index, int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 30, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Indexed string property 31, or 10031 on Windows.
		/// </summary>
		internal unsafe string GetStringProperty31(int index)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return "";
			}
			IntPtr value = IsNonWindows() ? GetAnsiStringHandler(_nativeObject, 31, index, 0, null) : GetUnicodeStringHandler(_nativeObject, 10031, index, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Writes element index of string property 31 or 10031.
		/// </summary>
		internal void SetStringProperty31(int index, string value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = IsNonWindows() ? SetAnsiStringHandler(_nativeObject, 31, index, value, 0) : SetUnicodeStringHandler(_nativeObject, 10031, index, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 32.
		/// </summary>
		internal unsafe int GetIntProperty32()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 32, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes int property 32.
		/// </summary>
		internal void SetIntProperty32(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 32, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 33.
		/// </summary>
		internal unsafe int GetIntProperty33()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 33, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes int property 33.
		/// </summary>
		internal void SetIntProperty33(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 33, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 34.
		/// </summary>
		internal unsafe bool GetBoolProperty34()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 34, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 34.
		/// </summary>
		internal void SetBoolProperty34(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 34, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 35.
		/// </summary>
		internal unsafe bool GetBoolProperty35()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 35, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 35.
		/// </summary>
		internal void SetBoolProperty35(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 35, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Second count property, 36, read through the count delegate with the int defaults.
		/// </summary>
		internal unsafe int GetCountProperty36()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetCountHandler(_nativeObject, 36, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes count property 36.
		/// </summary>
		internal void SetCountProperty36(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetCountHandler(_nativeObject, 36, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 37.
		/// </summary>
		internal unsafe int GetIntProperty37()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 37, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes int property 37.
		/// </summary>
		internal void SetIntProperty37(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 37, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar string property 38, or 10038 on Windows.
		/// </summary>
		internal unsafe string GetStringProperty38()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return "";
			}
			IntPtr value = IsNonWindows() ? GetAnsiStringHandler(_nativeObject, 38, 0, 0, null) : GetUnicodeStringHandler(_nativeObject, 10038, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Writes string property 38 or 10038.
		/// </summary>
		internal void SetStringProperty38(string value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = IsNonWindows() ? SetAnsiStringHandler(_nativeObject, 38, 0, value, 0) : SetUnicodeStringHandler(_nativeObject, 10038, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 39.
		/// </summary>
		internal unsafe bool GetBoolProperty39()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 39, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 39.
		/// </summary>
		internal void SetBoolProperty39(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 39, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar int property 40.
		/// </summary>
		internal unsafe int GetIntProperty40()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntHandler(_nativeObject, 40, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes int property 40.
		/// </summary>
		internal void SetIntProperty40(int value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetIntHandler(_nativeObject, 40, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 41. The bool accessors from here to property 57 differ only in
		/// their property id.
		/// </summary>
		internal unsafe bool GetBoolProperty41()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 41, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 41.
		/// </summary>
		internal void SetBoolProperty41(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 41, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 42.
		/// </summary>
		internal unsafe bool GetBoolProperty42()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 42, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 42.
		/// </summary>
		internal void SetBoolProperty42(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 42, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 43.
		/// </summary>
		internal unsafe bool GetBoolProperty43()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 43, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 43.
		/// </summary>
		internal void SetBoolProperty43(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 43, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 44.
		/// </summary>
		internal unsafe bool GetBoolProperty44()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 44, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 44.
		/// </summary>
		internal void SetBoolProperty44(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 44, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 45.
		/// </summary>
		internal unsafe bool GetBoolProperty45()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 45, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 45.
		/// </summary>
		internal void SetBoolProperty45(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 45, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 46.
		/// </summary>
		internal unsafe bool GetBoolProperty46()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 46, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 46.
		/// </summary>
		internal void SetBoolProperty46(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 46, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar 64-bit property 47. The value is read through the pointer to a zeroed local, as
		/// for property 18.
		/// </summary>
		internal unsafe long GetLongProperty47()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return 0L;
			}
			long value = 0L;
			GetInt64Handler(_nativeObject, 47, 0, 0, &value);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes 64-bit property 47 by reference.
		/// </summary>
		internal void SetLongProperty47(long value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetInt64Handler(_nativeObject, 47, 0, ref value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 48.
		/// </summary>
		internal unsafe bool GetBoolProperty48()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 48, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 48.
		/// </summary>
		internal void SetBoolProperty48(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 48, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 49.
		/// </summary>
		internal unsafe bool GetBoolProperty49()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 49, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 49.
		/// </summary>
		internal void SetBoolProperty49(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 49, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 50.
		/// </summary>
		internal unsafe bool GetBoolProperty50()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 50, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 50.
		/// </summary>
		internal void SetBoolProperty50(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 50, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 51.
		/// </summary>
		internal unsafe bool GetBoolProperty51()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 51, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 51.
		/// </summary>
		internal void SetBoolProperty51(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 51, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 52.
		/// </summary>
		internal unsafe bool GetBoolProperty52()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 52, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 52.
		/// </summary>
		internal void SetBoolProperty52(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 52, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 53.
		/// </summary>
		internal unsafe bool GetBoolProperty53()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 53, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 53.
		/// </summary>
		internal void SetBoolProperty53(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 53, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 54.
		/// </summary>
		internal unsafe bool GetBoolProperty54()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 54, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 54.
		/// </summary>
		internal void SetBoolProperty54(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 54, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 55.
		/// </summary>
		internal unsafe bool GetBoolProperty55()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 55, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 55.
		/// </summary>
		internal void SetBoolProperty55(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 55, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 56.
		/// </summary>
		internal unsafe bool GetBoolProperty56()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 56, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 56.
		/// </summary>
		internal void SetBoolProperty56(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 56, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Scalar bool property 57, the last of the numbered properties.
		/// </summary>
		internal unsafe bool GetBoolProperty57()
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBoolHandler(_nativeObject, 57, 0, 0, null);
			int error = GetLastErrorCodeHandler(_nativeObject);
			if (error != 0)
			{
				throw new NativeException(error, ReadLastError(_nativeObject));
			}
			return value;
		}

		/// <summary>
		/// Writes bool property 57.
		/// </summary>
		internal void SetBoolProperty57(bool value)
		{
			if (_nativeObject == IntPtr.Zero)
			{
				return;
			}
			int result = SetBoolHandler(_nativeObject, 57, 0, value, 0);
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Returns the instance built in the constructor. It is null only if construction did not
		/// finish.
		/// </summary>
		internal FileOperations GetFileOperations()
		{
			return _fileOperations;
		}

		internal VolumeOperations GetVolumeOperations()
		{
			return _volumeOperations;
		}

		internal QuotaOperations GetQuotaOperations()
		{
			return _quotaOperations;
		}

		internal StreamOperations GetStreamOperations()
		{
			return _streamOperations;
		}

		/// <summary>
		/// Template for the method calls below. The argument slots are stackalloc'd with one spare
		/// slot after the inputs for an output, and sizes are zeroed so native code sees no byte
		/// lengths. The method id is 2 on non-Windows and 10002 on Windows. With no native object
		/// the call is skipped and counts as success.
		/// </summary>
		public unsafe void InvokeMethod2(string text, int number, bool flag, int option)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			// Strings are copied to unmanaged memory in the platform's encoding. The added "\0"
			// sits before the terminator that StringToHGlobal appends itself, and a null text
			// becomes the non-null string "\0", so a valid buffer is still allocated.
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			// Ints and bools go straight into the pointer-sized slot. A bool is sent as 1 or 0.
			args[1] = (IntPtr)number;
			args[2] = (IntPtr)(flag ? 1 : 0);
			args[3] = (IntPtr)option;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 2 : 10002, 4, args, sizes, null) : 0;
			// The string buffer is freed before the result check, so it is released whether the
			// call succeeded or failed.
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				// The message comes from the last-error slot, read right after the failed call.
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Same argument layout as InvokeMethod2 (string, int, bool, int) with method id 3 or
		/// 10003.
		/// </summary>
		public unsafe void InvokeMethod3(string text, int number, bool flag, int option)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			args[2] = (IntPtr)(flag ? 1 : 0);
			args[3] = (IntPtr)option;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 3 : 10003, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// size is passed by address: it is written into its own 8-byte HGlobal block, so the full
		/// 64 bits arrive even where IntPtr is 32 bits wide. Both unmanaged blocks are freed after
		/// the call, and the method id is 4 or 10004 with three inputs.
		/// </summary>
		public unsafe void InvokeMethod4(string text, int number, long size)
		{
			IntPtr* args = stackalloc IntPtr[4];
			int* sizes = stackalloc int[4];
			for (int i = 0; i <= 3; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			args[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[2], size);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 4 : 10004, 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// No inputs, so cparam is 0. The single slot is left unset, and the method id is 5 or
		/// 10005.
		/// </summary>
		public unsafe void InvokeMethod5()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 5 : 10005, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Two names are answered locally from the last-error slot without a native call, the code
		/// formatted with int.ToString. Any other name is passed as ANSI on every platform under
		/// method id 6, which has no Windows variant. The result is decoded as ANSI from slot 1,
		/// the slot after the single input.
		/// </summary>
		public unsafe string GetNamedValue(string name)
		{
			if (name == "LastError")
			{
				return ReadLastError(_nativeObject);
			}
			if (name == "LastErrorCode")
			{
				return ReadLastErrorCode(_nativeObject).ToString();
			}
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.StringToHGlobalAnsi(name + "\0");
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, 6, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return Marshal.PtrToStringAnsi(args[1]);
		}

		/// <summary>
		/// No inputs, method id 7 or 10007. The only outcome is success or a thrown
		/// NativeException.
		/// </summary>
		public unsafe void InvokeMethod7()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 7 : 10007, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// No inputs, method id 8 or 10008.
		/// </summary>
		public unsafe void InvokeMethod8()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 8 : 10008, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// The flag travels as 1 or 0 in the first slot, with method id 9 or 10009.
		/// </summary>
		public unsafe void InvokeMethod9(bool flag)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)(flag ? 1 : 0);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 9 : 10009, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// The flag travels as 1 or 0 in the first slot, with method id 10 or 10010.
		/// </summary>
		public unsafe void InvokeMethod10(bool flag)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)(flag ? 1 : 0);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 10 : 10010, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// No inputs, method id 11 or 10011.
		/// </summary>
		public unsafe void InvokeMethod11()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 11 : 10011, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// A string and an int, method id 12 or 10012. Only the string needs freeing, since the int
		/// sits directly in its slot.
		/// </summary>
		public unsafe void InvokeMethod12(string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 12 : 10012, 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Bool results follow a fixed convention: native code writes into the slot after the
		/// inputs, here args[3], and any nonzero pointer value counts as true. Both string buffers
		/// are freed before the result is checked.
		/// </summary>
		public unsafe bool InvokeMethod13(string first, string second, bool flag)
		{
			IntPtr* args = stackalloc IntPtr[4];
			int* sizes = stackalloc int[4];
			for (int i = 0; i <= 3; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			args[2] = (IntPtr)(flag ? 1 : 0);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 13 : 10013, 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return args[3] != IntPtr.Zero;
		}

		/// <summary>
		/// Each 64-bit value gets its own 8-byte block, in args[1] and args[2]. Together with the
		/// string, three unmanaged blocks are freed after the call.
		/// </summary>
		public unsafe void InvokeMethod14(string text, long first, long second, bool flag)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[1], first);
			args[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[2], second);
			args[3] = (IntPtr)(flag ? 1 : 0);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 14 : 10014, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// The int result comes back in args[2]. Masking with 4294967295 keeps the low 32 bits, and
		/// the unchecked cast then reinterprets them as signed. Example: a slot holding 4294967295
		/// becomes -1.
		/// </summary>
		public unsafe int InvokeMethod15(string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 15 : 10015, 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return (int)(args[2].ToInt64() & 4294967295L);
		}

		/// <summary>
		/// String result: native code leaves a string pointer in args[0]. It is decoded in the
		/// platform's encoding and is not freed here.
		/// </summary>
		public unsafe string InvokeMethod16()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 16 : 10016, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(args[0]);
			}
			return Marshal.PtrToStringAnsi(args[0]);
		}

		/// <summary>
		/// The long input goes by address in args[0], and the int result is read from args[1] with
		/// the low-32-bit mask.
		/// </summary>
		public unsafe int InvokeMethod17(long value)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 17 : 10017, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return (int)(args[1].ToInt64() & 4294967295L);
		}

		/// <summary>
		/// The long input goes by address in args[0]. A string result is read from args[1] in the
		/// platform's encoding.
		/// </summary>
		public unsafe string InvokeMethod18(long value)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 18 : 10018, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(args[1]);
			}
			return Marshal.PtrToStringAnsi(args[1]);
		}

		/// <summary>
		/// The long input goes by address, and the int result comes from args[1], with method id 19
		/// or 10019.
		/// </summary>
		public unsafe int InvokeMethod19(long value)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 19 : 10019, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return (int)(args[1].ToInt64() & 4294967295L);
		}

		/// <summary>
		/// The long result arrives through the pllVal pointer into returned rather than through an
		/// args slot. It stays 0 when no native object exists.
		/// </summary>
		public unsafe long InvokeMethod20(long value)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			long returned = 0L;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 20 : 10020, 1, args, sizes, &returned) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return returned;
		}

		/// <summary>
		/// A string and an int in, a 64-bit result out through pllVal, with method id 21 or 10021.
		/// </summary>
		public unsafe long InvokeMethod21(string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			long returned = 0L;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 21 : 10021, 2, args, sizes, &returned) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return returned;
		}

		/// <summary>
		/// No inputs. The int result is read from args[0], the first slot, with the low-32-bit
		/// mask.
		/// </summary>
		public unsafe int InvokeMethod22()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 22 : 10022, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return (int)(args[0].ToInt64() & 4294967295L);
		}

		/// <summary>
		/// No inputs. A string result is read from args[0] in the platform's encoding.
		/// </summary>
		public unsafe string InvokeMethod23()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 23 : 10023, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(args[0]);
			}
			return Marshal.PtrToStringAnsi(args[0]);
		}

		/// <summary>
		/// No inputs, int result from args[0], method id 24 or 10024.
		/// </summary>
		public unsafe int InvokeMethod24()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 24 : 10024, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return (int)(args[0].ToInt64() & 4294967295L);
		}

		/// <summary>
		/// No inputs. The 64-bit result comes through pllVal, and 0 is returned when there is no
		/// native object.
		/// </summary>
		public unsafe long InvokeMethod25()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			long returned = 0L;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 25 : 10025, 0, args, sizes, &returned) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return returned;
		}

		/// <summary>
		/// A single string input, method id 26 or 10026. The buffer is freed before any error is
		/// thrown.
		/// </summary>
		public unsafe void InvokeMethod26(string text)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 26 : 10026, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Three strings, an int and an option make five inputs, so the int result is read from the
		/// sixth slot, args[5]. All three string buffers are freed before the result check.
		/// </summary>
		public unsafe int InvokeMethod27(string first, string second, string third, int number, int option)
		{
			IntPtr* args = stackalloc IntPtr[6];
			int* sizes = stackalloc int[6];
			for (int i = 0; i <= 5; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			args[2] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(third + "\0") : Marshal.StringToHGlobalUni(third + "\0");
			args[3] = (IntPtr)number;
			args[4] = (IntPtr)option;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 27 : 10027, 5, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return (int)(args[5].ToInt64() & 4294967295L);
		}

		/// <summary>
		/// A string input, with a bool result from args[1] where any nonzero value is true.
		/// </summary>
		public unsafe bool InvokeMethod28(string text)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 28 : 10028, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return args[1] != IntPtr.Zero;
		}

		/// <summary>
		/// A string input and a bool result from args[1], with method id 29 or 10029.
		/// </summary>
		public unsafe bool InvokeMethod29(string text)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 29 : 10029, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return args[1] != IntPtr.Zero;
		}

		/// <summary>
		/// A single int input in args[0], method id 30 or 10030.
		/// </summary>
		public unsafe void InvokeMethod30(int number)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)number;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 30 : 10030, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// The strings sit in args[0] and args[2] with an int between them. Only those two slots
		/// hold allocations to free, and the bool result comes from args[4].
		/// </summary>
		public unsafe bool InvokeMethod31(string first, int number, string second, bool flag)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = (IntPtr)number;
			args[2] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			args[3] = (IntPtr)(flag ? 1 : 0);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 31 : 10031, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return args[4] != IntPtr.Zero;
		}

		/// <summary>
		/// Three string inputs, each freed after the call, with a bool result from args[3].
		/// </summary>
		public unsafe bool InvokeMethod32(string first, string second, string third)
		{
			IntPtr* args = stackalloc IntPtr[4];
			int* sizes = stackalloc int[4];
			for (int i = 0; i <= 3; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			args[2] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(third + "\0") : Marshal.StringToHGlobalUni(third + "\0");
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 32 : 10032, 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return args[3] != IntPtr.Zero;
		}

		/// <summary>
		/// No inputs. The bool result is read from args[0], the first slot.
		/// </summary>
		public unsafe bool InvokeMethod33()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 33 : 10033, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return args[0] != IntPtr.Zero;
		}

		/// <summary>
		/// A string and an int, method id 34 or 10034.
		/// </summary>
		public unsafe void InvokeMethod34(string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 34 : 10034, 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// A string and an int, method id 35 or 10035.
		/// </summary>
		public unsafe void InvokeMethod35(string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 35 : 10035, 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// The argument order is int, string, int, long, so the allocations sit in args[1] and
		/// args[3], and only those two are freed.
		/// </summary>
		public unsafe void InvokeMethod36(int number, string text, int option, long size)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)number;
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[2] = (IntPtr)option;
			args[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[3], size);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 36 : 10036, 4, args, sizes, null) : 0;
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[3] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[3]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// No inputs, method id 37 or 10037.
		/// </summary>
		public unsafe void InvokeMethod37()
		{
			IntPtr* args = stackalloc IntPtr[1];
			int* sizes = stackalloc int[1];
			for (int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 37 : 10037, 0, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// A single int input, with a bool result from args[1].
		/// </summary>
		public unsafe bool InvokeMethod38(int number)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)number;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 38 : 10038, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return args[1] != IntPtr.Zero;
		}

		/// <summary>
		/// The long comes first, in its own 8-byte block, followed by a string and an int. Both
		/// allocations are freed, and the bool result is read from args[3].
		/// </summary>
		public unsafe bool InvokeMethod39(long value, string text, int number)
		{
			IntPtr* args = stackalloc IntPtr[4];
			int* sizes = stackalloc int[4];
			for (int i = 0; i <= 3; i++)
			{
				sizes[i] = 0;
			}
			args[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(args[0], value);
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[2] = (IntPtr)number;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 39 : 10039, 3, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return args[3] != IntPtr.Zero;
		}

		/// <summary>
		/// A single string input, method id 40 or 10040.
		/// </summary>
		public unsafe void InvokeMethod40(string text)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 40 : 10040, 1, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// A string, an int and two bools sent as 1 or 0. The bool result comes from args[4].
		/// </summary>
		public unsafe bool InvokeMethod41(string text, int number, bool first, bool second)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(text + "\0") : Marshal.StringToHGlobalUni(text + "\0");
			args[1] = (IntPtr)number;
			args[2] = (IntPtr)(first ? 1 : 0);
			args[3] = (IntPtr)(second ? 1 : 0);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 41 : 10041, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return args[4] != IntPtr.Zero;
		}

		/// <summary>
		/// Three strings and an int in. The int result is read from args[4] with the low-32-bit
		/// mask once the three buffers are freed.
		/// </summary>
		public unsafe int InvokeMethod42(string first, string second, string third, int number)
		{
			IntPtr* args = stackalloc IntPtr[5];
			int* sizes = stackalloc int[5];
			for (int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			args[2] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(third + "\0") : Marshal.StringToHGlobalUni(third + "\0");
			args[3] = (IntPtr)number;
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 42 : 10042, 4, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (args[2] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[2]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return (int)(args[4].ToInt64() & 4294967295L);
		}

		/// <summary>
		/// A single bool input sent as 1 or 0, method id 43 or 10043.
		/// </summary>
		public unsafe void InvokeMethod43(bool flag)
		{
			IntPtr* args = stackalloc IntPtr[2];
			int* sizes = stackalloc int[2];
			for (int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			args[0] = (IntPtr)(flag ? 1 : 0);
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 43 : 10043, 1, args, sizes, null) : 0;
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
		}

		/// <summary>
		/// Two strings in, both freed, with a bool result from args[2].
		/// </summary>
		public unsafe bool InvokeMethod44(string first, string second)
		{
			IntPtr* args = stackalloc IntPtr[3];
			int* sizes = stackalloc int[3];
			for (int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			args[0] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			args[1] = IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			int result = _nativeObject != IntPtr.Zero ? DoHandler(_nativeObject, IsNonWindows() ? 44 : 10044, 2, args, sizes, null) : 0;
			if (args[0] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[0]);
			}
			if (args[1] != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(args[1]);
			}
			if (result != 0)
			{
				throw new NativeException(result, ReadLastError(_nativeObject));
			}
			return args[2] != IntPtr.Zero;
		}

		/// <summary>
		/// Probes by calling the Android-named import with a zero object pointer. Only
		/// DllNotFoundException counts as absent. Any other exception, such as a missing entry
		/// point, still shows the file loaded, so the probe returns true.
		/// </summary>
		private bool IsAndroidLibraryAvailable()
		{
			try
			{
				AndroidSetAnsiString(IntPtr.Zero, 8007, 0, "", 0);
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
	}
}

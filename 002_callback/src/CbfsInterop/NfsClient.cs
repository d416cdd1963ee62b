/*
 * Wraps a native NFS client object from the torbelor library in a managed class. The constructor
 * picks one of five sets of P/Invoke bindings by platform and stores them in static delegate
 * fields. It then creates the native object, passing it a callback and a GCHandle to this
 * instance. Native code calls back into DispatchCallback, which forwards numbered events to an
 * IFileSystemEvents implementation or serves read, write, seek, flush, close and length requests
 * from the _streams table. Property accessors call the Get and Set exports, then check the native
 * last-error code and throw FuseException. Errors raised inside callbacks travel the other way,
 * through the separate event-error slot.
 */
using System;
using System.IO;
using System.Threading;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace CbfsInterop
{
	internal partial class NfsClient : IDisposable
	{
		#region P/Invoke Code

		/// <summary>
		/// Library names used by the bindings: a default name, two Linux file spellings, a macOS
		/// dylib, and __Internal, which resolves symbols linked into the host process itself. The
		/// DllImport attributes below spell these names out as literals.
		/// </summary>
		private const string LibraryDefault = "torbelor26";
		private const string LibraryLinux = "libtorbelor.so.26.0";
		private const string LibraryLinuxAlt = "libtorbelor.26.0.so";
		private const string LibraryMac = "libtorbelor.26.0.dylib";
		private const string LibraryInternal = "__Internal";

		static NfsClient() {
		}
		public void SetProviderName(string name) {
			ProviderName = name;
		}
		public void SetOptions(string options) {
			Options = options;
		}
		/// <summary>
		/// Creation export. It takes the callback sink, an opaque context pointer, a string (the
		/// constructor passes null) and an int option, and returns the native object handle; the
		/// constructor treats a zero result as failure. DispatchCallback casts its own first
		/// argument back to a GCHandle, so the context given here must be the handle allocated in
		/// the constructor.
		/// </summary>
		public delegate nint CreateObjectDelegate(CacheEventCallback pSink, nint pContext, string lpOemKey, int opts);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint CreateStd(CacheEventCallback p0, nint p1, string p2, int p3);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint CreateSo(CacheEventCallback p0, nint p1, string p2, int p3);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint CreateSoAlt(CacheEventCallback p0, nint p1, string p2, int p3);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint CreateDylib(CacheEventCallback p0, nint p1, string p2, int p3);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint CreateInternal(CacheEventCallback p0, nint p1, string p2, int p3);
		/// <summary>
		/// Every binding delegate is static, so all instances share one set, and each constructor
		/// call reassigns the whole set for the current platform. Calling any of them before an
		/// instance has been constructed finds them null.
		/// </summary>
		public static CreateObjectDelegate CreateObjectFn;
		public delegate int DestroyObjectDelegate(nint pObj);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int DestroyStd(nint p0);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int DestroySo(nint p0);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int DestroySoAlt(nint p0);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int DestroyDylib(nint p0);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int DestroyInternal(nint p0);
		public static DestroyObjectDelegate DestroyObjectFn;
		/// <summary>
		/// Takes an object handle, a property id and an array index, the same leading triple that
		/// every Get and Set export below takes.
		/// </summary>
		public delegate int CheckIndexDelegate(nint pObj, int propid, int arridx);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int CheckIndexStd(nint p0, int p1, int p2);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int CheckIndexSo(nint p0, int p1, int p2);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int CheckIndexSoAlt(nint p0, int p1, int p2);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int CheckIndexDylib(nint p0, int p1, int p2);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int CheckIndexInternal(nint p0, int p1, int p2);
		public static CheckIndexDelegate CheckIndexFn;
		/// <summary>
		/// Several delegates bind the same TorbeLor_NFS_Get export with different return types;
		/// the return type used decides how the native result is read.
		/// </summary>
		public unsafe delegate int GetIntegerDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerStd(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerSo(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerSoAlt(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerDylib(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerInternal(nint p0, int p1, int p2, int p3, long* p4);
		public static GetIntegerDelegate GetIntegerFn;
		public unsafe delegate int GetIntegerAltDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerAltStd(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerAltSo(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerAltSoAlt(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerAltDylib(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GetIntegerAltInternal(nint p0, int p1, int p2, int p3, long* p4);
		public static GetIntegerAltDelegate GetIntegerAltFn;
		/// <summary>
		/// Declared to return a pointer-sized value, but the 64-bit result arrives through pllVal:
		/// GetInt64Slot3 passes the address of a local and ignores what the call returns.
		/// </summary>
		public unsafe delegate nint GetInt64Delegate(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetInt64Std(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetInt64So(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetInt64SoAlt(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetInt64Dylib(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetInt64Internal(nint p0, int p1, int p2, int p3, long* p4);
		public static GetInt64Delegate GetInt64Fn;
		/// <summary>
		/// The return value uses the default P/Invoke Boolean marshalling, a 4-byte native value
		/// where any nonzero value becomes true.
		/// </summary>
		public unsafe delegate bool GetBoolDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GetBoolStd(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GetBoolSo(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GetBoolSoAlt(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GetBoolDylib(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GetBoolInternal(nint p0, int p1, int p2, int p3, long* p4);
		public static GetBoolDelegate GetBoolFn;
		/// <summary>
		/// Returns a pointer to a native narrow string; the accessors turn it into a managed string
		/// with Marshal.PtrToStringAnsi and do not free it.
		/// </summary>
		public unsafe delegate nint GetStringAnsiDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringAnsiStd(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringAnsiSo(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringAnsiSoAlt(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringAnsiDylib(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringAnsiInternal(nint p0, int p1, int p2, int p3, long* p4);
		public static GetStringAnsiDelegate GetStringAnsiFn;
		/// <summary>
		/// Unicode twin of the string getter. On Windows the slot accessors call it with the
		/// property id plus 10000 and decode the result with Marshal.PtrToStringUni.
		/// </summary>
		public unsafe delegate nint GetStringUnicodeDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringUnicodeStd(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringUnicodeSo(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringUnicodeSoAlt(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringUnicodeDylib(nint p0, int p1, int p2, int p3, long* p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetStringUnicodeInternal(nint p0, int p1, int p2, int p3, long* p4);
		public static GetStringUnicodeDelegate GetStringUnicodeFn;
		/// <summary>
		/// Unlike the other getters, the fourth argument here is an int pointer rather than a plain
		/// int, so native code can write an int back through it.
		/// </summary>
		public unsafe delegate nint GetBufferDelegate(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetBufferStd(nint p0, int p1, int p2, int* p3, long* p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetBufferSo(nint p0, int p1, int p2, int* p3, long* p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetBufferSoAlt(nint p0, int p1, int p2, int* p3, long* p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetBufferDylib(nint p0, int p1, int p2, int* p3, long* p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GetBufferInternal(nint p0, int p1, int p2, int* p3, long* p4);
		public static GetBufferDelegate GetBufferFn;
		/// <summary>
		/// Setters return a status code directly. The accessors throw FuseException with the native
		/// last-error text when that status is nonzero, and every accessor shown passes 0 as cbVal.
		/// </summary>
		public delegate int SetIntegerDelegate(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerStd(nint p0, int p1, int p2, int p3, int p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerSo(nint p0, int p1, int p2, int p3, int p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerSoAlt(nint p0, int p1, int p2, int p3, int p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerDylib(nint p0, int p1, int p2, int p3, int p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerInternal(nint p0, int p1, int p2, int p3, int p4);
		public static SetIntegerDelegate SetIntegerFn;
		public delegate int SetIntegerAltDelegate(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerAltStd(nint p0, int p1, int p2, int p3, int p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerAltSo(nint p0, int p1, int p2, int p3, int p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerAltSoAlt(nint p0, int p1, int p2, int p3, int p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerAltDylib(nint p0, int p1, int p2, int p3, int p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetIntegerAltInternal(nint p0, int p1, int p2, int p3, int p4);
		public static SetIntegerAltDelegate SetIntegerAltFn;
		/// <summary>
		/// The 64-bit value is passed by reference, so native code receives a pointer to it rather
		/// than the value itself.
		/// </summary>
		public delegate int SetInt64Delegate(nint pObj, int propid, int arridx, ref long val, int cbVal);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetInt64Std(nint p0, int p1, int p2, ref long p3, int p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetInt64So(nint p0, int p1, int p2, ref long p3, int p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetInt64SoAlt(nint p0, int p1, int p2, ref long p3, int p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetInt64Dylib(nint p0, int p1, int p2, ref long p3, int p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetInt64Internal(nint p0, int p1, int p2, ref long p3, int p4);
		public static SetInt64Delegate SetInt64Fn;
		/// <summary>
		/// The bool argument uses the default 4-byte Boolean marshalling, so true crosses as 1 and
		/// false as 0.
		/// </summary>
		public delegate int SetBoolDelegate(nint pObj, int propid, int arridx, bool val, int cbVal);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBoolStd(nint p0, int p1, int p2, bool p3, int p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBoolSo(nint p0, int p1, int p2, bool p3, int p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBoolSoAlt(nint p0, int p1, int p2, bool p3, int p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBoolDylib(nint p0, int p1, int p2, bool p3, int p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBoolInternal(nint p0, int p1, int p2, bool p3, int p4);
		public static SetBoolDelegate SetBoolFn;
		/// <summary>
		/// ANSI setter: the marshaller converts val to a zero-terminated narrow string that exists
		/// only for the duration of the call.
		/// </summary>
		public delegate int SetStringDelegate(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringStd(nint p0, int p1, int p2, string p3, int p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringSo(nint p0, int p1, int p2, string p3, int p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringSoAlt(nint p0, int p1, int p2, string p3, int p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringDylib(nint p0, int p1, int p2, string p3, int p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringInternal(nint p0, int p1, int p2, string p3, int p4);
		public static SetStringDelegate SetStringFn;
		/// <summary>
		/// Unicode setter, used by the slot setters on Windows with property ids offset by 10000,
		/// so property 2 becomes 10002.
		/// </summary>
		public delegate int SetStringUnicodeDelegate(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringUnicodeStd(nint p0, int p1, int p2, string p3, int p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringUnicodeSo(nint p0, int p1, int p2, string p3, int p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringUnicodeSoAlt(nint p0, int p1, int p2, string p3, int p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringUnicodeDylib(nint p0, int p1, int p2, string p3, int p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetStringUnicodeInternal(nint p0, int p1, int p2, string p3, int p4);
		public static SetStringUnicodeDelegate SetStringUnicodeFn;
		/// <summary>
		/// Raw pointer setter: the caller supplies native memory in val and must keep it valid for
		/// the duration of the call.
		/// </summary>
		public delegate int SetBufferDelegate(nint pObj, int propid, int arridx, nint val, int cbVal);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBufferStd(nint p0, int p1, int p2, nint p3, int p4);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBufferSo(nint p0, int p1, int p2, nint p3, int p4);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBufferSoAlt(nint p0, int p1, int p2, nint p3, int p4);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBufferDylib(nint p0, int p1, int p2, nint p3, int p4);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetBufferInternal(nint p0, int p1, int p2, nint p3, int p4);
		public static SetBufferDelegate SetBufferFn;
		/// <summary>
		/// Method-call export. It takes a method id, a count, two parallel pointer arrays shaped
		/// like the ones DispatchCallback receives, and a 64-bit out slot.
		/// </summary>
		public unsafe delegate int DoDelegate(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int DoStd(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int DoSo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int DoSoAlt(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int DoDylib(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int DoInternal(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);
		public static DoDelegate DoFn;
		/// <summary>
		/// The same TorbeLor_EvtStr export is bound twice, once per string marshalling;
		/// InvokeEvtStr picks between them.
		/// </summary>
		public delegate nint EventStringAnsiDelegate(nint pEvtStr, int id, string pVal, int opt);
		[DllImport("torbelor26", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EventStringAnsiStd(nint p0, int p1, string p2, int p3);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EventStringAnsiSo(nint p0, int p1, string p2, int p3);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EventStringAnsiSoAlt(nint p0, int p1, string p2, int p3);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EventStringAnsiDylib(nint p0, int p1, string p2, int p3);
		[DllImport("__Internal", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EventStringAnsiInternal(nint p0, int p1, string p2, int p3);
		public static EventStringAnsiDelegate EventStringAnsiFn;
		/// <summary>
		/// Option 1 routes through the ANSI binding and option 2 through the Unicode one, and the
		/// option itself is passed on as the last argument. Any other value throws FuseException
		/// with code -1 before any native call is made.
		/// </summary>
		internal static nint InvokeEvtStr(nint evtStr, int id, string value, int option) {
			if (option == 1) return EventStringAnsiFn(evtStr, id, value, option); else if (option == 2) return EventStringUnicodeFn(evtStr, id, value, option);
			else throw new FuseException(-1, "Fatal error: invalid EvtStr option.");
		}
		public delegate nint EventStringUnicodeDelegate(nint pEvtStr, int id, string pVal, int opt);
		[DllImport("torbelor26", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EventStringUnicodeStd(nint p0, int p1, string p2, int p3);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EventStringUnicodeSo(nint p0, int p1, string p2, int p3);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EventStringUnicodeSoAlt(nint p0, int p1, string p2, int p3);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EventStringUnicodeDylib(nint p0, int p1, string p2, int p3);
		[DllImport("__Internal", EntryPoint="TorbeLor_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint EventStringUnicodeInternal(nint p0, int p1, string p2, int p3);
		public static EventStringUnicodeDelegate EventStringUnicodeFn;
		/// <summary>
		/// The last-error pair is read after each property call to detect failure. The code is an
		/// int, and the text comes back as a pointer to a narrow string.
		/// </summary>
		public delegate int GetLastErrorCodeDelegate(nint pObj);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastErrorCodeStd(nint p0);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastErrorCodeSo(nint p0);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastErrorCodeSoAlt(nint p0);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastErrorCodeDylib(nint p0);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetLastErrorCodeInternal(nint p0);
		public static GetLastErrorCodeDelegate GetLastErrorCodeFn;
		public delegate nint GetLastErrorDelegate(nint pObj);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetLastErrorStd(nint p0);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetLastErrorSo(nint p0);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetLastErrorSoAlt(nint p0);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetLastErrorDylib(nint p0);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetLastErrorInternal(nint p0);
		public static GetLastErrorDelegate GetLastErrorFn;
		public delegate int SetLastErrorAndCodeDelegate(nint pObj, int code, string message);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetLastErrorAndCodeStd(nint p0, int p1, string p2);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetLastErrorAndCodeSo(nint p0, int p1, string p2);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetLastErrorAndCodeSoAlt(nint p0, int p1, string p2);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetLastErrorAndCodeDylib(nint p0, int p1, string p2);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetLastErrorAndCodeInternal(nint p0, int p1, string p2);
		public static SetLastErrorAndCodeDelegate SetLastErrorAndCodeFn;
		/// <summary>
		/// The event-error pair is separate from the last-error slot. ReportError stores callback
		/// failures here, and DispatchCallback reads the code back as its return value.
		/// </summary>
		public delegate int GetEventErrorCodeDelegate(nint pObj);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetEventErrorCodeStd(nint p0);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetEventErrorCodeSo(nint p0);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetEventErrorCodeSoAlt(nint p0);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetEventErrorCodeDylib(nint p0);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GetEventErrorCodeInternal(nint p0);
		public static GetEventErrorCodeDelegate GetEventErrorCodeFn;
		public delegate nint GetEventErrorDelegate(nint pObj);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetEventErrorStd(nint p0);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetEventErrorSo(nint p0);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetEventErrorSoAlt(nint p0);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetEventErrorDylib(nint p0);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GetEventErrorInternal(nint p0);
		public static GetEventErrorDelegate GetEventErrorFn;
		public delegate int SetEventErrorAndCodeDelegate(nint pObj, int code, string message);
		[DllImport("torbelor26", EntryPoint="TorbeLor_NFS_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetEventErrorAndCodeStd(nint p0, int p1, string p2);
		[DllImport("libtorbelor.so.26.0", EntryPoint="TorbeLor_NFS_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetEventErrorAndCodeSo(nint p0, int p1, string p2);
		[DllImport("libtorbelor.26.0.so", EntryPoint="TorbeLor_NFS_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetEventErrorAndCodeSoAlt(nint p0, int p1, string p2);
		[DllImport("libtorbelor.26.0.dylib", EntryPoint="TorbeLor_NFS_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetEventErrorAndCodeDylib(nint p0, int p1, string p2);
		[DllImport("__Internal", EntryPoint="TorbeLor_NFS_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int SetEventErrorAndCodeInternal(nint p0, int p1, string p2);
		public static SetEventErrorAndCodeDelegate SetEventErrorAndCodeFn;
		#endregion

		#region Private Fields

		/// <summary>
		/// Keeps this instance reachable while native code holds a reference to it. Its IntPtr form
		/// is the context passed to the creation export.
		/// </summary>
		private GCHandle _gcHandle;
		/// <summary>
		/// Receives events 1 to 26 from DispatchCallback. While it is null, every callback returns
		/// 0 at once.
		/// </summary>
		private IFileSystemEvents _events;

		private bool _disposed;
		/// <summary>
		/// Created last in the constructor, after the native object exists, and handed out by
		/// GetEventRouter.
		/// </summary>
		private ConnectionDictionary _eventRouter;

		/// <summary>
		/// Returns 0 for values that would fall before the 1601 file-time epoch in UTC, instead of
		/// letting ToFileTimeUtc throw. Local values are checked after conversion to UTC, and other
		/// kinds are checked by their own year. Example: a Utc value in year 1500 gives 0, while a
		/// Local value in 2020 reaches ToFileTimeUtc, which converts it to UTC first.
		/// </summary>
		private static long ToFileTime(DateTime value) {
			if (value.Kind == DateTimeKind.Local || value.Year < 1601) {
				if (value.Kind != DateTimeKind.Local || value.ToUniversalTime().Year < 1601) return 0;
			}
			return value.ToFileTimeUtc();
		}

		/// <summary>
		/// Reads the native last-error text as ANSI and passes it through String.Copy to produce
		/// the managed string.
		/// </summary>
		private string GetLastErrorText(nint handle) {
			return String.Copy(Marshal.PtrToStringAnsi(GetLastErrorFn(handle)));
		}

		private int GetLastErrorCode(nint handle) {
			return GetLastErrorCodeFn(handle);
		}

		private string GetEventErrorText(nint handle) {
			return String.Copy(Marshal.PtrToStringAnsi(GetEventErrorFn(handle)));
		}

		private int GetEventErrorCode(nint handle) {
			return GetEventErrorCodeFn(handle);
		}

		/// <summary>
		/// A null argument clears the event-error slot by storing code 0 with a null message.
		/// Otherwise the exception's code and message are stored, and DispatchCallback then returns
		/// that code to native code.
		/// </summary>
		public void ReportError(FuseException error) {
			if (error == null) SetEventErrorAndCodeFn(_handle, 0, null);
			else SetEventErrorAndCodeFn(_handle, error.GetCode(), error.GetMessage());
		}

		/// <summary>
		/// Clears the slot before throwing, so the same stored error is not thrown a second time by
		/// a later check.
		/// </summary>
		private void ThrowPendingError() {
			FuseException e = GetPendingError();
			if (e != null) {
				ReportError(null);
				throw e;
			}
		}

		/// <summary>
		/// Returns null when there is no native object. Otherwise it builds a FuseException from a
		/// nonzero event-error code and its text, and returns null for code 0.
		/// </summary>
		protected FuseException GetPendingError() {
			if(_handle == IntPtr.Zero) return null;
			int c = GetEventErrorCode(_handle);
			if(c != 0) return new FuseException(c, GetEventErrorText(_handle));
			return null;
		}

		public void SetEventsEnabled(bool enabled) {
			_eventsEnabled = enabled;
		}

		public bool GetEventsEnabled() {
			return _eventsEnabled;
		}

		/// <summary>
		/// Fields are set before platform selection so that the sink delegate exists when the
		/// creation export is called. _sink holds that delegate in a field because the garbage
		/// collector does not see references held by native code, and the delegate must stay alive
		/// as long as callbacks can arrive. The owner parameter is not read here.
		/// </summary>
		public unsafe NfsClient(object events, object owner, string runtimeKey) {
			ProviderName = "TorbeLor";
			Options = "0";
			_handle = IntPtr.Zero;
			_sink = new CacheEventCallback(DispatchCallback);
			_eventsEnabled = true;
			_streams = new Dictionary<int, Stream>();

			// Platform order: Linux uses the .so.26.0 names, Android and iOS throw FuseException
			// -1, macOS and Mac Catalyst use the dylib, and every other platform, Windows
			// included, uses the default name. Both throwing branches run before the native object
			// is created.
			if (App.SystemUtilities.PlatformDetector.IsLinux()) {
				CreateObjectFn = CreateSo;
				DestroyObjectFn = DestroySo;
				CheckIndexFn = CheckIndexSo;
				GetIntegerFn = GetIntegerSo;
				GetIntegerAltFn = GetIntegerAltSo;
				GetInt64Fn = GetInt64So;
				GetBoolFn = GetBoolSo;
				GetStringAnsiFn = GetStringAnsiSo;
				GetStringUnicodeFn = GetStringUnicodeSo;
				GetBufferFn = GetBufferSo;
				SetIntegerFn = SetIntegerSo;
				SetIntegerAltFn = SetIntegerAltSo;
				SetInt64Fn = SetInt64So;
				SetBoolFn = SetBoolSo;
				SetStringFn = SetStringSo;
				SetStringUnicodeFn = SetStringUnicodeSo;
				SetBufferFn = SetBufferSo;
				DoFn = DoSo;
				EventStringAnsiFn = EventStringAnsiSo;
				EventStringUnicodeFn = EventStringUnicodeSo;
				GetLastErrorCodeFn = GetLastErrorCodeSo;
				GetLastErrorFn = GetLastErrorSo;
				SetLastErrorAndCodeFn = SetLastErrorAndCodeSo;
				GetEventErrorCodeFn = GetEventErrorCodeSo;
				GetEventErrorFn = GetEventErrorSo;
				SetEventErrorAndCodeFn = SetEventErrorAndCodeSo;
			} else if (App.SystemUtilities.PlatformDetector.IsAndroid()) {
				throw new FuseException(-1, "Fatal error: NFS is not available on Android");
			} else if (App.SystemUtilities.PlatformDetector.IsIOS()) {
				if (App.SystemUtilities.PlatformDetector.IsIOS()) {
					throw new FuseException(-1, "Fatal error: NFS is not available on iOS");
				} else {
					CreateObjectFn = CreateInternal;
					DestroyObjectFn = DestroyInternal;
					CheckIndexFn = CheckIndexInternal;
					GetIntegerFn = GetIntegerInternal;
					GetIntegerAltFn = GetIntegerAltInternal;
					GetInt64Fn = GetInt64Internal;
					GetBoolFn = GetBoolInternal;
					GetStringAnsiFn = GetStringAnsiInternal;
					GetStringUnicodeFn = GetStringUnicodeInternal;
					GetBufferFn = GetBufferInternal;
					SetIntegerFn = SetIntegerInternal;
					SetIntegerAltFn = SetIntegerAltInternal;
					SetInt64Fn = SetInt64Internal;
					SetBoolFn = SetBoolInternal;
					SetStringFn = SetStringInternal;
					SetStringUnicodeFn = SetStringUnicodeInternal;
					SetBufferFn = SetBufferInternal;
					DoFn = DoInternal;
					EventStringAnsiFn = EventStringAnsiInternal;
					EventStringUnicodeFn = EventStringUnicodeInternal;
					GetLastErrorCodeFn = GetLastErrorCodeInternal;
					GetLastErrorFn = GetLastErrorInternal;
					SetLastErrorAndCodeFn = SetLastErrorAndCodeInternal;
					GetEventErrorCodeFn = GetEventErrorCodeInternal;
					GetEventErrorFn = GetEventErrorInternal;
					SetEventErrorAndCodeFn = SetEventErrorAndCodeInternal;
				}
			} else if (App.SystemUtilities.PlatformDetector.IsMacOS() || App.SystemUtilities.PlatformDetector.IsMacCatalystPlatform()) {
				CreateObjectFn = CreateDylib;
				DestroyObjectFn = DestroyDylib;
				CheckIndexFn = CheckIndexDylib;
				GetIntegerFn = GetIntegerDylib;
				GetIntegerAltFn = GetIntegerAltDylib;
				GetInt64Fn = GetInt64Dylib;
				GetBoolFn = GetBoolDylib;
				GetStringAnsiFn = GetStringAnsiDylib;
				GetStringUnicodeFn = GetStringUnicodeDylib;
				GetBufferFn = GetBufferDylib;
				SetIntegerFn = SetIntegerDylib;
				SetIntegerAltFn = SetIntegerAltDylib;
				SetInt64Fn = SetInt64Dylib;
				SetBoolFn = SetBoolDylib;
				SetStringFn = SetStringDylib;
				SetStringUnicodeFn = SetStringUnicodeDylib;
				SetBufferFn = SetBufferDylib;
				DoFn = DoDylib;
				EventStringAnsiFn = EventStringAnsiDylib;
				EventStringUnicodeFn = EventStringUnicodeDylib;
				GetLastErrorCodeFn = GetLastErrorCodeDylib;
				GetLastErrorFn = GetLastErrorDylib;
				SetLastErrorAndCodeFn = SetLastErrorAndCodeDylib;
				GetEventErrorCodeFn = GetEventErrorCodeDylib;
				GetEventErrorFn = GetEventErrorDylib;
				SetEventErrorAndCodeFn = SetEventErrorAndCodeDylib;
			} else {
				CreateObjectFn = CreateStd;
				DestroyObjectFn = DestroyStd;
				CheckIndexFn = CheckIndexStd;
				GetIntegerFn = GetIntegerStd;
				GetIntegerAltFn = GetIntegerAltStd;
				GetInt64Fn = GetInt64Std;
				GetBoolFn = GetBoolStd;
				GetStringAnsiFn = GetStringAnsiStd;
				GetStringUnicodeFn = GetStringUnicodeStd;
				GetBufferFn = GetBufferStd;
				SetIntegerFn = SetIntegerStd;
				SetIntegerAltFn = SetIntegerAltStd;
				SetInt64Fn = SetInt64Std;
				SetBoolFn = SetBoolStd;
				SetStringFn = SetStringStd;
				SetStringUnicodeFn = SetStringUnicodeStd;
				SetBufferFn = SetBufferStd;
				DoFn = DoStd;
				EventStringAnsiFn = EventStringAnsiStd;
				EventStringUnicodeFn = EventStringUnicodeStd;
				GetLastErrorCodeFn = GetLastErrorCodeStd;
				GetLastErrorFn = GetLastErrorStd;
				SetLastErrorAndCodeFn = SetLastErrorAndCodeStd;
				GetEventErrorCodeFn = GetEventErrorCodeStd;
				GetEventErrorFn = GetEventErrorStd;
				SetEventErrorAndCodeFn = SetEventErrorAndCodeStd;
			}
			
			// The cast throws InvalidCastException if events does not implement IFileSystemEvents,
			// and it runs before the GCHandle is allocated.
			_events = (IFileSystemEvents)events;
			// A default GCHandle keeps this object reachable while the handle exists, which is
			// what lets DispatchCallback recover the instance from the context pointer.
			_gcHandle = GCHandle.Alloc(this);
			// The last argument is 0 on non-Windows and 1 on Windows. A zero handle aborts
			// construction with FuseException -1, so no accessor ever sees a half-created object
			// from this constructor.
			_handle = CreateObjectFn(_sink, (IntPtr)_gcHandle, null, IsUnixLike() ? 0 : 1);
			if(_handle == IntPtr.Zero) throw new FuseException(-1, "Fatal error: cannot create internal object.");

			// Hands runtimeKey to property 8007 through the ANSI setter, immediately after
			// creation and before any other property is touched.
			SetStringFn(_handle, 8007, 0, runtimeKey, 0);

			_eventRouter = new ConnectionDictionary(this);
		}

		/// <summary>
		/// Computes the result once and caches it in a static nullable. A race on the first call at
		/// worst computes the same value twice. Windows is the only platform reported as not
		/// Unix-like.
		/// </summary>
		private static bool IsUnixLike() {
			if(_isUnixLike == null) _isUnixLike = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			return (bool)_isUnixLike;
		}

		public string ProviderName;
		public string Options;
		/// <summary>
		/// Zero until the creation export succeeds. Every accessor checks for zero and returns a
		/// default value instead of calling native code.
		/// </summary>
		private nint _handle;
		private CacheEventCallback _sink;
		private bool _eventsEnabled;
		/// <summary>
		/// Streams for callback events 500 to 506, keyed by the int the native side stores behind
		/// parameters[0]. A lookup of an unknown id yields null.
		/// </summary>
		private Dictionary<int, Stream> _streams;

		/// <summary>
		/// Standard dispose pattern: the explicit call runs Dispose(true) and then stops the
		/// finaliser from running Dispose(false) again.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~NfsClient() {
			Dispose(false);
		}

		/// <summary>
		/// handle is a native pointer to a 32-bit stream id, not the id itself. Example: if it
		/// points at bytes holding 7, the stream registered under 7 is returned, and null if none
		/// is.
		/// </summary>
		internal Stream GetStreamByHandle(nint handle) {
			return GetStream(Marshal.ReadInt32(handle));
		}

		internal Stream GetStream(int id) {
			Stream streamOut = null;
			_streams.TryGetValue(id, out streamOut);
			return streamOut;
		}

		/// <summary>
		/// Entry point for every native callback. context is the GCHandle made in the constructor.
		/// If its target is gone or no event sink is set, the method returns 0 without reading or
		/// changing the event-error slot.
		/// </summary>
		internal static unsafe int DispatchCallback(nint context, int eventId, int paramCount, nint* parameters, int* sizes) {
			NfsClient client;
			GCHandle handle = (GCHandle)context;
			client = (NfsClient)handle.Target;
			if(client == null || client._events == null) return 0;

			// Marks the dispatch as tied to the current OS thread. The matching EndThreadAffinity
			// sits in finally, so it runs even when a handler throws.
			Thread.BeginThreadAffinity();
			try {

			// Ids 1 to 26 pass the raw count, pointer array and size array unchanged to the
			// matching Fire method on the sink, which does its own decoding.
			switch (eventId) {
				case 1: client._events.FireAccess(paramCount, parameters, sizes); break;
				case 2: client._events.FireChmod(paramCount, parameters, sizes); break;
				case 3: client._events.FireChown(paramCount, parameters, sizes); break;
				case 4: client._events.FireClose(paramCount, parameters, sizes); break;
				case 5: client._events.FireCommit(paramCount, parameters, sizes); break;
				case 6: client._events.FireConnected(paramCount, parameters, sizes); break;
				case 7: client._events.FireConnectionRequest(paramCount, parameters, sizes); break;
				case 8: client._events.FireCreateLink(paramCount, parameters, sizes); break;
				case 9: client._events.FireDisconnected(paramCount, parameters, sizes); break;
				case 10: client._events.FireError(paramCount, parameters, sizes); break;
				case 11: client._events.FireGetAttr(paramCount, parameters, sizes); break;
				case 12: client._events.FireLock(paramCount, parameters, sizes); break;
				case 13: client._events.FireLog(paramCount, parameters, sizes); break;
				case 14: client._events.FireLookup(paramCount, parameters, sizes); break;
				case 15: client._events.FireMkDir(paramCount, parameters, sizes); break;
				case 16: client._events.FireOpen(paramCount, parameters, sizes); break;
				case 17: client._events.FireRead(paramCount, parameters, sizes); break;
				case 18: client._events.FireReadDir(paramCount, parameters, sizes); break;
				case 19: client._events.FireReadLink(paramCount, parameters, sizes); break;
				case 20: client._events.FireRename(paramCount, parameters, sizes); break;
				case 21: client._events.FireRmDir(paramCount, parameters, sizes); break;
				case 22: client._events.FireTruncate(paramCount, parameters, sizes); break;
				case 23: client._events.FireUnlink(paramCount, parameters, sizes); break;
				case 24: client._events.FireUnlock(paramCount, parameters, sizes); break;
				case 25: client._events.FireUTime(paramCount, parameters, sizes); break;
				case 26: client._events.FireWrite(paramCount, parameters, sizes); break;
				default:
				{
					// Ids 500 to 506 serve stream requests. In each, parameters[0] points at the
					// stream id and parameters[1] and parameters[2] hold pointers to request data.
					// sizes[1], the int four bytes into sizes, carries a byte count. An id in
					// neither range does nothing and just returns the current event-error code.
					switch (eventId) {
						case 500:
						{
							Stream fs = client.GetStreamByHandle(*parameters);
							// Allocates the full count requested in sizes[1], makes one Read call,
							// writes the actual count back to sizes[1], then copies the whole
							// buffer to the native pointer in parameters[1]. Example: a 4096-byte
							// request against a stream with 100 bytes left stores 100 and copies
							// 4096 bytes, of which only the first 100 came from the stream. A
							// negative count makes the allocation throw, and that is reported as
							// -1.
							byte[] buf = new byte[*(int*)((byte*)sizes + 4)];
							int read = fs.Read(buf, 0, buf.Length);
							*(int*)((byte*)sizes + 4) = read;
							Marshal.Copy(buf, 0, (IntPtr)(*(nint*)((byte*)parameters + sizeof(nint))), buf.Length);
							break;
						}
						case 501:
						{
							// Copies sizes[1] bytes from the native pointer in parameters[1],
							// writes them in a single call and reports the same count back.
							// Example: a 512-byte request writes 512 bytes and leaves 512 in
							// sizes[1].
							Stream fs = client.GetStreamByHandle(*parameters);
							byte[] buf = new byte[*(int*)((byte*)sizes + 4)]; 
							Marshal.Copy((IntPtr)(*(nint*)((byte*)parameters + sizeof(nint))), buf, 0, *(int*)((byte*)sizes + 4));
							fs.Write(buf, 0, buf.Length);
							*(int*)((byte*)sizes + 4) = buf.Length;
							break;
						}
						case 502:
						{
							// parameters[1] points at a 64-bit offset and parameters[2] at a
							// 32-bit origin. The origin is cast straight to SeekOrigin, so 0 means
							// Begin, 1 Current and 2 End.
							Stream fs = client.GetStreamByHandle(*parameters);
							long offset = Marshal.ReadInt64(*(nint*)((byte*)parameters + sizeof(nint)));
							SeekOrigin origin = (SeekOrigin)Marshal.ReadInt32(*(nint*)((byte*)parameters + 2 * sizeof(nint)));
							// The new position is written back into the same slot that carried the
							// offset, as a 64-bit value.
							Marshal.WriteInt64(*(nint*)((byte*)parameters + sizeof(nint)), fs.Seek(offset, origin));
							break;
						}
						case 503:
						{
							// An unknown id makes GetStreamByHandle return null. The
							// NullReferenceException that follows is caught by the generic handler
							// and reported as code -1.
							client.GetStreamByHandle(*parameters).Flush();
							break;
						}
						case 504:
						{
							// A missing stream is skipped here without error, unlike the flush
							// case.
							Stream fs = client.GetStreamByHandle(*parameters);
							if(fs != null) fs.Close();
							break;
						}
						case 505:
						{
							// Accepted and ignored; control goes straight to returning the current
							// event-error code.
							break;
						}
						case 506:
						{
							Stream fs = client.GetStreamByHandle(*parameters);
							// The length goes back through the pointer in parameters[1], as a
							// 64-bit value like the seek result.
							Marshal.WriteInt64(*(nint*)((byte*)parameters + sizeof(nint)), fs.Length);
							break;
						}
					}
					break;
				}
			}
			} catch (FuseException ex) {
				// Exceptions never escape into native code. A FuseException keeps its own code and
				// message, and any other exception becomes code -1 with its message.
				client.ReportError(ex);
			} catch (Exception ex) {
				client.ReportError(new FuseException(-1, ex.Message));
			} finally {
			Thread.EndThreadAffinity();
			}
			
			// The result is whatever the event-error slot holds after dispatch: 0 if nothing was
			// reported, or the code stored by ReportError. That includes a code stored by a
			// handler that calls the public ReportError itself.
			return client.GetEventErrorCode(client._handle);
		}

		/// <summary>
		/// Reads property 8000 as a codepage number. On non-Windows, a value of 0 is replaced by
		/// codepage 28591 before the lookup. Any failure, such as a codepage the runtime cannot
		/// provide, yields null, and DecodeNativeString treats null as utf-8.
		/// </summary>
		internal unsafe string GetEncodingName() {
			if(_handle == IntPtr.Zero) return null;
			try {
				int c = GetIntegerFn(_handle, 8000, 0, 0, null);
				if (c == 0 && IsUnixLike()) c = 28591;
				return Encoding.GetEncoding(c).BodyName;
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Always uses the ANSI binding, on every platform, unlike the slot accessors. The
		/// last-error code is read right after the call so that a failure surfaces as an exception
		/// rather than as whatever the pointer decodes to.
		/// </summary>
		internal unsafe string GetStringSetting() {
			if(_handle == IntPtr.Zero) return null;
			nint p = GetStringAnsiFn(_handle, 8001, 0, 0, null);
			int c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			return Marshal.PtrToStringAnsi(p);
		}

		/// <summary>
		/// Setters check the status that the set call returns instead of querying the last-error
		/// code. The message still comes from the last-error text.
		/// </summary>
		internal void SetStringSetting(string value) {
			if(_handle == IntPtr.Zero) return;
			int c = SetStringFn(_handle, 8001, 0, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		/// <summary>
		/// Reads property 1 as an int. A nonzero last-error code after the call turns into
		/// FuseException, and without a native object the result is 0.
		/// </summary>
		internal unsafe int GetIntegerSetting() {
			if(_handle == IntPtr.Zero) return 0;
			int rc = GetIntegerFn(_handle, 1, 0, 0, null);
			int c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			return rc;
		}

		internal void SetIntegerSetting(int value) {
			if(_handle == IntPtr.Zero) return;
			int c = SetIntegerFn(_handle, 1, 0, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		/// <summary>
		/// Property 2 is read through the ANSI binding on non-Windows, and as id 10002 through the
		/// Unicode binding on Windows. Decoding follows the same split, so Windows results are read
		/// as UTF-16. Without a native object it returns an empty string, not null.
		/// </summary>
		internal unsafe string GetStringSlot2(int index) {
			nint p;
			int c;
			if(_handle == IntPtr.Zero) return "";
			if (IsUnixLike()) p = GetStringAnsiFn(_handle, 2, index, 0, null);
			else p = GetStringUnicodeFn(_handle, 10002, index, 0, null);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			if (!IsUnixLike()) return Marshal.PtrToStringUni(p);
			return Marshal.PtrToStringAnsi(p);
		}

		/// <summary>
		/// Mirrors GetStringSlot2: the ANSI setter with id 2 on non-Windows, and the Unicode setter
		/// with id 10002 on Windows.
		/// </summary>
		internal void SetStringSlot2(int index, string value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			if (IsUnixLike()) c = SetStringFn(_handle, 2, index, value, 0);
			else c = SetStringUnicodeFn(_handle, 10002, index, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		/// <summary>
		/// The return value of GetInt64Fn is ignored and the result is written into val through its
		/// address. Zeroing val first means 0 comes back if the native side leaves it untouched.
		/// </summary>
		internal unsafe long GetInt64Slot3(int index) {
			long val;
			int c;
			if(_handle == IntPtr.Zero) return 0;
			val = 0;
			GetInt64Fn(_handle, 3, index, 0, &val);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			return val;
		}

		/// <summary>
		/// value is a by-value parameter, so passing it by ref gives native code the address of
		/// this method's own copy.
		/// </summary>
		internal void SetInt64Slot3(int index, long value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			c = SetInt64Fn(_handle, 3, index, ref value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		/// <summary>
		/// Non-string properties have no Unicode variant, so the same id, 4 here, is used on every
		/// platform.
		/// </summary>
		internal unsafe bool GetBoolSlot4(int index) {
			bool val;
			int c;
			if(_handle == IntPtr.Zero) return false;
			val = GetBoolFn(_handle, 4, index, 0, null);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			return val;
		}

		internal void SetBoolSlot4(int index, bool value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			c = SetBoolFn(_handle, 4, index, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		internal unsafe string GetStringSlot6(int index) {
			nint p;
			int c;
			if(_handle == IntPtr.Zero) return "";
			if (IsUnixLike()) p = GetStringAnsiFn(_handle, 6, index, 0, null);
			else p = GetStringUnicodeFn(_handle, 10006, index, 0, null);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			if (!IsUnixLike()) return Marshal.PtrToStringUni(p);
			return Marshal.PtrToStringAnsi(p);
		}

		internal void SetStringSlot6(int index, string value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			if (IsUnixLike()) c = SetStringFn(_handle, 6, index, value, 0);
			else c = SetStringUnicodeFn(_handle, 10006, index, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		/// <summary>
		/// Same get-then-check pattern for int property 7 at the given index; it returns 0 without
		/// a native object.
		/// </summary>
		internal unsafe int GetIntSlot7(int index) {
			int val;
			int c;
			if(_handle == IntPtr.Zero) return 0;
			val = GetIntegerFn(_handle, 7, index, 0, null);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			return val;
		}

		internal void SetIntSlot7(int index, int value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			c = SetIntegerFn(_handle, 7, index, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		/// <summary>
		/// Same ANSI/Unicode split as slot 2, with ids 8 and 10008.
		/// </summary>
		internal unsafe string GetStringSlot8(int index) {
			nint p;
			int c;
			if(_handle == IntPtr.Zero) return "";
			if (IsUnixLike()) p = GetStringAnsiFn(_handle, 8, index, 0, null);
			else p = GetStringUnicodeFn(_handle, 10008, index, 0, null);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			if (!IsUnixLike()) return Marshal.PtrToStringUni(p);
			return Marshal.PtrToStringAnsi(p);
		}

		internal void SetStringSlot8(int index, string value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			if (IsUnixLike()) c = SetStringFn(_handle, 8, index, value, 0);
			else c = SetStringUnicodeFn(_handle, 10008, index, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		internal unsafe int GetIntSlot9(int index) {
			int val;
			int c;
			if(_handle == IntPtr.Zero) return 0;
			val = GetIntegerFn(_handle, 9, index, 0, null);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			return val;
		}

		internal void SetIntSlot9(int index, int value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			c = SetIntegerFn(_handle, 9, index, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		/// <summary>
		/// Int property 10 follows the same pattern as properties 7 and 9: read, check the
		/// last-error code, return.
		/// </summary>
		internal unsafe int GetIntSlot10(int index) {
			int val;
			int c;
			if(_handle == IntPtr.Zero) return 0;
			val = GetIntegerFn(_handle, 10, index, 0, null);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			return val;
		}

		internal void SetIntSlot10(int index, int value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			c = SetIntegerFn(_handle, 10, index, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		/// <summary>
		/// From property 11 onward the accessors take no index and always pass array index 0.
		/// </summary>
		internal unsafe bool GetBoolSlot11() {
			bool val;
			int c;
			if(_handle == IntPtr.Zero) return false;
			val = GetBoolFn(_handle, 11, 0, 0, null);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			return val;
		}

		internal void SetBoolSlot11(bool value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			c = SetBoolFn(_handle, 11, 0, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		/// <summary>
		/// Same string split as the indexed slots, with ids 12 and 10012 and a fixed index of 0.
		/// </summary>
		internal unsafe string GetStringSlot12() {
			nint p;
			int c;
			if(_handle == IntPtr.Zero) return "";
			if (IsUnixLike()) p = GetStringAnsiFn(_handle, 12, 0, 0, null);
			else p = GetStringUnicodeFn(_handle, 10012, 0, 0, null);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			if (!IsUnixLike()) return Marshal.PtrToStringUni(p);
			return Marshal.PtrToStringAnsi(p);
		}

		internal void SetStringSlot12(string value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			if (IsUnixLike()) c = SetStringFn(_handle, 12, 0, value, 0);
			else c = SetStringUnicodeFn(_handle, 10012, 0, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		/// <summary>
		/// Int property 13, no index; it returns 0 without a native object.
		/// </summary>
		internal unsafe int GetIntSlot13() {
			int val;
			int c;
			if(_handle == IntPtr.Zero) return 0;
			val = GetIntegerFn(_handle, 13, 0, 0, null);
			c = GetLastErrorCodeFn(_handle);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
			return val;
		}

		internal void SetIntSlot13(int value) {
			int c;
			if(_handle == IntPtr.Zero) return;
			c = SetIntegerFn(_handle, 13, 0, value, 0);
			if(c != 0) throw new FuseException(c, GetLastErrorText(_handle));
		}

		internal ConnectionDictionary GetEventRouter() {
			return _eventRouter;
		}

		/// <summary>
		/// Calls a setter on a zero handle only to make the runtime resolve the library.
		/// DllNotFoundException means it could not be loaded. Any other exception, including a
		/// missing entry point or a failure inside the call, still counts as loaded.
		/// </summary>
		private bool IsLibraryLoaded() {
			try {
				// This probe binds the libtorbelor.26.0.so name only.
				SetStringSoAlt(IntPtr.Zero, 8007, 0, "", 0);
			} catch (DllNotFoundException) {
				return false;
			} catch (Exception) { }
			return true;
		}

		/// <summary>
		/// A zero pointer gives an empty string. Otherwise the bytes up to the first zero byte are
		/// decoded with the codepage from GetEncodingName, or with utf-8 when that lookup returns
		/// null.
		/// </summary>
		private unsafe string DecodeNativeString(nint value) {
			if (value == IntPtr.Zero) {
				return "";
			}
			String codepage = GetEncodingName();
			if (codepage == null) codepage = "utf-8";
			int len = 0;
			byte* bytePtr = (byte*)value;
			while (*(bytePtr + len) != 0) len++;
			if (len == 0) {
				return String.Empty;
			}
			byte[] data = new byte[len];
			Marshal.Copy(value,data,0,len);
			String str;
			try {
				// If the encoding name is unknown or decoding fails, the same pointer is converted
				// with the runtime's ANSI conversion instead.
				str = Encoding.GetEncoding(codepage).GetString(data);
			} catch (Exception) {
				str = Marshal.PtrToStringAnsi(value);
			}
			return str;
		}
		#endregion

		#region "Static Code"
		/// <summary>
		/// Cache for IsUnixLike. It stays null until the first call and is shared by all instances.
		/// </summary>
		static bool? _isUnixLike = null;
		#endregion
	}
}

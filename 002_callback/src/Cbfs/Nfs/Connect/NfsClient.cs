/*
 * Binds a native NFS client library to managed code. The constructor picks one platform's set of
 * P/Invoke imports and stores them in static delegate fields that all instances share. It then
 * creates the native object, passing a sink delegate and a GCHandle to itself as the callback
 * context. Accessors and methods call the shared Get, Set or Do entry with a numeric id, check the
 * native last-error code, and throw NativeException when it is nonzero. Native callbacks reach
 * ProcessCallback, which serves stream requests or forwards events to the handler, and Release
 * destroys the native object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using PlatformSupport;

namespace Cbfs.Nfs.Connect {
internal partial class NfsClient : IDisposable {
	/// <summary>
	/// File names that DllImport resolves per platform. Two Linux spellings of the versioned shared
	/// object exist, and the constructor probes the second one to choose between them. "__Internal"
	/// is the runtime's convention for symbols linked into the host executable rather than loaded
	/// from a separate file.
	/// </summary>
	private const string WindowsLibrary = "torbelor24";
	private const string LinuxLibrary = "libtorbelor.so.24.0";
	private const string LinuxAltLibrary = "libtorbelor.24.0.so";
	private const string MacLibrary = "libtorbelor.24.0.dylib";
	private const string InternalLibrary = "__Internal";

	/// <summary>
	/// Each delegate type below has a matching static field that the constructor assigns from one
	/// platform's import group. Because the fields are static, creating an instance rebinds them
	/// for every instance in the process, and no call through them works before the first
	/// constructor has run.
	/// </summary>
	public delegate IntPtr CreateObjectFunc(SinkFunc pSink, IntPtr pContext, string lpOemKey, int opts);
	public static CreateObjectFunc NativeCreate;
	public delegate int DestroyObjectFunc(IntPtr pObj);
	public static DestroyObjectFunc NativeDestroy;
	public delegate int CheckIndexFunc(IntPtr pObj, int propid, int arridx);
	public static CheckIndexFunc NativeCheckIndex;
	/// <summary>
	/// The five Get delegates share one native entry and differ only in the managed return type
	/// used to read the result. The trailing long pointer is passed as null by the int, bool and
	/// string getters here.
	/// </summary>
	public unsafe delegate int GetIntFunc(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	public static GetIntFunc NativeGetInt;
	public unsafe delegate int GetIntArrayFunc(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	public static GetIntArrayFunc NativeGetIntArray;
	/// <summary>
	/// The returned IntPtr is discarded by GetIndexedLong. That method reads the 64-bit value from
	/// the long pointer, which it aims at a local variable.
	/// </summary>
	public unsafe delegate IntPtr GetLongFunc(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);
	public static GetLongFunc NativeGetLong;
	public unsafe delegate bool GetBoolFunc(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	public static GetBoolFunc NativeGetBool;
	/// <summary>
	/// Returns a pointer to native string memory that the caller decodes with
	/// Marshal.PtrToStringAnsi. The Unicode variant below returns UTF-16 text decoded with
	/// PtrToStringUni.
	/// </summary>
	public unsafe delegate IntPtr GetStringFunc(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	public static GetStringFunc NativeGetString;
	public unsafe delegate IntPtr GetUnicodeFunc(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	public static GetUnicodeFunc NativeGetUnicode;
	/// <summary>
	/// Unlike the other getters, the fourth argument here is an int pointer, named pcbVal, rather
	/// than a plain int.
	/// </summary>
	public unsafe delegate IntPtr GetHandleFunc(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
	public static GetHandleFunc NativeGetHandle;
	/// <summary>
	/// The Set delegates all map to one native Set entry. Every setter in this class passes 0 as
	/// cbVal.
	/// </summary>
	public delegate int SetIntFunc(IntPtr pObj, int propid, int arridx, int val, int cbVal);
	public static SetIntFunc NativeSetInt;
	public delegate int SetIntValueFunc(IntPtr pObj, int propid, int arridx, int val, int cbVal);
	public static SetIntValueFunc NativeSetIntValue;
	/// <summary>
	/// The value goes by ref, so the native side receives the address of a 64-bit value instead of
	/// the value in a register.
	/// </summary>
	public delegate int SetLongFunc(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);
	public static SetLongFunc NativeSetLong;
	public delegate int SetBoolFunc(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
	public static SetBoolFunc NativeSetBool;
	public delegate int SetStringFunc(IntPtr pObj, int propid, int arridx, string val, int cbVal);
	public static SetStringFunc NativeSetString;
	/// <summary>
	/// Bound to the Unicode-charset Set import, so the string is marshalled as UTF-16. The Windows
	/// branches of the string setters use it with ids offset by 10000.
	/// </summary>
	public delegate int SetStringValueFunc(IntPtr pObj, int propid, int arridx, string val, int cbVal);
	public static SetStringValueFunc NativeSetStringValue;
	public delegate int SetHandleFunc(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);
	public static SetHandleFunc NativeSetHandle;
	/// <summary>
	/// Invokes a native method by id. param holds cparam pointer-sized slots, with room for one
	/// more that the native side fills as a result; cbparam holds a size per slot.
	/// </summary>
	public unsafe delegate int DoFunc(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);
	public static DoFunc NativeDo;
	/// <summary>
	/// EvtStr variants differ only in charset. InvokeEvtStr picks between them by option.
	/// </summary>
	public delegate IntPtr EvtStrFunc(IntPtr pEvtStr, int id, string pVal, int opt);
	public static EvtStrFunc NativeEvtStr;
	public delegate IntPtr EvtStrUnicodeFunc(IntPtr pEvtStr, int id, string pVal, int opt);
	public static EvtStrUnicodeFunc NativeEvtStrUnicode;
	/// <summary>
	/// Two error channels: "last error" is set by native calls made from managed code, while "event
	/// error" is what a callback reports back to the native side. Each has a code getter, a text
	/// getter and a setter.
	/// </summary>
	public delegate int GetErrorCodeFunc(IntPtr pObj);
	public static GetErrorCodeFunc NativeGetLastErrorCode;
	public delegate IntPtr GetErrorFunc(IntPtr pObj);
	public static GetErrorFunc NativeGetLastError;
	public delegate int SetErrorFunc(IntPtr pObj, int code, string message);
	public static SetErrorFunc NativeSetLastError;
	public delegate int GetEventErrorCodeFunc(IntPtr pObj);
	public static GetEventErrorCodeFunc NativeGetEventErrorCode;
	public delegate IntPtr GetEventErrorFunc(IntPtr pObj);
	public static GetEventErrorFunc NativeGetEventError;
	public delegate int SetEventErrorFunc(IntPtr pObj, int code, string message);
	public static SetEventErrorFunc NativeSetEventError;
	/// <summary>
	/// Allocated in the constructor and passed as the callback context, so ProcessCallback can turn
	/// the IntPtr back into this instance. It keeps this object reachable until Release frees it.
	/// </summary>
	private GCHandle selfHandle;
	/// <summary>
	/// Receives all non-stream callbacks. When it is null, ProcessCallback returns 0 without doing
	/// anything.
	/// </summary>
	private INfsEventHandler events;
	/// <summary>
	/// Set by Release so that a second Release or Dispose skips native destruction.
	/// </summary>
	private bool disposed;
	private NfsEventSink eventSink;

	/// <summary>
	/// Option 1 sends the string as ANSI and option 2 as UTF-16, through the two charset variants
	/// of the same entry. Any other option throws NativeException with code -1 instead of calling
	/// native code.
	/// </summary>
	internal static IntPtr InvokeEvtStr(IntPtr evtStr, int id, string value, int option) {
		switch (option) {
			case 1:
				return NativeEvtStr(evtStr, id, value, option);
			case 2:
				return NativeEvtStrUnicode(evtStr, id, value, option);
			default:
				throw new NativeException(-1, "Fatal error: invalid EvtStr option.");
		}
	}
	/// <summary>
	/// Encodes value into a caller-owned native buffer and returns how many units were written. On
	/// Unix, size counts bytes and the result is a UTF-8 byte count. On Windows, size counts UTF-16
	/// characters and the result is the character count. Example: "abc" on Windows with size 5
	/// writes 6 bytes and returns 3.
	/// </summary>
	private static unsafe int WriteString(string value, IntPtr buffer, int size) {
		// Null or empty text, or a null buffer, writes nothing and returns 0.
		if (string.IsNullOrEmpty(value) || buffer == IntPtr.Zero) {
			return 0;
		}
		// A multibyte character takes more than one byte here, so the returned byte count can
		// exceed value.Length. Encoding.GetBytes throws ArgumentException if the result does not
		// fit in size bytes.
		if (IsUnix()) {
			fixed (char* chars = value) {
				return Encoding.UTF8.GetBytes(chars, value.Length, (byte*)(void*)buffer, size);
			}
		}
		// Checked before writing because size * 2 is the byte limit for UTF-16. A 6-character
		// string with size 5 throws rather than writing a partial string.
		if (value.Length > size) {
			throw new ArgumentException("Cannot marshal string, too large for destination buffer.");
		}
		fixed (char* chars = value) {
			Encoding.Unicode.GetBytes(chars, value.Length, (byte*)(void*)buffer, size * 2);
			return value.Length;
		}
	}

	/// <summary>
	/// Windows imports. Several managed signatures map to the same native entry point so that one
	/// entry can be read as int, long, bool, string or handle. CharSet.Ansi or CharSet.Unicode
	/// decides how string arguments and results are marshalled.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Create")]
	private static extern IntPtr WinCreate(SinkFunc p0, IntPtr p1, string p2, int p3); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Destroy")]
	private static extern int WinDestroy(IntPtr p0); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_CheckIndex")]
	private static extern int WinCheckIndex(IntPtr p0, int p1, int p2); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern int WinGetInt(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern int WinGetIntArray(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr WinGetLong(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern bool WinGetBool(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr WinGetString(IntPtr p0, int p1, int p2, int p3, long* p4); 
	/// <summary>
	/// The Unicode variant of the Get entry. Its result is decoded with PtrToStringUni by the
	/// Windows branches of the string getters.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr WinGetUnicode(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr WinGetHandle(IntPtr p0, int p1, int p2, int* p3, long* p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int WinSetInt(IntPtr p0, int p1, int p2, int p3, int p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int WinSetIntValue(IntPtr p0, int p1, int p2, int p3, int p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int WinSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int WinSetBool(IntPtr p0, int p1, int p2, bool p3, int p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int WinSetString(IntPtr p0, int p1, int p2, string p3, int p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int WinSetUnicode(IntPtr p0, int p1, int p2, string p3, int p4); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int WinSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4); 
	/// <summary>
	/// Shared method entry. Pointer arguments are passed straight through, so callers must keep the
	/// argument and size arrays valid for the duration of the call.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Do")]
	private unsafe static extern int WinDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	private static extern IntPtr WinEvtStr(IntPtr p0, int p1, string p2, int p3); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	private static extern IntPtr WinEvtStrUnicode(IntPtr p0, int p1, string p2, int p3); 

	/// <summary>
	/// Linux imports, mirroring the Windows group one to one against the first versioned shared
	/// object name.
	/// </summary>
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Create")]
	private static extern IntPtr LinuxCreate(SinkFunc p0, IntPtr p1, string p2, int p3); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Destroy")]
	private static extern int LinuxDestroy(IntPtr p0); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_CheckIndex")]
	private static extern int LinuxCheckIndex(IntPtr p0, int p1, int p2); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern int LinuxGetInt(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern int LinuxGetIntArray(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr LinuxGetLong(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern bool LinuxGetBool(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr LinuxGetString(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr LinuxGetUnicode(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr LinuxGetHandle(IntPtr p0, int p1, int p2, int* p3, long* p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxSetInt(IntPtr p0, int p1, int p2, int p3, int p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxSetIntValue(IntPtr p0, int p1, int p2, int p3, int p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxSetBool(IntPtr p0, int p1, int p2, bool p3, int p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxSetString(IntPtr p0, int p1, int p2, string p3, int p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxSetUnicode(IntPtr p0, int p1, int p2, string p3, int p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Do")]
	private unsafe static extern int LinuxDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	private static extern IntPtr LinuxEvtStr(IntPtr p0, int p1, string p2, int p3); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	private static extern IntPtr LinuxEvtStrUnicode(IntPtr p0, int p1, string p2, int p3); 

	/// <summary>
	/// The same imports against the alternate Linux file name. The constructor uses this group when
	/// the probe in IsLinuxAltLibraryPresent can load that file.
	/// </summary>
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Create")]
	private static extern IntPtr LinuxAltCreate(SinkFunc p0, IntPtr p1, string p2, int p3); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Destroy")]
	private static extern int LinuxAltDestroy(IntPtr p0); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_CheckIndex")]
	private static extern int LinuxAltCheckIndex(IntPtr p0, int p1, int p2); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern int LinuxAltGetInt(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern int LinuxAltGetIntArray(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr LinuxAltGetLong(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern bool LinuxAltGetBool(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr LinuxAltGetString(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr LinuxAltGetUnicode(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr LinuxAltGetHandle(IntPtr p0, int p1, int p2, int* p3, long* p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxAltSetInt(IntPtr p0, int p1, int p2, int p3, int p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxAltSetIntValue(IntPtr p0, int p1, int p2, int p3, int p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxAltSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxAltSetBool(IntPtr p0, int p1, int p2, bool p3, int p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxAltSetString(IntPtr p0, int p1, int p2, string p3, int p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxAltSetUnicode(IntPtr p0, int p1, int p2, string p3, int p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int LinuxAltSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Do")]
	private unsafe static extern int LinuxAltDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	private static extern IntPtr LinuxAltEvtStr(IntPtr p0, int p1, string p2, int p3); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	private static extern IntPtr LinuxAltEvtStrUnicode(IntPtr p0, int p1, string p2, int p3); 

	/// <summary>
	/// macOS imports, also selected for Mac Catalyst.
	/// </summary>
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Create")]
	private static extern IntPtr MacCreate(SinkFunc p0, IntPtr p1, string p2, int p3); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Destroy")]
	private static extern int MacDestroy(IntPtr p0); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_CheckIndex")]
	private static extern int MacCheckIndex(IntPtr p0, int p1, int p2); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern int MacGetInt(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern int MacGetIntArray(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr MacGetLong(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern bool MacGetBool(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr MacGetString(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr MacGetUnicode(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr MacGetHandle(IntPtr p0, int p1, int p2, int* p3, long* p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int MacSetInt(IntPtr p0, int p1, int p2, int p3, int p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int MacSetIntValue(IntPtr p0, int p1, int p2, int p3, int p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int MacSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int MacSetBool(IntPtr p0, int p1, int p2, bool p3, int p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int MacSetString(IntPtr p0, int p1, int p2, string p3, int p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int MacSetUnicode(IntPtr p0, int p1, int p2, string p3, int p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int MacSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Do")]
	private unsafe static extern int MacDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	private static extern IntPtr MacEvtStr(IntPtr p0, int p1, string p2, int p3); 
	[DllImport(MacLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	private static extern IntPtr MacEvtStrUnicode(IntPtr p0, int p1, string p2, int p3); 

	/// <summary>
	/// Imports against symbols linked into the executable.
	/// </summary>
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Create")]
	private static extern IntPtr InternalCreate(SinkFunc p0, IntPtr p1, string p2, int p3); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Destroy")]
	private static extern int InternalDestroy(IntPtr p0); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_CheckIndex")]
	private static extern int InternalCheckIndex(IntPtr p0, int p1, int p2); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern int InternalGetInt(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern int InternalGetIntArray(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr InternalGetLong(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern bool InternalGetBool(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr InternalGetString(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr InternalGetUnicode(IntPtr p0, int p1, int p2, int p3, long* p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Get")]
	private unsafe static extern IntPtr InternalGetHandle(IntPtr p0, int p1, int p2, int* p3, long* p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int InternalSetInt(IntPtr p0, int p1, int p2, int p3, int p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int InternalSetIntValue(IntPtr p0, int p1, int p2, int p3, int p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int InternalSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int InternalSetBool(IntPtr p0, int p1, int p2, bool p3, int p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int InternalSetString(IntPtr p0, int p1, int p2, string p3, int p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int InternalSetUnicode(IntPtr p0, int p1, int p2, string p3, int p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Set")]
	private static extern int InternalSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_Do")]
	private unsafe static extern int InternalDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	private static extern IntPtr InternalEvtStr(IntPtr p0, int p1, string p2, int p3); 
	[DllImport(InternalLibrary, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_EvtStr")]
	private static extern IntPtr InternalEvtStrUnicode(IntPtr p0, int p1, string p2, int p3); 

	/// <summary>
	/// Error-channel imports, grouped per library in the same order as the main groups. The
	/// constructor binds these together with the main imports of the same platform.
	/// </summary>
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetLastErrorCode")]
	private static extern int WinGetLastErrorCode(IntPtr p0); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetLastError")]
	private static extern IntPtr WinGetLastError(IntPtr p0); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_SetLastErrorAndCode")]
	private static extern int WinSetLastError(IntPtr p0, int p1, string p2); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetEventErrorCode")]
	private static extern int WinGetEventErrorCode(IntPtr p0); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetEventError")]
	private static extern IntPtr WinGetEventError(IntPtr p0); 
	[DllImport(WindowsLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_SetEventErrorAndCode")]
	private static extern int WinSetEventError(IntPtr p0, int p1, string p2); 

	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetLastErrorCode")]
	private static extern int LinuxGetLastErrorCode(IntPtr p0); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetLastError")]
	private static extern IntPtr LinuxGetLastError(IntPtr p0); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_SetLastErrorAndCode")]
	private static extern int LinuxSetLastError(IntPtr p0, int p1, string p2); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetEventErrorCode")]
	private static extern int LinuxGetEventErrorCode(IntPtr p0); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetEventError")]
	private static extern IntPtr LinuxGetEventError(IntPtr p0); 
	[DllImport(LinuxLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_SetEventErrorAndCode")]
	private static extern int LinuxSetEventError(IntPtr p0, int p1, string p2); 

	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetLastErrorCode")]
	private static extern int LinuxAltGetLastErrorCode(IntPtr p0); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetLastError")]
	private static extern IntPtr LinuxAltGetLastError(IntPtr p0); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_SetLastErrorAndCode")]
	private static extern int LinuxAltSetLastError(IntPtr p0, int p1, string p2); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetEventErrorCode")]
	private static extern int LinuxAltGetEventErrorCode(IntPtr p0); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetEventError")]
	private static extern IntPtr LinuxAltGetEventError(IntPtr p0); 
	[DllImport(LinuxAltLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_SetEventErrorAndCode")]
	private static extern int LinuxAltSetEventError(IntPtr p0, int p1, string p2); 

	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetLastErrorCode")]
	private static extern int MacGetLastErrorCode(IntPtr p0); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetLastError")]
	private static extern IntPtr MacGetLastError(IntPtr p0); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_SetLastErrorAndCode")]
	private static extern int MacSetLastError(IntPtr p0, int p1, string p2); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetEventErrorCode")]
	private static extern int MacGetEventErrorCode(IntPtr p0); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetEventError")]
	private static extern IntPtr MacGetEventError(IntPtr p0); 
	[DllImport(MacLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_SetEventErrorAndCode")]
	private static extern int MacSetEventError(IntPtr p0, int p1, string p2); 

	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetLastErrorCode")]
	private static extern int InternalGetLastErrorCode(IntPtr p0); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetLastError")]
	private static extern IntPtr InternalGetLastError(IntPtr p0); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_SetLastErrorAndCode")]
	private static extern int InternalSetLastError(IntPtr p0, int p1, string p2); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetEventErrorCode")]
	private static extern int InternalGetEventErrorCode(IntPtr p0); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_GetEventError")]
	private static extern IntPtr InternalGetEventError(IntPtr p0); 
	[DllImport(InternalLibrary, CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, EntryPoint="TorbeLor_NFS_SetEventErrorAndCode")]
	private static extern int InternalSetEventError(IntPtr p0, int p1, string p2); 

	public void SetProductName(string name) {
		ProductName = name;
	}

	public void SetProductVersion(string version) {
		ProductVersion = version;
	}

	/// <summary>
	/// Defaults for the product name and version fields, which SetProductName and SetProductVersion
	/// overwrite.
	/// </summary>
	public string ProductName = "TorbeLor";
	public string ProductVersion = "0";
	/// <summary>
	/// Zero before creation and after Release. The property accessors test it first and return a
	/// default instead of calling native code.
	/// </summary>
	private IntPtr nativeObject = IntPtr.Zero;
	/// <summary>
	/// Holding the callback delegate in an instance field keeps it reachable for as long as this
	/// object lives. Native code keeps only a function pointer to it.
	/// </summary>
	private unsafe SinkFunc sinkCallback = new SinkFunc(ProcessCallback);
	/// <summary>
	/// A flag changed only through SetEnabled and read only through IsEnabled.
	/// </summary>
	private bool enabled = true;

	/// <summary>
	/// Maps the 32-bit stream ids used by native stream callbacks to managed streams. A lookup of
	/// an absent id yields null.
	/// </summary>
	private Dictionary<int, System.IO.Stream> streams = new Dictionary<int, System.IO.Stream>();

	/// <summary>
	/// Order matters here. Imports are bound first, because NativeCreate and NativeSetString are
	/// the freshly bound delegates. The handle and the native object come next, then the runtime
	/// key, and the event sink is created last.
	/// </summary>
	public unsafe NfsClient(object handler, object owner, string runtimeKey) {
		// Records in PlatformProbe which Linux flavour applies, using the same library probe as
		// the branch below.
		if (PlatformProbe.ShouldDetectLinux()) {
			PlatformProbe.SetPlatform(IsLinuxAltLibraryPresent() ? PlatformProbe.PlatformKind.LinuxAlt : PlatformProbe.PlatformKind.Linux);
		}
		// The first matching branch wins. Linux with a loadable alternate library uses the
		// LinuxAlt group; otherwise PlatformProbe.IsLinux selects the standard Linux group.
		// Android and iOS throw before any native object exists, macOS and Mac Catalyst use the
		// Mac group, and anything else falls through to Windows.
		if (!PlatformProbe.IsAndroid() && RuntimeInformation.IsOSPlatform(OSPlatform.Linux) && IsLinuxAltLibraryPresent()) {
			NativeCreate = LinuxAltCreate;
			NativeDestroy = LinuxAltDestroy;
			NativeCheckIndex = LinuxAltCheckIndex;
			NativeGetInt = LinuxAltGetInt;
			NativeGetIntArray = LinuxAltGetIntArray;
			NativeGetLong = LinuxAltGetLong;
			NativeGetBool = LinuxAltGetBool;
			NativeGetString = LinuxAltGetString;
			NativeGetUnicode = LinuxAltGetUnicode;
			NativeGetHandle = LinuxAltGetHandle;
			NativeSetInt = LinuxAltSetInt;
			NativeSetIntValue = LinuxAltSetIntValue;
			NativeSetLong = LinuxAltSetLong;
			NativeSetBool = LinuxAltSetBool;
			NativeSetString = LinuxAltSetString;
			// On each platform, NativeSetStringValue is bound to the Unicode Set import rather
			// than the Ansi one.
			NativeSetStringValue = LinuxAltSetUnicode;
			NativeSetHandle = LinuxAltSetHandle;
			NativeDo = LinuxAltDo;
			NativeEvtStr = LinuxAltEvtStr;
			NativeEvtStrUnicode = LinuxAltEvtStrUnicode;
			NativeGetLastErrorCode = LinuxAltGetLastErrorCode;
			NativeGetLastError = LinuxAltGetLastError;
			NativeSetLastError = LinuxAltSetLastError;
			NativeGetEventErrorCode = LinuxAltGetEventErrorCode;
			NativeGetEventError = LinuxAltGetEventError;
			NativeSetEventError = LinuxAltSetEventError;
		}
		else if (PlatformProbe.IsLinux()) {
			NativeCreate = LinuxCreate;
			NativeDestroy = LinuxDestroy;
			NativeCheckIndex = LinuxCheckIndex;
			NativeGetInt = LinuxGetInt;
			NativeGetIntArray = LinuxGetIntArray;
			NativeGetLong = LinuxGetLong;
			NativeGetBool = LinuxGetBool;
			NativeGetString = LinuxGetString;
			NativeGetUnicode = LinuxGetUnicode;
			NativeGetHandle = LinuxGetHandle;
			NativeSetInt = LinuxSetInt;
			NativeSetIntValue = LinuxSetIntValue;
			NativeSetLong = LinuxSetLong;
			NativeSetBool = LinuxSetBool;
			NativeSetString = LinuxSetString;
			NativeSetStringValue = LinuxSetUnicode;
			NativeSetHandle = LinuxSetHandle;
			NativeDo = LinuxDo;
			NativeEvtStr = LinuxEvtStr;
			NativeEvtStrUnicode = LinuxEvtStrUnicode;
			NativeGetLastErrorCode = LinuxGetLastErrorCode;
			NativeGetLastError = LinuxGetLastError;
			NativeSetLastError = LinuxSetLastError;
			NativeGetEventErrorCode = LinuxGetEventErrorCode;
			NativeGetEventError = LinuxGetEventError;
			NativeSetEventError = LinuxSetEventError;
		}
		else if (PlatformProbe.IsAndroid()) {
			// Throws from the constructor, so no handle is allocated and no native object is
			// created on this path.
			throw new NativeException(-1, "Fatal error: NFS is not available on Android");
		}
		else if (PlatformProbe.IsIOS()) {
			throw new NativeException(-1, "Fatal error: NFS is not available on iOS");
		}
		else if (PlatformProbe.IsMacOS() || PlatformProbe.IsMacCatalyst()) {
			NativeCreate = MacCreate;
			NativeDestroy = MacDestroy;
			NativeCheckIndex = MacCheckIndex;
			NativeGetInt = MacGetInt;
			NativeGetIntArray = MacGetIntArray;
			NativeGetLong = MacGetLong;
			NativeGetBool = MacGetBool;
			NativeGetString = MacGetString;
			NativeGetUnicode = MacGetUnicode;
			NativeGetHandle = MacGetHandle;
			NativeSetInt = MacSetInt;
			NativeSetIntValue = MacSetIntValue;
			NativeSetLong = MacSetLong;
			NativeSetBool = MacSetBool;
			NativeSetString = MacSetString;
			NativeSetStringValue = MacSetUnicode;
			NativeSetHandle = MacSetHandle;
			NativeDo = MacDo;
			NativeEvtStr = MacEvtStr;
			NativeEvtStrUnicode = MacEvtStrUnicode;
			NativeGetLastErrorCode = MacGetLastErrorCode;
			NativeGetLastError = MacGetLastError;
			NativeSetLastError = MacSetLastError;
			NativeGetEventErrorCode = MacGetEventErrorCode;
			NativeGetEventError = MacGetEventError;
			NativeSetEventError = MacSetEventError;
		} else {
			NativeCreate = WinCreate;
			NativeDestroy = WinDestroy;
			NativeCheckIndex = WinCheckIndex;
			NativeGetInt = WinGetInt;
			NativeGetIntArray = WinGetIntArray;
			NativeGetLong = WinGetLong;
			NativeGetBool = WinGetBool;
			NativeGetString = WinGetString;
			NativeGetUnicode = WinGetUnicode;
			NativeGetHandle = WinGetHandle;
			NativeSetInt = WinSetInt;
			NativeSetIntValue = WinSetIntValue;
			NativeSetLong = WinSetLong;
			NativeSetBool = WinSetBool;
			NativeSetString = WinSetString;
			NativeSetStringValue = WinSetUnicode;
			NativeSetHandle = WinSetHandle;
			NativeDo = WinDo;
			NativeEvtStr = WinEvtStr;
			NativeEvtStrUnicode = WinEvtStrUnicode;
			NativeGetLastErrorCode = WinGetLastErrorCode;
			NativeGetLastError = WinGetLastError;
			NativeSetLastError = WinSetLastError;
			NativeGetEventErrorCode = WinGetEventErrorCode;
			NativeGetEventError = WinGetEventError;
			NativeSetEventError = WinSetEventError;
		}
		// A handler that does not implement INfsEventHandler makes this cast throw
		// InvalidCastException. A null handler passes and leaves events null.
		events = (INfsEventHandler)handler;
		// A normal (not weak) handle, so the instance stays reachable through it until Release
		// frees the handle.
		selfHandle = GCHandle.Alloc(this);
		// The context is the handle converted to IntPtr, which ProcessCallback converts back. The
		// last argument is 0 on Unix and 1 on Windows, matching the platform split used throughout
		// for string encoding.
		nativeObject = NativeCreate(sinkCallback, (IntPtr)selfHandle, null, IsUnix() ? 0 : 1);
		if (nativeObject == IntPtr.Zero) {
			throw new NativeException(-1, "Fatal error: cannot create internal object.");
		}
		// Stores runtimeKey into property 8007 through the Ansi Set import, before the object is
		// used for anything else.
		NativeSetString(nativeObject, 8007, 0, runtimeKey, 0);
		eventSink = new NfsEventSink(this);
	}

	/// <summary>
	/// Releases native resources and then stops the finalizer, since the finalizer would only call
	/// Release again.
	/// </summary>
	public void Dispose() {
		Release(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// The disposed check makes repeated calls no-ops. The lock on this instance keeps two threads
	/// from destroying the native object at once. Zeroing nativeObject turns later accessor and
	/// method calls into default returns or skipped native calls.
	/// </summary>
	public void Release(bool disposing) {
		if (!disposed) {
			lock (this) {
				if (nativeObject != IntPtr.Zero) {
					NativeDestroy(nativeObject);
				}
				nativeObject = IntPtr.Zero;
				if (selfHandle.IsAllocated) selfHandle.Free();
			}
		}
		disposed = true;
	}

	/// <summary>
	/// "Unix" here means any OS that is not Windows, so macOS counts as Unix. The answer is
	/// computed on first use and cached in isUnix.
	/// </summary>
	private static bool IsUnix() {
		if (!isUnix.HasValue) {
			isUnix = new bool?(!RuntimeInformation.IsOSPlatform(OSPlatform.Windows));
		}
		return isUnix.Value;
	}

	private static bool? isUnix;
	/// <summary>
	/// Runs only if Dispose was not called and the object has become unreachable.
	/// </summary>
	~NfsClient() {
		Release(false);
	}
	/// <summary>
	/// idPointer points to a 32-bit stream id in native memory, which is read and looked up in
	/// streams.
	/// </summary>
	internal System.IO.Stream GetStream(IntPtr idPointer) {
		return FindStream(Marshal.ReadInt32(idPointer));
	}

	/// <summary>
	/// Returns null for an unknown id. Callers in ProcessCallback then throw when using the stream,
	/// and the catch turns that into the event error.
	/// </summary>
	internal System.IO.Stream FindStream(int id) {
		System.IO.Stream stream = null;
		streams.TryGetValue(id, out stream);
		return stream;
	}

	/// <summary>
	/// Static because the sink delegate is created from it once per instance, and the instance is
	/// recovered from the GCHandle passed as context. parameters and sizes are native arrays of
	/// paramCount slots that the handler reads and can write back.
	/// </summary>
	internal unsafe static int ProcessCallback(IntPtr context, int eventId, int paramCount, IntPtr* parameters, int* sizes) {
		NfsClient client = (NfsClient)((GCHandle)context).Target;
		// With no instance or no handler, the event is dropped and 0 is returned without
		// consulting the native event error.
		if (client == null || client.events == null) {
			return 0;
		}
		// Marks the handler code as bound to the current OS thread until the matching
		// EndThreadAffinity in the finally block.
		System.Threading.Thread.BeginThreadAffinity();
		try {
		// Ids 500 to 506 are stream requests in which *parameters points to the stream id. Ids 1
		// to 26 are forwarded to the handler. Id 505 and any unknown id do nothing.
		switch (eventId) {
			// sizes[1] arrives as the requested byte count and leaves as the count actually read.
			// Example: a request for 4096 bytes when 100 remain returns 100 in sizes[1]. All 4096
			// buffer bytes are still copied to the native buffer, with the tail left as zeros.
			case 500: {
					System.IO.Stream stream = client.GetStream(*parameters);
					byte[] buffer = new byte[sizes[1]];
					sizes[1] = stream.Read(buffer, 0, buffer.Length);
					Marshal.Copy(buffer, 0, parameters[1], buffer.Length);
				}
				break;
			// Copies sizes[1] bytes out of native memory, writes them all to the stream, and
			// reports that same count back.
			case 501: {
					System.IO.Stream stream = client.GetStream(*parameters);
					byte[] buffer = new byte[sizes[1]];
					Marshal.Copy(parameters[1], buffer, 0, sizes[1]);
					stream.Write(buffer, 0, buffer.Length);
					sizes[1] = buffer.Length;
				}
				break;
			// parameters[1] points to a 64-bit offset that is read first and then overwritten with
			// the new position. parameters[2] points to a 32-bit origin cast to SeekOrigin, where
			// 0 is Begin, 1 is Current and 2 is End.
			case 502: {
					System.IO.Stream stream = client.GetStream(*parameters);
					long offset = Marshal.ReadInt64(parameters[1]);
					System.IO.SeekOrigin origin = (System.IO.SeekOrigin)Marshal.ReadInt32(parameters[2]);
					Marshal.WriteInt64(parameters[1], stream.Seek(offset, origin));
				}
				break;
			case 503:
				client.GetStream(*parameters).Flush();
				break;
			// Only this stream case tolerates a missing stream; the others throw on null and land
			// in the catch.
			case 504: {
					System.IO.Stream stream = client.GetStream(*parameters);
					if (stream != null) {
						stream.Close();
					}
				}
				break;
			// Stream length, written back through parameters[1] as a 64-bit value.
			case 506: {
					System.IO.Stream stream = client.GetStream(*parameters);
					Marshal.WriteInt64(parameters[1], stream.Length);
				}
				break;
			// Each Fire method gets the raw count and arrays and interprets the slots for its own
			// event.
			case 1:
				client.events.FireAccess(paramCount, parameters, sizes);
				break;
			case 2:
				client.events.FireChmod(paramCount, parameters, sizes);
				break;
			case 3:
				client.events.FireChown(paramCount, parameters, sizes);
				break;
			case 4:
				client.events.FireClose(paramCount, parameters, sizes);
				break;
			case 5:
				client.events.FireCommit(paramCount, parameters, sizes);
				break;
			case 6:
				client.events.FireConnected(paramCount, parameters, sizes);
				break;
			case 7:
				client.events.FireConnectionRequest(paramCount, parameters, sizes);
				break;
			case 8:
				client.events.FireCreateLink(paramCount, parameters, sizes);
				break;
			case 9:
				client.events.FireDisconnected(paramCount, parameters, sizes);
				break;
			case 10:
				client.events.FireError(paramCount, parameters, sizes);
				break;
			case 11:
				client.events.FireGetAttr(paramCount, parameters, sizes);
				break;
			case 12:
				client.events.FireLock(paramCount, parameters, sizes);
				break;
			case 13:
				client.events.FireLog(paramCount, parameters, sizes);
				break;
			case 14:
				client.events.FireLookup(paramCount, parameters, sizes);
				break;
			case 15:
				client.events.FireMkDir(paramCount, parameters, sizes);
				break;
			case 16:
				client.events.FireOpen(paramCount, parameters, sizes);
				break;
			case 17:
				client.events.FireRead(paramCount, parameters, sizes);
				break;
			case 18:
				client.events.FireReadDir(paramCount, parameters, sizes);
				break;
			case 19:
				client.events.FireReadLink(paramCount, parameters, sizes);
				break;
			case 20:
				client.events.FireRename(paramCount, parameters, sizes);
				break;
			case 21:
				client.events.FireRmDir(paramCount, parameters, sizes);
				break;
			case 22:
				client.events.FireTruncate(paramCount, parameters, sizes);
				break;
			case 23:
				client.events.FireUnlink(paramCount, parameters, sizes);
				break;
			case 24:
				client.events.FireUnlock(paramCount, parameters, sizes);
				break;
			case 25:
				client.events.FireUTime(paramCount, parameters, sizes);
				break;
			case 26:
				client.events.FireWrite(paramCount, parameters, sizes);
				break;
			case 505:
				break;
		}
		} catch (Exception ex) {
			// Any exception from a stream or a handler is stored as the native event error instead
			// of crossing back into native code. A NativeException keeps its code; anything else
			// gets code -1 and its message.
			client.SetErrorState(ex as NativeException ?? new NativeException(-1, ex.Message));
		} finally {
			System.Threading.Thread.EndThreadAffinity();
		}
		// Returns whatever event error code is now set, whether set by the catch above or by the
		// handler itself through SetErrorState. The native side receives 0 when nothing failed.
		return client.GetEventErrorCode(client.nativeObject);
	}

	/// <summary>
	/// Reads integer property 8000 as a code page and returns its encoding BodyName. On Unix, 0 is
	/// replaced with code page 28591; on Windows, 0 goes to Encoding.GetEncoding, which returns the
	/// default encoding. Any failure, such as a code page the runtime does not provide, is
	/// swallowed and yields null.
	/// </summary>
	internal unsafe string GetCodePage() {
		if (nativeObject == IntPtr.Zero) {
			return null;
		}
		try {
			int codePage = NativeGetInt(nativeObject, 8000, 0, 0, null);
			if (codePage == 0 && IsUnix()) {
				codePage = 28591;
			}
			return Encoding.GetEncoding(codePage).BodyName;
		}
		catch {
		}
		return null;
	}

	/// <summary>
	/// This get-then-check pattern repeats in every getter below: read the value, then read the
	/// last-error code, and throw with the native text when it is nonzero. The error is checked
	/// after the call because the getters return the value itself, not a status.
	/// </summary>
	internal unsafe string GetStringProperty() {
		if (nativeObject == IntPtr.Zero) {
			return null;
		}
		IntPtr value = NativeGetString(nativeObject, 8001, 0, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		return Marshal.PtrToStringAnsi(value);
	}

	/// <summary>
	/// Setters return the status directly, so the returned code is checked without a separate
	/// last-error call. With no native object the value is silently dropped.
	/// </summary>
	internal void SetStringProperty(string value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = NativeSetString(nativeObject, 8001, 0, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Property 1, read with array index 0.
	/// </summary>
	internal unsafe int GetIntProperty() {
		if (nativeObject == IntPtr.Zero) {
			return 0;
		}
		int value = NativeGetInt(nativeObject, 1, 0, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		return value;
	}

	internal void SetIntProperty(int value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = NativeSetInt(nativeObject, 1, 0, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// On Unix, reads id 2 as a narrow string and decodes it with PtrToStringAnsi. On Windows,
	/// reads id 10002 through the Unicode import and decodes UTF-16, so Windows ids are the Unix id
	/// plus 10000. index is passed as the native array index. With no native object this returns an
	/// empty string, not null.
	/// </summary>
	internal unsafe string GetIndexedString(int index) {
		if (nativeObject == IntPtr.Zero) {
			return "";
		}
		IntPtr value = IsUnix() ? NativeGetString(nativeObject, 2, index, 0, null) : NativeGetUnicode(nativeObject, 10002, index, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		if (!IsUnix()) {
			return Marshal.PtrToStringUni(value);
		}
		return Marshal.PtrToStringAnsi(value);
	}

	/// <summary>
	/// Mirrors GetIndexedString: id 2 through the Ansi setter on Unix, id 10002 through the Unicode
	/// setter on Windows.
	/// </summary>
	internal void SetIndexedString(int index, string value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = IsUnix() ? NativeSetString(nativeObject, 2, index, value, 0) : NativeSetStringValue(nativeObject, 10002, index, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// The value arrives through the pointer to the local, not as the return value. It stays 0 if
	/// the native side writes nothing.
	/// </summary>
	internal unsafe long GetIndexedLong(int index) {
		if (nativeObject == IntPtr.Zero) {
			return 0L;
		}
		long value = 0L;
		NativeGetLong(nativeObject, 3, index, 0, &value);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		return value;
	}

	/// <summary>
	/// value is a copy of the argument, so passing it by ref lets native code read a stable 64-bit
	/// location without touching the caller's variable.
	/// </summary>
	internal void SetIndexedLong(int index, long value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = NativeSetLong(nativeObject, 3, index, ref value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Property 4 read as a bool. The same id is used on both platforms because no string
	/// marshalling is involved.
	/// </summary>
	internal unsafe bool GetIndexedBool(int index) {
		if (nativeObject == IntPtr.Zero) {
			return false;
		}
		bool value = NativeGetBool(nativeObject, 4, index, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		return value;
	}

	internal void SetIndexedBool(int index, bool value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = NativeSetBool(nativeObject, 4, index, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Same platform split as GetIndexedString but for id 6, or 10006 on Windows.
	/// </summary>
	internal unsafe string GetIndexedStringAlt(int index) {
		if (nativeObject == IntPtr.Zero) {
			return "";
		}
		IntPtr value = IsUnix() ? NativeGetString(nativeObject, 6, index, 0, null) : NativeGetUnicode(nativeObject, 10006, index, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		if (!IsUnix()) {
			return Marshal.PtrToStringUni(value);
		}
		return Marshal.PtrToStringAnsi(value);
	}

	/// <summary>
	/// Id 6 on Unix and 10006 on Windows. The Windows id numerically equals Disconnect's Windows
	/// method id, but it goes to the Set entry, not Do.
	/// </summary>
	internal void SetIndexedStringAlt(int index, string value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = IsUnix() ? NativeSetString(nativeObject, 6, index, value, 0) : NativeSetStringValue(nativeObject, 10006, index, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Integer property 7 at the given index.
	/// </summary>
	internal unsafe int GetIndexedInt(int index) {
		if (nativeObject == IntPtr.Zero) {
			return 0;
		}
		int value = NativeGetInt(nativeObject, 7, index, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		return value;
	}

	internal void SetIndexedInt(int index, int value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = NativeSetInt(nativeObject, 7, index, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Same platform split for id 8, or 10008 on Windows. Decoding follows the platform exactly as
	/// in the other string getters.
	/// </summary>
	internal unsafe string GetIndexedStringUtf(int index) {
		if (nativeObject == IntPtr.Zero) {
			return "";
		}
		IntPtr value = IsUnix() ? NativeGetString(nativeObject, 8, index, 0, null) : NativeGetUnicode(nativeObject, 10008, index, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		if (!IsUnix()) {
			return Marshal.PtrToStringUni(value);
		}
		return Marshal.PtrToStringAnsi(value);
	}

	internal void SetIndexedStringUtf(int index, string value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = IsUnix() ? NativeSetString(nativeObject, 8, index, value, 0) : NativeSetStringValue(nativeObject, 10008, index, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Integer property 9 at the given index.
	/// </summary>
	internal unsafe int GetIndexedIntAlt(int index) {
		if (nativeObject == IntPtr.Zero) {
			return 0;
		}
		int value = NativeGetInt(nativeObject, 9, index, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		return value;
	}

	internal void SetIndexedIntAlt(int index, int value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = NativeSetInt(nativeObject, 9, index, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Integer property 10 at the given index.
	/// </summary>
	internal unsafe int GetIndexedIntBulk(int index) {
		if (nativeObject == IntPtr.Zero) {
			return 0;
		}
		int value = NativeGetInt(nativeObject, 10, index, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		return value;
	}

	internal void SetIndexedIntBulk(int index, int value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = NativeSetInt(nativeObject, 10, index, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Boolean property 11 at array index 0.
	/// </summary>
	internal unsafe bool GetBoolProperty() {
		if (nativeObject == IntPtr.Zero) {
			return false;
		}
		bool value = NativeGetBool(nativeObject, 11, 0, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		return value;
	}

	internal void SetBoolProperty(bool value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = NativeSetBool(nativeObject, 11, 0, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Non-indexed string property 12, or 10012 through the Unicode import on Windows. Returns an
	/// empty string when no native object exists.
	/// </summary>
	internal unsafe string GetStringPropertyAlt() {
		if (nativeObject == IntPtr.Zero) {
			return "";
		}
		IntPtr value = IsUnix() ? NativeGetString(nativeObject, 12, 0, 0, null) : NativeGetUnicode(nativeObject, 10012, 0, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		if (!IsUnix()) {
			return Marshal.PtrToStringUni(value);
		}
		return Marshal.PtrToStringAnsi(value);
	}

	internal void SetStringPropertyAlt(string value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = IsUnix() ? NativeSetString(nativeObject, 12, 0, value, 0) : NativeSetStringValue(nativeObject, 10012, 0, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Integer property 13 at array index 0.
	/// </summary>
	internal unsafe int GetIntPropertyAlt() {
		if (nativeObject == IntPtr.Zero) {
			return 0;
		}
		int value = NativeGetInt(nativeObject, 13, 0, 0, null);
		int error = NativeGetLastErrorCode(nativeObject);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
		return value;
	}

	internal void SetIntPropertyAlt(int value) {
		if (nativeObject == IntPtr.Zero) {
			return;
		}
		int error = NativeSetInt(nativeObject, 13, 0, value, 0);
		if (error != 0) {
			throw new NativeException(error, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Returns the sink built at the end of the constructor. It is null only if that constructor
	/// threw.
	/// </summary>
	internal NfsEventSink GetEventSink() {
		return eventSink;
	}

	/// <summary>
	/// "LastError" and "LastErrorCode" are answered locally from the last-error channel without a
	/// Do call. Any other name is passed to native method 2, which uses the same id on both
	/// platforms. The result is read as an ANSI string from slot 1, which the native side fills.
	/// </summary>
	public unsafe string GetOption(string name) {
		if (name == "LastError") {
			return GetLastErrorText(nativeObject);
		}
		if (name == "LastErrorCode") {
			return GetLastErrorCode(nativeObject).ToString() ?? "";
		}
		// Two slots: the name goes in slot 0, and slot 1 receives the result pointer.
		IntPtr* args = stackalloc IntPtr[2];
		int* sizes = stackalloc int[2];
		for (int i = 0; i <= 1; i++) {
			sizes[i] = 0;
		}
		args[0] = Marshal.StringToHGlobalAnsi(name + "\0");
		int result = (nativeObject != IntPtr.Zero) ? NativeDo(nativeObject, 2, 1, args, sizes, null) : 0;
		// The name buffer is freed before the result is checked, so it is released on both success
		// and failure.
		if (args[0] != IntPtr.Zero) {
			Marshal.FreeHGlobal(args[0]);
		}
		if (result != 0) {
			throw new NativeException(result, GetLastErrorText(nativeObject));
		}
		return Marshal.PtrToStringAnsi(args[1]);
	}

	/// <summary>
	/// value must parse as a 32-bit integer, otherwise Int32.Parse throws before any native call.
	/// The number itself goes in the pointer slot, not a pointer to it. The method id is 3 on Unix
	/// and 10003 on Windows.
	/// </summary>
	public unsafe void SetOption(string value) {
		IntPtr* args = stackalloc IntPtr[2];
		int* sizes = stackalloc int[2];
		for (int i = 0; i <= 1; i++) {
			sizes[i] = 0;
		}
		args[0] = (IntPtr)(Int32.Parse(value));
		int result = (nativeObject != IntPtr.Zero) ? NativeDo(nativeObject, IsUnix() ? 3 : 10003, 1, args, sizes, null) : 0;
		if (result != 0) {
			throw new NativeException(result, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// A method with no arguments: id 4, or 10004 on Windows. The one-slot arrays only give
	/// NativeDo valid pointers. With no native object, the call is skipped and nothing is thrown.
	/// </summary>
	public unsafe void Connect() {
		IntPtr* args = stackalloc IntPtr[1];
		int* sizes = stackalloc int[1];
		for (int i = 0; i <= 0; i++) {
			sizes[i] = 0;
		}
		int result = (nativeObject != IntPtr.Zero) ? NativeDo(nativeObject, IsUnix() ? 4 : 10004, 0, args, sizes, null) : 0;
		if (result != 0) {
			throw new NativeException(result, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Packs 13 inputs into Do slots 0 to 12, and native code writes the result into slot 13.
	/// Integers go directly in a slot, while strings and 64-bit values go in HGlobal memory that is
	/// freed after the call. Times are converted with ToFileTime.
	/// </summary>
	public unsafe int CreateFile(string handleId, string name, long size, long spaceUsed, int mode, string owner, string group, int linkCount, long fileId, DateTime accessTime, DateTime modifyTime, DateTime changeTime, int options) {
		IntPtr* args = stackalloc IntPtr[14];
		int* sizes = stackalloc int[14];
		for (int i = 0; i <= 13; i++) {
			sizes[i] = 0;
		}
		// handleId must be numeric text. Its parsed value, not a pointer, occupies slot 0.
		args[0] = (IntPtr)(Int32.Parse(handleId));
		// Strings are narrow on Unix and UTF-16 on Windows, matching which native charset the
		// Windows method id 10005 expects.
		args[1] = IsUnix() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
		// 64-bit values get their own 8-byte blocks because a slot holds a pointer, which is only
		// 4 bytes in a 32-bit process.
		args[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
		Marshal.WriteInt64(args[2], size);
		args[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
		Marshal.WriteInt64(args[3], spaceUsed);
		args[4] = (IntPtr)(mode);
		args[5] = IsUnix() ? Marshal.StringToHGlobalAnsi(owner + "\0") : Marshal.StringToHGlobalUni(owner + "\0");
		args[6] = IsUnix() ? Marshal.StringToHGlobalAnsi(group + "\0") : Marshal.StringToHGlobalUni(group + "\0");
		args[7] = (IntPtr)(linkCount);
		args[8] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
		Marshal.WriteInt64(args[8], fileId);
		args[9] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
		// Dates before 1601 in UTC become 0 rather than throwing; see ToFileTime.
		Marshal.WriteInt64(args[9], ToFileTime(accessTime));
		args[10] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
		Marshal.WriteInt64(args[10], ToFileTime(modifyTime));
		args[11] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
		Marshal.WriteInt64(args[11], ToFileTime(changeTime));
		args[12] = (IntPtr)(options);
		int result = (nativeObject != IntPtr.Zero) ? NativeDo(nativeObject, IsUnix() ? 5 : 10005, 13, args, sizes, null) : 0;
		// Only the HGlobal-allocated slots are freed. Slots 0, 4, 7 and 12 hold plain integers and
		// must not be passed to FreeHGlobal.
		if (args[1] != IntPtr.Zero) {
			Marshal.FreeHGlobal(args[1]);
		}
		if (args[2] != IntPtr.Zero) {
			Marshal.FreeHGlobal(args[2]);
		}
		if (args[3] != IntPtr.Zero) {
			Marshal.FreeHGlobal(args[3]);
		}
		if (args[5] != IntPtr.Zero) {
			Marshal.FreeHGlobal(args[5]);
		}
		if (args[6] != IntPtr.Zero) {
			Marshal.FreeHGlobal(args[6]);
		}
		if (args[8] != IntPtr.Zero) {
			Marshal.FreeHGlobal(args[8]);
		}
		if (args[9] != IntPtr.Zero) {
			Marshal.FreeHGlobal(args[9]);
		}
		if (args[10] != IntPtr.Zero) {
			Marshal.FreeHGlobal(args[10]);
		}
		if (args[11] != IntPtr.Zero) {
			Marshal.FreeHGlobal(args[11]);
		}
		if (result != 0) {
			throw new NativeException(result, GetLastErrorText(nativeObject));
		}
		// Keeps the low 32 bits of the result slot and reinterprets them as a signed int. Example:
		// a slot value of 0x1_0000_0005 gives 5, and 0xFFFFFFFF gives -1.
		return (int)((args)[13].ToInt64() & 0xffffffff);
	}

	/// <summary>
	/// Method id 6 on Unix and 10006 on Windows, with no arguments.
	/// </summary>
	public unsafe void Disconnect() {
		IntPtr* args = stackalloc IntPtr[1];
		int* sizes = stackalloc int[1];
		for (int i = 0; i <= 0; i++) {
			sizes[i] = 0;
		}
		int result = (nativeObject != IntPtr.Zero) ? NativeDo(nativeObject, IsUnix() ? 6 : 10006, 0, args, sizes, null) : 0;
		if (result != 0) {
			throw new NativeException(result, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Method id 7 on Unix and 10007 on Windows, with no arguments.
	/// </summary>
	public unsafe void Commit() {
		IntPtr* args = stackalloc IntPtr[1];
		int* sizes = stackalloc int[1];
		for (int i = 0; i <= 0; i++) {
			sizes[i] = 0;
		}
		int result = (nativeObject != IntPtr.Zero) ? NativeDo(nativeObject, IsUnix() ? 7 : 10007, 0, args, sizes, null) : 0;
		if (result != 0) {
			throw new NativeException(result, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Method id 8 on Unix and 10008 on Windows, with no arguments.
	/// </summary>
	public unsafe void Reset() {
		IntPtr* args = stackalloc IntPtr[1];
		int* sizes = stackalloc int[1];
		for (int i = 0; i <= 0; i++) {
			sizes[i] = 0;
		}
		int result = (nativeObject != IntPtr.Zero) ? NativeDo(nativeObject, IsUnix() ? 8 : 10008, 0, args, sizes, null) : 0;
		if (result != 0) {
			throw new NativeException(result, GetLastErrorText(nativeObject));
		}
	}

	/// <summary>
	/// Probes the alternate Linux file by calling one of its imports with a null object. Only
	/// DllNotFoundException counts as absent. Any other exception, such as a missing entry point,
	/// still returns true, and the call's return code is ignored.
	/// </summary>
	private bool IsLinuxAltLibraryPresent() {
		try {
			LinuxAltSetString(IntPtr.Zero, 8007, 0, "", 0);
		}
		catch (DllNotFoundException) {
			return false;
		}
		catch (Exception) {
		}
		return true;
	}

	/// <summary>
	/// Passing null clears the event error to code 0 with no message. Otherwise the exception's
	/// code and text become what ProcessCallback reports back to native code.
	/// </summary>
	public void SetErrorState(NativeException error) {
		if (error == null) {
			NativeSetEventError(nativeObject, 0, null);
			return;
		}
		NativeSetEventError(nativeObject, error.GetCode(), error.GetText());
	}

	/// <summary>
	/// Scans for the terminating zero byte, copies that many bytes, and decodes them with the code
	/// page from GetCodePage, falling back to "utf-8" when that is null. Example: bytes 68 69 00
	/// give length 2, so two bytes are decoded. If the encoding name is rejected, it decodes with
	/// PtrToStringAnsi instead.
	/// </summary>
	private unsafe string DecodeString(IntPtr text) {
		if (text == IntPtr.Zero) {
			return "";
		}
		string encodingName = GetCodePage();
		if (encodingName == null) {
			encodingName = "utf-8";
		}
		int length = 0;
		byte* bytes = (byte*)(void*)text;
		while (bytes[length] != 0) {
			length++;
		}
		// A pointer to an immediate zero byte returns an empty string without touching any
		// encoding.
		if (length == 0) {
			return string.Empty;
		}
		byte[] buffer = new byte[length];
		Marshal.Copy(text, buffer, 0, length);
		try {
			return Encoding.GetEncoding(encodingName).GetString(buffer);
		}
		catch (Exception) {
			return Marshal.PtrToStringAnsi(text);
		}
	}

	/// <summary>
	/// Clears the event error before throwing, so a later check does not raise the same error a
	/// second time.
	/// </summary>
	private void ThrowPendingEventError() {
		NativeException error = GetError();
		if (error != null) {
			SetErrorState(null);
			throw error;
		}
	}

	/// <summary>
	/// Returns null when no native object exists or the event error code is 0. Otherwise it wraps
	/// the code and native text in a new exception without clearing them.
	/// </summary>
	protected NativeException GetError() {
		if (nativeObject == IntPtr.Zero) {
			return null;
		}
		int code = GetEventErrorCode(nativeObject);
		if (code != 0) {
			return new NativeException(code, GetEventErrorText(nativeObject));
		}
		return null;
	}

	/// <summary>
	/// Reads the native last-error text as ANSI and returns a managed string copy of it.
	/// </summary>
	private string GetLastErrorText(IntPtr obj) {
		return string.Copy(Marshal.PtrToStringAnsi(NativeGetLastError(obj)));
	}

	private int GetLastErrorCode(IntPtr obj) {
		return NativeGetLastErrorCode(obj);
	}

	/// <summary>
	/// Same as GetLastErrorText, but for the error set during callbacks.
	/// </summary>
	private string GetEventErrorText(IntPtr obj) {
		return string.Copy(Marshal.PtrToStringAnsi(NativeGetEventError(obj)));
	}

	private int GetEventErrorCode(IntPtr obj) {
		return NativeGetEventErrorCode(obj);
	}

	/// <summary>
	/// Converts to UTC FILETIME ticks and returns 0 for any instant before 1601 UTC, the FILETIME
	/// epoch. Local times are judged after conversion to UTC, while Utc and Unspecified values are
	/// judged on their own year. Example: default(DateTime), year 1 Unspecified, returns 0, and a
	/// Local time in 1601 that falls in 1600 in UTC also returns 0.
	/// </summary>
	private static long ToFileTime(DateTime time) {
		if (time.Kind == DateTimeKind.Local || time.Year < 1601) {
			if (time.Kind != DateTimeKind.Local || time.ToUniversalTime().Year < 1601) {
				return 0L;
			}
		}
		// ToFileTimeUtc converts a Local value to UTC first and treats Unspecified as already UTC.
		return time.ToFileTimeUtc();
	}

	/// <summary>
	/// Only updates the flag that IsEnabled reports; nothing else in this class reads it.
	/// </summary>
	public void SetEnabled(bool value) {
		enabled = value;
	}

	public bool IsEnabled() {
		return enabled;
	}
}

}

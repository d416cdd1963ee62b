/*
 * Loads a native object library through P/Invoke and exposes its numbered properties, its error
 * slots and its event callbacks to managed code. The constructor calls the platform detector
 * checks in turn and binds one of five import sets, all for the same exports, into shared static
 * delegate fields. It then creates the native object with DispatchCallback as its callback and a
 * GCHandle to itself as context. Typed reads and writes go through those fields against the stored
 * handle and turn a nonzero error code into a ConnectorException. Native events come back through
 * DispatchCallback, which routes them to the event sink or to registered streams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
namespace App.Forwarding
{
	internal partial class NativeConnector : IDisposable
	{
		/// <summary>
		/// The delegate fields are static, so every instance shares them. Each constructor call
		/// reassigns all of them to the import set its platform check selects. They are null until
		/// the first NativeConnector is built, and most native calls in this class go through them
		/// rather than through the extern methods directly.
		/// </summary>
		public static ObjectCreator CreateObject;
		public static ObjectDestroyer DestroyObject;
		public static IndexChecker CheckIndex;
		public static IntOptionGetter GetInt;
		public static IntResultGetter GetIntResult;
		public static IntPropertyGetter GetIntProperty;
		/// <summary>
		/// GetLong's bindings return nint, but ReadLongValue discards that return and reads the
		/// 64-bit result from the long pointer it passes in.
		/// </summary>
		public static LongResultGetter GetLong;
		/// <summary>
		/// GetBool's bindings declare a bool return. Under default marshalling the native return is
		/// read as a 4-byte Win32 BOOL, and any nonzero value becomes true.
		/// </summary>
		public static BoolGetter GetBool;
		public static PointerGetter GetPointer;
		/// <summary>
		/// GetUnicodePointer holds the Unicode-charset Get binding. ReadStringValue uses it only on
		/// Windows, and there it raises the property id by 10000.
		/// </summary>
		public static UnicodePointerGetter GetUnicodePointer;
		/// <summary>
		/// The sized getter passes an int pointer in the fourth slot, where the other Get bindings
		/// pass a plain int. The same export therefore receives a different argument shape through
		/// this binding.
		/// </summary>
		public static SizedPointerGetter GetSizedPointer;
		public static IntSetter SetInt;
		public static IntIndexedSetter SetIntIndexed;
		public static IntOptionSetter SetIntOption;
		public static ObjectSetter SetObject;
		public static LongSetter SetLong;
		public static BoolSetter SetBool;
		/// <summary>
		/// SetString holds the ANSI binding, which marshals the value as LPStr. The constructor and
		/// SetRuntimeInfo use it on every platform, while WriteStringValue uses it only when
		/// IsNonWindows is true.
		/// </summary>
		public static StringSetter SetString;
		/// <summary>
		/// SetStringOption holds the Unicode-charset setter. WriteStringValue uses it on Windows,
		/// with the property id raised by 10000.
		/// </summary>
		public static StringOptionSetter SetStringOption;
		public static PointerSetter SetPointer;
		/// <summary>
		/// InvokeMethod takes a method id, a count, parallel arrays of pointers and sizes, and a
		/// pointer for a 64-bit result. DispatchCallback receives its arguments in the same
		/// count-plus-arrays shape.
		/// </summary>
		public static MethodInvoker InvokeMethod;
		/// <summary>
		/// ReadEventString holds the ANSI EvtStr binding and WriteEventString holds the Unicode
		/// one. InvokeEventString picks between them by option 1 or 2.
		/// </summary>
		public static EventStringCoder ReadEventString;
		public static EventStringReader WriteEventString;
		/// <summary>
		/// The last-error trio serves property and method calls. Each Read helper checks
		/// GetLastErrorCode right after its native call, and ReadLastError turns the text pointer
		/// into a managed string.
		/// </summary>
		public static LastErrorCodeGetter GetLastErrorCode;
		public static LastErrorGetter GetLastError;
		public static LastErrorSetter SetLastError;
		/// <summary>
		/// The event-error trio is a separate slot from the last error. Handlers fill it through
		/// ReportError, DispatchCallback returns its code to the native caller, and GetPendingError
		/// reads it back.
		/// </summary>
		public static EventErrorCodeGetter GetEventErrorCode;
		public static ErrorTextGetter GetEventError;
		public static EventErrorSetter SetEventError;
		/// <summary>
		/// These names match the literals in the DllImport attributes below. The attributes repeat
		/// the strings as literals rather than referring to the constants.
		/// </summary>
		private const string WindowsLibrary = "torbelor22";
		private const string LinuxLibrary = "libtorbelor.so.22.0";
		private const string GenericLibrary = "torbelor";
		private const string MacLibrary = "libtorbelor.22.0.dylib";
		/// <summary>
		/// Under this special name the runtime looks up the entry points in the running program
		/// image instead of loading a separate library file.
		/// </summary>
		private const string EmbeddedLibrary = "__Internal";

		/// <summary>
		/// Each platform gets a full set of imports for the same exported entry points. Several
		/// managed names map onto one export, such as TorbeLor_CBFS_Get, and differ only in
		/// return type, marshalling or char set. The binding picked determines how the native
		/// return value is read.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint WindowsCreate(SinkCallback2 sink, nint context, [MarshalAs(UnmanagedType.LPStr)] string key, int options);
		/// <summary>
		/// Every import uses StdCall with PreserveSig, so native return codes arrive as plain ints
		/// without HRESULT translation. With SetLastError=false, Marshal.GetLastWin32Error carries
		/// nothing from these calls, so failures are read from the library's own last-error slot
		/// instead.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsDestroy(nint obj);
		/// <summary>
		/// CheckIndex takes a property id and an array index and returns an int. No helper here
		/// calls it.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsCheckIndex(nint obj, int propId, int index);
		/// <summary>
		/// Int-returning Get bindings carry the value in the return and receive null for the long
		/// pointer. GetInt, GetIntResult and GetIntProperty share this exact signature and differ
		/// only in which delegate field holds them.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int WindowsGetInt(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int WindowsGetIntResult(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int WindowsGetIntProperty(nint obj, int propId, int index, int reserved, long* value);
		/// <summary>
		/// This Get binding returns nint and is paired with a long pointer that the caller owns.
		/// ReadLongValue passes the address of a local here, so the 64-bit value is written into
		/// that local.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint WindowsGetLong(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern bool WindowsGetBool(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint WindowsGetPointer(nint obj, int propId, int index, int reserved, long* value);
		/// <summary>
		/// CharSet.Unicode changes nothing about how a returned nint is passed back. The caller
		/// decides the decoding by using PtrToStringUni on the result.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint WindowsGetUnicodePointer(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint WindowsGetSizedPointer(nint obj, int propId, int index, int* size, long* reserved);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetInt(nint obj, int propId, int index, int value, int size);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetIntIndexed(nint obj, int propId, int index, int value, int size);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetIntOption(nint obj, int propId, int index, int value, int size);
		/// <summary>
		/// SetObject hands a managed object to the export under the runtime's default object
		/// marshalling. No helper here calls it.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetObject(nint obj, int propId, int index, object value, int size);
		/// <summary>
		/// SetLong passes the 64-bit value by reference, so the native side receives an address
		/// rather than the value itself.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetLong(nint obj, int propId, int index, ref long value, int size);
		/// <summary>
		/// The bool argument is marshalled by default as a 4-byte Win32 BOOL, so true goes out as a
		/// nonzero int and false as 0.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetBool(nint obj, int propId, int index, bool value, int size);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetString(nint obj, int propId, int index, [MarshalAs(UnmanagedType.LPStr)] string value, int size);
		/// <summary>
		/// The Unicode setter passes the string as UTF-16. WriteStringValue routes through it on
		/// Windows with the id raised by 10000, so property 13 goes out as 10013.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetStringOption(nint obj, int propId, int index, string value, int size);
		/// <summary>
		/// SetPointer passes a raw native pointer as the value. No helper here calls it.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetPointer(nint obj, int propId, int index, nint value, int size);
		/// <summary>
		/// The Do export receives a method id and a parameter count, parallel arrays of pointers
		/// and sizes, and a pointer for a 64-bit result.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int WindowsDo(nint obj, int methodId, int paramCount, nint* parameters, int* sizes, long* result);
		/// <summary>
		/// EvtStr is bound twice per platform with the same nint return. The ANSI binding marshals
		/// the value as LPStr, while the Unicode binding below passes UTF-16.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint WindowsEventStringAnsi(nint eventString, int id, [MarshalAs(UnmanagedType.LPStr)] string value, int option);
		[DllImport("torbelor22", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint WindowsEventStringUnicode(nint eventString, int id, string value, int option);
		/// <summary>
		/// The Linux-named set mirrors the Windows set entry for entry, against the versioned
		/// shared-object name. The constructor installs it when the first detector check is true.
		/// </summary>
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint LinuxCreate(SinkCallback2 sink, nint context, [MarshalAs(UnmanagedType.LPStr)] string key, int options);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxDestroy(nint obj);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxCheckIndex(nint obj, int propId, int index);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int LinuxGetInt(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int LinuxGetIntResult(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int LinuxGetIntProperty(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint LinuxGetLong(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern bool LinuxGetBool(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint LinuxGetPointer(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint LinuxGetUnicodePointer(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint LinuxGetSizedPointer(nint obj, int propId, int index, int* size, long* reserved);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetInt(nint obj, int propId, int index, int value, int size);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetIntIndexed(nint obj, int propId, int index, int value, int size);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetIntOption(nint obj, int propId, int index, int value, int size);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetObject(nint obj, int propId, int index, object value, int size);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetLong(nint obj, int propId, int index, ref long value, int size);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetBool(nint obj, int propId, int index, bool value, int size);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetString(nint obj, int propId, int index, [MarshalAs(UnmanagedType.LPStr)] string value, int size);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetStringOption(nint obj, int propId, int index, string value, int size);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetPointer(nint obj, int propId, int index, nint value, int size);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int LinuxDo(nint obj, int methodId, int paramCount, nint* parameters, int* sizes, long* result);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint LinuxEventStringAnsi(nint eventString, int id, [MarshalAs(UnmanagedType.LPStr)] string value, int option);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint LinuxEventStringUnicode(nint eventString, int id, string value, int option);
		/// <summary>
		/// The generic set binds the undecorated library name, leaving the runtime's usual name
		/// probing to find the file. IsGenericLibraryAvailable calls one of these imports directly
		/// to test whether that library loads.
		/// </summary>
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint GenericCreate(SinkCallback2 sink, nint context, [MarshalAs(UnmanagedType.LPStr)] string key, int options);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericDestroy(nint obj);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericCheckIndex(nint obj, int propId, int index);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int GenericGetInt(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int GenericGetIntResult(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int GenericGetIntProperty(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint GenericGetLong(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern bool GenericGetBool(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint GenericGetPointer(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint GenericGetUnicodePointer(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint GenericGetSizedPointer(nint obj, int propId, int index, int* size, long* reserved);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetInt(nint obj, int propId, int index, int value, int size);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetIntIndexed(nint obj, int propId, int index, int value, int size);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetIntOption(nint obj, int propId, int index, int value, int size);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetObject(nint obj, int propId, int index, object value, int size);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetLong(nint obj, int propId, int index, ref long value, int size);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetBool(nint obj, int propId, int index, bool value, int size);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetString(nint obj, int propId, int index, [MarshalAs(UnmanagedType.LPStr)] string value, int size);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetStringOption(nint obj, int propId, int index, string value, int size);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetPointer(nint obj, int propId, int index, nint value, int size);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int GenericDo(nint obj, int methodId, int paramCount, nint* parameters, int* sizes, long* result);
		[DllImport("torbelor", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint GenericEventStringAnsi(nint eventString, int id, [MarshalAs(UnmanagedType.LPStr)] string value, int option);
		[DllImport("torbelor", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint GenericEventStringUnicode(nint eventString, int id, string value, int option);
		/// <summary>
		/// The Mac-named set binds the versioned dylib name. The constructor installs it when the
		/// first two detector checks are false and the third is true.
		/// </summary>
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint MacCreate(SinkCallback2 sink, nint context, [MarshalAs(UnmanagedType.LPStr)] string key, int options);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacDestroy(nint obj);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacCheckIndex(nint obj, int propId, int index);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int MacGetInt(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int MacGetIntResult(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int MacGetIntProperty(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint MacGetLong(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern bool MacGetBool(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint MacGetPointer(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint MacGetUnicodePointer(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint MacGetSizedPointer(nint obj, int propId, int index, int* size, long* reserved);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetInt(nint obj, int propId, int index, int value, int size);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetIntIndexed(nint obj, int propId, int index, int value, int size);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetIntOption(nint obj, int propId, int index, int value, int size);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetObject(nint obj, int propId, int index, object value, int size);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetLong(nint obj, int propId, int index, ref long value, int size);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetBool(nint obj, int propId, int index, bool value, int size);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetString(nint obj, int propId, int index, [MarshalAs(UnmanagedType.LPStr)] string value, int size);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetStringOption(nint obj, int propId, int index, string value, int size);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetPointer(nint obj, int propId, int index, nint value, int size);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int MacDo(nint obj, int methodId, int paramCount, nint* parameters, int* sizes, long* result);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint MacEventStringAnsi(nint eventString, int id, [MarshalAs(UnmanagedType.LPStr)] string value, int option);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint MacEventStringUnicode(nint eventString, int id, string value, int option);
		/// <summary>
		/// The embedded set resolves every export from the program image itself. It is installed
		/// when only the fourth detector check, of the first four, is true.
		/// </summary>
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint EmbeddedCreate(SinkCallback2 sink, nint context, [MarshalAs(UnmanagedType.LPStr)] string key, int options);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedDestroy(nint obj);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedCheckIndex(nint obj, int propId, int index);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int EmbeddedGetInt(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int EmbeddedGetIntResult(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int EmbeddedGetIntProperty(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint EmbeddedGetLong(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern bool EmbeddedGetBool(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint EmbeddedGetPointer(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint EmbeddedGetUnicodePointer(nint obj, int propId, int index, int reserved, long* value);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern nint EmbeddedGetSizedPointer(nint obj, int propId, int index, int* size, long* reserved);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetInt(nint obj, int propId, int index, int value, int size);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetIntIndexed(nint obj, int propId, int index, int value, int size);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetIntOption(nint obj, int propId, int index, int value, int size);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetObject(nint obj, int propId, int index, object value, int size);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetLong(nint obj, int propId, int index, ref long value, int size);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetBool(nint obj, int propId, int index, bool value, int size);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetString(nint obj, int propId, int index, [MarshalAs(UnmanagedType.LPStr)] string value, int size);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetStringOption(nint obj, int propId, int index, string value, int size);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetPointer(nint obj, int propId, int index, nint value, int size);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private unsafe static extern int EmbeddedDo(nint obj, int methodId, int paramCount, nint* parameters, int* sizes, long* result);
		[DllImport("__Internal", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint EmbeddedEventStringAnsi(nint eventString, int id, [MarshalAs(UnmanagedType.LPStr)] string value, int option);
		[DllImport("__Internal", EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint EmbeddedEventStringUnicode(nint eventString, int id, string value, int option);
		/// <summary>
		/// Error-slot imports follow as one group of six per library name. Like the imports above,
		/// the constructor installs them into the static delegate fields.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsGetLastErrorCode(nint obj);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint WindowsGetLastError(nint obj);
		/// <summary>
		/// SetLastErrorAndCode takes an int code and an ANSI message. In the constructor it goes
		/// into the SetLastError delegate field.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetLastError(nint obj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsGetEventErrorCode(nint obj);
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint WindowsGetEventError(nint obj);
		/// <summary>
		/// SetEventErrorAndCode backs ReportError. A code of 0 with a null message is what
		/// ReportError sends to clear the slot.
		/// </summary>
		[DllImport("torbelor22", EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int WindowsSetEventError(nint obj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxGetLastErrorCode(nint obj);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint LinuxGetLastError(nint obj);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetLastError(nint obj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxGetEventErrorCode(nint obj);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint LinuxGetEventError(nint obj);
		[DllImport("libtorbelor.so.22.0", EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int LinuxSetEventError(nint obj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericGetLastErrorCode(nint obj);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint GenericGetLastError(nint obj);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetLastError(nint obj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericGetEventErrorCode(nint obj);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint GenericGetEventError(nint obj);
		[DllImport("torbelor", EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int GenericSetEventError(nint obj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacGetLastErrorCode(nint obj);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint MacGetLastError(nint obj);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetLastError(nint obj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacGetEventErrorCode(nint obj);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint MacGetEventError(nint obj);
		[DllImport("libtorbelor.22.0.dylib", EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int MacSetEventError(nint obj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedGetLastErrorCode(nint obj);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint EmbeddedGetLastError(nint obj);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetLastError(nint obj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedGetEventErrorCode(nint obj);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern nint EmbeddedGetEventError(nint obj);
		[DllImport("__Internal", EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall, PreserveSig=true, SetLastError=false)]
		private static extern int EmbeddedSetEventError(nint obj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
		/// <summary>
		/// ProductName and LicenseKey are public fields. The constructor gives them fixed defaults
		/// and the two setters below replace them. CreateObject receives null as its key argument
		/// regardless of either value.
		/// </summary>
		public string ProductName;
		public string LicenseKey;
		/// <summary>
		/// The handle is the native object pointer. Every Read and Write helper, and
		/// GetPendingError, returns a default or does nothing while it is zero.
		/// </summary>
		private nint handle;
		/// <summary>
		/// This field keeps the delegate passed to CreateObject referenced by this instance.
		/// Without it, the garbage collector could reclaim the delegate while native code still
		/// holds the function pointer made from it.
		/// </summary>
		private SinkCallback2 sinkCallback;
		/// <summary>
		/// Only its two accessors store and return this flag. DispatchCallback does not consult it.
		/// </summary>
		private bool eventsEnabled;
		/// <summary>
		/// Maps integer ids to managed streams for the 500-series callbacks. Native code names a
		/// stream by a pointer to a 32-bit id, which GetStreamByHandle reads and looks up here.
		/// </summary>
		private Dictionary<int, Stream> streams;
		/// <summary>
		/// The GCHandle's IntPtr form is the context native code passes back to DispatchCallback.
		/// While the handle is allocated, it keeps this instance reachable.
		/// </summary>
		private GCHandle selfHandle;
		/// <summary>
		/// Receives events 1 to 52. The constructor casts its first argument to EventSink, so a
		/// non-null argument of another type throws InvalidCastException there. A null argument
		/// leaves this null, and DispatchCallback then returns 0 without dispatching.
		/// </summary>
		private EventSink eventSink;
		private bool disposed;
		/// <summary>
		/// The four accessor objects are created at the end of the constructor, after the native
		/// object exists. Each one receives this instance.
		/// </summary>
		private PropertyAccessor properties;
		private MethodAccessor methods;
		private EventAccessor events;
		private ConfigAccessor config;
		/// <summary>
		/// Caches the OS check for IsNonWindows. Null means it has not been computed yet.
		/// </summary>
		private static bool? nonWindows;

		public void SetProductName(string e)
		{
			ProductName = e;
		}
		
		public void SetLicenseKey(string e)
		{
			LicenseKey = e;
		}
		/// <summary>
		/// Forwards to one of the two EvtStr bindings and passes t through unchanged as the native
		/// option. Option 1 goes to the ANSI binding and option 2 to the Unicode binding. Any other
		/// value throws a ConnectorException with code -1 before native code is reached.
		/// </summary>
		internal static nint InvokeEventString(nint e, int o, string s, int t)
		{
			switch (t)
			{
				case 1:
					return ReadEventString(e, o, s, t);
				case 2:
					return WriteEventString(e, o, s, t);
				default:
					throw new ConnectorException(-1, "Fatal error: invalid EvtStr option.");
			}
		}

		/// <summary>
		/// Converts to a file time, which counts from the start of year 1601 UTC. Dates that would
		/// fall before that start return 0 instead of reaching ToFileTimeUtc, which throws for
		/// them. A value in year 1600 with Unspecified kind gives 0, while a Utc value in year 2020
		/// is converted normally.
		/// </summary>
		private static long ToFileTime(DateTime e)
		{
			// Only Local values, or values before year 1601, need the closer look. A Utc or
			// Unspecified value in 1601 or later goes straight to the conversion.
			if (e.Kind == DateTimeKind.Local || e.Year < 1601)
			{
				// Inside the gate, a non-Local value must be before 1601 and yields 0. A Local
				// value yields 0 only if its UTC form falls before 1601. Otherwise it falls
				// through, and ToFileTimeUtc converts Local to UTC itself.
				if (e.Kind != DateTimeKind.Local || e.ToUniversalTime().Year < 1601)
				{
					return 0L;
				}
			}
			return e.ToFileTimeUtc();
		}

		/// <summary>
		/// Copies the ANSI text that the native last-error slot points to into a managed string.
		/// Callers use it directly after a call reports a nonzero code, so the text belongs to that
		/// failure.
		/// </summary>
		private string ReadLastError(nint e)
		{
			return string.Copy(Marshal.PtrToStringAnsi(GetLastError(e)));
		}

		/// <summary>
		/// A thin wrapper so callers read the code through the same bound delegate as the text.
		/// </summary>
		private int ReadLastErrorCode(nint e)
		{
			return GetLastErrorCode(e);
		}

		/// <summary>
		/// Reads the event-error text the same way ReadLastError reads the last-error text.
		/// GetPendingError calls it only after the code has proved nonzero.
		/// </summary>
		private string ReadEventError(nint e)
		{
			return string.Copy(Marshal.PtrToStringAnsi(GetEventError(e)));
		}

		private int ReadEventErrorCode(nint e)
		{
			return GetEventErrorCode(e);
		}

		/// <summary>
		/// Writes the exception's code and message into the native event-error slot, taking both
		/// values from the exception's own accessors. A null argument writes code 0 and a null
		/// message. That clears the slot, so GetPendingError then returns null and DispatchCallback
		/// returns 0.
		/// </summary>
		public void ReportError(ConnectorException e)
		{
			if (e == null)
			{
				SetEventError(handle, 0, null);
				return;
			}
			SetEventError(handle, e._Rl(), e._zJ());
		}

		/// <summary>
		/// Raises a pending event error as an exception. It clears the native slot first, so a
		/// later check does not raise the same error again. With no pending error it does nothing.
		/// </summary>
		private void ThrowPendingError()
		{
			ConnectorException e = GetPendingError();
			if (e != null)
			{
				ReportError(null);
				throw e;
			}
		}

		/// <summary>
		/// Builds a ConnectorException from the event-error slot when its code is nonzero. A zero
		/// handle or a zero code gives null. The slot itself is left unchanged.
		/// </summary>
		protected ConnectorException GetPendingError()
		{
			if (handle == IntPtr.Zero)
			{
				return null;
			}
			int e = ReadEventErrorCode(handle);
			if (e != 0)
			{
				return new ConnectorException(e, ReadEventError(handle));
			}
			return null;
		}

		/// <summary>
		/// Stores the flag only.
		/// </summary>
		public void SetEventsEnabled(bool e)
		{
			eventsEnabled = e;
		}

		public bool AreEventsEnabled()
		{
			return eventsEnabled;
		}

		/// <summary>
		/// The order here matters. The static bindings must be assigned before CreateObject runs,
		/// and the native object must exist before property 8007 is set and the accessors are
		/// built. The first argument becomes the event sink, and the string argument is written to
		/// property 8007.
		/// </summary>
		public unsafe NativeConnector(object e, object o, string s)
		{
			ProductName = "TorbeLor";
			LicenseKey = "0";
			handle = IntPtr.Zero;
			sinkCallback = DispatchCallback;
			eventsEnabled = true;
			streams = new Dictionary<int, Stream>();
			// The detector checks run in order and the first true one wins, binding the
			// Linux-named, generic, Mac-named or embedded set. If none is true, the Windows-named
			// set is bound. Because the fields are static, this also rebinds them for every
			// instance already alive.
			if (cbc220__k.PlatformDetector._fP())
			{
				CreateObject = LinuxCreate;
				DestroyObject = LinuxDestroy;
				CheckIndex = LinuxCheckIndex;
				GetInt = LinuxGetInt;
				GetIntResult = LinuxGetIntResult;
				GetIntProperty = LinuxGetIntProperty;
				GetLong = LinuxGetLong;
				GetBool = LinuxGetBool;
				GetPointer = LinuxGetPointer;
				GetUnicodePointer = LinuxGetUnicodePointer;
				GetSizedPointer = LinuxGetSizedPointer;
				SetInt = LinuxSetInt;
				SetIntIndexed = LinuxSetIntIndexed;
				SetIntOption = LinuxSetIntOption;
				SetObject = LinuxSetObject;
				SetLong = LinuxSetLong;
				SetBool = LinuxSetBool;
				SetString = LinuxSetString;
				SetStringOption = LinuxSetStringOption;
				SetPointer = LinuxSetPointer;
				InvokeMethod = LinuxDo;
				ReadEventString = LinuxEventStringAnsi;
				WriteEventString = LinuxEventStringUnicode;
				GetLastErrorCode = LinuxGetLastErrorCode;
				GetLastError = LinuxGetLastError;
				SetLastError = LinuxSetLastError;
				GetEventErrorCode = LinuxGetEventErrorCode;
				GetEventError = LinuxGetEventError;
				SetEventError = LinuxSetEventError;
			}
			else if (cbc220__k.PlatformDetector._tH())
			{
				CreateObject = GenericCreate;
				DestroyObject = GenericDestroy;
				CheckIndex = GenericCheckIndex;
				GetInt = GenericGetInt;
				GetIntResult = GenericGetIntResult;
				GetIntProperty = GenericGetIntProperty;
				GetLong = GenericGetLong;
				GetBool = GenericGetBool;
				GetPointer = GenericGetPointer;
				GetUnicodePointer = GenericGetUnicodePointer;
				GetSizedPointer = GenericGetSizedPointer;
				SetInt = GenericSetInt;
				SetIntIndexed = GenericSetIntIndexed;
				SetIntOption = GenericSetIntOption;
				SetObject = GenericSetObject;
				SetLong = GenericSetLong;
				SetBool = GenericSetBool;
				SetString = GenericSetString;
				SetStringOption = GenericSetStringOption;
				SetPointer = GenericSetPointer;
				InvokeMethod = GenericDo;
				ReadEventString = GenericEventStringAnsi;
				WriteEventString = GenericEventStringUnicode;
				GetLastErrorCode = GenericGetLastErrorCode;
				GetLastError = GenericGetLastError;
				SetLastError = GenericSetLastError;
				GetEventErrorCode = GenericGetEventErrorCode;
				GetEventError = GenericGetEventError;
				SetEventError = GenericSetEventError;
			}
			else if (cbc220__k.PlatformDetector._5C())
			{
				CreateObject = MacCreate;
				DestroyObject = MacDestroy;
				CheckIndex = MacCheckIndex;
				GetInt = MacGetInt;
				GetIntResult = MacGetIntResult;
				GetIntProperty = MacGetIntProperty;
				GetLong = MacGetLong;
				GetBool = MacGetBool;
				GetPointer = MacGetPointer;
				GetUnicodePointer = MacGetUnicodePointer;
				GetSizedPointer = MacGetSizedPointer;
				SetInt = MacSetInt;
				SetIntIndexed = MacSetIntIndexed;
				SetIntOption = MacSetIntOption;
				SetObject = MacSetObject;
				SetLong = MacSetLong;
				SetBool = MacSetBool;
				SetString = MacSetString;
				SetStringOption = MacSetStringOption;
				SetPointer = MacSetPointer;
				InvokeMethod = MacDo;
				ReadEventString = MacEventStringAnsi;
				WriteEventString = MacEventStringUnicode;
				GetLastErrorCode = MacGetLastErrorCode;
				GetLastError = MacGetLastError;
				SetLastError = MacSetLastError;
				GetEventErrorCode = MacGetEventErrorCode;
				GetEventError = MacGetEventError;
				SetEventError = MacSetEventError;
			}
			else if (cbc220__k.PlatformDetector._VI())
			{
				CreateObject = EmbeddedCreate;
				DestroyObject = EmbeddedDestroy;
				CheckIndex = EmbeddedCheckIndex;
				GetInt = EmbeddedGetInt;
				GetIntResult = EmbeddedGetIntResult;
				GetIntProperty = EmbeddedGetIntProperty;
				GetLong = EmbeddedGetLong;
				GetBool = EmbeddedGetBool;
				GetPointer = EmbeddedGetPointer;
				GetUnicodePointer = EmbeddedGetUnicodePointer;
				GetSizedPointer = EmbeddedGetSizedPointer;
				SetInt = EmbeddedSetInt;
				SetIntIndexed = EmbeddedSetIntIndexed;
				SetIntOption = EmbeddedSetIntOption;
				SetObject = EmbeddedSetObject;
				SetLong = EmbeddedSetLong;
				SetBool = EmbeddedSetBool;
				SetString = EmbeddedSetString;
				SetStringOption = EmbeddedSetStringOption;
				SetPointer = EmbeddedSetPointer;
				InvokeMethod = EmbeddedDo;
				ReadEventString = EmbeddedEventStringAnsi;
				WriteEventString = EmbeddedEventStringUnicode;
				GetLastErrorCode = EmbeddedGetLastErrorCode;
				GetLastError = EmbeddedGetLastError;
				SetLastError = EmbeddedSetLastError;
				GetEventErrorCode = EmbeddedGetEventErrorCode;
				GetEventError = EmbeddedGetEventError;
				SetEventError = EmbeddedSetEventError;
			}
			else
			{
				CreateObject = WindowsCreate;
				DestroyObject = WindowsDestroy;
				CheckIndex = WindowsCheckIndex;
				GetInt = WindowsGetInt;
				GetIntResult = WindowsGetIntResult;
				GetIntProperty = WindowsGetIntProperty;
				GetLong = WindowsGetLong;
				GetBool = WindowsGetBool;
				GetPointer = WindowsGetPointer;
				GetUnicodePointer = WindowsGetUnicodePointer;
				GetSizedPointer = WindowsGetSizedPointer;
				SetInt = WindowsSetInt;
				SetIntIndexed = WindowsSetIntIndexed;
				SetIntOption = WindowsSetIntOption;
				SetObject = WindowsSetObject;
				SetLong = WindowsSetLong;
				SetBool = WindowsSetBool;
				SetString = WindowsSetString;
				SetStringOption = WindowsSetStringOption;
				SetPointer = WindowsSetPointer;
				InvokeMethod = WindowsDo;
				ReadEventString = WindowsEventStringAnsi;
				WriteEventString = WindowsEventStringUnicode;
				GetLastErrorCode = WindowsGetLastErrorCode;
				GetLastError = WindowsGetLastError;
				SetLastError = WindowsSetLastError;
				GetEventErrorCode = WindowsGetEventErrorCode;
				GetEventError = WindowsGetEventError;
				SetEventError = WindowsSetEventError;
			}
			// The sink is assigned before the native object is created, so any callback that
			// reaches DispatchCallback from then on finds it.
			eventSink = (EventSink)e;
			// A normal GCHandle roots this instance. Its IntPtr form becomes the context argument
			// that native code hands back on each callback.
			selfHandle = GCHandle.Alloc(this);
			// The last argument is 0 off Windows and 1 on Windows, taken from the cached OS check.
			// The key argument is null.
			handle = CreateObject(sinkCallback, GCHandle.ToIntPtr(selfHandle), null, IsNonWindows() ? 0 : 1);
			// A zero handle aborts construction with code -1, before property 8007 is set or any
			// accessor exists.
			if (handle == IntPtr.Zero)
			{
				throw new ConnectorException(-1, "Fatal error: cannot create internal object.");
			}
			// The string goes out through the ANSI setter on every platform, unlike
			// WriteStringValue, which uses the Unicode setter on Windows. The id 8007 is passed
			// without the 10000 offset.
			SetString(handle, 8007, 0, s, 0);
			properties = new PropertyAccessor(this);
			methods = new MethodAccessor(this);
			events = new EventAccessor(this);
			config = new ConfigAccessor(this);
		}

		/// <summary>
		/// This is the finalizer path of the dispose pattern and passes false. Dispose() passes
		/// true and then suppresses this finalizer.
		/// </summary>
		~NativeConnector()
		{
			Dispose(false);
		}

		/// <summary>
		/// Computes the OS check once and caches it in the static field. It drives the string
		/// charset choice, the creation option and the encoding fallback, independently of the
		/// detector checks that choose the library binding.
		/// </summary>
		private static bool IsNonWindows()
		{
			if (!nonWindows.HasValue)
			{
				nonWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			}
			return nonWindows.Value;
		}

		public void Dispose()
		{
			Dispose(true);
			// Suppressing finalization after the explicit dispose keeps Dispose(false) from
			// running again later for the same instance.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Native code passes a pointer to a 32-bit stream id, not the id itself. The id is read
		/// from that memory and looked up, giving null when no stream is registered under it.
		/// </summary>
		internal Stream GetStreamByHandle(nint streamHandle)
		{
			return GetStream(Marshal.ReadInt32(streamHandle));
		}

		/// <summary>
		/// TryGetValue leaves the stream null on a miss, so an unknown id gives null instead of
		/// throwing KeyNotFoundException.
		/// </summary>
		internal Stream GetStream(int id)
		{
			Stream stream = null;
			streams.TryGetValue(id, out stream);
			return stream;
		}

		/// <summary>
		/// Native code calls this for every event. It recovers the connector from the GCHandle
		/// context and dispatches by event id. It then returns the event-error code read after
		/// dispatch, so a code set by a handler's ReportError, or by the catch below, is what the
		/// native caller receives.
		/// </summary>
		internal static unsafe int DispatchCallback(nint context, int eventId, int paramCount, nint* parameters, int* sizes)
		{
			NativeConnector connector = (NativeConnector)GCHandle.FromIntPtr(context).Target;
			// A freed or empty handle target, or a missing sink, makes the callback return 0
			// without touching the error slot or any stream.
			if (connector == null || connector.eventSink == null)
			{
				return 0;
			}
			EventSink sink = connector.eventSink;
			// Pins the managed thread to the current OS thread while handlers run, since native
			// code calls in on its own threads. Affinity is ended on every path. If a handler
			// throws, the exception is stored as the event error instead of reaching native code.
			Thread.BeginThreadAffinity();
			try
			{
			// Ids 1 to 52 each call one sink method with the raw count, pointer array and size
			// array. Decoding of the arguments is left to the sink.
			switch (eventId)
			{
				case 1: sink.FireCanFileBeDeleted(paramCount, parameters, sizes); break;
				case 2: sink.FireCleanupFile(paramCount, parameters, sizes); break;
				case 3: sink.FireCloseDirectoryEnumeration(paramCount, parameters, sizes); break;
				case 4: sink.FireCloseFile(paramCount, parameters, sizes); break;
				case 5: sink.FireCloseHardLinksEnumeration(paramCount, parameters, sizes); break;
				case 6: sink.FireCloseNamedStreamsEnumeration(paramCount, parameters, sizes); break;
				case 7: sink.FireCloseQuotasEnumeration(paramCount, parameters, sizes); break;
				case 8: sink.FireCreateFile(paramCount, parameters, sizes); break;
				case 9: sink.FireCreateHardLink(paramCount, parameters, sizes); break;
				case 10: sink.FireDeleteFile(paramCount, parameters, sizes); break;
				case 11: sink.FireDeleteReparsePoint(paramCount, parameters, sizes); break;
				case 12: sink.FireEjected(paramCount, parameters, sizes); break;
				case 13: sink.FireEnumerateDirectory(paramCount, parameters, sizes); break;
				case 14: sink.FireEnumerateHardLinks(paramCount, parameters, sizes); break;
				case 15: sink.FireEnumerateNamedStreams(paramCount, parameters, sizes); break;
				case 16: sink.FireError(paramCount, parameters, sizes); break;
				case 17: sink.FireFlushFile(paramCount, parameters, sizes); break;
				case 18: sink.FireFsctl(paramCount, parameters, sizes); break;
				case 19: sink.FireGetDefaultQuotaInfo(paramCount, parameters, sizes); break;
				case 20: sink.FireGetFileInfo(paramCount, parameters, sizes); break;
				case 21: sink.FireGetFileNameByFileId(paramCount, parameters, sizes); break;
				case 22: sink.FireGetFileSecurity(paramCount, parameters, sizes); break;
				case 23: sink.FireGetReparsePoint(paramCount, parameters, sizes); break;
				case 24: sink.FireGetVolumeId(paramCount, parameters, sizes); break;
				case 25: sink.FireGetVolumeLabel(paramCount, parameters, sizes); break;
				case 26: sink.FireGetVolumeObjectId(paramCount, parameters, sizes); break;
				case 27: sink.FireGetVolumeSize(paramCount, parameters, sizes); break;
				case 28: sink.FireIoctl(paramCount, parameters, sizes); break;
				case 29: sink.FireIsDirectoryEmpty(paramCount, parameters, sizes); break;
				case 30: sink.FireLockFile(paramCount, parameters, sizes); break;
				case 31: sink.FireMount(paramCount, parameters, sizes); break;
				case 32: sink.FireOffloadReadFile(paramCount, parameters, sizes); break;
				case 33: sink.FireOffloadWriteFile(paramCount, parameters, sizes); break;
				case 34: sink.FireOpenFile(paramCount, parameters, sizes); break;
				case 35: sink.FireQueryQuotas(paramCount, parameters, sizes); break;
				case 36: sink.FireReadFile(paramCount, parameters, sizes); break;
				case 37: sink.FireRenameOrMoveFile(paramCount, parameters, sizes); break;
				case 38: sink.FireSetAllocationSize(paramCount, parameters, sizes); break;
				case 39: sink.FireSetDefaultQuotaInfo(paramCount, parameters, sizes); break;
				case 40: sink.FireSetFileAttributes(paramCount, parameters, sizes); break;
				case 41: sink.FireSetFileSecurity(paramCount, parameters, sizes); break;
				case 42: sink.FireSetFileSize(paramCount, parameters, sizes); break;
				case 43: sink.FireSetQuotas(paramCount, parameters, sizes); break;
				case 44: sink.FireSetReparsePoint(paramCount, parameters, sizes); break;
				case 45: sink.FireSetValidDataLength(paramCount, parameters, sizes); break;
				case 46: sink.FireSetVolumeLabel(paramCount, parameters, sizes); break;
				case 47: sink.FireSetVolumeObjectId(paramCount, parameters, sizes); break;
				case 48: sink.FireUnlockFile(paramCount, parameters, sizes); break;
				case 49: sink.FireUnmount(paramCount, parameters, sizes); break;
				case 50: sink.FireWorkerThreadCreation(paramCount, parameters, sizes); break;
				case 51: sink.FireWorkerThreadTermination(paramCount, parameters, sizes); break;
				case 52: sink.FireWriteFile(paramCount, parameters, sizes); break;
				// Ids outside 1 to 52 fall into a second switch for stream operations. An id that
				// matches neither switch does nothing, and the method still returns the current
				// event-error code.
				default:
					switch (eventId)
					{
						// Read: parameter 1 is a native buffer whose capacity is in sizes[1]. The
						// stream fills a managed buffer of that size, the byte count it returns
						// goes back in sizes[1], and the whole buffer is then copied out. For a
						// 4096-byte request where the stream returns 100, sizes[1] becomes 100 and
						// 4096 bytes are copied, the tail being zeros.
						case 500:
						{
							Stream stream = connector.GetStreamByHandle(parameters[0]);
							byte[] buffer = new byte[sizes[1]];
							sizes[1] = stream.Read(buffer, 0, buffer.Length);
							Marshal.Copy(buffer, 0, parameters[1], buffer.Length);
							break;
						}
						// Write: copies sizes[1] bytes from native memory into a managed buffer
						// and writes them all to the stream. The full count is then reported back
						// in sizes[1].
						case 501:
						{
							Stream stream = connector.GetStreamByHandle(parameters[0]);
							byte[] buffer = new byte[sizes[1]];
							Marshal.Copy(parameters[1], buffer, 0, sizes[1]);
							stream.Write(buffer, 0, buffer.Length);
							sizes[1] = buffer.Length;
							break;
						}
						// Seek: parameter 1 points to a 64-bit offset and parameter 2 to a 32-bit
						// origin, cast to SeekOrigin, whose values are 0 Begin, 1 Current and 2
						// End. The new position overwrites the offset in the same memory.
						case 502:
						{
							Stream stream = connector.GetStreamByHandle(parameters[0]);
							long offset = Marshal.ReadInt64(parameters[1]);
							SeekOrigin origin = (SeekOrigin)Marshal.ReadInt32(parameters[2]);
							// The position is written back as a 64-bit value.
							Marshal.WriteInt64(parameters[1], stream.Seek(offset, origin));
							break;
						}
						// Flush on the stream found by id. An exception from it is caught below
						// like any other.
						case 503:
							connector.GetStreamByHandle(parameters[0]).Flush();
							break;
						// Close is the only stream branch that checks for a missing stream, so
						// closing an unknown id does nothing. The dictionary entry stays in place
						// after the stream is closed.
						case 504:
						{
							Stream stream = connector.GetStreamByHandle(parameters[0]);
							if (stream != null)
							{
								stream.Close();
							}
							break;
						}
						// Id 505 is accepted and does nothing, so the callback simply returns the
						// current event-error code.
						case 505:
							break;
						// Stream.Length throws NotSupportedException for streams that cannot seek.
						// That exception is caught below and reported like any other.
						case 506:
						{
							Stream stream = connector.GetStreamByHandle(parameters[0]);
							// Length request. The result goes back through parameter 1, written as a
							// 64-bit value like the seek result.
							Marshal.WriteInt64(parameters[1], stream.Length);
							break;
						}
					}
					break;
			}
			}
			catch (Exception ex)
			{
				// A ConnectorException keeps its own code and message. Any other exception becomes
				// code -1 with its message text.
				connector.ReportError(ex as ConnectorException ?? new ConnectorException(-1, ex.Message));
			}
			finally
			{
				Thread.EndThreadAffinity();
			}
			// The code is read after the finally block, so it reflects whatever the catch wrote.
			// With no error recorded, it is whatever the slot already held.
			return connector.ReadEventErrorCode(connector.handle);
		}

		/// <summary>
		/// Reads property 8000 as a code page and returns that encoding's BodyName. A zero handle
		/// gives null.
		/// </summary>
		internal unsafe string GetEncodingName()
		{
			if (handle == IntPtr.Zero)
			{
				return null;
			}
			try
			{
				int codePage = GetInt(handle, 8000, 0, 0, null);
				// Off Windows, a code page of 0 is replaced by 28591. On Windows, 0 is passed on,
				// and Encoding.GetEncoding(0) then returns the runtime's default encoding.
				if (codePage == 0 && IsNonWindows())
				{
					codePage = 28591;
				}
				// GetEncoding throws for unknown or unsupported code pages. The catch turns that,
				// and any other failure, into a null result.
				return Encoding.GetEncoding(codePage).BodyName;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Reads property 8001 through the ANSI pointer getter and checks the last-error code
		/// before using the pointer. The text is then copied out with PtrToStringAnsi. A zero
		/// handle gives null.
		/// </summary>
		internal unsafe string GetRuntimeInfo()
		{
			if (handle == IntPtr.Zero)
			{
				return null;
			}
			nint value = GetPointer(handle, 8001, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Writes property 8001 through the ANSI setter on every platform. A nonzero return code
		/// becomes a ConnectorException carrying the last-error text, and a zero handle makes it a
		/// no-op.
		/// </summary>
		internal void SetRuntimeInfo(string value)
		{
			if (handle == IntPtr.Zero)
			{
				return;
			}
			int code = SetString(handle, 8001, 0, value, 0);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Every typed reader follows the same pattern: return a default on a zero handle, make the
		/// native call, then read the last-error code and throw with the last-error text when it is
		/// nonzero. The int readers take the value from the return and pass null for the long
		/// pointer.
		/// </summary>
		private unsafe int ReadIntValue(int propId, int index)
		{
			if (handle == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetInt(handle, propId, index, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
			return value;
		}

		/// <summary>
		/// Works like ReadIntValue but through the GetIntResult binding, with the index fixed at 0.
		/// Only properties 12 and 36 use it.
		/// </summary>
		private unsafe int ReadIntResultValue(int propId)
		{
			if (handle == IntPtr.Zero)
			{
				return 0;
			}
			int value = GetIntResult(handle, propId, 0, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
			return value;
		}

		/// <summary>
		/// The value starts at 0 and its address is passed, so the native side writes the 64-bit
		/// result there. If nothing is written and no error code is set, 0 is returned.
		/// </summary>
		private unsafe long ReadLongValue(int propId, int index)
		{
			if (handle == IntPtr.Zero)
			{
				return 0L;
			}
			long value = 0L;
			GetLong(handle, propId, index, 0, &value);
			int code = GetLastErrorCode(handle);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
			return value;
		}

		/// <summary>
		/// The bool comes from the return value under BOOL marshalling. A zero handle returns false
		/// without any native call.
		/// </summary>
		private unsafe bool ReadBoolValue(int propId, int index)
		{
			if (handle == IntPtr.Zero)
			{
				return false;
			}
			bool value = GetBool(handle, propId, index, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
			return value;
		}

		/// <summary>
		/// Chooses the getter by OS. Off Windows it uses the ANSI pointer getter with the id as
		/// given. On Windows it uses the Unicode getter with 10000 added, so property 5 reaches
		/// native code as 10005. A zero handle gives an empty string rather than null.
		/// </summary>
		private unsafe string ReadStringValue(int propId, int index)
		{
			if (handle == IntPtr.Zero)
			{
				return "";
			}
			nint value = IsNonWindows() ? GetPointer(handle, propId, index, 0, null) : GetUnicodePointer(handle, 10000 + propId, index, 0, null);
			int code = GetLastErrorCode(handle);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
			// The decoding must match the getter chosen above. Both choices use the same cached
			// IsNonWindows result, so a pointer from the ANSI getter is never read as UTF-16.
			if (!IsNonWindows())
			{
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Writers check differently from readers. They use the setter's return code instead of
		/// calling GetLastErrorCode, but still take the message from the last-error text.
		/// </summary>
		private void WriteIntValue(int propId, int index, int value)
		{
			if (handle == IntPtr.Zero)
			{
				return;
			}
			int code = SetInt(handle, propId, index, value, 0);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Uses the IntIndexed binding with the index fixed at 0. It pairs with ReadIntResultValue
		/// for properties 12 and 36.
		/// </summary>
		private void WriteIntIndexedValue(int propId, int value)
		{
			if (handle == IntPtr.Zero)
			{
				return;
			}
			int code = SetIntIndexed(handle, propId, 0, value, 0);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
		}

		/// <summary>
		/// The value is a by-value copy, so passing it by ref hands native code the address of this
		/// local only. The caller's variable is never changed.
		/// </summary>
		private void WriteLongValue(int propId, int index, long value)
		{
			if (handle == IntPtr.Zero)
			{
				return;
			}
			int code = SetLong(handle, propId, index, ref value, 0);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Follows the writer pattern. The bool goes out as a 4-byte BOOL through the bound setter.
		/// </summary>
		private void WriteBoolValue(int propId, int index, bool value)
		{
			if (handle == IntPtr.Zero)
			{
				return;
			}
			int code = SetBool(handle, propId, index, value, 0);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
		}

		private void WriteStringValue(int propId, int index, string value)
		{
			if (handle == IntPtr.Zero)
			{
				return;
			}
			// On Windows this uses the Unicode setter with 10000 added, matching ReadStringValue;
			// off Windows it uses the ANSI setter. For property 13, Windows sends 10013.
			int code = IsNonWindows() ? SetString(handle, propId, index, value, 0) : SetStringOption(handle, 10000 + propId, index, value, 0);
			if (code != 0)
			{
				throw new ConnectorException(code, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Each accessor fixes a property number and a value type. Scalars pass index 0 and indexed
		/// properties pass the caller's index. Changing a property's type means switching which
		/// typed helper its pair calls.
		/// </summary>
		internal int ReadInt1() { return ReadIntValue(1, 0); }
		internal void WriteInt1(int value) { WriteIntValue(1, 0, value); }
		internal int ReadIndexedInt2(int index) { return ReadIntValue(2, index); }
		internal void WriteIndexedInt2(int index, int value) { WriteIntValue(2, index, value); }
		internal bool ReadIndexedBool3(int index) { return ReadBoolValue(3, index); }
		internal void WriteIndexedBool3(int index, bool value) { WriteBoolValue(3, index, value); }
		internal int ReadIndexedInt4(int index) { return ReadIntValue(4, index); }
		internal void WriteIndexedInt4(int index, int value) { WriteIntValue(4, index, value); }
		internal string ReadIndexedString5(int index) { return ReadStringValue(5, index); }
		internal void WriteIndexedString5(int index, string value) { WriteStringValue(5, index, value); }
		internal int ReadInt6() { return ReadIntValue(6, 0); }
		internal void WriteInt6(int value) { WriteIntValue(6, 0, value); }
		internal int ReadIndexedInt7(int index) { return ReadIntValue(7, index); }
		internal void WriteIndexedInt7(int index, int value) { WriteIntValue(7, index, value); }
		internal bool ReadIndexedBool8(int index) { return ReadBoolValue(8, index); }
		internal void WriteIndexedBool8(int index, bool value) { WriteBoolValue(8, index, value); }
		internal int ReadIndexedInt9(int index) { return ReadIntValue(9, index); }
		internal void WriteIndexedInt9(int index, int value) { WriteIntValue(9, index, value); }
		internal string ReadIndexedString10(int index) { return ReadStringValue(10, index); }
		internal void WriteIndexedString10(int index, string value) { WriteStringValue(10, index, value); }
		internal bool ReadBool11() { return ReadBoolValue(11, 0); }
		internal void WriteBool11(bool value) { WriteBoolValue(11, 0, value); }
		/// <summary>
		/// Properties 12 and 36 read through the IntResult binding and write through the IntIndexed
		/// binding, instead of the plain int helpers the other int properties use.
		/// </summary>
		internal int ReadInt12() { return ReadIntResultValue(12); }
		internal void WriteInt12(int value) { WriteIntIndexedValue(12, value); }
		internal string ReadString13() { return ReadStringValue(13, 0); }
		internal void WriteString13(string value) { WriteStringValue(13, 0, value); }
		internal bool ReadBool14() { return ReadBoolValue(14, 0); }
		internal void WriteBool14(bool value) { WriteBoolValue(14, 0, value); }
		internal bool ReadBool15() { return ReadBoolValue(15, 0); }
		internal void WriteBool15(bool value) { WriteBoolValue(15, 0, value); }
		internal int ReadInt16() { return ReadIntValue(16, 0); }
		internal void WriteInt16(int value) { WriteIntValue(16, 0, value); }
		internal int ReadInt17() { return ReadIntValue(17, 0); }
		internal void WriteInt17(int value) { WriteIntValue(17, 0, value); }
		/// <summary>
		/// Properties 18, 45 and indexed 22 are 64-bit. They go through the long-pointer read path
		/// and the by-ref write path.
		/// </summary>
		internal long ReadLong18() { return ReadLongValue(18, 0); }
		internal void WriteLong18(long value) { WriteLongValue(18, 0, value); }
		internal bool ReadBool19() { return ReadBoolValue(19, 0); }
		internal void WriteBool19(bool value) { WriteBoolValue(19, 0, value); }
		internal int ReadInt20() { return ReadIntValue(20, 0); }
		internal void WriteInt20(int value) { WriteIntValue(20, 0, value); }
		internal int ReadInt21() { return ReadIntValue(21, 0); }
		internal void WriteInt21(int value) { WriteIntValue(21, 0, value); }
		internal long ReadIndexedLong22(int index) { return ReadLongValue(22, index); }
		internal void WriteIndexedLong22(int index, long value) { WriteLongValue(22, index, value); }
		internal int ReadIndexedInt23(int index) { return ReadIntValue(23, index); }
		internal void WriteIndexedInt23(int index, int value) { WriteIntValue(23, index, value); }
		internal string ReadIndexedString24(int index) { return ReadStringValue(24, index); }
		internal void WriteIndexedString24(int index, string value) { WriteStringValue(24, index, value); }
		internal bool ReadBool25() { return ReadBoolValue(25, 0); }
		internal void WriteBool25(bool value) { WriteBoolValue(25, 0, value); }
		internal int ReadInt26() { return ReadIntValue(26, 0); }
		internal void WriteInt26(int value) { WriteIntValue(26, 0, value); }
		internal int ReadInt27() { return ReadIntValue(27, 0); }
		internal void WriteInt27(int value) { WriteIntValue(27, 0, value); }
		internal bool ReadIndexedBool28(int index) { return ReadBoolValue(28, index); }
		internal void WriteIndexedBool28(int index, bool value) { WriteBoolValue(28, index, value); }
		internal string ReadIndexedString29(int index) { return ReadStringValue(29, index); }
		internal void WriteIndexedString29(int index, string value) { WriteStringValue(29, index, value); }
		internal int ReadIndexedInt30(int index) { return ReadIntValue(30, index); }
		internal void WriteIndexedInt30(int index, int value) { WriteIntValue(30, index, value); }
		internal string ReadIndexedString31(int index) { return ReadStringValue(31, index); }
		internal void WriteIndexedString31(int index, string value) { WriteStringValue(31, index, value); }
		internal int ReadInt32() { return ReadIntValue(32, 0); }
		internal void WriteInt32(int value) { WriteIntValue(32, 0, value); }
		internal int ReadInt33() { return ReadIntValue(33, 0); }
		internal void WriteInt33(int value) { WriteIntValue(33, 0, value); }
		internal bool ReadBool34() { return ReadBoolValue(34, 0); }
		internal void WriteBool34(bool value) { WriteBoolValue(34, 0, value); }
		internal bool ReadBool35() { return ReadBoolValue(35, 0); }
		internal void WriteBool35(bool value) { WriteBoolValue(35, 0, value); }
		internal int ReadInt36() { return ReadIntResultValue(36); }
		internal void WriteInt36(int value) { WriteIntIndexedValue(36, value); }
		internal int ReadInt37() { return ReadIntValue(37, 0); }
		internal void WriteInt37(int value) { WriteIntValue(37, 0, value); }
		internal string ReadString38() { return ReadStringValue(38, 0); }
		internal void WriteString38(string value) { WriteStringValue(38, 0, value); }
		internal bool ReadBool39() { return ReadBoolValue(39, 0); }
		internal void WriteBool39(bool value) { WriteBoolValue(39, 0, value); }
		internal int ReadInt40() { return ReadIntValue(40, 0); }
		internal void WriteInt40(int value) { WriteIntValue(40, 0, value); }
		internal bool ReadBool41() { return ReadBoolValue(41, 0); }
		internal void WriteBool41(bool value) { WriteBoolValue(41, 0, value); }
		internal bool ReadBool42() { return ReadBoolValue(42, 0); }
		internal void WriteBool42(bool value) { WriteBoolValue(42, 0, value); }
		internal bool ReadBool43() { return ReadBoolValue(43, 0); }
		internal void WriteBool43(bool value) { WriteBoolValue(43, 0, value); }
		internal bool ReadBool44() { return ReadBoolValue(44, 0); }
		internal void WriteBool44(bool value) { WriteBoolValue(44, 0, value); }
		internal long ReadLong45() { return ReadLongValue(45, 0); }
		internal void WriteLong45(long value) { WriteLongValue(45, 0, value); }
		internal bool ReadBool46() { return ReadBoolValue(46, 0); }
		internal void WriteBool46(bool value) { WriteBoolValue(46, 0, value); }
		internal bool ReadBool47() { return ReadBoolValue(47, 0); }
		internal void WriteBool47(bool value) { WriteBoolValue(47, 0, value); }
		internal bool ReadBool48() { return ReadBoolValue(48, 0); }
		internal void WriteBool48(bool value) { WriteBoolValue(48, 0, value); }
		internal bool ReadBool49() { return ReadBoolValue(49, 0); }
		internal void WriteBool49(bool value) { WriteBoolValue(49, 0, value); }
		internal bool ReadBool50() { return ReadBoolValue(50, 0); }
		internal void WriteBool50(bool value) { WriteBoolValue(50, 0, value); }
		internal bool ReadBool51() { return ReadBoolValue(51, 0); }
		internal void WriteBool51(bool value) { WriteBoolValue(51, 0, value); }
		internal bool ReadBool52() { return ReadBoolValue(52, 0); }
		internal void WriteBool52(bool value) { WriteBoolValue(52, 0, value); }
		internal bool ReadBool53() { return ReadBoolValue(53, 0); }
		internal void WriteBool53(bool value) { WriteBoolValue(53, 0, value); }
		internal bool ReadBool54() { return ReadBoolValue(54, 0); }
		internal void WriteBool54(bool value) { WriteBoolValue(54, 0, value); }
		internal bool ReadBool55() { return ReadBoolValue(55, 0); }
		internal void WriteBool55(bool value) { WriteBoolValue(55, 0, value); }

		/// <summary>
		/// The four getters return objects the constructor created after the native object existed.
		/// Construction throws otherwise, so none of them is null on a built instance.
		/// </summary>
		internal PropertyAccessor GetProperties()
		{
			return properties;
		}

		internal MethodAccessor GetMethods()
		{
			return methods;
		}

		internal EventAccessor GetEvents()
		{
			return events;
		}

		internal ConfigAccessor GetConfig()
		{
			return config;
		}

		/// <summary>
		/// Probes whether the library under the generic name loads, by calling its string setter on
		/// a zero handle with property 8007. Only DllNotFoundException counts as absent. A normal
		/// return, an EntryPointNotFoundException or any other exception counts as present, since
		/// each of them follows a successful load.
		/// </summary>
		private bool IsGenericLibraryAvailable()
		{
			try
			{
				GenericSetString(IntPtr.Zero, 8007, 0, "", 0);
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
		/// These delegate types give the static binding fields their signatures. Each one matches
		/// its imports exactly, so the extern methods can be assigned to the fields directly.
		/// </summary>
		public delegate nint ErrorTextGetter(nint pObj);

		/// <summary>
		/// Matches the sized Get imports, whose fourth parameter is an int pointer instead of a
		/// plain int.
		/// </summary>
		public unsafe delegate nint SizedPointerGetter(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

		public delegate int IndexChecker(nint pObj, int propid, int arridx);

		public delegate int IntSetter(nint pObj, int propid, int arridx, int val, int cbVal);

		public delegate int StringSetter(nint pObj, int propid, int arridx, string val, int cbVal);

		public delegate int PointerSetter(nint pObj, int propid, int arridx, nint val, int cbVal);

		public unsafe delegate int IntPropertyGetter(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		public delegate int IntOptionSetter(nint pObj, int propid, int arridx, int val, int cbVal);

		public delegate int ObjectSetter(nint pObj, int propid, int arridx, object val, int cbVal);

		/// <summary>
		/// Matches the bool-returning Get imports. Invoking a field of this type runs the bound
		/// extern method with that method's own marshalling.
		/// </summary>
		public unsafe delegate bool BoolGetter(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		/// <summary>
		/// The ref long parameter matches the SetLong imports, so WriteLongValue can pass its local
		/// by reference.
		/// </summary>
		public delegate int LongSetter(nint pObj, int propid, int arridx, ref long val, int cbVal);

		/// <summary>
		/// Matches the Do imports: a method id, a count, parallel pointer and size arrays, and a
		/// pointer for a 64-bit result.
		/// </summary>
		public unsafe delegate int MethodInvoker(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);

		public unsafe delegate int IntOptionGetter(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		public delegate int LastErrorCodeGetter(nint pObj);

		public delegate int StringOptionSetter(nint pObj, int propid, int arridx, string val, int cbVal);

		public unsafe delegate nint LongResultGetter(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);

		/// <summary>
		/// Carries the same LPStr marshalling on the message as the error-setting imports.
		/// </summary>
		public delegate int LastErrorSetter(nint pObj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);

		public delegate int ObjectDestroyer(nint pObj);

		public delegate int IntIndexedSetter(nint pObj, int propid, int arridx, int val, int cbVal);

		public unsafe delegate nint PointerGetter(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		public delegate nint LastErrorGetter(nint pObj);

		public delegate int EventErrorCodeGetter(nint pObj);

		public unsafe delegate nint UnicodePointerGetter(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		/// <summary>
		/// Takes the callback delegate type that the constructor keeps in sinkCallback, plus the
		/// context pointer built from selfHandle.
		/// </summary>
		public delegate nint ObjectCreator(SinkCallback2 pSink, nint pContext, [MarshalAs(UnmanagedType.LPStr)] string lpOemKey, int opts);

		/// <summary>
		/// This type has the same signature as EventStringCoder. The constructor stores the Unicode
		/// EvtStr binding in a field of this type.
		/// </summary>
		public delegate nint EventStringReader(nint pEvtStr, int id, string pVal, int opt);

		public unsafe delegate int IntResultGetter(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		public delegate int EventErrorSetter(nint pObj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);

		public delegate int BoolSetter(nint pObj, int propid, int arridx, bool val, int cbVal);

		/// <summary>
		/// The constructor stores the ANSI EvtStr binding in a field of this type, which
		/// InvokeEventString uses for option 1.
		/// </summary>
		public delegate nint EventStringCoder(nint pEvtStr, int id, string pVal, int opt);
	}
}

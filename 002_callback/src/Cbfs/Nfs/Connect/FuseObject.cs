/*
 * Connects managed code to a native FUSE library through P/Invoke, with one set of imports for
 * each platform library file. The constructor runs the platform probes and copies the matching
 * import set into static delegate fields. It then creates the native object, passing it the
 * HandleFuseCallback delegate and a GCHandle to this instance as context. Property accessors read
 * or write numbered properties on that object, and method wrappers pack their arguments into
 * stack-allocated pointer slots for DoHandle; both turn a nonzero error code into a CbfsException.
 * Native code calls back into HandleFuseCallback, which serves stream requests from the streams
 * map or forwards events to the sink, and it returns the event-error code. Release destroys the
 * native object and frees the GCHandle; after that, property accessors return defaults and method
 * wrappers skip DoHandle.
 */
using System;

namespace Cbfs.Nfs.Connect
{
	internal partial class FuseObject : IDisposable
	{
		/// <summary>
		/// Library name with no extension, so DllImport probing builds the platform file name on
		/// the first call. Only the Win* imports use it, and the constructor binds them when none
		/// of the other platform probes matches.
		/// </summary>
		private const String WindowsLibrary = "torbelor24";
		/// <summary>
		/// Shared-object name used by the Linux* imports, which the constructor selects on the
		/// _Tc() branch. The version number follows the .so suffix here.
		/// </summary>
		private const String LinuxLibrary = "libtorbelor.so.24.0";
		/// <summary>
		/// Second Linux file name, with the version placed before the .so suffix.
		/// IsLibraryAvailable calls LinuxAltSetString against this name to find out whether the
		/// file can be loaded.
		/// </summary>
		private const String LinuxAltLibrary = "libtorbelor.24.0.so";
		/// <summary>
		/// macOS dynamic library name, bound by the Mac* imports that the constructor selects when
		/// _Zt() or _5F() returns true.
		/// </summary>
		private const String MacLibrary = "libtorbelor.24.0.dylib";
		/// <summary>
		/// Path to the binary inside a framework bundle, used as the library name by every Ios*
		/// import.
		/// </summary>
		private const String IosFramework = "TorbeLor.framework/TorbeLor";

		/// <summary>
		/// Static slots that every native call goes through. Static code such as HandleFuseCallback
		/// and DispatchEvtStr can reach them without an instance, and all instances share them.
		/// They stay null until the first constructor run, so any call made before then fails with
		/// a NullReferenceException. Each later construction overwrites all of them with the import
		/// set for the current platform.
		/// </summary>
		public static CreateDelegate CreateHandle;
		public static DestroyDelegate DestroyHandle;
		public static CheckIndexDelegate CheckIndexHandle;
		/// <summary>
		/// GetIntHandle and GetLongHandle have delegate types of the same shape, and both return
		/// Int32. GetTimeoutValue reads through GetLongHandle; every other integer property is read
		/// through GetIntHandle.
		/// </summary>
		public static GetIntValueDelegate GetIntHandle;
		public static GetIntDelegate GetLongHandle;
		/// <summary>
		/// The last argument is where native code writes a 64-bit value. GetLongValue passes the
		/// address of a local Int64 here and discards the IntPtr that comes back.
		/// </summary>
		public static GetPtrLongDelegate GetPtrHandle;
		public static GetBoolDelegate GetBoolHandle;
		/// <summary>
		/// Both return a pointer to a native string that the caller decodes. Results from
		/// GetStringHandle go through PtrToStringAnsi, and results from GetUnicodeHandle go through
		/// PtrToStringUni. The accessor picks the getter and the decoder with the same IsUnix test.
		/// </summary>
		public static GetPtrDelegate GetStringHandle;
		public static GetStringDelegate GetUnicodeHandle;
		public static GetBufferDelegate GetBufferHandle;
		/// <summary>
		/// SetIntHandle and SetIntValueHandle have the same signature and reach the same native
		/// export. SetTimeoutValue is the only caller that uses SetIntValueHandle.
		/// </summary>
		public static SetIntDelegate SetIntHandle;
		public static SetIntValueDelegate SetIntValueHandle;
		/// <summary>
		/// The 64-bit value is passed by reference, so native code receives a pointer to it, not
		/// the value itself.
		/// </summary>
		public static SetLongDelegate SetLongHandle;
		public static SetBoolDelegate SetBoolHandle;
		/// <summary>
		/// SetStringHandle marshals its string with CharSet.Ansi and SetUnicodeHandle with
		/// CharSet.Unicode. The name and link-target setters choose between them with IsUnix() and
		/// pair each with its own property id, for example 5 for the ANSI setter and 10005 for the
		/// Unicode one.
		/// </summary>
		public static SetStringValueDelegate SetStringHandle;
		public static SetStringDelegate SetUnicodeHandle;
		public static SetHandleDelegate SetPtrHandle;
		/// <summary>
		/// Every native method call goes through this slot. It takes a method id, an argument
		/// count, an array of pointer-sized slots that carry arguments in and results out, a
		/// parallel array of sizes, and an optional pointer for a 64-bit result.
		/// </summary>
		public static DoDelegate DoHandle;
		/// <summary>
		/// These two are reached only through DispatchEvtStr, which chooses between the ANSI and
		/// Unicode variants from its option argument.
		/// </summary>
		public static EvtStrAnsiDelegate EvtStrAnsiHandle;
		public static EvtStrUnicodeDelegate EvtStrUnicodeHandle;
		/// <summary>
		/// The native object keeps two error slots. The last-error slot is read after property and
		/// method calls. The event-error slot is written by SetEventError and read back by
		/// HandleFuseCallback to form its return value.
		/// </summary>
		public static GetLastErrorCodeDelegate GetLastErrorCodeHandle;
		public static GetLastErrorDelegate GetLastErrorHandle;
		public static SetLastErrorDelegate SetLastErrorHandle;
		public static GetEventErrorCodeDelegate GetEventErrorCodeHandle;
		public static GetEventErrorDelegate GetEventErrorHandle;
		public static SetEventErrorDelegate SetEventErrorHandle;

		/// <summary>
		/// Windows imports. Each native export is declared several times under different managed
		/// signatures. The Get export, for example, appears with Int32, IntPtr and bool return
		/// types, so one entry point serves every property type, and each accessor calls the
		/// declaration that matches its property. Every declaration uses StdCall.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr WinCreate(FuseCallback p0, IntPtr p1, String p2, Int32 p3);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Destroy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinDestroy(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_CheckIndex", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinCheckIndex(IntPtr p0, Int32 p1, Int32 p2);
		/// <summary>
		/// WinGetInt and WinGetLong are the same declaration under two names. Their last argument
		/// is a 64-bit output pointer, and the integer accessors pass null for it.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 WinGetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 WinGetLong(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		/// <summary>
		/// The IntPtr return of this variant is ignored by GetLongValue, which reads its result
		/// from the Int64 pointer instead.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr WinGetPtr(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		/// <summary>
		/// Because the return type is bool, the marshaller reads the native result as a 4-byte
		/// Win32 BOOL, which is the P/Invoke default for bool returns.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern bool WinGetBool(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr WinGetString(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		/// <summary>
		/// The same Get export, declared with CharSet.Unicode. The caller decodes its IntPtr result
		/// with PtrToStringUni, and it is used with the property ids in the 10000 range, such as
		/// 10005 and 10010.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr WinGetUnicode(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		/// <summary>
		/// This variant differs from the other Get declarations only in taking an Int32 pointer as
		/// its fourth argument instead of a plain Int32.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr WinGetBuffer(IntPtr p0, Int32 p1, Int32 p2, Int32* p3, Int64* p4);
		/// <summary>
		/// WinSetInt and WinSetIntValue are identical. Every call made in this class passes 0 as
		/// the last argument.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinSetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinSetIntValue(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);
		/// <summary>
		/// Declared with ref, so the 64-bit value is passed by address instead of by value.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinSetLong(IntPtr p0, Int32 p1, Int32 p2, ref Int64 p3, Int32 p4);
		/// <summary>
		/// A bool parameter marshals as a 4-byte Win32 BOOL by default, which matches the bool
		/// return of the Get variant.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinSetBool(IntPtr p0, Int32 p1, Int32 p2, bool p3, Int32 p4);
		/// <summary>
		/// ANSI and Unicode forms of the same Set export. The CharSet decides how p3 is converted
		/// before native code sees it.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinSetString(IntPtr p0, Int32 p1, Int32 p2, String p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinSetUnicode(IntPtr p0, Int32 p1, Int32 p2, String p3, Int32 p4);
		/// <summary>
		/// Passes a raw pointer-sized value as the property value, without any conversion.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinSetPtr(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3, Int32 p4);
		/// <summary>
		/// The IntPtr* and Int32* arguments pass the caller's buffers as raw pointers. Native code
		/// reads arguments from them and writes results back into them in place.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_Do", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 WinDo(IntPtr p0, Int32 p1, Int32 p2, IntPtr* p3, Int32* p4, Int64* p5);
		/// <summary>
		/// ANSI and Unicode forms of the EvtStr export. The string argument is converted according
		/// to the CharSet before the call.
		/// </summary>
		[System.Runtime.InteropServices.DllImport(WindowsLibrary, EntryPoint = "TorbeLor_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr WinEvtStrAnsi(IntPtr p0, Int32 p1, String p2, Int32 p3);
		[System.Runtime.InteropServices.DllImport(WindowsLibrary, EntryPoint = "TorbeLor_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr WinEvtStrUnicode(IntPtr p0, Int32 p1, String p2, Int32 p3);
		/// <summary>
		/// Linux imports, loaded from LinuxLibrary. Their signatures and entry points match the
		/// Windows set exactly. That match is required, because the constructor assigns each block
		/// to the same delegate fields.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr LinuxCreate(FuseCallback p0, IntPtr p1, String p2, Int32 p3);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Destroy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxDestroy(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_CheckIndex", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxCheckIndex(IntPtr p0, Int32 p1, Int32 p2);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 LinuxGetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 LinuxGetLong(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr LinuxGetPtr(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern bool LinuxGetBool(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr LinuxGetString(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr LinuxGetUnicode(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr LinuxGetBuffer(IntPtr p0, Int32 p1, Int32 p2, Int32* p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxSetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxSetIntValue(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxSetLong(IntPtr p0, Int32 p1, Int32 p2, ref Int64 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxSetBool(IntPtr p0, Int32 p1, Int32 p2, bool p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxSetString(IntPtr p0, Int32 p1, Int32 p2, String p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxSetUnicode(IntPtr p0, Int32 p1, Int32 p2, String p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxSetPtr(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_Do", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 LinuxDo(IntPtr p0, Int32 p1, Int32 p2, IntPtr* p3, Int32* p4, Int64* p5);
		[System.Runtime.InteropServices.DllImport(LinuxLibrary, EntryPoint = "TorbeLor_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr LinuxEvtStrAnsi(IntPtr p0, Int32 p1, String p2, Int32 p3);
		[System.Runtime.InteropServices.DllImport(LinuxLibrary, EntryPoint = "TorbeLor_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr LinuxEvtStrUnicode(IntPtr p0, Int32 p1, String p2, Int32 p3);
		/// <summary>
		/// Linux imports loaded from the alternate file name. IsLibraryAvailable uses
		/// LinuxAltSetString from this block to test whether the library can be loaded.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr LinuxAltCreate(FuseCallback p0, IntPtr p1, String p2, Int32 p3);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Destroy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltDestroy(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_CheckIndex", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltCheckIndex(IntPtr p0, Int32 p1, Int32 p2);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 LinuxAltGetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 LinuxAltGetLong(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr LinuxAltGetPtr(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern bool LinuxAltGetBool(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr LinuxAltGetString(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr LinuxAltGetUnicode(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr LinuxAltGetBuffer(IntPtr p0, Int32 p1, Int32 p2, Int32* p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltSetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltSetIntValue(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltSetLong(IntPtr p0, Int32 p1, Int32 p2, ref Int64 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltSetBool(IntPtr p0, Int32 p1, Int32 p2, bool p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltSetString(IntPtr p0, Int32 p1, Int32 p2, String p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltSetUnicode(IntPtr p0, Int32 p1, Int32 p2, String p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltSetPtr(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_Do", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 LinuxAltDo(IntPtr p0, Int32 p1, Int32 p2, IntPtr* p3, Int32* p4, Int64* p5);
		[System.Runtime.InteropServices.DllImport(LinuxAltLibrary, EntryPoint = "TorbeLor_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr LinuxAltEvtStrAnsi(IntPtr p0, Int32 p1, String p2, Int32 p3);
		[System.Runtime.InteropServices.DllImport(LinuxAltLibrary, EntryPoint = "TorbeLor_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr LinuxAltEvtStrUnicode(IntPtr p0, Int32 p1, String p2, Int32 p3);
		/// <summary>
		/// macOS imports, chosen by the constructor when _Zt() or _5F() is true.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr MacCreate(FuseCallback p0, IntPtr p1, String p2, Int32 p3);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Destroy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacDestroy(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_CheckIndex", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacCheckIndex(IntPtr p0, Int32 p1, Int32 p2);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 MacGetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 MacGetLong(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr MacGetPtr(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern bool MacGetBool(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr MacGetString(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr MacGetUnicode(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr MacGetBuffer(IntPtr p0, Int32 p1, Int32 p2, Int32* p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacSetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacSetIntValue(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacSetLong(IntPtr p0, Int32 p1, Int32 p2, ref Int64 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacSetBool(IntPtr p0, Int32 p1, Int32 p2, bool p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacSetString(IntPtr p0, Int32 p1, Int32 p2, String p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacSetUnicode(IntPtr p0, Int32 p1, Int32 p2, String p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacSetPtr(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_Do", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 MacDo(IntPtr p0, Int32 p1, Int32 p2, IntPtr* p3, Int32* p4, Int64* p5);
		[System.Runtime.InteropServices.DllImport(MacLibrary, EntryPoint = "TorbeLor_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr MacEvtStrAnsi(IntPtr p0, Int32 p1, String p2, Int32 p3);
		[System.Runtime.InteropServices.DllImport(MacLibrary, EntryPoint = "TorbeLor_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr MacEvtStrUnicode(IntPtr p0, Int32 p1, String p2, Int32 p3);
		/// <summary>
		/// iOS imports, resolved from the binary inside the framework bundle.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr IosCreate(FuseCallback p0, IntPtr p1, String p2, Int32 p3);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Destroy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosDestroy(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_CheckIndex", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosCheckIndex(IntPtr p0, Int32 p1, Int32 p2);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 IosGetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 IosGetLong(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr IosGetPtr(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern bool IosGetBool(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr IosGetString(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr IosGetUnicode(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern IntPtr IosGetBuffer(IntPtr p0, Int32 p1, Int32 p2, Int32* p3, Int64* p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosSetInt(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosSetIntValue(IntPtr p0, Int32 p1, Int32 p2, Int32 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosSetLong(IntPtr p0, Int32 p1, Int32 p2, ref Int64 p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosSetBool(IntPtr p0, Int32 p1, Int32 p2, bool p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosSetString(IntPtr p0, Int32 p1, Int32 p2, String p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosSetUnicode(IntPtr p0, Int32 p1, Int32 p2, String p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosSetPtr(IntPtr p0, Int32 p1, Int32 p2, IntPtr p3, Int32 p4);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_Do", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private unsafe static extern Int32 IosDo(IntPtr p0, Int32 p1, Int32 p2, IntPtr* p3, Int32* p4, Int64* p5);
		[System.Runtime.InteropServices.DllImport(IosFramework, EntryPoint = "TorbeLor_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr IosEvtStrAnsi(IntPtr p0, Int32 p1, String p2, Int32 p3);
		[System.Runtime.InteropServices.DllImport(IosFramework, EntryPoint = "TorbeLor_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr IosEvtStrUnicode(IntPtr p0, Int32 p1, String p2, Int32 p3);
		/// <summary>
		/// Error accessors for each library. The GetLastError and GetEventError pairs return a code
		/// and an ANSI message pointer. The two Set exports take a code and a message and store
		/// them in the matching slot.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_GetLastErrorCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinGetLastErrorCode(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_GetLastError", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr WinGetLastError(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_SetLastErrorAndCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinSetLastError(IntPtr p0, Int32 p1, String p2);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_GetEventErrorCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinGetEventErrorCode(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_GetEventError", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr WinGetEventError(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(WindowsLibrary, EntryPoint = "TorbeLor_FUSE_SetEventErrorAndCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 WinSetEventError(IntPtr p0, Int32 p1, String p2);
		/// <summary>
		/// Linux error accessors, loaded from LinuxLibrary and bound together with the other Linux*
		/// imports.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_GetLastErrorCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxGetLastErrorCode(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_GetLastError", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr LinuxGetLastError(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_SetLastErrorAndCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxSetLastError(IntPtr p0, Int32 p1, String p2);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_GetEventErrorCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxGetEventErrorCode(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_GetEventError", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr LinuxGetEventError(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxLibrary, EntryPoint = "TorbeLor_FUSE_SetEventErrorAndCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxSetEventError(IntPtr p0, Int32 p1, String p2);
		/// <summary>
		/// Error accessors resolved from the alternate Linux file name.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_GetLastErrorCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltGetLastErrorCode(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_GetLastError", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr LinuxAltGetLastError(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_SetLastErrorAndCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltSetLastError(IntPtr p0, Int32 p1, String p2);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_GetEventErrorCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltGetEventErrorCode(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_GetEventError", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr LinuxAltGetEventError(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(LinuxAltLibrary, EntryPoint = "TorbeLor_FUSE_SetEventErrorAndCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 LinuxAltSetEventError(IntPtr p0, Int32 p1, String p2);
		/// <summary>
		/// macOS error accessors, bound on the same branch as the other Mac* imports.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_GetLastErrorCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacGetLastErrorCode(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_GetLastError", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr MacGetLastError(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_SetLastErrorAndCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacSetLastError(IntPtr p0, Int32 p1, String p2);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_GetEventErrorCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacGetEventErrorCode(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_GetEventError", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr MacGetEventError(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(MacLibrary, EntryPoint = "TorbeLor_FUSE_SetEventErrorAndCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 MacSetEventError(IntPtr p0, Int32 p1, String p2);
		/// <summary>
		/// iOS error accessors, bound on the same branch as the other Ios* imports.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_GetLastErrorCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosGetLastErrorCode(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_GetLastError", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr IosGetLastError(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_SetLastErrorAndCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosSetLastError(IntPtr p0, Int32 p1, String p2);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_GetEventErrorCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosGetEventErrorCode(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_GetEventError", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern IntPtr IosGetEventError(IntPtr p0);
		[System.Runtime.InteropServices.DllImportAttribute(IosFramework, EntryPoint = "TorbeLor_FUSE_SetEventErrorAndCode", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern Int32 IosSetEventError(IntPtr p0, Int32 p1, String p2);

		// public methods
		public void SetProductName(String name)
		{
			// Only the managed field changes; nothing is sent to the native object.
			this.ProductName = name;
		}

		public void SetProductVersion(String version)
		{
			this.ProductVersion = version;
		}

		// internal methods
		internal static IntPtr DispatchEvtStr(IntPtr evtStr, int id, String value, int option)
		{
			// Option 1 routes to the ANSI export and option 2 to the Unicode one. The same option
			// value is also passed through to native code as the last argument.
			switch(option)
			{
				case 1:
					return EvtStrAnsiHandle(evtStr, id, value, option);
				case 2:
					return EvtStrUnicodeHandle(evtStr, id, value, option);
			}
			// Any other option, for example 0 or 3, throws with code -1 before native code is
			// reached.
			throw new CbfsException(-1, "Fatal error: invalid EvtStr option.");
		}

		/// <summary>
		/// Produces a UTC file time for native calls, or 0 for any value that would fall before the
		/// year 1601 in UTC. ToFileTimeUtc would throw for such dates, so they never reach it.
		/// ToFileTimeUtc converts Local values to UTC and treats Unspecified values as UTC.
		/// </summary>
		private static Int64 ToFileTime(DateTime value)
		{
			// Only two kinds of value need the extra check: Local values, because converting to
			// UTC can move the year, and any value whose own year is below 1601.
			if(value.Kind == DateTimeKind.Local || value.Year < 1601)
			{
				// A non-local value with a year below 1601 gives 0, so DateTime.MinValue gives 0.
				// A Local value gives 0 only when its UTC form is before 1601. For example, a
				// local time in the first hour of 1601 at UTC+1 lands in 1600 after conversion.
				if(value.Kind != DateTimeKind.Local || value.ToUniversalTime().Year < 1601)
					return 0;
			}
			return value.ToFileTimeUtc();
		}

		private String GetLastErrorMessage(IntPtr handle)
		{
			// The native pointer is decoded as ANSI and copied into a managed string. String.Copy
			// rejects null, so this depends on native code returning a non-null message pointer.
			return String.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(GetLastErrorHandle(handle)));
		}

		private Int32 GetLastErrorCode(IntPtr handle)
		{
			// Reads the code from the last-error slot. GetNamedOption("LastErrorCode") reaches
			// this method.
			return GetLastErrorCodeHandle(handle);
		}

		private String GetEventErrorMessage(IntPtr handle)
		{
			// Same decoding as GetLastErrorMessage, but applied to the event-error slot;
			// GetPendingEventError uses it to build its exception.
			return String.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(GetEventErrorHandle(handle)));
		}

		private Int32 GetEventErrorCode(IntPtr handle)
		{
			// HandleFuseCallback also returns this value to native code as the result of every
			// callback that reaches the event sink.
			return GetEventErrorCodeHandle(handle);
		}

		public void SetEventError(CbfsException error)
		{
			// A null error writes code 0 with a null message, and GetPendingEventError treats 0 as
			// no pending error. Otherwise the values returned by error._GR() and error._dA() are
			// passed as the second and third arguments.
			if(error == null)
				SetEventErrorHandle(nativeHandle, 0, null);
			else
				SetEventErrorHandle(nativeHandle, error._GR(), error._dA());
		}

		// protected methods
		protected CbfsException GetPendingEventError()
		{
			Int32 errorCode;
			// Returns null when the object has been released or when the event-error code is 0.
			// Otherwise it wraps the stored code and ANSI message in a new CbfsException.
			if(nativeHandle == IntPtr.Zero)
				return null;
			errorCode = GetEventErrorCode(nativeHandle);
			if(errorCode != 0)
				return new CbfsException(errorCode, GetEventErrorMessage(nativeHandle));
			return null;
		}

		// public methods
		public void SetErrorsEnabled(bool enabled)
		{
			// Stores the flag on the managed side only; IsErrorsEnabled returns the same value.
			this.errorsEnabled = enabled;
		}

		public bool IsErrorsEnabled()
		{
			return errorsEnabled;
		}

		// fields
		public String ProductName = "TorbeLor";
		/// <summary>
		/// Default kept in a public field next to ProductName; SetProductVersion overwrites it.
		/// </summary>
		public String ProductVersion = "0";

		/// <summary>
		/// Pointer to the native object. It is IntPtr.Zero until creation succeeds and again after
		/// Release, and every property accessor tests it before calling native code.
		/// </summary>
		IntPtr nativeHandle = IntPtr.Zero;
		/// <summary>
		/// The delegate is held in an instance field so it stays reachable while this object lives.
		/// Native code keeps only the function pointer made from it, and that pointer would dangle
		/// if the delegate were collected.
		/// </summary>
		unsafe FuseCallback callbackDelegate = new FuseCallback(HandleFuseCallback);
		/// <summary>
		/// Starts as true; SetErrorsEnabled and IsErrorsEnabled write and read it.
		/// </summary>
		bool errorsEnabled = true;
		/// <summary>
		/// Maps an Int32 stream id to a managed stream for the callback requests 500 to 506.
		/// GetStreamById returns null for an id that is not present.
		/// </summary>
		System.Collections.Generic.Dictionary<int, System.IO.Stream> streams = new System.Collections.Generic.Dictionary<int, System.IO.Stream>();
		/// <summary>
		/// A normal GCHandle to this instance. While it is allocated it roots this object, and its
		/// IntPtr form is the context that HandleFuseCallback turns back into the instance.
		/// </summary>
		System.Runtime.InteropServices.GCHandle gcHandle;
		/// <summary>
		/// Set from the constructor's sink argument. HandleFuseCallback does nothing and returns 0
		/// while it is null.
		/// </summary>
		FuseEventSink eventSink;
		/// <summary>
		/// Set by Release after its cleanup block, so that block runs at most once per instance.
		/// </summary>
		bool disposed;

		// methods
		public unsafe FuseObject(Object sink, Object reserved, String initString)
		{
			// When _Eh() is true, _iQ is called with _nq if IsLibraryAvailable returns true, and
			// with _1E otherwise. This happens before any delegate field is assigned.
			if(PlatformSupport.PlatformProbe._Eh())
				PlatformSupport.PlatformProbe._iQ(IsLibraryAvailable() ? PlatformSupport.PlatformProbe.PlatformKind._nq : PlatformSupport.PlatformProbe.PlatformKind._1E);
			// The first probe that matches decides which import block fills the delegate fields.
			// _Tc() selects Linux, _hI() throws, _0f() enters a branch that throws when its inner
			// check is true, _Zt() or _5F() selects macOS, and anything else falls to Windows.
			if(PlatformSupport.PlatformProbe._Tc())
			{
				// Each branch assigns all 26 delegate fields, so no slot keeps a function bound to
				// a different library.
				CreateHandle = LinuxCreate;
				DestroyHandle = LinuxDestroy;
				CheckIndexHandle = LinuxCheckIndex;
				GetIntHandle = LinuxGetInt;
				GetLongHandle = LinuxGetLong;
				GetPtrHandle = LinuxGetPtr;
				GetBoolHandle = LinuxGetBool;
				GetStringHandle = LinuxGetString;
				GetUnicodeHandle = LinuxGetUnicode;
				GetBufferHandle = LinuxGetBuffer;
				SetIntHandle = LinuxSetInt;
				SetIntValueHandle = LinuxSetIntValue;
				SetLongHandle = LinuxSetLong;
				SetBoolHandle = LinuxSetBool;
				SetStringHandle = LinuxSetString;
				SetUnicodeHandle = LinuxSetUnicode;
				SetPtrHandle = LinuxSetPtr;
				DoHandle = LinuxDo;
				EvtStrAnsiHandle = LinuxEvtStrAnsi;
				EvtStrUnicodeHandle = LinuxEvtStrUnicode;
				GetLastErrorCodeHandle = LinuxGetLastErrorCode;
				GetLastErrorHandle = LinuxGetLastError;
				SetLastErrorHandle = LinuxSetLastError;
				GetEventErrorCodeHandle = LinuxGetEventErrorCode;
				GetEventErrorHandle = LinuxGetEventError;
				SetEventErrorHandle = LinuxSetEventError;
			}
			else if(PlatformSupport.PlatformProbe._hI())
			{
				// Construction stops here with code -1, before the GCHandle or the native object
				// exists.
				throw new CbfsException(-1, "Fatal error: FUSE is not available on Android");
			}
			else if(PlatformSupport.PlatformProbe._0f())
			{
				if(PlatformSupport.PlatformProbe._0f())
				{
					throw new CbfsException(-1, "Fatal error: FUSE is not available on iOS");
				}
				CreateHandle = IosCreate;
				DestroyHandle = IosDestroy;
				CheckIndexHandle = IosCheckIndex;
				GetIntHandle = IosGetInt;
				GetLongHandle = IosGetLong;
				GetPtrHandle = IosGetPtr;
				GetBoolHandle = IosGetBool;
				GetStringHandle = IosGetString;
				GetUnicodeHandle = IosGetUnicode;
				GetBufferHandle = IosGetBuffer;
				SetIntHandle = IosSetInt;
				SetIntValueHandle = IosSetIntValue;
				SetLongHandle = IosSetLong;
				SetBoolHandle = IosSetBool;
				SetStringHandle = IosSetString;
				SetUnicodeHandle = IosSetUnicode;
				SetPtrHandle = IosSetPtr;
				DoHandle = IosDo;
				EvtStrAnsiHandle = IosEvtStrAnsi;
				EvtStrUnicodeHandle = IosEvtStrUnicode;
				GetLastErrorCodeHandle = IosGetLastErrorCode;
				GetLastErrorHandle = IosGetLastError;
				SetLastErrorHandle = IosSetLastError;
				GetEventErrorCodeHandle = IosGetEventErrorCode;
				GetEventErrorHandle = IosGetEventError;
				SetEventErrorHandle = IosSetEventError;
			}
			else if(PlatformSupport.PlatformProbe._Zt() || PlatformSupport.PlatformProbe._5F())
			{
				// macOS branch. The same 26 assignments are made with the Mac* imports.
				CreateHandle = MacCreate;
				DestroyHandle = MacDestroy;
				CheckIndexHandle = MacCheckIndex;
				GetIntHandle = MacGetInt;
				GetLongHandle = MacGetLong;
				GetPtrHandle = MacGetPtr;
				GetBoolHandle = MacGetBool;
				GetStringHandle = MacGetString;
				GetUnicodeHandle = MacGetUnicode;
				GetBufferHandle = MacGetBuffer;
				SetIntHandle = MacSetInt;
				SetIntValueHandle = MacSetIntValue;
				SetLongHandle = MacSetLong;
				SetBoolHandle = MacSetBool;
				SetStringHandle = MacSetString;
				SetUnicodeHandle = MacSetUnicode;
				SetPtrHandle = MacSetPtr;
				DoHandle = MacDo;
				EvtStrAnsiHandle = MacEvtStrAnsi;
				EvtStrUnicodeHandle = MacEvtStrUnicode;
				GetLastErrorCodeHandle = MacGetLastErrorCode;
				GetLastErrorHandle = MacGetLastError;
				SetLastErrorHandle = MacSetLastError;
				GetEventErrorCodeHandle = MacGetEventErrorCode;
				GetEventErrorHandle = MacGetEventError;
				SetEventErrorHandle = MacSetEventError;
			}
			else
			{
				// Fallback branch: any platform the probes above did not match gets the Windows
				// imports.
				CreateHandle = WinCreate;
				DestroyHandle = WinDestroy;
				CheckIndexHandle = WinCheckIndex;
				GetIntHandle = WinGetInt;
				GetLongHandle = WinGetLong;
				GetPtrHandle = WinGetPtr;
				GetBoolHandle = WinGetBool;
				GetStringHandle = WinGetString;
				GetUnicodeHandle = WinGetUnicode;
				GetBufferHandle = WinGetBuffer;
				SetIntHandle = WinSetInt;
				SetIntValueHandle = WinSetIntValue;
				SetLongHandle = WinSetLong;
				SetBoolHandle = WinSetBool;
				SetStringHandle = WinSetString;
				SetUnicodeHandle = WinSetUnicode;
				SetPtrHandle = WinSetPtr;
				DoHandle = WinDo;
				EvtStrAnsiHandle = WinEvtStrAnsi;
				EvtStrUnicodeHandle = WinEvtStrUnicode;
				GetLastErrorCodeHandle = WinGetLastErrorCode;
				GetLastErrorHandle = WinGetLastError;
				SetLastErrorHandle = WinSetLastError;
				GetEventErrorCodeHandle = WinGetEventErrorCode;
				GetEventErrorHandle = WinGetEventError;
				SetEventErrorHandle = WinSetEventError;
			}
			// The cast throws InvalidCastException when sink is not a FuseEventSink. A null sink
			// passes the cast and leaves every callback returning 0.
			eventSink = (FuseEventSink)sink;
			// The handle must exist before CreateHandle is called, because its IntPtr form is the
			// context that native code passes back on every callback.
			this.gcHandle = System.Runtime.InteropServices.GCHandle.Alloc(this);
			// The last argument is 1 on Windows and 0 on other platforms. The third argument is
			// always null.
			nativeHandle = CreateHandle(callbackDelegate, (IntPtr)this.gcHandle, null, (!IsUnix())? 1 : 0);

			// A zero handle means the native object was not created, so construction fails with
			// code -1.
			if(nativeHandle == IntPtr.Zero)
			{
				throw new CbfsException(-1, "Fatal error: cannot create internal object.");
			}
			// Writes initString to property 8007 with the ANSI setter before the file and
			// directory sets are built.
			SetStringHandle(nativeHandle, 8007, 0, initString, 0);
			// Both sets receive this instance, and they are built only after the native object
			// exists.
			this.fileSet = new FuseFileSet(this);
			this.directorySet = new FuseDirectorySet(this);
		}

		/// <summary>
		/// Cached answer for IsUnix; null until the first call.
		/// </summary>
		private static Nullable<Boolean> isUnix;
		/// <summary>
		/// Computed once per process, and any platform other than Windows counts as Unix, including
		/// macOS. Concurrent first calls may each run the check, but they all store the same value.
		/// </summary>
		private static bool IsUnix()
		{
			if(isUnix != null)
				return (bool)isUnix;
			if(System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
				isUnix = false;
			else
				isUnix = true;
			return (bool)isUnix;
		}

		~FuseObject()
		{
			// The finalizer passes false. Release does not read the flag, so finalization and
			// Dispose run the same cleanup.
			Release(false);
		}

		// public methods
		public void Dispose()
		{
			// Releases native resources, then suppresses finalization so the finalizer does not
			// run Release a second time.
			Release(true);
			GC.SuppressFinalize(this);
		}

		public void Release(bool disposing)
		{
			// The disposed check happens before taking the lock. The lock on this instance
			// serializes concurrent calls, and because nativeHandle is zeroed inside it, a second
			// caller finds nothing left to destroy.
			if(!this.disposed)
			{
				lock(this)
				{
					// The native object is destroyed first, while the GCHandle is still allocated,
					// and the handle is freed afterwards.
					if(nativeHandle != IntPtr.Zero)
						DestroyHandle(nativeHandle);
					// Once the handle is zero, property accessors return defaults and method
					// wrappers skip DoHandle.
					nativeHandle = IntPtr.Zero;
					// Calling Free on a GCHandle that is not allocated throws
					// InvalidOperationException, which is why IsAllocated is tested first.
					if(this.gcHandle.IsAllocated)
						if (this.gcHandle.IsAllocated) this.gcHandle.Free();
				}
			}
			// Set whether or not the block above ran, which marks the instance as finished.
			this.disposed = true;
		}

		// message dispatch
		internal System.IO.Stream GetStreamByHandle(IntPtr idPointer)
		{
			// The pointer addresses a 32-bit stream id written by native code. That id is read and
			// then looked up in streams.
			return GetStreamById(System.Runtime.InteropServices.Marshal.ReadInt32(idPointer));
		}

		internal System.IO.Stream GetStreamById(int id)
		{
			System.IO.Stream stream = null;
			// TryGetValue leaves stream null when the id is missing, so callers get null instead
			// of an exception.
			streams.TryGetValue(id, out stream);
			return stream;
		}

		/// <summary>
		/// Native entry point for every event. context is the IntPtr form of gcHandle, and eventId
		/// selects the work. parameters and sizes are parallel arrays owned by the native caller
		/// and valid only during this call. The return value is the event-error code read after the
		/// handler finishes.
		/// </summary>
		internal static unsafe int HandleFuseCallback(IntPtr context, int eventId, int paramCount, IntPtr *parameters, int *sizes)
		{
			// Converts the context pointer back into the GCHandle made in the constructor and
			// takes its target as the owning instance.
			FuseObject owner = (FuseObject)((System.Runtime.InteropServices.GCHandle)context).Target;
			// With no instance or no sink, the event is answered with 0 and nothing else runs.
			if(owner == null || owner.eventSink == null)
				return 0;
			// Thread affinity is claimed for the whole handler and released in the finally block,
			// so it stays balanced even when a handler throws.
			System.Threading.Thread.BeginThreadAffinity();
			try {
			switch(eventId)
			{
				// Read request: parameters[0] points to the stream id, parameters[1] to the native
				// buffer, and sizes[1] holds the buffer's capacity. An unknown id gives a null
				// stream, and the NullReferenceException that follows is stored as event error -1
				// by the catch block.
				case 500:
				{
					System.IO.Stream readStream = owner.GetStreamByHandle(*parameters);
					// The managed buffer is sized to the native capacity, so a capacity of 0 reads
					// nothing.
					byte[] readBuffer = new byte[sizes[1]];
					// sizes[1] is overwritten with the number of bytes actually read. For example,
					// a capacity of 4096 with 100 bytes left in the stream reports 100.
					sizes[1] = readStream.Read(readBuffer, 0, readBuffer.Length);
					// The whole managed buffer is copied out, not just the bytes read, so the
					// native buffer must hold at least its original capacity.
					System.Runtime.InteropServices.Marshal.Copy(readBuffer, 0, parameters[1], readBuffer.Length);
					break;
				}
				// Write request: sizes[1] bytes are copied from parameters[1] into a managed
				// array, written to the stream, and then reported back unchanged as the count
				// written.
				case 501:
				{
					System.IO.Stream writeStream = owner.GetStreamByHandle(*parameters);
					byte[] writeBuffer = new byte[sizes[1]];
					System.Runtime.InteropServices.Marshal.Copy(parameters[1], writeBuffer, 0, sizes[1]);
					writeStream.Write(writeBuffer, 0, writeBuffer.Length);
					sizes[1] = writeBuffer.Length;
					break;
				}
				// Seek request: parameters[1] points to a 64-bit offset, and parameters[2] points
				// to a 32-bit origin cast directly to SeekOrigin, so 0, 1 and 2 mean Begin,
				// Current and End.
				case 502:
				{
					System.IO.Stream seekStream = owner.GetStreamByHandle(*parameters);
					long offset = System.Runtime.InteropServices.Marshal.ReadInt64(parameters[1]);
					System.IO.SeekOrigin origin = (System.IO.SeekOrigin)System.Runtime.InteropServices.Marshal.ReadInt32(parameters[2]);
					// The new stream position is written back into the same slot that carried the
					// offset, as a 64-bit value.
					System.Runtime.InteropServices.Marshal.WriteInt64(parameters[1], seekStream.Seek(offset, origin));
					break;
				}
				// Flush request for the stream with the given id. A missing id throws and becomes
				// event error -1.
				case 503:
				{
					System.IO.Stream flushStream = owner.GetStreamByHandle(*parameters);
					flushStream.Flush();
					break;
				}
				// Close request. Unlike the other stream cases, a missing id is tolerated and does
				// nothing.
				case 504:
				{
					System.IO.Stream closeStream = owner.GetStreamByHandle(*parameters);
					if(closeStream != null)
						closeStream.Close();
					break;
				}
				// Length request. parameters[0] carries the stream id here as well.
				case 506:
				{
					System.IO.Stream lengthStream = owner.GetStreamByHandle(*parameters);
					// The stream length is written back into parameters[1] as a 64-bit
					// value.
					System.Runtime.InteropServices.Marshal.WriteInt64(parameters[1], lengthStream.Length);
					break;
				}
				// Ids 1 to 25 each forward to one Fire method on the sink with the raw count and
				// arrays; decoding the arguments is left to the sink.
				case 1:
					owner.eventSink.FireAccess(paramCount, parameters, sizes);
					break;
				case 2:
					owner.eventSink.FireChmod(paramCount, parameters, sizes);
					break;
				case 3:
					owner.eventSink.FireChown(paramCount, parameters, sizes);
					break;
				case 4:
					owner.eventSink.FireCopyFileRange(paramCount, parameters, sizes);
					break;
				case 5:
					owner.eventSink.FireCreate(paramCount, parameters, sizes);
					break;
				case 6:
					owner.eventSink.FireDestroy(paramCount, parameters, sizes);
					break;
				case 7:
					owner.eventSink.FireError(paramCount, parameters, sizes);
					break;
				case 8:
					owner.eventSink.FireFAllocate(paramCount, parameters, sizes);
					break;
				case 9:
					owner.eventSink.FireFlush(paramCount, parameters, sizes);
					break;
				case 10:
					owner.eventSink.FireFSync(paramCount, parameters, sizes);
					break;
				case 11:
					owner.eventSink.FireGetAttr(paramCount, parameters, sizes);
					break;
				case 12:
					owner.eventSink.FireInit(paramCount, parameters, sizes);
					break;
				case 13:
					owner.eventSink.FireLock(paramCount, parameters, sizes);
					break;
				case 14:
					owner.eventSink.FireMkDir(paramCount, parameters, sizes);
					break;
				case 15:
					owner.eventSink.FireOpen(paramCount, parameters, sizes);
					break;
				case 16:
					owner.eventSink.FireRead(paramCount, parameters, sizes);
					break;
				case 17:
					owner.eventSink.FireReadDir(paramCount, parameters, sizes);
					break;
				case 18:
					owner.eventSink.FireRelease(paramCount, parameters, sizes);
					break;
				case 19:
					owner.eventSink.FireRename(paramCount, parameters, sizes);
					break;
				case 20:
					owner.eventSink.FireRmDir(paramCount, parameters, sizes);
					break;
				case 21:
					owner.eventSink.FireStatFS(paramCount, parameters, sizes);
					break;
				case 22:
					owner.eventSink.FireTruncate(paramCount, parameters, sizes);
					break;
				case 23:
					owner.eventSink.FireUnlink(paramCount, parameters, sizes);
					break;
				case 24:
					owner.eventSink.FireUTime(paramCount, parameters, sizes);
					break;
				case 25:
					owner.eventSink.FireWrite(paramCount, parameters, sizes);
					break;
				// 505 is accepted and ignored, and any id not listed here also falls through with
				// no action.
				case 505:
					break;
			}
			} catch (Exception ex) {
				// Every exception becomes the event error. A CbfsException is stored as it is; any
				// other exception is wrapped with code -1 and its own message.
				owner.SetEventError(ex as CbfsException ?? new CbfsException(-1, ex.Message));
			} finally {
				System.Threading.Thread.EndThreadAffinity();
			}
			// Whatever code the event-error slot now holds is returned to native code as the
			// callback result.
			return owner.GetEventErrorCode(owner.nativeHandle);
		}

		// internal methods
		internal unsafe String GetEncodingName()
		{
			// Without a native object the result is null.
			if(nativeHandle == IntPtr.Zero)
				return null;
			try
			{
				Int32 codePage;
				// The value of property 8000 is used as a code page number for
				// Encoding.GetEncoding.
				codePage = GetIntHandle(nativeHandle, 8000, 0, 0, null);
				// On Unix a code page of 0 is replaced by 28591 before the lookup. On Windows, 0
				// is passed through, and GetEncoding(0) returns the runtime's default encoding.
				if(codePage == 0 && IsUnix())
					codePage = 28591;
				return System.Text.Encoding.GetEncoding(codePage).BodyName;
			}
			catch
			{
				// Any exception here, such as GetEncoding rejecting a code page the runtime does
				// not provide, gives null instead of propagating.
				return null;
			}
		}

		internal unsafe String GetRuntimeKey()
		{
			// Getters follow one pattern: return a default with no native object, read the
			// property, and then check the last-error code. A failed read is detected only through
			// that code and surfaces as a CbfsException with the native message.
			if(nativeHandle == IntPtr.Zero)
				return null;
			// Property 8001 is read with the ANSI getter on every platform, unlike the entry-name
			// and link-target properties, which switch by IsUnix.
			IntPtr value = GetStringHandle(nativeHandle, 8001, 0, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			// The pointer is decoded only after the error check, so a failed read throws instead
			// of returning text.
			return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
		}

		internal void SetRuntimeKey(String key)
		{
			Int32 errorCode;
			// Setters mirror the getters: they do nothing without a native object, and they throw
			// when the setter's own return code is nonzero, taking the message from the last-error
			// slot.
			if(nativeHandle == IntPtr.Zero)
				return;
			errorCode = SetStringHandle(nativeHandle, 8001, 0, key, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe Int32 GetEntryCount()
		{
			if(nativeHandle == IntPtr.Zero)
				return 0;
			// Property 1 is a single value, so the index argument is 0.
			Int32 value = GetIntHandle(nativeHandle, 1, 0, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetEntryCount(Int32 count)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			errorCode = SetIntHandle(nativeHandle, 1, 0, count, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe Int32 GetEntryAttribute(Int32 index)
		{
			if(nativeHandle == IntPtr.Zero)
				return 0;
			// Indexed properties pass the caller's index unchanged as the third argument; no range
			// check is made on the managed side.
			Int32 value = GetIntHandle(nativeHandle, 2, index, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetEntryAttribute(Int32 index, int value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			// Writes the integer into element index of property 2 through SetIntHandle.
			errorCode = SetIntHandle(nativeHandle, 2, index, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe bool IsEntryFlag(Int32 index)
		{
			if(nativeHandle == IntPtr.Zero)
				return false;
			// Boolean properties use GetBoolHandle, whose bool result is read from a 4-byte native
			// value.
			bool value = GetBoolHandle(nativeHandle, 3, index, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetEntryFlag(Int32 index, bool value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			// Boolean setters use SetBoolHandle, which sends the value as a 4-byte BOOL.
			errorCode = SetBoolHandle(nativeHandle, 3, index, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe Int32 GetEntryOffset(Int32 index)
		{
			if(nativeHandle == IntPtr.Zero)
				return 0;
			// Property 4 is read the same way as the other indexed integers.
			Int32 value = GetIntHandle(nativeHandle, 4, index, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetEntryOffset(Int32 index, int value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			errorCode = SetIntHandle(nativeHandle, 4, index, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe String GetEntryName(Int32 index)
		{
			// With no native object this returns an empty string, not null.
			if(nativeHandle == IntPtr.Zero)
				return "";
			// The ids depend on the platform: on Unix, property 5 is read as an ANSI string;
			// elsewhere, property 10005 is read with the Unicode getter. The decoder below uses
			// the same IsUnix test, so the pointer and the decoding always agree.
			IntPtr value = (IsUnix())? GetStringHandle(nativeHandle, 5, index, 0, null) : GetUnicodeHandle(nativeHandle, 10005, index, 0, null);
			Int32 errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			// A null native pointer decodes to a null string with either Marshal call.
			return (IsUnix())? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value) : System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
		}

		internal void SetEntryName(Int32 index, String value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			// The setter uses the same pairing as the getter: 5 with the ANSI setter on Unix and
			// 10005 with the Unicode setter elsewhere.
			errorCode = (IsUnix())? SetStringHandle(nativeHandle, 5, index, value, 0) : SetUnicodeHandle(nativeHandle, 10005, index, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe Int32 GetHandleCount()
		{
			if(nativeHandle == IntPtr.Zero)
				return 0;
			// Property 6 is a single value, read with index 0.
			Int32 value = GetIntHandle(nativeHandle, 6, 0, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetHandleCount(Int32 count)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			errorCode = SetIntHandle(nativeHandle, 6, 0, count, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe Int32 GetHandleIndex(Int32 index)
		{
			if(nativeHandle == IntPtr.Zero)
				return 0;
			// Indexed integer at property 7, read for the caller's index.
			Int32 value = GetIntHandle(nativeHandle, 7, index, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetHandleIndex(Int32 index, int value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			errorCode = SetIntHandle(nativeHandle, 7, index, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe bool IsHandleOpen(Int32 index)
		{
			if(nativeHandle == IntPtr.Zero)
				return false;
			// Indexed boolean at property 8, read through GetBoolHandle.
			bool value = GetBoolHandle(nativeHandle, 8, index, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetHandleOpen(Int32 index, bool value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			errorCode = SetBoolHandle(nativeHandle, 8, index, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe Int32 GetLinkCount(Int32 index)
		{
			if(nativeHandle == IntPtr.Zero)
				return 0;
			// Indexed integer at property 9.
			Int32 value = GetIntHandle(nativeHandle, 9, index, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetLinkCount(Int32 index, int value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			errorCode = SetIntHandle(nativeHandle, 9, index, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe String GetLinkTarget(Int32 index)
		{
			if(nativeHandle == IntPtr.Zero)
				return "";
			// Same platform pairing as GetEntryName, using ids 10 and 10010.
			IntPtr value = (IsUnix())? GetStringHandle(nativeHandle, 10, index, 0, null) : GetUnicodeHandle(nativeHandle, 10010, index, 0, null);
			Int32 errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			// Decoded with the same IsUnix choice that selected the getter above.
			return (IsUnix())? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value) : System.Runtime.InteropServices.Marshal.PtrToStringUni(value);
		}

		internal void SetLinkTarget(Int32 index, String value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			// The setter pairs id 10 with the ANSI setter and 10010 with the Unicode setter.
			errorCode = (IsUnix())? SetStringHandle(nativeHandle, 10, index, value, 0) : SetUnicodeHandle(nativeHandle, 10010, index, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe bool IsReadOnly()
		{
			if(nativeHandle == IntPtr.Zero)
				return false;
			// A single boolean at property 11, so the index is 0.
			bool value = GetBoolHandle(nativeHandle, 11, 0, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetReadOnly(bool value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			errorCode = SetBoolHandle(nativeHandle, 11, 0, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe Int32 GetTimeoutValue()
		{
			if(nativeHandle == IntPtr.Zero)
				return 0;
			// Read through GetLongHandle, which returns Int32 like GetIntHandle and receives a
			// null 64-bit pointer.
			Int32 value = GetLongHandle(nativeHandle, 12, 0, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetTimeoutValue(Int32 value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			// Written through SetIntValueHandle, the one place that slot is used.
			errorCode = SetIntValueHandle(nativeHandle, 12, 0, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe Int32 GetSizeCount()
		{
			if(nativeHandle == IntPtr.Zero)
				return 0;
			// A single integer at property 13.
			Int32 value = GetIntHandle(nativeHandle, 13, 0, 0, null);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetSizeCount(Int32 value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			errorCode = SetIntHandle(nativeHandle, 13, 0, value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		internal unsafe Int64 GetLongValue()
		{
			if(nativeHandle == IntPtr.Zero)
				return 0;
			// Property 14 is 64-bit. Native code writes it through the pointer into this local,
			// which starts at 0 so a call that writes nothing still returns 0; the IntPtr return
			// is discarded.
			Int64 value = 0;
			GetPtrHandle(nativeHandle, 14, 0, 0, &value);
			Int32 errorCode;
			errorCode = GetLastErrorCodeHandle(nativeHandle);
			if(errorCode != 0)
			{
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			}
			return value;
		}

		internal void SetLongValue(Int64 value)
		{
			Int32 errorCode;
			if(nativeHandle == IntPtr.Zero)
				return;
			// value is passed by ref, so native code reads it through a pointer to this method's
			// copy of the argument.
			errorCode = SetLongHandle(nativeHandle, 14, 0, ref value, 0);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		/// <summary>
		/// Created in the constructor and returned as is by GetFileSet.
		/// </summary>
		FuseFileSet fileSet;
		internal FuseFileSet GetFileSet()
		{
			return fileSet;
		}

		/// <summary>
		/// Created in the constructor after fileSet and returned as is by GetDirectorySet.
		/// </summary>
		FuseDirectorySet directorySet;
		internal FuseDirectorySet GetDirectorySet()
		{
			return directorySet;
		}

		// public methods
		public unsafe void SetNamedOption(String name, int value, bool flag, int option)
		{
			// Method wrappers share one layout. Strings are copied to unmanaged memory with a
			// trailing NUL, DoHandle is called only when the native object exists, every unmanaged
			// copy is freed, and a nonzero code is thrown as a CbfsException. The slot arrays live
			// on this method's stack and are valid only during the call.
			IntPtr* parameters = stackalloc IntPtr[5];
			Int32* sizes = stackalloc Int32[5];
			Int32 errorCode;
			// sizes is cleared so native code sees 0 for every slot that carries no buffer length.
			for(int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			*parameters = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
			// Integers travel directly inside the pointer-sized slot instead of through allocated
			// memory, and the bool goes as 1 or 0.
			parameters[1] = (IntPtr)value;
			parameters[2] = (IntPtr)((flag)? 1 : 0);
			parameters[3] = (IntPtr)option;
			// Method 2 on Unix or 10002 elsewhere, with four arguments; the name was copied as
			// ANSI on Unix and as Unicode elsewhere to match. With no native object the call is
			// skipped and counts as success.
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 2 : 10002, 4, parameters, sizes, null) : 0;
			// The copy is freed before the error check, so it is released whether or not the call
			// failed.
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		/// <summary>
		/// Same layout and argument slots as SetNamedOption, but it calls method 3 on Unix or 10003
		/// elsewhere.
		/// </summary>
		public unsafe void SetNamedOptionB(String name, int value, bool flag, int option)
		{
			IntPtr* parameters = stackalloc IntPtr[5];
			Int32* sizes = stackalloc Int32[5];
			Int32 errorCode;
			for(int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			*parameters = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(name + "\0");
			parameters[1] = (IntPtr)value;
			parameters[2] = (IntPtr)((flag)? 1 : 0);
			parameters[3] = (IntPtr)option;
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 3 : 10003, 4, parameters, sizes, null) : 0;
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		public unsafe String GetNamedOption(String name)
		{
			// Two names are answered on the managed side without a Do call: LastError returns the
			// last-error message, and LastErrorCode returns its code as decimal text.
			if(name == "LastError")
				return GetLastErrorMessage(nativeHandle);
			if(name == "LastErrorCode")
				return GetLastErrorCode(nativeHandle).ToString();
			IntPtr* parameters = stackalloc IntPtr[2];
			Int32* sizes = stackalloc Int32[2];
			Int32 errorCode;
			for(int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			*parameters = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(name + "\0");
			// Method 4 uses the same id on every platform, and the name above is always copied as
			// ANSI.
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, 4, 1, parameters, sizes, null) : 0;
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			// Native code leaves the result string pointer in slot 1, just past the single
			// argument, and it is decoded as ANSI.
			return System.Runtime.InteropServices.Marshal.PtrToStringAnsi((IntPtr)parameters[1]);
		}

		/// <summary>
		/// Sends the date as a 64-bit file time and returns the low 32 bits of the value native
		/// code leaves in slot 1.
		/// </summary>
		public unsafe Int32 GetDateCode(DateTime value)
		{
			IntPtr* parameters = stackalloc IntPtr[2];
			Int32* sizes = stackalloc Int32[2];
			Int32 errorCode;
			for(int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			// Each 64-bit value gets its own 8-byte block, because a pointer-sized slot holds only
			// 32 bits in a 32-bit process.
			parameters[0] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
			// The date goes through ToFileTime, so anything before the year 1601 is sent as 0.
			System.Runtime.InteropServices.Marshal.WriteInt64(parameters[0], ToFileTime(value));
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 5 : 10005, 1, parameters, sizes, null) : 0;
			if((parameters[0]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((parameters[0]));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			// Masking with 0xffffffff and casting to Int32 keeps the low 32 bits. For example, a
			// slot value of 0x100000005 gives 5, and 0xFFFFFFFF gives -1.
			return (Int32)(((long)(parameters[1]) & 0xffffffff));
		}

		/// <summary>
		/// Same argument as GetDateCode, but the 64-bit result comes back through the last DoHandle
		/// argument.
		/// </summary>
		public unsafe Int64 GetDateValue(DateTime value)
		{
			IntPtr* parameters = stackalloc IntPtr[2];
			Int32* sizes = stackalloc Int32[2];
			Int32 errorCode;
			for(int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			parameters[0] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
			System.Runtime.InteropServices.Marshal.WriteInt64(parameters[0], ToFileTime(value));
			Int64 result = 0;
			// result stays 0 when there is no native object, because the call is then skipped.
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 6 : 10006, 1, parameters, sizes, &result) : 0;
			if((parameters[0]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((parameters[0]));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			return result;
		}

		/// <summary>
		/// Packs eleven arguments. The file handle, size, block count and the three times each get
		/// their own 8-byte block, the path goes as a string copy, and mode, user, group and link
		/// count sit directly in slots 3 to 6. The Int32 result comes back in slot 11.
		/// </summary>
		public unsafe Int32 SetAttributesFull(Int64 fileHandle, String path, Int64 size, int mode, int userId, int groupId, int linkCount, Int64 blockCount, DateTime accessTime, DateTime writeTime, DateTime changeTime)
		{
			IntPtr* parameters = stackalloc IntPtr[12];
			Int32* sizes = stackalloc Int32[12];
			Int32 errorCode;
			for(int i = 0; i <= 11; i++)
			{
				sizes[i] = 0;
			}
			parameters[0] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
			System.Runtime.InteropServices.Marshal.WriteInt64(parameters[0], fileHandle);
			parameters[1] = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
			parameters[2] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
			System.Runtime.InteropServices.Marshal.WriteInt64(parameters[2], size);
			parameters[3] = (IntPtr)mode;
			parameters[4] = (IntPtr)userId;
			parameters[5] = (IntPtr)groupId;
			parameters[6] = (IntPtr)linkCount;
			parameters[7] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
			System.Runtime.InteropServices.Marshal.WriteInt64(parameters[7], blockCount);
			parameters[8] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
			// All three times go through ToFileTime, so a time before the year 1601 is sent as 0.
			System.Runtime.InteropServices.Marshal.WriteInt64(parameters[8], ToFileTime(accessTime));
			parameters[9] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
			System.Runtime.InteropServices.Marshal.WriteInt64(parameters[9], ToFileTime(writeTime));
			parameters[10] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
			System.Runtime.InteropServices.Marshal.WriteInt64(parameters[10], ToFileTime(changeTime));
			// Method 7 on Unix or 10007 elsewhere, with an argument count of 11.
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 7 : 10007, 11, parameters, sizes, null) : 0;
			// Frees exactly the slots that were allocated: 0, 1, 2 and 7 to 10. Slots 3 to 6 hold
			// plain integers and must not be freed.
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if((parameters[1]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[1]);
			if((parameters[2]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[2]);
			if((parameters[7]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[7]);
			if((parameters[8]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[8]);
			if((parameters[9]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[9]);
			if((parameters[10]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[10]);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			// The result is read from slot 11, right after the eleven arguments, and masked to its
			// low 32 bits.
			return (Int32)(((long)(parameters[11]) & 0xffffffff));
		}

		/// <summary>
		/// Sends one string with method 8 or 10008 and returns the low 32 bits of slot 1.
		/// </summary>
		public unsafe Int32 GetStringCode(String value)
		{
			IntPtr* parameters = stackalloc IntPtr[2];
			Int32* sizes = stackalloc Int32[2];
			Int32 errorCode;
			for(int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			*parameters = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(value + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(value + "\0");
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 8 : 10008, 1, parameters, sizes, null) : 0;
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			return (Int32)(((long)(parameters[1]) & 0xffffffff));
		}

		/// <summary>
		/// Same string argument as GetStringCode, but with method 9 or 10009 and a 64-bit result
		/// delivered through the pointer argument.
		/// </summary>
		public unsafe Int64 GetStringValue(String value)
		{
			IntPtr* parameters = stackalloc IntPtr[2];
			Int32* sizes = stackalloc Int32[2];
			Int32 errorCode;
			for(int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			*parameters = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(value + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(value + "\0");
			Int64 result = 0;
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 9 : 10009, 1, parameters, sizes, &result) : 0;
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			return result;
		}

		/// <summary>
		/// Takes no arguments: the count is 0, and native code writes the result into slot 0, the
		/// only slot allocated.
		/// </summary>
		public unsafe Int32 GetFirstCount()
		{
			IntPtr* parameters = stackalloc IntPtr[1];
			Int32* sizes = stackalloc Int32[1];
			Int32 errorCode;
			for(int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 10 : 10010, 0, parameters, sizes, null) : 0;
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			// Only the low 32 bits of slot 0 are returned.
			return (Int32)(((long)(*parameters) & 0xffffffff));
		}

		/// <summary>
		/// Same shape as GetFirstCount, using method 11 or 10011.
		/// </summary>
		public unsafe Int32 GetSecondCount()
		{
			IntPtr* parameters = stackalloc IntPtr[1];
			Int32* sizes = stackalloc Int32[1];
			Int32 errorCode;
			for(int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 11 : 10011, 0, parameters, sizes, null) : 0;
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			return (Int32)(((long)(*parameters) & 0xffffffff));
		}

		/// <summary>
		/// Native code leaves a string pointer in slot 0.
		/// </summary>
		public unsafe String GetStringName()
		{
			IntPtr* parameters = stackalloc IntPtr[1];
			Int32* sizes = stackalloc Int32[1];
			Int32 errorCode;
			for(int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 12 : 10012, 0, parameters, sizes, null) : 0;
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			// Decoded as ANSI on Unix and as Unicode elsewhere, matching how string arguments are
			// sent.
			return (IsUnix())? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*parameters) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*parameters);
		}

		/// <summary>
		/// Same shape as GetFirstCount, using method 13 or 10013.
		/// </summary>
		public unsafe Int32 GetFlagCount()
		{
			IntPtr* parameters = stackalloc IntPtr[1];
			Int32* sizes = stackalloc Int32[1];
			Int32 errorCode;
			for(int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 13 : 10013, 0, parameters, sizes, null) : 0;
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			return (Int32)(((long)(*parameters) & 0xffffffff));
		}

		/// <summary>
		/// No arguments; the 64-bit result arrives through the last DoHandle argument and stays 0
		/// when the call is skipped.
		/// </summary>
		public unsafe Int64 GetFlagValue()
		{
			IntPtr* parameters = stackalloc IntPtr[1];
			Int32* sizes = stackalloc Int32[1];
			Int32 errorCode;
			for(int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			Int64 result = 0;
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 14 : 10014, 0, parameters, sizes, &result) : 0;
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			return result;
		}

		/// <summary>
		/// Same shape as GetFirstCount, using method 15 or 10015.
		/// </summary>
		public unsafe Int32 GetTotalCount()
		{
			IntPtr* parameters = stackalloc IntPtr[1];
			Int32* sizes = stackalloc Int32[1];
			Int32 errorCode;
			for(int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 15 : 10015, 0, parameters, sizes, null) : 0;
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			return (Int32)(((long)(*parameters) & 0xffffffff));
		}

		/// <summary>
		/// Sends one path string with method 16 or 10016 and returns nothing.
		/// </summary>
		public unsafe void SetPathName(String path)
		{
			IntPtr* parameters = stackalloc IntPtr[2];
			Int32* sizes = stackalloc Int32[2];
			Int32 errorCode;
			for(int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			*parameters = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 16 : 10016, 1, parameters, sizes, null) : 0;
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		/// <summary>
		/// Three strings go in slots 0 to 2 and flags in slot 3, and the Int32 result comes back in
		/// slot 4.
		/// </summary>
		public unsafe Int32 RenameEntry(String source, String destination, String data, int flags)
		{
			IntPtr* parameters = stackalloc IntPtr[5];
			Int32* sizes = stackalloc Int32[5];
			Int32 errorCode;
			for(int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			parameters[0] = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(source + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(source + "\0");
			parameters[1] = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(destination + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(destination + "\0");
			parameters[2] = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(data + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(data + "\0");
			parameters[3] = (IntPtr)flags;
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 17 : 10017, 4, parameters, sizes, null) : 0;
			// All three string copies are freed; the flags slot holds a plain integer and is left
			// alone.
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if((parameters[1]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[1]);
			if((parameters[2]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[2]);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			return (Int32)(((long)(parameters[4]) & 0xffffffff));
		}

		/// <summary>
		/// Sends one path string with method 18 or 10018.
		/// </summary>
		public unsafe void RemoveEntry(String path)
		{
			IntPtr* parameters = stackalloc IntPtr[2];
			Int32* sizes = stackalloc Int32[2];
			Int32 errorCode;
			for(int i = 0; i <= 1; i++)
			{
				sizes[i] = 0;
			}
			*parameters = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 18 : 10018, 1, parameters, sizes, null) : 0;
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		/// <summary>
		/// The path goes as a string copy and the mode sits directly in slot 1.
		/// </summary>
		public unsafe void SetEntryMode(String path, int mode)
		{
			IntPtr* parameters = stackalloc IntPtr[3];
			Int32* sizes = stackalloc Int32[3];
			Int32 errorCode;
			for(int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			*parameters = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
			parameters[1] = (IntPtr)mode;
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 19 : 10019, 2, parameters, sizes, null) : 0;
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		/// <summary>
		/// Same layout as SetEntryMode, with the owner value in slot 1 and method 20 or 10020.
		/// </summary>
		public unsafe void SetEntryOwner(String path, int owner)
		{
			IntPtr* parameters = stackalloc IntPtr[3];
			Int32* sizes = stackalloc Int32[3];
			Int32 errorCode;
			for(int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			*parameters = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(path + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(path + "\0");
			parameters[1] = (IntPtr)owner;
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 20 : 10020, 2, parameters, sizes, null) : 0;
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		/// <summary>
		/// Same slot layout as RenameEntry, calling method 21 or 10021.
		/// </summary>
		public unsafe Int32 CreateEntry(String source, String destination, String data, int flags)
		{
			IntPtr* parameters = stackalloc IntPtr[5];
			Int32* sizes = stackalloc Int32[5];
			Int32 errorCode;
			for(int i = 0; i <= 4; i++)
			{
				sizes[i] = 0;
			}
			parameters[0] = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(source + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(source + "\0");
			parameters[1] = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(destination + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(destination + "\0");
			parameters[2] = (IsUnix())? System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(data + "\0") : System.Runtime.InteropServices.Marshal.StringToHGlobalUni(data + "\0");
			parameters[3] = (IntPtr)flags;
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 21 : 10021, 4, parameters, sizes, null) : 0;
			if((*parameters) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((*parameters));
			if((parameters[1]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[1]);
			if((parameters[2]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(parameters[2]);
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			return (Int32)(((long)(parameters[4]) & 0xffffffff));
		}

		/// <summary>
		/// The 64-bit value gets an 8-byte block in slot 0, and kind sits directly in slot 1.
		/// </summary>
		public unsafe DateTime GetTimeStamp(Int64 value, int kind)
		{
			IntPtr* parameters = stackalloc IntPtr[3];
			Int32* sizes = stackalloc Int32[3];
			Int32 errorCode;
			for(int i = 0; i <= 2; i++)
			{
				sizes[i] = 0;
			}
			parameters[0] = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int64)));
			System.Runtime.InteropServices.Marshal.WriteInt64(parameters[0], value);
			parameters[1] = (IntPtr)kind;
			Int64 result = 0;
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 22 : 10022, 2, parameters, sizes, &result) : 0;
			if((parameters[0]) != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal((parameters[0]));
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
			// The result is a file time converted to a UTC DateTime. A result of 0 maps to the
			// file-time epoch, and a negative result makes FromFileTimeUtc throw
			// ArgumentOutOfRangeException.
			return DateTime.FromFileTimeUtc(result);
		}

		/// <summary>
		/// Takes no arguments and returns no result; only the error code is checked.
		/// </summary>
		public unsafe void FlushEntries()
		{
			IntPtr* parameters = stackalloc IntPtr[1];
			Int32* sizes = stackalloc Int32[1];
			Int32 errorCode;
			for(int i = 0; i <= 0; i++)
			{
				sizes[i] = 0;
			}
			errorCode = (nativeHandle != IntPtr.Zero)? DoHandle(nativeHandle, (IsUnix())? 23 : 10023, 0, parameters, sizes, null) : 0;
			if(errorCode != 0)
				throw new CbfsException(errorCode, GetLastErrorMessage(nativeHandle));
		}

		// private methods
		private bool IsLibraryAvailable()
		{
			// Calls one import from the alternate Linux file with a zero object. Only
			// DllNotFoundException counts as unavailable; any other exception, such as
			// EntryPointNotFoundException, still gives true.
			try
			{
				LinuxAltSetString(IntPtr.Zero, 8007, 0, "", 0);
			}
			catch(System.DllNotFoundException)
			{
				return false;
			}
			catch(System.Exception)
			{
			}
			return true;
		}

		/// <summary>
		/// The delegate types of the static slots. Each signature must match the imports assigned
		/// to it in the constructor, or those assignments would not compile.
		/// </summary>
		public unsafe delegate Int32 GetIntDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllIgnore);
		public delegate IntPtr EvtStrUnicodeDelegate(IntPtr pEvtStr, Int32 id, String pVal, Int32 opt);
		public unsafe delegate IntPtr GetPtrDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllIgnore);
		public delegate Int32 GetLastErrorCodeDelegate(IntPtr pObj);
		/// <summary>
		/// The pointer argument of this type is the one GetLongValue uses to receive its 64-bit
		/// value.
		/// </summary>
		public unsafe delegate IntPtr GetPtrLongDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllVal);
		public delegate Int32 SetBoolDelegate(IntPtr pObj, Int32 propid, Int32 arridx, bool val, Int32 cbVal);
		public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);
		public delegate IntPtr EvtStrAnsiDelegate(IntPtr pEvtStr, Int32 id, String pVal, Int32 opt);
		public unsafe delegate IntPtr GetStringDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllIgnore);
		public delegate Int32 SetStringDelegate(IntPtr pObj, Int32 propid, Int32 arridx, String val, Int32 cbVal);
		public delegate Int32 SetIntDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 val, Int32 cbVal);
		public delegate Int32 CheckIndexDelegate(IntPtr pObj, Int32 propid, Int32 arridx);
		public delegate Int32 SetLongDelegate(IntPtr pObj, Int32 propid, Int32 arridx, ref Int64 val, Int32 cbVal);
		public delegate Int32 SetEventErrorDelegate(IntPtr pObj, Int32 code, String message);
		public delegate Int32 SetLastErrorDelegate(IntPtr pObj, Int32 code, String message);
		public delegate Int32 GetEventErrorCodeDelegate(IntPtr pObj);
		/// <summary>
		/// The FuseCallback argument is marshalled to a native function pointer when CreateHandle
		/// is called.
		/// </summary>
		public delegate IntPtr CreateDelegate(FuseCallback pSink, IntPtr pContext, String lpOemKey, Int32 opts);
		public unsafe delegate Int32 GetIntValueDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllIgnore);
		public delegate Int32 DestroyDelegate(IntPtr pObj);
		public delegate Int32 SetStringValueDelegate(IntPtr pObj, Int32 propid, Int32 arridx, String val, Int32 cbVal);
		/// <summary>
		/// Its pointer parameters let the method wrappers pass their stackalloc buffers directly,
		/// with no copying.
		/// </summary>
		public unsafe delegate Int32 DoDelegate(IntPtr pObj, Int32 methid, Int32 cparam, IntPtr* param, Int32* cbparam, Int64* pllVal);
		public unsafe delegate bool GetBoolDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllIgnore);
		public delegate IntPtr GetLastErrorDelegate(IntPtr pObj);
		public delegate Int32 SetHandleDelegate(IntPtr pObj, Int32 propid, Int32 arridx, IntPtr val, Int32 cbVal);
		/// <summary>
		/// The only getter type whose fourth parameter is an Int32 pointer instead of a plain
		/// Int32.
		/// </summary>
		public unsafe delegate IntPtr GetBufferDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32* pcbVal, Int64* pllIgnore);
		public delegate Int32 SetIntValueDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 val, Int32 cbVal);
	}
}

/*
 * Wraps a native cache object in a managed class. The constructor picks one of five groups of
 * platform-specific P/Invoke bindings and stores them in static delegate fields. It then creates
 * the native object, passing a callback and a GCHandle to itself, and keeps the returned handle.
 * Each property accessor calls the bound Get or Set entry point with a numeric property id and
 * turns a non-zero native error code into a CacheException carrying the native error text. Native
 * code calls back into HandleCallback, which either forwards events to the event sink or serves
 * stream read, write, seek, flush, close and length requests. Errors raised in callbacks are
 * stored in a separate event-error slot and returned as the callback's result.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace App.Storage.Adapters {
  internal partial class CacheNative: IDisposable {
    /// <summary>
    /// Native library names, one per platform branch in the constructor. The runtime resolves a
    /// DllImport name only when a method bound to it is first called, so naming a library that is
    /// absent on this platform does no harm as long as none of its externs is invoked.
    /// </summary>
    private const string LibraryWindows = "torbelor24";
    private const string LibraryLinux = "libtorbelor.so.24.0";
    private const string LibraryAndroid = "libtorbelor.24.0.so";
    private const string LibraryMac = "libtorbelor.24.0.dylib";
    /// <summary>
    /// On the Mono-based iOS runtime, __Internal makes symbol lookup search the main executable,
    /// which is where statically linked native code lives.
    /// </summary>
    private const string LibraryIos = "__Internal";
    /// <summary>
    /// A function table shared by every instance. The fields stay null until the first constructor
    /// runs, and each later construction overwrites all of them with the bindings for the detected
    /// platform. Static helpers such as DispatchEvtStr therefore need at least one instance to
    /// exist first.
    /// </summary>
    public static CacheNative.CreateCacheDelegate CreateCacheFn;
    public static CacheNative.DestroyCacheDelegate DestroyCacheFn;
    public static CacheNative.CheckIndexDelegate CheckIndexFn;
    public static CacheNative.GetIntDelegate GetIntFn;
    public static CacheNative.GetIntAltDelegate GetIntAltFn;
    public static CacheNative.GetPointerDelegate GetPointerFn;
    public static CacheNative.GetBoolDelegate GetBoolFn;
    public static CacheNative.GetPointerAltDelegate GetPointerAltFn;
    public static CacheNative.GetStringDelegate GetStringFn;
    public static CacheNative.GetBufferDelegate GetBufferFn;
    public static CacheNative.SetIntDelegate SetIntFn;
    public static CacheNative.SetIntAltDelegate SetIntAltFn;
    public static CacheNative.SetLongDelegate SetLongFn;
    public static CacheNative.SetBoolDelegate SetBoolFn;
    public static CacheNative.SetStringDelegate SetStringFn;
    public static CacheNative.SetStringUnicodeDelegate SetStringUnicodeFn;
    public static CacheNative.SetPointerDelegate SetPointerFn;
    public static CacheNative.DoDelegate DoFn;
    public static CacheNative.EvtStrDelegate EvtStrFn;
    public static CacheNative.EvtStrUnicodeDelegate EvtStrUnicodeFn;
    public static CacheNative.GetErrorCodeDelegate GetErrorCodeFn;
    public static CacheNative.GetErrorTextDelegate GetErrorTextFn;
    public static CacheNative.SetErrorDelegate SetErrorFn;
    public static CacheNative.GetEventErrorCodeDelegate GetEventErrorCodeFn;
    public static CacheNative.GetEventErrorTextDelegate GetEventErrorTextFn;
    public static CacheNative.SetEventErrorDelegate SetEventErrorFn;

    /// <summary>
    /// Windows bindings. Several externs share a single native entry point (Get or Set) under
    /// different managed signatures, so one native function can return or accept an int, bool,
    /// pointer, long or string. The caller must pick the overload whose type matches what the
    /// property id carries. Otherwise the bits are reinterpreted, not converted.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Create", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheCreateWin(CacheCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);

    /// <summary>
    /// Returns an int status. The handle must not be used after this call succeeds.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Destroy", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheDestroyWin(IntPtr p0);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_CheckIndex", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheCheckIndexWin(IntPtr p0, int p1, int p2);

    /// <summary>
    /// The last argument of Get is a pointer to a 64-bit slot. Readers of 64-bit properties pass
    /// the address of a local and take the value from there. All int, bool and string reads in this
    /// class pass null.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheGetIntWin(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheGetIntAltWin(IntPtr p0, int p1, int p2, int p3, long* p4);

    /// <summary>
    /// Used for 64-bit properties. The IntPtr return is discarded by every caller shown, and the
    /// real value arrives through p4.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetPointerWin(IntPtr p0, int p1, int p2, int p3, long* p4);

    /// <summary>
    /// With no MarshalAs, a bool return is marshalled as a four-byte Win32 BOOL, so any non-zero
    /// value reads as true.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern bool CacheGetBoolWin(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetPointerAltWin(IntPtr p0, int p1, int p2, int p3, long* p4);

    /// <summary>
    /// CharSet affects only string parameters, and this overload has none. It returns a raw pointer
    /// that callers decode with PtrToStringUni. On Windows it is called with the property id plus
    /// 10000.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe static extern IntPtr CacheGetStringWin(IntPtr p0, int p1, int p2, int p3, long* p4);

    /// <summary>
    /// The fourth argument is an int pointer rather than an int, which lets native code write an
    /// int back to the caller. No accessor in this class uses this overload.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetBufferWin(IntPtr p0, int p1, int p2, int* p3, long* p4);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetIntWin(IntPtr p0, int p1, int p2, int p3, int p4);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetIntAltWin(IntPtr p0, int p1, int p2, int p3, int p4);

    /// <summary>
    /// The long is passed by reference, so native code receives the address of a 64-bit value
    /// rather than the value itself. The callers pass their own parameter, so the caller's variable
    /// is never touched.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetLongWin(IntPtr p0, int p1, int p2, ref long p3, int p4);

    /// <summary>
    /// Like the bool return above, a bool argument goes to native code as a four-byte BOOL, 0 or 1.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetBoolWin(IntPtr p0, int p1, int p2, bool p3, int p4);

    /// <summary>
    /// LPStr converts through the system ANSI code page, so characters outside it do not
    /// round-trip. The LPWStr overload below passes UTF-16 instead.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetStringWin(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] string p3, int p4);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern int CacheSetStringUnicodeWin(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetPointerWin(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

    /// <summary>
    /// Takes two ints followed by pointers to an IntPtr array, an int array and a 64-bit slot,
    /// allowing a variable number of arguments to be passed with their sizes.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_Do", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheDoWin(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

    /// <summary>
    /// The ANSI and Unicode EvtStr externs differ only in how the string argument is marshalled.
    /// DispatchEvtStr chooses between them by its option value.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheEvtStrWin(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern IntPtr CacheEvtStrUnicodeWin(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] string p2, int p3);

    /// <summary>
    /// Each native object keeps two error slots. The last-error slot (code and text) is read after
    /// every property Get. The event-error slot is written by SetLastError during callbacks and
    /// read by GetPendingError and at the end of HandleCallback.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_GetLastErrorCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheGetLastErrorCodeWin(IntPtr p0);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_GetLastError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheGetLastErrorWin(IntPtr p0);

    /// <summary>
    /// Sets the last-error slot. The constructor binds it into SetErrorFn, but the methods shown
    /// here write only the event-error slot.
    /// </summary>
    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetLastErrorWin(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_GetEventErrorCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheGetEventErrorCodeWin(IntPtr p0);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_GetEventError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheGetEventErrorWin(IntPtr p0);

    [DllImport(LibraryWindows, EntryPoint = "TorbeLor_CBCache_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetEventErrorWin(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    /// <summary>
    /// Linux bindings: the same entry points and signatures as the Windows group, loaded from the
    /// versioned shared object. The runtime ignores StdCall on x64 and ARM, so on those
    /// architectures these calls use the platform's default convention.
    /// </summary>
    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Create", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheCreateLinux(CacheCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Destroy", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheDestroyLinux(IntPtr p0);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_CheckIndex", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheCheckIndexLinux(IntPtr p0, int p1, int p2);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheGetIntLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheGetIntAltLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetPointerLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern bool CacheGetBoolLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetPointerAltLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe static extern IntPtr CacheGetStringLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetBufferLinux(IntPtr p0, int p1, int p2, int* p3, long* p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetIntLinux(IntPtr p0, int p1, int p2, int p3, int p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetIntAltLinux(IntPtr p0, int p1, int p2, int p3, int p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetLongLinux(IntPtr p0, int p1, int p2, ref long p3, int p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetBoolLinux(IntPtr p0, int p1, int p2, bool p3, int p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetStringLinux(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] string p3, int p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern int CacheSetStringUnicodeLinux(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetPointerLinux(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_Do", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheDoLinux(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheEvtStrLinux(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern IntPtr CacheEvtStrUnicodeLinux(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] string p2, int p3);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_GetLastErrorCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheGetLastErrorCodeLinux(IntPtr p0);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_GetLastError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheGetLastErrorLinux(IntPtr p0);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetLastErrorLinux(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_GetEventErrorCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheGetEventErrorCodeLinux(IntPtr p0);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_GetEventError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheGetEventErrorLinux(IntPtr p0);

    [DllImport(LibraryLinux, EntryPoint = "TorbeLor_CBCache_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetEventErrorLinux(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    /// <summary>
    /// Android bindings. The constructor first loads the library through the Java runtime so that
    /// these DllImports find it already present in the process.
    /// </summary>
    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Create", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheCreateAndroid(CacheCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Destroy", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheDestroyAndroid(IntPtr p0);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_CheckIndex", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheCheckIndexAndroid(IntPtr p0, int p1, int p2);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheGetIntAndroid(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheGetIntAltAndroid(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetPointerAndroid(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern bool CacheGetBoolAndroid(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetPointerAltAndroid(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe static extern IntPtr CacheGetStringAndroid(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetBufferAndroid(IntPtr p0, int p1, int p2, int* p3, long* p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetIntAndroid(IntPtr p0, int p1, int p2, int p3, int p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetIntAltAndroid(IntPtr p0, int p1, int p2, int p3, int p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetLongAndroid(IntPtr p0, int p1, int p2, ref long p3, int p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetBoolAndroid(IntPtr p0, int p1, int p2, bool p3, int p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetStringAndroid(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] string p3, int p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern int CacheSetStringUnicodeAndroid(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetPointerAndroid(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_Do", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheDoAndroid(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheEvtStrAndroid(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern IntPtr CacheEvtStrUnicodeAndroid(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] string p2, int p3);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_GetLastErrorCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheGetLastErrorCodeAndroid(IntPtr p0);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_GetLastError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheGetLastErrorAndroid(IntPtr p0);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetLastErrorAndroid(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_GetEventErrorCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheGetEventErrorCodeAndroid(IntPtr p0);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_GetEventError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheGetEventErrorAndroid(IntPtr p0);

    [DllImport(LibraryAndroid, EntryPoint = "TorbeLor_CBCache_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetEventErrorAndroid(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    /// <summary>
    /// macOS bindings. The constructor selects them when either of two platform checks succeeds.
    /// </summary>
    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Create", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheCreateMac(CacheCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Destroy", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheDestroyMac(IntPtr p0);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_CheckIndex", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheCheckIndexMac(IntPtr p0, int p1, int p2);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheGetIntMac(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheGetIntAltMac(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetPointerMac(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern bool CacheGetBoolMac(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetPointerAltMac(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe static extern IntPtr CacheGetStringMac(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetBufferMac(IntPtr p0, int p1, int p2, int* p3, long* p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetIntMac(IntPtr p0, int p1, int p2, int p3, int p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetIntAltMac(IntPtr p0, int p1, int p2, int p3, int p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetLongMac(IntPtr p0, int p1, int p2, ref long p3, int p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetBoolMac(IntPtr p0, int p1, int p2, bool p3, int p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetStringMac(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] string p3, int p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern int CacheSetStringUnicodeMac(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetPointerMac(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_Do", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheDoMac(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheEvtStrMac(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern IntPtr CacheEvtStrUnicodeMac(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] string p2, int p3);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_GetLastErrorCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheGetLastErrorCodeMac(IntPtr p0);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_GetLastError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheGetLastErrorMac(IntPtr p0);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetLastErrorMac(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_GetEventErrorCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheGetEventErrorCodeMac(IntPtr p0);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_GetEventError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheGetEventErrorMac(IntPtr p0);

    [DllImport(LibraryMac, EntryPoint = "TorbeLor_CBCache_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetEventErrorMac(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    /// <summary>
    /// iOS bindings. They resolve through __Internal, so the entry points must be linked into the
    /// app binary.
    /// </summary>
    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Create", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheCreateIos(CacheCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Destroy", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheDestroyIos(IntPtr p0);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_CheckIndex", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheCheckIndexIos(IntPtr p0, int p1, int p2);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheGetIntIos(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheGetIntAltIos(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetPointerIos(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern bool CacheGetBoolIos(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetPointerAltIos(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe static extern IntPtr CacheGetStringIos(IntPtr p0, int p1, int p2, int p3, long* p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Get", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern IntPtr CacheGetBufferIos(IntPtr p0, int p1, int p2, int* p3, long* p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetIntIos(IntPtr p0, int p1, int p2, int p3, int p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetIntAltIos(IntPtr p0, int p1, int p2, int p3, int p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetLongIos(IntPtr p0, int p1, int p2, ref long p3, int p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetBoolIos(IntPtr p0, int p1, int p2, bool p3, int p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetStringIos(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] string p3, int p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern int CacheSetStringUnicodeIos(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Set", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetPointerIos(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_Do", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private unsafe static extern int CacheDoIos(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheEvtStrIos(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, int p3);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_EvtStr", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private static extern IntPtr CacheEvtStrUnicodeIos(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] string p2, int p3);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_GetLastErrorCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheGetLastErrorCodeIos(IntPtr p0);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_GetLastError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheGetLastErrorIos(IntPtr p0);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_SetLastErrorAndCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetLastErrorIos(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_GetEventErrorCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheGetEventErrorCodeIos(IntPtr p0);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_GetEventError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern IntPtr CacheGetEventErrorIos(IntPtr p0);

    [DllImport(LibraryIos, EntryPoint = "TorbeLor_CBCache_SetEventErrorAndCode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
    private static extern int CacheSetEventErrorIos(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    /// <summary>
    /// Delegate shapes for the static function table. Each field holds a delegate bound to a static
    /// extern, so calling the delegate calls the extern, and marshalling follows the extern's
    /// attributes rather than this declaration. For example, SetStringDelegate serves both the ANSI
    /// and the Unicode Set externs.
    /// </summary>
    public delegate IntPtr CreateCacheDelegate(CacheCallback pSink, IntPtr pContext, string lpOemKey, int opts);
    public delegate int DestroyCacheDelegate(IntPtr pObj);
    public delegate int CheckIndexDelegate(IntPtr pObj, int propid, int arridx);
    /// <summary>
    /// GetIntDelegate and GetIntAltDelegate have identical signatures and are bound to the same
    /// entry point. Choosing one over the other changes nothing about marshalling.
    /// </summary>
    public unsafe delegate int GetIntDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate int GetIntAltDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    /// <summary>
    /// The only Get shape whose last pointer is actually filled in by the callers shown. They pass
    /// the address of a 64-bit local.
    /// </summary>
    public unsafe delegate IntPtr GetPointerDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);
    public unsafe delegate bool GetBoolDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate IntPtr GetPointerAltDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate IntPtr GetStringDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate IntPtr GetBufferDelegate(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
    public delegate int SetIntDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
    public delegate int SetIntAltDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
    public delegate int SetLongDelegate(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);
    public delegate int SetBoolDelegate(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
    public delegate int SetStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);
    public delegate int SetStringUnicodeDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);
    public delegate int SetPointerDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);
    /// <summary>
    /// Invoked through DoFn. It needs an unsafe context because its arguments are raw pointers.
    /// </summary>
    public unsafe delegate int DoDelegate(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);
    public delegate IntPtr EvtStrDelegate(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPStr)] string pVal, int opt);
    public delegate IntPtr EvtStrUnicodeDelegate(IntPtr pEvtStr, int id, [MarshalAs(UnmanagedType.LPWStr)] string pVal, int opt);
    public delegate int GetErrorCodeDelegate(IntPtr pObj);
    public delegate IntPtr GetErrorTextDelegate(IntPtr pObj);
    public delegate int SetErrorDelegate(IntPtr pObj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);
    public delegate int GetEventErrorCodeDelegate(IntPtr pObj);
    public delegate IntPtr GetEventErrorTextDelegate(IntPtr pObj);
    public delegate int SetEventErrorDelegate(IntPtr pObj, int code, [MarshalAs(UnmanagedType.LPStr)] string message);

    /// <summary>
    /// Identification strings. The constructor sets them to fixed defaults, and
    /// SetProductName/SetProductVersion overwrite them without validation.
    /// </summary>
    public string ProductName;
    public string ProductVersion;
    /// <summary>
    /// Pointer to the native object. It is zero until CreateCacheFn succeeds. Every accessor treats
    /// zero as "no object" and returns a default (0, false, "" or null) instead of calling native
    /// code.
    /// </summary>
    private IntPtr handle;
    /// <summary>
    /// Keeps the delegate passed to CreateCacheFn reachable. Native code receives a marshalled
    /// thunk for it. If the delegate were collected while native code still held that pointer, the
    /// next callback would jump into freed memory.
    /// </summary>
    private CacheCallback callback;
    /// <summary>
    /// Enabled flag: true after construction, changed only by SetEnabled and read back by
    /// IsEnabled; nothing in this class checks it before calling native code.
    /// </summary>
    private bool enabled;
    public void SetProductName(string value) { ProductName = value; }
    public void SetProductVersion(string value) { ProductVersion = value; }
    /// <summary>
    /// Option 1 routes through the ANSI binding and option 2 through the Unicode one. Any other
    /// value throws a CacheException with code -1 before native code is reached. It is static and
    /// uses the static table, so an instance must have been constructed.
    /// </summary>
    internal static IntPtr DispatchEvtStr(IntPtr evtStr, int id, string value, int option) {
      switch (option) {
      case 1:
        return EvtStrFn(evtStr, id, value, option);
      case 2:
        return EvtStrUnicodeFn(evtStr, id, value, option);
      default:
        throw new CacheException(-1, "Fatal error: invalid EvtStr option.");
      }
    }
    /// <summary>
    /// Returns 0 for dates a Windows file time cannot hold instead of letting ToFileTimeUtc throw.
    /// A non-Local date with Year &lt; 1601 gives 0, and a non-Local date from 1601 on converts
    /// directly. A Local date is checked after conversion to UTC. For example, a Local 1601-01-01
    /// 00:30 at UTC+1 becomes 1600-12-31 23:30 UTC, so the result is 0.
    /// </summary>
    private static long ToFileTimeSafe(System.DateTime value) { if (value.Kind == System.DateTimeKind.Local || value.Year < 1601) { if (value.Kind != System.DateTimeKind.Local || value.ToUniversalTime().Year < 1601) { return 0; } } return value.ToFileTimeUtc(); }
    /// <summary>
    /// Decodes the native last-error text as ANSI and copies it into a new managed string. Call it
    /// right after a failing call, before another native call can replace the text.
    /// </summary>
    private string GetLastErrorText(IntPtr obj) { return string.Copy(Marshal.PtrToStringAnsi(GetErrorTextFn(obj))); }
    private int GetLastErrorCode(IntPtr obj) { return GetErrorCodeFn(obj); }
    /// <summary>
    /// Same decoding as GetLastErrorText, but it reads the event-error slot filled during
    /// callbacks.
    /// </summary>
    private string GetEventErrorText(IntPtr obj) { return string.Copy(Marshal.PtrToStringAnsi(GetEventErrorTextFn(obj))); }
    private int GetEventErrorCode(IntPtr obj) { return GetEventErrorCodeFn(obj); }
    /// <summary>
    /// Writes the event-error slot, not the last-error slot that the accessors read. Passing null
    /// clears it with code 0 and no text. Otherwise the results of error._pf() and error._LW() are
    /// stored, and HandleCallback later returns that code to native code.
    /// </summary>
    public void SetLastError(CacheException error) {
      if (error == null) { SetEventErrorFn(handle, 0, null); }
      else { SetEventErrorFn(handle, error._pf(), error._LW()); }
    }
    /// <summary>
    /// Clears the slot before throwing. Otherwise every later check would see the same error again
    /// and rethrow it.
    /// </summary>
    private void ThrowPendingError() {
      CacheException pending = GetPendingError();
      if (pending != null) {
        SetLastError(null);
        throw pending;
      }
    }
    /// <summary>
    /// Builds an exception from the event-error slot. It returns null if there is no native object
    /// or if the code is 0, so a zero code counts as no error whatever text remains.
    /// </summary>
    protected CacheException GetPendingError() {
      if (handle == IntPtr.Zero) { return null; }
      int code = GetEventErrorCode(handle);
      if (code != 0) {
        return new CacheException(code, GetEventErrorText(handle));
      }
      return null;
    }
    /// <summary>
    /// Only stores the flag; this method makes no native call.
    /// </summary>
    public void SetEnabled(bool value) { enabled = value; }
    public bool IsEnabled() { return enabled; }
    /// <summary>
    /// Order matters here. The static delegates are bound first, so CreateCacheFn and the later
    /// calls go to the right library. Streams and the callback exist before the native object,
    /// which may call back as soon as it is created. The GCHandle is allocated first so it can be
    /// passed as context. The runtime key is sent only once a handle exists, and config is built
    /// last, after the object is usable.
    /// </summary>
    public unsafe CacheNative(object sink, object owner, string runtimeKey) {
      // Defaults for the public identification fields and the enabled flag. The handle starts at
      // zero so that accessors are no-ops until creation succeeds.
      ProductName = "TorbeLor";
      ProductVersion = "0";
      handle = IntPtr.Zero;
      // Converts the static HandleCallback method group into a CacheCallback and stores it in the
      // field that keeps it alive for as long as this instance is.
      callback = HandleCallback;
      enabled = true;
      // Maps integer stream ids to managed streams. HandleCallback looks up entries here when
      // native code asks for stream I/O. It is created before the native object because callbacks
      // may arrive from then on.
      streams = new System.Collections.Generic.Dictionary<int, System.IO.Stream>();
      // Platform checks run in a fixed order: the branch binding the Linux externs, then Android,
      // iOS and macOS, and finally Windows as the fallback for anything not matched. All 26 fields
      // are assigned in every branch.
      if (FuseBridgePlatform.PlatformDetector._aJ()) {
        CreateCacheFn = CacheCreateLinux;
        DestroyCacheFn = CacheDestroyLinux;
        CheckIndexFn = CacheCheckIndexLinux;
        GetIntFn = CacheGetIntLinux;
        GetIntAltFn = CacheGetIntAltLinux;
        GetPointerFn = CacheGetPointerLinux;
        GetBoolFn = CacheGetBoolLinux;
        GetPointerAltFn = CacheGetPointerAltLinux;
        GetStringFn = CacheGetStringLinux;
        GetBufferFn = CacheGetBufferLinux;
        SetIntFn = CacheSetIntLinux;
        SetIntAltFn = CacheSetIntAltLinux;
        SetLongFn = CacheSetLongLinux;
        SetBoolFn = CacheSetBoolLinux;
        SetStringFn = CacheSetStringLinux;
        SetStringUnicodeFn = CacheSetStringUnicodeLinux;
        SetPointerFn = CacheSetPointerLinux;
        DoFn = CacheDoLinux;
        EvtStrFn = CacheEvtStrLinux;
        EvtStrUnicodeFn = CacheEvtStrUnicodeLinux;
        GetErrorCodeFn = CacheGetLastErrorCodeLinux;
        GetErrorTextFn = CacheGetLastErrorLinux;
        SetErrorFn = CacheSetLastErrorLinux;
        GetEventErrorCodeFn = CacheGetEventErrorCodeLinux;
        GetEventErrorTextFn = CacheGetEventErrorLinux;
        SetEventErrorFn = CacheSetEventErrorLinux;
      }
      else if (FuseBridgePlatform.PlatformDetector._9e()) {
        ((System.Reflection.MethodBase)System.Reflection.Assembly.Load("Mono.Android").GetType("Java.Lang.JavaSystem").GetMethod("LoadLibrary", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)).Invoke(null, new object[] { "torbelor.24.0" });
        CreateCacheFn = CacheCreateAndroid;
        DestroyCacheFn = CacheDestroyAndroid;
        CheckIndexFn = CacheCheckIndexAndroid;
        GetIntFn = CacheGetIntAndroid;
        GetIntAltFn = CacheGetIntAltAndroid;
        GetPointerFn = CacheGetPointerAndroid;
        GetBoolFn = CacheGetBoolAndroid;
        GetPointerAltFn = CacheGetPointerAltAndroid;
        GetStringFn = CacheGetStringAndroid;
        GetBufferFn = CacheGetBufferAndroid;
        SetIntFn = CacheSetIntAndroid;
        SetIntAltFn = CacheSetIntAltAndroid;
        SetLongFn = CacheSetLongAndroid;
        SetBoolFn = CacheSetBoolAndroid;
        SetStringFn = CacheSetStringAndroid;
        SetStringUnicodeFn = CacheSetStringUnicodeAndroid;
        SetPointerFn = CacheSetPointerAndroid;
        DoFn = CacheDoAndroid;
        EvtStrFn = CacheEvtStrAndroid;
        EvtStrUnicodeFn = CacheEvtStrUnicodeAndroid;
        GetErrorCodeFn = CacheGetLastErrorCodeAndroid;
        GetErrorTextFn = CacheGetLastErrorAndroid;
        SetErrorFn = CacheSetLastErrorAndroid;
        GetEventErrorCodeFn = CacheGetEventErrorCodeAndroid;
        GetEventErrorTextFn = CacheGetEventErrorAndroid;
        SetEventErrorFn = CacheSetEventErrorAndroid;
      }
      else if (FuseBridgePlatform.PlatformDetector._0o()) {
        // iOS bindings. No explicit load is needed because __Internal refers to the executable
        // itself.
        CreateCacheFn = CacheCreateIos;
        DestroyCacheFn = CacheDestroyIos;
        CheckIndexFn = CacheCheckIndexIos;
        GetIntFn = CacheGetIntIos;
        GetIntAltFn = CacheGetIntAltIos;
        GetPointerFn = CacheGetPointerIos;
        GetBoolFn = CacheGetBoolIos;
        GetPointerAltFn = CacheGetPointerAltIos;
        GetStringFn = CacheGetStringIos;
        GetBufferFn = CacheGetBufferIos;
        SetIntFn = CacheSetIntIos;
        SetIntAltFn = CacheSetIntAltIos;
        SetLongFn = CacheSetLongIos;
        SetBoolFn = CacheSetBoolIos;
        SetStringFn = CacheSetStringIos;
        SetStringUnicodeFn = CacheSetStringUnicodeIos;
        SetPointerFn = CacheSetPointerIos;
        DoFn = CacheDoIos;
        EvtStrFn = CacheEvtStrIos;
        EvtStrUnicodeFn = CacheEvtStrUnicodeIos;
        GetErrorCodeFn = CacheGetLastErrorCodeIos;
        GetErrorTextFn = CacheGetLastErrorIos;
        SetErrorFn = CacheSetLastErrorIos;
        GetEventErrorCodeFn = CacheGetEventErrorCodeIos;
        GetEventErrorTextFn = CacheGetEventErrorIos;
        SetEventErrorFn = CacheSetEventErrorIos;
      }
      else if (FuseBridgePlatform.PlatformDetector._6d() || FuseBridgePlatform.PlatformDetector._cX()) {
        // Reached when either of the two preceding platform checks holds. Both use the same macOS
        // dylib.
        CreateCacheFn = CacheCreateMac;
        DestroyCacheFn = CacheDestroyMac;
        CheckIndexFn = CacheCheckIndexMac;
        GetIntFn = CacheGetIntMac;
        GetIntAltFn = CacheGetIntAltMac;
        GetPointerFn = CacheGetPointerMac;
        GetBoolFn = CacheGetBoolMac;
        GetPointerAltFn = CacheGetPointerAltMac;
        GetStringFn = CacheGetStringMac;
        GetBufferFn = CacheGetBufferMac;
        SetIntFn = CacheSetIntMac;
        SetIntAltFn = CacheSetIntAltMac;
        SetLongFn = CacheSetLongMac;
        SetBoolFn = CacheSetBoolMac;
        SetStringFn = CacheSetStringMac;
        SetStringUnicodeFn = CacheSetStringUnicodeMac;
        SetPointerFn = CacheSetPointerMac;
        DoFn = CacheDoMac;
        EvtStrFn = CacheEvtStrMac;
        EvtStrUnicodeFn = CacheEvtStrUnicodeMac;
        GetErrorCodeFn = CacheGetLastErrorCodeMac;
        GetErrorTextFn = CacheGetLastErrorMac;
        SetErrorFn = CacheSetLastErrorMac;
        GetEventErrorCodeFn = CacheGetEventErrorCodeMac;
        GetEventErrorTextFn = CacheGetEventErrorMac;
        SetEventErrorFn = CacheSetEventErrorMac;
      }
      else {
        // Windows bindings, also used for any platform the checks above do not recognise.
        CreateCacheFn = CacheCreateWin;
        DestroyCacheFn = CacheDestroyWin;
        CheckIndexFn = CacheCheckIndexWin;
        GetIntFn = CacheGetIntWin;
        GetIntAltFn = CacheGetIntAltWin;
        GetPointerFn = CacheGetPointerWin;
        GetBoolFn = CacheGetBoolWin;
        GetPointerAltFn = CacheGetPointerAltWin;
        GetStringFn = CacheGetStringWin;
        GetBufferFn = CacheGetBufferWin;
        SetIntFn = CacheSetIntWin;
        SetIntAltFn = CacheSetIntAltWin;
        SetLongFn = CacheSetLongWin;
        SetBoolFn = CacheSetBoolWin;
        SetStringFn = CacheSetStringWin;
        SetStringUnicodeFn = CacheSetStringUnicodeWin;
        SetPointerFn = CacheSetPointerWin;
        DoFn = CacheDoWin;
        EvtStrFn = CacheEvtStrWin;
        EvtStrUnicodeFn = CacheEvtStrUnicodeWin;
        GetErrorCodeFn = CacheGetLastErrorCodeWin;
        GetErrorTextFn = CacheGetLastErrorWin;
        SetErrorFn = CacheSetLastErrorWin;
        GetEventErrorCodeFn = CacheGetEventErrorCodeWin;
        GetEventErrorTextFn = CacheGetEventErrorWin;
        SetEventErrorFn = CacheSetEventErrorWin;
      }

      // The sink must implement ICacheEventSink, or this cast throws InvalidCastException before
      // any native object exists. A null sink passes through, and HandleCallback then returns 0
      // for every event.
      eventSink = (ICacheEventSink)sink;
      // A normal GCHandle roots this instance until the handle is freed, and its IntPtr form is
      // what native code hands back as the callback context.
      selfHandle = GCHandle.Alloc(this);
      // The third argument is passed as null. The last argument is 0 on non-Windows platforms and
      // 1 on Windows, computed by the cached IsNonWindows check.
      handle = CreateCacheFn(callback, (IntPtr)selfHandle, null, IsNonWindows() ? 0 : 1);
      // A zero handle means creation failed. The constructor throws with code -1, and since the
      // handle stays zero, no accessor would work anyway.
      if (handle == IntPtr.Zero) {
        throw new CacheException(-1, "Fatal error: cannot create internal object.");
      }
      // Sends runtimeKey as property 8007 through the ANSI Set. The status returned is not checked
      // here.
      SetStringFn(handle, 8007, 0, runtimeKey, 0);
      // Built last, once the handle is valid, so CacheConfig can use this instance immediately.
      config = new CacheConfig(this);
    }
    /// <summary>
    /// Standard getter shape. With no native object it returns the default. Otherwise it reads
    /// property 9 as an int, then asks for the last error code, because the Get return value is the
    /// property value and cannot also carry a status. A non-zero code throws with the native error
    /// text, and the value read is discarded.
    /// </summary>
    internal unsafe int GetPriority() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 9, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    /// <summary>
    /// Standard setter shape. With no native object it returns silently. Otherwise Set returns the
    /// status directly, and a non-zero status throws with the native error text.
    /// </summary>
    internal void SetPriority(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 9, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Registry of managed streams keyed by the 32-bit id that native code passes in stream
    /// callbacks.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, System.IO.Stream> streams;
    /// <summary>
    /// In stream callbacks, the pointer passed here (parameters[0]) points to a 32-bit stream id.
    /// The id is read from that address and looked up in the registry.
    /// </summary>
    internal System.IO.Stream GetStreamFromHandle(IntPtr pointer) { return GetStream(System.Runtime.InteropServices.Marshal.ReadInt32(pointer)); }
    /// <summary>
    /// Returns null for an unknown id, because TryGetValue leaves the out variable at default on a
    /// miss.
    /// </summary>
    internal System.IO.Stream GetStream(int id) { System.IO.Stream stream = null; streams.TryGetValue(id, out stream); return stream; }
    /// <summary>
    /// The context is the GCHandle from the constructor. Ids 1–10 go to the sink; 500–506 serve
    /// streams. parameters[0] points to the stream id. parameters[1] points to the data buffer or
    /// to the 64-bit offset, position or length. parameters[2] points to the SeekOrigin. sizes[1]
    /// holds the byte count. A read allocates sizes[1] bytes, writes the count read back into
    /// sizes[1] and copies the whole buffer out. Any exception becomes event error -1 unless it is
    /// already a CacheException, and the event error code is returned. With no instance or sink the
    /// result is 0.
    /// </summary>
    internal static unsafe int HandleCallback(nint context, int eventId, int paramCount, nint* parameters, int* sizes) { CacheNative self; GCHandle gcHandle = (GCHandle)context; self = (CacheNative)gcHandle.Target; if (self == null || self.eventSink == null) { return 0; } Thread.BeginThreadAffinity(); try { switch (eventId) { case 1: self.eventSink.FireBeforeFlush(paramCount, parameters, sizes); break; case 2: self.eventSink.FireBeforePurge(paramCount, parameters, sizes); break; case 3: self.eventSink.FireEndCleanup(paramCount, parameters, sizes); break; case 4: self.eventSink.FireError(paramCount, parameters, sizes); break; case 5: self.eventSink.FireLog(paramCount, parameters, sizes); break; case 6: self.eventSink.FireProgress(paramCount, parameters, sizes); break; case 7: self.eventSink.FireReadData(paramCount, parameters, sizes); break; case 8: self.eventSink.FireStartCleanup(paramCount, parameters, sizes); break; case 9: self.eventSink.FireStatus(paramCount, parameters, sizes); break; case 10: self.eventSink.FireWriteData(paramCount, parameters, sizes); break; case 500: { System.IO.Stream stream = self.GetStreamFromHandle(*parameters); byte[] buffer = new byte[*(sizes + 1)]; *(sizes + 1) = stream.Read(buffer, 0x00, buffer.Length); Marshal.Copy(buffer, 0x00, *(IntPtr*)((nint)parameters + sizeof(nint)), buffer.Length); break; } case 501: { System.IO.Stream stream = self.GetStreamFromHandle(*parameters); byte[] buffer = new byte[*(sizes + 1)]; Marshal.Copy(*(IntPtr*)((nint)parameters + sizeof(nint)), buffer, 0x00, *(sizes + 1)); stream.Write(buffer, 0x00, buffer.Length); *(sizes + 1) = buffer.Length; break; } case 502: { System.IO.Stream stream = self.GetStreamFromHandle(*parameters); long offset = Marshal.ReadInt64(*(IntPtr*)((nint)parameters + sizeof(nint))); System.IO.SeekOrigin origin = (System.IO.SeekOrigin)Marshal.ReadInt32(*(IntPtr*)((nint)parameters + 2 * sizeof(nint))); Marshal.WriteInt64(*(IntPtr*)((nint)parameters + sizeof(nint)), stream.Seek(offset, origin)); break; } case 503: { System.IO.Stream stream = self.GetStreamFromHandle(*parameters); stream.Flush(); break; } case 504: { System.IO.Stream stream = self.GetStreamFromHandle(*parameters); if (stream != null) { stream.Close(); } break; } case 505: { break; } case 506: { System.IO.Stream stream = self.GetStreamFromHandle(*parameters); Marshal.WriteInt64(*(IntPtr*)((nint)parameters + sizeof(nint)), stream.Length); break; } default: { break; } } } catch (Exception ex) { self.SetLastError(ex as CacheException ?? new CacheException(-1, ex.Message)); } finally { Thread.EndThreadAffinity(); } return self.GetEventErrorCode(self.handle); }
    /// <summary>
    /// Log file path is property 8001. It always goes through the ANSI Set, unlike Directory and
    /// Label, which switch to Unicode on Windows.
    /// </summary>
    internal void SetLogFile(string value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetStringFn(handle, 8001, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 1 read as a bool. It has the same error check as the int getters because a bool
    /// return cannot carry a status.
    /// </summary>
    internal unsafe bool GetAutoFlush() {
      if (handle == IntPtr.Zero) {
        return false;
      }
      bool value = GetBoolFn(handle, 1, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    /// <summary>
    /// Writes property 1. The bool reaches native code as a four-byte BOOL, 0 or 1.
    /// </summary>
    internal void SetAutoFlush(bool value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetBoolFn(handle, 1, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 2 as a bool, using the same read-then-check-error shape.
    /// </summary>
    internal unsafe bool GetAutoPurge() {
      if (handle == IntPtr.Zero) {
        return false;
      }
      bool value = GetBoolFn(handle, 2, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    /// <summary>
    /// Writes property 2 through the bool overload of Set.
    /// </summary>
    internal void SetAutoPurge(bool value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetBoolFn(handle, 2, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// String properties use two ids. On non-Windows the id is 3 and the result is ANSI. On Windows
    /// it is 10003 (the id plus 10000) and the result is UTF-16. For example, on Windows
    /// GetStringFn(handle, 10003, …) returns a wide string that PtrToStringUni decodes. On Linux,
    /// GetPointerAltFn(handle, 3, …) returns bytes decoded by PtrToStringAnsi.
    /// </summary>
    internal unsafe string GetDirectory() {
      if (handle == IntPtr.Zero) {
        return "";
      }
      // The error check sits between the call and the decoding, so a failed read throws before
      // anything is decoded.
      IntPtr value = IsNonWindows() ? GetPointerAltFn(handle, 3, 0, 0, null) : GetStringFn(handle, 10003, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      // The decoder must match the branch above. Reading a UTF-16 result as ANSI would stop at the
      // first zero byte, which for ASCII text is the high byte of the first character.
      if (!IsNonWindows()) {
        return Marshal.PtrToStringUni(value);
      }
      return Marshal.PtrToStringAnsi(value);
    }
    /// <summary>
    /// The mirror of GetDirectory: id 3 with ANSI marshalling off Windows, id 10003 with LPWStr on
    /// Windows.
    /// </summary>
    internal void SetDirectory(string value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = IsNonWindows() ? SetStringFn(handle, 3, 0, value, 0) : SetStringUnicodeFn(handle, 10003, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Same two-id scheme as Directory, with ids 4 and 10004.
    /// </summary>
    internal unsafe string GetTempDirectory() {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr value = IsNonWindows() ? GetPointerAltFn(handle, 4, 0, 0, null) : GetStringFn(handle, 10004, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      if (!IsNonWindows()) {
        return Marshal.PtrToStringUni(value);
      }
      return Marshal.PtrToStringAnsi(value);
    }
    /// <summary>
    /// Writes property 4 or 10004, choosing ANSI or Unicode the same way as SetDirectory.
    /// </summary>
    internal void SetTempDirectory(string value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = IsNonWindows() ? SetStringFn(handle, 4, 0, value, 0) : SetStringUnicodeFn(handle, 10004, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 5 as an int, using the standard getter shape.
    /// </summary>
    internal unsafe int GetMaxEntries() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 5, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    /// <summary>
    /// Writes property 5. The value is passed through unchecked, and any range limit is enforced,
    /// if at all, only by the returned native status.
    /// </summary>
    internal void SetMaxEntries(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 5, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 6 as a bool.
    /// </summary>
    internal unsafe bool GetCompressed() {
      if (handle == IntPtr.Zero) {
        return false;
      }
      bool value = GetBoolFn(handle, 6, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetCompressed(bool value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetBoolFn(handle, 6, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 7 as an int.
    /// </summary>
    internal unsafe int GetTimeout() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 7, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetTimeout(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 7, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 8 as an int.
    /// </summary>
    internal unsafe int GetRetryCount() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 8, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetRetryCount(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 8, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Reads through GetIntAltFn, which is bound to the same entry point with the same signature as
    /// GetIntFn, so the result is the same as a GetIntFn call for id 10.
    /// </summary>
    internal unsafe int GetMaxPageSize() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntAltFn(handle, 10, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    /// <summary>
    /// Writes property 10 through SetIntAltFn, which has the same entry point and argument layout
    /// as SetIntFn.
    /// </summary>
    internal void SetMaxPageSize(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntAltFn(handle, 10, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 11 as a bool.
    /// </summary>
    internal unsafe bool GetEncrypted() {
      if (handle == IntPtr.Zero) {
        return false;
      }
      bool value = GetBoolFn(handle, 11, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetEncrypted(bool value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetBoolFn(handle, 11, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// 64-bit read. It passes the address of a zeroed local as the last Get argument, and native
    /// code writes the value there. The IntPtr return is ignored. If native code writes nothing,
    /// the result is 0.
    /// </summary>
    internal unsafe long GetExpirySeconds() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      long value = 0;
      IntPtr unused = GetPointerFn(handle, 12, 0, 0, &value);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    /// <summary>
    /// 64-bit write. Passing the parameter by ref gives native code the address of this method's
    /// own copy, so the caller's variable stays unchanged.
    /// </summary>
    internal void SetExpirySeconds(long value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetLongFn(handle, 12, 0, ref value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 13 through the alternate int Get.
    /// </summary>
    internal unsafe int GetChunkSize() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntAltFn(handle, 13, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetChunkSize(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntAltFn(handle, 13, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 14 as a bool.
    /// </summary>
    internal unsafe bool GetReadOnly() {
      if (handle == IntPtr.Zero) {
        return false;
      }
      bool value = GetBoolFn(handle, 14, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetReadOnly(bool value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetBoolFn(handle, 14, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 15 as an int.
    /// </summary>
    internal unsafe int GetPrefetchCount() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 15, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetPrefetchCount(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 15, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 16 as an int.
    /// </summary>
    internal unsafe int GetSyncInterval() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 16, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetSyncInterval(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 16, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 17 through the alternate int Get.
    /// </summary>
    internal unsafe int GetChecksum() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntAltFn(handle, 17, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetChecksum(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntAltFn(handle, 17, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 18 as an int.
    /// </summary>
    internal unsafe int GetLockMode() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 18, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetLockMode(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 18, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 19 as an int.
    /// </summary>
    internal unsafe int GetLimit() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 19, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetLimit(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 19, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 20 as an int.
    /// </summary>
    internal unsafe int GetMode() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 20, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetMode(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 20, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 21 through the alternate int Get.
    /// </summary>
    internal unsafe int GetOffset() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntAltFn(handle, 21, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetOffset(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntAltFn(handle, 21, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 22 is 64-bit, read through the last-pointer slot like GetExpirySeconds.
    /// </summary>
    internal unsafe long GetSize() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      long value = 0;
      IntPtr unused = GetPointerFn(handle, 22, 0, 0, &value);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    /// <summary>
    /// Writes property 22 by reference to a local 64-bit copy.
    /// </summary>
    internal void SetSize(long value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetLongFn(handle, 22, 0, ref value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Same two-id string scheme as Directory: 23 with ANSI off Windows, 10023 with UTF-16 on
    /// Windows.
    /// </summary>
    internal unsafe string GetLabel() {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr value = IsNonWindows() ? GetPointerAltFn(handle, 23, 0, 0, null) : GetStringFn(handle, 10023, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      if (!IsNonWindows()) {
        return Marshal.PtrToStringUni(value);
      }
      return Marshal.PtrToStringAnsi(value);
    }
    /// <summary>
    /// Writes property 23 or 10023. The Windows branch marshals the string as LPWStr, so non-ANSI
    /// characters are preserved there.
    /// </summary>
    internal void SetLabel(string value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = IsNonWindows() ? SetStringFn(handle, 23, 0, value, 0) : SetStringUnicodeFn(handle, 10023, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 24 as an int.
    /// </summary>
    internal unsafe int GetFlags() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 24, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetFlags(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 24, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 25 is a 64-bit value returned through the last-pointer slot.
    /// </summary>
    internal unsafe long GetPosition() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      long value = 0;
      IntPtr unused = GetPointerFn(handle, 25, 0, 0, &value);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetPosition(long value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetLongFn(handle, 25, 0, ref value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 26, 64-bit, same pattern.
    /// </summary>
    internal unsafe long GetDeadline() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      long value = 0;
      IntPtr unused = GetPointerFn(handle, 26, 0, 0, &value);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetDeadline(long value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetLongFn(handle, 26, 0, ref value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 27, 64-bit, same pattern.
    /// </summary>
    internal unsafe long GetVersion() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      long value = 0;
      IntPtr unused = GetPointerFn(handle, 27, 0, 0, &value);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetVersion(long value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetLongFn(handle, 27, 0, ref value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 28, 64-bit, same pattern.
    /// </summary>
    internal unsafe long GetCheckpoint() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      long value = 0;
      IntPtr unused = GetPointerFn(handle, 28, 0, 0, &value);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetCheckpoint(long value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetLongFn(handle, 28, 0, ref value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 29 as an int.
    /// </summary>
    internal unsafe int GetCount() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 29, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetCount(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 29, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Property 30 as an int.
    /// </summary>
    internal unsafe int GetRevision() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int value = GetIntFn(handle, 30, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return value;
    }
    internal void SetRevision(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int error = SetIntFn(handle, 30, 0, value, 0);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
    }
    /// <summary>
    /// Returns the CacheConfig built at the end of the constructor, typed as CacheConfigBase.
    /// </summary>
    internal CacheConfigBase GetConfigBase() { return config; }
    internal void SetConfigBase(CacheConfigBase value) {}
    /// <summary>
    /// Probes by calling the Android-bound Set with a zero handle. DllNotFoundException means the
    /// library named by LibraryAndroid could not be loaded, so the result is false. Any other
    /// exception, including one caused by the zero handle, shows the library did load, so the
    /// result is true.
    /// </summary>
    private bool IsLibraryAvailable() {
      try { CacheSetStringAndroid(IntPtr.Zero, 8007, 0, "", 0); }
      catch(DllNotFoundException) { return false; }
      catch(Exception) {}
      return true;
    }
    /// <summary>
    /// Decodes a NUL-terminated byte string using the object's code page. A null pointer and a
    /// zero-length string both give string.Empty. If the code page cannot be found, the name falls
    /// back to utf-8. For example, bytes 41 42 00 give length 2 and the string "AB".
    /// </summary>
    private unsafe string ReadNativeString(IntPtr pointer) {
      if (pointer == IntPtr.Zero) {
        return string.Empty;
      }
      // GetEncodingName returns null when there is no native object or when any lookup fails, so
      // utf-8 is also the result for a zero handle.
      string encodingName = GetEncodingName();
      if (encodingName == null)
        encodingName = "utf-8";
      int length;
      // Counts bytes up to the first zero. The data must be NUL-terminated, since the loop has no
      // other bound.
      for (length = 0; *((byte*)pointer + length) != 0; length++);
      if (length == 0)
        return string.Empty;
      byte[] bytes = new byte[length];
      Marshal.Copy(pointer, bytes, 0, length);
      string text;
      // If the named encoding cannot decode the bytes, PtrToStringAnsi reads the same memory again
      // with the platform's ANSI rules.
      try
      {
        text = System.Text.Encoding.GetEncoding(encodingName).GetString(bytes);
      }
      catch (Exception)
      {
        text = Marshal.PtrToStringAnsi(pointer); }
      return text;
    }
    /// <summary>
    /// The finalizer passes false; Dispose passes true.
    /// </summary>
    ~CacheNative() {
      _zo(false);
    }
    /// <summary>
    /// An explicit static constructor, even an empty one, stops the type being marked
    /// beforefieldinit, so static field initialisation runs at first access of the type rather than
    /// at a time the runtime chooses.
    /// </summary>
    static CacheNative() {}
    /// <summary>
    /// A lazily computed platform flag. A race on the first call only computes the same value
    /// twice, since RuntimeInformation gives the same answer every time.
    /// </summary>
    private static bool? isNonWindows;
    private static bool IsNonWindows() { if (isNonWindows == null) { isNonWindows = !System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows); } return isNonWindows.Value; }
    /// <summary>
    /// Passes true and then suppresses finalization, so the finalizer does not make a second pass
    /// after an explicit dispose.
    /// </summary>
    public void Dispose() {
      _zo(true);
      GC.SuppressFinalize(this);
    }
    private bool disposed;
    /// <summary>
    /// Reads property 8000 as a code page number and maps it to an encoding name. Off Windows, a
    /// code page of 0 is replaced by a fixed fallback page before the lookup. Any failure,
    /// including an unknown code page or a native error, returns null instead of throwing.
    /// </summary>
    internal unsafe string GetEncodingName() {
      if (handle == IntPtr.Zero) {
        return null;
      }
      try {
        int codePage = GetIntFn(handle, 8000, 0, 0, null);
        if (codePage == 0 && IsNonWindows())
          codePage = 28591;
        return System.Text.Encoding.GetEncoding(codePage).BodyName;
      }
      catch {
        return null;
      }
    }
    /// <summary>
    /// Unlike the string getters above, this one returns null, not "", when there is no native
    /// object. It always decodes as ANSI with id 8001.
    /// </summary>
    internal unsafe string GetLogFile() {
      if (handle == IntPtr.Zero) {
        return null;
      }
      IntPtr value = GetPointerAltFn(handle, 8001, 0, 0, null);
      int error = GetErrorCodeFn(handle);
      if (error != 0) {
        throw new CacheException(error, GetLastErrorText(handle));
      }
      return Marshal.PtrToStringAnsi(value);
    }
    /// <summary>
    /// Created once in the constructor with this instance and returned by GetConfigBase.
    /// </summary>
    private CacheConfig config;
    /// <summary>
    /// Receiver of events 1–10 from HandleCallback. It is null only if a null sink was passed to
    /// the constructor, in which case callbacks return 0 without dispatching.
    /// </summary>
    private ICacheEventSink eventSink;
    /// <summary>
    /// The GCHandle whose IntPtr form is the callback context. It must stay allocated for as long
    /// as native code may call back, because HandleCallback casts the context straight back to a
    /// GCHandle.
    /// </summary>
    private GCHandle selfHandle;
  }
}

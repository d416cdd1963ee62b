/*
 * Wraps a native filter object behind a managed class. The constructor fills a shared static table
 * of delegates from one platform group of P/Invoke bindings, then creates the native object, whose
 * handle every later call passes first. Properties are read and written by numeric id through
 * generic Get and Set entry points, and each accessor turns a nonzero native error code into a
 * FilterException. Native events come back through DispatchSinkEvent, which recovers this object
 * from a GCHandle context, forwards the event to the FilterEvents sink or serves a stream request,
 * and returns the event error code instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.InteropServices.ComTypes;

namespace CbfFilter {
  internal partial class Filter : IDisposable {
  #pragma warning disable 414

    /// <summary>
    /// Native library file names, one per platform; each binding group below names one of them in
    /// its DllImport attributes. On iOS the value __Internal makes the runtime resolve the entry
    /// points from the app's own statically linked image instead of a separate library file.
    /// </summary>
    const string WindowsLibrary = "cydavik24";
    const string LinuxLibrary = "libcydavik.so.24.0";
    const string AndroidLibrary = "libcydavik.24.0.so";
    const string MacLibrary = "libcydavik.24.0.dylib";
    const string IosLibrary = "__Internal";

    #pragma warning restore 414



    /// <summary>
    /// Shared static call table. Instance methods reach native code only through these delegates,
    /// and the constructor assigns all of them from one binding group before it creates the native
    /// object. Nothing may call them before the first Filter is constructed. Because they are
    /// static, constructing another Filter rebinds the same table for every instance.
    /// </summary>
    public static CreateFilterDelegate CreateFilter;
    public static DestroyFilterDelegate DestroyFilter;
    /// <summary>
    /// Each Get/Set delegate takes the native handle, a numeric property id and an index.
    /// Non-indexed properties pass 0 as the index.
    /// </summary>
    public static CheckIndexDelegate CheckIndex;
    public static GetIntDelegate GetInt;
    public static GetIndexedIntDelegate GetIndexedInt;
    public static GetLongDelegate GetLong;
    public static GetBoolDelegate GetBool;
    public static GetStringAnsiDelegate GetStringAnsi;
    public static GetStringUnicodeDelegate GetStringUnicode;
    public static GetBlobDelegate GetBlob;
    public static SetIntDelegate SetInt;
    public static SetIntExDelegate SetIntEx;
    public static SetLongDelegate SetLong;
    public static SetBoolDelegate SetBool;
    public static SetStringAnsiDelegate SetStringAnsi;
    public static SetStringUnicodeDelegate SetStringUnicode;
    public static SetPointerDelegate SetPointer;
    public static CallMethodDelegate CallMethod;
    /// <summary>
    /// Event-string bindings, reached through DispatchEvtStr, which picks the ANSI or Unicode form
    /// by its option argument.
    /// </summary>
    public static EvtStrAnsiDelegate EvtStrAnsi;
    public static EvtStrUnicodeDelegate EvtStrUnicode;
    /// <summary>
    /// The last-error pair reports the outcome of the most recent property call; accessors read it
    /// right after each Get and use its message when a Set fails.
    /// </summary>
    public static GetLastErrorCodeDelegate GetLastErrorCode;
    public static GetLastErrorStringDelegate GetLastErrorString;
    public static SetLastErrorAndCodeDelegate SetLastErrorAndCode;
    public static GetEventErrorCodeDelegate GetEventErrorCode;
    /// <summary>
    /// Despite its name, the constructor assigns this field the GetEventError binding, so
    /// ReadEventError gets event error text through it, not last-error text.
    /// </summary>
    public static GetLastErrorDelegate GetLastError;
    public static SetEventErrorAndCodeDelegate SetEventErrorAndCode;

    /// <summary>
    /// Normal (non-pinned) GCHandle to this instance. Its IntPtr form is the context passed to
    /// CreateFilter and cast back to a Filter inside DispatchSinkEvent, so it must stay allocated
    /// while native callbacks can arrive.
    /// </summary>
    private GCHandle selfHandle;
    /// <summary>
    /// Sink that DispatchSinkEvent forwards native events to. The constructor casts its object
    /// argument to FilterEvents, so a different type throws InvalidCastException there, while null
    /// is accepted and makes every callback return 0 without dispatching.
    /// </summary>
    private FilterEvents events;
    private bool disposed;
    /// <summary>
    /// Helper objects created at the end of the constructor with this instance as argument, once
    /// the native handle exists; the Get* accessors near the end of the class return them
    /// unchanged.
    /// </summary>
    private FileApi fileApi;
    private DirectoryApi directoryApi;
    private SecurityApi securityApi;
    private StreamApi streamApi;
    private ConfigApi configApi;


    #region Native Library API

    #region Windows



    #region Windows StdCall Methods
    /// <summary>
    /// Windows bindings. The Get overloads with int, IntPtr and bool return types all map to one
    /// Get entry point and differ only in how the managed side reads the result; the Set overloads
    /// likewise share one Set entry point. Argument order is handle, property id, index, then a
    /// value or size slot and a 64-bit output pointer.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr WinCreate(SinkCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, System.Int32 p3);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int WinDestroy(IntPtr p0);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int WinCheckIndex(IntPtr p0, int p1, int p2);
    /// <summary>
    /// Integer read: the value arrives as the return value, and the int accessors pass null for the
    /// Int64 output pointer.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int WinGetInt(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int WinGetIndexedInt(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    /// <summary>
    /// Long read: the accessors ignore the returned IntPtr and take the 64-bit value from the Int64
    /// pointer, which they aim at a local initialized to 0.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr WinGetLong(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe bool WinGetBool(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr WinGetStringAnsi(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    /// <summary>
    /// Same Get entry point bound with CharSet.Unicode; string accessors use it on Windows with ids
    /// offset by 10000 and decode the result with PtrToStringUni.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr WinGetStringUnicode(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    /// <summary>
    /// Blob read places an int pointer in the slot the other Get overloads use for a plain int, so
    /// the native side can report a byte count there.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr WinGetBlob(IntPtr p0, int p1, int p2, int* p3, System.Int64* p4);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int WinSetInt(IntPtr p0, int p1, int p2, int p3, System.Int32 p4);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int WinSetIntEx(IntPtr p0, int p1, int p2, int p3, System.Int32 p4);
    /// <summary>
    /// The 64-bit value is passed by reference, so the native side receives a pointer to it rather
    /// than the value.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int WinSetLong(IntPtr p0, int p1, int p2, ref System.Int64 p3, System.Int32 p4);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int WinSetBool(IntPtr p0, int p1, int p2, bool p3, System.Int32 p4);
    /// <summary>
    /// On Windows, macOS and iOS this binding marshals the string as UTF-8, whereas the Linux and
    /// Android bindings of the same entry point use LPStr.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int WinSetStringAnsi(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPUTF8Str)] string p3, System.Int32 p4);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern int WinSetStringUnicode(IntPtr p0, int p1, int p2, string p3, System.Int32 p4);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int WinSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, System.Int32 p4);
    /// <summary>
    /// Method-call binding: a method id, a parameter count, parallel arrays of parameter pointers
    /// and sizes, and a 64-bit output slot, matching CallMethodDelegate.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int WinDo(IntPtr p0, int p1, int p2, IntPtr* p3, Int32* p4, Int64* p5);
    /// <summary>
    /// Event-string binding in ANSI and Unicode forms over one entry point; DispatchEvtStr chooses
    /// between them.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr WinEvtStrAnsi(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr WinEvtStrUnicode(IntPtr p0, int p1, string p2, Int32 p3);
    #endregion

    #endregion

    #region Linux



    #region Linux Methods
    /// <summary>
    /// Linux group with the same entry points and signatures as the Windows group, differing only
    /// in library name and in the string marshalling of the ANSI Set binding.
    /// </summary>
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr LinuxCreate(SinkCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, System.Int32 p3);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int LinuxDestroy(IntPtr p0);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int LinuxCheckIndex(IntPtr p0, int p1, int p2);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int LinuxGetInt(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int LinuxGetIndexedInt(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr LinuxGetLong(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe bool LinuxGetBool(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr LinuxGetStringAnsi(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr LinuxGetStringUnicode(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr LinuxGetBlob(IntPtr p0, int p1, int p2, int* p3, System.Int64* p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int LinuxSetInt(IntPtr p0, int p1, int p2, int p3, System.Int32 p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int LinuxSetIntEx(IntPtr p0, int p1, int p2, int p3, System.Int32 p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int LinuxSetLong(IntPtr p0, int p1, int p2, ref System.Int64 p3, System.Int32 p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int LinuxSetBool(IntPtr p0, int p1, int p2, bool p3, System.Int32 p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int LinuxSetStringAnsi(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] string p3, System.Int32 p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern int LinuxSetStringUnicode(IntPtr p0, int p1, int p2, string p3, System.Int32 p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int LinuxSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, System.Int32 p4);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int LinuxDo(IntPtr p0, int p1, int p2, IntPtr* p3, Int32* p4, Int64* p5);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr LinuxEvtStrAnsi(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr LinuxEvtStrUnicode(IntPtr p0, int p1, string p2, Int32 p3);
    #endregion

    #endregion

    #region Android

    #region Android Methods
    /// <summary>
    /// Android group, same entry points and signatures as the Linux group.
    /// </summary>
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr AndroidCreate(SinkCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, System.Int32 p3);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int AndroidDestroy(IntPtr p0);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int AndroidCheckIndex(IntPtr p0, int p1, int p2);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int AndroidGetInt(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int AndroidGetIndexedInt(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr AndroidGetLong(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe bool AndroidGetBool(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr AndroidGetStringAnsi(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr AndroidGetStringUnicode(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr AndroidGetBlob(IntPtr p0, int p1, int p2, int* p3, System.Int64* p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int AndroidSetInt(IntPtr p0, int p1, int p2, int p3, System.Int32 p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int AndroidSetIntEx(IntPtr p0, int p1, int p2, int p3, System.Int32 p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int AndroidSetLong(IntPtr p0, int p1, int p2, ref System.Int64 p3, System.Int32 p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int AndroidSetBool(IntPtr p0, int p1, int p2, bool p3, System.Int32 p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int AndroidSetStringAnsi(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPStr)] string p3, System.Int32 p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern int AndroidSetStringUnicode(IntPtr p0, int p1, int p2, string p3, System.Int32 p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int AndroidSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, System.Int32 p4);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int AndroidDo(IntPtr p0, int p1, int p2, IntPtr* p3, Int32* p4, Int64* p5);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr AndroidEvtStrAnsi(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr AndroidEvtStrUnicode(IntPtr p0, int p1, string p2, Int32 p3);
    #endregion

    #endregion

    #region macOS


    #region macOS Methods

    /// <summary>
    /// macOS group; like Windows and iOS it marshals the ANSI Set string as UTF-8.
    /// </summary>
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr MacCreate(SinkCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, System.Int32 p3);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int MacDestroy(IntPtr p0);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int MacCheckIndex(IntPtr p0, int p1, int p2);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int MacGetInt(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int MacGetIndexedInt(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr MacGetLong(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe bool MacGetBool(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr MacGetStringAnsi(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr MacGetStringUnicode(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr MacGetBlob(IntPtr p0, int p1, int p2, int* p3, System.Int64* p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int MacSetInt(IntPtr p0, int p1, int p2, int p3, System.Int32 p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int MacSetIntEx(IntPtr p0, int p1, int p2, int p3, System.Int32 p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int MacSetLong(IntPtr p0, int p1, int p2, ref System.Int64 p3, System.Int32 p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int MacSetBool(IntPtr p0, int p1, int p2, bool p3, System.Int32 p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int MacSetStringAnsi(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPUTF8Str)] string p3, System.Int32 p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern int MacSetStringUnicode(IntPtr p0, int p1, int p2, string p3, System.Int32 p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int MacSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, System.Int32 p4);
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int MacDo(IntPtr p0, int p1, int p2, IntPtr* p3, Int32* p4, Int64* p5);
    [DllImport(MacLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr MacEvtStrAnsi(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);
    [DllImport(MacLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr MacEvtStrUnicode(IntPtr p0, int p1, string p2, Int32 p3);
    #endregion

    #endregion

    #region iOS

    #region iOS iOSStaticLib Methods
    /// <summary>
    /// iOS group, resolved from the app image through the __Internal library name.
    /// </summary>
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr IosCreate(SinkCallback p0, IntPtr p1, [MarshalAs(UnmanagedType.LPStr)] string p2, System.Int32 p3);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int IosDestroy(IntPtr p0);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int IosCheckIndex(IntPtr p0, int p1, int p2);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int IosGetInt(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int IosGetIndexedInt(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr IosGetLong(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe bool IosGetBool(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr IosGetStringAnsi(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr IosGetStringUnicode(IntPtr p0, int p1, int p2, int p3, System.Int64* p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe IntPtr IosGetBlob(IntPtr p0, int p1, int p2, int* p3, System.Int64* p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int IosSetInt(IntPtr p0, int p1, int p2, int p3, System.Int32 p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int IosSetIntEx(IntPtr p0, int p1, int p2, int p3, System.Int32 p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int IosSetLong(IntPtr p0, int p1, int p2, ref System.Int64 p3, System.Int32 p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int IosSetBool(IntPtr p0, int p1, int p2, bool p3, System.Int32 p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int IosSetStringAnsi(IntPtr p0, int p1, int p2, [MarshalAs(UnmanagedType.LPUTF8Str)] string p3, System.Int32 p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern int IosSetStringUnicode(IntPtr p0, int p1, int p2, string p3, System.Int32 p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern int IosSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, System.Int32 p4);
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern unsafe int IosDo(IntPtr p0, int p1, int p2, IntPtr* p3, Int32* p4, Int64* p5);
    [DllImport(IosLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr IosEvtStrAnsi(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2, Int32 p3);
    [DllImport(IosLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    static extern IntPtr IosEvtStrUnicode(IntPtr p0, int p1, string p2, Int32 p3);
    #endregion

    #endregion

    #endregion


    #region Native Library API per OS



    #region Windows



    #region Windows CBFilter_GetLastErrorCode


    /// <summary>
    /// Error bindings per platform. Two separate slots exist on the native side: the last-error
    /// code and message, which accessors check after property calls, and the event error code and
    /// message, which ReportError writes and DispatchSinkEvent returns to native callers.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int WinGetLastErrorCode(IntPtr p0);

    #endregion



    #region Windows CBFilter_GetLastError


    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static IntPtr WinGetLastError(IntPtr p0);

    #endregion



    #region Windows CBFilter_SetLastErrorAndCode


    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int WinSetLastErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    #endregion



    #region Windows CBFilter_GetEventErrorCode


    /// <summary>
    /// Event error code, read by ReadEventErrorCode for GetError and for the return value of
    /// DispatchSinkEvent.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int WinGetEventErrorCode(IntPtr p0);

    #endregion



    #region Windows CBFilter_GetEventError


    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static IntPtr WinGetEventError(IntPtr p0);

    #endregion



    #region Windows CBFilter_SetEventErrorAndCode


    /// <summary>
    /// Writes both parts of the event error in one call; a code of 0 with a null message is what
    /// ReportError uses to clear it.
    /// </summary>
    [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBFilter_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int WinSetEventErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    #endregion



    #endregion



    #region Android


    /// <summary>
    /// Android error bindings, same entry points and signatures as the Windows ones.
    /// </summary>
    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int AndroidGetLastErrorCode(IntPtr p0);

    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static IntPtr AndroidGetLastError(IntPtr p0);

    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int AndroidSetLastErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int AndroidGetEventErrorCode(IntPtr p0);

    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static IntPtr AndroidGetEventError(IntPtr p0);

    [DllImport(AndroidLibrary, EntryPoint="CydaVik_CBFilter_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int AndroidSetEventErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    #endregion



    #region Linux



    #region Linux CBFilter_GetLastErrorCode


    /// <summary>
    /// Linux error bindings, same entry points and signatures as the Windows ones.
    /// </summary>
    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int LinuxGetLastErrorCode(IntPtr p0);

    #endregion



    #region Linux CBFilter_GetLastError


    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static IntPtr LinuxGetLastError(IntPtr p0);

    #endregion



    #region Linux CBFilter_SetLastErrorAndCode


    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int LinuxSetLastErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    #endregion



    #region Linux CBFilter_GetEventErrorCode


    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int LinuxGetEventErrorCode(IntPtr p0);

    #endregion



    #region Linux CBFilter_GetEventError


    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static IntPtr LinuxGetEventError(IntPtr p0);

    #endregion



    #region Linux CBFilter_SetEventErrorAndCode


    [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBFilter_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int LinuxSetEventErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    #endregion



    #endregion



    #region macOS



    #region OSX CBFilter_GetLastErrorCode


    /// <summary>
    /// macOS error bindings, same entry points and signatures as the Windows ones.
    /// </summary>
    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int MacGetLastErrorCode(IntPtr p0);

    #endregion



    #region OSX CBFilter_GetLastError


    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static IntPtr MacGetLastError(IntPtr p0);

    #endregion



    #region OSX CBFilter_SetLastErrorAndCode


    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int MacSetLastErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    #endregion



    #region OSX CBFilter_GetEventErrorCode


    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int MacGetEventErrorCode(IntPtr p0);

    #endregion



    #region OSX CBFilter_GetEventError


    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static IntPtr MacGetEventError(IntPtr p0);

    #endregion



    #region OSX CBFilter_SetEventErrorAndCode


    [DllImport(MacLibrary, EntryPoint="CydaVik_CBFilter_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int MacSetEventErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    #endregion



    #endregion



    #region iOS



    #region iOS CBFilter_GetLastErrorCode


    /// <summary>
    /// iOS error bindings, same entry points and signatures as the Windows ones.
    /// </summary>
    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int IosGetLastErrorCode(IntPtr p0);

    #endregion



    #region iOS CBFilter_GetLastError


    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static IntPtr IosGetLastError(IntPtr p0);

    #endregion



    #region iOS CBFilter_SetLastErrorAndCode


    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int IosSetLastErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    #endregion



    #region iOS CBFilter_GetEventErrorCode


    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int IosGetEventErrorCode(IntPtr p0);

    #endregion



    #region iOS CBFilter_GetEventError


    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static IntPtr IosGetEventError(IntPtr p0);

    #endregion



    #region iOS CBFilter_SetEventErrorAndCode


    [DllImport(IosLibrary, EntryPoint="CydaVik_CBFilter_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    extern static int IosSetEventErrorAndCode(IntPtr p0, int p1, [MarshalAs(UnmanagedType.LPStr)] string p2);

    #endregion



    #endregion



    #endregion

    #region  Filter


    public void SetFilterName(string value){FilterName=value;}


    public void SetTag(string value){Tag=value;}

    /// <summary>
    /// Routes an event-string request by option: 1 uses the ANSI binding and 2 the Unicode one. Any
    /// other option throws FilterException with code -1 and never reaches native code.
    /// </summary>
    internal static IntPtr DispatchEvtStr(IntPtr evtStr,int id, string value, int option){switch(option){case 1:return EvtStrAnsi(evtStr,id,value,option);case 2:
    return EvtStrUnicode(evtStr,id,value,option);default:throw new FilterException(((int)-1), "Fatal error: invalid EvtStr option.");}}

    /// <summary>
    /// Converts to a Windows file time, returning 0 for values before the file-time epoch. A Local
    /// value is converted to UTC first and yields 0 only if that UTC year is before 1601; any other
    /// Kind is taken as UTC and yields 0 when its own year is before 1601. Example: a Utc value in
    /// year 1600 gives 0, while a Local value in year 2000 goes to ToFileTimeUtc, which applies the
    /// local offset.
    /// </summary>
    private static Int64 ToFileTime(DateTime value){if(value.Kind==DateTimeKind.Local||value.Year<1601){if(value.Kind!=DateTimeKind.Local||
    value.ToUniversalTime().Year<1601){return 0;}}return value.ToFileTimeUtc();}

    /// <summary>
    /// Copies the native last-error message into a managed string, decoded as ANSI. Accessors call
    /// it only after seeing a nonzero last-error code, so the text belongs to that failure.
    /// </summary>
    private string ReadLastError(IntPtr obj){return string.Copy(Marshal.PtrToStringAnsi((GetLastErrorString(obj))));}

    private int ReadLastErrorCode(IntPtr obj){return GetLastErrorCode(obj);}

    /// <summary>
    /// Reads the event error text through the GetLastError field, which holds the GetEventError
    /// binding; this is the text counterpart of ReadEventErrorCode.
    /// </summary>
    private string ReadEventError(IntPtr obj){return string.Copy(Marshal.PtrToStringAnsi((GetLastError(obj))));}

    private int ReadEventErrorCode(IntPtr obj){return GetEventErrorCode(obj);}

    /// <summary>
    /// Stores a handler failure in the native event error slot so that DispatchSinkEvent returns
    /// its code to the native caller. Passing null clears the slot with code 0 and a null message,
    /// which is how ThrowPendingError resets it.
    /// </summary>
    public void ReportError(FilterException error){if(error==null){SetEventErrorAndCode(handle, 0, null);return;}SetEventErrorAndCode(handle, error.GetCode(), error.GetMessage());}

    /// <summary>
    /// Reads any pending event error, clears the slot first and only then throws, so the same error
    /// is not seen again by a later GetError.
    /// </summary>
    private void ThrowPendingError(){FilterException error=GetError();if(error!=null){ReportError(null);throw error;}}

    /// <summary>
    /// Returns null when there is no native object or the event error code is 0; otherwise builds a
    /// FilterException from the code and the event error text. Example: a pending code of 5 yields
    /// FilterException(5, message).
    /// </summary>
    protected FilterException GetError(){if(handle == IntPtr.Zero){return null;}int code=ReadEventErrorCode(handle);if(code!=0){return new FilterException(code, ReadEventError(handle));}return null;}

    public void SetEnabled(bool value){enabled=value;}

    public bool IsEnabled(){return enabled;}

    /// <summary>
    /// Sets managed defaults and the empty stream table, and stores the callback delegate in a
    /// field. The platform checks must come before any native call, because the static call table
    /// is empty until a branch fills it.
    /// </summary>
    public unsafe Filter(object events, object owner, string initString){FilterName = "CydaVik";Tag = "0";handle=IntPtr.Zero;sinkCallback = new SinkCallback(DispatchSinkEvent);
    enabled=true;streams = new Dictionary<int, Stream>();

    // Each matching platform check ends construction with FilterException(-1) before any GCHandle
    // or native object exists, so those paths leave nothing to release.
    if(FilterRules.PlatformChecks.IsLinux()){
    throw new FilterException(-1, "Fatal error: CBFilter is not available on Linux");}
    if(FilterRules.PlatformChecks.IsAndroid()){
    throw new FilterException(-1, "Fatal error: CBFilter is not available on Android");}
    if(FilterRules.PlatformChecks.IsIOS()){
    if(FilterRules.PlatformChecks.IsIOS()){
    throw new FilterException(-1, "Fatal error: CBFilter is not available on iOS");}
    if(FilterRules.PlatformChecks.IsMacCatalyst()){throw new FilterException(-1, "Fatal error: CBFilter is not available with macOS Catalyst API");}
    CreateFilter = IosCreate;
    DestroyFilter = IosDestroy;
    CheckIndex = IosCheckIndex;
    GetInt = IosGetInt;
    GetIndexedInt = IosGetIndexedInt;
    GetLong = IosGetLong;
    GetBool = IosGetBool;
    GetStringAnsi = IosGetStringAnsi;
    GetStringUnicode = IosGetStringUnicode;
    GetBlob = IosGetBlob;
    SetInt = IosSetInt;
    SetIntEx = IosSetIntEx;
    SetLong = IosSetLong;
    SetBool = IosSetBool;
    SetStringAnsi = IosSetStringAnsi;
    SetStringUnicode = IosSetStringUnicode;
    SetPointer = IosSetPointer;
    CallMethod = IosDo;
    EvtStrAnsi = IosEvtStrAnsi;
    EvtStrUnicode = IosEvtStrUnicode;
    GetLastErrorCode = IosGetLastErrorCode;
    GetLastErrorString = IosGetLastError;
    SetLastErrorAndCode = IosSetLastErrorAndCode;
    GetEventErrorCode = IosGetEventErrorCode;
    GetLastError = IosGetEventError;
    SetEventErrorAndCode = IosSetEventErrorAndCode;
    } else {
    // Outside the iOS branch, macOS and Mac Catalyst are rejected and any other platform gets the
    // Windows bindings. All delegates in the table are assigned together from that one group.
    if(FilterRules.PlatformChecks.IsMacOS()|| FilterRules.PlatformChecks.IsMacCatalyst()){
    throw new FilterException(-1, "Fatal error: CBFilter is not available on macOS");}
    CreateFilter = WinCreate;
    DestroyFilter = WinDestroy;
    CheckIndex = WinCheckIndex;
    GetInt = WinGetInt;
    GetIndexedInt = WinGetIndexedInt;
    GetLong = WinGetLong;
    GetBool = WinGetBool;
    GetStringAnsi = WinGetStringAnsi;
    GetStringUnicode = WinGetStringUnicode;
    GetBlob = WinGetBlob;
    SetInt = WinSetInt;
    SetIntEx = WinSetIntEx;
    SetLong = WinSetLong;
    SetBool = WinSetBool;
    SetStringAnsi = WinSetStringAnsi;
    SetStringUnicode = WinSetStringUnicode;
    SetPointer = WinSetPointer;
    CallMethod = WinDo;
    EvtStrAnsi = WinEvtStrAnsi;
    EvtStrUnicode = WinEvtStrUnicode;
    GetLastErrorCode = WinGetLastErrorCode;
    GetLastErrorString = WinGetLastError;
    SetLastErrorAndCode = WinSetLastErrorAndCode;
    GetEventErrorCode = WinGetEventErrorCode;
    GetLastError = WinGetEventError;
    SetEventErrorAndCode = WinSetEventErrorAndCode;
    }

    // The sink and the GCHandle are set before CreateFilter because the handle becomes the context
    // through which DispatchSinkEvent finds this object and its sink.
    this.events = (FilterEvents)events;
    selfHandle = GCHandle.Alloc(this);
    // The last argument is 1 on Windows and 0 elsewhere, taken from IsNonWindows. A zero handle
    // means creation failed, and the constructor throws FilterException(-1) instead of continuing
    // with a dead object.
    handle = CreateFilter(sinkCallback,(IntPtr)selfHandle, null, (!IsNonWindows()) ? 1 : 0);
    if (handle == IntPtr.Zero) throw new FilterException(((int)-1), "Fatal error: cannot create internal object.");
    // Passes initString to the new native object under property 8007 before any helper is built.
    SetStringAnsi( handle, 8007, 0, initString, 0);

    // The helpers are built last, once the native handle exists, and each receives this instance.
    fileApi = new FileApi(this);
    directoryApi = new DirectoryApi(this);
    securityApi = new SecurityApi(this);
    streamApi = new StreamApi(this);
    configApi = new ConfigApi(this);

    }

    /// <summary>
    /// Plain managed field; the constructor sets a default and SetFilterName replaces it. Accessors
    /// in this class do not pass it to native code.
    /// </summary>
    public string FilterName;



    public string Tag;



    /// <summary>
    /// Finalizer path: runs Dispose with false. An explicit Dispose() suppresses it, so the cleanup
    /// path runs once either way.
    /// </summary>
    ~Filter() {
            Dispose(false/*disposing*/);
    }



    /// <summary>
    /// Native object pointer from CreateFilter, IntPtr.Zero until creation succeeds. Every accessor
    /// tests it first and returns a default or drops the write instead of calling native code, so a
    /// Filter with a zero handle reads as empty rather than failing.
    /// </summary>
    IntPtr handle;



    /// <summary>
    /// Callback delegate handed to CreateFilter. Keeping it in a field keeps the delegate
    /// reachable, so the garbage collector does not reclaim it while native code still holds its
    /// function pointer.
    /// </summary>
    SinkCallback sinkCallback;



    bool enabled;

    /// <summary>
    /// Stream table keyed by the 32-bit id that native stream requests carry; GetStream looks ids
    /// up here, and it starts empty.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, System.IO.Stream> streams;

    #region IDisposable Support

    /// <summary>
    /// Cached platform answer, computed on first use; concurrent first calls can only store the
    /// same value twice.
    /// </summary>
    static bool? nonWindowsCache = null;
    /// <summary>
    /// Consulted by CreateFilter's option, by GetCharsetName and by every string accessor to choose
    /// between the Unicode and ANSI bindings; on Windows it returns false.
    /// </summary>
    static bool IsNonWindows() {
      if (nonWindowsCache == null) {
          nonWindowsCache = !System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows);
      }
      return (bool)nonWindowsCache;
    }

    /// <summary>
    /// Explicit disposal runs the disposing path and then suppresses the finalizer, so cleanup is
    /// not repeated.
    /// </summary>
    public void Dispose() {
      Dispose(true/*disposing*/);
      GC.SuppressFinalize(this);
    }

    #endregion

    /// <summary>
    /// Native stream requests pass a pointer to a 32-bit id rather than the id itself; this
    /// dereferences it and then looks the id up.
    /// </summary>
    internal Stream GetStreamByHandle(IntPtr streamId) {
      return GetStream(Marshal.ReadInt32(streamId));
    }

    /// <summary>
    /// Returns null for an id not in the table, because TryGetValue leaves the out value at its
    /// default.
    /// </summary>
    internal Stream GetStream(Int32 streamId) {
      Stream stream = null;
      streams.TryGetValue(streamId, out stream);
      return stream;
    }

    /// <summary>
    /// Entry point for every native callback. The context is the GCHandle made in the constructor,
    /// cast back to find the Filter; with no Filter or no sink it returns 0 without dispatching.
    /// Ids 1 to 104 go to the matching Fire method, ids 500 to 506 serve stream requests against
    /// the stream table, and any other id falls through, returning only the current event error
    /// code.
    /// </summary>
    internal static unsafe int DispatchSinkEvent(IntPtr context, int eventId, Int32 count, IntPtr* parameters, Int32* sizes) {
      Filter filter;
      // The cast from IntPtr to GCHandle is valid only while selfHandle is still allocated.
      GCHandle contextHandle=(GCHandle)context;
      filter = (Filter)contextHandle.Target;
        if (filter == null || filter.events == null) return 0;
    	// Thread affinity is declared for the handler's duration and released in finally, so begin
    	// and end stay paired even when a handler throws.
    	Thread.BeginThreadAffinity();
            try {
            switch (eventId) {
            // Each Fire method receives the raw count, parameter pointers and sizes, and decodes
            // its own arguments from them.
            case 1: filter.events.FireAfterCanFileBeDeleted(count, parameters, sizes);break;
            case 2: filter.events.FireAfterCleanupFile(count, parameters, sizes);break;
            case 3: filter.events.FireAfterCloseEnumeration(count, parameters, sizes);break;
            case 4: filter.events.FireAfterCloseFile(count, parameters, sizes);break;
            case 5: filter.events.FireAfterCreateFile(count, parameters, sizes);break;
            case 6: filter.events.FireAfterCreateHardLink(count, parameters, sizes);break;
            case 7: filter.events.FireAfterDeleteFile(count, parameters, sizes);break;
            case 8: filter.events.FireAfterDeleteReparsePoint(count, parameters, sizes);break;
            case 9: filter.events.FireAfterEnumerateDirectory(count, parameters, sizes);break;
            case 10: filter.events.FireAfterFilterAttachToVolume(count, parameters, sizes);break;
            case 11: filter.events.FireAfterFilterDetachFromVolume(count, parameters, sizes);break;
            case 12: filter.events.FireAfterFsctl(count, parameters, sizes);break;
            case 13: filter.events.FireAfterGetFileSecurity(count, parameters, sizes);break;
            case 14: filter.events.FireAfterGetFileSizes(count, parameters, sizes);break;
            case 15: filter.events.FireAfterGetReparsePoint(count, parameters, sizes);break;
            case 16: filter.events.FireAfterIoctl(count, parameters, sizes);break;
            case 17: filter.events.FireAfterLock(count, parameters, sizes);break;
            case 18: filter.events.FireAfterOpenFile(count, parameters, sizes);break;
            case 19: filter.events.FireAfterQueryEa(count, parameters, sizes);break;
            case 20: filter.events.FireAfterQueryFileInfo(count, parameters, sizes);break;
            case 21: filter.events.FireAfterReadFile(count, parameters, sizes);break;
            case 22: filter.events.FireAfterRenameOrMoveFile(count, parameters, sizes);break;
            case 23: filter.events.FireAfterSetAllocationSize(count, parameters, sizes);break;
            case 24: filter.events.FireAfterSetEa(count, parameters, sizes);break;
            case 25: filter.events.FireAfterSetFileAttributes(count, parameters, sizes);break;
            case 26: filter.events.FireAfterSetFileInfo(count, parameters, sizes);break;
            case 27: filter.events.FireAfterSetFileSecurity(count, parameters, sizes);break;
            case 28: filter.events.FireAfterSetFileSize(count, parameters, sizes);break;
            case 29: filter.events.FireAfterSetReparsePoint(count, parameters, sizes);break;
            case 30: filter.events.FireAfterUnlockAll(count, parameters, sizes);break;
            case 31: filter.events.FireAfterUnlockAllByKey(count, parameters, sizes);break;
            case 32: filter.events.FireAfterUnlockSingle(count, parameters, sizes);break;
            case 33: filter.events.FireAfterWriteFile(count, parameters, sizes);break;
            case 34: filter.events.FireBeforeCanFileBeDeleted(count, parameters, sizes);break;
            case 35: filter.events.FireBeforeCleanupFile(count, parameters, sizes);break;
            case 36: filter.events.FireBeforeCloseFile(count, parameters, sizes);break;
            case 37: filter.events.FireBeforeCreateFile(count, parameters, sizes);break;
            case 38: filter.events.FireBeforeCreateHardLink(count, parameters, sizes);break;
            case 39: filter.events.FireBeforeDeleteFile(count, parameters, sizes);break;
            case 40: filter.events.FireBeforeDeleteReparsePoint(count, parameters, sizes);break;
            case 41: filter.events.FireBeforeEnumerateDirectory(count, parameters, sizes);break;
            case 42: filter.events.FireBeforeFilterAttachToVolume(count, parameters, sizes);break;
            case 43: filter.events.FireBeforeFsctl(count, parameters, sizes);break;
            case 44: filter.events.FireBeforeGetFileSecurity(count, parameters, sizes);break;
            case 45: filter.events.FireBeforeGetReparsePoint(count, parameters, sizes);break;
            case 46: filter.events.FireBeforeIoctl(count, parameters, sizes);break;
            case 47: filter.events.FireBeforeLock(count, parameters, sizes);break;
            case 48: filter.events.FireBeforeOpenFile(count, parameters, sizes);break;
            case 49: filter.events.FireBeforeQueryEa(count, parameters, sizes);break;
            case 50: filter.events.FireBeforeQueryFileInfo(count, parameters, sizes);break;
            case 51: filter.events.FireBeforeReadFile(count, parameters, sizes);break;
            case 52: filter.events.FireBeforeRenameOrMoveFile(count, parameters, sizes);break;
            case 53: filter.events.FireBeforeSetAllocationSize(count, parameters, sizes);break;
            case 54: filter.events.FireBeforeSetEa(count, parameters, sizes);break;
            case 55: filter.events.FireBeforeSetFileAttributes(count, parameters, sizes);break;
            case 56: filter.events.FireBeforeSetFileInfo(count, parameters, sizes);break;
            case 57: filter.events.FireBeforeSetFileSecurity(count, parameters, sizes);break;
            case 58: filter.events.FireBeforeSetFileSize(count, parameters, sizes);break;
            case 59: filter.events.FireBeforeSetReparsePoint(count, parameters, sizes);break;
            case 60: filter.events.FireBeforeUnlockAll(count, parameters, sizes);break;
            case 61: filter.events.FireBeforeUnlockAllByKey(count, parameters, sizes);break;
            case 62: filter.events.FireBeforeUnlockSingle(count, parameters, sizes);break;
            case 63: filter.events.FireBeforeWriteFile(count, parameters, sizes);break;
            case 64: filter.events.FireBypassIORequest(count, parameters, sizes);break;
            case 65: filter.events.FireCleanupContext(count, parameters, sizes);break;
            case 66: filter.events.FireError(count, parameters, sizes);break;
            case 67: filter.events.FireFilterStart(count, parameters, sizes);break;
            case 68: filter.events.FireFilterStop(count, parameters, sizes);break;
            case 69: filter.events.FireNotifyCanFileBeDeleted(count, parameters, sizes);break;
            case 70: filter.events.FireNotifyCleanupFile(count, parameters, sizes);break;
            case 71: filter.events.FireNotifyCloseFile(count, parameters, sizes);break;
            case 72: filter.events.FireNotifyCreateFile(count, parameters, sizes);break;
            case 73: filter.events.FireNotifyCreateHardLink(count, parameters, sizes);break;
            case 74: filter.events.FireNotifyDeleteFile(count, parameters, sizes);break;
            case 75: filter.events.FireNotifyDeleteReparsePoint(count, parameters, sizes);break;
            case 76: filter.events.FireNotifyEnumerateDirectory(count, parameters, sizes);break;
            case 77: filter.events.FireNotifyFilterAttachToVolume(count, parameters, sizes);break;
            case 78: filter.events.FireNotifyFilterDetachFromVolume(count, parameters, sizes);break;
            case 79: filter.events.FireNotifyFsctl(count, parameters, sizes);break;
            case 80: filter.events.FireNotifyGetFileSecurity(count, parameters, sizes);break;
            case 81: filter.events.FireNotifyGetFileSizes(count, parameters, sizes);break;
            case 82: filter.events.FireNotifyGetReparsePoint(count, parameters, sizes);break;
            case 83: filter.events.FireNotifyIoctl(count, parameters, sizes);break;
            case 84: filter.events.FireNotifyLock(count, parameters, sizes);break;
            case 85: filter.events.FireNotifyOpenFile(count, parameters, sizes);break;
            case 86: filter.events.FireNotifyQueryEa(count, parameters, sizes);break;
            case 87: filter.events.FireNotifyQueryFileInfo(count, parameters, sizes);break;
            case 88: filter.events.FireNotifyReadFile(count, parameters, sizes);break;
            case 89: filter.events.FireNotifyRenameOrMoveFile(count, parameters, sizes);break;
            case 90: filter.events.FireNotifySetAllocationSize(count, parameters, sizes);break;
            case 91: filter.events.FireNotifySetEa(count, parameters, sizes);break;
            case 92: filter.events.FireNotifySetFileAttributes(count, parameters, sizes);break;
            case 93: filter.events.FireNotifySetFileInfo(count, parameters, sizes);break;
            case 94: filter.events.FireNotifySetFileSecurity(count, parameters, sizes);break;
            case 95: filter.events.FireNotifySetFileSize(count, parameters, sizes);break;
            case 96: filter.events.FireNotifySetReparsePoint(count, parameters, sizes);break;
            case 97: filter.events.FireNotifyUnlockAll(count, parameters, sizes);break;
            case 98: filter.events.FireNotifyUnlockAllByKey(count, parameters, sizes);break;
            case 99: filter.events.FireNotifyUnlockSingle(count, parameters, sizes);break;
            case 100: filter.events.FireNotifyWriteFile(count, parameters, sizes);break;
            case 101: filter.events.FireReparseFileName(count, parameters, sizes);break;
            case 102: filter.events.FireReparseWithTag(count, parameters, sizes);break;
            case 103: filter.events.FireWorkerThreadCreation(count, parameters, sizes);break;
            case 104: filter.events.FireWorkerThreadTermination(count, parameters, sizes);break;
            // Read request: parameters[0] points at the stream id, parameters[1] at a native
            // buffer, and sizes[1] holds the buffer capacity on entry. The stream fills a managed
            // array of that capacity, sizes[1] is overwritten with the count actually read, and
            // the array is copied into the native buffer. Example: capacity 4096 with 100 bytes
            // left in the stream sets sizes[1] to 100.
            case 500: {
                System.IO.Stream sobject = filter.GetStreamByHandle(parameters[0]);
                byte[] bbuff = new byte[sizes[1]];
                sizes[1] = sobject.Read(bbuff, 0, bbuff.Length);
                Marshal.Copy(bbuff, 0, parameters[1], bbuff.Length);
                break;
            }
            // Write request: copies sizes[1] bytes from the native buffer into a managed array,
            // writes all of them to the stream, and reports the same count back in sizes[1]. A
            // size of 0 writes nothing and reports 0.
            case 501: {
                System.IO.Stream sobject = filter.GetStreamByHandle(parameters[0]);
                byte[] bbuff = new byte[sizes[1]];
                Marshal.Copy(parameters[1], bbuff, 0, sizes[1]);
                sobject.Write(bbuff, 0, bbuff.Length);
                sizes[1] = bbuff.Length;
                break;
            }
            // Seek request: parameters[1] holds a 64-bit offset and parameters[2] a 32-bit value
            // cast to SeekOrigin (0 Begin, 1 Current, 2 End); the new position replaces the offset
            // in place. Example: offset 10 with origin End on a 100-byte stream writes back 110.
            case 502: {
                System.IO.Stream sobject = filter.GetStreamByHandle(parameters[0]);
                long p = Marshal.ReadInt64(parameters[1]);
                System.IO.SeekOrigin s = (System.IO.SeekOrigin)Marshal.ReadInt32(parameters[2]);
                // The position is written as a full 64-bit value, matching the offset slot that
                // was read above.
                Marshal.WriteInt64(parameters[1], sobject.Seek(p, s));
                break;
            }
            // Flush request for the stream whose id parameters[0] points at.
            case 503: {
                System.IO.Stream sobject = filter.GetStreamByHandle(parameters[0]);
                sobject.Flush();
                break;
            }
            // Close request; unlike the other stream cases it checks for a missing stream and then
            // does nothing.
            case 504: {
                System.IO.Stream sobject = filter.GetStreamByHandle(parameters[0]);
                if (sobject != null) sobject.Close();
                break;
            }
            // Request 505 is accepted without action, so the callback returns only the current
            // event error code.
            case 505: {
                break;
            }
            // Length request. The length is written back through parameters[1] as a 64-bit
            // value, like the seek result.
            case 506: {
                System.IO.Stream sobject = filter.GetStreamByHandle(parameters[0]);
                Marshal.WriteInt64(parameters[1], sobject.Length);
                break;
            }
            }
            } catch (FilterException e) {
                // A FilterException from a handler keeps its own code and message; any other
                // exception becomes code -1 with its message. Neither crosses into native code:
                // the error reaches the caller through the return value below.
                filter.ReportError(e);
            } catch (Exception e) {
                filter.ReportError(new FilterException(-1, e.Message));
            } finally {
    	// Runs on every path out of the try, including handled exceptions.
    	Thread.EndThreadAffinity();
            }
        // Returns the event error code after dispatch: 0 unless a handler reported or threw an
        // error, or a code was already pending. Example: a stream request whose stream throws an
        // IOException stores -1 through ReportError, and -1 is returned to the native caller.
        return filter.ReadEventErrorCode(filter.handle);
    }

    /// <summary>
    /// Asks native property 8000 for a code page and returns that encoding's BodyName. A 0 on
    /// non-Windows is replaced by code page 28591, while on Windows a 0 goes to GetEncoding
    /// unchanged. A zero handle, an unknown code page or any other exception yields null, and
    /// DecodeNativeString then falls back to UTF-8.
    /// </summary>
    internal unsafe String GetCharsetName() {
      if (handle == IntPtr.Zero) {
        return null;
      }
      int cp;

      try {
        cp = GetInt(handle, 8000, 0, 0, null);
        if ((cp == 0) && (IsNonWindows())) {
          cp = 28591;
        }
        return System.Text.Encoding.GetEncoding(cp).BodyName;
      } catch {
        return null;
      }
    }

    /// <summary>
    /// Read pattern followed by every accessor below: a zero handle returns a default without a
    /// native call; otherwise the value is read, the last-error code is queried right after, and a
    /// nonzero code throws FilterException carrying the native message.
    /// </summary>
    internal unsafe String ReadDescription() {
      if (handle == IntPtr.Zero) {
        return null;
      }
      // Description uses id 8001 through the ANSI binding on every platform, unlike the other
      // string properties, which switch binding and id by platform.
      IntPtr retVal = GetStringAnsi(handle, 8001, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return Marshal.PtrToStringAnsi(retVal);
    }
    /// <summary>
    /// Write pattern followed by every setter below: with a zero handle the value is silently
    /// dropped; otherwise the Set return value is the error code, and a nonzero code throws
    /// FilterException with the last-error message. Unlike reads, no separate last-error code query
    /// is made.
    /// </summary>
    internal void WriteDescription(String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetStringAnsi(handle, 8001, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }


    internal unsafe Boolean ReadActive() {
      if (handle == IntPtr.Zero) {
        return false;
      }
      // Booleans come back directly as the Get return value, under the default P/Invoke bool
      // marshalling; the output pointer is null here.
      bool retVal = GetBool(handle, 1, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteActive(Boolean value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetBool(handle, 1, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    /// <summary>
    /// String properties use two ids: on Windows the id plus 10000 through the Unicode binding,
    /// decoded with PtrToStringUni; elsewhere the plain id through the ANSI binding, decoded with
    /// PtrToStringAnsi. Example: Name is 10002 on Windows and 2 otherwise. The same split applies
    /// to every string accessor below that takes its id from IsNonWindows.
    /// </summary>
    internal unsafe String ReadName() {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr retVal = ((IsNonWindows()) ? GetStringAnsi(handle, 2, 0, 0, null) : GetStringUnicode(handle, 10002, 0, 0, null));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      // The decoding must match the binding chosen above, UTF-16 after the Unicode call and ANSI
      // after the ANSI call, or the text comes out garbled.
      if (!IsNonWindows()) return Marshal.PtrToStringUni(retVal);
      return Marshal.PtrToStringAnsi(retVal);
    }
    /// <summary>
    /// Writes mirror the read split, Unicode with the offset id on Windows and ANSI with the plain
    /// id elsewhere, so a value written here is read back under the same id.
    /// </summary>
    internal void WriteName(String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = ((IsNonWindows()) ? SetStringAnsi(handle, 2, 0, value, 0) : SetStringUnicode(handle, 10002, 0, value, 0));
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadCount() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      // Plain int property: the value is the Get return value and the output pointer is null.
      int retVal = GetInt(handle, 3, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteCount(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 3, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    /// <summary>
    /// Indexed int: index goes in the array-index argument, so each index addresses its own value
    /// under id 4. This code does no range check on index; a native rejection shows up as a nonzero
    /// last-error code and is thrown.
    /// </summary>
    internal unsafe int ReadSlotCount(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 4, index, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteSlotCount(int index, int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 4, index, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe String ReadSlotName(int index) {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr retVal = ((IsNonWindows()) ? GetStringAnsi(handle, 5, index, 0, null) : GetStringUnicode(handle, 10005, index, 0, null));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      if (!IsNonWindows()) return Marshal.PtrToStringUni(retVal);
      return Marshal.PtrToStringAnsi(retVal);
    }
    internal void WriteSlotName(int index, String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = ((IsNonWindows()) ? SetStringAnsi(handle, 5, index, value, 0) : SetStringUnicode(handle, 10005, index, value, 0));
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadMode() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 6, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteMode(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 6, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadLimit() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 7, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteLimit(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 7, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadRank(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 8, index, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteRank(int index, int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 8, index, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    /// <summary>
    /// 64-bit reads pass the address of a local initialized to 0 as the output slot and ignore the
    /// IntPtr return value. The local lives on the stack, so taking its address needs no fixed
    /// block.
    /// </summary>
    internal unsafe Int64 ReadSize(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 9, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    /// <summary>
    /// 64-bit writes pass the value by reference. Since value is this method's own parameter copy,
    /// anything the native side writes back through the reference does not reach the caller's
    /// variable.
    /// </summary>
    internal void WriteSize(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 9, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe String ReadTag(int index) {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr retVal = ((IsNonWindows()) ? GetStringAnsi(handle, 10, index, 0, null) : GetStringUnicode(handle, 10010, index, 0, null));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      if (!IsNonWindows()) return Marshal.PtrToStringUni(retVal);
      return Marshal.PtrToStringAnsi(retVal);
    }
    internal void WriteTag(int index, String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = ((IsNonWindows()) ? SetStringAnsi(handle, 10, index, value, 0) : SetStringUnicode(handle, 10010, index, value, 0));
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadOffset(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 11, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteOffset(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 11, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadLength(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 12, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteLength(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 12, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe String ReadTitle(int index) {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr retVal = ((IsNonWindows()) ? GetStringAnsi(handle, 13, index, 0, null) : GetStringUnicode(handle, 10013, index, 0, null));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      if (!IsNonWindows()) return Marshal.PtrToStringUni(retVal);
      return Marshal.PtrToStringAnsi(retVal);
    }
    internal void WriteTitle(int index, String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = ((IsNonWindows()) ? SetStringAnsi(handle, 13, index, value, 0) : SetStringUnicode(handle, 10013, index, value, 0));
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadStamp(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 14, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteStamp(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 14, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadFlags(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 15, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteFlags(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 15, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadMask(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 16, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteMask(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 16, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadPriority() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 17, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WritePriority(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 17, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadTimeout() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 18, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteTimeout(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 18, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadRetries() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 19, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteRetries(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 19, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadBufferSize(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 20, index, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteBufferSize(int index, int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 20, index, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadPosition(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 21, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WritePosition(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 21, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe String ReadAlias(int index) {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr retVal = ((IsNonWindows()) ? GetStringAnsi(handle, 22, index, 0, null) : GetStringUnicode(handle, 10022, index, 0, null));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      if (!IsNonWindows()) return Marshal.PtrToStringUni(retVal);
      return Marshal.PtrToStringAnsi(retVal);
    }
    internal void WriteAlias(int index, String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = ((IsNonWindows()) ? SetStringAnsi(handle, 22, index, value, 0) : SetStringUnicode(handle, 10022, index, value, 0));
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadCapacity(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 23, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteCapacity(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 23, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadQuota(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 24, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteQuota(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 24, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe String ReadPath(int index) {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr retVal = ((IsNonWindows()) ? GetStringAnsi(handle, 25, index, 0, null) : GetStringUnicode(handle, 10025, index, 0, null));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      if (!IsNonWindows()) return Marshal.PtrToStringUni(retVal);
      return Marshal.PtrToStringAnsi(retVal);
    }
    internal void WritePath(int index, String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = ((IsNonWindows()) ? SetStringAnsi(handle, 25, index, value, 0) : SetStringUnicode(handle, 10025, index, value, 0));
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadAnchor(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 26, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteAnchor(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 26, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadExtent(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 27, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteExtent(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 27, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadWindow(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 28, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteWindow(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 28, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Boolean ReadBypass() {
      if (handle == IntPtr.Zero) {
        return false;
      }
      bool retVal = GetBool(handle, 29, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteBypass(Boolean value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetBool(handle, 29, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Boolean ReadStrict() {
      if (handle == IntPtr.Zero) {
        return false;
      }
      bool retVal = GetBool(handle, 30, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteStrict(Boolean value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetBool(handle, 30, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadLevel() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 31, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteLevel(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 31, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe String ReadHint(int index) {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr retVal = ((IsNonWindows()) ? GetStringAnsi(handle, 32, index, 0, null) : GetStringUnicode(handle, 10032, index, 0, null));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      if (!IsNonWindows()) return Marshal.PtrToStringUni(retVal);
      return Marshal.PtrToStringAnsi(retVal);
    }
    internal void WriteHint(int index, String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = ((IsNonWindows()) ? SetStringAnsi(handle, 32, index, value, 0) : SetStringUnicode(handle, 10032, index, value, 0));
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe String ReadOwner(int index) {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr retVal = ((IsNonWindows()) ? GetStringAnsi(handle, 33, index, 0, null) : GetStringUnicode(handle, 10033, index, 0, null));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      if (!IsNonWindows()) return Marshal.PtrToStringUni(retVal);
      return Marshal.PtrToStringAnsi(retVal);
    }
    internal void WriteOwner(int index, String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = ((IsNonWindows()) ? SetStringAnsi(handle, 33, index, value, 0) : SetStringUnicode(handle, 10033, index, value, 0));
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    /// <summary>
    /// Read through GetIndexedInt and written through SetIntEx, which bind the same Get and Set
    /// entry points with the same signatures as GetInt and SetInt, so this property behaves like
    /// the other int properties.
    /// </summary>
    internal unsafe int ReadGeneration() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetIndexedInt(handle, 34, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteGeneration(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetIntEx(handle, 34, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    /// <summary>
    /// Non-indexed 64-bit property: index 0 with the same output-pointer read as the indexed ones.
    /// </summary>
    internal unsafe Int64 ReadSerial() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 35, 0, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteSerial(Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 35, 0, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadVersion() {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 36, 0, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteVersion(int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 36, 0, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe int ReadChecksum(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      int retVal = GetInt(handle, 37, index, 0, null);
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return retVal;
    }
    internal void WriteChecksum(int index, int value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetInt(handle, 37, index, value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    /// <summary>
    /// Timestamps are stored natively as 64-bit file times. A zero handle returns
    /// DateTime.FromFileTimeUtc(0), the file-time epoch, and every result comes back with Kind Utc.
    /// </summary>
    internal unsafe DateTime ReadCreated(int index) {
      if (handle == IntPtr.Zero) {
        return DateTime.FromFileTimeUtc(0);
      }
      Int64 objVal = 0;
      GetLong(handle, 38, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return DateTime.FromFileTimeUtc(objVal);
    }
    /// <summary>
    /// Values go through ToFileTime first, so a time before the file-time epoch is sent as 0, the
    /// same number the read side maps back to the epoch. Round trip example: a Local value written
    /// here reads back as the equivalent Utc value.
    /// </summary>
    internal void WriteCreated(int index, DateTime value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      Int64 x = ToFileTime(value);
      int err = SetLong(handle, 38, index, ref x, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    /// <summary>
    /// Same file-time conversion and zero-handle default as the Created pair, under id 39.
    /// </summary>
    internal unsafe DateTime ReadModified(int index) {
      if (handle == IntPtr.Zero) {
        return DateTime.FromFileTimeUtc(0);
      }
      Int64 objVal = 0;
      GetLong(handle, 39, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return DateTime.FromFileTimeUtc(objVal);
    }
    internal void WriteModified(int index, DateTime value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      Int64 x = ToFileTime(value);
      int err = SetLong(handle, 39, index, ref x, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    /// <summary>
    /// Same file-time conversion as the Created pair, under id 40.
    /// </summary>
    internal unsafe DateTime ReadAccessed(int index) {
      if (handle == IntPtr.Zero) {
        return DateTime.FromFileTimeUtc(0);
      }
      Int64 objVal = 0;
      GetLong(handle, 40, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return DateTime.FromFileTimeUtc(objVal);
    }
    internal void WriteAccessed(int index, DateTime value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      Int64 x = ToFileTime(value);
      int err = SetLong(handle, 40, index, ref x, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    /// <summary>
    /// Same file-time conversion as the Created pair, under id 41.
    /// </summary>
    internal unsafe DateTime ReadChanged(int index) {
      if (handle == IntPtr.Zero) {
        return DateTime.FromFileTimeUtc(0);
      }
      Int64 objVal = 0;
      GetLong(handle, 41, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return DateTime.FromFileTimeUtc(objVal);
    }
    internal void WriteChanged(int index, DateTime value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      Int64 x = ToFileTime(value);
      int err = SetLong(handle, 41, index, ref x, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe String ReadComment(int index) {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr retVal = ((IsNonWindows()) ? GetStringAnsi(handle, 42, index, 0, null) : GetStringUnicode(handle, 10042, index, 0, null));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      if (!IsNonWindows()) return Marshal.PtrToStringUni(retVal);
      return Marshal.PtrToStringAnsi(retVal);
    }
    internal void WriteComment(int index, String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = ((IsNonWindows()) ? SetStringAnsi(handle, 42, index, value, 0) : SetStringUnicode(handle, 10042, index, value, 0));
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe String ReadSignature(int index) {
      if (handle == IntPtr.Zero) {
        return "";
      }
      IntPtr retVal = ((IsNonWindows()) ? GetStringAnsi(handle, 43, index, 0, null) : GetStringUnicode(handle, 10043, index, 0, null));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      if (!IsNonWindows()) return Marshal.PtrToStringUni(retVal);
      return Marshal.PtrToStringAnsi(retVal);
    }
    internal void WriteSignature(int index, String value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = ((IsNonWindows()) ? SetStringAnsi(handle, 43, index, value, 0) : SetStringUnicode(handle, 10043, index, value, 0));
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }

    internal unsafe Int64 ReadTotal(int index) {
      if (handle == IntPtr.Zero) {
        return 0;
      }
      Int64 objVal = 0;
      GetLong(handle, 44, index, 0, &(objVal));
      int err = GetLastErrorCode(handle);
      if (err != 0) {          
          throw (new FilterException(err, ReadLastError(handle)));
      }

      return objVal;
    }
    internal void WriteTotal(int index, Int64 value) {
      if (handle == IntPtr.Zero) {
        return;
      }
      int err = SetLong(handle, 44, index, ref value, 0);
      if (err != 0) {          
        throw (new FilterException(err, ReadLastError(handle)));
      }
    }
    #endregion
    /// <summary>
    /// Returns the FileApi made in the constructor; every call gets the same instance.
    /// </summary>
    internal FileApi GetFiles() {
      return fileApi;
    }

    internal DirectoryApi GetDirectories() {
      return directoryApi;
    }

    internal SecurityApi GetSecurity() {
      return securityApi;
    }

    internal StreamApi GetStreams() {
      return streamApi;
    }

    internal ConfigApi GetConfig() {
      return configApi;
    }

    /// <summary>
    /// Probes for the library by calling the Android Set binding with a zero handle and an empty
    /// string. Only DllNotFoundException counts as unavailable; a normal return or any other
    /// exception counts as present, since reaching the entry point shows the library was found.
    /// </summary>
    private bool IsLibraryAvailable() {
      try {
        AndroidSetStringAnsi(IntPtr.Zero, 8007, 0, "", 0);
      } catch (DllNotFoundException) {
        return false;
      } catch (Exception) {
      }
      return true;
    }

    /// <summary>
    /// Decodes a NUL-terminated native byte string with the filter's charset. A null pointer gives
    /// an empty string; otherwise the length is found by scanning for the first zero byte, and
    /// those bytes are decoded with the named encoding, or UTF-8 when GetCharsetName returns null.
    /// If decoding throws, PtrToStringAnsi is used on the same pointer. Example: bytes 0x41 0x42
    /// 0x00 give n = 2 and decode to "AB".
    /// </summary>
    private unsafe string DecodeNativeString(IntPtr text) {
      if (text == IntPtr.Zero) {
        return "";
      }
      string coding = GetCharsetName();
      if (coding == null) {
        coding = "utf-8";
      }
      int n = 0;
      byte* x = (byte*) text;
      // The scan has no upper bound, so the pointer must reference a string that ends in a zero
      // byte.
      while (x[n] != 0) {
        ++n;
      }
      // A string whose first byte is zero returns early, so no encoding lookup or buffer
      // allocation happens for it.
      if (n == 0) {
        return string.Empty;
      }
      byte[] buffer = new byte[n];
      Marshal.Copy(text, buffer, 0, n);
      string retVal;
      try {
        retVal = System.Text.Encoding.GetEncoding(coding).GetString(buffer);
      } catch (Exception) {
        retVal = Marshal.PtrToStringAnsi(text);
      }
      return retVal;
    }

    #region Callback delegates

    /// <summary>
    /// Delegate types for the static call table; each matches the extern signatures assigned to it,
    /// with propid as the numeric property id and arridx as the index for indexed properties.
    /// MarshalAs attributes on these parameters matter only when a delegate is marshalled to native
    /// code; when invoked from managed code, the bound extern method's own DllImport marshalling
    /// applies.
    /// </summary>
    public unsafe delegate IntPtr GetStringAnsiDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate IntPtr GetStringUnicodeDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public delegate IntPtr GetLastErrorStringDelegate(IntPtr pObj);
    public delegate int DestroyFilterDelegate(IntPtr pObj);
    public delegate int SetIntExDelegate(IntPtr pObj, int propid, int arridx, Int32 val, Int32 cbVal);
    public delegate int GetLastErrorCodeDelegate(IntPtr pObj);
    public delegate int SetIntDelegate(IntPtr pObj, int propid, int arridx, Int32 val, Int32 cbVal);
    public delegate int CheckIndexDelegate(IntPtr pObj, int propid, int arridx);
    public unsafe delegate bool GetBoolDelegate(IntPtr pObj, int propid, int arridx, Int32 iIgnore, long* pllIgnore);
    public unsafe delegate Int32 GetIntDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate Int32 GetIndexedIntDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate IntPtr GetLongDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);
    public delegate int SetStringAnsiDelegate(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPStr)] string val, Int32 cbVal);
    public unsafe delegate IntPtr GetBlobDelegate(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
    public delegate int SetStringUnicodeDelegate(IntPtr pObj, int propid, int arridx, [MarshalAs(UnmanagedType.LPUTF8Str)] string val, Int32 cbVal);
    /// <summary>
    /// Method-call shape: cparam is the number of entries in the parallel param and cbparam arrays,
    /// and pllVal is a 64-bit output slot.
    /// </summary>
    public unsafe delegate int CallMethodDelegate(IntPtr pObj, int methid, int cparam, IntPtr* param, Int32* cbparam, long* pllVal);
    public delegate IntPtr EvtStrAnsiDelegate(IntPtr pEvtStr, Int32 id, [MarshalAs(UnmanagedType.LPStr)] string pVal, Int32 opt);
    public delegate IntPtr EvtStrUnicodeDelegate(IntPtr pEvtStr, Int32 id, [MarshalAs(UnmanagedType.LPUTF8Str)] string pVal, Int32 opt);
    public delegate Int32 GetEventErrorCodeDelegate(IntPtr pObj);
    public delegate int SetLastErrorAndCodeDelegate(IntPtr pObj, Int32 code, [MarshalAs(UnmanagedType.LPStr)] string message);
    public delegate int SetEventErrorAndCodeDelegate(IntPtr pObj, Int32 code, [MarshalAs(UnmanagedType.LPStr)] string message);
    public delegate IntPtr GetLastErrorDelegate(IntPtr pObj);
    public delegate int SetBoolDelegate(IntPtr pObj, int propid, int arridx, bool val, Int32 cbVal);
    public delegate int SetLongDelegate(IntPtr pObj, int propid, int arridx, ref Int64 val, Int32 cbVal);
    public delegate int SetPointerDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, Int32 cbVal);
    /// <summary>
    /// Creation takes the sink callback, the context pointer later handed back to it, an optional
    /// string that the constructor passes as null, and an options value.
    /// </summary>
    public delegate IntPtr CreateFilterDelegate(SinkCallback pSink, IntPtr pContext, [MarshalAs(UnmanagedType.LPStr)] string lpOemKey, Int32 opts);
    #endregion
  }
}

/*
 * Wraps a native file-system object reached through P/Invoke and routes its callbacks back into
 * managed code. The constructor picks one group of native imports for the current platform and
 * stores them in static delegate fields. It then creates the native object, passing a callback and
 * a GCHandle to itself as context. Property accessors call those delegates with numeric property
 * ids and turn any nonzero native error code into a CbfsException. The native side calls
 * DispatchFileSystemCallback, which sends events 1–58 to the FileSystemSink and handles ids
 * 500–506 as read, write, seek, flush, close and length requests on managed streams. Handler
 * errors are stored as the event error, and their code is returned to the native caller.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
namespace App.Storage.Adapters {
  using FuseBridgePlatform;
  using App.Storage.Adapters;
  internal unsafe partial class CbfsObject : IDisposable {
    private bool disposed;
    /// <summary>
    /// Takes the managed callback, an opaque context pointer and a string, plus an options integer.
    /// It returns the native object pointer, which the constructor treats as a failure when it is
    /// zero.
    /// </summary>
    public delegate nint CreateDelegate(SinkCallback pSink, nint pContext, string lpOemKey, int opts);
    /// <summary>
    /// Takes the native object pointer and returns an integer status.
    /// </summary>
    public delegate int DestroyDelegate(nint pObj);
    /// <summary>
    /// Takes a property id and an array index and returns an integer status. It shares its first
    /// three parameters with every accessor delegate below.
    /// </summary>
    public delegate int CheckIndexDelegate(nint pObj, int propid, int arridx);
    /// <summary>
    /// Shape of the integer getter: the value comes back as the return value. Every caller in this
    /// class passes 0 and null for the last two arguments.
    /// </summary>
    public unsafe delegate int GetIntegerDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    /// <summary>
    /// Same shape as GetIntegerDelegate but a separate type, so it can be bound to its own import.
    /// Only properties 12 and 36 read through it.
    /// </summary>
    public unsafe delegate int GetIntegerOutDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    /// <summary>
    /// The 64-bit value is written through pllVal, and callers ignore the returned nint.
    /// GetProperty18, 22 and 47 pass the address of a local long.
    /// </summary>
    public unsafe delegate nint GetLongDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
    /// <summary>
    /// Boolean getter. The native result is marshaled with the default bool rules for the bound
    /// import.
    /// </summary>
    public unsafe delegate bool GetBoolDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    /// <summary>
    /// Returns a pointer to a native string. The ANSI path reads it with Marshal.PtrToStringAnsi,
    /// and GetLastErrorText reads property 8001 through it.
    /// </summary>
    public unsafe delegate nint GetStringPtrDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    /// <summary>
    /// Returns a pointer that the Unicode path reads with Marshal.PtrToStringUni. It is bound to
    /// the CharSet.Unicode import of the same Get entry point.
    /// </summary>
    public unsafe delegate nint GetStringDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    /// <summary>
    /// Buffer getter whose fourth argument is an int pointer instead of a plain int. Its pllIgnore
    /// parameter is still passed last.
    /// </summary>
    public unsafe delegate nint GetBufferDelegate(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
    /// <summary>
    /// Integer setter that returns a native status. Zero means success to every caller, and cbVal
    /// is always passed as 0 here.
    /// </summary>
    public delegate int SetIntegerDelegate(nint pObj, int propid, int arridx, int val, int cbVal);
    /// <summary>
    /// Same shape as SetIntegerDelegate, used only by SetProperty12 and SetProperty36 so they reach
    /// their own import.
    /// </summary>
    public delegate int SetIntegerValueDelegate(nint pObj, int propid, int arridx, int val, int cbVal);
    /// <summary>
    /// The 64-bit value is passed by reference, so the native side receives a pointer to it rather
    /// than the value itself.
    /// </summary>
    public delegate int SetLongDelegate(nint pObj, int propid, int arridx, ref long val, int cbVal);
    public delegate int SetBoolDelegate(nint pObj, int propid, int arridx, bool val, int cbVal);
    /// <summary>
    /// ANSI string setter. It is used for all string properties when UseAnsiStrings is true and for
    /// the constructor's id 8007 call.
    /// </summary>
    public delegate int SetStringDelegate(nint pObj, int propid, int arridx, string val, int cbVal);
    /// <summary>
    /// Unicode string setter, bound to a CharSet.Unicode import so the string is marshaled as
    /// UTF-16. It is used with the property id plus 10000.
    /// </summary>
    public delegate int SetStringUnicodeDelegate(nint pObj, int propid, int arridx, string val, int cbVal);
    public delegate int SetPointerDelegate(nint pObj, int propid, int arridx, IntPtr val, int cbVal);
    /// <summary>
    /// Method invocation shape with a parameter count, an array of parameter pointers, an array of
    /// sizes and a 64-bit result pointer.
    /// </summary>
    public unsafe delegate int DoDelegate(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
    /// <summary>
    /// Called by DispatchEvtStr when the option is 1. The ANSI import marshals pVal as a narrow
    /// string.
    /// </summary>
    public delegate nint EventStringDelegate(nint pEvtStr, int id, string pVal, int opt);
    /// <summary>
    /// Called by DispatchEvtStr when the option is 2. The Unicode import marshals pVal as UTF-16.
    /// </summary>
    public delegate nint EventStringUnicodeDelegate(nint pEvtStr, int id, string pVal, int opt);
    /// <summary>
    /// Returns the error code left by the object's last native call. The accessors check it right
    /// after every get.
    /// </summary>
    public delegate int GetLastErrorCodeDelegate(nint pObj);
    public delegate nint GetLastErrorDelegate(nint pObj);
    /// <summary>
    /// Stores a code and message as the object's last error. The native export name shows it sets
    /// both in one call.
    /// </summary>
    public delegate int SetLastErrorDelegate(nint pObj, int code, string message);
    /// <summary>
    /// Returns the code of the error recorded during a callback. DispatchFileSystemCallback returns
    /// this value to the native caller.
    /// </summary>
    public delegate int GetEventErrorCodeDelegate(nint pObj);
    public delegate nint GetEventErrorDelegate(nint pObj);
    /// <summary>
    /// Sets or clears the callback error. SetEventError passes code 0 and a null message to clear
    /// it.
    /// </summary>
    public delegate int SetEventErrorDelegate(nint pObj, int code, string message);
    /// <summary>
    /// Library name used by the Native imports and the Native error imports. These are the bindings
    /// chosen on platforms that pass every check in the constructor.
    /// </summary>
    private const string LibraryName = "torbelor24";
    /// <summary>
    /// These handler fields are static, so all instances share one set of bindings. Each
    /// constructor run assigns the whole set again before creating its native object.
    /// </summary>
    public static CreateDelegate CreateHandler;
    public static DestroyDelegate DestroyHandler;
    public static CheckIndexDelegate CheckIndexHandler;
    public static GetIntegerDelegate GetIntegerHandler;
    public static GetIntegerOutDelegate GetIntegerOutHandler;
    public static GetLongDelegate GetLongHandler;
    public static GetBoolDelegate GetBoolHandler;
    public static GetStringPtrDelegate GetStringPtrHandler;
    public static GetStringDelegate GetStringHandler;
    public static GetBufferDelegate GetBufferHandler;
    public static SetIntegerDelegate SetIntegerHandler;
    public static SetIntegerValueDelegate SetIntegerValueHandler;
    public static SetLongDelegate SetLongHandler;
    public static SetBoolDelegate SetBoolHandler;
    public static SetStringDelegate SetStringHandler;
    public static SetStringUnicodeDelegate SetStringUnicodeHandler;
    public static SetPointerDelegate SetPointerHandler;
    public static DoDelegate DoHandler;
    public static EventStringDelegate EventStringHandler;
    public static EventStringUnicodeDelegate EventStringUnicodeHandler;
    public static GetLastErrorCodeDelegate LastErrorCodeHandler;
    public static GetLastErrorDelegate LastErrorHandler;
    public static SetLastErrorDelegate SetLastErrorHandler;
    public static GetEventErrorCodeDelegate EventErrorCodeHandler;
    public static GetEventErrorDelegate EventErrorHandler;
    public static SetEventErrorDelegate SetEventErrorHandler;
    /// <summary>
    /// The Native group binds each operation to an exported entry point of LibraryName with ANSI
    /// string marshaling and the stdcall convention unless noted. The Linux, Shared, Mac and
    /// Internal groups repeat the same entry points against other library names.
    /// </summary>
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern IntPtr NativeCreate(SinkCallback p0, IntPtr p1, string p2, int p3);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeDestroy(IntPtr p0);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeCheckIndex(IntPtr p0, int p1, int p2);
    /// <summary>
    /// Eight managed signatures below bind to the single Get export. The delegate type a caller
    /// uses decides how the return value and the fourth argument are interpreted.
    /// </summary>
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int NativeGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int NativeGetIntOut(IntPtr p0, int p1, int p2, int p3, long* p4);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint NativeGetLong(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe bool NativeGetBool(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint NativeGetStringPtr(nint p0, int p1, int p2, int p3, long* p4);
    /// <summary>
    /// Differs from NativeGetStringPtr only in CharSet.Unicode. GetStringHandler uses it with ids
    /// offset by 10000.
    /// </summary>
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint NativeGetStringUni(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint NativeGetBuffer(nint p0, int p1, int p2, int* p3, long* p4);
    /// <summary>
    /// Seven managed signatures bind to the single Set export. They differ in how the value
    /// argument is marshaled: int, ref long, bool, ANSI or Unicode string, or raw pointer.
    /// </summary>
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeSetInt(nint p0, int p1, int p2, int p3, int p4);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeSetIntValue(nint p0, int p1, int p2, int p3, int p4);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeSetLong(nint p0, int p1, int p2, ref long p3, int p4);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeSetBool(nint p0, int p1, int p2, bool p3, int p4);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeSetString(nint p0, int p1, int p2, string p3, int p4);
    /// <summary>
    /// Unicode twin of NativeSetString, used by the Unicode string property setters with ids offset
    /// by 10000.
    /// </summary>
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeSetStringUni(nint p0, int p1, int p2, string p3, int p4);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeSetPointer(nint p0, int p1, int p2, nint p3, int p4);
    /// <summary>
    /// Binds the Do export with raw pointer arrays, so no marshaling of the parameter contents
    /// takes place.
    /// </summary>
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int NativeDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);
    /// <summary>
    /// The two EvtStr imports share an entry point and differ only in whether the string argument
    /// is marshaled as ANSI or UTF-16.
    /// </summary>
    [DllImport(LibraryName, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint NativeEvtStr(nint p0, int p1, string p2, int p3);
    [DllImport(LibraryName, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern nint NativeEvtStrUni(nint p0, int p1, string p2, int p3);
    /// <summary>
    /// Versioned shared-object name used by the Linux group. That group mirrors the Native imports
    /// entry for entry.
    /// </summary>
    private const string LinuxLibraryName = "libtorbelor.so.24.0";
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint LinuxCreate(SinkCallback p0, nint p1, string p2, int p3);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxDestroy(IntPtr p0);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxCheckIndex(IntPtr p0, int p1, int p2);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int LinuxGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int LinuxGetIntOut(IntPtr p0, int p1, int p2, int p3, long* p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint LinuxGetLong(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe bool LinuxGetBool(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint LinuxGetStringPtr(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint LinuxGetStringUni(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint LinuxGetBuffer(nint p0, int p1, int p2, int* p3, long* p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxSetInt(nint p0, int p1, int p2, int p3, int p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxSetIntValue(nint p0, int p1, int p2, int p3, int p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxSetLong(nint p0, int p1, int p2, ref long p3, int p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxSetBool(nint p0, int p1, int p2, bool p3, int p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxSetString(nint p0, int p1, int p2, string p3, int p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxSetStringUni(nint p0, int p1, int p2, string p3, int p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxSetPointer(nint p0, int p1, int p2, nint p3, int p4);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int LinuxDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint LinuxEvtStr(nint p0, int p1, string p2, int p3);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern nint LinuxEvtStrUni(nint p0, int p1, string p2, int p3);
    /// <summary>
    /// Second shared-object file name. IsLibraryAvailable probes this name through SharedSetString.
    /// </summary>
    private const string SharedLibraryName = "libtorbelor.24.0.so";
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint SharedCreate(SinkCallback p0, nint p1, string p2, int p3);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedDestroy(IntPtr p0);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedCheckIndex(IntPtr p0, int p1, int p2);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int SharedGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int SharedGetIntOut(IntPtr p0, int p1, int p2, int p3, long* p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint SharedGetLong(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe bool SharedGetBool(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint SharedGetStringPtr(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint SharedGetStringUni(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint SharedGetBuffer(nint p0, int p1, int p2, int* p3, long* p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedSetInt(nint p0, int p1, int p2, int p3, int p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedSetIntValue(nint p0, int p1, int p2, int p3, int p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedSetLong(nint p0, int p1, int p2, ref long p3, int p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedSetBool(nint p0, int p1, int p2, bool p3, int p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedSetString(nint p0, int p1, int p2, string p3, int p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedSetStringUni(nint p0, int p1, int p2, string p3, int p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedSetPointer(nint p0, int p1, int p2, nint p3, int p4);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int SharedDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint SharedEvtStr(nint p0, int p1, string p2, int p3);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern nint SharedEvtStrUni(nint p0, int p1, string p2, int p3);
    /// <summary>
    /// Dynamic library name for the Mac group, which mirrors the Native imports entry for entry.
    /// </summary>
    private const string MacLibraryName = "libtorbelor.24.0.dylib";
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint MacCreate(SinkCallback p0, nint p1, string p2, int p3);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacDestroy(IntPtr p0);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacCheckIndex(IntPtr p0, int p1, int p2);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int MacGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int MacGetIntOut(IntPtr p0, int p1, int p2, int p3, long* p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint MacGetLong(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe bool MacGetBool(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint MacGetStringPtr(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint MacGetStringUni(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint MacGetBuffer(nint p0, int p1, int p2, int* p3, long* p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacSetInt(nint p0, int p1, int p2, int p3, int p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacSetIntValue(nint p0, int p1, int p2, int p3, int p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacSetLong(nint p0, int p1, int p2, ref long p3, int p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacSetBool(nint p0, int p1, int p2, bool p3, int p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacSetString(nint p0, int p1, int p2, string p3, int p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacSetStringUni(nint p0, int p1, int p2, string p3, int p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacSetPointer(nint p0, int p1, int p2, nint p3, int p4);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int MacDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint MacEvtStr(nint p0, int p1, string p2, int p3);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern nint MacEvtStrUni(nint p0, int p1, string p2, int p3);
    /// <summary>
    /// "__Internal" makes the runtime resolve these entry points from the application's own
    /// executable rather than a separate library. The constructor binds this group in its iOS
    /// branch.
    /// </summary>
    private const string InternalLibraryName = "__Internal";
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint InternalCreate(SinkCallback p0, nint p1, string p2, int p3);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalDestroy(nint p0);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalCheckIndex(nint p0, int p1, int p2);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int InternalGetInt(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int InternalGetIntOut(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint InternalGetLong(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe bool InternalGetBool(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint InternalGetStringPtr(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint InternalGetStringUni(nint p0, int p1, int p2, int p3, long* p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe nint InternalGetBuffer(nint p0, int p1, int p2, int* p3, long* p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalSetInt(nint p0, int p1, int p2, int p3, int p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalSetIntValue(nint p0, int p1, int p2, int p3, int p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalSetLong(nint p0, int p1, int p2, ref long p3, int p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalSetBool(nint p0, int p1, int p2, bool p3, int p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalSetString(nint p0, int p1, int p2, string p3, int p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalSetStringUni(nint p0, int p1, int p2, string p3, int p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalSetPointer(nint p0, int p1, int p2, nint p3, int p4);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern unsafe int InternalDo(nint p0, int p1, int p2, nint* p3, int* p4, long* p5);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint InternalEvtStr(nint p0, int p1, string p2, int p3);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
    private static extern nint InternalEvtStrUni(nint p0, int p1, string p2, int p3);
    /// <summary>
    /// Error-state imports for LibraryName. They read and set the last-call error and the callback
    /// error as code and message pairs.
    /// </summary>
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeGetLastErrorCode(nint p0);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint NativeGetLastError(nint p0);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeSetLastErrorAndCode(nint p0, int p1, string p2);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeGetEventErrorCode(nint p0);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint NativeGetEventError(nint p0);
    [DllImport(LibraryName, EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int NativeSetEventErrorAndCode(nint p0, int p1, string p2);
    /// <summary>
    /// Linux-named counterparts of the error imports above.
    /// </summary>
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxGetLastErrorCode(nint p0);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint LinuxGetLastError(nint p0);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxSetLastErrorAndCode(nint p0, int p1, string p2);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxGetEventErrorCode(nint p0);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint LinuxGetEventError(nint p0);
    [DllImport(LinuxLibraryName, EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int LinuxSetEventErrorAndCode(nint p0, int p1, string p2);
    /// <summary>
    /// Shared-library counterparts of the error imports.
    /// </summary>
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedGetLastErrorCode(nint p0);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint SharedGetLastError(nint p0);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedSetLastErrorAndCode(nint p0, int p1, string p2);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedGetEventErrorCode(nint p0);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint SharedGetEventError(nint p0);
    [DllImport(SharedLibraryName, EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int SharedSetEventErrorAndCode(nint p0, int p1, string p2);
    /// <summary>
    /// Mac-library counterparts of the error imports.
    /// </summary>
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacGetLastErrorCode(nint p0);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint MacGetLastError(nint p0);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacSetLastErrorAndCode(nint p0, int p1, string p2);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacGetEventErrorCode(nint p0);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint MacGetEventError(nint p0);
    [DllImport(MacLibraryName, EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int MacSetEventErrorAndCode(nint p0, int p1, string p2);
    /// <summary>
    /// Executable-linked counterparts of the error imports. The constructor binds them in its iOS
    /// branch.
    /// </summary>
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalGetLastErrorCode(nint p0);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint InternalGetLastError(nint p0);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalSetLastErrorAndCode(nint p0, int p1, string p2);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalGetEventErrorCode(nint p0);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern nint InternalGetEventError(nint p0);
    [DllImport(InternalLibraryName, EntryPoint="TorbeLor_CBFS_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
    private static extern int InternalSetEventErrorAndCode(nint p0, int p1, string p2);
    /// <summary>
    /// Pointer to the native object. It stays zero until CreateHandler succeeds, and every accessor
    /// returns a default or does nothing while it is zero.
    /// </summary>
    private nint handle;
    /// <summary>
    /// Set to "TorbeLor" by the constructor and changeable through SetProductName. No native call
    /// in this class reads it.
    /// </summary>
    public string ProductName;
    public string ProductVersion;
    /// <summary>
    /// Holds the callback delegate handed to native code. Keeping it in a field keeps the delegate
    /// reachable so the garbage collector does not reclaim it while native code may still call it.
    /// </summary>
    private SinkCallback sinkCallback;
    /// <summary>
    /// Handle to this instance, passed to native code as the context pointer and turned back into
    /// the instance in DispatchFileSystemCallback.
    /// </summary>
    private GCHandle selfHandle;
    /// <summary>
    /// Receiver of events 1–58. When it is null, the callback returns 0 without doing anything.
    /// </summary>
    private FileSystemSink sink;
    /// <summary>
    /// Flag kept by SetEnabled and IsEnabled. Nothing else in this class reads it.
    /// </summary>
    private bool enabled;
    public void SetProductName(string name) {
      ProductName = name;
    }
    public void SetProductVersion(string version) {
      ProductVersion = version;
    }
    /// <summary>
    /// Chooses the string marshaling for an event string by option: 1 uses the ANSI import and 2
    /// the Unicode import. Any other option throws a CbfsException with code -1.
    /// </summary>
    internal static nint DispatchEvtStr(nint evtStr, int id, string value, int option) {
      switch (option) {
        case 1:
          return EventStringHandler(evtStr, id, value, option);
        case 2:
          return EventStringUnicodeHandler(evtStr, id, value, option);
        default:
          throw new CbfsException(-1, @"Fatal error: invalid EvtStr option.");
      }
    }
    /// <summary>
    /// Converts to a Windows file time in UTC, or 0 when the instant falls before 1601, the first
    /// year file times can express. For example, an Unspecified 1600-06-01 gives 0, and a Local
    /// 2020-01-01 passes through ToFileTimeUtc. A Local 1601-01-01 00:00 in a UTC+2 zone becomes
    /// 1600-12-31 22:00 UTC, so it also gives 0.
    /// </summary>
    private static long ToFileTime(DateTime value) {
      // Only Local values and values dated before 1601 need the closer check. Other values go
      // straight to ToFileTimeUtc.
      if ((value.Kind == DateTimeKind.Local) || (value.Year < 1601)) {
        if ((value.Kind != DateTimeKind.Local) || (value.ToUniversalTime().Year < 1601))
          return 0;
      }
      return value.ToFileTimeUtc();
    }
    /// <summary>
    /// Reads the message the native object keeps for its last failed call as an ANSI string. Every
    /// accessor uses it to build the text of the CbfsException it throws.
    /// </summary>
    private string GetLastErrorMessage(nint obj) {
      return string.Copy(Marshal.PtrToStringAnsi(LastErrorHandler(obj)));
    }
    private int GetLastErrorCode(nint obj) {
      return LastErrorCodeHandler(obj);
    }
    /// <summary>
    /// A null error clears the callback error with code 0 and a null message. Otherwise the
    /// exception's code and text are stored on the native object.
    /// </summary>
    public void SetEventError(CbfsException error) {
      if (error == null)
        SetEventErrorHandler(handle, 0, null);
      else
        SetEventErrorHandler(handle, error.GetCode(), error.GetText());
    }
    /// <summary>
    /// Turns a stored callback error into a managed exception. The error is cleared before it is
    /// thrown, so the same error is not raised a second time.
    /// </summary>
    private void ThrowEventError() {
      CbfsException error = GetEventError();
      if (error != null)
      {
        SetEventError(null);
        throw error;
      }
    }
    /// <summary>
    /// Returns null when no native object exists or when the callback error code is 0. Otherwise it
    /// pairs the code with the native message.
    /// </summary>
    protected CbfsException GetEventError() {
      if (handle == IntPtr.Zero)
        return null;
      int code = GetEventErrorCode(handle);
      if (code != 0) {
        return new CbfsException(code, GetEventErrorMessage(handle));
      }
      return null;
    }
    /// <summary>
    /// Same as GetLastErrorMessage but reads the callback error message instead of the last-call
    /// message.
    /// </summary>
    private string GetEventErrorMessage(nint obj) {
      return string.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(EventErrorHandler(obj)));
    }
    private int GetEventErrorCode(nint obj) {
      return EventErrorCodeHandler(obj);
    }
    public void SetEnabled(bool value) {
      enabled = value;
    }
    public bool IsEnabled() {
      return enabled;
    }
    /// <summary>
    /// Managed streams looked up by integer id for callback events 500–506. A missing id makes the
    /// lookup return null.
    /// </summary>
    private Dictionary<int, Stream> streams;
    /// <summary>
    /// The order matters here: bind the native imports, create the native object with a handle to
    /// this instance, pass the key string, then build the proxies. Each proxy receives this
    /// instance, so it exists only once the native object does. The owner argument is not stored.
    /// </summary>
    public unsafe CbfsObject(Object sinkObject, Object owner, string key) {
      ProductName = "TorbeLor";
      ProductVersion = "0";
      handle = IntPtr.Zero;
      // The callback is created before any platform check. A constructor that throws still leaves
      // no native object behind, because creation happens later.
      sinkCallback = new SinkCallback(DispatchFileSystemCallback);
      enabled = true;
      streams = new Dictionary<int, Stream>();
      // Linux and Android are rejected before any binding takes place, so no native import is
      // touched on those platforms.
      if (FuseBridgePlatform.PlatformDetector.IsLinux()) {
        throw new CbfsException(-1, @"Fatal error: CBFS is not available on Linux");
      }
      else if (FuseBridgePlatform.PlatformDetector.IsAndroid()) {
        throw new CbfsException(-1, @"Fatal error: CBFS is not available on Android");
      }
      // The iOS branch binds the static handlers to the "__Internal" imports, after throwing if
      // the iOS check holds.
      if (FuseBridgePlatform.PlatformDetector.IsIOS()) {
        if (FuseBridgePlatform.PlatformDetector.IsIOS()) {
          throw new CbfsException(-1, @"Fatal error: CBFS is not available on iOS");
        }
        if (FuseBridgePlatform.PlatformDetector.IsMacCatalyst()) {
          throw new CbfsException(-1, @"Fatal error: CBFS is not available with macOS Catalyst API");
        }
        CreateHandler = InternalCreate;
        DestroyHandler = InternalDestroy;
        CheckIndexHandler = InternalCheckIndex;
        GetIntegerHandler = InternalGetInt;
        GetIntegerOutHandler = InternalGetIntOut;
        GetLongHandler = InternalGetLong;
        GetBoolHandler = InternalGetBool;
        GetStringPtrHandler = InternalGetStringPtr;
        GetStringHandler = InternalGetStringUni;
        GetBufferHandler = InternalGetBuffer;
        SetIntegerHandler = InternalSetInt;
        SetIntegerValueHandler = InternalSetIntValue;
        SetLongHandler = InternalSetLong;
        SetBoolHandler = InternalSetBool;
        SetStringHandler = InternalSetString;
        SetStringUnicodeHandler = InternalSetStringUni;
        SetPointerHandler = InternalSetPointer;
        DoHandler = InternalDo;
        EventStringHandler = InternalEvtStr;
        EventStringUnicodeHandler = InternalEvtStrUni;
        LastErrorCodeHandler = InternalGetLastErrorCode;
        LastErrorHandler = InternalGetLastError;
        SetLastErrorHandler = InternalSetLastErrorAndCode;
        EventErrorCodeHandler = InternalGetEventErrorCode;
        EventErrorHandler = InternalGetEventError;
        SetEventErrorHandler = InternalSetEventErrorAndCode;
      }
      else {
        // On the remaining platforms, macOS and Mac Catalyst throw. Everything else binds to the
        // Native imports on LibraryName.
        if (FuseBridgePlatform.PlatformDetector.IsMacOS() || FuseBridgePlatform.PlatformDetector.IsMacCatalyst()) {
          throw new CbfsException(-1, @"Fatal error: CBFS is not available on macOS");
        }
        CreateHandler = NativeCreate;
        DestroyHandler = NativeDestroy;
        CheckIndexHandler = NativeCheckIndex;
        GetIntegerHandler = NativeGetInt;
        GetIntegerOutHandler = NativeGetIntOut;
        GetLongHandler = NativeGetLong;
        GetBoolHandler = NativeGetBool;
        GetStringPtrHandler = NativeGetStringPtr;
        GetStringHandler = NativeGetStringUni;
        GetBufferHandler = NativeGetBuffer;
        SetIntegerHandler = NativeSetInt;
        SetIntegerValueHandler = NativeSetIntValue;
        SetLongHandler = NativeSetLong;
        SetBoolHandler = NativeSetBool;
        SetStringHandler = NativeSetString;
        SetStringUnicodeHandler = NativeSetStringUni;
        SetPointerHandler = NativeSetPointer;
        DoHandler = NativeDo;
        EventStringHandler = NativeEvtStr;
        EventStringUnicodeHandler = NativeEvtStrUni;
        LastErrorCodeHandler = NativeGetLastErrorCode;
        LastErrorHandler = NativeGetLastError;
        SetLastErrorHandler = NativeSetLastErrorAndCode;
        EventErrorCodeHandler = NativeGetEventErrorCode;
        EventErrorHandler = NativeGetEventError;
        SetEventErrorHandler = NativeSetEventErrorAndCode;
      }
      // A sink object that is not a FileSystemSink makes this cast throw InvalidCastException
      // before any native object exists.
      sink = (FileSystemSink) sinkObject;
      // A normal GCHandle roots this instance until it is freed. That is what lets the native side
      // hold the context pointer and hand it back on each callback.
      selfHandle = GCHandle.Alloc(this);
      // The last argument is 0 on non-Windows systems, where strings travel as ANSI, and 1 on
      // Windows.
      handle = CreateHandler(sinkCallback, (IntPtr) selfHandle, null, UseAnsiStrings() ? 0 : 1);
      if (handle == IntPtr.Zero) {
        throw new CbfsException((int) -1, @"Fatal error: cannot create internal object.");
      }
      // Passes the key through the ANSI setter with property id 8007 right after creation. The
      // returned status is not checked here.
      SetStringHandler(handle, 8007, 0, key, 0);
      configProxy = new ConfigProxy(this);
      objectProxy = new ObjectProxy(this);
      storageProxy = new StorageProxy(this);
      streamProxy = new StreamProxy(this);
    }
    /// <summary>
    /// Cached answer to UseAnsiStrings, null until first asked.
    /// </summary>
    static bool? useAnsiStrings;
    /// <summary>
    /// Computed once per process: true on every platform except Windows. Concurrent first calls may
    /// both compute it, but they store the same value.
    /// </summary>
    private static bool UseAnsiStrings() {
      if (useAnsiStrings == null)
        useAnsiStrings =
          !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
      return useAnsiStrings == true;
    }
    /// <summary>
    /// Runs the disposing path, then stops the finalizer from running it a second time.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// The finalizer runs only the non-disposing path, because other managed objects may already be
    /// finalized by then.
    /// </summary>
    ~CbfsObject() {
      Dispose(false);
    }
    /// <summary>
    /// The native side passes a pointer to the stream id rather than the id itself. This reads the
    /// 32-bit value it points to.
    /// </summary>
    internal Stream GetStreamByHandle(nint handlePtr) {
      return GetStreamById(Marshal.ReadInt32(handlePtr));
    }
    /// <summary>
    /// TryGetValue leaves the result null when the id is absent, so callers get null rather than an
    /// exception.
    /// </summary>
    internal Stream GetStreamById(int id) {
      Stream d = null;
      streams.TryGetValue(id, out d);
      return d;
    }
    /// <summary>
    /// Entry point native code calls for every event. It recovers the instance from the context
    /// pointer, runs the event inside a try block, and returns the current callback error code,
    /// which is 0 unless a handler stored an error. Parameters arrive as parallel arrays:
    /// parameters holds one pointer per argument and sizes holds one int per argument.
    /// </summary>
    internal static unsafe int DispatchFileSystemCallback(nint context, int eventId, int paramCount, nint* parameters, int* sizes) {
      CbfsObject self = null;
      // Casting the context pointer back to a GCHandle works only while the handle allocated in
      // the constructor is still allocated.
      GCHandle contextHandle = (GCHandle) context;
      self = (CbfsObject) contextHandle.Target;
      // With no instance or no sink there is nowhere to send the event, so success is reported.
      if (self == null || self.sink == null) {
        return 0;
      }
      // Thread affinity brackets the dispatch so the host keeps the handler on this OS thread
      // while native code waits; an exception from a handler is stored as the event error.
      Thread.BeginThreadAffinity();
      try {
      // Ids 1 to 58 forward the raw parameter arrays unchanged to the FileSystemSink method of the
      // same name, which decodes them. An id not listed here falls through and returns the current
      // error code.
      switch (eventId) {
        case 1:
          self.sink.FireCanFileBeDeleted(paramCount, parameters, sizes);
          break;
        case 2:
          self.sink.FireCleanupFile(paramCount, parameters, sizes);
          break;
        case 3:
          self.sink.FireCloseDirectoryEnumeration(paramCount, parameters, sizes);
          break;
        case 4:
          self.sink.FireCloseFile(paramCount, parameters, sizes);
          break;
        case 5:
          self.sink.FireCloseHardLinksEnumeration(paramCount, parameters, sizes);
          break;
        case 6:
          self.sink.FireCloseNamedStreamsEnumeration(paramCount, parameters, sizes);
          break;
        case 7:
          self.sink.FireCloseQuotasEnumeration(paramCount, parameters, sizes);
          break;
        case 8:
          self.sink.FireCreateFile(paramCount, parameters, sizes);
          break;
        case 9:
          self.sink.FireCreateHardLink(paramCount, parameters, sizes);
          break;
        case 10:
          self.sink.FireDeleteFile(paramCount, parameters, sizes);
          break;
        case 11:
          self.sink.FireDeleteObjectId(paramCount, parameters, sizes);
          break;
        case 12:
          self.sink.FireDeleteReparsePoint(paramCount, parameters, sizes);
          break;
        case 13:
          self.sink.FireEjected(paramCount, parameters, sizes);
          break;
        case 14:
          self.sink.FireEnumerateDirectory(paramCount, parameters, sizes);
          break;
        case 15:
          self.sink.FireEnumerateHardLinks(paramCount, parameters, sizes);
          break;
        case 16:
          self.sink.FireEnumerateNamedStreams(paramCount, parameters, sizes);
          break;
        case 17:
          self.sink.FireError(paramCount, parameters, sizes);
          break;
        case 18:
          self.sink.FireFlushFile(paramCount, parameters, sizes);
          break;
        case 19:
          self.sink.FireFsctl(paramCount, parameters, sizes);
          break;
        case 20:
          self.sink.FireGetDefaultQuotaInfo(paramCount, parameters, sizes);
          break;
        case 21:
          self.sink.FireGetFileInfo(paramCount, parameters, sizes);
          break;
        case 22:
          self.sink.FireGetFileNameByFileId(paramCount, parameters, sizes);
          break;
        case 23:
          self.sink.FireGetFileSecurity(paramCount, parameters, sizes);
          break;
        case 24:
          self.sink.FireGetObjectId(paramCount, parameters, sizes);
          break;
        case 25:
          self.sink.FireGetReparsePoint(paramCount, parameters, sizes);
          break;
        case 26:
          self.sink.FireGetVolumeId(paramCount, parameters, sizes);
          break;
        case 27:
          self.sink.FireGetVolumeLabel(paramCount, parameters, sizes);
          break;
        case 28:
          self.sink.FireGetVolumeSize(paramCount, parameters, sizes);
          break;
        case 29:
          self.sink.FireIoctl(paramCount, parameters, sizes);
          break;
        case 30:
          self.sink.FireIsDirectoryEmpty(paramCount, parameters, sizes);
          break;
        case 31:
          self.sink.FireLockFile(paramCount, parameters, sizes);
          break;
        case 32:
          self.sink.FireMount(paramCount, parameters, sizes);
          break;
        case 33:
          self.sink.FireOffloadReadFile(paramCount, parameters, sizes);
          break;
        case 34:
          self.sink.FireOffloadWriteFile(paramCount, parameters, sizes);
          break;
        case 35:
          self.sink.FireOpenFile(paramCount, parameters, sizes);
          break;
        case 36:
          self.sink.FireQueryAllocatedRanges(paramCount, parameters, sizes);
          break;
        case 37:
          self.sink.FireQueryCompressionInfo(paramCount, parameters, sizes);
          break;
        case 38:
          self.sink.FireQueryEa(paramCount, parameters, sizes);
          break;
        case 39:
          self.sink.FireQueryQuotas(paramCount, parameters, sizes);
          break;
        case 40:
          self.sink.FireReadFile(paramCount, parameters, sizes);
          break;
        case 41:
          self.sink.FireRenameOrMoveFile(paramCount, parameters, sizes);
          break;
        case 42:
          self.sink.FireSetAllocationSize(paramCount, parameters, sizes);
          break;
        case 43:
          self.sink.FireSetDefaultQuotaInfo(paramCount, parameters, sizes);
          break;
        case 44:
          self.sink.FireSetEa(paramCount, parameters, sizes);
          break;
        case 45:
          self.sink.FireSetFileAttributes(paramCount, parameters, sizes);
          break;
        case 46:
          self.sink.FireSetFileSecurity(paramCount, parameters, sizes);
          break;
        case 47:
          self.sink.FireSetFileSize(paramCount, parameters, sizes);
          break;
        case 48:
          self.sink.FireSetObjectId(paramCount, parameters, sizes);
          break;
        case 49:
          self.sink.FireSetQuotas(paramCount, parameters, sizes);
          break;
        case 50:
          self.sink.FireSetReparsePoint(paramCount, parameters, sizes);
          break;
        case 51:
          self.sink.FireSetValidDataLength(paramCount, parameters, sizes);
          break;
        case 52:
          self.sink.FireSetVolumeLabel(paramCount, parameters, sizes);
          break;
        case 53:
          self.sink.FireUnlockFile(paramCount, parameters, sizes);
          break;
        case 54:
          self.sink.FireUnmount(paramCount, parameters, sizes);
          break;
        case 55:
          self.sink.FireWorkerThreadCreation(paramCount, parameters, sizes);
          break;
        case 56:
          self.sink.FireWorkerThreadTermination(paramCount, parameters, sizes);
          break;
        case 57:
          self.sink.FireWriteFile(paramCount, parameters, sizes);
          break;
        case 58:
          self.sink.FireZeroizeFileRange(paramCount, parameters, sizes);
          break;
        // Read request. The first parameter points to the stream id, the second parameter is the
        // destination buffer, and sizes[1] holds the byte count requested.
        case 500:
          {
            Stream s = self.GetStreamByHandle(*parameters);
            // Reading sizes[1] is the int at byte offset 4 of the sizes array. An unknown stream
            // id leaves s null, so the Read below throws, and the catch reports code -1.
            byte[] buf = new byte[*(int*) ((long) sizes + 4L)];
            *(int*) ((long) sizes + 4L) = s.Read(buf, 0, buf.Length);
            // The whole managed buffer is copied out, and sizes[1] reports how many bytes the
            // stream produced. For example, with 4096 requested and 100 read, sizes[1] becomes 100
            // while 4096 bytes are copied, the tail being zeros.
            Marshal.Copy(buf, 0, *(nint*) ((long) parameters + (long) sizeof(IntPtr)), buf.Length);
          }
          break;
        // Write request. It copies sizes[1] bytes from the second parameter into a managed buffer,
        // writes them to the stream, and reports the full count back in sizes[1].
        case 501:
          {
            Stream s = self.GetStreamByHandle(*parameters);
            byte[] buf = new byte[*(int*) ((long) sizes + 4L)];
            Marshal.Copy(*(nint*) ((long) parameters + (long) sizeof(IntPtr)), buf, 0, *(int*) ((long) sizes + 4L));
            s.Write(buf, 0, buf.Length);
            *(int*) ((long) sizes + 4L) = buf.Length;
          }
          break;
        // Seek request. The second parameter points to a 64-bit offset, and the third points to a
        // 32-bit origin cast to SeekOrigin, where 0 is Begin, 1 Current and 2 End.
        case 502:
          {
            Stream s = self.GetStreamByHandle(*parameters);
            long offset = Marshal.ReadInt64(*(nint*) ((long) parameters + (long) sizeof(IntPtr)));
            SeekOrigin origin = (SeekOrigin) Marshal.ReadInt32(*(nint*) ((long) parameters + (long) 2 * (long) sizeof(IntPtr)));
            // The new position returned by Seek overwrites the offset slot, so the native side
            // reads the result from the same place it wrote the request.
            Marshal.WriteInt64(*(nint*) ((long) parameters + (long) sizeof(IntPtr)), s.Seek(offset, origin));
          }
          break;
        // Flush request. A null stream throws here and is reported as code -1 by the catch.
        case 503:
          {
            Stream s = self.GetStreamByHandle(*parameters);
            s.Flush();
          }
          break;
        // Close request. Unlike the other stream cases it checks for null, so closing an unknown
        // id succeeds. The stream stays in the dictionary.
        case 504:
          {
            Stream s = self.GetStreamByHandle(*parameters);
            if (s != null)
              s.Close();
          }
          break;
        // Id 505 is accepted and does nothing, so it returns the current error code.
        case 505:
          break;
        case 506:
          {
            Stream s = self.GetStreamByHandle(*parameters);
            // The stream length is returned through the pointer in the second parameter slot as a
            // 64-bit value.
            Marshal.WriteInt64(*(nint*) ((long) parameters + (long) sizeof(IntPtr)), s.Length);
          }
          break;
      }
      } catch (CbfsException ex) {
        self.SetEventError(ex);
      } catch (Exception ex) {
        self.SetEventError(new CbfsException(-1, ex.Message));
      } finally {
        Thread.EndThreadAffinity();
      }
      // The return value is read back from the native object rather than from the exception. A
      // clean run therefore returns 0 only if no callback error is still set.
      return self.GetEventErrorCode(self.handle);
    }
    /// <summary>
    /// Reads property 8000 as a code page number and returns the matching .NET encoding body name.
    /// In ANSI mode, a zero code page falls back to 28591 (ISO-8859-1). A zero handle, or any
    /// exception such as a code page the runtime cannot provide, gives null.
    /// </summary>
    internal string GetCodePageName() {
      if (handle == IntPtr.Zero)
        return null;
      try {
        int code = GetIntegerHandler(handle, 8000, 0, 0, null);
        if (code == 0 && UseAnsiStrings()) {
          code = 28591;
        }
        return Encoding.GetEncoding(code).BodyName;
      } catch {
        return null;
      }
    }
    /// <summary>
    /// Reads string property 8001 as an ANSI pointer, then checks the last error code before
    /// converting it. A nonzero code throws instead of returning text.
    /// </summary>
    internal string GetLastErrorText() {
      if (handle == IntPtr.Zero)
        return null;
      IntPtr hval = GetStringPtrHandler(handle, 8001, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return Marshal.PtrToStringAnsi(hval);
    }
    /// <summary>
    /// Writes string property 8001 through the ANSI setter. A zero handle makes it do nothing, and
    /// a nonzero status throws with the native last-error message.
    /// </summary>
    internal void SetConfigValue(string value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetStringHandler(handle, 8001, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Template for all the getters below: the value is fetched first, then LastErrorCodeHandler is
    /// asked whether that call failed. The error code is checked separately because the return
    /// value itself cannot signal failure. Property id 1 is read with array index 0.
    /// </summary>
    internal int GetIntegerValue() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 1, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    /// <summary>
    /// Template for all the setters below: the Set export returns a status, and any nonzero status
    /// is thrown together with the native last-error message. Nothing is checked afterward.
    /// </summary>
    internal void SetIntegerValue(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 1, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed properties pass the caller's index as the array index. Scalar properties pass 0.
    /// Index range checks are left to the native side, whose error surfaces through the last error
    /// code.
    /// </summary>
    internal int GetProperty2(int index) {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 2, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty2(int index, int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 2, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Boolean getter for property 3 at the given index. It returns false with no native call when
    /// the handle is zero.
    /// </summary>
    internal bool GetProperty3(int index) {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 3, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty3(int index, bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 3, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal int GetProperty4(int index) {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 4, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty4(int index, int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 4, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// String properties have two ids. In ANSI mode the plain id (5) goes through the pointer
    /// getter. Otherwise the id plus 10000 (10005) goes through the Unicode import. The decode step
    /// below must match the path taken, or the text is garbled.
    /// </summary>
    internal string GetProperty5(int index) {
      if (handle == IntPtr.Zero)
        return "";
      // A zero handle returns an empty string rather than null, unlike GetCodePageName and
      // GetLastErrorText.
      IntPtr hval = (UseAnsiStrings()) ? GetStringPtrHandler(handle, 5, index, 0, null) : GetStringHandler(handle, 10005, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      if (!UseAnsiStrings())
        return Marshal.PtrToStringUni(hval);
      else return Marshal.PtrToStringAnsi(hval);
    }
    /// <summary>
    /// Mirrors GetProperty5: the ANSI setter uses id 5 and the Unicode setter uses 10005, selected
    /// by the same cached flag.
    /// </summary>
    internal void SetProperty5(int index, string value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = (UseAnsiStrings()) ? SetStringHandler(handle, 5, index, value, 0) : SetStringUnicodeHandler(handle, 10005, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar integer property 6. It passes array index 0 and returns 0 when no native object
    /// exists.
    /// </summary>
    internal int GetProperty6() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 6, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty6(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 6, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed integer property 7, following the same fetch-then-check order as GetIntegerValue.
    /// </summary>
    internal int GetProperty7(int index) {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 7, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty7(int index, int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 7, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed boolean property 8. Its setter below passes the bool straight to the bool Set
    /// import.
    /// </summary>
    internal bool GetProperty8(int index) {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 8, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty8(int index, bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 8, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed integer property 9.
    /// </summary>
    internal int GetProperty9(int index) {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 9, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty9(int index, int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 9, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed string property with ids 10 and 10010. It follows the same ANSI/Unicode split as
    /// GetProperty5.
    /// </summary>
    internal string GetProperty10(int index) {
      if (handle == IntPtr.Zero)
        return "";
      IntPtr hval = (UseAnsiStrings()) ? GetStringPtrHandler(handle, 10, index, 0, null) : GetStringHandler(handle, 10010, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      if (!UseAnsiStrings())
        return Marshal.PtrToStringUni(hval);
      else return Marshal.PtrToStringAnsi(hval);
    }
    internal void SetProperty10(int index, string value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = (UseAnsiStrings()) ? SetStringHandler(handle, 10, index, value, 0) : SetStringUnicodeHandler(handle, 10010, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar boolean property 11.
    /// </summary>
    internal bool GetProperty11() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 11, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty11(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 11, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Reads through GetIntegerOutHandler rather than GetIntegerHandler. Both resolve to the same
    /// Get export, so the result and error check behave the same.
    /// </summary>
    internal int GetProperty12() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerOutHandler(handle, 12, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    /// <summary>
    /// Writes through SetIntegerValueHandler, the separate delegate paired with GetProperty12.
    /// </summary>
    internal void SetProperty12(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerValueHandler(handle, 12, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar string property with ids 13 and 10013, using array index 0.
    /// </summary>
    internal string GetProperty13() {
      if (handle == IntPtr.Zero)
        return "";
      IntPtr hval = (UseAnsiStrings()) ? GetStringPtrHandler(handle, 13, 0, 0, null) : GetStringHandler(handle, 10013, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      if (!UseAnsiStrings())
        return Marshal.PtrToStringUni(hval);
      else return Marshal.PtrToStringAnsi(hval);
    }
    internal void SetProperty13(string value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = (UseAnsiStrings()) ? SetStringHandler(handle, 13, 0, value, 0) : SetStringUnicodeHandler(handle, 10013, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar boolean property 14.
    /// </summary>
    internal bool GetProperty14() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 14, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty14(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 14, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty15() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 15, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty15(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 15, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar integer property 16.
    /// </summary>
    internal int GetProperty16() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 16, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty16(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 16, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal int GetProperty17() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 17, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty17(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 17, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Long getters pass the address of a local as the last argument, and the native side fills it.
    /// The handler's own return value is discarded. The local starts at 0, so a call that writes
    /// nothing returns 0 unless an error code is set.
    /// </summary>
    internal long GetProperty18() {
      if (handle == IntPtr.Zero)
        return 0;
      long retVal = (long) 0;
      GetLongHandler(handle, 18, 0, 0, &retVal);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    /// <summary>
    /// The long is passed by reference, so the native side receives a pointer to this method's copy
    /// of the value.
    /// </summary>
    internal void SetProperty18(long value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetLongHandler(handle, 18, 0, ref value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty19() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 19, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty19(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 19, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar integer property 20.
    /// </summary>
    internal int GetProperty20() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 20, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty20(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 20, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal int GetProperty21() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 21, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty21(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 21, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed 64-bit property 22, read through the same out-pointer pattern as GetProperty18.
    /// </summary>
    internal long GetProperty22(int index) {
      if (handle == IntPtr.Zero)
        return 0;
      long retVal = (long) 0;
      GetLongHandler(handle, 22, index, 0, &retVal);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    /// <summary>
    /// Indexed 64-bit setter. It passes the index and a reference to the value.
    /// </summary>
    internal void SetProperty22(int index, long value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetLongHandler(handle, 22, index, ref value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed integer property 23.
    /// </summary>
    internal int GetProperty23(int index) {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 23, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty23(int index, int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 23, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed string property with ids 24 and 10024.
    /// </summary>
    internal string GetProperty24(int index) {
      if (handle == IntPtr.Zero)
        return "";
      IntPtr hval = (UseAnsiStrings()) ? GetStringPtrHandler(handle, 24, index, 0, null) : GetStringHandler(handle, 10024, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      if (!UseAnsiStrings())
        return Marshal.PtrToStringUni(hval);
      else return Marshal.PtrToStringAnsi(hval);
    }
    internal void SetProperty24(int index, string value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = (UseAnsiStrings()) ? SetStringHandler(handle, 24, index, value, 0) : SetStringUnicodeHandler(handle, 10024, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar boolean property 25.
    /// </summary>
    internal bool GetProperty25() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 25, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty25(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 25, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar integer property 26.
    /// </summary>
    internal int GetProperty26() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 26, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty26(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 26, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal int GetProperty27() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 27, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty27(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 27, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed boolean property 28.
    /// </summary>
    internal bool GetProperty28(int index) {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 28, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty28(int index, bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 28, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed string property with ids 29 and 10029.
    /// </summary>
    internal string GetProperty29(int index) {
      if (handle == IntPtr.Zero)
        return "";
      IntPtr hval = (UseAnsiStrings()) ? GetStringPtrHandler(handle, 29, index, 0, null) : GetStringHandler(handle, 10029, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      if (!UseAnsiStrings())
        return Marshal.PtrToStringUni(hval);
      else return Marshal.PtrToStringAnsi(hval);
    }
    internal void SetProperty29(int index, string value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = (UseAnsiStrings()) ? SetStringHandler(handle, 29, index, value, 0) : SetStringUnicodeHandler(handle, 10029, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed integer property 30.
    /// </summary>
    internal int GetProperty30(int index) {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 30, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty30(int index, int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 30, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Indexed string property with ids 31 and 10031.
    /// </summary>
    internal string GetProperty31(int index) {
      if (handle == IntPtr.Zero)
        return "";
      IntPtr hval = (UseAnsiStrings()) ? GetStringPtrHandler(handle, 31, index, 0, null) : GetStringHandler(handle, 10031, index, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      if (!UseAnsiStrings())
        return Marshal.PtrToStringUni(hval);
      else return Marshal.PtrToStringAnsi(hval);
    }
    internal void SetProperty31(int index, string value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = (UseAnsiStrings()) ? SetStringHandler(handle, 31, index, value, 0) : SetStringUnicodeHandler(handle, 10031, index, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar integer property 32.
    /// </summary>
    internal int GetProperty32() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 32, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty32(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 32, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal int GetProperty33() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 33, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty33(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 33, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar boolean property 34.
    /// </summary>
    internal bool GetProperty34() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 34, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty34(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 34, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty35() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 35, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty35(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 35, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Second user of the Out/Value delegate pair, alongside property 12.
    /// </summary>
    internal int GetProperty36() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerOutHandler(handle, 36, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty36(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerValueHandler(handle, 36, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal int GetProperty37() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 37, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty37(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 37, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar string property with ids 38 and 10038.
    /// </summary>
    internal string GetProperty38() {
      if (handle == IntPtr.Zero)
        return "";
      IntPtr hval = (UseAnsiStrings()) ? GetStringPtrHandler(handle, 38, 0, 0, null) : GetStringHandler(handle, 10038, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      if (!UseAnsiStrings())
        return Marshal.PtrToStringUni(hval);
      else return Marshal.PtrToStringAnsi(hval);
    }
    internal void SetProperty38(string value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = (UseAnsiStrings()) ? SetStringHandler(handle, 38, 0, value, 0) : SetStringUnicodeHandler(handle, 10038, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar boolean property 39. Properties 41 through 57 other than 47 are also scalar booleans
    /// that follow this same pattern.
    /// </summary>
    internal bool GetProperty39() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 39, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty39(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 39, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar integer property 40.
    /// </summary>
    internal int GetProperty40() {
      if (handle == IntPtr.Zero)
        return 0;
      int retVal = GetIntegerHandler(handle, 40, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty40(int value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetIntegerHandler(handle, 40, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty41() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 41, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty41(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 41, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty42() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 42, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty42(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 42, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty43() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 43, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty43(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 43, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty44() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 44, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty44(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 44, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty45() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 45, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty45(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 45, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty46() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 46, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty46(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 46, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// Scalar 64-bit property 47, read through the out-pointer pattern with array index 0.
    /// </summary>
    internal long GetProperty47() {
      if (handle == IntPtr.Zero)
        return 0;
      long retVal = (long) 0;
      GetLongHandler(handle, 47, 0, 0, &retVal);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    /// <summary>
    /// Scalar 64-bit setter for property 47.
    /// </summary>
    internal void SetProperty47(long value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetLongHandler(handle, 47, 0, ref value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty48() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 48, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty48(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 48, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty49() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 49, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty49(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 49, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty50() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 50, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty50(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 50, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty51() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 51, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty51(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 51, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty52() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 52, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty52(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 52, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty53() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 53, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty53(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 53, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty54() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 54, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty54(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 54, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty55() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 55, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty55(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 55, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty56() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 56, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty56(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 56, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    internal bool GetProperty57() {
      if (handle == IntPtr.Zero)
        return false;
      bool retVal = GetBoolHandler(handle, 57, 0, 0, null);
      int code = LastErrorCodeHandler(handle);
      if (code != 0) {
        throw new CbfsException(code, GetLastErrorMessage(handle));
      }
      return retVal;
    }
    internal void SetProperty57(bool value) {
      if (handle == IntPtr.Zero)
        return;
      int ret_code = SetBoolHandler(handle, 57, 0, value, 0);
      if (ret_code != 0) {
        throw new CbfsException(ret_code, GetLastErrorMessage(handle));
      }
    }
    /// <summary>
    /// The four proxies are created at the end of the constructor and never replaced, so each
    /// getter returns the same instance every time.
    /// </summary>
    ConfigProxy configProxy;
    internal ConfigProxy GetConfigProxy() {
      return configProxy;
    }
    ObjectProxy objectProxy;
    internal ObjectProxy GetObjectProxy() {
      return objectProxy;
    }
    StorageProxy storageProxy;
    internal StorageProxy GetStorageProxy() {
      return storageProxy;
    }
    StreamProxy streamProxy;
    internal StreamProxy GetStreamProxy() {
      return streamProxy;
    }
    /// <summary>
    /// Probes whether the shared-library name can be loaded by calling one import with a zero
    /// handle. Only DllNotFoundException counts as unavailable. Any other exception, or a normal
    /// return, means the library was found.
    /// </summary>
    private bool IsLibraryAvailable() {
      try {
        SharedSetString(IntPtr.Zero, 8007, 0, "", 0);
      } catch (System.DllNotFoundException) {
        return false;
      } catch (Exception) {}
      return true;
    }
    /// <summary>
    /// Decodes a NUL-terminated byte string using the object's code page. It falls back to UTF-8
    /// when no code page name is available, and to ANSI marshaling when that decoding throws.
    /// </summary>
    private unsafe string DecodeString(nint ptr) {
      if (ptr == IntPtr.Zero)
        return "";
      string encoding = GetCodePageName();
      if (encoding == null)
        encoding = "utf-8";
      int cb = 0;
      byte* pchar = (byte*) ptr;
      // Counts bytes up to the first zero byte. For example, three bytes before a zero give cb =
      // 3, and only those three bytes are copied and decoded.
      while (*(byte*) ((long) pchar + cb) != 0)
        cb++;
      // A pointer to an immediate zero byte gives an empty string without looking up an encoding
      // object.
      if (cb == 0)
        return String.Empty;
      byte[] cstr = new byte[cb];
      Marshal.Copy(ptr, cstr, 0, cb);
      string result;
      try {
        result = Encoding.GetEncoding(encoding).GetString(cstr);
      } catch (Exception) {
        result = Marshal.PtrToStringAnsi(ptr);
      }
      return result;
    }
  }
}

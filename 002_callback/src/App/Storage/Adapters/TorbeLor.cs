/*
 * Wraps a native FUSE library through P/Invoke. Each native entry point is imported once per
 * candidate library file, and the constructor picks one set by platform and stores it in static
 * delegate fields that the other members call through. The constructor pins the instance with a
 * GCHandle and passes that handle to native code as the context, together with a callback
 * delegate, then sets a key property on the new native object. Native code calls back into
 * DispatchNativeEvent, which recovers the instance from the context and routes file-system events
 * to the event sink and stream requests to registered streams. Property accessors read or write
 * numbered native properties and turn a nonzero native error code into a FuseException, while
 * handler failures travel back to native code through the event-error slot.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections.Generic;

namespace App.Storage.Adapters
{
	internal partial class FuseMount : IDisposable {

/// <summary>
/// Library file names, one per platform. The constructor binds the Linux name on Linux and the
/// macOS name on macOS or Darwin, and platforms matching none of its checks use the default name,
/// which the runtime loader resolves.
/// </summary>
private const string LibDefault = "torbelor24";
private const string LibLinux = "libtorbelor.so.24.0";
private const string LibLinuxAlt = "libtorbelor.24.0.so";
private const string LibMac = "libtorbelor.24.0.dylib";
private const string LibFramework = "TorbeLor.framework/TorbeLor";

/// <summary>
/// These fields are static, so every FuseMount shares one set of bindings and each constructor call
/// reassigns all of them. They stay null until the first instance is built, so the static
/// DispatchStringEvent throws NullReferenceException if it is called before that.
/// </summary>
public static CreateDelegate CreateFn = null;
public static DestroyDelegate DestroyFn = null;
public static CheckIndexDelegate CheckIndexFn = null;
public static GetIntDelegate GetIntFn = null;
public static GetIntAltDelegate GetIntAltFn = null;
public static GetInt64Delegate GetInt64Fn = null;
public static GetBoolDelegate GetBoolFn = null;
public static GetPointerDelegate GetPointerFn = null;
public static GetPointerUniDelegate GetPointerUniFn = null;
public static GetPointerSizeDelegate GetPointerSizeFn = null;
public static SetIntDelegate SetIntFn = null;
public static SetIntAltDelegate SetIntAltFn = null;
public static SetInt64Delegate SetInt64Fn = null;
public static SetBoolDelegate SetBoolFn = null;
public static SetStringDelegate SetStringFn = null;
public static SetStringUniDelegate SetStringUniFn = null;
public static SetPointerDelegate SetPointerFn = null;
public static InvokeMethodDelegate InvokeMethodFn = null;
public static EvtStrDelegate EvtStrFn = null;
public static EvtStrUniDelegate EvtStrUniFn = null;
public static GetLastErrorCodeDelegate GetLastErrorCodeFn = null;
public static GetLastErrorDelegate GetLastErrorFn = null;
public static SetLastErrorDelegate SetLastErrorFn = null;
public static GetEventErrorCodeDelegate GetEventErrorCodeFn = null;
public static GetEventErrorDelegate GetEventErrorFn = null;
public static SetEventErrorDelegate SetEventErrorFn = null;

/// <summary>
/// Keeps this instance reachable and gives it a fixed IntPtr value. Native code stores that value
/// as its context and hands it back to DispatchNativeEvent, so it is allocated in the constructor
/// before the native object is created.
/// </summary>
private GCHandle selfHandle;
/// <summary>
/// Receives events 1 to 25. It is set from the constructor's sinkTarget argument, and while it is
/// null DispatchNativeEvent returns 0 without dispatching anything.
/// </summary>
private FuseEventSink eventSink;
private bool disposed;


/// <summary>
/// TorbeLor_FUSE_Create is imported once per library name so the constructor can bind whichever
/// file the platform provides. p0 is the managed callback, p1 the context handle, p2 a string the
/// constructor passes as null, and p3 an option flag. It returns the native object pointer, and
/// zero means creation failed.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Create", CharSet=CharSet.Ansi)]
static extern IntPtr CreateDefault(FuseSink p0, IntPtr p1, String p2, int p3);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Create", CharSet=CharSet.Ansi)]
static extern IntPtr CreateLinux(FuseSink p0, IntPtr p1, String p2, int p3);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Create", CharSet=CharSet.Ansi)]
static extern IntPtr CreateLinuxAlt(FuseSink p0, IntPtr p1, String p2, int p3);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Create", CharSet=CharSet.Ansi)]
static extern IntPtr CreateMac(FuseSink p0, IntPtr p1, String p2, int p3);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Create", CharSet=CharSet.Ansi)]
static extern IntPtr CreateFramework(FuseSink p0, IntPtr p1, String p2, int p3);

[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Destroy", CharSet=CharSet.Ansi)]
static extern int DestroyDefault(IntPtr p0);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Destroy", CharSet=CharSet.Ansi)]
static extern int DestroyLinux(IntPtr p0);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Destroy", CharSet=CharSet.Ansi)]
static extern int DestroyLinuxAlt(IntPtr p0);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Destroy", CharSet=CharSet.Ansi)]
static extern int DestroyMac(IntPtr p0);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Destroy", CharSet=CharSet.Ansi)]
static extern int DestroyFramework(IntPtr p0);

/// <summary>
/// CheckIndex takes the object, a property id and an array index, matching the propid and arridx
/// names in CheckIndexDelegate.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_CheckIndex", CharSet=CharSet.Ansi)]
static extern int CheckIndexDefault(IntPtr p0, int p1, int p2);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_CheckIndex", CharSet=CharSet.Ansi)]
static extern int CheckIndexLinux(IntPtr p0, int p1, int p2);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_CheckIndex", CharSet=CharSet.Ansi)]
static extern int CheckIndexLinuxAlt(IntPtr p0, int p1, int p2);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_CheckIndex", CharSet=CharSet.Ansi)]
static extern int CheckIndexMac(IntPtr p0, int p1, int p2);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_CheckIndex", CharSet=CharSet.Ansi)]
static extern int CheckIndexFramework(IntPtr p0, int p1, int p2);

/// <summary>
/// TorbeLor_FUSE_Get is imported under several return types because one entry point serves every
/// property kind. This int form is used for numeric properties, and the accessors pass the last two
/// arguments as 0 and null.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern int GetIntDefault(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern int GetIntLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern int GetIntLinuxAlt(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern int GetIntMac(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern int GetIntFramework(IntPtr p0, int p1, int p2, int p3, long* p4);

/// <summary>
/// Same entry point and signature as the GetInt group, kept as a separate binding that
/// GetRetryCount calls through.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern int GetIntAltDefault(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern int GetIntAltLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern int GetIntAltLinuxAlt(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern int GetIntAltMac(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern int GetIntAltFramework(IntPtr p0, int p1, int p2, int p3, long* p4);

/// <summary>
/// In this 64-bit form the value is written through p4 instead of being returned. GetTimestamp
/// passes the address of a local and ignores the IntPtr result.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetInt64Default(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetInt64Linux(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetInt64LinuxAlt(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetInt64Mac(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetInt64Framework(IntPtr p0, int p1, int p2, int p3, long* p4);

/// <summary>
/// The bool form is used for properties 3, 8 and 11. Its return value follows the default DllImport
/// rules for bool, which read a 4-byte value.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern bool GetBoolDefault(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern bool GetBoolLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern bool GetBoolLinuxAlt(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern bool GetBoolMac(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern bool GetBoolFramework(IntPtr p0, int p1, int p2, int p3, long* p4);

/// <summary>
/// The pointer form is used for text properties read as ANSI. The accessors convert the returned
/// pointer with Marshal.PtrToStringAnsi and do not free it.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetPointerDefault(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetPointerLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetPointerLinuxAlt(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetPointerMac(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetPointerFramework(IntPtr p0, int p1, int p2, int p3, long* p4);

/// <summary>
/// Unicode-CharSet form of the same Get call. It is used on Windows with property ids offset by
/// 10000, for example 10005 instead of 5, and the result is read back with Marshal.PtrToStringUni.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Unicode)]
static unsafe extern IntPtr GetPointerUniDefault(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Unicode)]
static unsafe extern IntPtr GetPointerUniLinux(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Unicode)]
static unsafe extern IntPtr GetPointerUniLinuxAlt(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Unicode)]
static unsafe extern IntPtr GetPointerUniMac(IntPtr p0, int p1, int p2, int p3, long* p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Unicode)]
static unsafe extern IntPtr GetPointerUniFramework(IntPtr p0, int p1, int p2, int p3, long* p4);

/// <summary>
/// In this variant the fourth argument is an int pointer, named pcbVal in GetPointerSizeDelegate,
/// through which a byte count can pass.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetPointerSizeDefault(IntPtr p0, int p1, int p2, int* p3, long* p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetPointerSizeLinux(IntPtr p0, int p1, int p2, int* p3, long* p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetPointerSizeLinuxAlt(IntPtr p0, int p1, int p2, int* p3, long* p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetPointerSizeMac(IntPtr p0, int p1, int p2, int* p3, long* p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Get", CharSet=CharSet.Ansi)]
static unsafe extern IntPtr GetPointerSizeFramework(IntPtr p0, int p1, int p2, int* p3, long* p4);

/// <summary>
/// TorbeLor_FUSE_Set returns an error code directly, so setters test this result instead of calling
/// GetLastErrorCode. p3 carries the value, and the accessors pass p4 as 0.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetIntDefault(IntPtr p0, int p1, int p2, int p3, int p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetIntLinux(IntPtr p0, int p1, int p2, int p3, int p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetIntLinuxAlt(IntPtr p0, int p1, int p2, int p3, int p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetIntMac(IntPtr p0, int p1, int p2, int p3, int p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetIntFramework(IntPtr p0, int p1, int p2, int p3, int p4);

/// <summary>
/// Second binding of the int Set form, used by SetRetryCount.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetIntAltDefault(IntPtr p0, int p1, int p2, int p3, int p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetIntAltLinux(IntPtr p0, int p1, int p2, int p3, int p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetIntAltLinuxAlt(IntPtr p0, int p1, int p2, int p3, int p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetIntAltMac(IntPtr p0, int p1, int p2, int p3, int p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetIntAltFramework(IntPtr p0, int p1, int p2, int p3, int p4);

/// <summary>
/// The 64-bit Set passes its value by reference, so native code receives the address of the
/// caller's long.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetInt64Default(IntPtr p0, int p1, int p2, ref long p3, int p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetInt64Linux(IntPtr p0, int p1, int p2, ref long p3, int p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetInt64LinuxAlt(IntPtr p0, int p1, int p2, ref long p3, int p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetInt64Mac(IntPtr p0, int p1, int p2, ref long p3, int p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetInt64Framework(IntPtr p0, int p1, int p2, ref long p3, int p4);

/// <summary>
/// Under the DllImport defaults, the bool p3 is marshalled as a 4-byte value.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetBoolDefault(IntPtr p0, int p1, int p2, bool p3, int p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetBoolLinux(IntPtr p0, int p1, int p2, bool p3, int p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetBoolLinuxAlt(IntPtr p0, int p1, int p2, bool p3, int p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetBoolMac(IntPtr p0, int p1, int p2, bool p3, int p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetBoolFramework(IntPtr p0, int p1, int p2, bool p3, int p4);

/// <summary>
/// ANSI string Set: the string is marshalled as a NUL-terminated single-byte string for the
/// duration of the call. It is used on unix-like systems and for the key (8007) and library info
/// (8001) properties.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetStringDefault(IntPtr p0, int p1, int p2, string p3, int p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetStringLinux(IntPtr p0, int p1, int p2, string p3, int p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetStringLinuxAlt(IntPtr p0, int p1, int p2, string p3, int p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetStringMac(IntPtr p0, int p1, int p2, string p3, int p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetStringFramework(IntPtr p0, int p1, int p2, string p3, int p4);

/// <summary>
/// Unicode string Set, used on Windows with the property ids offset by 10000.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Unicode)]
static extern int SetStringUniDefault(IntPtr p0, int p1, int p2, string p3, int p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Unicode)]
static extern int SetStringUniLinux(IntPtr p0, int p1, int p2, string p3, int p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Unicode)]
static extern int SetStringUniLinuxAlt(IntPtr p0, int p1, int p2, string p3, int p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Unicode)]
static extern int SetStringUniMac(IntPtr p0, int p1, int p2, string p3, int p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Unicode)]
static extern int SetStringUniFramework(IntPtr p0, int p1, int p2, string p3, int p4);

/// <summary>
/// Pointer-valued Set; the IntPtr is passed through as is.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetPointerDefault(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetPointerLinux(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetPointerLinuxAlt(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetPointerMac(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Set", CharSet=CharSet.Ansi)]
static extern int SetPointerFramework(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

/// <summary>
/// TorbeLor_FUSE_Do takes a method id, a parameter count, arrays of parameter pointers and sizes,
/// and a 64-bit out slot. This is the same argument shape that native code passes into
/// DispatchNativeEvent.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_Do", CharSet=CharSet.Ansi)]
static unsafe extern int InvokeMethodDefault(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_Do", CharSet=CharSet.Ansi)]
static unsafe extern int InvokeMethodLinux(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_Do", CharSet=CharSet.Ansi)]
static unsafe extern int InvokeMethodLinuxAlt(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_Do", CharSet=CharSet.Ansi)]
static unsafe extern int InvokeMethodMac(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_Do", CharSet=CharSet.Ansi)]
static unsafe extern int InvokeMethodFramework(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

/// <summary>
/// TorbeLor_EvtStr is reached through DispatchStringEvent, whose option argument picks this ANSI
/// form (1) or the Unicode form (2).
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi)]
static extern IntPtr EvtStrDefault(IntPtr p0, int p1, String p2, int p3);

[DllImport(LibLinux, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi)]
static extern IntPtr EvtStrLinux(IntPtr p0, int p1, String p2, int p3);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi)]
static extern IntPtr EvtStrLinuxAlt(IntPtr p0, int p1, String p2, int p3);

[DllImport(LibMac, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi)]
static extern IntPtr EvtStrMac(IntPtr p0, int p1, String p2, int p3);

[DllImport(LibFramework, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi)]
static extern IntPtr EvtStrFramework(IntPtr p0, int p1, String p2, int p3);

[DllImport(LibDefault, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode)]
static extern IntPtr EvtStrUniDefault(IntPtr p0, int p1, String p2, int p3);

[DllImport(LibLinux, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode)]
static extern IntPtr EvtStrUniLinux(IntPtr p0, int p1, String p2, int p3);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode)]
static extern IntPtr EvtStrUniLinuxAlt(IntPtr p0, int p1, String p2, int p3);

[DllImport(LibMac, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode)]
static extern IntPtr EvtStrUniMac(IntPtr p0, int p1, String p2, int p3);

[DllImport(LibFramework, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode)]
static extern IntPtr EvtStrUniFramework(IntPtr p0, int p1, String p2, int p3);

/// <summary>
/// The last-error pair reports failures of property calls made from managed code. Getters read the
/// code after each Get call and pair a nonzero code with the text from GetLastError.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_GetLastErrorCode", CharSet=CharSet.Ansi)]
static extern int GetLastErrorCodeDefault(IntPtr p0);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_GetLastErrorCode", CharSet=CharSet.Ansi)]
static extern int GetLastErrorCodeLinux(IntPtr p0);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_GetLastErrorCode", CharSet=CharSet.Ansi)]
static extern int GetLastErrorCodeLinuxAlt(IntPtr p0);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_GetLastErrorCode", CharSet=CharSet.Ansi)]
static extern int GetLastErrorCodeMac(IntPtr p0);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_GetLastErrorCode", CharSet=CharSet.Ansi)]
static extern int GetLastErrorCodeFramework(IntPtr p0);

[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_GetLastError", CharSet=CharSet.Ansi)]
static extern IntPtr GetLastErrorDefault(IntPtr p0);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_GetLastError", CharSet=CharSet.Ansi)]
static extern IntPtr GetLastErrorLinux(IntPtr p0);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_GetLastError", CharSet=CharSet.Ansi)]
static extern IntPtr GetLastErrorLinuxAlt(IntPtr p0);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_GetLastError", CharSet=CharSet.Ansi)]
static extern IntPtr GetLastErrorMac(IntPtr p0);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_GetLastError", CharSet=CharSet.Ansi)]
static extern IntPtr GetLastErrorFramework(IntPtr p0);

/// <summary>
/// Sets the last-error code and its message in one call.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_SetLastErrorAndCode", CharSet=CharSet.Ansi)]
static extern int SetLastErrorDefault(IntPtr p0, int p1, String p2);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_SetLastErrorAndCode", CharSet=CharSet.Ansi)]
static extern int SetLastErrorLinux(IntPtr p0, int p1, String p2);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_SetLastErrorAndCode", CharSet=CharSet.Ansi)]
static extern int SetLastErrorLinuxAlt(IntPtr p0, int p1, String p2);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_SetLastErrorAndCode", CharSet=CharSet.Ansi)]
static extern int SetLastErrorMac(IntPtr p0, int p1, String p2);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_SetLastErrorAndCode", CharSet=CharSet.Ansi)]
static extern int SetLastErrorFramework(IntPtr p0, int p1, String p2);

/// <summary>
/// The event-error pair is a separate slot for failures inside callbacks. Handlers store into it
/// through ReportError, and DispatchNativeEvent returns its code to native code.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_GetEventErrorCode", CharSet=CharSet.Ansi)]
static extern int GetEventErrorCodeDefault(IntPtr p0);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_GetEventErrorCode", CharSet=CharSet.Ansi)]
static extern int GetEventErrorCodeLinux(IntPtr p0);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_GetEventErrorCode", CharSet=CharSet.Ansi)]
static extern int GetEventErrorCodeLinuxAlt(IntPtr p0);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_GetEventErrorCode", CharSet=CharSet.Ansi)]
static extern int GetEventErrorCodeMac(IntPtr p0);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_GetEventErrorCode", CharSet=CharSet.Ansi)]
static extern int GetEventErrorCodeFramework(IntPtr p0);

[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_GetEventError", CharSet=CharSet.Ansi)]
static extern IntPtr GetEventErrorDefault(IntPtr p0);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_GetEventError", CharSet=CharSet.Ansi)]
static extern IntPtr GetEventErrorLinux(IntPtr p0);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_GetEventError", CharSet=CharSet.Ansi)]
static extern IntPtr GetEventErrorLinuxAlt(IntPtr p0);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_GetEventError", CharSet=CharSet.Ansi)]
static extern IntPtr GetEventErrorMac(IntPtr p0);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_GetEventError", CharSet=CharSet.Ansi)]
static extern IntPtr GetEventErrorFramework(IntPtr p0);

/// <summary>
/// ReportError clears the slot by passing code 0 and a null message to this call.
/// </summary>
[DllImport(LibDefault, EntryPoint="TorbeLor_FUSE_SetEventErrorAndCode", CharSet=CharSet.Ansi)]
static extern int SetEventErrorDefault(IntPtr p0, int p1, String p2);

[DllImport(LibLinux, EntryPoint="TorbeLor_FUSE_SetEventErrorAndCode", CharSet=CharSet.Ansi)]
static extern int SetEventErrorLinux(IntPtr p0, int p1, String p2);

[DllImport(LibLinuxAlt, EntryPoint="TorbeLor_FUSE_SetEventErrorAndCode", CharSet=CharSet.Ansi)]
static extern int SetEventErrorLinuxAlt(IntPtr p0, int p1, String p2);

[DllImport(LibMac, EntryPoint="TorbeLor_FUSE_SetEventErrorAndCode", CharSet=CharSet.Ansi)]
static extern int SetEventErrorMac(IntPtr p0, int p1, String p2);

[DllImport(LibFramework, EntryPoint="TorbeLor_FUSE_SetEventErrorAndCode", CharSet=CharSet.Ansi)]
static extern int SetEventErrorFramework(IntPtr p0, int p1, String p2);

private void TerminateEvents() { }

public void SetProductName(String value) {
			ProductName = value;
		}

public void SetProductRevision(String value) {
			ProductRevision = value;
		}

/// <summary>
/// Routes a string to the native EvtStr call in one of two encodings. For example, option 2 sends
/// the text as UTF-16 through EvtStrUniFn. Any option other than 1 or 2 throws FuseException with
/// code -1 before native code is reached.
/// </summary>
internal static IntPtr DispatchStringEvent(IntPtr evtStr, int id, string text, int option)
{
switch (option)
{
case 1:
    return EvtStrFn(evtStr, id, text, option);
case 2:
    return EvtStrUniFn(evtStr, id, text, option);
default:
		throw new FuseException(-1, "Fatal error: invalid EvtStr option.");
}}

/// <summary>
/// Converts a DateTime to a Windows file time, returning 0 for values before 1601 instead of
/// letting ToFileTimeUtc throw. Trace: a UTC or unspecified value in year 1600 fails the year test
/// and returns 0. A local value is tested after conversion to UTC, so a local time whose UTC
/// equivalent falls before 1601 also returns 0. Every other value, such as an unspecified time in
/// 2000, reaches ToFileTimeUtc.
/// </summary>
static long ToFileTime(DateTime value) {
  if (value.Kind == DateTimeKind.Local || value.Year < 1601) {
    if (value.Kind != DateTimeKind.Local || value.ToUniversalTime().Year < 1601) {
      return 0;
    }
  }

  return value.ToFileTimeUtc();
}

/// <summary>
/// Reads the native last-error message as ANSI text and makes a new managed string from it with
/// String.Copy. A zero pointer turns into null, which String.Copy rejects with
/// ArgumentNullException.
/// </summary>
private String GetLastErrorText(IntPtr obj) {
		return String.Copy(Marshal.PtrToStringAnsi((GetLastErrorFn(obj))));
	}

private int GetLastErrorCode(IntPtr obj) {
		return GetLastErrorCodeFn(obj);
	}

/// <summary>
/// Same conversion as GetLastErrorText, but for the event-error slot that handlers fill through
/// ReportError.
/// </summary>
private String GetEventErrorText(IntPtr obj) {
		return String.Copy(Marshal.PtrToStringAnsi((GetEventErrorFn(obj))));
	}

private int GetEventErrorCode(IntPtr obj) {
		return GetEventErrorCodeFn(obj);
	}

/// <summary>
/// Stores an exception's code and message in the native event-error slot so DispatchNativeEvent can
/// return that code. Passing null writes code 0 and a null message, which clears the slot.
/// </summary>
public void ReportError(FuseException error) {
	if (error == null) {
		SetEventErrorFn(handle, 0, null);
	} else {
		SetEventErrorFn(handle, error.GetCode(), error.GetMessageText());
	}
}

/// <summary>
/// Turns a stored event error into a managed exception. The slot is cleared before the throw so the
/// same error is not raised again by the next check.
/// </summary>
void ThrowPendingError() {
	FuseException error = GetPendingError();
	if (error != null) {
		ReportError(null);
		throw error;
	}
}

/// <summary>
/// Returns null when there is no native object or the stored event code is 0. Otherwise it builds a
/// FuseException from the stored code and text, without clearing the slot.
/// </summary>
protected FuseException GetPendingError() {
	if (handle == IntPtr.Zero) { return null; }
	int code = GetEventErrorCode(handle);
	if (code != 0) {
		return new FuseException(code, GetEventErrorText(handle));
	}
	return null;
}

/// <summary>
/// Only stores the flag; the constructor starts it as true.
/// </summary>
public void SetEventsEnabled(bool value) { eventsEnabled = value; }

public bool AreEventsEnabled() { return eventsEnabled; }

/// <summary>
/// Order matters in this constructor. The platform bindings must be assigned before any native
/// call, the GCHandle must exist before CreateFn because its value becomes the native context, and
/// SetStringFn needs the handle that CreateFn returns.
/// </summary>
public unsafe FuseMount(object sinkTarget, object owner, string key) {
		ProductName = "TorbeLor";
		ProductRevision = "0";
handle = IntPtr.Zero;
		// The delegate is kept in a field because native code holds the function pointer made from
		// it. A delegate referenced only by a local could be collected while native code can still
		// call it.
		sink = DispatchNativeEvent;
		eventsEnabled = true;
		streams = new Dictionary<int, Stream>();
	// Each branch assigns the same set of delegate fields from one library name, so every binding
	// in use comes from the same file.
	if (FuseBridgePlatform.PlatformDetector.IsLinux()) {
		CreateFn = CreateLinux;
		DestroyFn = DestroyLinux;
		CheckIndexFn = CheckIndexLinux;
		GetIntFn = GetIntLinux;
		GetIntAltFn = GetIntAltLinux;
		GetInt64Fn = GetInt64Linux;
		GetBoolFn = GetBoolLinux;
		GetPointerFn = GetPointerLinux;
		GetPointerUniFn = GetPointerUniLinux;
		GetPointerSizeFn = GetPointerSizeLinux;
		SetIntFn = SetIntLinux;
		SetIntAltFn = SetIntAltLinux;
		SetInt64Fn = SetInt64Linux;
		SetBoolFn = SetBoolLinux;
		SetStringFn = SetStringLinux;
		SetStringUniFn = SetStringUniLinux;
		SetPointerFn = SetPointerLinux;
		InvokeMethodFn = InvokeMethodLinux;
		EvtStrFn = EvtStrLinux;
		EvtStrUniFn = EvtStrUniLinux;
		GetLastErrorCodeFn = GetLastErrorCodeLinux;
		GetLastErrorFn = GetLastErrorLinux;
		SetLastErrorFn = SetLastErrorLinux;
		GetEventErrorCodeFn = GetEventErrorCodeLinux;
		GetEventErrorFn = GetEventErrorLinux;
		SetEventErrorFn = SetEventErrorLinux;
	} else {

	// Android and iOS stop construction with code -1 before this call assigns any binding.
	if (FuseBridgePlatform.PlatformDetector.IsAndroid()) {
		throw new FuseException(-1, "Fatal error: FUSE is not available on Android");
	}

	if (FuseBridgePlatform.PlatformDetector.IsIOS()) {
	if (FuseBridgePlatform.PlatformDetector.IsIOS()) {
		throw new FuseException(-1, "Fatal error: FUSE is not available on iOS");
	}
	CreateFn = CreateFramework;
		DestroyFn = DestroyFramework;
		CheckIndexFn = CheckIndexFramework;
		GetIntFn = GetIntFramework;
		GetIntAltFn = GetIntAltFramework;
		GetInt64Fn = GetInt64Framework;
		GetBoolFn = GetBoolFramework;
		GetPointerFn = GetPointerFramework;
		GetPointerUniFn = GetPointerUniFramework;
		GetPointerSizeFn = GetPointerSizeFramework;
		SetIntFn = SetIntFramework;
		SetIntAltFn = SetIntAltFramework;
		SetInt64Fn = SetInt64Framework;
		SetBoolFn = SetBoolFramework;
		SetStringFn = SetStringFramework;
		SetStringUniFn = SetStringUniFramework;
		SetPointerFn = SetPointerFramework;
		InvokeMethodFn = InvokeMethodFramework;
		EvtStrFn = EvtStrFramework;
		EvtStrUniFn = EvtStrUniFramework;
		GetLastErrorCodeFn = GetLastErrorCodeFramework;
		GetLastErrorFn = GetLastErrorFramework;
		SetLastErrorFn = SetLastErrorFramework;
		GetEventErrorCodeFn = GetEventErrorCodeFramework;
		GetEventErrorFn = GetEventErrorFramework;
		SetEventErrorFn = SetEventErrorFramework;
	} else if (FuseBridgePlatform.PlatformDetector.IsMacOS() || FuseBridgePlatform.PlatformDetector.IsDarwin()) {
		CreateFn = CreateMac;
		DestroyFn = DestroyMac;
		CheckIndexFn = CheckIndexMac;
		GetIntFn = GetIntMac;
		GetIntAltFn = GetIntAltMac;
		GetInt64Fn = GetInt64Mac;
		GetBoolFn = GetBoolMac;
		GetPointerFn = GetPointerMac;
		GetPointerUniFn = GetPointerUniMac;
		GetPointerSizeFn = GetPointerSizeMac;
		SetIntFn = SetIntMac;
		SetIntAltFn = SetIntAltMac;
		SetInt64Fn = SetInt64Mac;
		SetBoolFn = SetBoolMac;
		SetStringFn = SetStringMac;
		SetStringUniFn = SetStringUniMac;
		SetPointerFn = SetPointerMac;
		InvokeMethodFn = InvokeMethodMac;
		EvtStrFn = EvtStrMac;
		EvtStrUniFn = EvtStrUniMac;
		GetLastErrorCodeFn = GetLastErrorCodeMac;
		GetLastErrorFn = GetLastErrorMac;
		SetLastErrorFn = SetLastErrorMac;
		GetEventErrorCodeFn = GetEventErrorCodeMac;
		GetEventErrorFn = GetEventErrorMac;
		SetEventErrorFn = SetEventErrorMac;
	} else {
		CreateFn = CreateDefault;
		DestroyFn = DestroyDefault;
		CheckIndexFn = CheckIndexDefault;
		GetIntFn = GetIntDefault;
		GetIntAltFn = GetIntAltDefault;
		GetInt64Fn = GetInt64Default;
		GetBoolFn = GetBoolDefault;
		GetPointerFn = GetPointerDefault;
		GetPointerUniFn = GetPointerUniDefault;
		GetPointerSizeFn = GetPointerSizeDefault;
		SetIntFn = SetIntDefault;
		SetIntAltFn = SetIntAltDefault;
		SetInt64Fn = SetInt64Default;
		SetBoolFn = SetBoolDefault;
		SetStringFn = SetStringDefault;
		SetStringUniFn = SetStringUniDefault;
		SetPointerFn = SetPointerDefault;
		InvokeMethodFn = InvokeMethodDefault;
		EvtStrFn = EvtStrDefault;
		EvtStrUniFn = EvtStrUniDefault;
		GetLastErrorCodeFn = GetLastErrorCodeDefault;
		GetLastErrorFn = GetLastErrorDefault;
		SetLastErrorFn = SetLastErrorDefault;
		GetEventErrorCodeFn = GetEventErrorCodeDefault;
		GetEventErrorFn = GetEventErrorDefault;
		SetEventErrorFn = SetEventErrorDefault;
	}
	}
	// sinkTarget is cast after the bindings are set. An object of another type throws
	// InvalidCastException here, before any native object exists.
	eventSink = (FuseEventSink)sinkTarget;
	// GCHandle.Alloc with the default type makes a normal handle, which keeps this object alive
	// while the handle is allocated. This means the finalizer cannot run while native code holds
	// the context.
	selfHandle = GCHandle.Alloc(this);
	// The last argument is 1 when IsUnixLike is false, that is on Windows, and 0 on other
	// platforms. The key string argument is null here and is set afterwards through property 8007.
	handle = CreateFn(sink, (IntPtr)selfHandle, null, !IsUnixLike() ? 1 : 0);
if (handle == IntPtr.Zero) {
			throw new FuseException(-1, "Fatal error: cannot create internal object.");
	}
// The key string goes to property 8007 at index 0; the return code of this call is not checked.
SetStringFn(handle, 8007, 0, key, 0);
// Session and config are created last, after the native object exists, and each receives this
// instance.
session = new FuseSession(this);
config = new FuseConfig(this);
	}


		public string ProductName;
		public string ProductRevision;
        /// <summary>
        /// Native object pointer. IntPtr.Zero means no native object exists, and in that state
        /// every property accessor returns a default value instead of calling native code.
        /// </summary>
        IntPtr handle;
        FuseSink sink;
		bool eventsEnabled;
		/// <summary>
		/// Maps the 32-bit ids that native code sends in stream callbacks to managed streams; the
		/// constructor starts it empty.
		/// </summary>
		Dictionary<int, System.IO.Stream> streams;

        /// <summary>
        /// Runs only if Dispose was not called, because Dispose suppresses finalization. It passes
        /// false where Dispose passes true.
        /// </summary>
        ~FuseMount() {
			ReleaseResources(false);
		}

		/// <summary>
		/// Cached after the first call. Any platform other than Windows counts as unix-like, and
		/// this choice selects the ANSI property ids and the create option flag.
		/// </summary>
		private static bool? unixLike = null;
		private static bool IsUnixLike() {
			if (!unixLike.HasValue)
				unixLike = (!System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows));
			return unixLike.Value;
		}
		/// <summary>
		/// Passes true to ReleaseResources and then suppresses the finalizer, so the finalizer's
		/// call with false does not also run for this instance.
		/// </summary>
		public void Dispose() {
			ReleaseResources(true);
			GC.SuppressFinalize(this);
		}
		
	/// <summary>
	/// idPtr points at a 32-bit stream id written by native code; the id is read from there and
	/// looked up.
	/// </summary>
	internal Stream GetStreamByHandle(IntPtr idPtr) {
		int id = Marshal.ReadInt32(idPtr);
		return GetStream(id);
	}

	/// <summary>
	/// Returns null for an id that was never registered, because TryGetValue leaves the out value
	/// at its default.
	/// </summary>
	internal Stream GetStream(int id) {
		Stream stream = null;
		streams.TryGetValue(id, out stream);
		return stream;
	}

    /// <summary>
    /// Entry point for every native callback, reached through the delegate in the sink field. The
    /// context argument is the IntPtr of the GCHandle made in the constructor, so casting it back
    /// to GCHandle yields the FuseMount that owns the native object. Events 1 to 25 pass the raw
    /// parameter and size arrays to the sink, and ids 500 to 506 serve stream requests.
    /// </summary>
    internal static unsafe int DispatchNativeEvent(IntPtr context, int eventId, int paramCount, IntPtr* parameters, int* sizes) {
		GCHandle gch = (GCHandle) context;
		FuseMount mount = (FuseMount) gch.Target;
		// With no instance or no sink, the callback returns 0 without running any handler.
		if (mount == null || mount.eventSink == null) return 0;
		// Thread affinity is declared for the duration of the handler and ended in finally, so it
		// is ended after both success and failure.
		System.Threading.Thread.BeginThreadAffinity();
		try {
		// An id with no case runs no handler, and the method still returns whatever code the
		// event-error slot holds.
		switch (eventId) {
			// Events 1 to 25 all forward paramCount, parameters and sizes unchanged, and each Fire
			// method receives the raw native pointers.
			case 1: {
				mount.eventSink.FireAccess(paramCount, parameters, sizes);
				break;
			}
			case 2: {
				mount.eventSink.FireChmod(paramCount, parameters, sizes);
				break;
			}
			case 3: {
				mount.eventSink.FireChown(paramCount, parameters, sizes);
				break;
			}
			case 4: {
				mount.eventSink.FireCopyFileRange(paramCount, parameters, sizes);
				break;
			}
			case 5: {
				mount.eventSink.FireCreate(paramCount, parameters, sizes);
				break;
			}
			case 6: {
				mount.eventSink.FireDestroy(paramCount, parameters, sizes);
				break;
			}
			case 7: {
				mount.eventSink.FireError(paramCount, parameters, sizes);
				break;
			}
			case 8: {
				mount.eventSink.FireFAllocate(paramCount, parameters, sizes);
				break;
			}
			case 9: {
				mount.eventSink.FireFlush(paramCount, parameters, sizes);
				break;
			}
			case 10: {
				mount.eventSink.FireFSync(paramCount, parameters, sizes);
				break;
			}
			case 11: {
				mount.eventSink.FireGetAttr(paramCount, parameters, sizes);
				break;
			}
			case 12: {
				mount.eventSink.FireInit(paramCount, parameters, sizes);
				break;
			}
			case 13: {
				mount.eventSink.FireLock(paramCount, parameters, sizes);
				break;
			}
			case 14: {
				mount.eventSink.FireMkDir(paramCount, parameters, sizes);
				break;
			}
			case 15: {
				mount.eventSink.FireOpen(paramCount, parameters, sizes);
				break;
			}
			case 16: {
				mount.eventSink.FireRead(paramCount, parameters, sizes);
				break;
			}
			case 17: {
				mount.eventSink.FireReadDir(paramCount, parameters, sizes);
				break;
			}
			case 18: {
				mount.eventSink.FireRelease(paramCount, parameters, sizes);
				break;
			}
			case 19: {
				mount.eventSink.FireRename(paramCount, parameters, sizes);
				break;
			}
			case 20: {
				mount.eventSink.FireRmDir(paramCount, parameters, sizes);
				break;
			}
			case 21: {
				mount.eventSink.FireStatFS(paramCount, parameters, sizes);
				break;
			}
			case 22: {
				mount.eventSink.FireTruncate(paramCount, parameters, sizes);
				break;
			}
			case 23: {
				mount.eventSink.FireUnlink(paramCount, parameters, sizes);
				break;
			}
			case 24: {
				mount.eventSink.FireUTime(paramCount, parameters, sizes);
				break;
			}
			case 25: {
				mount.eventSink.FireWrite(paramCount, parameters, sizes);
				break;
			}
			case 500: {
				// ^Stream.Read
				Stream s = mount.GetStreamByHandle(*parameters);
				// Parameter 0 points at the stream id and parameter 1 at the native buffer.
				// sizes[1] holds the buffer capacity on entry and the count actually read on
				// return. Example: with a capacity of 4096 and 100 bytes available, sizes[1]
				// becomes 100 while all 4096 bytes of the managed buffer are copied to native
				// memory. An unknown id leaves s null, so Read throws and the generic catch
				// reports code -1.
				byte[] b = new byte[*(sizes + 1)];
				*(sizes + 1) = s.Read(b, 0, b.Length);
				Marshal.Copy(b, 0, *(parameters + 1), b.Length);
				break;
			}
			case 501: {
				// ^Stream.Write
				Stream s = mount.GetStreamByHandle(*parameters);
				// sizes[1] gives the number of bytes to take from the native buffer, and after the
				// write it is set back to that same count.
				byte[] b = new byte[*(sizes + 1)];
				Marshal.Copy(*(parameters + 1), b, 0, *(sizes + 1));
				s.Write(b, 0, b.Length);
				*(sizes + 1) = b.Length;
				break;
			}
			case 502: {
				// ^Stream.Seek
				Stream s = mount.GetStreamByHandle(*parameters);
				// Parameter 1 points at a 64-bit offset and parameter 2 at a 32-bit SeekOrigin
				// value (0 Begin, 1 Current, 2 End). The new position from Seek overwrites the
				// offset slot, so native code reads the result from the same place it passed the
				// offset.
				Int64 offset = Marshal.ReadInt64(*(parameters + 1));
				SeekOrigin origin = (SeekOrigin) Marshal.ReadInt32(*(parameters + 2));
				Marshal.WriteInt64(*(parameters + 1), s.Seek(offset, origin));
				break;
			}
			case 503: {
				// ^Stream.Flush
				Stream s = mount.GetStreamByHandle(*parameters);
				// For an unknown id, s is null and this call throws, which is reported with code
				// -1.
				s.Flush();
				break;
			}
			case 504: {
				// ^Stream.Close
				Stream s = mount.GetStreamByHandle(*parameters);
				// Close is the only stream case that accepts an unknown id; in that case it does
				// nothing.
				if (s != null) {
					s.Close();
				}
				break;
			}
			// Runs no code, and the entry in streams is left as it is.
			case 505: {
				// ^Stream.Destroy
				break;
			}
			// The length is written back as a 64-bit value into the slot that parameter 1 points
			// to.
			case 506: {
				// ^Stream.Size
				Stream s = mount.GetStreamByHandle(*parameters);
				Marshal.WriteInt64(*(parameters + 1), s.Length);
				break;
			}
		}
		} catch (FuseException ex) {
			// A FuseException keeps its own code, while any other exception is reported with code
			// -1 and its message.
			mount.ReportError(ex);
		} catch (Exception ex) {
			mount.ReportError(new FuseException(-1, ex.Message));
		} finally {
			System.Threading.Thread.EndThreadAffinity();
		}
		// A handler reports failure by calling ReportError, and that code is returned here to
		// native code. An exception thrown by a handler is reported the same way.
		return mount.GetEventErrorCode(mount.handle);
	}

/// <summary>
/// Reads the native code page from property 8000 and returns the .NET body name of that encoding.
/// Example: code page 0 on Linux becomes 28591 and yields "iso-8859-1", while on Windows 0 goes to
/// Encoding.GetEncoding unchanged. Any failure, including an unsupported code page, returns null,
/// and DecodeCString replaces null with utf-8.
/// </summary>
internal unsafe String GetEncodingName() {
		if (handle == IntPtr.Zero) {
			return null;
		}

		try {
				// CP_ACP = 0
				int codePage = GetIntFn(handle, 8000, 0, 0, null);
				// ISO-8859-1
				if ((codePage == 0) && IsUnixLike()) { codePage = 28591; }
				return System.Text.Encoding.GetEncoding(codePage).BodyName;
		}
		catch {
			return null;
		}
	}

/// <summary>
/// The getters below share this pattern. They return a default when no native object exists, call
/// Get, and then read the last-error code, because the Get return value is the property value and
/// cannot also carry an error. A nonzero code becomes a FuseException with the native message. Here
/// the value is a pointer read as ANSI text, and a zero pointer yields null.
/// </summary>
internal unsafe String GetLibraryInfo() {
	if (handle == IntPtr.Zero) { return null; }
	IntPtr ptr = GetPointerFn(handle, 8001, 0, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return Marshal.PtrToStringAnsi(ptr);
}

/// <summary>
/// The setters below share this pattern. The Set call itself returns the error code, and a nonzero
/// code throws with the last-error message. With no native object the value is dropped without an
/// error.
/// </summary>
internal void SetLibraryInfo(String value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetStringFn(handle, 8001, 0, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Property 1, read with no index.
/// </summary>
internal unsafe int GetMountFlag() {
	if (handle == IntPtr.Zero) { return 0; }
	int value = GetIntFn(handle, 1, 0, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetMountFlag(int value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetIntFn(handle, 1, 0, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Property 2, read at the given array index.
/// </summary>
internal unsafe int GetIndexedFlag(int index) {
	if (handle == IntPtr.Zero) { return 0; }
	int value = GetIntFn(handle, 2, index, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetIndexedFlag(int index, int value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetIntFn(handle, 2, index, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Boolean property 3, read at an index through the bool binding.
/// </summary>
internal unsafe bool GetIndexedToggle(int index) {
	if (handle == IntPtr.Zero) { return false; }
	bool value = GetBoolFn(handle, 3, index, 0, null);;
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetIndexedToggle(int index, bool value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetBoolFn(handle, 3, index, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Property 4, read at an index.
/// </summary>
internal unsafe int GetIndexedCount(int index) {
	if (handle == IntPtr.Zero) { return 0; }
	int value = GetIntFn(handle, 4, index, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetIndexedCount(int index, int value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetIntFn(handle, 4, index, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Text properties use two ids: on unix-like systems id 5 is read as ANSI, and on Windows id 10005
/// is read through the Unicode binding as UTF-16. The same IsUnixLike test then picks the decoding,
/// so the binding and the decoding match. With no native object this returns an empty string, not
/// null.
/// </summary>
internal unsafe String GetIndexedText(int index) {
	if (handle == IntPtr.Zero) { return ""; }
	IntPtr ptr = IsUnixLike() ? GetPointerFn(handle, 5, index, 0, null) : GetPointerUniFn(handle, 10005, index, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	if (IsUnixLike()) {
		return Marshal.PtrToStringAnsi(ptr);
	} else {
		return Marshal.PtrToStringUni(ptr);
	}
}

/// <summary>
/// Mirrors GetIndexedText: id 5 with an ANSI string on unix-like systems, and 10005 with a UTF-16
/// string on Windows.
/// </summary>
internal void SetIndexedText(int index, String value) {
	if (handle == IntPtr.Zero) { return; }
	int code = IsUnixLike() ? SetStringFn(handle, 5, index, value, 0) : SetStringUniFn(handle, 10005, index, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Property 6, read with no index.
/// </summary>
internal unsafe int GetOptionValue() {
	if (handle == IntPtr.Zero) { return 0; }
	int value = GetIntFn(handle, 6, 0, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetOptionValue(int value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetIntFn(handle, 6, 0, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Properties 7 (int) and 8 (bool) are both read by index through the same getter pattern.
/// </summary>
internal unsafe int GetLimitValue(int index) {
	if (handle == IntPtr.Zero) { return 0; }
	int value = GetIntFn(handle, 7, index, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetLimitValue(int index, int value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetIntFn(handle, 7, index, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

internal unsafe bool IsLimitEnabled(int index) {
	if (handle == IntPtr.Zero) { return false; }
	bool value = GetBoolFn(handle, 8, index, 0, null);;
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetLimitEnabled(int index, bool value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetBoolFn(handle, 8, index, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Property 9, read at an index.
/// </summary>
internal unsafe int GetTimeoutValue(int index) {
	if (handle == IntPtr.Zero) { return 0; }
	int value = GetIntFn(handle, 9, index, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetTimeoutValue(int index, int value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetIntFn(handle, 9, index, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Same two-id scheme as GetIndexedText, with ids 10 and 10010.
/// </summary>
internal unsafe String GetTimeoutLabel(int index) {
	if (handle == IntPtr.Zero) { return ""; }
	IntPtr ptr = IsUnixLike() ? GetPointerFn(handle, 10, index, 0, null) : GetPointerUniFn(handle, 10010, index, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	if (IsUnixLike()) {
		return Marshal.PtrToStringAnsi(ptr);
	} else {
		return Marshal.PtrToStringUni(ptr);
	}
}

internal void SetTimeoutLabel(int index, String value) {
	if (handle == IntPtr.Zero) { return; }
	int code = IsUnixLike() ? SetStringFn(handle, 10, index, value, 0) : SetStringUniFn(handle, 10010, index, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Property 11, read with no index through the bool binding.
/// </summary>
internal unsafe bool IsAutoMode() {
	if (handle == IntPtr.Zero) { return false; }
	bool value = GetBoolFn(handle, 11, 0, 0, null);;
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetAutoMode(bool value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetBoolFn(handle, 11, 0, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Reads property 12 through the GetIntAlt binding, which imports the same native Get entry point
/// with the same signature as GetIntFn.
/// </summary>
internal unsafe int GetRetryCount() {
	if (handle == IntPtr.Zero) { return 0; }
	int value = GetIntAltFn(handle, 12, 0, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetRetryCount(int value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetIntAltFn(handle, 12, 0, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// Property 13, read with no index.
/// </summary>
internal unsafe int GetBufferSize() {
	if (handle == IntPtr.Zero) { return 0; }
	int value = GetIntFn(handle, 13, 0, 0, null);
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return value;
}

internal void SetBufferSize(int value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetIntFn(handle, 13, 0, value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

/// <summary>
/// The 64-bit value comes back through the pointer to ret, and the return value is ignored. ret
/// starts at 0, so a call that writes nothing and sets no error code returns 0.
/// </summary>
internal unsafe Int64 GetTimestamp() {
	if (handle == IntPtr.Zero) { return (Int64) 0L; }
	Int64 ret = 0L;
	GetInt64Fn(handle, 14, 0, 0, &ret);;
	int code = GetLastErrorCodeFn(handle);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
	return ret;
}

/// <summary>
/// value is passed by reference, so native code reads it from the address of this parameter.
/// </summary>
internal void SetTimestamp(Int64 value) {
	if (handle == IntPtr.Zero) { return; }
	int code = SetInt64Fn(handle, 14, 0, ref value, 0);
	if (code != 0) {
		throw new FuseException(code, GetLastErrorText(handle));
	}
}

		/// <summary>
		/// Both objects are created at the end of the constructor, so they exist for any instance
		/// whose constructor returned.
		/// </summary>
		private FuseSession session;
		internal FuseSession GetSession() {
			return session;
		}
		private FuseConfig config;
		internal FuseConfig GetConfig() {
			return config;
		}
		
    /**
    	verify if the required native library is available on the system
    */
    private bool IsNativeLibraryAvailable() {
      // Probes the library by calling a Set entry point from LibLinuxAlt with a zero object
      // pointer. Only DllNotFoundException counts as missing. Any other exception, such as
      // EntryPointNotFoundException or a failure inside the native call, still returns true.
      try {
		  SetStringLinuxAlt(IntPtr.Zero, 8007, 0, "", 0);
      }
      catch (System.DllNotFoundException) {
        return false;
      }
      catch (System.Exception) { }
      return true;
    }

	// Converts a NULL-terminated C-string to a .Net string using the current codepage
	private unsafe String DecodeCString(IntPtr ptr) {
		// A zero pointer gives an empty string here, whereas Marshal.PtrToStringAnsi returns null
		// for it.
		if (ptr == IntPtr.Zero) { return ""; }
		String name = GetEncodingName();
		if (name == null) { name = "utf-8"; }
		int length = 0;
		// Counts bytes up to the first NUL, so the terminator is not copied; for example, "ab"
		// followed by NUL gives length 2.
		for (byte* p = (byte*) ptr; *(p + length) != 0; length++);
		if (length == 0) { return string.Empty; }
		byte[] buf = new byte[length];
		Marshal.Copy(ptr, buf, 0, length);
		String s;
		// Decoding uses the native code page when GetEncodingName succeeds and utf-8 otherwise. If
		// the encoding name is not recognised, the string is re-read as ANSI from the original
		// pointer.
		try {
			s = System.Text.Encoding.GetEncoding(name).GetString(buf);
		}
		catch (Exception) {
			s = Marshal.PtrToStringAnsi(ptr);
		}

		return s;
	}

	/// <summary>
	/// Delegate types for the static binding fields. Each one matches the parameter list of an
	/// import group above, so the constructor can assign any of the five library variants to the
	/// same field.
	/// </summary>
	public unsafe delegate int GetIntAltDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	public delegate int SetIntAltDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
	public delegate int SetStringUniDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);
	public delegate IntPtr EvtStrDelegate(IntPtr pEvtStr, int id, string pVal, int opt);
	public unsafe delegate int InvokeMethodDelegate(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);
	public unsafe delegate int GetIntDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	public delegate int SetIntDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
	public delegate int CheckIndexDelegate(IntPtr pObj, int propid, int arridx);
	public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);
	public unsafe delegate IntPtr GetPointerDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	public delegate IntPtr EvtStrUniDelegate(IntPtr pEvtStr, int id, string pVal, int opt);
	public unsafe delegate IntPtr GetPointerSizeDelegate(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
	/// <summary>
	/// lpOemKey is the string argument the constructor passes as null, and opts receives the
	/// Windows flag.
	/// </summary>
	public delegate IntPtr CreateDelegate(FuseSink pSink, IntPtr pContext, string lpOemKey, int opts);
	public unsafe delegate IntPtr GetInt64Delegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);
	public delegate int SetBoolDelegate(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
	public delegate int SetLastErrorDelegate(IntPtr pObj, int code, String message);
	public delegate int SetEventErrorDelegate(IntPtr pObj, int code, String message);
	public delegate IntPtr GetLastErrorDelegate(IntPtr pObj);
	/// <summary>
	/// val is passed by ref, as in the SetInt64 imports, so native code receives a pointer to the
	/// 64-bit value.
	/// </summary>
	public delegate int SetInt64Delegate(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);
	public delegate int SetStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);
	public delegate int DestroyDelegate(IntPtr pObj);
	public unsafe delegate IntPtr GetPointerUniDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	public unsafe delegate bool GetBoolDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
	public delegate int SetPointerDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);
	public delegate int GetEventErrorCodeDelegate(IntPtr pObj);
	public delegate int GetLastErrorCodeDelegate(IntPtr pObj);
}
}

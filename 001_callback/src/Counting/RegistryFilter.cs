/*
 * Wraps a native registry-filtering object in a managed class. The constructor picks one of five
 * groups of P/Invoke bindings by platform, stores them in shared static delegate fields, and
 * creates the native object with a callback and a GCHandle to itself. Property wrappers pass a
 * numeric property id to the bound Get and Set functions and turn a nonzero native error code into
 * a RegistryException that carries the native message. Native code calls back into
 * HandleRegistryCallback, which finds the instance again, forwards numbered events to the event
 * sink, and serves stream read, write, seek, flush, close and length requests. Exceptions raised
 * there are stored as the native event error rather than thrown into native code, and that error's
 * code becomes the callback's return value.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using static Counting.RegistryFilter;


namespace Counting
{
    internal partial class RegistryFilter : IDisposable
    {

        // Constants

        private const string WindowsLibrary = "cydavik22";
        /// <summary>
        /// Library names for the DllImport groups below, one group per platform. P/Invoke loads a
        /// library only on the first call into it, so only the group the constructor selects is
        /// loaded. The exception is IsLibraryAvailable, which probes through the generic group.
        /// </summary>
        private const string LinuxLibrary = "libcydavik.so.22.0";
        private const string GenericLibrary = "cydavik";
        private const string MacLibrary = "libcydavik.22.0.dylib";
        /// <summary>
        /// __Internal makes Mono-based runtimes resolve the entry points from the running
        /// executable itself rather than from a separate library file. The constructor uses this
        /// group on iOS, where the native code is linked statically.
        /// </summary>
        private const string InternalLibrary = "__Internal";



        // Global Static Variables

        public static CreateDelegate CreateFunc;
        /// <summary>
        /// Every instance shares these static delegates, and every constructor call overwrites them
        /// with the bindings for the detected platform. They are null until the first instance is
        /// constructed, so any static use before that, such as DispatchStringEvent, fails with a
        /// NullReferenceException. Because every call goes through these fields, the wrappers never
        /// need to branch on platform again.
        /// </summary>
        public static DestroyDelegate DestroyFunc;
        public static CheckIndexDelegate CheckIndexFunc;
        public static GetIntegerDelegate GetIntegerFunc;
        public static GetIntegerIndexedDelegate GetIntegerIndexedFunc;
        public static GetIntegerAlternateDelegate GetIntegerAlternateFunc;
        public static GetInt64Delegate GetInt64Func;
        public static GetBooleanDelegate GetBooleanFunc;
        public static GetStringDelegate GetStringFunc;
        public static GetUnicodeStringDelegate GetUnicodeStringFunc;
        public static GetStringLengthDelegate GetStringLengthFunc;
        public static SetIntegerDelegate SetIntegerFunc;
        public static SetIntegerIndexedDelegate SetIntegerIndexedFunc;
        public static SetIntegerValueDelegate SetIntegerValueFunc;
        public static SetObjectDelegate SetObjectFunc;
        public static SetInt64Delegate SetInt64Func;
        public static SetBooleanDelegate SetBooleanFunc;
        public static SetStringDelegate SetStringFunc;
        public static SetStringAlternateDelegate SetStringAlternateFunc;
        public static SetPointerDelegate SetPointerFunc;
        public static DoDelegate DoFunc;
        public static EvtStrAnsiDelegate EvtStrAnsiFunc;
        public static EvtStrUnicodeDelegate EvtStrUnicodeFunc;
        public static GetLastErrorCodeDelegate GetLastErrorCodeFunc;
        public static GetLastErrorDelegate GetLastErrorFunc;
        public static SetLastErrorDelegate SetLastErrorFunc;
        public static GetEventErrorCodeDelegate GetEventErrorCodeFunc;
        public static GetEventErrorDelegate GetEventErrorFunc;
        public static SetEventErrorDelegate SetEventErrorFunc;
        // Instance Variables

        private GCHandle selfHandle;
        /// <summary>
        /// Receives the forwarded registry events. The constructor casts it from the owner
        /// argument, and HandleRegistryCallback drops every event, returning 0, while it is null.
        /// </summary>
        private RegistryEventSink eventSink;
        private bool disposed;

        /// <summary>
        /// Helper objects built at the very end of the constructor, after the native object exists,
        /// each with a back reference to this instance. The three accessors near the end of the
        /// class hand them out.
        /// </summary>
        private EventRelay eventRelay;
        private StreamOperations streamOperations;
        private SecurityOperations securityOperations;

        /// <summary>
        /// Public fields that the constructor sets to defaults; SetProductName and
        /// SetProductVersion overwrite them. Nothing in the native binding path reads them.
        /// </summary>
        public string ProductName;
        public string ProductVersion;
        /// <summary>
        /// Handle to the native object returned by CreateFunc. While it is IntPtr.Zero, each
        /// property wrapper returns a default (0, false, null or an empty string) or ignores the
        /// set, without calling native code.
        /// </summary>
        private IntPtr nativeObject;
        /// <summary>
        /// Keeps the delegate that was marshaled to native code as a function pointer reachable for
        /// as long as this instance lives. If only native code held it, the garbage collector could
        /// reclaim the delegate and later callbacks would jump into freed thunks.
        /// </summary>
        private RegistryCallback nativeCallback;
        /// <summary>
        /// Flag stored by SetEnabled and returned by IsEnabled. The constructor starts it at true.
        /// </summary>
        private bool enabled;




        // Static Native Wrappers

private bool IsLibraryAvailable()
{
  try
  {
    // Setting a property on a null object will allow us to verify the library's presence.

    GenericSetString(IntPtr.Zero, 8007, 0, "", 0);
  }
  catch (System.DllNotFoundException)
  {
    return false;
  }
  catch (Exception)
  {
    // Ignore
  }

  // Reached both when the probe call returns normally and when it throws anything other than
  // DllNotFoundException. That includes EntryPointNotFoundException from a library that loads but
  // lacks the entry point, which also gives true.
  return true;
}



        /// <summary>
        /// Windows bindings. Many externs below share one Get or Set entry point and differ only in
        /// their managed signature. The native function takes an object handle, a property id, an
        /// array index, a size or value argument and a 64-bit pointer. The declared return type
        /// (int, IntPtr or bool) decides how the native result is read, so it must match what the
        /// native side returns for the property id that callers pass.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr WindowsCreate(RegistryCallback pSink, IntPtr pContext, string lpOemKey, int opts);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Destroy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsDestroy(IntPtr pObj);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_CheckIndex", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsCheckIndex(IntPtr pObj, int propid, int arridx);

        /// <summary>
        /// Plain integer getter whose result is the return value. Callers pass 0 and a null pointer
        /// for the last two arguments. Because a returned 0 can be a real value, callers then read
        /// the last-error code on its own to tell success from failure.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int WindowsGetInteger(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int WindowsGetIntegerIndexed(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int WindowsGetIntegerAlternate(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        /// <summary>
        /// Int64 getter. The native return is declared IntPtr and callers discard it, because the
        /// value is written through pllVal instead. pllVal must point to a live 64-bit slot, and
        /// the wrappers use the address of a stack local.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr WindowsGetInt64(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        /// <summary>
        /// With default marshaling a bool return is read as a 4-byte Win32 BOOL, so any nonzero
        /// native value comes back as true.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern bool WindowsGetBoolean(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        /// <summary>
        /// Returns a pointer to a native ANSI string. The wrappers convert it with
        /// Marshal.PtrToStringAnsi and do not free it, so the native side keeps ownership of that
        /// memory.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr WindowsGetString(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        /// <summary>
        /// Same entry point, declared with CharSet.Unicode. On Windows the wrappers pair it with
        /// property ids offset by 10000 and read the returned pointer with Marshal.PtrToStringUni.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr WindowsGetUnicodeString(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        /// <summary>
        /// Length variant of the shared getter. Here the size argument is a pointer, so the native
        /// side can write a byte count back next to the returned data pointer.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr WindowsGetStringLength(IntPtr pObj, int propid, int arridx, int* cbVal, Int64* pllVal);

        /// <summary>
        /// Setters return a status code directly: 0 means success, and any other value is an error
        /// code that GetLastErrorText can describe. The Integer, IntegerIndexed and IntegerValue
        /// setters have the same signature and bind the same entry point.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsSetInteger(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsSetIntegerIndexed(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsSetIntegerValue(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        /// <summary>
        /// Passes val using the runtime's default marshaling for System.Object parameters.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsSetObject(IntPtr pObj, int propid, int arridx, object val, int cbVal);

        /// <summary>
        /// The Int64 value goes by reference, so the native side receives a pointer to the 64-bit
        /// value rather than the value itself. Wrappers pass their own parameter with ref, which
        /// leaves the caller's variable untouched.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsSetInt64(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);

        /// <summary>
        /// By default a bool parameter marshals as a 4-byte BOOL: true becomes 1 and false becomes
        /// 0.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsSetBoolean(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

        /// <summary>
        /// ANSI string setter. The Unicode twin below binds the same entry point with UTF-16
        /// marshaling, and the Windows wrappers call that twin with property ids offset by 10000.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsSetString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsSetUnicodeString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int WindowsSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_Do", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int WindowsDo(IntPtr pObj, int methid, int cparam, System.IntPtr* param, int* cbparam, Int64* pllVal);

        /// <summary>
        /// Event-string accessors that DispatchStringEvent calls. The ANSI and Unicode declarations
        /// bind one entry point and differ only in how pVal is marshaled.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr WindowsEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr WindowsEvtStrUnicode(IntPtr pEvtStr, int id, string pVal, int opt);

        /// <summary>
        /// Linux bindings, with the same entry points and signatures as the Windows group but
        /// loaded from the Linux library name. The constructor checks for Linux before any other
        /// platform.
        /// </summary>
        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr LinuxCreate(RegistryCallback pSink, IntPtr pContext, string lpOemKey, int opts);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Destroy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxDestroy(IntPtr pObj);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_CheckIndex", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxCheckIndex(IntPtr pObj, int propid, int arridx);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int LinuxGetInteger(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int LinuxGetIntegerIndexed(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int LinuxGetIntegerAlternate(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr LinuxGetInt64(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern bool LinuxGetBoolean(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr LinuxGetString(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr LinuxGetUnicodeString(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr LinuxGetStringLength(IntPtr pObj, int propid, int arridx, int* cbVal, Int64* pllVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxSetInteger(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxSetIntegerIndexed(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxSetIntegerValue(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxSetObject(IntPtr pObj, int propid, int arridx, object val, int cbVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxSetInt64(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxSetBoolean(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxSetString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxSetUnicodeString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int LinuxSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_Do", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int LinuxDo(IntPtr pObj, int methid, int cparam, System.IntPtr* param, int* cbparam, Int64* pllVal);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr LinuxEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr LinuxEvtStrUnicode(IntPtr pEvtStr, int id, string pVal, int opt);

        /// <summary>
        /// Generic Unix bindings, chosen for a Unix platform that is not Linux. IsLibraryAvailable
        /// also calls GenericSetString directly.
        /// </summary>
        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr GenericCreate(RegistryCallback pSink, IntPtr pContext, string lpOemKey, int opts);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Destroy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericDestroy(IntPtr pObj);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_CheckIndex", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericCheckIndex(IntPtr pObj, int propid, int arridx);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int GenericGetInteger(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int GenericGetIntegerIndexed(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int GenericGetIntegerAlternate(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr GenericGetInt64(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern bool GenericGetBoolean(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr GenericGetString(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr GenericGetUnicodeString(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr GenericGetStringLength(IntPtr pObj, int propid, int arridx, int* cbVal, Int64* pllVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericSetInteger(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericSetIntegerIndexed(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericSetIntegerValue(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericSetObject(IntPtr pObj, int propid, int arridx, object val, int cbVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericSetInt64(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericSetBoolean(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericSetString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericSetUnicodeString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GenericSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_Do", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int GenericDo(IntPtr pObj, int methid, int cparam, System.IntPtr* param, int* cbparam, Int64* pllVal);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr GenericEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr GenericEvtStrUnicode(IntPtr pEvtStr, int id, string pVal, int opt);

        /// <summary>
        /// macOS bindings, loaded from the versioned dylib name and chosen after the Linux and
        /// generic Unix checks fail.
        /// </summary>
        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr MacCreate(RegistryCallback pSink, IntPtr pContext, string lpOemKey, int opts);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Destroy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacDestroy(IntPtr pObj);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_CheckIndex", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacCheckIndex(IntPtr pObj, int propid, int arridx);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int MacGetInteger(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int MacGetIntegerIndexed(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int MacGetIntegerAlternate(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr MacGetInt64(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern bool MacGetBoolean(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr MacGetString(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr MacGetUnicodeString(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr MacGetStringLength(IntPtr pObj, int propid, int arridx, int* cbVal, Int64* pllVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacSetInteger(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacSetIntegerIndexed(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacSetIntegerValue(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacSetObject(IntPtr pObj, int propid, int arridx, object val, int cbVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacSetInt64(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacSetBoolean(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacSetString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacSetUnicodeString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int MacSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_Do", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int MacDo(IntPtr pObj, int methid, int cparam, System.IntPtr* param, int* cbparam, Int64* pllVal);

        [DllImport(MacLibrary, EntryPoint="CydaVik_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr MacEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);

        [DllImport(MacLibrary, EntryPoint="CydaVik_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr MacEvtStrUnicode(IntPtr pEvtStr, int id, string pVal, int opt);

        /// <summary>
        /// Bindings resolved from the executable itself, chosen by the constructor on iOS.
        /// </summary>
        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Create", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr InternalCreate(RegistryCallback pSink, IntPtr pContext, string lpOemKey, int opts);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Destroy", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalDestroy(IntPtr pObj);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_CheckIndex", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalCheckIndex(IntPtr pObj, int propid, int arridx);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int InternalGetInteger(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int InternalGetIntegerIndexed(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int InternalGetIntegerAlternate(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr InternalGetInt64(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern bool InternalGetBoolean(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr InternalGetString(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr InternalGetUnicodeString(IntPtr pObj, int propid, int arridx, int cbVal, Int64* pllVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Get", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern IntPtr InternalGetStringLength(IntPtr pObj, int propid, int arridx, int* cbVal, Int64* pllVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalSetInteger(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalSetIntegerIndexed(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalSetIntegerValue(IntPtr pObj, int propid, int arridx, int val, int cbVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalSetObject(IntPtr pObj, int propid, int arridx, object val, int cbVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalSetInt64(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalSetBoolean(IntPtr pObj, int propid, int arridx, bool val, int cbVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalSetString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalSetUnicodeString(IntPtr pObj, int propid, int arridx, string val, int cbVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Set", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int InternalSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_Do", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static unsafe extern int InternalDo(IntPtr pObj, int methid, int cparam, System.IntPtr* param, int* cbparam, Int64* pllVal);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Ansi, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr InternalEvtStrAnsi(IntPtr pEvtStr, int id, string pVal, int opt);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_EvtStr", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern IntPtr InternalEvtStrUnicode(IntPtr pEvtStr, int id, string pVal, int opt);

        /// <summary>
        /// Error-state accessors, one set per library. The native object keeps two separate error
        /// slots. The last error is read by the property wrappers after each Get or Set. The event
        /// error is written by SyncLastError and its code is returned to native code by
        /// HandleRegistryCallback.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WindowsGetLastErrorCode(IntPtr pObj);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr WindowsGetLastError(IntPtr pObj);

        /// <summary>
        /// Sets the error code and message in a single call. SetLastErrorFunc is bound to the
        /// matching function in each group.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WindowsSetLastErrorAndCode(IntPtr pObj, int code, string message);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WindowsGetEventErrorCode(IntPtr pObj);

        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr WindowsGetEventError(IntPtr pObj);

        /// <summary>
        /// Event-error setter that SyncLastError uses to record callback failures, or to clear them
        /// with code 0 and a null message.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="CydaVik_CBRegistry_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WindowsSetEventErrorAndCode(IntPtr pObj, int code, string message);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxGetLastErrorCode(IntPtr pObj);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr LinuxGetLastError(IntPtr pObj);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetLastErrorAndCode(IntPtr pObj, int code, string message);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxGetEventErrorCode(IntPtr pObj);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr LinuxGetEventError(IntPtr pObj);

        [DllImport(LinuxLibrary, EntryPoint="CydaVik_CBRegistry_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetEventErrorAndCode(IntPtr pObj, int code, string message);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int GenericGetLastErrorCode(IntPtr pObj);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr GenericGetLastError(IntPtr pObj);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int GenericSetLastErrorAndCode(IntPtr pObj, int code, string message);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int GenericGetEventErrorCode(IntPtr pObj);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr GenericGetEventError(IntPtr pObj);

        [DllImport(GenericLibrary, EntryPoint="CydaVik_CBRegistry_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int GenericSetEventErrorAndCode(IntPtr pObj, int code, string message);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacGetLastErrorCode(IntPtr pObj);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr MacGetLastError(IntPtr pObj);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetLastErrorAndCode(IntPtr pObj, int code, string message);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacGetEventErrorCode(IntPtr pObj);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr MacGetEventError(IntPtr pObj);

        [DllImport(MacLibrary, EntryPoint="CydaVik_CBRegistry_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetEventErrorAndCode(IntPtr pObj, int code, string message);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int InternalGetLastErrorCode(IntPtr pObj);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr InternalGetLastError(IntPtr pObj);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int InternalSetLastErrorAndCode(IntPtr pObj, int code, string message);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int InternalGetEventErrorCode(IntPtr pObj);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr InternalGetEventError(IntPtr pObj);

        [DllImport(InternalLibrary, EntryPoint="CydaVik_CBRegistry_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int InternalSetEventErrorAndCode(IntPtr pObj, int code, string message);

        /// <summary>
        /// Functions from the system crypto, ssl and zlib libraries, called by
        /// InitializeMonoLibraries. Each call makes the runtime find and load that library the
        /// first time it runs.
        /// </summary>
        [DllImport("crypto")]
        protected static extern void X509_TRUST_cleanup();

        [DllImport("ssl")]
        protected static extern void SSL_load_error_strings();

        [DllImport("libz")]
        protected static extern int inflateEnd(IntPtr Param0);




        // Wrappers

        private void ClearState()
        {


        }
        /// <summary>
        /// Converts a DateTime to a UTC file-time tick count and returns 0 for any moment before
        /// 1601. DateTime.ToFileTimeUtc throws ArgumentOutOfRangeException for such dates, so the
        /// guard keeps out-of-range input from throwing. A local time is judged by its UTC
        /// equivalent, so a local value just after midnight on 1 January 1601 in a zone ahead of
        /// UTC still maps to 0.
        /// </summary>
        private static long ToFileTime(DateTime dt)
        {
            // The outer test admits every Local value, plus Utc or Unspecified values whose own
            // year is before 1601. Utc or Unspecified values from 1601 onward skip straight to the
            // conversion.
            if (dt.Kind == DateTimeKind.Local || dt.Year < 1601)
            {
                // Returns 0 for a non-Local value with a year before 1601, or for a Local value
                // that lands before 1601 once converted to UTC. For example, DateTime(1600, 6, 1)
                // with Kind Unspecified returns 0.
                if (dt.Kind != DateTimeKind.Local || dt.ToUniversalTime().Year < 1601)
                {
                    return 0;
                }
            }
            // ToFileTimeUtc converts Local values to UTC first and treats Utc and Unspecified
            // values as already being in UTC.
            return dt.ToFileTimeUtc();
        }

        public void SetProductName(string val)
        {
            this.ProductName = val;
        }

        public void SetProductVersion(string val)
        {
            this.ProductVersion = val;
        }



        /// <summary>
        /// Sends an event-string request to one of the two native accessors, chosen by opt. opt 1
        /// uses the ANSI binding and opt 2 the Unicode binding. The same opt value is also passed
        /// to native code. Being static, it uses whichever bindings the most recent constructor
        /// installed.
        /// </summary>
        internal static IntPtr DispatchStringEvent(IntPtr pEvtStr, int id, string pVal, int opt)
        {
            switch(opt) {
                case 1:
                    IntPtr toReturn = EvtStrAnsiFunc(pEvtStr, id, pVal, opt);
                    return toReturn;
                case 2:
                    toReturn = EvtStrUnicodeFunc(pEvtStr, id, pVal, opt);
                    return toReturn;
            }
            // Any opt other than 1 or 2 ends here with error code -1, after no native call has
            // been made.
            throw new RegistryException(-1, "Fatal error: invalid EvtStr option.");
        }

        /// <summary>
        /// Reads the native last-error message for pObj and returns it as a managed string. The
        /// wrappers call this straight after a failing Get or Set, so the text describes that
        /// failure.
        /// </summary>
        private string GetLastErrorText(IntPtr pObj)
        {
            return string.Copy(Marshal.PtrToStringAnsi(GetLastErrorFunc(pObj)));
        }

        private int GetLastErrorCode(IntPtr pObj)
        {
            return GetLastErrorCodeFunc(pObj);
        }

        /// <summary>
        /// Reads the native event-error message, the slot that SyncLastError writes, and returns it
        /// as a managed string. GetLastException uses it to build the exception.
        /// </summary>
        private string GetEventErrorText(IntPtr pObj)
        {
            return string.Copy(Marshal.PtrToStringAnsi(GetEventErrorFunc(pObj)));
        }

        private int GetEventErrorCode(IntPtr pObj)
        {
            return GetEventErrorCodeFunc(pObj);
        }

        /// <summary>
        /// Copies an exception's code and message into the native event-error slot. Native code
        /// then sees the failure through that slot and through HandleRegistryCallback's return
        /// value, instead of receiving a managed exception. Passing null clears the slot.
        /// </summary>
        public void SyncLastError(RegistryException toThrow)
        {
            if (null == toThrow)
            {
                // Code 0 with a null message is the cleared state, and GetLastException treats a
                // code of 0 as no pending error.
                SetEventErrorFunc(this.nativeObject, 0, null);
            }
            else
            {
                // Both the code and the message come from the exception, so a managed failure
                // wrapped with -1 keeps its original message text.
                SetEventErrorFunc(this.nativeObject, toThrow.GetErrorCode(), toThrow.GetErrorMessage());
            }
        }
        /// <summary>
        /// Turns a pending native event error into a managed throw. It reads the stored error and,
        /// if there is one, clears the slot before throwing it, so the same error is not raised a
        /// second time by a later check.
        /// </summary>
        private void ThrowPendingEventError()
        {
            RegistryException toThrow = GetLastException();
            if (null != toThrow)
            {
                // The slot must be cleared here because the throw on the next line leaves the
                // method, and no clearing code could run after it.
                SyncLastError(null);
                throw toThrow;
            }
        }

        /// <summary>
        /// Builds an exception from the native event-error slot, or returns null when there is no
        /// error. It also returns null when no native object exists. For example, a stored code of
        /// -1 with message "x" gives new RegistryException(-1, "x"). Any code other than 0 counts
        /// as an error, negative codes included.
        /// </summary>
        protected RegistryException GetLastException()
        {
            if (nativeObject == IntPtr.Zero)
                return null;
            int code = GetEventErrorCode(nativeObject);
            if (code != 0)
                return new RegistryException(code, GetEventErrorText(nativeObject));
            else
                return null;
        }

        public void SetEnabled(bool val)
        {
            this.enabled = val;
        }

        public bool IsEnabled()
        {
            return enabled;
        }

        /// <summary>
        /// Sets up the instance in a fixed order: managed defaults first, then platform bindings,
        /// then the self handle, then the native object, then the key, and finally the helper
        /// objects. The bindings must be assigned before CreateFunc is called, and the native
        /// object must exist before the key is set or the helpers are created.
        /// </summary>
        public unsafe RegistryFilter(object owner, object sink, string lpOemKey)
        {
            // Defaults that SetProductName and SetProductVersion can later overwrite. nativeObject
            // starts at zero, so the wrappers stay inert if construction stops before creation
            // succeeds.
            this.ProductName = "CydaVik";
            this.ProductVersion = "0";
            this.nativeObject = IntPtr.Zero;
            // Wraps the static HandleRegistryCallback in a delegate and stores it in a field. The
            // marshaled function pointer that CreateFunc receives stays valid only as long as that
            // delegate is reachable.
            this.nativeCallback = new RegistryCallback(HandleRegistryCallback);
            this.enabled = true;
            // Lookup table from stream id to Stream, used by the stream requests in
            // HandleRegistryCallback. It is created before the native object exists, because the
            // callback can run as soon as that object does.
            this.streams = new Dictionary<int, System.IO.Stream>();

       // Platform detection runs in a fixed order: Linux first, then any other Unix, then macOS,
       // then iOS, and anything else gets the Windows bindings. Each branch assigns all 28 static
       // delegates from its own group, so every call after this goes to one library.
       if (PlatformSupport.Platform.IsLinux()) {
          CreateFunc = LinuxCreate;
          DestroyFunc = LinuxDestroy;
          CheckIndexFunc = LinuxCheckIndex;
          GetIntegerFunc = LinuxGetInteger;
          GetIntegerIndexedFunc = LinuxGetIntegerIndexed;
          GetIntegerAlternateFunc = LinuxGetIntegerAlternate;
          GetInt64Func = LinuxGetInt64;
          GetBooleanFunc = LinuxGetBoolean;
          GetStringFunc = LinuxGetString;
          GetUnicodeStringFunc = LinuxGetUnicodeString;
          GetStringLengthFunc = LinuxGetStringLength;
          SetIntegerFunc = LinuxSetInteger;
          SetIntegerIndexedFunc = LinuxSetIntegerIndexed;
          SetIntegerValueFunc = LinuxSetIntegerValue;
          SetObjectFunc = LinuxSetObject;
          SetInt64Func = LinuxSetInt64;
          SetBooleanFunc = LinuxSetBoolean;
          SetStringFunc = LinuxSetString;
          SetStringAlternateFunc = LinuxSetUnicodeString;
          SetPointerFunc = LinuxSetPointer;
          DoFunc = LinuxDo;
          EvtStrAnsiFunc = LinuxEvtStrAnsi;
          EvtStrUnicodeFunc = LinuxEvtStrUnicode;
          GetLastErrorCodeFunc = LinuxGetLastErrorCode;
          GetLastErrorFunc = LinuxGetLastError;
          SetLastErrorFunc = LinuxSetLastErrorAndCode;
          GetEventErrorCodeFunc = LinuxGetEventErrorCode;
          GetEventErrorFunc = LinuxGetEventError;
          SetEventErrorFunc = LinuxSetEventErrorAndCode;
       }
       else if (PlatformSupport.Platform.IsGenericUnix()) {
          CreateFunc = GenericCreate;
          DestroyFunc = GenericDestroy;
          CheckIndexFunc = GenericCheckIndex;
          GetIntegerFunc = GenericGetInteger;
          GetIntegerIndexedFunc = GenericGetIntegerIndexed;
          GetIntegerAlternateFunc = GenericGetIntegerAlternate;
          GetInt64Func = GenericGetInt64;
          GetBooleanFunc = GenericGetBoolean;
          GetStringFunc = GenericGetString;
          GetUnicodeStringFunc = GenericGetUnicodeString;
          GetStringLengthFunc = GenericGetStringLength;
          SetIntegerFunc = GenericSetInteger;
          SetIntegerIndexedFunc = GenericSetIntegerIndexed;
          SetIntegerValueFunc = GenericSetIntegerValue;
          SetObjectFunc = GenericSetObject;
          SetInt64Func = GenericSetInt64;
          SetBooleanFunc = GenericSetBoolean;
          SetStringFunc = GenericSetString;
          SetStringAlternateFunc = GenericSetUnicodeString;
          SetPointerFunc = GenericSetPointer;
          DoFunc = GenericDo;
          EvtStrAnsiFunc = GenericEvtStrAnsi;
          EvtStrUnicodeFunc = GenericEvtStrUnicode;
          GetLastErrorCodeFunc = GenericGetLastErrorCode;
          GetLastErrorFunc = GenericGetLastError;
          SetLastErrorFunc = GenericSetLastErrorAndCode;
          GetEventErrorCodeFunc = GenericGetEventErrorCode;
          GetEventErrorFunc = GenericGetEventError;
          SetEventErrorFunc = GenericSetEventErrorAndCode;
       }
       else if (PlatformSupport.Platform.IsMacOS()) {
          CreateFunc = MacCreate;
          DestroyFunc = MacDestroy;
          CheckIndexFunc = MacCheckIndex;
          GetIntegerFunc = MacGetInteger;
          GetIntegerIndexedFunc = MacGetIntegerIndexed;
          GetIntegerAlternateFunc = MacGetIntegerAlternate;
          GetInt64Func = MacGetInt64;
          GetBooleanFunc = MacGetBoolean;
          GetStringFunc = MacGetString;
          GetUnicodeStringFunc = MacGetUnicodeString;
          GetStringLengthFunc = MacGetStringLength;
          SetIntegerFunc = MacSetInteger;
          SetIntegerIndexedFunc = MacSetIntegerIndexed;
          SetIntegerValueFunc = MacSetIntegerValue;
          SetObjectFunc = MacSetObject;
          SetInt64Func = MacSetInt64;
          SetBooleanFunc = MacSetBoolean;
          SetStringFunc = MacSetString;
          SetStringAlternateFunc = MacSetUnicodeString;
          SetPointerFunc = MacSetPointer;
          DoFunc = MacDo;
          EvtStrAnsiFunc = MacEvtStrAnsi;
          EvtStrUnicodeFunc = MacEvtStrUnicode;
          GetLastErrorCodeFunc = MacGetLastErrorCode;
          GetLastErrorFunc = MacGetLastError;
          SetLastErrorFunc = MacSetLastErrorAndCode;
          GetEventErrorCodeFunc = MacGetEventErrorCode;
          GetEventErrorFunc = MacGetEventError;
          SetEventErrorFunc = MacSetEventErrorAndCode;
       }
       else if (PlatformSupport.Platform.IsIOS()) {
          CreateFunc = InternalCreate;
          DestroyFunc = InternalDestroy;
          CheckIndexFunc = InternalCheckIndex;
          GetIntegerFunc = InternalGetInteger;
          GetIntegerIndexedFunc = InternalGetIntegerIndexed;
          GetIntegerAlternateFunc = InternalGetIntegerAlternate;
          GetInt64Func = InternalGetInt64;
          GetBooleanFunc = InternalGetBoolean;
          GetStringFunc = InternalGetString;
          GetUnicodeStringFunc = InternalGetUnicodeString;
          GetStringLengthFunc = InternalGetStringLength;
          SetIntegerFunc = InternalSetInteger;
          SetIntegerIndexedFunc = InternalSetIntegerIndexed;
          SetIntegerValueFunc = InternalSetIntegerValue;
          SetObjectFunc = InternalSetObject;
          SetInt64Func = InternalSetInt64;
          SetBooleanFunc = InternalSetBoolean;
          SetStringFunc = InternalSetString;
          SetStringAlternateFunc = InternalSetUnicodeString;
          SetPointerFunc = InternalSetPointer;
          DoFunc = InternalDo;
          EvtStrAnsiFunc = InternalEvtStrAnsi;
          EvtStrUnicodeFunc = InternalEvtStrUnicode;
          GetLastErrorCodeFunc = InternalGetLastErrorCode;
          GetLastErrorFunc = InternalGetLastError;
          SetLastErrorFunc = InternalSetLastErrorAndCode;
          GetEventErrorCodeFunc = InternalGetEventErrorCode;
          GetEventErrorFunc = InternalGetEventError;
          SetEventErrorFunc = InternalSetEventErrorAndCode;
       }
       else {
          CreateFunc = WindowsCreate;
          DestroyFunc = WindowsDestroy;
          CheckIndexFunc = WindowsCheckIndex;
          GetIntegerFunc = WindowsGetInteger;
          GetIntegerIndexedFunc = WindowsGetIntegerIndexed;
          GetIntegerAlternateFunc = WindowsGetIntegerAlternate;
          GetInt64Func = WindowsGetInt64;
          GetBooleanFunc = WindowsGetBoolean;
          GetStringFunc = WindowsGetString;
          GetUnicodeStringFunc = WindowsGetUnicodeString;
          GetStringLengthFunc = WindowsGetStringLength;
          SetIntegerFunc = WindowsSetInteger;
          SetIntegerIndexedFunc = WindowsSetIntegerIndexed;
          SetIntegerValueFunc = WindowsSetIntegerValue;
          SetObjectFunc = WindowsSetObject;
          SetInt64Func = WindowsSetInt64;
          SetBooleanFunc = WindowsSetBoolean;
          SetStringFunc = WindowsSetString;
          SetStringAlternateFunc = WindowsSetUnicodeString;
          SetPointerFunc = WindowsSetPointer;
          DoFunc = WindowsDo;
          EvtStrAnsiFunc = WindowsEvtStrAnsi;
          EvtStrUnicodeFunc = WindowsEvtStrUnicode;
          GetLastErrorCodeFunc = WindowsGetLastErrorCode;
          GetLastErrorFunc = WindowsGetLastError;
          SetLastErrorFunc = WindowsSetLastErrorAndCode;
          GetEventErrorCodeFunc = WindowsGetEventErrorCode;
          GetEventErrorFunc = WindowsGetEventError;
          SetEventErrorFunc = WindowsSetEventErrorAndCode;
       }
            // The event sink comes from owner through a cast, which throws InvalidCastException if
            // owner does not implement RegistryEventSink. A null owner gives a null sink, and the
            // callback then ignores every event.
            eventSink = (RegistryEventSink)owner;
            // A normal GCHandle keeps this instance reachable from a handle table and can be
            // turned into an IntPtr. Native code gets that IntPtr as the callback context, and
            // HandleRegistryCallback converts it back. While the handle is allocated the instance
            // stays rooted, so the finalizer cannot run until something frees the handle.
            selfHandle = GCHandle.Alloc(this);
            // Passes a null key to the native constructor because the key is supplied through a
            // property straight afterwards. The option value is 0 on non-Windows platforms and 1
            // on Windows.
            nativeObject = CreateFunc(nativeCallback, (IntPtr)selfHandle, null, IsNonWindows() ? 0 : 1);
            if (nativeObject == IntPtr.Zero) {
                // A zero handle means native creation failed. The instance is then unusable, and
                // the constructor reports the failure with code -1 before setting the key or
                // creating any helper object.
                throw new RegistryException(-1, "Fatal error: cannot create internal object.");
            }
            // Hands lpOemKey to the native object through property id 8007, the same id
            // IsLibraryAvailable uses. The returned status is not checked here.
            SetStringFunc(nativeObject, 8007, 0, lpOemKey, 0);
            // The helpers are created last and receive this instance, which by now has valid
            // bindings and a native object.
            this.eventRelay = new EventRelay(this);
            this.streamOperations = new StreamOperations(this);
            this.securityOperations = new SecurityOperations(this);
        }

        /// <summary>
        /// Finalizer path of the dispose pattern. It passes false, where Dispose passes true, to
        /// the shared disposal routine.
        /// </summary>
        ~RegistryFilter()
        {
            DisposeInternal(false);
        }

        /// <summary>
        /// Integer getter pattern that the integer and boolean property wrappers below repeat. A
        /// zero handle returns a default without any native call. Otherwise the value comes from
        /// the Get return, the last-error code is read, and a nonzero code throws a
        /// RegistryException with that code and the native text instead of returning the value.
        /// </summary>
        internal unsafe int GetIntegerPropertyThree()
        {
          if (nativeObject == IntPtr.Zero)
            return 0;

          int ret_code = GetIntegerFunc(nativeObject, 3, 0, 0, null);
          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_code;
        }

        /// <summary>
        /// Setter pattern repeated below. The Set call's own return value is the error code, so no
        /// separate last-error read is needed. When the handle is zero, the value is dropped
        /// without an error.
        /// </summary>
        internal void SetIntegerPropertyThree(int value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetIntegerFunc(nativeObject, 3, 0, value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Reports the name of the native object's text encoding. Property 8000 is read as a code
        /// page, and System.Text.Encoding resolves it to an Encoding whose BodyName is returned.
        /// Any failure returns null, whether native, from a code page the runtime cannot supply, or
        /// from a missing encoding provider.
        /// </summary>
        internal unsafe string GetEncodingName()
        {
          if (nativeObject == IntPtr.Zero)
            return null;
          try {
            int cpid = GetIntegerFunc(nativeObject, 8000, 0, 0, null);
            // On non-Windows platforms a code page of 0 is replaced with 28591 before lookup. On
            // Windows, 0 is passed to Encoding.GetEncoding unchanged.
            if (cpid == 0 && IsNonWindows()) {
              cpid = 28591;
            }
            return System.Text.Encoding.GetEncoding(cpid).BodyName;
          } catch {
            return null;
          }
        }

        /// <summary>
        /// Reads string property 8001 as a native ANSI string. The error code is checked before the
        /// pointer is converted, and a zero pointer converts to null. Unlike the numbered string
        /// wrappers, it always uses the ANSI binding and returns null, not "", when there is no
        /// native object.
        /// </summary>
        internal unsafe string GetInfoString()
        {
          if (nativeObject == IntPtr.Zero)
            return null;
          IntPtr ptr = GetStringFunc(nativeObject, 8001, 0, 0, null);
          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return Marshal.PtrToStringAnsi(ptr); 
        }
        /// <summary>
        /// Writes property 8001 through the ANSI setter on every platform, with no Windows-specific
        /// Unicode id.
        /// </summary>
        internal void SetInfoString(string value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetStringFunc(nativeObject, 8001, 0, value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Boolean getter for property id 1. A zero handle gives false, and a nonzero last-error
        /// code throws instead of returning the bool.
        /// </summary>
        internal unsafe bool GetBooleanSetting()
        {
          if (nativeObject == IntPtr.Zero)
            return false;
          bool ret_code = GetBooleanFunc(nativeObject, 1, 0, 0, null);
          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_code;
        }
        internal void SetBooleanSetting(bool value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetBooleanFunc(nativeObject, 1, 0, value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// String getter that depends on platform. Non-Windows uses ANSI with id 2, and Windows
        /// uses the Unicode binding with id 10002, which is the base id plus 10000. When there is
        /// no native object it returns "", not null. The error check comes before the decode, so a
        /// failing call never converts the pointer.
        /// </summary>
        internal unsafe String GetStringPropertyTwo()
        {
          if (nativeObject == IntPtr.Zero) return "";
          IntPtr ptr = IsNonWindows() ? GetStringFunc(nativeObject, 2, 0, 0, null) : GetUnicodeStringFunc(nativeObject, 10002, 0, 0, null);
          int retcode = GetLastErrorCodeFunc(nativeObject);
          if (retcode != 0)
            throw new RegistryException(retcode, GetLastErrorText(nativeObject));
          // The decoder has to match the binding chosen above: UTF-16 for the Windows Unicode id
          // and ANSI elsewhere. A zero pointer decodes to null.
          if (!IsNonWindows()) return Marshal.PtrToStringUni(ptr);
          else return Marshal.PtrToStringAnsi(ptr);
        }
        /// <summary>
        /// Setter with the same platform split as the getter. On Windows it calls
        /// SetStringAlternateFunc, the Unicode binding, with id 10002; elsewhere it calls
        /// SetStringFunc with id 2.
        /// </summary>
        internal void SetStringPropertyTwo(string value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;
          int retcode = IsNonWindows() ? SetStringFunc(nativeObject, 2, 0, value, 0) : SetStringAlternateFunc(nativeObject, 10002, 0, value, 0);
          if (retcode != 0)
            throw new RegistryException(retcode, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Indexed integer getter. index goes into the array-index argument, so
        /// GetIntegerPropertyFour(3) becomes Get(handle, 4, 3, 0, null). Range checking happens in
        /// native code and shows up as a nonzero last-error code.
        /// </summary>
        internal unsafe int GetIntegerPropertyFour(int index)
        {
          if (nativeObject == IntPtr.Zero)
            return 0;

          int ret_code = GetIntegerFunc(nativeObject, 4, index, 0, null);
          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_code;
        }

        /// <summary>
        /// Indexed setter for property id 4. index selects the element, and a nonzero status
        /// throws.
        /// </summary>
        internal void SetIntegerPropertyFour(int index, int value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetIntegerFunc(nativeObject, 4, index, value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Indexed string getter that follows the same platform split as property 2. Index0 goes
        /// into the array-index argument, and the id is 5 on non-Windows or 10005 on Windows.
        /// </summary>
        internal unsafe String GetStringPropertyFive(int Index0)
        {
          if (nativeObject == IntPtr.Zero) return "";
          IntPtr ptr = IsNonWindows() ? GetStringFunc(nativeObject, 5, Index0, 0, null) : GetUnicodeStringFunc(nativeObject, 10005, Index0, 0, null);
          int retcode = GetLastErrorCodeFunc(nativeObject);
          if (retcode != 0)
            throw new RegistryException(retcode, GetLastErrorText(nativeObject));
          if (!IsNonWindows()) return Marshal.PtrToStringUni(ptr);
          else return Marshal.PtrToStringAnsi(ptr);
        }
        /// <summary>
        /// Indexed string setter that uses id 5 with ANSI, or 10005 with UTF-16 on Windows, and
        /// passes Index0 through.
        /// </summary>
        internal void SetStringPropertyFive(int Index0, string value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;
          int retcode = IsNonWindows() ? SetStringFunc(nativeObject, 5, Index0, value, 0) : SetStringAlternateFunc(nativeObject, 10005, Index0, value, 0);
          if (retcode != 0)
            throw new RegistryException(retcode, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Scalar integer getter for property id 6, following the getter pattern with array index
        /// 0.
        /// </summary>
        internal unsafe int GetIntegerPropertySix()
        {
          if (nativeObject == IntPtr.Zero)
            return 0;

          int ret_code = GetIntegerFunc(nativeObject, 6, 0, 0, null);
          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_code;
        }

        /// <summary>
        /// Scalar integer setter for property id 6.
        /// </summary>
        internal void SetIntegerPropertySix(int value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetIntegerFunc(nativeObject, 6, 0, value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Indexed integer getter for property id 7, with index passed as the array index.
        /// </summary>
        internal unsafe int GetIntegerPropertySeven(int index)
        {
          if (nativeObject == IntPtr.Zero)
            return 0;

          int ret_code = GetIntegerFunc(nativeObject, 7, index, 0, null);
          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_code;
        }

        /// <summary>
        /// Indexed integer setter for property id 7.
        /// </summary>
        internal void SetIntegerPropertySeven(int index, int value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetIntegerFunc(nativeObject, 7, index, value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// 64-bit getter. The native function writes the value through a pointer to a local, and
        /// its IntPtr return is ignored. ret_64 starts at 0, so a call that writes nothing returns
        /// 0 unless the error check throws first.
        /// </summary>
        internal unsafe long GetInt64PropertyEight(int index)
        {
          if (nativeObject == IntPtr.Zero)
            return 0;
          Int64 ret_64 = 0;
          // ret_64 is a stack local, so taking its address needs no pinning. The pointer is used
          // only during this call.
          GetInt64Func(nativeObject, 8, index, 0, &ret_64);

          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_64;
        }

        /// <summary>
        /// Passes value by ref, so native code reads it through a pointer to this method's copy of
        /// the parameter.
        /// </summary>
        internal void SetInt64PropertyEight(int index, long value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetInt64Func(nativeObject, 8, index, ref value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Indexed string getter for id 9 on non-Windows or 10009 on Windows, decoded to match the
        /// binding.
        /// </summary>
        internal unsafe String GetStringPropertyNine(int Index0)
        {
          if (nativeObject == IntPtr.Zero) return "";
          IntPtr ptr = IsNonWindows() ? GetStringFunc(nativeObject, 9, Index0, 0, null) : GetUnicodeStringFunc(nativeObject, 10009, Index0, 0, null);
          int retcode = GetLastErrorCodeFunc(nativeObject);
          if (retcode != 0)
            throw new RegistryException(retcode, GetLastErrorText(nativeObject));
          if (!IsNonWindows()) return Marshal.PtrToStringUni(ptr);
          else return Marshal.PtrToStringAnsi(ptr);
        }
        /// <summary>
        /// Indexed string setter for id 9 or 10009, with the same platform split as the getter.
        /// </summary>
        internal void SetStringPropertyNine(int Index0, string value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;
          int retcode = IsNonWindows() ? SetStringFunc(nativeObject, 9, Index0, value, 0) : SetStringAlternateFunc(nativeObject, 10009, Index0, value, 0);
          if (retcode != 0)
            throw new RegistryException(retcode, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Scalar integer getter for property id 10.
        /// </summary>
        internal unsafe int GetIntegerPropertyTen()
        {
          if (nativeObject == IntPtr.Zero)
            return 0;

          int ret_code = GetIntegerFunc(nativeObject, 10, 0, 0, null);
          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_code;
        }

        /// <summary>
        /// Scalar integer setter for property id 10.
        /// </summary>
        internal void SetIntegerPropertyTen(int value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetIntegerFunc(nativeObject, 10, 0, value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Indexed integer getter for property id 11.
        /// </summary>
        internal unsafe int GetIntegerPropertyEleven(int index)
        {
          if (nativeObject == IntPtr.Zero)
            return 0;

          int ret_code = GetIntegerFunc(nativeObject, 11, index, 0, null);
          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_code;
        }

        /// <summary>
        /// Indexed integer setter for property id 11.
        /// </summary>
        internal void SetIntegerPropertyEleven(int index, int value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetIntegerFunc(nativeObject, 11, index, value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Indexed 64-bit getter for property id 12. Like property 8, the value arrives through a
        /// pointer to a zeroed local.
        /// </summary>
        internal unsafe long GetInt64PropertyTwelve(int index)
        {
          if (nativeObject == IntPtr.Zero)
            return 0;
          Int64 ret_64 = 0;
          GetInt64Func(nativeObject, 12, index, 0, &ret_64);

          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_64;
        }

        /// <summary>
        /// Indexed 64-bit setter for property id 12, with the value passed by reference.
        /// </summary>
        internal void SetInt64PropertyTwelve(int index, long value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetInt64Func(nativeObject, 12, index, ref value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Indexed string getter for id 13 or, on Windows, 10013.
        /// </summary>
        internal unsafe String GetStringPropertyThirteen(int Index0)
        {
          if (nativeObject == IntPtr.Zero) return "";
          IntPtr ptr = IsNonWindows() ? GetStringFunc(nativeObject, 13, Index0, 0, null) : GetUnicodeStringFunc(nativeObject, 10013, Index0, 0, null);
          int retcode = GetLastErrorCodeFunc(nativeObject);
          if (retcode != 0)
            throw new RegistryException(retcode, GetLastErrorText(nativeObject));
          if (!IsNonWindows()) return Marshal.PtrToStringUni(ptr);
          else return Marshal.PtrToStringAnsi(ptr);
        }
        /// <summary>
        /// Indexed string setter for id 13 or, on Windows, 10013.
        /// </summary>
        internal void SetStringPropertyThirteen(int Index0, string value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;
          int retcode = IsNonWindows() ? SetStringFunc(nativeObject, 13, Index0, value, 0) : SetStringAlternateFunc(nativeObject, 10013, Index0, value, 0);
          if (retcode != 0)
            throw new RegistryException(retcode, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Goes through GetIntegerIndexedFunc rather than GetIntegerFunc. Both are bound to the
        /// same native Get entry point with the same signature, so the call behaves exactly like
        /// the plain getter with array index 0.
        /// </summary>
        internal unsafe int GetIntegerPropertyFourteen()
        {
          if (nativeObject == IntPtr.Zero)
            return 0;

          int ret_code = GetIntegerIndexedFunc(nativeObject, 14, 0, 0, null);
          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_code;
        }

        /// <summary>
        /// Uses SetIntegerIndexedFunc, which binds the same Set entry point as SetIntegerFunc, with
        /// array index 0.
        /// </summary>
        internal void SetIntegerPropertyFourteen(int value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetIntegerIndexedFunc(nativeObject, 14, 0, value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Scalar 64-bit getter for property id 15, read through a pointer to a local.
        /// </summary>
        internal unsafe long GetInt64PropertyFifteen()
        {
          if (nativeObject == IntPtr.Zero)
            return 0;
          Int64 ret_64 = 0;
          GetInt64Func(nativeObject, 15, 0, 0, &ret_64);

          int code = GetLastErrorCodeFunc(nativeObject);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
          return ret_64;
        }

        /// <summary>
        /// Scalar 64-bit setter for property id 15, with the value passed by reference.
        /// </summary>
        internal void SetInt64PropertyFifteen(long value)
        {
          if (nativeObject == IntPtr.Zero)
            return ;

          int code = SetInt64Func(nativeObject, 15, 0, ref value, 0);
          if (code != 0)
            throw new RegistryException(code, GetLastErrorText(nativeObject));
        }

        /// <summary>
        /// Return the helper objects the constructor created. They are null if construction failed
        /// before its last three lines.
        /// </summary>
        internal EventRelay GetEventRelay()
        {
            return eventRelay;
        }

        internal StreamOperations GetStreamOperations()
        {
            return streamOperations;
        }

        internal SecurityOperations GetSecurityOperations()
        {
            return securityOperations;
        }

        /// <summary>
        /// Runs once, before the first use of the type. It swallows every exception from the
        /// library preloading, because an exception escaping a static constructor would make every
        /// later use of the class throw TypeInitializationException.
        /// </summary>
        static RegistryFilter()
        {
            try
            {
                InitializeMonoLibraries();
            }
            catch
            {
                // suppress exceptions
            }
        }

        /// <summary>
        /// Preloads the system zlib, crypto and ssl libraries by calling one function from each,
        /// but only on the Mono runtime under Unix or MacOSX. On other runtimes or on Windows it
        /// does nothing. If a library is missing, the resulting exception propagates to the static
        /// constructor, which swallows it.
        /// </summary>
        private static void InitializeMonoLibraries()
        {
            // Mono is detected by whether the Mono.Runtime type can be found, and the platform by
            // Environment.OSVersion.Platform.
            if (Type.GetType("Mono.Runtime") != null && (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX))
            {
                // zlib's inflateEnd returns an error code for a null stream and changes no state,
                // so this call only forces the library to load. The two OpenSSL calls after it
                // serve the same purpose.
                inflateEnd(System.IntPtr.Zero);
                X509_TRUST_cleanup();
                SSL_load_error_strings();
            }
        }

        /// <summary>
        /// Cached platform answer. It is null until IsNonWindows first runs and then holds that
        /// first result for the life of the process.
        /// </summary>
        private static bool? isNonWindows;

        private static bool IsNonWindows()
        {
            if (!isNonWindows.HasValue)
            {
                // Computed once without locking. Threads that race here all compute the same
                // value, so a repeated assignment is harmless.
                isNonWindows = (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows));
            }
            return isNonWindows.Value;
        }
    
        // IDisposable
        public void Dispose() {
            // Runs the disposal routine with true, then tells the garbage collector to skip the
            // finalizer. If DisposeInternal throws, SuppressFinalize is not reached and the
            // finalizer can still run later.
            DisposeInternal(true);
            GC.SuppressFinalize(this);
        }




            /// <summary>
            /// Reads a 32-bit stream id from the memory that sinkv points to and looks it up. The
            /// stream requests in HandleRegistryCallback pass arg2[0] here.
            /// </summary>
            internal Stream GetStreamFromHandle(IntPtr sinkv)
            {
                return GetStreamById(Marshal.ReadInt32(sinkv));
            }

            /// <summary>
            /// Maps stream id to Stream. The callback only reads this map: closing a stream with
            /// request 504 leaves its entry in place.
            /// </summary>
            private Dictionary<int, Stream> streams;

            /// <summary>
            /// TryGetValue leaves stream null when the id is unknown, so callers get null rather
            /// than an exception. Requests other than 504 then fail when they use it.
            /// </summary>
            internal Stream GetStreamById(int stid)
            {
                System.IO.Stream stream = null;
                streams.TryGetValue(stid, out stream);
                return stream;
            }



        // Native Delegate Callbacks

        internal unsafe static int HandleRegistryCallback(System.IntPtr handle, int e, int arg1, System.IntPtr* arg2, int* arg3)
        {
            // handle is the IntPtr made from selfHandle in the constructor. Casting it back to
            // GCHandle and reading Target recovers the instance, and the as-cast form is not
            // needed because only RegistryFilter instances are passed as context.
            RegistryFilter instance;
            GCHandle gcHandle = (GCHandle)handle;
            instance = (RegistryFilter)gcHandle.Target;

            // With no instance or no sink, it returns 0 without touching the native error slot, so
            // native code sees success.
            if (instance == null || instance.eventSink == null)
                return 0;


            // Deliver events as the same thread
            Thread.BeginThreadAffinity();
            // Everything after the BeginThreadAffinity call sits inside this try. The finally
            // block always pairs it with EndThreadAffinity, even when a handler throws.
            try {
            // Event ids 1 to 33 go to the sink with the raw native arguments, and the sink decodes
            // them. Ids 500 to 506 are stream requests that are served here. Any other id does
            // nothing and simply returns the current event error code.
            switch (e) {
                // Ids 1 to 14 are the After events and ids 15 to 28 the matching Before events, in
                // the same order. The Before id is always the After id plus 14; for example,
                // AfterOpenKey is 8 and BeforeOpenKey is 22.
                case 1:
                    instance.eventSink.FireAfterCloseKey(arg1, arg2, arg3);
                break;
                case 2:
                    instance.eventSink.FireAfterCreateKey(arg1, arg2, arg3);
                break;
                case 3:
                    instance.eventSink.FireAfterDeleteKey(arg1, arg2, arg3);
                break;
                case 4:
                    instance.eventSink.FireAfterDeleteValue(arg1, arg2, arg3);
                break;
                case 5:
                    instance.eventSink.FireAfterEnumerateKey(arg1, arg2, arg3);
                break;
                case 6:
                    instance.eventSink.FireAfterEnumerateValue(arg1, arg2, arg3);
                break;
                case 7:
                    instance.eventSink.FireAfterGetKeySecurity(arg1, arg2, arg3);
                break;
                case 8:
                    instance.eventSink.FireAfterOpenKey(arg1, arg2, arg3);
                break;
                case 9:
                    instance.eventSink.FireAfterQueryKey(arg1, arg2, arg3);
                break;
                case 10:
                    instance.eventSink.FireAfterQueryValue(arg1, arg2, arg3);
                break;
                case 11:
                    instance.eventSink.FireAfterRenameKey(arg1, arg2, arg3);
                break;
                case 12:
                    instance.eventSink.FireAfterSetKey(arg1, arg2, arg3);
                break;
                case 13:
                    instance.eventSink.FireAfterSetKeySecurity(arg1, arg2, arg3);
                break;
                case 14:
                    instance.eventSink.FireAfterSetValue(arg1, arg2, arg3);
                break;
                case 15:
                    instance.eventSink.FireBeforeCloseKey(arg1, arg2, arg3);
                break;
                case 16:
                    instance.eventSink.FireBeforeCreateKey(arg1, arg2, arg3);
                break;
                case 17:
                    instance.eventSink.FireBeforeDeleteKey(arg1, arg2, arg3);
                break;
                case 18:
                    instance.eventSink.FireBeforeDeleteValue(arg1, arg2, arg3);
                break;
                case 19:
                    instance.eventSink.FireBeforeEnumerateKey(arg1, arg2, arg3);
                break;
                case 20:
                    instance.eventSink.FireBeforeEnumerateValue(arg1, arg2, arg3);
                break;
                case 21:
                    instance.eventSink.FireBeforeGetKeySecurity(arg1, arg2, arg3);
                break;
                case 22:
                    instance.eventSink.FireBeforeOpenKey(arg1, arg2, arg3);
                break;
                case 23:
                    instance.eventSink.FireBeforeQueryKey(arg1, arg2, arg3);
                break;
                case 24:
                    instance.eventSink.FireBeforeQueryValue(arg1, arg2, arg3);
                break;
                case 25:
                    instance.eventSink.FireBeforeRenameKey(arg1, arg2, arg3);
                break;
                case 26:
                    instance.eventSink.FireBeforeSetKey(arg1, arg2, arg3);
                break;
                case 27:
                    instance.eventSink.FireBeforeSetKeySecurity(arg1, arg2, arg3);
                break;
                case 28:
                    instance.eventSink.FireBeforeSetValue(arg1, arg2, arg3);
                break;
                // Ids 29 to 33 are events that have no Before or After pair: key-context cleanup,
                // key-handle close, error, and worker thread creation and termination.
                case 29:
                    instance.eventSink.FireCleanupKeyContext(arg1, arg2, arg3);
                break;
                case 30:
                    instance.eventSink.FireCloseKeyHandle(arg1, arg2, arg3);
                break;
                case 31:
                    instance.eventSink.FireError(arg1, arg2, arg3);
                break;
                case 32:
                    instance.eventSink.FireWorkerThreadCreation(arg1, arg2, arg3);
                break;
                case 33:
                    instance.eventSink.FireWorkerThreadTermination(arg1, arg2, arg3);
                break;
                // Read request. arg2[0] points to the stream id, arg2[1] is the native destination
                // buffer, and arg3[1] holds the requested byte count on entry and the number of
                // bytes read on return.
                case 500:
                    {
                        Stream strm = instance.GetStreamFromHandle(*arg2);
                        // The buffer is sized from the requested count. For example, a request for
                        // 4096 bytes allocates 4096, and if the stream then returns 100, arg3[1]
                        // becomes 100.
                        byte[] buf = new byte[*(arg3 + 1)];
                        *(arg3 + 1) = strm.Read(buf, 0, buf.Length);
                        // Copies buf.Length bytes, which is the requested count, into native
                        // memory. Bytes past the amount actually read stay as zeros from the new
                        // array.
                        Marshal.Copy(buf, 0, *(arg2 + 1), buf.Length);
                    }
                    break;
                // Write request, using the same slots as a read. arg3[1] bytes are copied from the
                // native buffer at arg2[1] into the stream, and the same count is written back to
                // arg3[1] as the number written.
                case 501:
                    {
                        Stream strm = instance.GetStreamFromHandle(*arg2);
                        byte[] buf = new byte[*(arg3 + 1)];
                        // Native memory is copied into a managed array first because Stream.Write
                        // accepts only managed buffers.
                        Marshal.Copy(*(arg2 + 1), buf, 0, *(arg3 + 1));
                        strm.Write(buf, 0, buf.Length);
                        *(arg3 + 1) = buf.Length;
                    }
                    break;
                case 502:
                    {
                        // Seek request: arg2[1] points to a 64-bit offset and arg2[2] to a 32-bit
                        // origin, read as SeekOrigin (0 Begin, 1 Current, 2 End). The new position
                        // is written back through the offset pointer as a 64-bit value.
                        Stream strm = instance.GetStreamFromHandle(*arg2);
                        long pos = Marshal.ReadInt64(*(arg2 + 1));
                        SeekOrigin orig = (SeekOrigin)Marshal.ReadInt32(*(arg2 + 2));

                        // Stream.Seek returns the new absolute position, and it overwrites the
                        // offset slot that was just read. For example, offset -10 with origin 2 on
                        // a 100-byte stream writes back 90.
                        Marshal.WriteInt64(*(arg2 + 1), strm.Seek(pos, orig));
                    }
                    break;
                // Flush request. An unknown id gives a null stream, and the resulting
                // NullReferenceException is recorded through the general catch with code -1.
                case 503:
                    {
                        instance.GetStreamFromHandle(*arg2).Flush();
                    }
                    break;
                // Close request. This is the only stream case that checks for null, so closing an
                // unknown id does nothing instead of failing.
                case 504:
                    {
                        Stream strm = instance.GetStreamFromHandle(*arg2);
                        if (strm != null)
                        {
                            strm.Close();
                        }
                    }
                    break;
                // Accepted without action, so native code gets back whatever event error code is
                // currently stored.
                case 505:
                    {
                        // No functionality
                    }
                    break;
                case 506:
                    {
                        // Length request: the stream length is written as a 64-bit value through
                        // arg2[1].
                        Stream strm = instance.GetStreamFromHandle(*arg2);
                        // Stream.Length throws NotSupportedException for streams that cannot seek,
                        // and that failure reaches native code as code -1 with the exception's
                        // message.
                        Marshal.WriteInt64(*(arg2 + 1), strm.Length);
                    }
                    break;

            }
            } catch (RegistryException ex) {
                // A RegistryException keeps its own code and message when it is copied into the
                // native event-error slot.
                instance.SyncLastError(ex);
            } catch (Exception ex) {
                // Any other managed exception is wrapped with code -1 and its message, because
                // exceptions must not cross back into native code.
                instance.SyncLastError(new RegistryException(-1, ex.Message));
            } finally {
                // Runs on every path, including after a handled exception, so each
                // BeginThreadAffinity is matched by exactly one EndThreadAffinity.
                Thread.EndThreadAffinity();
            }

            // The callback's result is whatever event error code the native object holds at this
            // moment: the value SyncLastError stored from a handler's exception, or any value
            // already in the slot. A slot left at 0 tells native code the event succeeded.
            return instance.GetEventErrorCode(instance.nativeObject);
        }

        // Native Delegates

        public delegate IntPtr EvtStrUnicodeDelegate(IntPtr pEvtStr, int id, string pVal, int opt);
        /// <summary>
        /// Managed signatures for the static binding fields. Each platform extern assigned in the
        /// constructor must match one of these exactly, because the method-group conversion there
        /// will not compile otherwise.
        /// </summary>
        public delegate int SetEventErrorDelegate(IntPtr pObj, int code, string message);
        public delegate int SetStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);
        public unsafe delegate int GetIntegerDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);
        public unsafe delegate int GetIntegerAlternateDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);
        public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);
        public delegate IntPtr EvtStrAnsiDelegate(IntPtr pEvtStr, int id, string pVal, int opt);
        public unsafe delegate IntPtr GetStringDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);
        public unsafe delegate IntPtr GetStringLengthDelegate(IntPtr pObj, int propid, int arridx, int* pcbVal, Int64* pllIgnore);
        public delegate int SetIntegerDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
        public delegate int CheckIndexDelegate(IntPtr pObj, int propid, int arridx);
        public delegate int GetEventErrorCodeDelegate(IntPtr pObj);
        public delegate int SetIntegerIndexedDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
        public delegate int SetInt64Delegate(IntPtr pObj, int propid, int arridx, ref Int64 val, int cbVal);
        public unsafe delegate int GetIntegerIndexedDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);
        public delegate int SetStringAlternateDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal);
        public delegate int GetLastErrorCodeDelegate(IntPtr pObj);
        public delegate int SetIntegerValueDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
        public delegate int SetBooleanDelegate(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
        public delegate int SetObjectDelegate(IntPtr pObj, int propid, int arridx, object val, int cbVal);
        public unsafe delegate IntPtr GetUnicodeStringDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);
        public delegate int SetLastErrorDelegate(IntPtr pObj, int code, string message);
        public unsafe delegate IntPtr GetInt64Delegate(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllVal);
        public unsafe delegate int DoDelegate(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, Int64* pllVal);
        public delegate int SetPointerDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);
        public unsafe delegate bool GetBooleanDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, Int64* pllIgnore);
        public delegate IntPtr CreateDelegate(RegistryCallback pSink, IntPtr pContext, string lpOemKey, int opts);
        public delegate int DestroyDelegate(IntPtr pObj);
        public delegate IntPtr GetLastErrorDelegate(IntPtr pObj);
    }








}

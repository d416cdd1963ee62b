/*
 * Wraps a native cache object in one managed class. The constructor picks a per-platform set of
 * P/Invoke entry points and stores them in shared static delegate fields. It then creates the
 * native object and passes it a callback plus a GCHandle to this instance. Every typed getter and
 * setter calls through those delegates with a numeric property id and turns a nonzero native error
 * code into a FuseException. Native code calls back into HandleNativeCallback, which either
 * forwards numbered events to an ICacheEvents sink or serves read, write, seek, flush, close and
 * length requests for streams registered by integer id. Failures inside a callback are stored in
 * the native event-error slot instead of being thrown across the boundary, and the callback
 * returns that slot's code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using App.SystemUtilities;

namespace CbfsInterop {
    internal partial class NativeCache : IDisposable {
        /// <summary>
        /// Library names used by the DllImport declarations, one per platform. The runtime resolves
        /// an imported method only when it is first called, so declaring all five names does not
        /// require every library to be present.
        /// </summary>
        private const string WindowsLibrary = "torbelor26";
        private const string LinuxLibrary = "libtorbelor.so.26.0";
        private const string AndroidLibrary = "libtorbelor.26.0.so";
        private const string MacLibrary = "libtorbelor.26.0.dylib";
        /// <summary>
        /// __Internal makes the iOS imports bind to symbols linked into the application executable
        /// itself rather than to a separate library file.
        /// </summary>
        private const string IosLibrary = "__Internal";

        /// <summary>
        /// Static delegate slots shared by every instance. Each constructor run overwrites all of
        /// them with the set for the detected platform. Every property accessor and the callback
        /// path call through these slots rather than the extern methods directly, so nothing here
        /// works until one instance has been constructed.
        /// </summary>
        public static CreateCacheDelegate CreateHandler;
        public static DestroyCacheDelegate DestroyHandler;
        public static CheckIndexDelegate CheckIndexHandler;
        public static GetIntDelegate GetIntHandler;
        public static GetCountDelegate GetCountHandler;
        public static GetInt64Delegate GetInt64Handler;
        public static GetBoolDelegate GetBoolHandler;
        public static GetStringDelegate GetStringHandler;
        /// <summary>
        /// Typed as GetPointerDelegate but assigned the wide Get imports. The callers decode the
        /// returned pointer as UTF-16.
        /// </summary>
        public static GetPointerDelegate GetWideStringHandler;
        public static GetBufferDelegate GetBufferHandler;
        public static SetNumericDelegate SetNumericHandler;
        public static SetOrdinalDelegate SetOrdinalHandler;
        public static SetLongDelegate SetLongHandler;
        public static SetBoolDelegate SetBoolHandler;
        public static SetStringDelegate SetStringHandler;
        public static SetWideStringDelegate SetWideStringHandler;
        public static SetPointerDelegate SetPointerHandler;
        /// <summary>
        /// Bound to the native Do entry, which takes a method id, a parameter count, parallel
        /// arrays of parameter pointers and sizes, and a 64-bit out slot.
        /// </summary>
        public static InvokeMethodDelegate InvokeMethodHandler;
        /// <summary>
        /// Narrow and wide forms of the EvtStr entry. InvokeEventString chooses between them by its
        /// option argument.
        /// </summary>
        public static EventStringDelegate EventStringHandler;
        public static EventStringWideDelegate EventStringWideHandler;
        /// <summary>
        /// The last-error pair is read after each Get call and after a failing Set call to get the
        /// message. The event-error pair carries a failure raised inside a callback back to the
        /// native side.
        /// </summary>
        public static GetLastErrorCodeDelegate GetLastErrorCodeHandler;
        public static GetLastErrorDelegate GetLastErrorHandler;
        public static SetLastErrorDelegate SetLastErrorHandler;
        public static GetEventErrorCodeDelegate GetEventErrorCodeHandler;
        public static GetEventErrorDelegate GetEventErrorHandler;
        public static SetEventErrorDelegate SetEventErrorHandler;

        private bool _disposed;

        #region DllImports

        /// <summary>
        /// Windows bindings. The native Get entry is declared several times with different return
        /// types, so one function can return an int, a bool or a pointer. A 64-bit value comes back
        /// through the trailing long pointer. The runtime marshals the return according to
        /// whichever declaration is called.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr WinCreate(GenericEventCallback p0, IntPtr p1, string p2, int p3);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinDestroy(IntPtr p0);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinCheckIndex(IntPtr p0, int p1, int p2);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int WinGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int WinGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetInt64(IntPtr p0, int p1, int p2, int p3, long* p4);
        /// <summary>
        /// A bool return marshals by default as a 4-byte value in which any nonzero value means
        /// true.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe bool WinGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetString(IntPtr p0, int p1, int p2, int p3, long* p4);
        /// <summary>
        /// CharSet.Unicode on the wide forms makes string arguments marshal as UTF-16. The returned
        /// IntPtr is not converted by the runtime, so callers decode it themselves.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetWideString(IntPtr p0, int p1, int p2, int p3, long* p4);
        /// <summary>
        /// The int pointer in this declaration receives the byte count of the returned buffer.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinSetNumeric(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinSetOrdinal(IntPtr p0, int p1, int p2, int p3, int p4);
        /// <summary>
        /// The 64-bit value is passed by reference, so the native Set receives its address rather
        /// than the value itself.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinSetString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinSetWideString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
        /// <summary>
        /// Do takes parallel arrays of parameter pointers and their sizes, plus a 64-bit out slot
        /// written by the native side.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int WinDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr WinEventString(IntPtr p0, int p1, string p2, int p3);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr WinEventStringWide(IntPtr p0, int p1, string p2, int p3);

        /// <summary>
        /// Linux bindings. They use the same entry points and signatures as the Windows block,
        /// resolved against the versioned shared-object name.
        /// </summary>
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr LinuxCreate(GenericEventCallback p0, IntPtr p1, string p2, int p3);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxDestroy(IntPtr p0);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxCheckIndex(IntPtr p0, int p1, int p2);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int LinuxGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int LinuxGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetInt64(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe bool LinuxGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetWideString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetNumeric(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetOrdinal(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetWideString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int LinuxDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr LinuxEventString(IntPtr p0, int p1, string p2, int p3);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr LinuxEventStringWide(IntPtr p0, int p1, string p2, int p3);

        /// <summary>
        /// Android bindings. They use the same entry points as the other blocks; the constructor
        /// loads the library explicitly before assigning these.
        /// </summary>
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr AndroidCreate(GenericEventCallback p0, IntPtr p1, string p2, int p3);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidDestroy(IntPtr p0);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidCheckIndex(IntPtr p0, int p1, int p2);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int AndroidGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int AndroidGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr AndroidGetInt64(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe bool AndroidGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr AndroidGetString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr AndroidGetWideString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr AndroidGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidSetNumeric(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidSetOrdinal(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidSetString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidSetWideString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int AndroidDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr AndroidEventString(IntPtr p0, int p1, string p2, int p3);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr AndroidEventStringWide(IntPtr p0, int p1, string p2, int p3);

        /// <summary>
        /// macOS bindings. The constructor also uses them for Mac Catalyst.
        /// </summary>
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr MacCreate(GenericEventCallback p0, IntPtr p1, string p2, int p3);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacDestroy(IntPtr p0);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacCheckIndex(IntPtr p0, int p1, int p2);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int MacGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int MacGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetInt64(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe bool MacGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetWideString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetNumeric(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetOrdinal(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetWideString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int MacDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr MacEventString(IntPtr p0, int p1, string p2, int p3);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr MacEventStringWide(IntPtr p0, int p1, string p2, int p3);

        /// <summary>
        /// iOS bindings. They resolve against symbols inside the application binary through
        /// __Internal.
        /// </summary>
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr IosCreate(GenericEventCallback p0, IntPtr p1, string p2, int p3);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosDestroy(IntPtr p0);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosCheckIndex(IntPtr p0, int p1, int p2);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int IosGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int IosGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr IosGetInt64(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe bool IosGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr IosGetString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr IosGetWideString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe IntPtr IosGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosSetNumeric(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosSetOrdinal(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosSetString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosSetWideString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern unsafe int IosDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr IosEventString(IntPtr p0, int p1, string p2, int p3);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr IosEventStringWide(IntPtr p0, int p1, string p2, int p3);

        /// <summary>
        /// Error accessors for each platform, declared apart from the main blocks but using the
        /// same library names. SetLastErrorAndCode and SetEventErrorAndCode take a code and a
        /// message in one call.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinGetLastErrorCode(IntPtr p0);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr WinGetLastError(IntPtr p0);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinSetLastError(IntPtr p0, int p1, string p2);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinGetEventErrorCode(IntPtr p0);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr WinGetEventError(IntPtr p0);
        [DllImport(WindowsLibrary, EntryPoint="TorbeLor_CBCache_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int WinSetEventError(IntPtr p0, int p1, string p2);

        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxGetLastErrorCode(IntPtr p0);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr LinuxGetLastError(IntPtr p0);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetLastError(IntPtr p0, int p1, string p2);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxGetEventErrorCode(IntPtr p0);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr LinuxGetEventError(IntPtr p0);
        [DllImport(LinuxLibrary, EntryPoint="TorbeLor_CBCache_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int LinuxSetEventError(IntPtr p0, int p1, string p2);

        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidGetLastErrorCode(IntPtr p0);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr AndroidGetLastError(IntPtr p0);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidSetLastError(IntPtr p0, int p1, string p2);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidGetEventErrorCode(IntPtr p0);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr AndroidGetEventError(IntPtr p0);
        [DllImport(AndroidLibrary, EntryPoint="TorbeLor_CBCache_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int AndroidSetEventError(IntPtr p0, int p1, string p2);

        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacGetLastErrorCode(IntPtr p0);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr MacGetLastError(IntPtr p0);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetLastError(IntPtr p0, int p1, string p2);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacGetEventErrorCode(IntPtr p0);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr MacGetEventError(IntPtr p0);
        [DllImport(MacLibrary, EntryPoint="TorbeLor_CBCache_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int MacSetEventError(IntPtr p0, int p1, string p2);

        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosGetLastErrorCode(IntPtr p0);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr IosGetLastError(IntPtr p0);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosSetLastError(IntPtr p0, int p1, string p2);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosGetEventErrorCode(IntPtr p0);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr IosGetEventError(IntPtr p0);
        [DllImport(IosLibrary, EntryPoint="TorbeLor_CBCache_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        private static extern int IosSetEventError(IntPtr p0, int p1, string p2);

        #endregion

        /// <summary>
        /// These overwrite the public ProductName and ProductVersion fields, which the constructor
        /// first sets to "TorbeLor" and "0".
        /// </summary>
        public void SetProductName(string name) { ProductName = name; }
        public void SetProductVersion(string version) { ProductVersion = version; }

        #region EvtStr callback
        /// <summary>
        /// Dispatches an EvtStr call to the narrow or wide binding. Option 1 selects the ANSI form
        /// and option 2 the UTF-16 form, and the option value itself is passed on unchanged. Any
        /// other value throws; for example, option 0 raises a FuseException with code -1.
        /// </summary>
        internal static IntPtr InvokeEventString(IntPtr eventString, int id, string value, int option) {
            switch (option) {
            case 1: return EventStringHandler(eventString, id, value, option);
            case 2: return EventStringWideHandler(eventString, id, value, option);
            default: throw new FuseException(-1, "Fatal error: invalid EvtStr option.");
            }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Converts a DateTime to a UTC file time, or returns 0 when the value falls before year
        /// 1601. A Local value in year 1500 enters the outer test and returns 0 because it is not
        /// Utc. A Utc value in year 1500 enters, its UTC year is still 1500, and it returns 0. A
        /// Utc value in year 2000 enters but passes the inner test. A Local value in year 2000
        /// skips the outer test. Both year-2000 cases end in ToFileTimeUtc.
        /// </summary>
        private static long ToFileTime(DateTime time) {
            if (time.Kind == DateTimeKind.Utc || time.Year < 1601) {
                if (time.Kind != DateTimeKind.Utc ||
                    time.ToUniversalTime().Year < 1601) return 0;
            }
            return time.ToFileTimeUtc();
        }
        /// <summary>
        /// Reads the native last-error message as ANSI text from the pointer the native side
        /// returns and hands back a separate string copy.
        /// </summary>
        private string GetLastErrorText(IntPtr handle) { return string.Copy(Marshal.PtrToStringAnsi(GetLastErrorHandler(handle))); }
        private int GetLastErrorCode(IntPtr handle) { return GetLastErrorCodeHandler(handle); }
        /// <summary>
        /// Reads the event-error message as ANSI text in the same way as the last-error text above.
        /// </summary>
        private string GetEventErrorText(IntPtr handle) { return string.Copy(Marshal.PtrToStringAnsi(GetEventErrorHandler(handle))); }
        private int GetEventErrorCode(IntPtr handle) { return GetEventErrorCodeHandler(handle); }
        #endregion

        /// <summary>
        /// Writes an error into the native event-error slot. A null error writes code 0 with a null
        /// message, which PeekEventError then treats as no error.
        /// </summary>
        public void SetEventError(FuseException error) {
            if (error == null) SetEventErrorHandler(_handle, 0, null);
            else SetEventErrorHandler(_handle, error.GetCode(), error.GetMessage());
        }
        /// <summary>
        /// Clears the pending event error before throwing it, so a later check does not raise the
        /// same error again.
        /// </summary>
        private void ThrowPendingEventError() {
            FuseException error = PeekEventError();
            if (error != null) {
                SetEventError(null);
                throw error;
            }
        }
        /// <summary>
        /// Builds a FuseException from the event-error slot without clearing it. Returns null when
        /// there is no native object or when the stored code is 0.
        /// </summary>
        protected FuseException PeekEventError()
        {
            if (_handle == IntPtr.Zero) return null;
            int code = GetEventErrorCode(_handle);
            if (code != 0) return new FuseException(code, GetEventErrorText(_handle));
            return null;
        }
        public void SetEventsEnabled(bool enabled) { _eventsEnabled = enabled; }
        public bool GetEventsEnabled() { return _eventsEnabled; }

        /// <summary>
        /// The sender argument is not stored by the constructor. _callback keeps the delegate
        /// passed to native code referenced by this object, since the native side holds only a raw
        /// function pointer to it.
        /// </summary>
        public unsafe NativeCache(object events, object sender, string key) {
            ProductName = "TorbeLor";
            ProductVersion = "0";
            _handle = IntPtr.Zero;
            _callback = HandleNativeCallback;
            _eventsEnabled = true;
            _streams = new Dictionary<int, Stream>();

            // Platform checks run in a fixed order: Linux, Android, iOS, then macOS or Mac
            // Catalyst, with Windows as the fallback. The first match wins, so a platform that
            // satisfies two checks gets the earlier set.
            if (PlatformDetector.IsLinux()) {
                CreateHandler = LinuxCreate;
                DestroyHandler = LinuxDestroy;
                CheckIndexHandler = LinuxCheckIndex;
                GetIntHandler = LinuxGetInt;
                GetCountHandler = LinuxGetCount;
                GetInt64Handler = LinuxGetInt64;
                GetBoolHandler = LinuxGetBool;
                GetStringHandler = LinuxGetString;
                GetWideStringHandler = LinuxGetWideString;
                GetBufferHandler = LinuxGetBuffer;
                SetNumericHandler = LinuxSetNumeric;
                SetOrdinalHandler = LinuxSetOrdinal;
                SetLongHandler = LinuxSetLong;
                SetBoolHandler = LinuxSetBool;
                SetStringHandler = LinuxSetString;
                SetWideStringHandler = LinuxSetWideString;
                SetPointerHandler = LinuxSetPointer;
                InvokeMethodHandler = LinuxDo;
                EventStringHandler = LinuxEventString;
                EventStringWideHandler = LinuxEventStringWide;
                GetLastErrorCodeHandler = LinuxGetLastErrorCode;
                GetLastErrorHandler = LinuxGetLastError;
                SetLastErrorHandler = LinuxSetLastError;
                GetEventErrorCodeHandler = LinuxGetEventErrorCode;
                GetEventErrorHandler = LinuxGetEventError;
                SetEventErrorHandler = LinuxSetEventError;
            }
            else if (PlatformDetector.IsAndroid()) {
                ((MethodBase)(Assembly.Load("Mono.Android")
                    .GetType("Java.Lang.JavaSystem")
                    .GetMethod("LoadLibrary", BindingFlags.Static | BindingFlags.Public)))
                    .Invoke(null, new object[] { "torbelor.26.0" });
                // The reflection call above loads the native library through
                // Java.Lang.JavaSystem.LoadLibrary from the Mono.Android assembly, before the
                // Android bindings are installed. The call throws if that assembly, type or method
                // cannot be found.
                CreateHandler = AndroidCreate;
                DestroyHandler = AndroidDestroy;
                CheckIndexHandler = AndroidCheckIndex;
                GetIntHandler = AndroidGetInt;
                GetCountHandler = AndroidGetCount;
                GetInt64Handler = AndroidGetInt64;
                GetBoolHandler = AndroidGetBool;
                GetStringHandler = AndroidGetString;
                GetWideStringHandler = AndroidGetWideString;
                GetBufferHandler = AndroidGetBuffer;
                SetNumericHandler = AndroidSetNumeric;
                SetOrdinalHandler = AndroidSetOrdinal;
                SetLongHandler = AndroidSetLong;
                SetBoolHandler = AndroidSetBool;
                SetStringHandler = AndroidSetString;
                SetWideStringHandler = AndroidSetWideString;
                SetPointerHandler = AndroidSetPointer;
                InvokeMethodHandler = AndroidDo;
                EventStringHandler = AndroidEventString;
                EventStringWideHandler = AndroidEventStringWide;
                GetLastErrorCodeHandler = AndroidGetLastErrorCode;
                GetLastErrorHandler = AndroidGetLastError;
                SetLastErrorHandler = AndroidSetLastError;
                GetEventErrorCodeHandler = AndroidGetEventErrorCode;
                GetEventErrorHandler = AndroidGetEventError;
                SetEventErrorHandler = AndroidSetEventError;
            }
            else if (PlatformDetector.IsIOS()) {
                // iOS gets its own set because __Internal resolves against the app binary rather
                // than a named file.
                CreateHandler = IosCreate;
                DestroyHandler = IosDestroy;
                CheckIndexHandler = IosCheckIndex;
                GetIntHandler = IosGetInt;
                GetCountHandler = IosGetCount;
                GetInt64Handler = IosGetInt64;
                GetBoolHandler = IosGetBool;
                GetStringHandler = IosGetString;
                GetWideStringHandler = IosGetWideString;
                GetBufferHandler = IosGetBuffer;
                SetNumericHandler = IosSetNumeric;
                SetOrdinalHandler = IosSetOrdinal;
                SetLongHandler = IosSetLong;
                SetBoolHandler = IosSetBool;
                SetStringHandler = IosSetString;
                SetWideStringHandler = IosSetWideString;
                SetPointerHandler = IosSetPointer;
                InvokeMethodHandler = IosDo;
                EventStringHandler = IosEventString;
                EventStringWideHandler = IosEventStringWide;
                GetLastErrorCodeHandler = IosGetLastErrorCode;
                GetLastErrorHandler = IosGetLastError;
                SetLastErrorHandler = IosSetLastError;
                GetEventErrorCodeHandler = IosGetEventErrorCode;
                GetEventErrorHandler = IosGetEventError;
                SetEventErrorHandler = IosSetEventError;
            }
            else if (PlatformDetector.IsMacOS() || PlatformDetector.IsMacCatalystPlatform()) {
                // Mac Catalyst shares the macOS bindings and library name.
                CreateHandler = MacCreate;
                DestroyHandler = MacDestroy;
                CheckIndexHandler = MacCheckIndex;
                GetIntHandler = MacGetInt;
                GetCountHandler = MacGetCount;
                GetInt64Handler = MacGetInt64;
                GetBoolHandler = MacGetBool;
                GetStringHandler = MacGetString;
                GetWideStringHandler = MacGetWideString;
                GetBufferHandler = MacGetBuffer;
                SetNumericHandler = MacSetNumeric;
                SetOrdinalHandler = MacSetOrdinal;
                SetLongHandler = MacSetLong;
                SetBoolHandler = MacSetBool;
                SetStringHandler = MacSetString;
                SetWideStringHandler = MacSetWideString;
                SetPointerHandler = MacSetPointer;
                InvokeMethodHandler = MacDo;
                EventStringHandler = MacEventString;
                EventStringWideHandler = MacEventStringWide;
                GetLastErrorCodeHandler = MacGetLastErrorCode;
                GetLastErrorHandler = MacGetLastError;
                SetLastErrorHandler = MacSetLastError;
                GetEventErrorCodeHandler = MacGetEventErrorCode;
                GetEventErrorHandler = MacGetEventError;
                SetEventErrorHandler = MacSetEventError;
            }
            else
            {
                // Windows is the fallback, so any platform that none of the checks recognise also
                // gets these bindings.
                CreateHandler = WinCreate;
                DestroyHandler = WinDestroy;
                CheckIndexHandler = WinCheckIndex;
                GetIntHandler = WinGetInt;
                GetCountHandler = WinGetCount;
                GetInt64Handler = WinGetInt64;
                GetBoolHandler = WinGetBool;
                GetStringHandler = WinGetString;
                GetWideStringHandler = WinGetWideString;
                GetBufferHandler = WinGetBuffer;
                SetNumericHandler = WinSetNumeric;
                SetOrdinalHandler = WinSetOrdinal;
                SetLongHandler = WinSetLong;
                SetBoolHandler = WinSetBool;
                SetStringHandler = WinSetString;
                SetWideStringHandler = WinSetWideString;
                SetPointerHandler = WinSetPointer;
                InvokeMethodHandler = WinDo;
                EventStringHandler = WinEventString;
                EventStringWideHandler = WinEventStringWide;
                GetLastErrorCodeHandler = WinGetLastErrorCode;
                GetLastErrorHandler = WinGetLastError;
                SetLastErrorHandler = WinSetLastError;
                GetEventErrorCodeHandler = WinGetEventErrorCode;
                GetEventErrorHandler = WinGetEventError;
                SetEventErrorHandler = WinSetEventError;
            }

            // The cast throws InvalidCastException when events does not implement ICacheEvents. A
            // null events passes the cast, and HandleNativeCallback then returns 0 for every
            // callback without doing anything.
            _events = (ICacheEvents)events;

            // A normal GCHandle keeps this object reachable while native code holds the context
            // pointer; HandleNativeCallback turns that pointer back into the handle to find the
            // instance. The last Create argument is 1 on Windows and 0 elsewhere.
            _selfHandle = GCHandle.Alloc(this);
            _handle = CreateHandler(_callback, (IntPtr)_selfHandle, null, !IsNonWindows() ? 1 : 0);
            // A zero handle means native creation failed. Throwing here means a caller never
            // receives an instance without a native object.
            if (_handle == IntPtr.Zero) throw new FuseException(-1, "Fatal error: cannot create internal object.");
            // The key string is stored under property 8007 right after creation, before any other
            // property is touched.
            SetStringHandler(_handle, 8007, 0, key, 0);

            // BindingHost is built last, from the fully initialised instance, and GetBindingHost
            // returns it.
            _bindingHost = new BindingHost(this);
        }

        public string ProductName;
        public string ProductVersion;
        /// <summary>
        /// These delegate types mirror the extern signatures, so one static field can hold any
        /// platform's binding for the same entry point.
        /// </summary>
        public delegate IntPtr CreateCacheDelegate(GenericEventCallback pSink, IntPtr pContext, string lpOemKey, int opts); //TorbeLor_CBCache_Create
        /// <summary>
        /// Pointer to the native object. IntPtr.Zero means there is none, and the accessors then
        /// return defaults or do nothing.
        /// </summary>
        private IntPtr _handle;
        private GenericEventCallback _callback;
        /// <summary>
        /// The GCHandle whose IntPtr form is passed as the callback context.
        /// </summary>
        private GCHandle _selfHandle;
        private ICacheEvents _events;
        private bool _eventsEnabled;
        public delegate int DestroyCacheDelegate(IntPtr pObj); //TorbeLor_CBCache_Destroy
        public delegate int SetPointerDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal); //TorbeLor_CBCache_Set
        public delegate int SetBoolDelegate(IntPtr pObj, int propid, int arridx, bool val, int cbVal); //TorbeLor_CBCache_Set
        /// <summary>
        /// Returns the property directly as a bool. The callers here pass null for pllIgnore.
        /// </summary>
        public unsafe delegate bool GetBoolDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore); //TorbeLor_CBCache_Get
        public delegate int SetLongDelegate(IntPtr pObj, int propid, int arridx, ref long val, int cbVal); //TorbeLor_CBCache_Set
        public unsafe delegate IntPtr GetPointerDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore); //TorbeLor_CBCache_Get
        public delegate IntPtr GetLastErrorDelegate(IntPtr pObj); //TorbeLor_CBCache_GetLastError
        public delegate int SetOrdinalDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal); //TorbeLor_CBCache_Set
        /// <summary>
        /// Callers ignore the IntPtr return; the 64-bit result is written through pllVal.
        /// </summary>
        public unsafe delegate IntPtr GetInt64Delegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal); //TorbeLor_CBCache_Get
        public unsafe delegate int GetIntDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore); //TorbeLor_CBCache_Get
        public delegate int SetStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal); //TorbeLor_CBCache_Set
        public unsafe delegate int InvokeMethodDelegate(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal); //TorbeLor_CBCache_Do
        public delegate int SetWideStringDelegate(IntPtr pObj, int propid, int arridx, string val, int cbVal); //TorbeLor_CBCache_Set
        public delegate int SetNumericDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal); //TorbeLor_CBCache_Set
        public delegate int GetEventErrorCodeDelegate(IntPtr pObj); //TorbeLor_CBCache_GetEventErrorCode
        public delegate int CheckIndexDelegate(IntPtr pObj, int propid, int arridx); //TorbeLor_CBCache_CheckIndex
        public delegate int SetEventErrorDelegate(IntPtr pObj, int code, string message); //TorbeLor_CBCache_SetEventErrorAndCode
        public delegate IntPtr GetEventErrorDelegate(IntPtr pObj); //TorbeLor_CBCache_GetEventError
        public unsafe delegate int GetCountDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore); //TorbeLor_CBCache_Get
        public unsafe delegate IntPtr GetStringDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore); //TorbeLor_CBCache_Get
        /// <summary>
        /// pcbVal receives the length of the buffer that the returned pointer addresses.
        /// </summary>
        public unsafe delegate IntPtr GetBufferDelegate(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore); //TorbeLor_CBCache_Get
        public delegate IntPtr EventStringWideDelegate(IntPtr pEvtStr, int id, string pVal, int opt); //TorbeLor_EvtStr
        public delegate int GetLastErrorCodeDelegate(IntPtr pObj); //TorbeLor_CBCache_GetLastErrorCode
        public delegate int SetLastErrorDelegate(IntPtr pObj, int code, string message); //TorbeLor_CBCache_SetLastErrorAndCode
        public delegate IntPtr EventStringDelegate(IntPtr pEvtStr, int id, string pVal, int opt); //TorbeLor_EvtStr

        #region Streams
        /// <summary>
        /// Maps the integer ids that native callbacks read through their first parameter to managed
        /// streams. A lookup of an unknown id yields null.
        /// </summary>
        private Dictionary<int, Stream> _streams;
        /// <summary>
        /// The finalizer passes false to ReleaseHandle and Dispose passes true, which tells the
        /// release path whether it runs from explicit disposal.
        /// </summary>
        ~NativeCache() { ReleaseHandle(false); }
        /// <summary>
        /// Caches the OS check in a static nullable on first use: false on Windows, true on every
        /// other OS. The result chooses between narrow and wide string paths and sets the Create
        /// option.
        /// </summary>
        private static bool IsNonWindows()
        {
            if (_isNonWindows == null) _isNonWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
            return _isNonWindows.Value;
        }

        static NativeCache()
        {
        }

        /// <summary>
        /// Backing field for IsNonWindows; it stays null until the first check.
        /// </summary>
        private static bool? _isNonWindows = null;

        /// <summary>
        /// GC.SuppressFinalize after the release stops the finalizer's ReleaseHandle(false) from
        /// running later for an instance that has been disposed.
        /// </summary>
        public void Dispose()
        {
            ReleaseHandle(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The native stream handle points at a 32-bit id. Reading that id and looking it up in
        /// _streams yields the managed stream, or null when nothing is registered under it.
        /// </summary>
        internal Stream GetStreamByHandle(IntPtr streamHandle)
        {
            return GetStreamById(Marshal.ReadInt32(streamHandle));
        }

        /// <summary>
        /// TryGetValue leaves stream null on a miss, so callers get null instead of a
        /// KeyNotFoundException.
        /// </summary>
        internal Stream GetStreamById(int id) {
            Stream stream = null;
            _streams.TryGetValue(id, out stream);
            return stream;
        }

        /// <summary>
        /// Native code calls this for events and stream requests. context is the IntPtr form of
        /// _selfHandle, and parameters and sizes are parallel native arrays with paramCount
        /// entries. The int returned becomes the callback's result on the native side.
        /// </summary>
        internal static unsafe int HandleNativeCallback(IntPtr context, int eventId, int paramCount, IntPtr* parameters, int* sizes) {
            NativeCache cache;
            // Casting the context back to a GCHandle and reading Target recovers the instance. If
            // the target is gone or no sink is attached, the callback reports 0 without running
            // any handler.
            GCHandle handle = (GCHandle)context;
            cache = (NativeCache)handle.Target;
            if (cache == null || cache._events == null) return 0;
            // Thread affinity begins before any handler runs and ends in the finally block, so the
            // two calls stay paired even when a handler throws.
            System.Threading.Thread.BeginThreadAffinity();
            try {
            // Ids 1 to 10 are events passed to the sink together with the raw parameter and size
            // arrays, which the sink decodes itself.
            switch (eventId) {
            case 1:
                cache._events.FireBeforeFlush(paramCount, parameters, sizes);
                break;
            case 2:
                cache._events.FireBeforePurge(paramCount, parameters, sizes);
                break;
            case 3:
                cache._events.FireEndCleanup(paramCount, parameters, sizes);
                break;
            case 4:
                cache._events.FireError(paramCount, parameters, sizes);
                break;
            case 5:
                cache._events.FireLog(paramCount, parameters, sizes);
                break;
            case 6:
                cache._events.FireProgress(paramCount, parameters, sizes);
                break;
            case 7:
                cache._events.FireReadData(paramCount, parameters, sizes);
                break;
            case 8:
                cache._events.FireStartCleanup(paramCount, parameters, sizes);
                break;
            case 9:
                cache._events.FireStatus(paramCount, parameters, sizes);
                break;
            case 10:
                cache._events.FireWriteData(paramCount, parameters, sizes);
                break;

            // Ids from 500 upward are stream requests. In each one, parameters[0] points at the
            // stream id registered in _streams.
            default:
                switch (eventId) {
                // Read request: on entry, sizes[1] is the capacity of the native buffer at
                // parameters[1]. A managed buffer of that size is filled from the stream, and
                // sizes[1] is overwritten with the count actually read. For example, a capacity of
                // 4096 and a stream with 100 bytes left gives sizes[1] = 100, with only the first
                // 100 bytes meaningful.
                case 500: {
                    Stream stream = cache.GetStreamByHandle(*parameters);
                    // A negative capacity makes this allocation throw, and the exception is stored
                    // below as event error -1.
                    byte[] buffer = new byte[sizes[1]];
                    sizes[1] = stream.Read(buffer, 0, buffer.Length);
                    // The whole managed buffer, sized to the capacity, is copied out, not only the
                    // bytes that were read.
                    Marshal.Copy(buffer, 0, parameters[1], buffer.Length);
                    break;
                }
                // Write request: sizes[1] bytes are copied from native memory and written to the
                // stream. sizes[1] is then set back to that same count, because Stream.Write
                // either writes everything or throws.
                case 501: {
                    Stream stream = cache.GetStreamByHandle(*parameters);
                    byte[] buffer = new byte[sizes[1]];
                    Marshal.Copy(parameters[1], buffer, 0, sizes[1]);
                    stream.Write(buffer, 0, buffer.Length);
                    sizes[1] = buffer.Length;
                    break;
                }
                // Seek request: parameters[1] points at a 64-bit offset and parameters[2] at a
                // 32-bit origin. The origin is cast directly to SeekOrigin, so 0, 1 and 2 mean
                // Begin, Current and End.
                case 502: {
                    Stream stream = cache.GetStreamByHandle(*parameters);
                    long offset = Marshal.ReadInt64(parameters[1]);
                    SeekOrigin origin = (SeekOrigin)Marshal.ReadInt32(parameters[2]);
                    // The resulting position is written back into the same slot that held the
                    // offset, as the full 8 bytes that were read.
                    Marshal.WriteInt64(parameters[1], stream.Seek(offset, origin));
                    break;
                }
                // An unregistered id makes the lookup return null. The resulting exception is
                // caught below and stored as event error -1.
                case 503:
                    cache.GetStreamByHandle(*parameters).Flush();
                    break;
                // Close accepts an unknown id without error. Closing does not remove the entry
                // from _streams.
                case 504: {
                    Stream stream = cache.GetStreamByHandle(*parameters);
                    if (stream != null) stream.Close();
                    break;
                }
                // Id 505 is accepted and does nothing, so the callback returns whatever
                // event-error code is currently stored.
                case 505:
                    break;
                case 506: {
                    Stream stream = cache.GetStreamByHandle(*parameters);
                    // The stream length is written as a 64-bit value into parameters[1]. The stream
                    // must support Length, or the exception is reported as the event error.
                    Marshal.WriteInt64(parameters[1], stream.Length);
                    break;
                }
                }
                break;
            }
            } catch (FuseException ex) {
                // A FuseException keeps its own code and message in the event-error slot.
                cache.SetEventError(ex);
            } catch (Exception ex) {
                // Any other exception is stored with code -1 and its message, so no managed
                // exception crosses back into native code.
                cache.SetEventError(new FuseException(-1, ex.Message));
            } finally {
                System.Threading.Thread.EndThreadAffinity();
            }

            // The callback result is the event-error code read back from the native object: 0 on
            // success, or the code just stored. Nothing clears the slot at the start of a
            // callback, so a code left by an earlier callback and never cleared is returned again.
            return cache.GetEventErrorCode(cache._handle);
        }

        #endregion

        #region PInvokes
        /// <summary>
        /// Every property accessor below follows this pattern. Without a native object, a getter
        /// returns a default and a setter does nothing. Otherwise the getter reads the value by
        /// property id, checks the last-error code, and throws a FuseException with the native
        /// message when the code is nonzero. Property 8001 is decoded as ANSI, and a zero pointer
        /// becomes null.
        /// </summary>
        internal unsafe string GetCharset() {
            if (_handle == IntPtr.Zero) return null;
            IntPtr value = GetStringHandler(_handle, 8001, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return Marshal.PtrToStringAnsi(value);
        }

        /// <summary>
        /// Setters take the error code from the Set call's own return value instead of querying the
        /// last-error code. The native message is fetched only when that code is nonzero.
        /// </summary>
        internal void SetCharset(string value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetStringHandler(_handle, 8001, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }

        /// <summary>
        /// Property 1 is a bool. Without a native object the getter returns false, which looks the
        /// same as a stored false.
        /// </summary>
        internal unsafe bool GetCacheActive() {
            if (_handle == IntPtr.Zero) return false;
            bool value = GetBoolHandler(_handle, 1, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        /// <summary>
        /// The bool is marshalled as a 4-byte value to the shared Set entry under id 1.
        /// </summary>
        internal void SetCacheActive(bool value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetBoolHandler(_handle, 1, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 2 is a bool read and written through the same Get and Set pair as property 1.
        /// </summary>
        internal unsafe bool GetAutoPurge() {
            if (_handle == IntPtr.Zero) return false;
            bool value = GetBoolHandler(_handle, 2, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetAutoPurge(bool value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetBoolHandler(_handle, 2, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// String properties change representation by OS. On other systems this getter uses narrow
        /// id 3 with ANSI decoding; on Windows it uses wide id 10003 with UTF-16 decoding. In every
        /// pair here, the wide id is the narrow id plus 10000 (3/10003, 4/10004, 23/10023). Without
        /// a native object the getter returns an empty string, not null.
        /// </summary>
        internal unsafe string GetPrimaryText() {
            if (_handle == IntPtr.Zero) return "";
            IntPtr value = IsNonWindows() ? GetStringHandler(_handle, 3, 0, 0, null) : GetWideStringHandler(_handle, 10003, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            // The decoder must match the call made above. Decoding a UTF-16 result as ANSI would
            // stop at the first zero byte, which most ASCII characters contain in that encoding.
            if (!IsNonWindows()) return Marshal.PtrToStringUni(value);
            return Marshal.PtrToStringAnsi(value);
        }

        /// <summary>
        /// Uses the same narrow/wide split as the getter, so on Windows the value travels as UTF-16
        /// under id 10003.
        /// </summary>
        internal void SetPrimaryText(string value) {
            if (_handle == IntPtr.Zero) return;
            int err = IsNonWindows() ? SetStringHandler(_handle, 3, 0, value, 0) : SetWideStringHandler(_handle, 10003, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 4 follows the same split as property 3, using id 10004 on Windows.
        /// </summary>
        internal unsafe string GetSecondaryText() {
            if (_handle == IntPtr.Zero) return "";
            IntPtr value = IsNonWindows() ? GetStringHandler(_handle, 4, 0, 0, null) : GetWideStringHandler(_handle, 10004, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            if (!IsNonWindows()) return Marshal.PtrToStringUni(value);
            return Marshal.PtrToStringAnsi(value);
        }

        /// <summary>
        /// Writes property 4 with the same OS-dependent id and encoding choice as its getter.
        /// </summary>
        internal void SetSecondaryText(string value) {
            if (_handle == IntPtr.Zero) return;
            int err = IsNonWindows() ? SetStringHandler(_handle, 4, 0, value, 0) : SetWideStringHandler(_handle, 10004, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Int properties are read through GetInt and written through SetNumeric. Both reach the
        /// shared native Get and Set entries, with the value carried in the int argument.
        /// </summary>
        internal unsafe int GetMaxEntries() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 5, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetMaxEntries(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 5, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 6 is a bool using the same pattern as property 1.
        /// </summary>
        internal unsafe bool GetEvictOnRead() {
            if (_handle == IntPtr.Zero) return false;
            bool value = GetBoolHandler(_handle, 6, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetEvictOnRead(bool value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetBoolHandler(_handle, 6, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 7 is an int. A missing native object reads as 0, the same as a stored 0.
        /// </summary>
        internal unsafe int GetTimeoutSeconds() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 7, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetTimeoutSeconds(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 7, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 8 is an int. Values beyond the int range cannot be expressed through this
        /// accessor pair.
        /// </summary>
        internal unsafe int GetMaxMemory() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 8, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetMaxMemory(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 8, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 9 is an int read and written through the numeric pair.
        /// </summary>
        internal unsafe int GetCompressionLevel() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 9, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetCompressionLevel(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 9, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 10 is read through GetCount and written through SetOrdinal instead of the
        /// GetInt/SetNumeric pair. Both pairs reach the same native entries and only the delegate
        /// type differs. Properties 13, 17 and 21 use this same pairing.
        /// </summary>
        internal unsafe int GetEntryCount() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetCountHandler(_handle, 10, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetEntryCount(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetOrdinalHandler(_handle, 10, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 11 is a bool using the same Get and Set shape as the other bool properties.
        /// </summary>
        internal unsafe bool GetAllowOverwrite() {
            if (_handle == IntPtr.Zero) return false;
            bool value = GetBoolHandler(_handle, 11, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetAllowOverwrite(bool value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetBoolHandler(_handle, 11, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// 64-bit properties pass the address of a local to the native Get, which writes the value
        /// there; the IntPtr return is ignored. The local starts at 0, so a call that writes
        /// nothing returns 0 unless the last-error check throws first.
        /// </summary>
        internal unsafe long GetTotalBytes() {
            if (_handle == IntPtr.Zero) return 0L;
            long value = 0L;
            GetInt64Handler(_handle, 12, 0, 0, &value);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        /// <summary>
        /// The value is passed by reference, so the native Set reads all 64 bits through a pointer.
        /// </summary>
        internal void SetTotalBytes(long value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetLongHandler(_handle, 12, 0, ref value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 13 uses the count pair like property 10.
        /// </summary>
        internal unsafe int GetHitCount() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetCountHandler(_handle, 13, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetHitCount(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetOrdinalHandler(_handle, 13, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 14 is a bool using the same pattern as property 1.
        /// </summary>
        internal unsafe bool GetStatisticsEnabled() {
            if (_handle == IntPtr.Zero) return false;
            bool value = GetBoolHandler(_handle, 14, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetStatisticsEnabled(bool value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetBoolHandler(_handle, 14, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 15 is an int using the numeric pair.
        /// </summary>
        internal unsafe int GetBucketCount() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 15, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetBucketCount(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 15, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 16 is an int using the numeric pair.
        /// </summary>
        internal unsafe int GetSweepInterval() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 16, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetSweepInterval(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 16, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 17 uses the count pair like property 10.
        /// </summary>
        internal unsafe int GetMissCount() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetCountHandler(_handle, 17, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetMissCount(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetOrdinalHandler(_handle, 17, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 18 is an int using the numeric pair, not the count pair.
        /// </summary>
        internal unsafe int GetEvictionCount() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 18, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetEvictionCount(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 18, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 19 is an int using the numeric pair.
        /// </summary>
        internal unsafe int GetRetryLimit() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 19, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetRetryLimit(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 19, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 20 is an int using the numeric pair.
        /// </summary>
        internal unsafe int GetPriority() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 20, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetPriority(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 20, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 21 uses the count pair like property 10.
        /// </summary>
        internal unsafe int GetQueueDepth() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetCountHandler(_handle, 21, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetQueueDepth(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetOrdinalHandler(_handle, 21, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 22 uses the same out-pointer path as property 12.
        /// </summary>
        internal unsafe long GetExpiryTicks() {
            if (_handle == IntPtr.Zero) return 0L;
            long value = 0L;
            GetInt64Handler(_handle, 22, 0, 0, &value);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetExpiryTicks(long value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetLongHandler(_handle, 22, 0, ref value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 23 follows the narrow/wide split, using id 10023 on Windows.
        /// </summary>
        internal unsafe string GetTertiaryText() {
            if (_handle == IntPtr.Zero) return "";
            IntPtr value = IsNonWindows() ? GetStringHandler(_handle, 23, 0, 0, null) : GetWideStringHandler(_handle, 10023, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            if (!IsNonWindows()) return Marshal.PtrToStringUni(value);
            return Marshal.PtrToStringAnsi(value);
        }

        /// <summary>
        /// Writes property 23 with the same OS-dependent id and encoding choice as its getter.
        /// </summary>
        internal void SetTertiaryText(string value) {
            if (_handle == IntPtr.Zero) return;
            int err = IsNonWindows() ? SetStringHandler(_handle, 23, 0, value, 0) : SetWideStringHandler(_handle, 10023, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 24 is an int using the numeric pair.
        /// </summary>
        internal unsafe int GetWorkerCount() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 24, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetWorkerCount(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 24, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 25 is a 64-bit value read through the out-pointer path.
        /// </summary>
        internal unsafe long GetLastAccessTicks() {
            if (_handle == IntPtr.Zero) return 0L;
            long value = 0L;
            GetInt64Handler(_handle, 25, 0, 0, &value);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetLastAccessTicks(long value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetLongHandler(_handle, 25, 0, ref value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 26 is a 64-bit value read through the out-pointer path.
        /// </summary>
        internal unsafe long GetCreatedTicks() {
            if (_handle == IntPtr.Zero) return 0L;
            long value = 0L;
            GetInt64Handler(_handle, 26, 0, 0, &value);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetCreatedTicks(long value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetLongHandler(_handle, 26, 0, ref value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 27 is a 64-bit value read through the out-pointer path.
        /// </summary>
        internal unsafe long GetModifiedTicks() {
            if (_handle == IntPtr.Zero) return 0L;
            long value = 0L;
            GetInt64Handler(_handle, 27, 0, 0, &value);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetModifiedTicks(long value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetLongHandler(_handle, 27, 0, ref value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 28 is a 64-bit value read through the out-pointer path.
        /// </summary>
        internal unsafe long GetSizeLimit() {
            if (_handle == IntPtr.Zero) return 0L;
            long value = 0L;
            GetInt64Handler(_handle, 28, 0, 0, &value);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetSizeLimit(long value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetLongHandler(_handle, 28, 0, ref value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 29 is an int using the numeric pair.
        /// </summary>
        internal unsafe int GetBlockSize() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 29, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetBlockSize(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 29, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }


        /// <summary>
        /// Property 30 is an int using the numeric pair.
        /// </summary>
        internal unsafe int GetReadAheadCount() {
            if (_handle == IntPtr.Zero) return 0;
            int value = GetIntHandler(_handle, 30, 0, 0, null);
            int err = GetLastErrorCode(_handle);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
            return value;
        }

        internal void SetReadAheadCount(int value) {
            if (_handle == IntPtr.Zero) return;
            int err = SetNumericHandler(_handle, 30, 0, value, 0);
            if (err != 0) throw new FuseException(err, GetLastErrorText(_handle));
        }

        #endregion

        /// <summary>
        /// Returns the BindingHost built at the end of the constructor, typed as its StatRecord
        /// base.
        /// </summary>
        internal StatRecord GetBindingHost() {
		    return this._bindingHost; 
        }

        internal void SetBindingHost(StatRecord record) { }
        
        private BindingHost _bindingHost;

        #region Private Helpers
        /// <summary>
        /// Probes only the Android binding, using a zero handle and an empty key. A
        /// DllNotFoundException means the library could not be loaded and yields false. Any other
        /// exception, like a normal return, means the library resolved and yields true.
        /// </summary>
        private bool IsLibraryAvailable() {
            try {
                AndroidSetString(IntPtr.Zero, 8007, 0, "", 0);
            } catch (DllNotFoundException) {
                return false;
            } catch (Exception) {}
            return true;
        }

		/// <summary>
		/// Decodes a NUL-terminated native byte string using the encoding the cache reports. A zero
		/// pointer or a zero first byte gives an empty string, and utf-8 is used when no encoding
		/// is reported.
		/// </summary>
		private unsafe string PtrToEncodedString(IntPtr text)
		{
			if (text == IntPtr.Zero)
				return "";
			string encodingName = GetEncodingName();
			if (encodingName == null)
				encodingName = "utf-8";
			int length = 0;
			byte* bytes = (byte*)(void*)text;
			// Counts bytes up to the first zero. For the bytes 41 42 00, the loop stops at length
			// 2, so the terminator is not copied.
			for (; *(bytes + length) != 0; length++) ;
			if (length == 0)
				return string.Empty;
			byte[] buffer = new byte[length];
			Marshal.Copy(text, buffer, 0, length);
			string result;
			try
			{
				// An unknown encoding name or a decoding failure falls back to the platform ANSI
				// conversion of the same pointer.
				result = System.Text.Encoding.GetEncoding(encodingName).GetString(buffer);
			}
			catch (Exception)
			{
				result = Marshal.PtrToStringAnsi(text);
			}
			return result;
		}

        /// <summary>
        /// Reads property 8000 as a code page number and returns the body name .NET uses for it. A
        /// reported 0 on other systems is replaced with code page 28591. On Windows, 0 goes to
        /// Encoding.GetEncoding(0), which gives the default encoding. Any exception, such as an
        /// unsupported code page, yields null. This path does not consult the last-error code.
        /// </summary>
        internal unsafe string GetEncodingName() {
            if (_handle == IntPtr.Zero) return null;
            try {
                int code = GetIntHandler(_handle, 8000, 0, 0, null);
                if (code == 0 && IsNonWindows()) code = 28591;
                return System.Text.Encoding.GetEncoding(code).BodyName;
            } catch { return null; }
        }

        #endregion
    } /* class NativeCache */

} /* namespace CbfsInterop */

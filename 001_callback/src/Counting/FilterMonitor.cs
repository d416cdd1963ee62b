/*
 * Wraps one native monitor object in a managed class and passes calls in both directions. The
 * constructor binds a set of shared static delegates to the native library for the detected
 * platform. It then creates the native object, giving it a callback and a GCHandle to this
 * instance. Property getters and setters call the shared Get and Set delegates with a numeric
 * property id and an array index, and turn any nonzero native error code into a FilterException
 * carrying the native error text. Native code calls back into DispatchCallback, which finds this
 * instance through the handle and either forwards the event to the owning CBMonitor or serves a
 * read, write, seek, flush, close or length request on a stream from the streams dictionary.
 * Exceptions raised while handling a callback are stored as the native event error, and
 * DispatchCallback returns that code to the native caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

namespace Counting
{
    internal partial class FilterMonitor : IDisposable
    {
        /// <summary>
        /// Shape of the native create call. It takes the callback sink, an opaque context pointer,
        /// a key string and an option int, and returns the native handle. The constructor passes
        /// this instance's GCHandle as the context, which comes back as pContext in
        /// DispatchCallback, and treats IntPtr.Zero as failure.
        /// </summary>
        public delegate IntPtr CreateMonitor(MonitorSink pSink, IntPtr pContext, string lpOemKey,
                                int opts);
        /// <summary>
        /// Static, so all FilterMonitor instances share one binding. Each constructor call assigns
        /// it again for the detected platform, replacing whatever an earlier instance set.
        /// </summary>
        public static CreateMonitor CreateMonitorFunc;

        /// <summary>
        /// Takes the same handle that every property method passes as pObj and returns an int
        /// status.
        /// </summary>
        public delegate int DestroyMonitor(IntPtr pObj);
        public static DestroyMonitor DestroyMonitorFunc;

        /// <summary>
        /// Takes a property id and an array index in the same order as the getters and setters, and
        /// returns an int status.
        /// </summary>
        public delegate int CheckIndex(IntPtr pObj, int propid, int arridx);
        public static CheckIndex CheckIndexFunc;

        /// <summary>
        /// GetCountProperty, GetIntProperty and GetIntegerProperty have the same shape and all bind
        /// to the one native Get export. The value comes back as the int return, and the callers
        /// here pass null for the long pointer.
        /// </summary>
        public unsafe delegate int GetCountProperty(IntPtr pObj, int propid, int arridx,
                                int iIgnore, long* pllIgnore);
        /// <summary>
        /// Read by the int-valued property getters (GetCount, GetIndexedInt, GetLimit, GetPriority,
        /// GetOffsetAt) and by GetEncodingName.
        /// </summary>
        public static GetCountProperty GetCountFunc;

        /// <summary>
        /// Of the methods shown, only GetMode reads through this delegate. It calls the same native
        /// Get export as GetCountFunc, so its results differ only by property id.
        /// </summary>
        public unsafe delegate int GetIntProperty(IntPtr pObj, int propid, int arridx,
                                int iIgnore, long* pllIgnore);
        public static GetIntProperty GetIntFunc;

        /// <summary>
        /// Same signature as GetIntProperty, bound to its own platform entry that also targets the
        /// native Get export.
        /// </summary>
        public unsafe delegate int GetIntegerProperty(IntPtr pObj, int propid, int arridx,
                                int iIgnore, long* pllIgnore);
        public static GetIntegerProperty GetIntegerFunc;

        /// <summary>
        /// For 64-bit properties the native Get writes the result through pllVal. The callers pass
        /// the address of a stack local and do not use the IntPtr return.
        /// </summary>
        public unsafe delegate IntPtr GetLongProperty(IntPtr pObj, int propid, int arridx,
                                   int iIgnore, long* pllVal);
        public static GetLongProperty GetLongFunc;

        /// <summary>
        /// The bool return uses default P/Invoke marshaling, which reads a 4-byte Win32 BOOL where
        /// any nonzero value becomes true.
        /// </summary>
        public unsafe delegate bool GetBooleanProperty(IntPtr pObj, int propid, int arridx,
                                 int iIgnore, long* pllIgnore);
        public static GetBooleanProperty GetBooleanFunc;

        /// <summary>
        /// Returns a pointer to a native ANSI string. The callers convert it with
        /// Marshal.PtrToStringAnsi, after first checking the native last-error code.
        /// </summary>
        public unsafe delegate IntPtr GetAnsiStringProperty(IntPtr pObj, int propid, int arridx,
                                   int iIgnore, long* pllIgnore);
        public static GetAnsiStringProperty GetAnsiStringFunc;

        /// <summary>
        /// Same native Get export, declared with CharSet.Unicode. The callers use it only on
        /// Windows, with property ids 10000 above their non-Windows ids, and decode the result with
        /// Marshal.PtrToStringUni.
        /// </summary>
        public unsafe delegate IntPtr GetUnicodeStringProperty(IntPtr pObj, int propid, int arridx,
                                   int iIgnore, long* pllIgnore);
        public static GetUnicodeStringProperty GetUnicodeStringFunc;

        /// <summary>
        /// Variant of the native Get whose fourth argument is an int pointer, pcbVal, instead of a
        /// plain int.
        /// </summary>
        public unsafe delegate IntPtr GetStringProperty(IntPtr pObj, int propid, int arridx,
                                   int* pcbVal, long* pllIgnore);
        public static GetStringProperty GetStringFunc;

        /// <summary>
        /// The int setters pass the value in val and 0 in cbVal. The property methods treat a
        /// returned 0 as success and throw on any other status.
        /// </summary>
        public delegate int SetIntProperty(IntPtr pObj, int propid, int arridx, int val,
                                int cbVal);
        public static SetIntProperty SetIntFunc;

        /// <summary>
        /// Same shape as SetIntProperty. SetMode writes through this one rather than through
        /// SetIntFunc.
        /// </summary>
        public delegate int SetIntegerProperty(IntPtr pObj, int propid, int arridx,
                                int val, int cbVal);
        public static SetIntegerProperty SetIntegerFunc;

        /// <summary>
        /// A further int-valued binding of the native Set export.
        /// </summary>
        public delegate int SetNumericProperty(IntPtr pObj, int propid, int arridx, int val,
                                int cbVal);
        public static SetNumericProperty SetNumericFunc;

        /// <summary>
        /// Passes a managed object as the value, which P/Invoke marshals by its default rules for
        /// object parameters.
        /// </summary>
        public delegate int SetObjectProperty(IntPtr pObj, int propid, int arridx,
                                object val, int cbVal);
        public static SetObjectProperty SetObjectFunc;

        /// <summary>
        /// The 64-bit value goes by ref, so the native Set receives a pointer to it rather than the
        /// value itself. The long setters pass their own parameter this way.
        /// </summary>
        public delegate int SetLongProperty(IntPtr pObj, int propid, int arridx,
                                ref long val, int cbVal);
        public static SetLongProperty SetLongFunc;

        /// <summary>
        /// The bool value is marshaled in P/Invoke's default 4-byte BOOL form.
        /// </summary>
        public delegate int SetBooleanProperty(IntPtr pObj, int propid, int arridx,
                                bool val, int cbVal);
        public static SetBooleanProperty SetBooleanFunc;

        /// <summary>
        /// With CharSet.Ansi the managed string is passed as a null-terminated ANSI copy. Every
        /// platform uses this for properties 8001 and 8007, and non-Windows platforms use it for
        /// the other string properties.
        /// </summary>
        public delegate int SetStringProperty(IntPtr pObj, int propid, int arridx,
                                string val, int cbVal);
        public static SetStringProperty SetStringFunc;

        /// <summary>
        /// Marshals the string as UTF-16. The string setters use it only on Windows, with the
        /// 10000-offset property ids.
        /// </summary>
        public delegate int SetUnicodeStringProperty(IntPtr pObj, int propid, int arridx,
                                string val, int cbVal);
        public static SetUnicodeStringProperty SetUnicodeStringFunc;

        /// <summary>
        /// Passes a raw pointer-sized value to the native Set export.
        /// </summary>
        public delegate int SetHandleProperty(IntPtr pObj, int propid, int arridx,
                                IntPtr val, int cbVal);
        public static SetHandleProperty SetHandleFunc;

        /// <summary>
        /// Bound to the native Do export. It takes a method id, a parameter count, parallel arrays
        /// of parameter pointers and sizes, and a long pointer.
        /// </summary>
        public unsafe delegate int InvokeMethod(IntPtr pObj, int methid, int cparam,
                                IntPtr* param, int* cbparam,
                                long* pllVal);
        public static InvokeMethod InvokeMethodFunc;

        /// <summary>
        /// This delegate and EvtStringUnicode bind the one native EvtStr export. They differ only
        /// in how pVal is marshaled, and InvokeEvtStr chooses between them by opt.
        /// </summary>
        public delegate IntPtr EvtStringAnsi(IntPtr pEvtStr, int id, string pVal,
                                   int opt);
        public static EvtStringAnsi EvtStringAnsiFunc;

        public delegate IntPtr EvtStringUnicode(IntPtr pEvtStr, int id, string pVal,
                                   int opt);
        public static EvtStringUnicode EvtStringUnicodeFunc;

        /// <summary>
        /// The native last-error code. Each getter reads it right after its native call, because
        /// the getter's own return value does not signal failure.
        /// </summary>
        public delegate int GetLastErrorCode(IntPtr pObj);
        public static GetLastErrorCode GetLastErrorCodeFunc;

        /// <summary>
        /// Returns a pointer to the last-error text, which ReadLastError decodes as ANSI.
        /// </summary>
        public delegate IntPtr GetLastError(IntPtr pObj);
        public static GetLastError GetLastErrorFunc;

        /// <summary>
        /// Bound to the native call that sets the last-error code and message together.
        /// </summary>
        public delegate int SetLastErrorAndCode(IntPtr pObj, int code, string message);
        public static SetLastErrorAndCode SetLastErrorAndCodeFunc;

        /// <summary>
        /// The event error is a slot separate from the last error. ReportEventError writes it, and
        /// DispatchCallback returns its code to native code after each callback.
        /// </summary>
        public delegate int GetEventErrorCode(IntPtr pObj);
        public static GetEventErrorCode GetEventErrorCodeFunc;

        /// <summary>
        /// Returns a pointer to the event-error text, which ReadEventError decodes as ANSI.
        /// </summary>
        public delegate IntPtr GetEventError(IntPtr pObj);
        public static GetEventError GetEventErrorFunc;

        /// <summary>
        /// Writes the event-error code and message together. A code of 0 with a null message is how
        /// ReportEventError clears the slot.
        /// </summary>
        public delegate int SetEventErrorAndCode(IntPtr pObj, int code, string message);
        public static SetEventErrorAndCode SetEventErrorAndCodeFunc;

        /// <summary>
        /// Allocated in the constructor. It keeps this instance reachable, and its IntPtr form is
        /// the context that native code hands back to DispatchCallback.
        /// </summary>
        private GCHandle selfHandle;
        /// <summary>
        /// Receiver of every event id from 1 to 40. If it is null, DispatchCallback returns 0
        /// without doing anything.
        /// </summary>
        private CBMonitor owner;
        private bool disposed;
        /// <summary>
        /// Created with this instance at the end of the constructor and returned by GetEventSink
        /// and GetControlSink.
        /// </summary>
        private MonitorEventSink eventSink;
        private MonitorControlSink controlSink;

        /// <summary>
        /// Library name used by the Windows bindings, which are the fallback branch in the
        /// constructor. The Create through EvtStr entries below are declared again with the same
        /// signatures for the Linux, Unix, macOS and statically linked library names.
        /// </summary>
        private const string WindowsLibrary = "cydavik22";
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr WinCreate(MonitorSink p0, IntPtr p1, string p2, int p3);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinDestroy(IntPtr p0);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinCheckIndex(IntPtr p0, int p1, int p2);
        /// <summary>
        /// The eight Get declarations bind the one native Get export with different managed
        /// signatures. The same native function can therefore be read as an int, a bool or a
        /// pointer, or through a long output pointer.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int WinGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int WinGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int WinGetInteger(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetLong(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe bool WinGetBoolean(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetAnsiString(IntPtr p0, int p1, int p2, int p3, long* p4);
        /// <summary>
        /// CharSet.Unicode affects only string parameters. With an IntPtr return, the caller
        /// decides how to decode the result.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetUnicodeString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr WinGetString(IntPtr p0, int p1, int p2, int* p3, long* p4);
        /// <summary>
        /// The nine Set declarations share the native Set export and differ only in the managed
        /// type of the value and how it is marshaled.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetInteger(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetNumeric(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetObject(IntPtr p0, int p1, int p2, object p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetBoolean(IntPtr p0, int p1, int p2, bool p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetUnicodeString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
        /// <summary>
        /// Native Do export, taking the parameter pointer array, the size array and a long pointer
        /// as raw pointers.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int WinDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
        /// <summary>
        /// The ANSI and Unicode declarations of the EvtStr export differ only in the CharSet
        /// applied to the string argument.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr WinEvtStrAnsi(IntPtr p0, int p1, string p2, int p3);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr WinEvtStrUnicode(IntPtr p0, int p1, string p2, int p3);
        /// <summary>
        /// Library file name bound when the constructor's platform check reports Linux.
        /// </summary>
        private const string LinuxLibrary = "libcydavik.so.22.0";
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LinuxCreate(MonitorSink p0, IntPtr p1, string p2, int p3);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxDestroy(IntPtr p0);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxCheckIndex(IntPtr p0, int p1, int p2);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int LinuxGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int LinuxGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int LinuxGetInteger(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetLong(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe bool LinuxGetBoolean(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetAnsiString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetUnicodeString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr LinuxGetString(IntPtr p0, int p1, int p2, int* p3, long* p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetInteger(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetNumeric(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetObject(IntPtr p0, int p1, int p2, object p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetBoolean(IntPtr p0, int p1, int p2, bool p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetUnicodeString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int LinuxDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LinuxEvtStrAnsi(IntPtr p0, int p1, string p2, int p3);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LinuxEvtStrUnicode(IntPtr p0, int p1, string p2, int p3);
        /// <summary>
        /// Unversioned library name, left to the native loader to resolve. It is used by the
        /// generic Unix branch and probed by IsGenericLibraryAvailable.
        /// </summary>
        private const string UnixLibrary = "cydavik";
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr UnixCreate(MonitorSink p0, IntPtr p1, string p2, int p3);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixDestroy(IntPtr p0);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixCheckIndex(IntPtr p0, int p1, int p2);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int UnixGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int UnixGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int UnixGetInteger(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr UnixGetLong(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe bool UnixGetBoolean(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr UnixGetAnsiString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr UnixGetUnicodeString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr UnixGetString(IntPtr p0, int p1, int p2, int* p3, long* p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetInteger(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetNumeric(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetObject(IntPtr p0, int p1, int p2, object p3, int p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetBoolean(IntPtr p0, int p1, int p2, bool p3, int p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetUnicodeString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int UnixDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr UnixEvtStrAnsi(IntPtr p0, int p1, string p2, int p3);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr UnixEvtStrUnicode(IntPtr p0, int p1, string p2, int p3);
        /// <summary>
        /// Library file name bound when the constructor's platform check reports macOS.
        /// </summary>
        private const string MacLibrary = "libcydavik.22.0.dylib";
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MacCreate(MonitorSink p0, IntPtr p1, string p2, int p3);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacDestroy(IntPtr p0);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacCheckIndex(IntPtr p0, int p1, int p2);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MacGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MacGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MacGetInteger(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetLong(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe bool MacGetBoolean(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetAnsiString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetUnicodeString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr MacGetString(IntPtr p0, int p1, int p2, int* p3, long* p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetInteger(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetNumeric(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetObject(IntPtr p0, int p1, int p2, object p3, int p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetBoolean(IntPtr p0, int p1, int p2, bool p3, int p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetUnicodeString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int MacDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MacEvtStrAnsi(IntPtr p0, int p1, string p2, int p3);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MacEvtStrUnicode(IntPtr p0, int p1, string p2, int p3);
        /// <summary>
        /// "__Internal" makes the runtime look up these symbols in the running executable itself,
        /// which is how the statically linked branch reaches the native code.
        /// </summary>
        private const string InternalLibrary = "__Internal";
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr InternalCreate(MonitorSink p0, IntPtr p1, string p2, int p3);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalDestroy(IntPtr p0);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalCheckIndex(IntPtr p0, int p1, int p2);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int InternalGetCount(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int InternalGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int InternalGetInteger(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr InternalGetLong(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe bool InternalGetBoolean(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr InternalGetAnsiString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr InternalGetUnicodeString(IntPtr p0, int p1, int p2, int p3, long* p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe IntPtr InternalGetString(IntPtr p0, int p1, int p2, int* p3, long* p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetInteger(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetNumeric(IntPtr p0, int p1, int p2, int p3, int p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetObject(IntPtr p0, int p1, int p2, object p3, int p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetBoolean(IntPtr p0, int p1, int p2, bool p3, int p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetUnicodeString(IntPtr p0, int p1, int p2, string p3, int p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int InternalDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr InternalEvtStrAnsi(IntPtr p0, int p1, string p2, int p3);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr InternalEvtStrUnicode(IntPtr p0, int p1, string p2, int p3);
        /// <summary>
        /// Error accessors for each library name, using the same entry names for all five. The
        /// constructor binds them in the same branch as the property functions.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinGetLastErrorCode(IntPtr p0);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr WinGetLastError(IntPtr p0);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetLastErrorAndCode(IntPtr p0, int p1, string p2);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinGetEventErrorCode(IntPtr p0);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr WinGetEventError(IntPtr p0);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int WinSetEventErrorAndCode(IntPtr p0, int p1, string p2);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxGetLastErrorCode(IntPtr p0);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LinuxGetLastError(IntPtr p0);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetLastErrorAndCode(IntPtr p0, int p1, string p2);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxGetEventErrorCode(IntPtr p0);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LinuxGetEventError(IntPtr p0);
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetEventErrorAndCode(IntPtr p0, int p1, string p2);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixGetLastErrorCode(IntPtr p0);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr UnixGetLastError(IntPtr p0);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetLastErrorAndCode(IntPtr p0, int p1, string p2);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixGetEventErrorCode(IntPtr p0);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr UnixGetEventError(IntPtr p0);
        [DllImport(UnixLibrary, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int UnixSetEventErrorAndCode(IntPtr p0, int p1, string p2);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacGetLastErrorCode(IntPtr p0);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MacGetLastError(IntPtr p0);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetLastErrorAndCode(IntPtr p0, int p1, string p2);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacGetEventErrorCode(IntPtr p0);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr MacGetEventError(IntPtr p0);
        [DllImport(MacLibrary, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int MacSetEventErrorAndCode(IntPtr p0, int p1, string p2);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalGetLastErrorCode(IntPtr p0);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr InternalGetLastError(IntPtr p0);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetLastErrorAndCode(IntPtr p0, int p1, string p2);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalGetEventErrorCode(IntPtr p0);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr InternalGetEventError(IntPtr p0);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetEventErrorAndCode(IntPtr p0, int p1, string p2);
        /// <summary>
        /// Entry points from OpenSSL's crypto and ssl libraries and from zlib.
        /// PreloadMonoDependencies calls them so that the runtime loads those libraries.
        /// </summary>
        [DllImport("crypto", EntryPoint="X509_TRUST_cleanup")]
        protected static extern void X509TrustCleanup();
        [DllImport("ssl", EntryPoint="SSL_load_error_strings")]
        protected static extern void SslLoadErrorStrings();
        [DllImport("libz", EntryPoint="inflateEnd")]
        protected static extern int InflateEnd(IntPtr p0);

        /// <summary>
        /// Public fields with defaults. SetModuleName and SetModuleConfig replace them with the
        /// value given, null included, without any native call.
        /// </summary>
        public string ModuleName = "CydaVik";
        public string ModuleConfig = "0";
        public void SetModuleName(string e) {
ModuleName = e;
}


        public void SetModuleConfig(string e) {
ModuleConfig = e;
}


        /// <summary>
        /// Native object handle. IntPtr.Zero means there is no native object, and each property
        /// method then returns a default value instead of calling native code.
        /// </summary>
        private IntPtr nativeHandle = IntPtr.Zero;
        /// <summary>
        /// Held in an instance field so the delegate stays reachable as long as this object does.
        /// Native code holds only a function pointer to it, and a collected delegate would leave
        /// that pointer invalid.
        /// </summary>
        private MonitorSink sinkCallback = new MonitorSink(DispatchCallback);
        /// <summary>
        /// Managed flag, read and written only through SetEnabled and IsEnabled.
        /// </summary>
        private bool enabled = true;
        /// <summary>
        /// Maps the 32-bit stream ids that native code sends with stream requests to managed
        /// streams. An id with no entry gives null from GetStreamById.
        /// </summary>
        private Dictionary<int, Stream> streams = new Dictionary<int, Stream>();
        /// <summary>
        /// Creates a native event string according to opt: 1 marshals pVal as ANSI and 2 as UTF-16.
        /// Any other opt throws FilterException with code -1 before any native call.
        /// </summary>
        internal static IntPtr InvokeEvtStr(IntPtr pEvtStr, int id, string pVal,
                                   int opt) {
switch (opt) {
case 1:
return EvtStringAnsiFunc(pEvtStr, id, pVal, opt);
case 2:
return EvtStringUnicodeFunc(pEvtStr, id, pVal, opt);
default:
throw new FilterException(-1, "Fatal error: invalid EvtStr option.");
}

}


        /// <summary>
        /// Converts a DateTime to a Windows file time, counted from the year 1601 in UTC. It
        /// returns 0 for values that fall before 1601 in UTC, where ToFileTimeUtc would throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static long ToFileTime(DateTime posixtime) {
long datetime;
// Utc and Unspecified values from 1601 on skip straight to the final else. Local values always
// enter this branch, because converting to UTC can move them across the 1601 boundary in either
// direction.
if (posixtime.Kind == DateTimeKind.Local ||
posixtime.Year < 1601) {
// Zero comes from a non-Local value before 1601, or from a Local value whose UTC form is before
// 1601. Example: a Local 00:30 on the first day of 1601 in a zone one hour ahead of UTC becomes
// 1600 in UTC and gives 0, while a Local 23:30 on the last day of 1600 in a zone one hour behind
// UTC becomes 1601 in UTC and converts normally.
if (posixtime.Kind != DateTimeKind.Local ||
posixtime.ToUniversalTime().Year < 1601) {
datetime = 0;
} else {
datetime = posixtime.ToFileTimeUtc();
}

} else {
datetime = posixtime.ToFileTimeUtc();
}

return datetime;
}


        /// <summary>
        /// Reads the native last-error text as ANSI. Marshal.PtrToStringAnsi returns null for a
        /// null pointer and StringBuilder.Append ignores null, so that case gives an empty string
        /// rather than null.
        /// </summary>
        private string ReadLastError(IntPtr pObj) {
StringBuilder val = new StringBuilder();
IntPtr pTmp;
pTmp = GetLastErrorFunc(pObj);
val.Append(Marshal.PtrToStringAnsi(pTmp));
return string.Copy(val.ToString());
}


        /// <summary>
        /// Returns the native last-error code unchanged. 0 means no error.
        /// </summary>
        private int ReadLastErrorCode(IntPtr pObj) {
int val;
val = GetLastErrorCodeFunc(pObj);
return val;
}


        /// <summary>
        /// Event-error counterpart of ReadLastError, which also turns a null pointer into an empty
        /// string.
        /// </summary>
        private string ReadEventError(IntPtr pObj) {
StringBuilder val = new StringBuilder();
IntPtr pTmp;
pTmp = GetEventErrorFunc(pObj);
val.Append(Marshal.PtrToStringAnsi(pTmp));
return string.Copy(val.ToString());
}


        /// <summary>
        /// Returns the stored event-error code, which is also what DispatchCallback hands back to
        /// native code.
        /// </summary>
        private int ReadEventErrorCode(IntPtr pObj) {
int val;
val = GetEventErrorCodeFunc(pObj);
return val;
}


        /// <summary>
        /// Stores an exception as the native event error so that DispatchCallback can return its
        /// code. Passing null clears the slot by writing code 0 and a null message.
        /// </summary>
        public void ReportEventError(FilterException ex) {
if ((object)ex == null) {
SetEventErrorAndCodeFunc(nativeHandle, 0, null);
} else {
SetEventErrorAndCodeFunc(nativeHandle, ex.GetCode(), ex.GetText());
}

}


        /// <summary>
        /// Moves a stored event error onto the managed side. The native slot is cleared before the
        /// throw, so a later check does not raise the same error again.
        /// </summary>
        private void ThrowPendingEventError() {
FilterException ex = TakeEventError();
if ((object)ex != null) {
ReportEventError(null);
throw ex;
}

}


        /// <summary>
        /// Builds a FilterException from the native event error when its code is nonzero. It
        /// returns null when there is no native object or the code is 0, which is the no-error
        /// value.
        /// </summary>
        protected FilterException TakeEventError() {
if (nativeHandle == IntPtr.Zero) {
return null;
}

int i_errCode;
i_errCode = ReadEventErrorCode(nativeHandle);
if (i_errCode != 0) {
return new FilterException(i_errCode, 
ReadEventError(nativeHandle));
}

return null;
}


        public void SetEnabled(bool val) {
enabled = val;
}


        public bool IsEnabled() {
return enabled;
}


        /// <summary>
        /// Binds the static delegates for the detected platform, then creates the native object.
        /// The platform checks run in the order Linux, generic Unix, macOS, statically linked, with
        /// the Windows bindings as the fallback. Because the delegates are static, constructing any
        /// instance rebinds them for every instance.
        /// </summary>
        public unsafe FilterMonitor(object owner, object key, string verbLevel) {
if (FileHandling.Platform.IsLinux()) {
CreateMonitorFunc     = new CreateMonitor(LinuxCreate);
DestroyMonitorFunc     = new DestroyMonitor(LinuxDestroy);
CheckIndexFunc     = new CheckIndex(LinuxCheckIndex);
GetCountFunc     = new GetCountProperty(LinuxGetCount);
GetIntFunc     = new GetIntProperty(LinuxGetInt);
GetIntegerFunc     = new GetIntegerProperty(LinuxGetInteger);
GetLongFunc     = new GetLongProperty(LinuxGetLong);
GetBooleanFunc     = new GetBooleanProperty(LinuxGetBoolean);
GetAnsiStringFunc     = new GetAnsiStringProperty(LinuxGetAnsiString);
GetUnicodeStringFunc     = new GetUnicodeStringProperty(LinuxGetUnicodeString);
GetStringFunc     = new GetStringProperty(LinuxGetString);
SetIntFunc     = new SetIntProperty(LinuxSetInt);
SetIntegerFunc     = new SetIntegerProperty(LinuxSetInteger);
SetNumericFunc     = new SetNumericProperty(LinuxSetNumeric);
SetObjectFunc     = new SetObjectProperty(LinuxSetObject);
SetLongFunc     = new SetLongProperty(LinuxSetLong);
SetBooleanFunc     = new SetBooleanProperty(LinuxSetBoolean);
SetStringFunc     = new SetStringProperty(LinuxSetString);
SetUnicodeStringFunc     = new SetUnicodeStringProperty(LinuxSetUnicodeString);
SetHandleFunc     = new SetHandleProperty(LinuxSetHandle);
InvokeMethodFunc     = new InvokeMethod(LinuxDo);
EvtStringAnsiFunc     = new EvtStringAnsi(LinuxEvtStrAnsi);
EvtStringUnicodeFunc     = new EvtStringUnicode(LinuxEvtStrUnicode);
GetLastErrorCodeFunc     = new GetLastErrorCode(LinuxGetLastErrorCode);
GetLastErrorFunc     = new GetLastError(LinuxGetLastError);
SetLastErrorAndCodeFunc     = new SetLastErrorAndCode(LinuxSetLastErrorAndCode);
GetEventErrorCodeFunc     = new GetEventErrorCode(LinuxGetEventErrorCode);
GetEventErrorFunc     = new GetEventError(LinuxGetEventError);
SetEventErrorAndCodeFunc     = new SetEventErrorAndCode(LinuxSetEventErrorAndCode);
} else if (FileHandling.Platform.IsGenericUnix()) {
// Generic Unix branch, bound to the unversioned library name.
CreateMonitorFunc     = new CreateMonitor(UnixCreate);
DestroyMonitorFunc     = new DestroyMonitor(UnixDestroy);
CheckIndexFunc     = new CheckIndex(UnixCheckIndex);
GetCountFunc     = new GetCountProperty(UnixGetCount);
GetIntFunc     = new GetIntProperty(UnixGetInt);
GetIntegerFunc     = new GetIntegerProperty(UnixGetInteger);
GetLongFunc     = new GetLongProperty(UnixGetLong);
GetBooleanFunc     = new GetBooleanProperty(UnixGetBoolean);
GetAnsiStringFunc     = new GetAnsiStringProperty(UnixGetAnsiString);
GetUnicodeStringFunc     = new GetUnicodeStringProperty(UnixGetUnicodeString);
GetStringFunc     = new GetStringProperty(UnixGetString);
SetIntFunc     = new SetIntProperty(UnixSetInt);
SetIntegerFunc     = new SetIntegerProperty(UnixSetInteger);
SetNumericFunc     = new SetNumericProperty(UnixSetNumeric);
SetObjectFunc     = new SetObjectProperty(UnixSetObject);
SetLongFunc     = new SetLongProperty(UnixSetLong);
SetBooleanFunc     = new SetBooleanProperty(UnixSetBoolean);
SetStringFunc     = new SetStringProperty(UnixSetString);
SetUnicodeStringFunc     = new SetUnicodeStringProperty(UnixSetUnicodeString);
SetHandleFunc     = new SetHandleProperty(UnixSetHandle);
InvokeMethodFunc     = new InvokeMethod(UnixDo);
EvtStringAnsiFunc     = new EvtStringAnsi(UnixEvtStrAnsi);
EvtStringUnicodeFunc     = new EvtStringUnicode(UnixEvtStrUnicode);
GetLastErrorCodeFunc     = new GetLastErrorCode(UnixGetLastErrorCode);
GetLastErrorFunc     = new GetLastError(UnixGetLastError);
SetLastErrorAndCodeFunc     = new SetLastErrorAndCode(UnixSetLastErrorAndCode);
GetEventErrorCodeFunc     = new GetEventErrorCode(UnixGetEventErrorCode);
GetEventErrorFunc     = new GetEventError(UnixGetEventError);
SetEventErrorAndCodeFunc     = new SetEventErrorAndCode(UnixSetEventErrorAndCode);
} else if (FileHandling.Platform.IsMacOS()) {
// macOS branch, bound to the dylib name.
CreateMonitorFunc     = new CreateMonitor(MacCreate);
DestroyMonitorFunc     = new DestroyMonitor(MacDestroy);
CheckIndexFunc     = new CheckIndex(MacCheckIndex);
GetCountFunc     = new GetCountProperty(MacGetCount);
GetIntFunc     = new GetIntProperty(MacGetInt);
GetIntegerFunc     = new GetIntegerProperty(MacGetInteger);
GetLongFunc     = new GetLongProperty(MacGetLong);
GetBooleanFunc     = new GetBooleanProperty(MacGetBoolean);
GetAnsiStringFunc     = new GetAnsiStringProperty(MacGetAnsiString);
GetUnicodeStringFunc     = new GetUnicodeStringProperty(MacGetUnicodeString);
GetStringFunc     = new GetStringProperty(MacGetString);
SetIntFunc     = new SetIntProperty(MacSetInt);
SetIntegerFunc     = new SetIntegerProperty(MacSetInteger);
SetNumericFunc     = new SetNumericProperty(MacSetNumeric);
SetObjectFunc     = new SetObjectProperty(MacSetObject);
SetLongFunc     = new SetLongProperty(MacSetLong);
SetBooleanFunc     = new SetBooleanProperty(MacSetBoolean);
SetStringFunc     = new SetStringProperty(MacSetString);
SetUnicodeStringFunc     = new SetUnicodeStringProperty(MacSetUnicodeString);
SetHandleFunc     = new SetHandleProperty(MacSetHandle);
InvokeMethodFunc     = new InvokeMethod(MacDo);
EvtStringAnsiFunc     = new EvtStringAnsi(MacEvtStrAnsi);
EvtStringUnicodeFunc     = new EvtStringUnicode(MacEvtStrUnicode);
GetLastErrorCodeFunc     = new GetLastErrorCode(MacGetLastErrorCode);
GetLastErrorFunc     = new GetLastError(MacGetLastError);
SetLastErrorAndCodeFunc     = new SetLastErrorAndCode(MacSetLastErrorAndCode);
GetEventErrorCodeFunc     = new GetEventErrorCode(MacGetEventErrorCode);
GetEventErrorFunc     = new GetEventError(MacGetEventError);
SetEventErrorAndCodeFunc     = new SetEventErrorAndCode(MacSetEventErrorAndCode);

} else if (FileHandling.Platform.IsStaticallyLinked()) {
// Statically linked branch, which resolves every symbol from the running executable.
CreateMonitorFunc     = new CreateMonitor(InternalCreate);
DestroyMonitorFunc     = new DestroyMonitor(InternalDestroy);
CheckIndexFunc     = new CheckIndex(InternalCheckIndex);
GetCountFunc     = new GetCountProperty(InternalGetCount);
GetIntFunc     = new GetIntProperty(InternalGetInt);
GetIntegerFunc     = new GetIntegerProperty(InternalGetInteger);
GetLongFunc     = new GetLongProperty(InternalGetLong);
GetBooleanFunc     = new GetBooleanProperty(InternalGetBoolean);
GetAnsiStringFunc     = new GetAnsiStringProperty(InternalGetAnsiString);
GetUnicodeStringFunc     = new GetUnicodeStringProperty(InternalGetUnicodeString);
GetStringFunc     = new GetStringProperty(InternalGetString);
SetIntFunc     = new SetIntProperty(InternalSetInt);
SetIntegerFunc     = new SetIntegerProperty(InternalSetInteger);
SetNumericFunc     = new SetNumericProperty(InternalSetNumeric);
SetObjectFunc     = new SetObjectProperty(InternalSetObject);
SetLongFunc     = new SetLongProperty(InternalSetLong);
SetBooleanFunc     = new SetBooleanProperty(InternalSetBoolean);
SetStringFunc     = new SetStringProperty(InternalSetString);
SetUnicodeStringFunc     = new SetUnicodeStringProperty(InternalSetUnicodeString);
SetHandleFunc     = new SetHandleProperty(InternalSetHandle);
InvokeMethodFunc     = new InvokeMethod(InternalDo);
EvtStringAnsiFunc     = new EvtStringAnsi(InternalEvtStrAnsi);
EvtStringUnicodeFunc     = new EvtStringUnicode(InternalEvtStrUnicode);
GetLastErrorCodeFunc     = new GetLastErrorCode(InternalGetLastErrorCode);
GetLastErrorFunc     = new GetLastError(InternalGetLastError);
SetLastErrorAndCodeFunc     = new SetLastErrorAndCode(InternalSetLastErrorAndCode);
GetEventErrorCodeFunc     = new GetEventErrorCode(InternalGetEventErrorCode);
GetEventErrorFunc     = new GetEventError(InternalGetEventError);
SetEventErrorAndCodeFunc     = new SetEventErrorAndCode(InternalSetEventErrorAndCode);
} else {
// Fallback for every platform the checks above reject, bound to the Windows library name.
CreateMonitorFunc     = new CreateMonitor(WinCreate);
DestroyMonitorFunc     = new DestroyMonitor(WinDestroy);
CheckIndexFunc     = new CheckIndex(WinCheckIndex);
GetCountFunc     = new GetCountProperty(WinGetCount);
GetIntFunc     = new GetIntProperty(WinGetInt);
GetIntegerFunc     = new GetIntegerProperty(WinGetInteger);
GetLongFunc     = new GetLongProperty(WinGetLong);
GetBooleanFunc     = new GetBooleanProperty(WinGetBoolean);
GetAnsiStringFunc     = new GetAnsiStringProperty(WinGetAnsiString);
GetUnicodeStringFunc     = new GetUnicodeStringProperty(WinGetUnicodeString);
GetStringFunc     = new GetStringProperty(WinGetString);
SetIntFunc     = new SetIntProperty(WinSetInt);
SetIntegerFunc     = new SetIntegerProperty(WinSetInteger);
SetNumericFunc     = new SetNumericProperty(WinSetNumeric);
SetObjectFunc     = new SetObjectProperty(WinSetObject);
SetLongFunc     = new SetLongProperty(WinSetLong);
SetBooleanFunc     = new SetBooleanProperty(WinSetBoolean);
SetStringFunc     = new SetStringProperty(WinSetString);
SetUnicodeStringFunc     = new SetUnicodeStringProperty(WinSetUnicodeString);
SetHandleFunc     = new SetHandleProperty(WinSetHandle);
InvokeMethodFunc     = new InvokeMethod(WinDo);
EvtStringAnsiFunc     = new EvtStringAnsi(WinEvtStrAnsi);
EvtStringUnicodeFunc     = new EvtStringUnicode(WinEvtStrUnicode);
GetLastErrorCodeFunc     = new GetLastErrorCode(WinGetLastErrorCode);
GetLastErrorFunc     = new GetLastError(WinGetLastError);
SetLastErrorAndCodeFunc     = new SetLastErrorAndCode(WinSetLastErrorAndCode);
GetEventErrorCodeFunc     = new GetEventErrorCode(WinGetEventErrorCode);
GetEventErrorFunc     = new GetEventError(WinGetEventError);
SetEventErrorAndCodeFunc     = new SetEventErrorAndCode(WinSetEventErrorAndCode);
}
// The cast throws InvalidCastException for a non-null owner of another type. A null owner is
// accepted, and DispatchCallback then ignores all callbacks.
this.owner = (CBMonitor)owner;
// GCHandle.Alloc with the default Normal type keeps this object alive, so the context pointer
// given to native code keeps resolving to it.
selfHandle = GCHandle.Alloc( this );
// Passes the callback, this instance's handle as the context, a null key string, and an option of
// 0 on non-Windows or 1 on Windows.
nativeHandle = CreateMonitorFunc( sinkCallback, GCHandle.ToIntPtr(selfHandle), null, IsNotWindows() ? 0 : 1);
// Stops construction with code -1 when the native object could not be created, before any property
// is set on it.
if (nativeHandle == IntPtr.Zero) throw new FilterException(-1, "Fatal error: cannot create internal object.");
// Sets string property 8007 from verbLevel through the ANSI setter on every platform. This is the
// first native Set after creation.
SetStringFunc( nativeHandle, 8007, 0,
verbLevel, 0 );
// The sinks are created last, after the native object exists, and each receives this instance.
eventSink = new MonitorEventSink(this);
controlSink = new MonitorControlSink(this);
}

        /// <summary>
        /// Runs Dispose(false), the finalizer branch of the standard dispose pattern.
        /// </summary>
        ~FilterMonitor() {
Dispose(false);
}

        /// <summary>
        /// Exceptions from preloading are swallowed. One escaping a static constructor would
        /// surface as TypeInitializationException and leave the class unusable.
        /// </summary>
        static FilterMonitor() {
try {
PreloadMonoDependencies();
} catch { }
}
/// <summary>
/// Under Mono on Unix or macOS, calls one function each from zlib, OpenSSL crypto and OpenSSL ssl,
/// so the runtime resolves and loads those libraries at type initialization. On any other runtime
/// or platform it does nothing.
/// </summary>
private static void PreloadMonoDependencies() {
if (Type.GetType("Mono.Runtime") != null && (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX))
{
// Called with a null stream pointer, and its result is discarded.
InflateEnd(IntPtr.Zero);
X509TrustCleanup();
SslLoadErrorStrings();
}
}

        /// <summary>
        /// Cached result for IsNotWindows, computed on the first call from RuntimeInformation and
        /// reused afterwards.
        /// </summary>
        private static bool? isNotWindows;
        private static bool IsNotWindows() {
if (!isNotWindows.HasValue) {
isNotWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
}
return isNotWindows.Value;
}


        /// <summary>
        /// Public dispose: runs the disposing branch, then suppresses finalization so that
        /// Dispose(false) does not run later for this object.
        /// </summary>
        public void Dispose() {
Dispose(true);
GC.SuppressFinalize(this);
}

        /// <summary>
        /// The handle points to a 32-bit stream id in native memory. That id is read and then
        /// looked up in the streams dictionary.
        /// </summary>
        internal Stream GetStreamByHandle(IntPtr h) {
return GetStreamById(Marshal.ReadInt32(h));
}


        /// <summary>
        /// TryGetValue leaves retval null for an unknown id, so callers get null rather than an
        /// exception.
        /// </summary>
        internal Stream GetStreamById(int h) {
Stream retval = null;
streams.TryGetValue(h, out retval);
return retval;
}


        /// <summary>
        /// Target of the native callback. pContext is the GCHandle pointer given at creation, id
        /// selects the event or stream operation, and parameters and argsizes are parallel native
        /// arrays of argument pointers and sizes. Ids 1 to 40 go to the owner's Fire methods, and
        /// ids 500 to 506 are stream requests. The return value is the native event-error code read
        /// after handling, which is nonzero when a failure was stored.
        /// </summary>
        internal static unsafe int DispatchCallback(IntPtr pContext, int id, int StreamID,
                                       IntPtr* parameters,
                                       int* argsizes) {
// FromIntPtr recovers the handle allocated in the constructor, and its Target is the FilterMonitor
// that created the native object.
GCHandle handle = GCHandle.FromIntPtr(pContext);
FilterMonitor obj = (FilterMonitor)handle.Target;
// Returns 0 without touching the native error state when the target or its owner is null.
if (obj == null || obj.owner == null) return 0;
// Marks the dispatch as depending on the current OS thread. The finally block releases it on every
// exit path, including a thrown exception.
Thread.BeginThreadAffinity();
try {
// Each event id maps to one CBMonitor Fire method, which receives StreamID and the raw pointer and
// size arrays and unpacks them itself.
switch (id) {
case 1:
obj.owner.FireAfterFilterAttachToVolume(StreamID, parameters, argsizes);
break;

case 2:
obj.owner.FireAfterFilterDetachFromVolume(StreamID, parameters, argsizes);
break;

case 3:
obj.owner.FireBeforeFilterAttachToVolume(StreamID, parameters, argsizes);
break;

case 4:
obj.owner.FireError(StreamID, parameters, argsizes);
break;

case 5:
obj.owner.FireFilterStart(StreamID, parameters, argsizes);
break;

case 6:
obj.owner.FireFilterStop(StreamID, parameters, argsizes);
break;

case 7:
obj.owner.FireNotifyCanFileBeDeleted(StreamID, parameters, argsizes);
break;

case 8:
obj.owner.FireNotifyCleanupFile(StreamID, parameters, argsizes);
break;

case 9:
obj.owner.FireNotifyCloseFile(StreamID, parameters, argsizes);
break;

case 10:
obj.owner.FireNotifyCreateFile(StreamID, parameters, argsizes);
break;

case 11:
obj.owner.FireNotifyCreateHardLink(StreamID, parameters, argsizes);
break;

case 12:
obj.owner.FireNotifyDeleteFile(StreamID, parameters, argsizes);
break;

case 13:
obj.owner.FireNotifyDeleteReparsePoint(StreamID, parameters, argsizes);
break;

case 14:
obj.owner.FireNotifyEnumerateDirectory(StreamID, parameters, argsizes);
break;

case 15:
obj.owner.FireNotifyFilterAttachToVolume(StreamID, parameters, argsizes);
break;

case 16:
obj.owner.FireNotifyFilterDetachFromVolume(StreamID, parameters, argsizes);
break;

case 17:
obj.owner.FireNotifyFsctl(StreamID, parameters, argsizes);
break;

case 18:
obj.owner.FireNotifyGetFileSecurity(StreamID, parameters, argsizes);
break;

case 19:
obj.owner.FireNotifyGetFileSizes(StreamID, parameters, argsizes);
break;

case 20:
obj.owner.FireNotifyGetReparsePoint(StreamID, parameters, argsizes);
break;

case 21:
obj.owner.FireNotifyIoctl(StreamID, parameters, argsizes);
break;

case 22:
obj.owner.FireNotifyLock(StreamID, parameters, argsizes);
break;

case 23:
obj.owner.FireNotifyOpenFile(StreamID, parameters, argsizes);
break;

case 24:
obj.owner.FireNotifyQueryEa(StreamID, parameters, argsizes);
break;

case 25:
obj.owner.FireNotifyQueryFileInfo(StreamID, parameters, argsizes);
break;

case 26:
obj.owner.FireNotifyReadFile(StreamID, parameters, argsizes);
break;

case 27:
obj.owner.FireNotifyRenameOrMoveFile(StreamID, parameters, argsizes);
break;

case 28:
obj.owner.FireNotifySetAllocationSize(StreamID, parameters, argsizes);
break;

case 29:
obj.owner.FireNotifySetEa(StreamID, parameters, argsizes);
break;

case 30:
obj.owner.FireNotifySetFileAttributes(StreamID, parameters, argsizes);
break;

case 31:
obj.owner.FireNotifySetFileInfo(StreamID, parameters, argsizes);
break;

case 32:
obj.owner.FireNotifySetFileSecurity(StreamID, parameters, argsizes);
break;

case 33:
obj.owner.FireNotifySetFileSize(StreamID, parameters, argsizes);
break;

case 34:
obj.owner.FireNotifySetReparsePoint(StreamID, parameters, argsizes);
break;

case 35:
obj.owner.FireNotifyUnlockAll(StreamID, parameters, argsizes);
break;

case 36:
obj.owner.FireNotifyUnlockAllByKey(StreamID, parameters, argsizes);
break;

case 37:
obj.owner.FireNotifyUnlockSingle(StreamID, parameters, argsizes);
break;

case 38:
obj.owner.FireNotifyWriteFile(StreamID, parameters, argsizes);
break;

case 39:
obj.owner.FireWorkerThreadCreation(StreamID, parameters, argsizes);
break;

case 40:
obj.owner.FireWorkerThreadTermination(StreamID, parameters, argsizes);
break;

// Read request: parameters[0] points at the stream id and parameters[1] at the native buffer.
// argsizes[1] holds the requested size on entry and the count that Stream.Read returned on exit.
// Example: a 4096-byte request against a stream with 100 bytes left sets argsizes[1] to 100.
case 500: {
Stream stream = obj.GetStreamByHandle(parameters[0]);
byte[] buffer = new byte[argsizes[1]];
argsizes[1] = stream.Read(buffer, 0, buffer.Length);
Marshal.Copy(buffer, 0, parameters[1], buffer.Length);
break;
}

// Write request: argsizes[1] bytes are copied from the native buffer into a managed array and
// written. argsizes[1] is then set to that same length, since Stream.Write returns no count.
case 501: {
Stream stream = obj.GetStreamByHandle(parameters[0]);
byte[] buffer = new byte[argsizes[1]];
Marshal.Copy(parameters[1], buffer, 0, argsizes[1]);
stream.Write(buffer, 0, buffer.Length);
argsizes[1] = buffer.Length;
break;
}

// Seek request: parameters[1] points at a 64-bit offset and parameters[2] at a 32-bit origin,
// which casts to SeekOrigin as 0 Begin, 1 Current, 2 End. Example: offset 10 with origin 2 seeks
// to ten bytes past the end.
case 502: {
Stream stream = obj.GetStreamByHandle(parameters[0]);
long offset = Marshal.ReadInt64(parameters[1]);
SeekOrigin origin =
(SeekOrigin)Marshal.ReadInt32(parameters[2]);
// The new position is written back over the offset as a 64-bit value.
Marshal.WriteInt64(parameters[1],
stream.Seek(offset, origin)
);
break;
}

// Flush request for the stream named by parameters[0].
case 503: {
Stream stream = obj.GetStreamByHandle(parameters[0]);
stream.Flush();
break;
}

// Close request. An unknown id is skipped, and the dictionary entry is left as it is.
case 504: {
Stream stream = obj.GetStreamByHandle(parameters[0]);
if (null != stream) stream.Close();
break;
}

// Id 505 is acknowledged with no action.
case 505: { break; }

// Length request: writes stream.Length for the stream named by parameters[0].
case 506: {
Stream stream = obj.GetStreamByHandle(parameters[0]);
// The length goes back as a 64-bit value, like the seek result.
Marshal.WriteInt64(parameters[1],
stream.Length
);
break;
}

// Unknown ids are ignored. The return is still the current event-error code.
default: break;

}

} catch (FilterException ex) {
// A FilterException keeps its own code and text. Any other exception is stored with code -1 and
// its message, so native code sees a nonzero code for it.
obj.ReportEventError(ex);
} catch (Exception ex) {
obj.ReportEventError(new FilterException(-1, ex.Message));
} finally {
// Paired with BeginThreadAffinity above, and runs whether or not a handler threw.
Thread.EndThreadAffinity();
}
// Reading the stored code after the try block is what reports a handler's failure to the native
// caller, which has no other view of managed exceptions.
return obj.ReadEventErrorCode(obj.nativeHandle);
}


        /// <summary>
        /// Reads code page property 8000 through the int getter. On non-Windows a value of 0
        /// becomes 28591, which Encoding.GetEncoding maps to Latin-1. The result is that encoding's
        /// BodyName, and any exception, such as an unsupported code page, gives null.
        /// </summary>
        internal unsafe string GetEncodingName() {
if (nativeHandle == IntPtr.Zero) return null;
int codepage;
try {
codepage = GetCountFunc(nativeHandle, 8000, 0, 0, null);
if (0 == codepage &&
 IsNotWindows())
codepage = 28591;
return Encoding.GetEncoding(codepage).BodyName;
} catch
{
return null;
}
}


        /// <summary>
        /// Reads ANSI string property 8001 on every platform, unlike the string properties below
        /// that switch to UTF-16 on Windows.
        /// </summary>
        internal unsafe string GetAnsiConfig() {
if (nativeHandle == IntPtr.Zero) return null;
var pValue = GetAnsiStringFunc(nativeHandle, 8001, 0, 0, null);
// Pattern used by every getter below: the native call returns a value even on failure, so the
// last-error code is read right after it. A nonzero code becomes a FilterException carrying the
// native error text.
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
// The pointer is decoded as ANSI, and a null pointer yields null.
return Marshal.PtrToStringAnsi(pValue);
}


        /// <summary>
        /// Writes property 8001 through the ANSI setter on every platform. It returns silently when
        /// there is no native object and throws when the native Set returns a nonzero status.
        /// </summary>
        internal void SetAnsiConfig(string value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetStringFunc(nativeHandle, 8001, 0, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// Boolean property 1, or false when there is no native object.
        /// </summary>
        internal unsafe bool GetStateFlag() {
if (nativeHandle == IntPtr.Zero) return false;
var value = GetBooleanFunc(nativeHandle, 1, 0, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes boolean property 1. A nonzero status becomes a FilterException with the
        /// last-error text.
        /// </summary>
        internal void SetStateFlag(bool value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetBooleanFunc(nativeHandle, 1, 0, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// String property 2, read as ANSI on non-Windows or as its UTF-16 twin 10002 on Windows.
        /// It returns an empty string, not null, when there is no native object.
        /// </summary>
        internal unsafe string GetStringOption() {
if (nativeHandle == IntPtr.Zero) return "";
var pValue = IsNotWindows() ? GetAnsiStringFunc(nativeHandle, 2, 0, 0, null)
                                   : GetUnicodeStringFunc(nativeHandle, 10002, 0, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
// Decoding must match the getter chosen above: UTF-16 for the Windows id and ANSI otherwise.
if (! IsNotWindows())
return Marshal.PtrToStringUni(pValue);
else
return Marshal.PtrToStringAnsi(pValue);
}


        /// <summary>
        /// Uses the same platform split as GetStringOption, so on each platform the write and the
        /// read go through the same id and encoding.
        /// </summary>
        internal void SetStringOption(string value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = IsNotWindows() ? SetStringFunc(nativeHandle, 2, 0, value, 0)
                                       : SetUnicodeStringFunc(nativeHandle, 10002, 0, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// Int property 3, read through the count getter with array index 0, or 0 when there is no
        /// native object.
        /// </summary>
        internal unsafe int GetCount() {
if (nativeHandle == IntPtr.Zero) return 0;
var value = GetCountFunc(nativeHandle, 3, 0, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes int property 3 with cbVal 0. A nonzero status throws.
        /// </summary>
        internal void SetCount(int value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetIntFunc(nativeHandle, 3, 0, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// Indexed int property 4. CacheImageBlockIndex is passed as the native array index, and
        /// nothing on the managed side checks it.
        /// </summary>
        internal unsafe int GetIndexedInt(int CacheImageBlockIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
var value = GetCountFunc(nativeHandle, 4, CacheImageBlockIndex, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes int property 4 at CacheImageBlockIndex through the int setter.
        /// </summary>
        internal void SetIndexedInt(int CacheImageBlockIndex, int value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetIntFunc(nativeHandle, 4, CacheImageBlockIndex, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 5 at CacheImageBlockIndex. The native Get writes through &amp;value,
        /// which starts at 0, so the method returns 0 if nothing was written and no error was set.
        /// </summary>
        internal unsafe long GetLongSettingAt(int CacheImageBlockIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
// Taking the address of a stack local is why these long getters are unsafe, and the IntPtr return
// is not needed.
GetLongFunc(nativeHandle, 5, CacheImageBlockIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Passes value by ref, so the native Set reads it through a pointer to this method's copy
        /// of the argument.
        /// </summary>
        internal void SetLongSettingAt(int CacheImageBlockIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 5, CacheImageBlockIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// String property 6 at FunctionIndex, or 10006 on Windows, with the same split and
        /// decoding as GetStringOption. Example: on Windows, index 2 reads id 10006 with array
        /// index 2.
        /// </summary>
        internal unsafe string GetStringSettingAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return "";
var pValue = IsNotWindows() ? GetAnsiStringFunc(nativeHandle, 6, FunctionIndex, 0, null)
                                   : GetUnicodeStringFunc(nativeHandle, 10006, FunctionIndex, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
if (! IsNotWindows())
return Marshal.PtrToStringUni(pValue);
else
return Marshal.PtrToStringAnsi(pValue);
}


        /// <summary>
        /// Writes property 6 at FunctionIndex: ANSI on non-Windows, or UTF-16 through id 10006 on
        /// Windows.
        /// </summary>
        internal void SetStringSettingAt(int FunctionIndex, string value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = IsNotWindows() ? SetStringFunc(nativeHandle, 6, FunctionIndex, value, 0)
                        : SetUnicodeStringFunc(nativeHandle, 10006, FunctionIndex, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 7 at FunctionIndex, read through the long output pointer.
        /// </summary>
        internal unsafe long GetSizeSettingAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 7, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 7 at FunctionIndex by ref.
        /// </summary>
        internal void SetSizeSettingAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 7, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 8 at FunctionIndex. The value is returned as the raw long, with no
        /// conversion here.
        /// </summary>
        internal unsafe long GetTimeSettingAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 8, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 8 at FunctionIndex by ref, as given.
        /// </summary>
        internal void SetTimeSettingAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 8, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// String property 9 at FunctionIndex, or 10009 on Windows. It gives an empty string when
        /// there is no native object.
        /// </summary>
        internal unsafe string GetNameSettingAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return "";
var pValue = IsNotWindows() ? GetAnsiStringFunc(nativeHandle, 9, FunctionIndex, 0, null)
                                   : GetUnicodeStringFunc(nativeHandle, 10009, FunctionIndex, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
if (! IsNotWindows())
return Marshal.PtrToStringUni(pValue);
else
return Marshal.PtrToStringAnsi(pValue);
}


        /// <summary>
        /// Writes property 9 at FunctionIndex with the same platform split as its getter.
        /// </summary>
        internal void SetNameSettingAt(int FunctionIndex, string value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = IsNotWindows() ? SetStringFunc(nativeHandle, 9, FunctionIndex, value, 0)
                        : SetUnicodeStringFunc(nativeHandle, 10009, FunctionIndex, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 10 at FunctionIndex.
        /// </summary>
        internal unsafe long GetStampSettingAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 10, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 10 at FunctionIndex by ref.
        /// </summary>
        internal void SetStampSettingAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 10, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 11 at FunctionIndex, returned as the raw long.
        /// </summary>
        internal unsafe long GetDateSettingAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 11, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 11 at FunctionIndex by ref.
        /// </summary>
        internal void SetDateSettingAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 11, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 12 at FunctionIndex.
        /// </summary>
        internal unsafe long GetRangeSettingAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 12, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 12 at FunctionIndex by ref.
        /// </summary>
        internal void SetRangeSettingAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 12, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// Int property 13 with array index 0, read through the count getter.
        /// </summary>
        internal unsafe int GetLimit() {
if (nativeHandle == IntPtr.Zero) return 0;
var value = GetCountFunc(nativeHandle, 13, 0, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes int property 13 with array index 0.
        /// </summary>
        internal void SetLimit(int value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetIntFunc(nativeHandle, 13, 0, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// Int property 14 with array index 0, read through the count getter.
        /// </summary>
        internal unsafe int GetPriority() {
if (nativeHandle == IntPtr.Zero) return 0;
var value = GetCountFunc(nativeHandle, 14, 0, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes int property 14 with array index 0.
        /// </summary>
        internal void SetPriority(int value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetIntFunc(nativeHandle, 14, 0, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// Indexed int property 15, with index passed through as the native array index.
        /// </summary>
        internal unsafe int GetOffsetAt(int index) {
if (nativeHandle == IntPtr.Zero) return 0;
var value = GetCountFunc(nativeHandle, 15, index, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes int property 15 at index.
        /// </summary>
        internal void SetOffsetAt(int index, int value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetIntFunc(nativeHandle, 15, index, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 16 at FunctionIndex.
        /// </summary>
        internal unsafe long GetHashSettingAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 16, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 16 at FunctionIndex by ref.
        /// </summary>
        internal void SetHashSettingAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 16, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// String property 17 at FunctionIndex, or 10017 on Windows, decoded to match the getter
        /// used.
        /// </summary>
        internal unsafe string GetDescriptionAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return "";
var pValue = IsNotWindows() ? GetAnsiStringFunc(nativeHandle, 17, FunctionIndex, 0, null)
                                   : GetUnicodeStringFunc(nativeHandle, 10017, FunctionIndex, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
if (! IsNotWindows())
return Marshal.PtrToStringUni(pValue);
else
return Marshal.PtrToStringAnsi(pValue);
}


        /// <summary>
        /// Writes property 17 at FunctionIndex with the same platform split.
        /// </summary>
        internal void SetDescriptionAt(int FunctionIndex, string value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = IsNotWindows() ? SetStringFunc(nativeHandle, 17, FunctionIndex, value, 0)
                        : SetUnicodeStringFunc(nativeHandle, 10017, FunctionIndex, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 18 at FunctionIndex.
        /// </summary>
        internal unsafe long GetLengthSettingAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 18, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 18 at FunctionIndex by ref.
        /// </summary>
        internal void SetLengthSettingAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 18, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 19 at FunctionIndex.
        /// </summary>
        internal unsafe long GetModeSettingAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 19, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 19 at FunctionIndex by ref.
        /// </summary>
        internal void SetModeSettingAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 19, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// String property 20 at FunctionIndex, or 10020 on Windows. It gives an empty string when
        /// there is no native object.
        /// </summary>
        internal unsafe string GetTagAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return "";
var pValue = IsNotWindows() ? GetAnsiStringFunc(nativeHandle, 20, FunctionIndex, 0, null)
                                   : GetUnicodeStringFunc(nativeHandle, 10020, FunctionIndex, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
if (! IsNotWindows())
return Marshal.PtrToStringUni(pValue);
else
return Marshal.PtrToStringAnsi(pValue);
}


        /// <summary>
        /// Writes property 20 at FunctionIndex with the same platform split as its getter.
        /// </summary>
        internal void SetTagAt(int FunctionIndex, string value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = IsNotWindows() ? SetStringFunc(nativeHandle, 20, FunctionIndex, value, 0)
                        : SetUnicodeStringFunc(nativeHandle, 10020, FunctionIndex, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 21 at FunctionIndex, returned as the raw long.
        /// </summary>
        internal unsafe long GetAccessMaskAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 21, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 21 at FunctionIndex by ref.
        /// </summary>
        internal void SetAccessMaskAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 21, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 22 at FunctionIndex.
        /// </summary>
        internal unsafe long GetSecurityAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 22, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 22 at FunctionIndex by ref.
        /// </summary>
        internal void SetSecurityAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 22, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 23 at FunctionIndex.
        /// </summary>
        internal unsafe long GetFlagsAt(int FunctionIndex) {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 23, FunctionIndex, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 23 at FunctionIndex by ref.
        /// </summary>
        internal void SetFlagsAt(int FunctionIndex, long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 23, FunctionIndex, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// Boolean property 24, or false when there is no native object.
        /// </summary>
        internal unsafe bool GetOptionFlag() {
if (nativeHandle == IntPtr.Zero) return false;
var value = GetBooleanFunc(nativeHandle, 24, 0, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes boolean property 24 with array index 0.
        /// </summary>
        internal void SetOptionFlag(bool value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetBooleanFunc(nativeHandle, 24, 0, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// Boolean property 25, or false when there is no native object.
        /// </summary>
        internal unsafe bool GetActiveFlag() {
if (nativeHandle == IntPtr.Zero) return false;
var value = GetBooleanFunc(nativeHandle, 25, 0, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes boolean property 25 with array index 0.
        /// </summary>
        internal void SetActiveFlag(bool value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetBooleanFunc(nativeHandle, 25, 0, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// Int property 26, read through GetIntFunc rather than the count getter the other int
        /// properties use.
        /// </summary>
        internal unsafe int GetMode() {
if (nativeHandle == IntPtr.Zero) return 0;
var value = GetIntFunc(nativeHandle, 26, 0, 0, null);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes int property 26 through SetIntegerFunc.
        /// </summary>
        internal void SetMode(int value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetIntegerFunc(nativeHandle, 26, 0, value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// 64-bit property 27 with array index 0.
        /// </summary>
        internal unsafe long GetMaxSize() {
if (nativeHandle == IntPtr.Zero) return 0;
long value = 0;
GetLongFunc(nativeHandle, 27, 0, 0, &value);
int errCode = GetLastErrorCodeFunc(nativeHandle);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
return value;
}


        /// <summary>
        /// Writes 64-bit property 27 by ref with array index 0.
        /// </summary>
        internal void SetMaxSize(long value) {
if (nativeHandle == IntPtr.Zero) return;
int errCode = SetLongFunc(nativeHandle, 27, 0, ref value, 0);
if (errCode != 0)
throw new FilterException(errCode, ReadLastError(nativeHandle));
}


        /// <summary>
        /// Returns the sink created at the end of the constructor.
        /// </summary>
        internal MonitorEventSink GetEventSink() { return eventSink; }
        internal MonitorControlSink GetControlSink() { return controlSink; }
/// <summary>
/// Probes whether the unversioned Unix library can be loaded by calling its Set export with a zero
/// handle. DllNotFoundException gives false. Any other exception, or none at all, means the library
/// was found, and the result is true.
/// </summary>
private bool IsGenericLibraryAvailable() {
try {
UnixSetString(IntPtr.Zero, 8007, 0, "", 0);
}
catch (System.DllNotFoundException) { return false; }
catch (System.Exception) { }
return true;
}

    }
}

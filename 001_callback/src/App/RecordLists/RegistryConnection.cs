/*
 * Wraps one native registry-filter object behind P/Invoke. The constructor picks one of two sets
 * of imported entry points: the Windows-named library or the "__Internal" image. It stores the
 * chosen set in static delegate fields, then creates the native object with a static callback and
 * a GCHandle to itself. Property accessors pass numeric property ids to shared Get/Set entry
 * points and turn a nonzero native error code into a RegistryException. Method wrappers pack
 * arguments into pointer-sized slots, call the Do entry point, free the unmanaged strings and read
 * results from trailing slots. Native code calls HandleRegistryCallback, which serves stream
 * requests or forwards events to the IRegistryEventSink.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.CompilerServices;

namespace App.RecordLists
{
    // Internal class to handle native methods and events
    internal class RegistryConnection : IDisposable
    {
        #region "Constants"
        /// <summary>
        /// Library names given to DllImport. "__Internal" makes the runtime resolve the entry
        /// points from the running executable's own image instead of loading a separate file.
        /// </summary>
        const string WindowsLibrary = "cydavik24";
        const string LinuxLibrary = "libcydavik.24.0.so";
        const string InternalLibrary = "__Internal";
        #endregion

        #region "Event Signatures"
        /// <summary>
        /// Managed signatures matching the DllImport externs one to one, so either import set can
        /// be assigned to the same static fields. Several Get delegates share one native entry
        /// point and differ only in return type. Ints, pointers and bools come back through the
        /// return value; 64-bit values are written through the last pointer argument.
        /// </summary>
        public unsafe delegate Int32 GetCountDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, long* pllIgnore);
        public delegate Int32 CheckIndexDelegate(IntPtr pObj, Int32 propid, Int32 arridx);
        public unsafe delegate Int32 GetIntDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, long* pllIgnore);
        public unsafe delegate IntPtr GetWidePointerDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, long* pllIgnore);
        /// <summary>
        /// Unlike the other Get shapes, the last pointer is a real output here: the native side
        /// writes the 64-bit property value into *pllVal, and callers read it from there rather
        /// than from the returned IntPtr.
        /// </summary>
        public unsafe delegate IntPtr GetLongDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, long* pllVal);
        public delegate Int32 SetPointerDelegate(IntPtr pObj, Int32 propid, Int32 arridx, IntPtr val, Int32 cbVal);
        public delegate Int32 SetIntDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 val, Int32 cbVal);
        public delegate Int32 SetBoolDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Boolean val, Int32 cbVal);
        public delegate Int32 SetIntValueDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 val, Int32 cbVal);
        public delegate Int32 SetLongDelegate(IntPtr pObj, Int32 propid, Int32 arridx, ref long val, Int32 cbVal);
        /// <summary>
        /// The extra Int32* lets the native Get report a byte count alongside the returned pointer,
        /// for values that are not NUL-terminated strings.
        /// </summary>
        public unsafe delegate IntPtr GetIndexedPointerDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32* pcbVal, long* pllIgnore);
        public delegate Int32 SetWideStringDelegate(IntPtr pObj, Int32 propid, Int32 arridx, String val, Int32 cbVal);
        public unsafe delegate IntPtr GetPointerDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, long* pllIgnore);
        public delegate Int32 SetStringDelegate(IntPtr pObj, Int32 propid, Int32 arridx, String val, Int32 cbVal);
        /// <summary>
        /// Shape of the generic method call. methid selects the operation and cparam counts the
        /// input slots in param. Outputs are written into the slots after the inputs, cbparam
        /// carries per-slot sizes, and pllVal receives a 64-bit result when the caller supplies it.
        /// </summary>
        public unsafe delegate Int32 CallMethodDelegate(IntPtr pObj, Int32 methid, Int32 cparam, IntPtr* param, Int32* cbparam, long* pllVal);
        /// <summary>
        /// The Ansi and Wide event-string delegates have identical shapes; the character encoding
        /// of pVal is set by the CharSet on the DllImport each one is bound to.
        /// </summary>
        public delegate IntPtr EvtStringWideDelegate(IntPtr pEvtStr, Int32 id, String pVal, Int32 opt);
        public delegate IntPtr EvtStringAnsiDelegate(IntPtr pEvtStr, Int32 id, String pVal, Int32 opt);
        public delegate Int32 GetErrorCodeDelegate(IntPtr pObj);
        public delegate IntPtr GetErrorDelegate(IntPtr pObj);
        public delegate Int32 SetErrorDelegate(IntPtr pObj, Int32 code, String message);
        public delegate Int32 GetEventErrorCodeDelegate(IntPtr pObj);
        public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);
        public delegate Int32 SetErrorAndCodeDelegate(IntPtr pObj, Int32 code, String message);
        public unsafe delegate Boolean GetBoolDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, long* pllIgnore);
        public delegate Int32 DestroyDelegate(IntPtr pObj);
        /// <summary>
        /// The sink is the static callback, the context is the GCHandle of the owning instance, and
        /// opts is 1 on Windows and 0 elsewhere, as chosen in the constructor.
        /// </summary>
        public delegate IntPtr CreateDelegate(EventSinkCallback pSink, IntPtr pContext, String lpOemKey, Int32 opts);
        #endregion

        /// <summary>
        /// Plain per-instance fields, replaced wholesale by the two setters below with no
        /// validation.
        /// </summary>
        public String ProductName = "CydaVik";
        public String ConfigValue = "0";
        public void SetProductName(String e)
        {
            ProductName = e;
        }

        public void SetConfigValue(String e)
        {
            ConfigValue = e;
        }

        #region "Delegate Instances"
        /// <summary>
        /// Static delegate fields shared by every instance. Each constructor call overwrites them
        /// with the import set it selected, so all instances use the most recent choice. They stay
        /// null until the first constructor run, so any static use before that, such as
        /// DispatchEvtStr, throws NullReferenceException.
        /// </summary>
        public static CreateDelegate CreateObject = null;
        #endregion
        public static DestroyDelegate DestroyObject = null;
        public static CheckIndexDelegate CheckIndex = null;
        public static GetIntDelegate GetIntValue = null;
        public static GetCountDelegate GetCountValue = null;
        public static GetLongDelegate GetLongValue = null;
        public static GetBoolDelegate GetBoolValue = null;
        public static GetPointerDelegate GetPointerValue = null;
        public static GetWidePointerDelegate GetWidePointerValue = null;
        public static GetIndexedPointerDelegate GetIndexedPointerValue = null;
        public static SetIntDelegate SetIntValue = null;
        public static SetIntValueDelegate SetIntSetter = null;
        public static SetLongDelegate SetLongValue = null;
        public static SetBoolDelegate SetBoolValue = null;
        public static SetStringDelegate SetStringValue = null;
        public static SetWideStringDelegate SetWideStringValue = null;
        public static SetPointerDelegate SetPointerValue = null;
        public static CallMethodDelegate CallMethod = null;
        public static EvtStringAnsiDelegate EvtStringAnsi = null;
        public static EvtStringWideDelegate EvtStringWide = null;
        /// <summary>
        /// The "error" accessors read the status of the last call made on the native object. The
        /// "event error" accessors carry the status that a callback hands back to native code;
        /// SetEventError writes it and HandleRegistryCallback returns it.
        /// </summary>
        public static GetErrorCodeDelegate ErrorCodeGetter = null;
        public static GetErrorDelegate ErrorGetter = null;
        public static SetErrorDelegate ErrorSetter = null;
        public static GetEventErrorCodeDelegate EventErrorCodeGetter = null;
        public static GetEventErrorDelegate EventErrorGetter = null;
        public static SetErrorAndCodeDelegate ErrorAndCodeSetter = null;
        #region "Instance Methods"
        /// <summary>
        /// A normal GCHandle to this instance, passed to native code as the callback context. It
        /// keeps the instance reachable until Release frees it, and it must stay allocated while
        /// the native object can still call back.
        /// </summary>
        private GCHandle _selfHandle;
        private IRegistryEventSink _eventSink;
        private Boolean _disposed = false;
        private KeyRegistry _keyRegistry;
        private ValueRegistry _valueRegistry;
        private OtherRegistry _otherRegistry;
        /// <summary>
        /// Native object handle. IntPtr.Zero means not created or already released; every accessor
        /// checks it and returns a default value instead of calling native code.
        /// </summary>
        private IntPtr _handle = IntPtr.Zero;
        /// <summary>
        /// The callback delegate handed to native code is kept in an instance field so it stays
        /// reachable as long as this object. A delegate that was only a temporary could be
        /// collected while native code still holds its function pointer.
        /// </summary>
        private unsafe EventSinkCallback _sinkCallback = new EventSinkCallback(HandleRegistryCallback);
        /// <summary>
        /// Only read and written through GetRaiseErrors and SetRaiseErrors in this class.
        /// </summary>
        private bool _raiseErrors = true;
        /// <summary>
        /// Maps an integer stream id to the managed Stream that the stream callbacks operate on.
        /// Lookups for unknown ids yield null.
        /// </summary>
        private Dictionary<int, Stream> _streams = new Dictionary<int, Stream>();

        /// <summary>
        /// Chooses the event-string entry point by the option value: 1 uses the ANSI binding and 2
        /// uses the wide binding. Any other value throws RegistryException with code -1. The static
        /// delegates must already be bound by a constructor.
        /// </summary>
        internal static IntPtr DispatchEvtStr(IntPtr e, int i, string j, int k)
        {
            switch (k)
            {
                case 1:
                    return EvtStringAnsi(e, i, j, k);
                case 2:
                    return EvtStringWide(e, i, j, k);
            }
            throw new RegistryException(-1, "Fatal error: invalid EvtStr option.");
        }

        /// <summary>
        /// Windows-library imports. Many of them name the same native entry point (Get, Set,
        /// EvtStr) with different managed return or argument types and CharSet. This lets one
        /// native function serve every property type.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr NativeCreate(EventSinkCallback pSink, IntPtr pCBObj, String lpOemKey, int opts);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeDestroy(IntPtr pObj);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeCheckIndex(IntPtr pObj, int propid, int arridx);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern int NativeGetInt(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern int NativeGetCount(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern IntPtr NativeGetLong(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern Boolean NativeGetBool(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern IntPtr NativeGetPointer(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
        /// <summary>
        /// Same Get entry point as the ANSI pointer getter, but declared with CharSet.Unicode.
        /// Callers use it with the 10000-offset property ids and read the result with
        /// PtrToStringUni.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern IntPtr NativeGetWidePointer(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern IntPtr NativeGetIndexedPointer(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeSetInt(IntPtr pObj, int propid, int arridx, int val, int cbVal);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeSetIntValue(IntPtr pObj, int propid, int arridx, int val, int cbVal);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeSetLong(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeSetBool(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeSetString(IntPtr pObj, int propid, int arridx, string val, int cbVal);
        /// <summary>
        /// Unicode-marshaled Set, used on Windows with the 10000-offset property ids so strings
        /// reach native code as UTF-16.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeSetWideString(IntPtr pObj, int propid, int arridx, string val, int cbVal);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeSetPointer(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern int NativeDo(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* llVal);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr NativeEvtStrAnsi(IntPtr lpEvtStr, Int32 id, String pVal, int opt);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr NativeEvtStrWide(IntPtr lpEvtStr, Int32 id, String pVal, int opt);
        /// <summary>
        /// Bound to the Linux library file name; only used as a load probe in
        /// IsLinuxLibraryPresent.
        /// </summary>
        [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int LinuxSetString(IntPtr lpObj, int propid, int arridx, string val, int cbVal);
        /// <summary>
        /// "__Internal" imports mirroring the Windows set entry for entry, with the same entry
        /// point names, so the constructor can swap one set for the other field by field.
        /// </summary>
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr InternalCreate(EventSinkCallback lpSink, IntPtr lpContext, String lpOemKey, int opts);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalDestroy(IntPtr lpObj);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalCheckIndex(IntPtr lpObj, int propid, int arridx);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern int InternalGetInt(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllIgnore);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern int InternalGetCount(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllIgnore);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern IntPtr InternalGetLong(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllVal);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern Boolean InternalGetBool(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllIgnore);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern IntPtr InternalGetPointer(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllIgnore);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern IntPtr InternalGetWidePointer(IntPtr lpObj, int propid, int arridx, int iIgnore, long* pllIgnore);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern IntPtr InternalGetIndexedPointer(IntPtr lpObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetInt(IntPtr lpObj, int propid, int arridx, int val, int cbVal);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetIntValue(IntPtr lpObj, int propid, int arridx, int val, int cbVal);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetLong(IntPtr lpObj, int propid, int arridx, ref long val, int cbVal);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetBool(IntPtr lpObj, int propid, int arridx, bool val, int cbVal);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetString(IntPtr lpObj, int propid, int arridx, string val, int cbVal);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetWideString(IntPtr lpObj, int propid, int arridx, string val, int cbVal);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetPointer(IntPtr lpObj, int propid, int arridx, IntPtr val, int cbVal);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        unsafe private static extern int InternalDo(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* llVal);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr InternalEvtStrAnsi(IntPtr lpEvtStr, Int32 id, String pVal, int opt);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr InternalEvtStrWide(IntPtr lpEvtStr, Int32 id, String pVal, int opt);

        /// <summary>
        /// Error-state imports for the Windows library; the matching "__Internal" set follows.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeGetLastErrorCode(IntPtr pObj);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr NativeGetLastError(IntPtr pObj);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeSetLastErrorAndCode(IntPtr pObj, int code, String value);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeGetEventErrorCode(IntPtr pObj);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr NativeGetEventError(IntPtr pObj);
        [DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBRegistry_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int NativeSetEventErrorAndCode(IntPtr pObj, int code, String description);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalGetLastErrorCode(IntPtr lpObj);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr InternalGetLastError(IntPtr lpObj);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetLastErrorAndCode(IntPtr lpObj, int code, String description);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalGetEventErrorCode(IntPtr lpObj);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr InternalGetEventError(IntPtr lpObj);
        [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBRegistry_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int InternalSetEventErrorAndCode(IntPtr lpObj, int code, String description);

        /// <summary>
        /// Reads the native last-error text as an ANSI C string and returns it as a separate
        /// managed string instance.
        /// </summary>
        private string GetLastErrorText(IntPtr e)
        {
            return string.Copy(Marshal.PtrToStringAnsi(ErrorGetter(e)));
        }

        /// <summary>
        /// Returns the native code of the last call on this object; 0 means it succeeded.
        /// </summary>
        private int GetLastErrorCode(IntPtr e)
        {
            return ErrorCodeGetter(e);
        }

        /// <summary>
        /// Same as GetLastErrorText but for the event error that a callback stored for native code.
        /// </summary>
        private string GetEventErrorText(IntPtr e)
        {
            return string.Copy(Marshal.PtrToStringAnsi(EventErrorGetter(e)));
        }

        private int GetEventErrorCode(IntPtr e)
        {
            return EventErrorCodeGetter(e);
        }

        /// <summary>
        /// Records an exception as the event error that HandleRegistryCallback will return to
        /// native code. A null argument clears it with code 0 and null text; otherwise the values
        /// of e._hd() and e._Uu() are passed as the code and text.
        /// </summary>
        public void SetEventError(RegistryException e)
        {
            if (e == null)
            {
                ErrorAndCodeSetter(_handle, 0, null);
                return;
            }
            ErrorAndCodeSetter(_handle, e._hd(), e._Uu());
        }

        /// <summary>
        /// Turns a stored event error into an exception without throwing it. Returns null when the
        /// native object does not exist or the stored event code is 0.
        /// </summary>
        protected RegistryException GetPendingError()
        {
            if (_handle == IntPtr.Zero)
            {
                return null;
            }
            int code = GetEventErrorCode(_handle);
            if (code != 0)
            {
                return new RegistryException(code, GetEventErrorText(_handle));
            }
            return null;
        }

        public void SetRaiseErrors(bool e)
        {
            _raiseErrors = e;
        }

        public bool GetRaiseErrors()
        {
            return _raiseErrors;
        }

        /// <summary>
        /// Construction order matters: the platform checks and delegate binding must finish before
        /// CreateObject is called. The native object must exist before property 8007 is set, and
        /// the three sub-registries are built last with a back-reference to this object. obj must
        /// implement IRegistryEventSink, or the cast below throws InvalidCastException.
        /// </summary>
        public unsafe RegistryConnection(Object obj, Object registryPath, String lpOemKey)
        {
            // When _FK() is true, _2A receives a PlatformKind cast from 3 if the Linux library
            // probe succeeds and from 4 otherwise. This happens before the checks below run.
            if (cbf240__E.PlatformGuard._FK())
            {
                cbf240__E.PlatformGuard._2A((cbf240__E.PlatformGuard.PlatformKind)(IsLinuxLibraryPresent() ? 3 : 4));
            }
            // Each guard below throws RegistryException with code -1 and a message naming the
            // platform. This stops construction before any native object is created.
            if (cbf240__E.PlatformGuard._iB())
            {
                throw new RegistryException(-1, "Fatal error: CBRegistry is not available on Linux");
            }
            if (cbf240__E.PlatformGuard._IJ())
            {
                throw new RegistryException(-1, "Fatal error: CBRegistry is not available on Android");
            }
            // When _qA() is true, this branch ends either in one of the two throws inside it or by
            // binding every static delegate to the "__Internal" imports.
            if (cbf240__E.PlatformGuard._qA())
            {
                if (cbf240__E.PlatformGuard._qA())
                {
                    throw new RegistryException(-1, "Fatal error: CBRegistry is not available on iOS");
                }
                if (cbf240__E.PlatformGuard._3l())
                {
                    throw new RegistryException(-1, "Fatal error: CBRegistry is not available with macOS Catalyst API");
                }
                // Field-by-field assignment of the "__Internal" set. Each static delegate field
                // must be covered, or a later call through an unassigned field would hit null.
                CreateObject = InternalCreate;
                DestroyObject = InternalDestroy;
                CheckIndex = InternalCheckIndex;
                GetIntValue = InternalGetInt;
                GetCountValue = InternalGetCount;
                GetLongValue = InternalGetLong;
                GetBoolValue = InternalGetBool;
                GetPointerValue = InternalGetPointer;
                GetWidePointerValue = InternalGetWidePointer;
                GetIndexedPointerValue = InternalGetIndexedPointer;
                SetIntValue = InternalSetInt;
                SetIntSetter = InternalSetIntValue;
                SetLongValue = InternalSetLong;
                SetBoolValue = InternalSetBool;
                SetStringValue = InternalSetString;
                SetWideStringValue = InternalSetWideString;
                SetPointerValue = InternalSetPointer;
                CallMethod = InternalDo;
                EvtStringAnsi = InternalEvtStrAnsi;
                EvtStringWide = InternalEvtStrWide;
                ErrorCodeGetter = InternalGetLastErrorCode;
                ErrorGetter = InternalGetLastError;
                ErrorSetter = InternalSetLastErrorAndCode;
                EventErrorCodeGetter = InternalGetEventErrorCode;
                EventErrorGetter = InternalGetEventError;
                ErrorAndCodeSetter = InternalSetEventErrorAndCode;
            }
            else if (cbf240__E.PlatformGuard._eG() || cbf240__E.PlatformGuard._3l())
            {
                throw new RegistryException(-1, "Fatal error: CBRegistry is not available on macOS");
            }
            else {
                {
                    // Default path: bind every static delegate to the Windows-library imports.
                    // Each field assigned in the "__Internal" branch has a counterpart here.
                    CreateObject = NativeCreate;
                    DestroyObject = NativeDestroy;
                    CheckIndex = NativeCheckIndex;
                    GetIntValue = NativeGetInt;
                    GetCountValue = NativeGetCount;
                    GetLongValue = NativeGetLong;
                    GetBoolValue = NativeGetBool;
                    GetPointerValue = NativeGetPointer;
                    GetWidePointerValue = NativeGetWidePointer;
                    GetIndexedPointerValue = NativeGetIndexedPointer;
                    SetIntValue = NativeSetInt;
                    SetIntSetter = NativeSetIntValue;
                    SetLongValue = NativeSetLong;
                    SetBoolValue = NativeSetBool;
                    SetStringValue = NativeSetString;
                    SetWideStringValue = NativeSetWideString;
                    SetPointerValue = NativeSetPointer;
                    CallMethod = NativeDo;
                    EvtStringAnsi = NativeEvtStrAnsi;
                    EvtStringWide = NativeEvtStrWide;
                    ErrorCodeGetter = NativeGetLastErrorCode;
                    ErrorGetter = NativeGetLastError;
                    ErrorSetter = NativeSetLastErrorAndCode;
                    EventErrorCodeGetter = NativeGetEventErrorCode;
                    EventErrorGetter = NativeGetEventError;
                    ErrorAndCodeSetter = NativeSetEventErrorAndCode;
                }
            }

            // The sink receives every forwarded event from HandleRegistryCallback. A null obj
            // passes the cast and simply makes the callback return 0 without dispatching.
            _eventSink = (IRegistryEventSink)obj;
            // The handle is converted to IntPtr as the native context; HandleRegistryCallback
            // converts it back to reach this instance.
            _selfHandle = GCHandle.Alloc(this);
            // The OEM key argument is passed as null here; the real key is applied afterwards as
            // property 8007. opts is 1 on Windows and 0 on other systems.
            _handle = CreateObject(_sinkCallback, (IntPtr)_selfHandle, null, (!IsNonWindows() ? 1 : 0));
            // A zero handle means the native object could not be created; throwing here stops
            // construction before property writes or sub-registries would use the handle.
            if (_handle == System.IntPtr.Zero)
            {
                throw new RegistryException(-1, "Fatal error: cannot create internal object.");
            }
            // Writes the caller's key into native property 8007 through the ANSI setter, on every
            // platform.
            SetStringValue(_handle, 8007, 0, lpOemKey, 0);
            // The sub-registries hold this connection and are returned unchanged by the
            // Get...Registry accessors below.
            _keyRegistry = new KeyRegistry(this);
            _valueRegistry = new ValueRegistry(this);
            _otherRegistry = new OtherRegistry(this);
        }

        #region "Destructor, Dispose"
        // dispose of unmanaged resources
        ~RegistryConnection()
        {
            // Finalizer path; Release destroys the native object if Dispose never ran. Because
            // _selfHandle roots this instance, this runs only after the handle has been freed.
            Release(false);
        }

        /// <summary>
        /// Cached result of the OS check, filled on first use. Concurrent first calls can each
        /// compute it, but they store the same value, so the race only repeats the check.
        /// </summary>
        private static Nullable<Boolean> _isNonWindows = null;
        private static Boolean IsNonWindows()
        {
            if (_isNonWindows == null) {
                _isNonWindows = !(System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows));
            }
            return (Boolean)_isNonWindows;
        }

        /// <summary>
        /// Destroys the native object and frees the GCHandle, then suppresses the finalizer so the
        /// release path is not repeated at collection time.
        /// </summary>
        public void Dispose()
        {
            Release(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The first call destroys the native object under a lock on this instance, clears _handle
        /// and frees the GCHandle. Later calls skip the block. Destroying comes before freeing
        /// because native code may call back with the handle as context until it is destroyed.
        /// After this, accessors see a zero handle and return defaults. The disposing flag does not
        /// change what is done.
        /// </summary>
        public void Release(Boolean disposing)
        {
            if (!_disposed)
            {
                lock (this)
                {
                    if (_handle != System.IntPtr.Zero) {
                        DestroyObject(_handle);
                    }
                    _handle = System.IntPtr.Zero;
                    if (_selfHandle.IsAllocated) _selfHandle.Free();
                }
            }
            _disposed = true;
        }
        #endregion

        /// <summary>
        /// Native callbacks pass a pointer to a 32-bit stream id rather than the id itself; it is
        /// dereferenced here and looked up.
        /// </summary>
        internal Stream GetStreamByHandle(IntPtr i)
        {
            return GetStreamById(Marshal.ReadInt32(i));
        }

        /// <summary>
        /// TryGetValue leaves s null for an unknown id, so callers get null instead of an
        /// exception.
        /// </summary>
        internal Stream GetStreamById(int i)
        {
            Stream s = null;
            _streams.TryGetValue(i, out s);
            return s;
        }

        /// <summary>
        /// Static entry point that native code calls for every event. It recovers the owning
        /// instance from the GCHandle context and routes by event id. Exceptions are converted into
        /// the stored event error, and the result is the event error code: 0 unless a handler
        /// failed or something else set it.
        /// </summary>
        internal static unsafe Int32 HandleRegistryCallback(IntPtr pContext, Int32 eventId, Int32 cparam, IntPtr* param, int* cbparam)
        {
            RegistryConnection obj = (RegistryConnection)((GCHandle)pContext).Target;
            // With no instance or no sink attached, the event is acknowledged with 0 and nothing
            // is dispatched.
            if (obj == null || obj._eventSink == null) return 0;
            // Marks the handling as tied to the current OS thread for its duration; the matching
            // EndThreadAffinity sits in the finally block so the two stay paired even when a
            // handler throws.
            Thread.BeginThreadAffinity();
            try
            {
            switch (eventId)
            {
                // Id 500 is a read request. param[0] points to the stream id, param[1] is the
                // native buffer and cbparam[1] is the requested size. The actual count read
                // replaces cbparam[1], and the whole requested length is copied back. Example: a
                // request for 4096 bytes with 100 left gives cbparam[1] = 100; 4096 bytes are
                // copied, and only the first 100 come from the stream.
                case (11080 - 10580):
                    {
                        Stream fs = obj.GetStreamByHandle(param[0]);
                        byte[] buf = new byte[cbparam[1]];
                        cbparam[1] = fs.Read(buf, 0, buf.Length);
                        Marshal.Copy(buf, 0, param[1], buf.Length);
                    }

                    break;
                // Id 501 is a write request. cbparam[1] bytes are copied from the native buffer in
                // param[1] and written to the stream, and the full length is reported back as
                // written.
                case (11081 - 10580):
                    {
                        Stream fs = obj.GetStreamByHandle(param[0]);
                        byte[] buf = new byte[cbparam[1]];
                        Marshal.Copy(param[1], buf, 0, cbparam[1]);
                        fs.Write(buf, 0, buf.Length);
                        cbparam[1] = buf.Length;
                    }

                    break;
                // Id 502 is a seek. param[1] points to a 64-bit offset that is also the output
                // slot, and param[2] points to a 32-bit SeekOrigin value (0 Begin, 1 Current, 2
                // End). Example: offset 10 with origin 2 on a 50-byte stream writes 60 back over
                // the offset.
                case (11082 - 10580):
                    {
                        Stream fs = obj.GetStreamByHandle(param[0]);
                        long offset = Marshal.ReadInt64(param[1]);
                        SeekOrigin wh = (SeekOrigin)Marshal.ReadInt32(param[2]);
                        Marshal.WriteInt64(param[1], fs.Seek(offset, wh));
                    }

                    break;
                // Id 503 flushes the stream with the given id.
                case (11083 - 10580):
                    {
                        Stream fs = obj.GetStreamByHandle(param[0]);
                        fs.Flush();
                    }

                    break;
                // Id 504 closes the stream if the id is known; an unknown id is ignored here. The
                // entry stays in _streams after closing.
                case (11084 - 10580):
                    {
                        Stream fs = obj.GetStreamByHandle(param[0]);
                        if (fs != null) fs.Close();
                    }

                    break;
                // Id 506 writes the stream's 64-bit Length into the location param[1] points to.
                case (11086 - 10580):
                    {
                        Stream fs = obj.GetStreamByHandle(param[0]);
                        Marshal.WriteInt64(param[1], fs.Length);
                    }

                    break;
                // Ids 1 through 33 (10581 to 10613 minus 10580) are forwarded to the sink's
                // matching Fire method. The raw counts, slots and sizes are passed through, so
                // each sink method decodes its own parameters and writes its outputs back into
                // them.
                case (10581 - 10580):
                    obj._eventSink.FireAfterCloseKey(cparam, param, cbparam);
                    break;
                case (10582 - 10580):
                    obj._eventSink.FireAfterCreateKey(cparam, param, cbparam);
                    break;
                case (10583 - 10580):
                    obj._eventSink.FireAfterDeleteKey(cparam, param, cbparam);
                    break;
                case (10584 - 10580):
                    obj._eventSink.FireAfterDeleteValue(cparam, param, cbparam);
                    break;
                case (10585 - 10580):
                    obj._eventSink.FireAfterEnumerateKey(cparam, param, cbparam);
                    break;
                case (10586 - 10580):
                    obj._eventSink.FireAfterEnumerateValue(cparam, param, cbparam);
                    break;
                case (10587 - 10580):
                    obj._eventSink.FireAfterGetKeySecurity(cparam, param, cbparam);
                    break;
                case (10588 - 10580):
                    obj._eventSink.FireAfterOpenKey(cparam, param, cbparam);
                    break;
                case (10589 - 10580):
                    obj._eventSink.FireAfterQueryKey(cparam, param, cbparam);
                    break;
                case (10590 - 10580):
                    obj._eventSink.FireAfterQueryValue(cparam, param, cbparam);
                    break;
                case (10591 - 10580):
                    obj._eventSink.FireAfterRenameKey(cparam, param, cbparam);
                    break;
                case (10592 - 10580):
                    obj._eventSink.FireAfterSetKey(cparam, param, cbparam);
                    break;
                case (10593 - 10580):
                    obj._eventSink.FireAfterSetKeySecurity(cparam, param, cbparam);
                    break;
                case (10594 - 10580):
                    obj._eventSink.FireAfterSetValue(cparam, param, cbparam);
                    break;
                case (10595 - 10580):
                    obj._eventSink.FireBeforeCloseKey(cparam, param, cbparam);
                    break;
                case (10596 - 10580):
                    obj._eventSink.FireBeforeCreateKey(cparam, param, cbparam);
                    break;
                case (10597 - 10580):
                    obj._eventSink.FireBeforeDeleteKey(cparam, param, cbparam);
                    break;
                case (10598 - 10580):
                    obj._eventSink.FireBeforeDeleteValue(cparam, param, cbparam);
                    break;
                case (10599 - 10580):
                    obj._eventSink.FireBeforeEnumerateKey(cparam, param, cbparam);
                    break;
                case (10600 - 10580):
                    obj._eventSink.FireBeforeEnumerateValue(cparam, param, cbparam);
                    break;
                case (10601 - 10580):
                    obj._eventSink.FireBeforeGetKeySecurity(cparam, param, cbparam);
                    break;
                case (10602 - 10580):
                    obj._eventSink.FireBeforeOpenKey(cparam, param, cbparam);
                    break;
                case (10603 - 10580):
                    obj._eventSink.FireBeforeQueryKey(cparam, param, cbparam);
                    break;
                case (10604 - 10580):
                    obj._eventSink.FireBeforeQueryValue(cparam, param, cbparam);
                    break;
                case (10605 - 10580):
                    obj._eventSink.FireBeforeRenameKey(cparam, param, cbparam);
                    break;
                case (10606 - 10580):
                    obj._eventSink.FireBeforeSetKey(cparam, param, cbparam);
                    break;
                case (10607 - 10580):
                    obj._eventSink.FireBeforeSetKeySecurity(cparam, param, cbparam);
                    break;
                case (10608 - 10580):
                    obj._eventSink.FireBeforeSetValue(cparam, param, cbparam);
                    break;
                case (10609 - 10580):
                    obj._eventSink.FireCleanupKeyContext(cparam, param, cbparam);
                    break;
                case (10610 - 10580):
                    obj._eventSink.FireCloseKeyHandle(cparam, param, cbparam);
                    break;
                case (10611 - 10580):
                    obj._eventSink.FireError(cparam, param, cbparam);
                    break;
                case (10612 - 10580):
                    obj._eventSink.FireWorkerThreadCreation(cparam, param, cbparam);
                    break;
                case (10613 - 10580):
                    obj._eventSink.FireWorkerThreadTermination(cparam, param, cbparam);
                    break;
                // Id 505 and any unrecognized id are acknowledged without action; the stored event
                // error code is still returned below.
                case (11085 - 10580):
                    break;
                default:
                    break;
            }
            }
            catch (RegistryException ex)
            {
                obj.SetEventError(ex);
            }
            catch (Exception ex)
            {
                obj.SetEventError(new RegistryException(-1, ex.Message));
            }
            finally
            {
            Thread.EndThreadAffinity();
            }
            // The code returned to native code is read back from native state, so an error stored
            // by SetEventError, including the -1 from a wrapped exception, becomes the callback's
            // result.
            return obj.GetEventErrorCode(obj._handle);
        }

        /// <summary>
        /// Reads native property 8000 as a code page number and returns that encoding's BodyName. A
        /// value of 0 on a non-Windows system is replaced by code page 28591 first. Any failure,
        /// including a code page that Encoding.GetEncoding rejects, yields null instead of an
        /// exception.
        /// </summary>
        internal unsafe String GetCodePageName()
        {
            if (_handle == IntPtr.Zero)
            {
                return null;
            }

            try {
                int iEncoding = GetIntValue(_handle, 8000, 0, 0, null);
                if (iEncoding == 0 && IsNonWindows())
                {
                    iEncoding = 28591;
                }

                return System.Text.Encoding.GetEncoding(iEncoding).BodyName;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Get entry points return the value itself, not a status, so success is judged by reading
        /// the last-error code right after the call. The same read-then-check pattern recurs in
        /// every getter below.
        /// </summary>
        internal unsafe String GetConfigPath()
        {
            if (_handle == IntPtr.Zero)
            {
                return null;
            }

            IntPtr p = GetPointerValue(_handle, 8001, 0, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
            return Marshal.PtrToStringAnsi(p);
        }

        /// <summary>
        /// Set entry points return the status code directly, so no separate error read is needed
        /// before throwing. A zero handle makes this a silent no-op.
        /// </summary>
        internal void SetConfigPath(String e)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetStringValue(_handle, 8001, 0, e, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Property 1 as a bool. With no native object it reports false instead of throwing.
        /// </summary>
        internal unsafe bool IsEnabled()
        {
            if(_handle == IntPtr.Zero)
            {
                return false;
            }

            bool val = GetBoolValue(_handle, 1, 0, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        internal void SetEnabled(bool val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetBoolValue(_handle, 1, 0, val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// String properties use two ids: the base id with ANSI text on non-Windows systems, and
        /// the base id plus 10000 with UTF-16 text on Windows. Here 2 becomes 10002. The decoding
        /// below must match whichever getter was called.
        /// </summary>
        internal unsafe String GetFilterName()
        {
            if (_handle == IntPtr.Zero)
            {
                return "";
            }

            IntPtr p = IsNonWindows() ? GetPointerValue(_handle, 2, 0, 0, null) : GetWidePointerValue(_handle, 10002, 0, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
            if (!IsNonWindows())
            {
                return Marshal.PtrToStringUni(p);
            }

            return Marshal.PtrToStringAnsi(p);
        }

        /// <summary>
        /// Mirrors GetFilterName: the ANSI setter with id 2 off Windows, and the Unicode setter
        /// with id 10002 on Windows.
        /// </summary>
        internal void SetFilterName(string e)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = (IsNonWindows() ? SetStringValue(_handle, 2, 0, e, 0) : SetWideStringValue(_handle, 10002, 0, e, 0));
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Property 3 as an int; returns 0 when there is no native object.
        /// </summary>
        internal unsafe int GetWorkerCount()
        {
            if (_handle == IntPtr.Zero)
            {
                return 0;
            }

            int val = GetIntValue(_handle, 3, 0, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        /// <summary>
        /// Writes property 3; a nonzero status becomes a RegistryException carrying the native
        /// last-error text.
        /// </summary>
        internal void SetWorkerCount(int val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetIntValue(_handle, 3, 0, val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Indexed property 4: i travels as arridx, so the native side selects the element.
        /// Out-of-range handling is left to the native error code.
        /// </summary>
        internal unsafe int GetIndexedInt(int i)
        {
            if (_handle == IntPtr.Zero)
            {
                return 0;
            }

            int val = GetIntValue(_handle, 4, i, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        /// <summary>
        /// Writes element i of property 4; the status check is the same as for scalar properties.
        /// </summary>
        internal void SetIndexedInt(int i, int val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetIntValue(_handle, 4, i, val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Indexed string property using ids 5 and 10005, with the same platform split and decoding
        /// as GetFilterName.
        /// </summary>
        internal unsafe String GetIndexedString(int i)
        {
            if (_handle == IntPtr.Zero)
            {
                return "";
            }

            IntPtr p = IsNonWindows() ? GetPointerValue(_handle, 5, i, 0, null) : GetWidePointerValue(_handle, 10005, i, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
            if (!IsNonWindows())
            {
                return Marshal.PtrToStringUni(p);
            }

            return Marshal.PtrToStringAnsi(p);
        }

        /// <summary>
        /// Indexed counterpart of SetFilterName for ids 5 and 10005; element i is passed as arridx.
        /// </summary>
        internal void SetIndexedString(int i, string e)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = (IsNonWindows() ? SetStringValue(_handle, 5, i, e, 0) : SetWideStringValue(_handle, 10005, i, e, 0));
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Property 6 as an int, with the same zero-handle default of 0.
        /// </summary>
        internal unsafe int GetNotifyLevel()
        {
            if (_handle == IntPtr.Zero)
            {
                return 0;
            }

            int val = GetIntValue(_handle, 6, 0, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        /// <summary>
        /// Writes property 6.
        /// </summary>
        internal void SetNotifyLevel(int val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetIntValue(_handle, 6, 0, val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Indexed int property 7; element i is passed as arridx.
        /// </summary>
        internal unsafe int GetIndexedLevel(int i)
        {
            if (_handle == IntPtr.Zero)
            {
                return 0;
            }

            int val = GetIntValue(_handle, 7, i, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        /// <summary>
        /// Writes element i of property 7.
        /// </summary>
        internal void SetIndexedLevel(int i, int val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetIntValue(_handle, 7, i, val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// 64-bit property 8: the value is written by native code into val through the last
        /// pointer, and that value is returned. It stays 0 if nothing is written.
        /// </summary>
        internal unsafe long GetLongIndexed(int i)
        {
            if (_handle == IntPtr.Zero)
            {
                return 0;
            }

            long val = default(long);
            IntPtr p = GetLongValue(_handle, 8, i, 0, &val);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        /// <summary>
        /// 64-bit values are passed by reference to the Set entry point instead of in the int value
        /// slot, so all 64 bits reach native code.
        /// </summary>
        internal void SetLongIndexed(int i, long val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetLongValue(_handle, 8, i, ref val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Indexed string property using ids 9 and 10009.
        /// </summary>
        internal unsafe String GetIndexedName(int i)
        {
            if (_handle == IntPtr.Zero)
            {
                return "";
            }

            IntPtr p = IsNonWindows() ? GetPointerValue(_handle, 9, i, 0, null) : GetWidePointerValue(_handle, 10009, i, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
            if (!IsNonWindows())
            {
                return Marshal.PtrToStringUni(p);
            }

            return Marshal.PtrToStringAnsi(p);
        }

        /// <summary>
        /// Writes element i of the string property with ids 9 and 10009, picking the encoding by
        /// platform.
        /// </summary>
        internal void SetIndexedName(int i, string e)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = (IsNonWindows() ? SetStringValue(_handle, 9, i, e, 0) : SetWideStringValue(_handle, 10009, i, e, 0));
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Property 10 as an int.
        /// </summary>
        internal unsafe int GetRetryCount()
        {
            if (_handle == IntPtr.Zero)
            {
                return 0;
            }

            int val = GetIntValue(_handle, 10, 0, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        /// <summary>
        /// Writes property 10.
        /// </summary>
        internal void SetRetryCount(int val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetIntValue(_handle, 10, 0, val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Indexed int property 11.
        /// </summary>
        internal unsafe int GetIndexedFlag(int i)
        {
            if (_handle == IntPtr.Zero)
            {
                return 0;
            }

            int val = GetIntValue(_handle, 11, i, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        /// <summary>
        /// Writes element i of property 11.
        /// </summary>
        internal void SetIndexedFlag(int i, int val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetIntValue(_handle, 11, i, val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Indexed 64-bit property 12, read through the output pointer as in GetLongIndexed.
        /// </summary>
        internal unsafe long GetIndexedSize(int i)
        {
            if (_handle == IntPtr.Zero)
            {
                return 0;
            }

            long val = default(long);
            IntPtr p = GetLongValue(_handle, 12, i, 0, &val);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        /// <summary>
        /// Writes element i of 64-bit property 12 by reference.
        /// </summary>
        internal void SetIndexedSize(int i, long val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetLongValue(_handle, 12, i, ref val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Indexed string property using ids 13 and 10013.
        /// </summary>
        internal unsafe String GetIndexedPath(int i)
        {
            if (_handle == IntPtr.Zero)
            {
                return "";
            }

            IntPtr p = IsNonWindows() ? GetPointerValue(_handle, 13, i, 0, null) : GetWidePointerValue(_handle, 10013, i, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
            if (!IsNonWindows())
            {
                return Marshal.PtrToStringUni(p);
            }

            return Marshal.PtrToStringAnsi(p);
        }

        /// <summary>
        /// Writes element i of the string property with ids 13 and 10013.
        /// </summary>
        internal void SetIndexedPath(int i, string e)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = (IsNonWindows() ? SetStringValue(_handle, 13, i, e, 0) : SetWideStringValue(_handle, 10013, i, e, 0));
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Property 14 is read through the GetCountValue delegate and written through SetIntSetter.
        /// These are separate fields bound to the same native Get and Set entry points as the other
        /// int accessors.
        /// </summary>
        internal unsafe int GetHandleCount()
        {
            if (_handle == IntPtr.Zero)
            {
                return 0;
            }

            int val = GetCountValue(_handle, 14, 0, 0, null);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        /// <summary>
        /// Writes property 14 through SetIntSetter; the status check is the same as for other
        /// setters.
        /// </summary>
        internal void SetHandleCount(int val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetIntSetter(_handle, 14, 0, val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Scalar 64-bit property 15, read through the output pointer.
        /// </summary>
        internal unsafe long GetTotalBytes()
        {
            if (_handle == IntPtr.Zero)
            {
                return 0;
            }

            long val = default(long);
            IntPtr p = GetLongValue(_handle, 15, 0, 0, &val);
            int code = ErrorCodeGetter(_handle);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }

            return val;
        }

        /// <summary>
        /// Writes 64-bit property 15 by reference.
        /// </summary>
        internal void SetTotalBytes(long val)
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            int code = SetLongValue(_handle, 15, 0, ref val, 0);
            if (code != 0)
            {
                throw new RegistryException(code, GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Return the instances made in the constructor; they are non-null on any successfully
        /// constructed object.
        /// </summary>
        internal KeyRegistry GetKeyRegistry()
        {
            return _keyRegistry;
        }

        internal ValueRegistry GetValueRegistry()
        {
            return _valueRegistry;
        }

        internal OtherRegistry GetOtherRegistry()
        {
            return _otherRegistry;
        }

        /// <summary>
        /// Method-call pattern used by every wrapper below. Inputs fill the first slots: strings go
        /// into freshly allocated unmanaged memory (UTF-16 on Windows, ANSI elsewhere, with an
        /// extra "\0" after the one Marshal adds), and ints and bools are stored directly. Native
        /// code writes outputs into the next slot. Method ids use the base number off Windows and
        /// base plus 10000 on Windows.
        /// </summary>
        public unsafe bool RegistryKeyExists(string keyPath, int value, string name)
        {
            IntPtr* param = stackalloc IntPtr[4];
            int* cbparam = stackalloc int[4];
            for (int i = 0; i <= 3; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (IntPtr)(value);
            *(param + 2) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((name + "\0")) : Marshal.StringToHGlobalAnsi((name + "\0")));
            // cparam is 3, counting only the inputs; native code writes the result into param[3].
            // With no native object the call is skipped and treated as success.
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 2 : 10002), 3, param, cbparam, null) : 0);
            // Both string buffers are freed before the status check, so they are released whether
            // the call succeeded or is about to throw.
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if ((*(param + 2) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 2));
            }
            // A nonzero return is the native error code; the text comes from the object's
            // last-error string.
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                // Any nonzero value in the output slot counts as true.
                return (bool)((*(param + 3) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// Int and bool arguments are stored in the slots as values (the bool as 0 or 1), so
        /// nothing is allocated and nothing needs freeing. Method 3 or 10003.
        /// </summary>
        public unsafe void SetInterceptFlag(int value, bool name)
        {
            IntPtr* param = stackalloc IntPtr[3];
            int* cbparam = stackalloc int[3];
            for (int i = 0; i <= 2; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (IntPtr)(value);
            *(param + 1) = (IntPtr)((name ? 1 : 0));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 3 : 10003), 2, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// A path string and a bool flag as inputs; method 4 or 10004. Only the string slot holds
        /// allocated memory and is freed.
        /// </summary>
        public unsafe void SetPathFlag(string keyPath, bool value)
        {
            IntPtr* param = stackalloc IntPtr[3];
            int* cbparam = stackalloc int[3];
            for (int i = 0; i <= 2; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (IntPtr)((value ? 1 : 0));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 4 : 10004), 2, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// The 64-bit argument goes through an 8-byte unmanaged block whose address fills slot 2,
        /// because a slot is pointer-sized and may be only 4 bytes wide. The block is freed
        /// together with the string. Method 5 or 10005, with the result in slot 3.
        /// </summary>
        public unsafe bool TryUpdatePathLong(string keyPath, int value, long name)
        {
            IntPtr* param = stackalloc IntPtr[4];
            int* cbparam = stackalloc int[4];
            for (int i = 0; i <= 3; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (IntPtr)(value);
            *(param + 2) = (IntPtr)Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64((IntPtr)(*(param + 2)), name);
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 5 : 10005), 3, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if ((*(param + 2) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 2));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 3) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// Same slot layout as SetInterceptFlag, calling method 6 or 10006.
        /// </summary>
        public unsafe void SetCallbackFlag(int value, bool name)
        {
            IntPtr* param = stackalloc IntPtr[3];
            int* cbparam = stackalloc int[3];
            for (int i = 0; i <= 2; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (IntPtr)(value);
            *(param + 1) = (IntPtr)((name ? 1 : 0));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 6 : 10006), 2, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Same slot layout as SetPathFlag, calling method 7 or 10007.
        /// </summary>
        public unsafe void SetNamedFlag(string keyPath, bool value)
        {
            IntPtr* param = stackalloc IntPtr[3];
            int* cbparam = stackalloc int[3];
            for (int i = 0; i <= 2; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (IntPtr)((value ? 1 : 0));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 7 : 10007), 2, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Same shape as TryUpdatePathLong (path, int, 64-bit via an unmanaged block, result in
        /// slot 3), calling method 8 or 10008.
        /// </summary>
        public unsafe bool TrySetPathLong(string keyPath, int value, long name)
        {
            IntPtr* param = stackalloc IntPtr[4];
            int* cbparam = stackalloc int[4];
            for (int i = 0; i <= 3; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (IntPtr)(value);
            *(param + 2) = (IntPtr)Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64((IntPtr)(*(param + 2)), name);
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 8 : 10008), 3, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if ((*(param + 2) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 2));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 3) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// No inputs: cparam is 0, but a one-element array is still allocated so valid pointers are
        /// passed. Method 9 or 10009.
        /// </summary>
        public unsafe void ClearCaches()
        {
            IntPtr* param = stackalloc IntPtr[1];
            int* cbparam = stackalloc int[1];
            for (int i = 0; i <= 0; i++)
            {
                cbparam[i] = 0;
            }
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 9 : 10009), 0, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// "LastError" and "LastErrorCode" are answered from the native error state without a
        /// method call. Any other name is sent as ANSI text to method 10 on every platform, with no
        /// 10000 offset, and the ANSI string in slot 1 is returned.
        /// </summary>
        public unsafe string GetStatusValue(string propName)
        {
            if (propName == "LastError")
            {
                return this.GetLastErrorText(_handle);
            }
            else if (propName == "LastErrorCode")
            {
                return this.GetLastErrorCode(_handle).ToString();
            }

            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (IntPtr)Marshal.StringToHGlobalAnsi((propName + "\0"));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, 10, 1, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (string)Marshal.PtrToStringAnsi((IntPtr)(*(param + 1)));
            }
        }

        /// <summary>
        /// One string input for method 11 or 10011; it is freed after the call.
        /// </summary>
        public unsafe void RemoveEntry(string propName)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((propName + "\0")) : Marshal.StringToHGlobalAnsi((propName + "\0")));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 11 : 10011), 1, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// With no inputs, the boolean output lands in slot 0. Method 12 or 10012.
        /// </summary>
        public unsafe bool HasPendingItems()
        {
            IntPtr* param = stackalloc IntPtr[1];
            int* cbparam = stackalloc int[1];
            for (int i = 0; i <= 0; i++)
            {
                cbparam[i] = 0;
            }
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 12 : 10012), 0, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 0) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// Same shape as HasPendingItems, calling method 13 or 10013.
        /// </summary>
        public unsafe bool HasPendingEvents()
        {
            IntPtr* param = stackalloc IntPtr[1];
            int* cbparam = stackalloc int[1];
            for (int i = 0; i <= 0; i++)
            {
                cbparam[i] = 0;
            }
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 13 : 10013), 0, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 0) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// Two strings around an int, with the result in slot 3; both string slots are freed.
        /// Method 14 or 10014.
        /// </summary>
        public unsafe bool TryRenameEntry(string keyPath, int index, string item)
        {
            IntPtr* param = stackalloc IntPtr[4];
            int* cbparam = stackalloc int[4];
            for (int i = 0; i <= 3; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (IntPtr)(index);
            *(param + 2) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((item + "\0")) : Marshal.StringToHGlobalAnsi((item + "\0")));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 14 : 10014), 3, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if ((*(param + 2) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 2));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 3) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// Path, int and a 64-bit value through an unmanaged block; result in slot 3. Method 15 or
        /// 10015.
        /// </summary>
        public unsafe bool TryUpdateEntry(string keyPath, int index, long value)
        {
            IntPtr* param = stackalloc IntPtr[4];
            int* cbparam = stackalloc int[4];
            for (int i = 0; i <= 3; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (IntPtr)(index);
            *(param + 2) = (IntPtr)Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64((IntPtr)(*(param + 2)), value);
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 15 : 10015), 3, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if ((*(param + 2) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 2));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 3) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// Same layout as TryUpdateEntry, calling method 16 or 10016.
        /// </summary>
        public unsafe bool TryCreateEntry(string keyPath, int index, long item)
        {
            IntPtr* param = stackalloc IntPtr[4];
            int* cbparam = stackalloc int[4];
            for (int i = 0; i <= 3; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (IntPtr)(index);
            *(param + 2) = (IntPtr)Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
            Marshal.WriteInt64((IntPtr)(*(param + 2)), item);
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 16 : 10016), 3, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if ((*(param + 2) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 2));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 3) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// The int result is taken from the low 32 bits of slot 1. Example: a slot holding all bits
        /// set masks to 0xFFFFFFFF, which the unchecked cast turns into -1. Method 17 or 10017.
        /// </summary>
        public unsafe int GetEntryIndex(string keyPath)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 17 : 10017), 1, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (int)((*(param + 1)).ToInt64() & (0x00000000FFFFFFFF));
            }
        }

        /// <summary>
        /// The 64-bit result comes through the pllVal pointer to resultValue instead of a slot; it
        /// stays 0 if the call is skipped. Method 18 or 10018.
        /// </summary>
        public unsafe long GetEntryLong(string keyPath)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            long resultValue = 0;
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 18 : 10018), 1, param, cbparam, &resultValue) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (long)resultValue;
            }
        }

        /// <summary>
        /// Int result from the low 32 bits of slot 0, as in GetEntryIndex. Method 19 or 10019.
        /// </summary>
        public unsafe int GetCountInt()
        {
            IntPtr* param = stackalloc IntPtr[1];
            int* cbparam = stackalloc int[1];
            for (int i = 0; i <= 0; i++)
            {
                cbparam[i] = 0;
            }
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 19 : 10019), 0, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (int)((*(param + 0)).ToInt64() & (0x00000000FFFFFFFF));
            }
        }

        /// <summary>
        /// The string result in slot 0 is decoded as UTF-16 on Windows and ANSI elsewhere, matching
        /// how the platform exchanges strings. Method 20 or 10020.
        /// </summary>
        public unsafe string GetDescription()
        {
            IntPtr* param = stackalloc IntPtr[1];
            int* cbparam = stackalloc int[1];
            for (int i = 0; i <= 0; i++)
            {
                cbparam[i] = 0;
            }
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 20 : 10020), 0, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                if ((!(IsNonWindows())))
                {
                    return (string)Marshal.PtrToStringUni((IntPtr)(*(param + 0)));
                }

                return (string)Marshal.PtrToStringAnsi((IntPtr)(*(param + 0)));
            }
        }

        /// <summary>
        /// Same as GetCountInt, calling method 21 or 10021.
        /// </summary>
        public unsafe int GetSizeInt()
        {
            IntPtr* param = stackalloc IntPtr[1];
            int* cbparam = stackalloc int[1];
            for (int i = 0; i <= 0; i++)
            {
                cbparam[i] = 0;
            }
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 21 : 10021), 0, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (int)((*(param + 0)).ToInt64() & (0x00000000FFFFFFFF));
            }
        }

        /// <summary>
        /// 64-bit result through pllVal, as in GetEntryLong, with no inputs. Method 22 or 10022.
        /// </summary>
        public unsafe long GetTotalLong()
        {
            IntPtr* param = stackalloc IntPtr[1];
            int* cbparam = stackalloc int[1];
            for (int i = 0; i <= 0; i++)
            {
                cbparam[i] = 0;
            }
            long resultValue = 0;
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 22 : 10022), 0, param, cbparam, &resultValue) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (long)resultValue;
            }
        }

        /// <summary>
        /// One string input and no output. Method 23 or 10023.
        /// </summary>
        public unsafe void DeleteEntry(string keyPath)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 23 : 10023), 1, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// Five inputs: four strings in slots 0, 1, 2 and 4, and an int in slot 3. Only the four
        /// string slots are freed, and the boolean result is read from slot 5. Method 24 or 10024.
        /// </summary>
        public unsafe bool CopyEntry(string keyPath, string value, string name, int index, string item)
        {
            IntPtr* param = stackalloc IntPtr[6];
            int* cbparam = stackalloc int[6];
            for (int i = 0; i <= 5; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((value + "\0")) : Marshal.StringToHGlobalAnsi((value + "\0")));
            *(param + 2) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((name + "\0")) : Marshal.StringToHGlobalAnsi((name + "\0")));
            *(param + 3) = (IntPtr)(index);
            *(param + 4) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((item + "\0")) : Marshal.StringToHGlobalAnsi((item + "\0")));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 24 : 10024), 5, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if ((*(param + 1) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 1));
            }
            if ((*(param + 2) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 2));
            }
            if ((*(param + 4) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 4));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 5) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// A single int input. Method 25 or 10025.
        /// </summary>
        public unsafe void SetLimit(int index)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (IntPtr)(index);
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 25 : 10025), 1, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// A single string input. Method 26 or 10026.
        /// </summary>
        public unsafe void SetName(string keyPath)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 26 : 10026), 1, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// A single int input. Method 27 or 10027.
        /// </summary>
        public unsafe void SetMaxCount(int index)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (IntPtr)(index);
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 27 : 10027), 1, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// A single string input. Method 28 or 10028.
        /// </summary>
        public unsafe void SetFilterPath(string keyPath)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 28 : 10028), 1, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// An int input with the boolean result in slot 1. Method 29 or 10029.
        /// </summary>
        public unsafe bool IsEnabledIndex(int index)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (IntPtr)(index);
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 29 : 10029), 1, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 1) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// A path, an int and two bools stored as 0 or 1; only slot 0 is freed, and the result is
        /// in slot 4. Method 30 or 10030.
        /// </summary>
        public unsafe bool AddRule(string keyPath, int value, bool name, bool item)
        {
            IntPtr* param = stackalloc IntPtr[5];
            int* cbparam = stackalloc int[5];
            for (int i = 0; i <= 4; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (IntPtr)(value);
            *(param + 2) = (IntPtr)((name ? 1 : 0));
            *(param + 3) = (IntPtr)((item ? 1 : 0));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 30 : 10030), 4, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 4) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// A single int input. Method 31 or 10031.
        /// </summary>
        public unsafe void SetTimeout(int value)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (IntPtr)(value);
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 31 : 10031), 1, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// No inputs and no output; only the status is checked. Method 32 or 10032.
        /// </summary>
        public unsafe void ProcessEvents()
        {
            IntPtr* param = stackalloc IntPtr[1];
            int* cbparam = stackalloc int[1];
            for (int i = 0; i <= 0; i++)
            {
                cbparam[i] = 0;
            }
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 32 : 10032), 0, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
        }

        /// <summary>
        /// A path input with the boolean result in slot 1. Method 33 or 10033.
        /// </summary>
        public unsafe bool IsValidPath(string keyPath)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 33 : 10033), 1, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 1) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// A bool input stored as 0 or 1, with the boolean result in slot 1. Method 34 or 10034.
        /// </summary>
        public unsafe bool SetPaused(bool key)
        {
            IntPtr* param = stackalloc IntPtr[2];
            int* cbparam = stackalloc int[2];
            for (int i = 0; i <= 1; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (IntPtr)((key ? 1 : 0));
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 34 : 10034), 1, param, cbparam, null) : 0);
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 1) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// Three strings and an int; all three string slots are freed, and the result is in slot 4.
        /// Method 35 or 10035.
        /// </summary>
        public unsafe bool AddNamedRule(string keyPath, string name, string value, int index)
        {
            IntPtr* param = stackalloc IntPtr[5];
            int* cbparam = stackalloc int[5];
            for (int i = 0; i <= 4; i++)
            {
                cbparam[i] = 0;
            }
            *(param + 0) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((keyPath + "\0")) : Marshal.StringToHGlobalAnsi((keyPath + "\0")));
            *(param + 1) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((name + "\0")) : Marshal.StringToHGlobalAnsi((name + "\0")));
            *(param + 2) = (!(IsNonWindows()) ? Marshal.StringToHGlobalUni((value + "\0")) : Marshal.StringToHGlobalAnsi((value + "\0")));
            *(param + 3) = (IntPtr)(index);
            int ret_code = (_handle != System.IntPtr.Zero ? CallMethod(_handle, (IsNonWindows() ? 35 : 10035), 4, param, cbparam, null) : 0);
            if ((*(param + 0) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 0));
            }
            if ((*(param + 1) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 1));
            }
            if ((*(param + 2) != (IntPtr)0)) {
                Marshal.FreeHGlobal(*(param + 2));
            }
            if (ret_code != 0)
            {
                throw new RegistryException((int)ret_code, this.GetLastErrorText(_handle));
            }
            else
            {
                return (bool)((*(param + 4) != (IntPtr)0) ? true : false);
            }
        }

        /// <summary>
        /// Probes whether the Linux library can be loaded by calling one of its imports with a zero
        /// handle. Only DllNotFoundException counts as absent. Any other exception, such as a
        /// missing entry point, still shows that the library file was found, so the result is true.
        /// </summary>
        private bool IsLinuxLibraryPresent()
        {
            try
            {
                LinuxSetString(IntPtr.Zero, 8007, 0, "", 0);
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
        #endregion
    }
}

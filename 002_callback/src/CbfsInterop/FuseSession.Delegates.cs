using System;


namespace CbfsInterop
{
    /// <summary>
    /// The FuseSession class implements the core API functionality.
    /// </summary>
    partial class FuseSession : IDisposable{
        
        #region Delegates



        // EvtStr evt delegates

        /// <summary>
        /// Delegate declaration EvtStr.
        /// </summary>
        public delegate IntPtr EventStringDelegate(IntPtr pEvtStr, Int32 id, String pVal, Int32 opt);



        // CBFS methods delegates

        /// <summary>
        /// Delegate declaration CreateInstanceDelegate.
        /// </summary>
        public delegate IntPtr CreateInstanceDelegate(WindowsFilterEventCallback pSink, IntPtr pContext, String lpOemKey, int opts);

        /// <summary>
        /// Delegate declaration DestroyInstanceDelegate.
        /// </summary>
        public delegate int DestroyInstanceDelegate(IntPtr pObj);

        // CBFS check index delegates

        /// <summary>
        /// Delegate declaration CheckIndexDelegate.
        /// </summary>
        public delegate int CheckIndexDelegate(IntPtr pObj, Int32 propid, Int32 arridx);

        // CBFS get delegates
    
        /// <summary>
        /// Delegate declaration GetIntDelegate.
        /// </summary>
        public unsafe delegate int GetIntDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllIgnore);
        /// <summary>
        /// Delegate declaration GetSmallIntDelegate.
        /// </summary>
        public unsafe delegate int GetSmallIntDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllIgnore);
        /// <summary>
        /// Delegate declaration GetLongDelegate.
        /// </summary>
        public unsafe delegate IntPtr GetLongDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllVal);
    
        /// <summary>
        /// Delegate declaration GetBoolDelegate.
        /// </summary>
        public unsafe delegate bool GetBoolDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllIgnore);
    
        /// <summary>
        /// Delegate declaration GetPointerDelegate.
        /// </summary>
        public unsafe delegate IntPtr GetPointerDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllIgnore);
    
        /// <summary>
        /// Delegate declaration GetWideStringDelegate.
        /// </summary>
        public unsafe delegate IntPtr GetWideStringDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 iIgnore, Int64* pllIgnore);
    
        /// <summary>
        /// Delegate declaration GetBinaryDelegate.
        /// </summary>
        public unsafe delegate IntPtr GetBinaryDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32* pcbVal, Int64* pllIgnore);
    
        // CBFS set delegates
    
        /// <summary>
        /// Delegate declaration SetIntDelegate.
        /// </summary>
        public delegate int SetIntDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 val, Int32 cbVal);
        /// <summary>
        /// Delegate declaration SetSmallIntDelegate.
        /// </summary>
        public delegate int SetSmallIntDelegate(IntPtr pObj, Int32 propid, Int32 arridx, Int32 val, Int32 cbVal);
        /// <summary>
        /// Delegate declaration SetLongDelegate.
        /// </summary>
        public delegate int SetLongDelegate(IntPtr pObj, Int32 propid, Int32 arridx, ref Int64 val, Int32 cbVal);
        /// <summary>
        /// Delegate declaration SetBoolDelegate.
        /// </summary>
        public delegate int SetBoolDelegate(IntPtr pObj, Int32 propid, Int32 arridx, bool val, Int32 cbVal);
        /// <summary>
        /// Delegate declaration SetStringDelegate.
        /// </summary>
        public delegate int SetStringDelegate(IntPtr pObj, Int32 propid, Int32 arridx, String val, Int32 cbVal);
        /// <summary>
        /// Delegate declaration SetTextDelegate.
        /// </summary>
        public delegate int SetTextDelegate(IntPtr pObj, Int32 propid, Int32 arridx, String val, Int32 cbVal);
        /// <summary>
        /// Delegate declaration SetPointerDelegate.
        /// </summary>
        public delegate int SetPointerDelegate(IntPtr pObj, Int32 propid, Int32 arridx, IntPtr val, Int32 cbVal);

        // CBFS method delegates; note that param is an array of pointer-sized values
        /// <summary>
        /// Delegate declaration InvokeMethodDelegate.
        /// </summary>
        public unsafe delegate int InvokeMethodDelegate(IntPtr pObj, Int32 methid, Int32 cparam, IntPtr* param, Int32* cbparam, Int64* pllVal);

        // CBFS get/set interface delegates
        /// <summary>
        /// Delegate declaration GetErrorCodeDelegate.
        /// </summary>
        public delegate int GetErrorCodeDelegate(IntPtr pObj);
        /// <summary>
        /// Delegate declaration GetErrorPtrDelegate.
        /// </summary>
        public delegate IntPtr GetErrorPtrDelegate(IntPtr pObj);
        /// <summary>
        /// Delegate declaration SetErrorDelegate.
        /// </summary>
        public delegate int SetErrorDelegate(IntPtr pObj, int code, string message);
        /// <summary>
        /// Delegate declaration GetEventErrorCodeDelegate.
        /// </summary>
        public delegate int GetEventErrorCodeDelegate(IntPtr pObj);
        /// <summary>
        /// Delegate declaration GetEventErrorDelegate.
        /// </summary>
        public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);
        /// <summary>
        /// Delegate declaration SetEventErrorDelegate.
        /// </summary>
        public delegate int SetEventErrorDelegate(IntPtr pObj, int code, string message);
        /// <summary>
        /// Delegate declaration EventStringOptionDelegate.
        /// </summary>
        public delegate IntPtr EventStringOptionDelegate(IntPtr pEvtStr, int id, String pVal, int opt);

        #endregion

        /// <summary>
        /// These delegates are static, so every FuseSession shares them. Each constructor rebinds
        /// them to the same platform set. They stay null until the first FuseSession is
        /// constructed, and any static use before then throws.
        /// </summary>
        public static CreateInstanceDelegate createInstance;
        public static DestroyInstanceDelegate destroyInstance;
        public static CheckIndexDelegate checkIndex;
        /// <summary>
        /// The Get delegates all reach one native Get entry point. The return type and the meaning
        /// of the last argument depend on the property.
        /// </summary>
        public static GetIntDelegate getInt;
        public static GetSmallIntDelegate getSmallInt;
        /// <summary>
        /// Despite its name, this Get returns its 64-bit result through the Int64 pointer, not
        /// through the IntPtr return value.
        /// </summary>
        public static GetLongDelegate getLong;
        public static GetBoolDelegate getBool;
        public static GetPointerDelegate getPointer;
        public static GetWideStringDelegate getWideString;
        /// <summary>
        /// For binary Get, the Int32 pointer receives the byte length of the returned buffer.
        /// </summary>
        public static GetBinaryDelegate getBinary;
        public static SetIntDelegate setInt;
        public static SetSmallIntDelegate setSmallInt;
        /// <summary>
        /// A ref parameter is used so the 64-bit value travels by pointer on every platform.
        /// </summary>
        public static SetLongDelegate setLong;
        public static SetBoolDelegate setBool;
        public static SetStringDelegate setString;
        public static SetTextDelegate setText;
        public static SetPointerDelegate setPointer;
        /// <summary>
        /// The param argument points to an array of pointer-sized values, and cbparam holds the
        /// matching lengths.
        /// </summary>
        public static InvokeMethodDelegate invokeMethod;
        /// <summary>
        /// Both EvtStr delegates reach one native entry point and differ only in string
        /// marshalling.
        /// </summary>
        public static EventStringDelegate eventString;
        public static EventStringOptionDelegate eventStringOption;
        /// <summary>
        /// Getters must read this after each Get, since Get results alone do not show failure.
        /// </summary>
        public static GetErrorCodeDelegate getErrorCode;
        public static GetErrorPtrDelegate getErrorPtr;
        public static SetErrorDelegate setError;
        /// <summary>
        /// This code is what DispatchCallback reports back to native code.
        /// </summary>
        public static GetEventErrorCodeDelegate getEventErrorCode;
        public static GetEventErrorDelegate getEventError;
        public static SetEventErrorDelegate setEventError;
    }
}

/*
 * Wraps one native process-filter object, held as a handle, in a managed class. The class picks a
 * native library for the platform, reads and writes numbered properties, invokes numbered methods
 * and routes native callbacks back into managed code. The constructor chooses a library variant,
 * binds a set of static delegates to that variant's imports, then creates the native object,
 * passing a callback and a GCHandle to itself as context. Every later accessor goes through those
 * delegates and the stored handle, and turns a nonzero status or last-error code into a
 * FilterException carrying the native error text. Native code calls HandleCallback for stream I/O
 * and events; failures there are stored as a pending event error whose code goes back to native
 * code, and Dispose destroys the native object and frees the GCHandle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;

namespace CbfFilterInterop {
  /// <summary>
  /// Each instance owns one native object, but the delegates used to reach it are static and
  /// shared. Constructing any instance rebinds them for every instance in the process, so all
  /// instances end up using whichever library variant the most recent construction selected.
  /// </summary>
  internal class ProcessFilter
    : IDisposable {
    
		/* native dll constants and functions */
      private const string DefaultLibrary = "cydavik22";
      private const string LinuxLibrary = "libcydavik.so.22.0";
      private const string GenericLibrary = "cydavik";
      private const string MacLibrary = "libcydavik.22.0.dylib";
      /// <summary>
      /// This special library name lets runtimes that support it resolve entry points from the
      /// running executable instead of a separate library file. Only the static-link branch of the
      /// constructor uses it.
      /// </summary>
      private const string InternalLibrary = "__Internal";
      
      /// <summary>
      /// These static delegate slots are what every accessor calls through. They stay null until
      /// the first constructor runs, so static helpers such as FormatEvtStr only work after an
      /// instance exists. Each construction reassigns all 29 of them to the imports of the detected
      /// variant.
      /// </summary>
      public static ProcessFilter.CreateHandler CreateCall = null;
      public static ProcessFilter.DestroyHandler DestroyCall = null;
      public static ProcessFilter.CheckIndexHandler CheckIndexCall = null;
      public static ProcessFilter.GetIntHandler GetIntCall = null;
      public static ProcessFilter.GetCountHandler GetCountCall = null;
      public static ProcessFilter.GetFlagsHandler GetFlagsCall = null;
      public static ProcessFilter.GetLongHandler GetLongCall = null;
      public static ProcessFilter.GetBoolHandler GetBoolCall = null;
      public static ProcessFilter.GetStringHandler GetStringCall = null;
      public static ProcessFilter.GetUnicodeStringHandler GetUnicodeStringCall = null;
      public static ProcessFilter.GetBufferHandler GetBufferCall = null;
      public static ProcessFilter.SetIntHandler SetIntCall = null;
      public static ProcessFilter.SetIntValueHandler SetIntValueCall = null;
      public static ProcessFilter.SetFlagsHandler SetFlagsCall = null;
      public static ProcessFilter.SetObjectHandler SetObjectCall = null;
      public static ProcessFilter.SetLongHandler SetLongCall = null;
      public static ProcessFilter.SetBoolHandler SetBoolCall = null;
      public static ProcessFilter.SetStringHandler SetStringCall = null;
      public static ProcessFilter.SetUnicodeStringHandler SetUnicodeStringCall = null;
      public static ProcessFilter.SetPointerHandler SetPointerCall = null;
      public static ProcessFilter.InvokeHandler InvokeCall = null;
      public static ProcessFilter.EvtStrHandler EvtStrCall = null;
      public static ProcessFilter.EvtStrUniHandler EvtStrUniCall = null;
      public static ProcessFilter.GetLastErrorCodeHandler GetLastErrorCodeCall = null;
      public static ProcessFilter.GetLastErrorHandler GetLastErrorCall = null;
      public static ProcessFilter.SetLastErrorHandler SetLastErrorCall = null;
      public static ProcessFilter.GetEventErrorCodeHandler GetEventErrorCodeCall = null;
      public static ProcessFilter.GetEventErrorHandler GetEventErrorCall = null;
      public static ProcessFilter.SetEventErrorHandler SetEventErrorCall = null;

      /// <summary>
      /// These imports use the default library name. The same native entry points are declared once
      /// for each library variant below, differing only in the library name, and the constructor
      /// binds exactly one set at run time.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint DefaultCreate(SinkCallback pSink, nint pContext, string lpOemKey, int opts);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultDestroy(nint pObj);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultCheckIndex(nint pObj, int propid, int arridx);
      /// <summary>
      /// Several imports bind the single Get entry point under different managed return types, so
      /// one native call can be read back as an int, a bool or a pointer. The fifth argument is a
      /// pointer slot for a 64-bit result; the int and string getters pass null there.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int DefaultGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int DefaultGetCount(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int DefaultGetFlags(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      /// <summary>
      /// Only this Get variant is given a real pointer for pllVal. The 64-bit value is written
      /// through it, and the pointer-sized return value is discarded by GetTimestamp.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint DefaultGetLong(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
      /// <summary>
      /// With no MarshalAs attribute, the bool return uses the default 4-byte BOOL marshaling, so
      /// any nonzero native result reads as true.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe bool DefaultGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint DefaultGetString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      /// <summary>
      /// This uses the same entry point as the ANSI string getter but is declared Unicode. On
      /// Windows, accessors use it with property ids offset by 10000 and decode the returned
      /// pointer with PtrToStringUni.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint DefaultGetUnicodeString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      /// <summary>
      /// Here the fourth argument is an int pointer that receives a byte count, instead of the
      /// ignored int the other getters pass.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint DefaultGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
      /// <summary>
      /// The Set entry point is also imported under several signatures. The value travels as an
      /// int, bool, pointer, object or string, and the int return is a status where zero means
      /// success; setters throw on any other value.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetInt(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetIntValue(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetFlags(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetObject(nint pObj, int propid, int arridx, object val, int cbVal);
      /// <summary>
      /// The 64-bit value is passed by reference, so native code receives a pointer to it rather
      /// than the value itself. This keeps all 64 bits intact on 32-bit processes as well.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetLong(nint pObj, int propid, int arridx, ref long val, int cbVal);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);
      /// <summary>
      /// String setters marshal val as ANSI here and as UTF-16 in the Unicode twin below. Callers
      /// pick between them with the same platform test they use for the property id.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetString(nint pObj, int propid, int arridx, string val, int cbVal);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetUnicodeString(nint pObj, int propid, int arridx, string val, int cbVal);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetPointer(nint pObj, int propid, int arridx, nint val, int cbVal);
      /// <summary>
      /// This is the method invocation entry point. methid selects the method, param points to an
      /// array of pointer-sized argument slots with any result slots after them, cbparam points to
      /// one size entry per slot, and pllVal to an optional 64-bit result.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int DefaultDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
      /// <summary>
      /// Two imports of the same event-string entry point differ only in the charset used for pVal.
      /// FormatEvtStr chooses between them by its option value.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint DefaultEvtStr(nint pEvtStr, int id, string pVal, int opt);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern nint DefaultEvtStrUni(nint pEvtStr, int id, string pVal, int opt);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultGetLastErrorCode(nint pObj);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint DefaultGetLastError(nint pObj);
      /// <summary>
      /// Stores a code and a message as the object's last error. The GetLastErrorCode and
      /// GetLastError imports above read them back, and each accessor does so after a failed call.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetLastError(nint pObj, int code, string message);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultGetEventErrorCode(nint pObj);
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint DefaultGetEventError(nint pObj);
      /// <summary>
      /// Sets or clears the pending event error. HandleCallback reads its code back through the
      /// GetEventErrorCode import and returns it to native code.
      /// </summary>
      [DllImport(DefaultLibrary, EntryPoint = "CydaVik_CBProcess_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int DefaultSetEventError(nint pObj, int code, string message);

      /// <summary>
      /// The Linux imports use a versioned shared-object file name. The constructor binds them when
      /// PlatformDetector.IsLinux() returns true, which is checked before every other branch.
      /// </summary>
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint LinuxCreate(SinkCallback pSink, nint pContext, string lpOemKey, int opts);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxDestroy(nint pObj);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxCheckIndex(nint pObj, int propid, int arridx);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int LinuxGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int LinuxGetCount(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int LinuxGetFlags(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint LinuxGetLong(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe bool LinuxGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint LinuxGetString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint LinuxGetUnicodeString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint LinuxGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetInt(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetIntValue(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetFlags(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetObject(nint pObj, int propid, int arridx, object val, int cbVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetLong(nint pObj, int propid, int arridx, ref long val, int cbVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetString(nint pObj, int propid, int arridx, string val, int cbVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetUnicodeString(nint pObj, int propid, int arridx, string val, int cbVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetPointer(nint pObj, int propid, int arridx, nint val, int cbVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int LinuxDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint LinuxEvtStr(nint pEvtStr, int id, string pVal, int opt);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern nint LinuxEvtStrUni(nint pEvtStr, int id, string pVal, int opt);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxGetLastErrorCode(nint pObj);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint LinuxGetLastError(nint pObj);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetLastError(nint pObj, int code, string message);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxGetEventErrorCode(nint pObj);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint LinuxGetEventError(nint pObj);
      [DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBProcess_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int LinuxSetEventError(nint pObj, int code, string message);

      /// <summary>
      /// These imports use the unversioned library name. A call into this set during construction
      /// also serves as the probe that chooses between the Generic and Default variants.
      /// </summary>
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint GenericCreate(SinkCallback pSink, nint pContext, string lpOemKey, int opts);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericDestroy(nint pObj);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericCheckIndex(nint pObj, int propid, int arridx);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int GenericGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int GenericGetCount(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int GenericGetFlags(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint GenericGetLong(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe bool GenericGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint GenericGetString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint GenericGetUnicodeString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint GenericGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetInt(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetIntValue(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetFlags(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetObject(nint pObj, int propid, int arridx, object val, int cbVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetLong(nint pObj, int propid, int arridx, ref long val, int cbVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetString(nint pObj, int propid, int arridx, string val, int cbVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetUnicodeString(nint pObj, int propid, int arridx, string val, int cbVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetPointer(nint pObj, int propid, int arridx, nint val, int cbVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int GenericDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint GenericEvtStr(nint pEvtStr, int id, string pVal, int opt);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern nint GenericEvtStrUni(nint pEvtStr, int id, string pVal, int opt);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericGetLastErrorCode(nint pObj);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint GenericGetLastError(nint pObj);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetLastError(nint pObj, int code, string message);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericGetEventErrorCode(nint pObj);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint GenericGetEventError(nint pObj);
      [DllImport(GenericLibrary, EntryPoint = "CydaVik_CBProcess_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int GenericSetEventError(nint pObj, int code, string message);

      /// <summary>
      /// The macOS imports use a versioned dynamic-library file name. They are only bound when
      /// neither the Linux nor the Generic check matched first.
      /// </summary>
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint MacCreate(SinkCallback pSink, nint pContext, string lpOemKey, int opts);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacDestroy(nint pObj);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacCheckIndex(nint pObj, int propid, int arridx);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int MacGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int MacGetCount(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int MacGetFlags(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint MacGetLong(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe bool MacGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint MacGetString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint MacGetUnicodeString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint MacGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetInt(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetIntValue(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetFlags(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetObject(nint pObj, int propid, int arridx, object val, int cbVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetLong(nint pObj, int propid, int arridx, ref long val, int cbVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetString(nint pObj, int propid, int arridx, string val, int cbVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetUnicodeString(nint pObj, int propid, int arridx, string val, int cbVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetPointer(nint pObj, int propid, int arridx, nint val, int cbVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int MacDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint MacEvtStr(nint pEvtStr, int id, string pVal, int opt);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern nint MacEvtStrUni(nint pEvtStr, int id, string pVal, int opt);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacGetLastErrorCode(nint pObj);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint MacGetLastError(nint pObj);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetLastError(nint pObj, int code, string message);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacGetEventErrorCode(nint pObj);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint MacGetEventError(nint pObj);
      [DllImport(MacLibrary, EntryPoint = "CydaVik_CBProcess_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int MacSetEventError(nint pObj, int code, string message);

      /// <summary>
      /// These are bound only when the detector reports static linking and none of the Linux,
      /// Generic or Mac checks matched before it.
      /// </summary>
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint InternalCreate(SinkCallback pSink, nint pContext, string lpOemKey, int opts);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalDestroy(nint pObj);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalCheckIndex(nint pObj, int propid, int arridx);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int InternalGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int InternalGetCount(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int InternalGetFlags(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint InternalGetLong(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe bool InternalGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint InternalGetString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint InternalGetUnicodeString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe nint InternalGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetInt(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetIntValue(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetFlags(nint pObj, int propid, int arridx, int val, int cbVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetObject(nint pObj, int propid, int arridx, object val, int cbVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetLong(nint pObj, int propid, int arridx, ref long val, int cbVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetString(nint pObj, int propid, int arridx, string val, int cbVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetUnicodeString(nint pObj, int propid, int arridx, string val, int cbVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetPointer(nint pObj, int propid, int arridx, nint val, int cbVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern unsafe int InternalDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint InternalEvtStr(nint pEvtStr, int id, string pVal, int opt);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
      private static extern nint InternalEvtStrUni(nint pEvtStr, int id, string pVal, int opt);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalGetLastErrorCode(nint pObj);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint InternalGetLastError(nint pObj);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetLastError(nint pObj, int code, string message);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalGetEventErrorCode(nint pObj);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern nint InternalGetEventError(nint pObj);
      [DllImport(InternalLibrary, EntryPoint = "CydaVik_CBProcess_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int InternalSetEventError(nint pObj, int code, string message);
		/* end of native dll constants and functions */
      
      public void SetProductName(string e)
      {
        // This only stores the value in a managed field; nothing in this class sends it to the
        // native object.
        ProductName = e;
      }

      public void SetIdentifier(string e)
      {
        // As with SetProductName, the value stays in the managed field declared below.
        Identifier = e;
      }

      /// <summary>
      /// Builds an event string through the native helper. Option 1 selects the ANSI import and
      /// option 2 the UTF-16 import, and the option itself is forwarded unchanged as the last
      /// native argument. Any other option throws FilterException with code -1 before any native
      /// call. The method is static and calls the static delegates, so some instance must have been
      /// constructed first.
      /// </summary>
      internal static IntPtr FormatEvtStr(IntPtr e, int i, string j, int k)
      {
        if (k == 1) return EvtStrCall(e, i, j, k);
        else if (k == 2) return EvtStrUniCall(e, i, j, k);
        else throw new FilterException(-1, "Fatal error: invalid EvtStr option.");
      }

    /// <summary>
    /// Reads the native last-error message pointer as ANSI text and returns a managed copy. Every
    /// accessor below uses this text as the message of the FilterException it throws after a failed
    /// call.
    /// </summary>
    private string LastErrorText(IntPtr e) {
      return String.Copy(Marshal.PtrToStringAnsi(GetLastErrorCall(e)));
    }
    /// <summary>
    /// Returns the native last-error code. Getters compare it with zero right after their call
    /// because their return value is the property value, not a status.
    /// </summary>
    private int LastErrorCode(IntPtr e) {
      return GetLastErrorCodeCall(e);
    }

    /// <summary>
    /// Reads the event-error message as ANSI text. It is used only after EventErrorCode has
    /// reported a nonzero code.
    /// </summary>
    private string EventErrorText(IntPtr e) {
      return String.Copy(Marshal.PtrToStringAnsi(GetEventErrorCall(e)));
    }
    /// <summary>
    /// Returns the event-error code. HandleCallback returns it to native code, and
    /// GetPendingEventError turns a nonzero value into an exception.
    /// </summary>
    private int EventErrorCode(IntPtr e) {
      return GetEventErrorCodeCall(e);
    }
   
      /// <summary>
      /// These fields are managed-only defaults that the two setters above overwrite. Nothing in
      /// this class passes them to native code.
      /// </summary>
      public string ProductName = "CydaVik";
      public string Identifier = "0";


    /// <summary>
    /// Records an exception as the pending event error, using its code and text. Passing null
    /// clears it by sending code 0 and a null message. HandleCallback calls this from its catch
    /// block so that the code it returns reflects the failure.
    /// </summary>
    public void SetEventError(FilterException e) {
      if (e == null) SetEventErrorCall(handle, 0, null); else SetEventErrorCall(handle, e.GetCode(), e.GetText());
    }
    
    /// <summary>
    /// Turns the pending event error into an exception object without throwing it. It returns null
    /// when there is no native object, because the handle is zero before creation and after
    /// Dispose, and also when the stored code is zero.
    /// </summary>
    protected FilterException GetPendingEventError() {
      if (handle == IntPtr.Zero) return null;
      int code = EventErrorCode(handle);
      if (code != 0) {
        return new FilterException(code, EventErrorText(handle));
      }
      return null;
    }
    
    /// <summary>
    /// This flag is managed-only: neither HandleCallback nor any native call in this class reads
    /// it.
    /// </summary>
    public void SetEnabled(bool e)
    {
      enabled = e;
    }
    
    /// <summary>
    /// Returns the managed flag set by SetEnabled, which starts as true.
    /// </summary>
    public bool IsEnabled()
    {
      return enabled;
    }

    /// <summary>
    /// Holds the native object pointer. It is zero before creation and after disposal, and the
    /// accessors test it so they can return defaults instead of calling native code with a null
    /// object.
    /// </summary>
    private IntPtr handle = IntPtr.Zero;
    /// <summary>
    /// This is the callback delegate handed to native code at creation. Keeping it in an instance
    /// field keeps it reachable as long as the object lives, which the unmanaged function pointer
    /// made from it requires.
    /// </summary>
    private unsafe SinkCallback sink = new SinkCallback(HandleCallback);
    private bool enabled = true;
    /// <summary>
    /// Maps an int id, read from native memory in callbacks, to a stream. A missing id yields null
    /// from GetStream, and the callback cases handle that differently.
    /// </summary>
    private Dictionary<int, Stream> streams = new Dictionary<int, Stream>();
    /// <summary>
    /// Created at the end of the constructor with this instance and returned as-is by
    /// GetProcessState.
    /// </summary>
    private ProcessWatcher watcher;
    /// <summary>
    /// Receives the forwarded events. HandleCallback returns 0 immediately when this is null.
    /// </summary>
    private IEventSink eventSink;
    /// <summary>
    /// Caches the result of IsUnixLike, so the OS check is computed once per process rather than on
    /// every accessor call.
    /// </summary>
    private static bool? unixLike;



    /// <summary>
    /// Takes the event sink as e, cast to IEventSink so a non-null object of another type throws
    /// InvalidCastException, and a string j that is written to property 8007 right after creation.
    /// The order matters: the delegates must be bound before CreateCall, the GCHandle must exist
    /// before it is passed as the context, and the handle must be checked before the first property
    /// write.
    /// </summary>
    public unsafe ProcessFilter(object e, object i, string j) {
      // Detection runs only while the detector still reports that it needs it. A probe call into
      // the unversioned library then sets Generic if the library loads and Default if it is not
      // found.
      if (PlatformDetector.NeedsDetection()) PlatformDetector.SetPlatform(CanLoadGenericLibrary() ? PlatformDetector.PlatformKind.Generic : PlatformDetector.PlatformKind.Default);
      // The branch order sets the precedence: Linux first, then Generic, Mac, static link, and the
      // default library name last. Each branch binds the same 29 delegates to its own import set,
      // and no delegate is left from an earlier binding.
      if (PlatformDetector.IsLinux()) {
        CreateCall = new CreateHandler(LinuxCreate);
        DestroyCall = new DestroyHandler(LinuxDestroy);
        CheckIndexCall = new CheckIndexHandler(LinuxCheckIndex);
        GetIntCall = new GetIntHandler(LinuxGetInt);
        GetCountCall = new GetCountHandler(LinuxGetCount);
        GetFlagsCall = new GetFlagsHandler(LinuxGetFlags);
        GetLongCall = new GetLongHandler(LinuxGetLong);
        GetBoolCall = new GetBoolHandler(LinuxGetBool);
        GetStringCall = new GetStringHandler(LinuxGetString);
        GetUnicodeStringCall = new GetUnicodeStringHandler(LinuxGetUnicodeString);
        GetBufferCall = new GetBufferHandler(LinuxGetBuffer);
        SetIntCall = new SetIntHandler(LinuxSetInt);
        SetIntValueCall = new SetIntValueHandler(LinuxSetIntValue);
        SetFlagsCall = new SetFlagsHandler(LinuxSetFlags);
        SetObjectCall = new SetObjectHandler(LinuxSetObject);
        SetLongCall = new SetLongHandler(LinuxSetLong);
        SetBoolCall = new SetBoolHandler(LinuxSetBool);
        SetStringCall = new SetStringHandler(LinuxSetString);
        SetUnicodeStringCall = new SetUnicodeStringHandler(LinuxSetUnicodeString);
        SetPointerCall = new SetPointerHandler(LinuxSetPointer);
        InvokeCall = new InvokeHandler(LinuxDo);
        EvtStrCall = new EvtStrHandler(LinuxEvtStr);
        EvtStrUniCall = new EvtStrUniHandler(LinuxEvtStrUni);
        GetLastErrorCodeCall = new GetLastErrorCodeHandler(LinuxGetLastErrorCode);
        GetLastErrorCall = new GetLastErrorHandler(LinuxGetLastError);
        SetLastErrorCall = new SetLastErrorHandler(LinuxSetLastError);
        GetEventErrorCodeCall = new GetEventErrorCodeHandler(LinuxGetEventErrorCode);
        GetEventErrorCall = new GetEventErrorHandler(LinuxGetEventError);
        SetEventErrorCall = new SetEventErrorHandler(LinuxSetEventError);
      }
      else if (PlatformDetector.IsGeneric()) {
        // This branch binds the unversioned library name, the one CanLoadGenericLibrary probed.
        CreateCall = new CreateHandler(GenericCreate);
        DestroyCall = new DestroyHandler(GenericDestroy);
        CheckIndexCall = new CheckIndexHandler(GenericCheckIndex);
        GetIntCall = new GetIntHandler(GenericGetInt);
        GetCountCall = new GetCountHandler(GenericGetCount);
        GetFlagsCall = new GetFlagsHandler(GenericGetFlags);
        GetLongCall = new GetLongHandler(GenericGetLong);
        GetBoolCall = new GetBoolHandler(GenericGetBool);
        GetStringCall = new GetStringHandler(GenericGetString);
        GetUnicodeStringCall = new GetUnicodeStringHandler(GenericGetUnicodeString);
        GetBufferCall = new GetBufferHandler(GenericGetBuffer);
        SetIntCall = new SetIntHandler(GenericSetInt);
        SetIntValueCall = new SetIntValueHandler(GenericSetIntValue);
        SetFlagsCall = new SetFlagsHandler(GenericSetFlags);
        SetObjectCall = new SetObjectHandler(GenericSetObject);
        SetLongCall = new SetLongHandler(GenericSetLong);
        SetBoolCall = new SetBoolHandler(GenericSetBool);
        SetStringCall = new SetStringHandler(GenericSetString);
        SetUnicodeStringCall = new SetUnicodeStringHandler(GenericSetUnicodeString);
        SetPointerCall = new SetPointerHandler(GenericSetPointer);
        InvokeCall = new InvokeHandler(GenericDo);
        EvtStrCall = new EvtStrHandler(GenericEvtStr);
        EvtStrUniCall = new EvtStrUniHandler(GenericEvtStrUni);
        GetLastErrorCodeCall = new GetLastErrorCodeHandler(GenericGetLastErrorCode);
        GetLastErrorCall = new GetLastErrorHandler(GenericGetLastError);
        SetLastErrorCall = new SetLastErrorHandler(GenericSetLastError);
        GetEventErrorCodeCall = new GetEventErrorCodeHandler(GenericGetEventErrorCode);
        GetEventErrorCall = new GetEventErrorHandler(GenericGetEventError);
        SetEventErrorCall = new SetEventErrorHandler(GenericSetEventError);
      }
      else if (PlatformDetector.IsMac()) {
        // This branch binds the versioned macOS library imports.
        CreateCall = new CreateHandler(MacCreate);
        DestroyCall = new DestroyHandler(MacDestroy);
        CheckIndexCall = new CheckIndexHandler(MacCheckIndex);
        GetIntCall = new GetIntHandler(MacGetInt);
        GetCountCall = new GetCountHandler(MacGetCount);
        GetFlagsCall = new GetFlagsHandler(MacGetFlags);
        GetLongCall = new GetLongHandler(MacGetLong);
        GetBoolCall = new GetBoolHandler(MacGetBool);
        GetStringCall = new GetStringHandler(MacGetString);
        GetUnicodeStringCall = new GetUnicodeStringHandler(MacGetUnicodeString);
        GetBufferCall = new GetBufferHandler(MacGetBuffer);
        SetIntCall = new SetIntHandler(MacSetInt);
        SetIntValueCall = new SetIntValueHandler(MacSetIntValue);
        SetFlagsCall = new SetFlagsHandler(MacSetFlags);
        SetObjectCall = new SetObjectHandler(MacSetObject);
        SetLongCall = new SetLongHandler(MacSetLong);
        SetBoolCall = new SetBoolHandler(MacSetBool);
        SetStringCall = new SetStringHandler(MacSetString);
        SetUnicodeStringCall = new SetUnicodeStringHandler(MacSetUnicodeString);
        SetPointerCall = new SetPointerHandler(MacSetPointer);
        InvokeCall = new InvokeHandler(MacDo);
        EvtStrCall = new EvtStrHandler(MacEvtStr);
        EvtStrUniCall = new EvtStrUniHandler(MacEvtStrUni);
        GetLastErrorCodeCall = new GetLastErrorCodeHandler(MacGetLastErrorCode);
        GetLastErrorCall = new GetLastErrorHandler(MacGetLastError);
        SetLastErrorCall = new SetLastErrorHandler(MacSetLastError);
        GetEventErrorCodeCall = new GetEventErrorCodeHandler(MacGetEventErrorCode);
        GetEventErrorCall = new GetEventErrorHandler(MacGetEventError);
        SetEventErrorCall = new SetEventErrorHandler(MacSetEventError);
      }
      else if (PlatformDetector.IsStaticLink()) {
        // This branch binds imports resolved from the executable itself.
        CreateCall = new CreateHandler(InternalCreate);
        DestroyCall = new DestroyHandler(InternalDestroy);
        CheckIndexCall = new CheckIndexHandler(InternalCheckIndex);
        GetIntCall = new GetIntHandler(InternalGetInt);
        GetCountCall = new GetCountHandler(InternalGetCount);
        GetFlagsCall = new GetFlagsHandler(InternalGetFlags);
        GetLongCall = new GetLongHandler(InternalGetLong);
        GetBoolCall = new GetBoolHandler(InternalGetBool);
        GetStringCall = new GetStringHandler(InternalGetString);
        GetUnicodeStringCall = new GetUnicodeStringHandler(InternalGetUnicodeString);
        GetBufferCall = new GetBufferHandler(InternalGetBuffer);
        SetIntCall = new SetIntHandler(InternalSetInt);
        SetIntValueCall = new SetIntValueHandler(InternalSetIntValue);
        SetFlagsCall = new SetFlagsHandler(InternalSetFlags);
        SetObjectCall = new SetObjectHandler(InternalSetObject);
        SetLongCall = new SetLongHandler(InternalSetLong);
        SetBoolCall = new SetBoolHandler(InternalSetBool);
        SetStringCall = new SetStringHandler(InternalSetString);
        SetUnicodeStringCall = new SetUnicodeStringHandler(InternalSetUnicodeString);
        SetPointerCall = new SetPointerHandler(InternalSetPointer);
        InvokeCall = new InvokeHandler(InternalDo);
        EvtStrCall = new EvtStrHandler(InternalEvtStr);
        EvtStrUniCall = new EvtStrUniHandler(InternalEvtStrUni);
        GetLastErrorCodeCall = new GetLastErrorCodeHandler(InternalGetLastErrorCode);
        GetLastErrorCall = new GetLastErrorHandler(InternalGetLastError);
        SetLastErrorCall = new SetLastErrorHandler(InternalSetLastError);
        GetEventErrorCodeCall = new GetEventErrorCodeHandler(InternalGetEventErrorCode);
        GetEventErrorCall = new GetEventErrorHandler(InternalGetEventError);
        SetEventErrorCall = new SetEventErrorHandler(InternalSetEventError);
      }
      else {
        // This is the fallback when no other platform kind matched, and it uses the default
        // library name.
        CreateCall = new CreateHandler(DefaultCreate);
        DestroyCall = new DestroyHandler(DefaultDestroy);
        CheckIndexCall = new CheckIndexHandler(DefaultCheckIndex);
        GetIntCall = new GetIntHandler(DefaultGetInt);
        GetCountCall = new GetCountHandler(DefaultGetCount);
        GetFlagsCall = new GetFlagsHandler(DefaultGetFlags);
        GetLongCall = new GetLongHandler(DefaultGetLong);
        GetBoolCall = new GetBoolHandler(DefaultGetBool);
        GetStringCall = new GetStringHandler(DefaultGetString);
        GetUnicodeStringCall = new GetUnicodeStringHandler(DefaultGetUnicodeString);
        GetBufferCall = new GetBufferHandler(DefaultGetBuffer);
        SetIntCall = new SetIntHandler(DefaultSetInt);
        SetIntValueCall = new SetIntValueHandler(DefaultSetIntValue);
        SetFlagsCall = new SetFlagsHandler(DefaultSetFlags);
        SetObjectCall = new SetObjectHandler(DefaultSetObject);
        SetLongCall = new SetLongHandler(DefaultSetLong);
        SetBoolCall = new SetBoolHandler(DefaultSetBool);
        SetStringCall = new SetStringHandler(DefaultSetString);
        SetUnicodeStringCall = new SetUnicodeStringHandler(DefaultSetUnicodeString);
        SetPointerCall = new SetPointerHandler(DefaultSetPointer);
        InvokeCall = new InvokeHandler(DefaultDo);
        EvtStrCall = new EvtStrHandler(DefaultEvtStr);
        EvtStrUniCall = new EvtStrUniHandler(DefaultEvtStrUni);
        GetLastErrorCodeCall = new GetLastErrorCodeHandler(DefaultGetLastErrorCode);
        GetLastErrorCall = new GetLastErrorHandler(DefaultGetLastError);
        SetLastErrorCall = new SetLastErrorHandler(DefaultSetLastError);
        GetEventErrorCodeCall = new GetEventErrorCodeHandler(DefaultGetEventErrorCode);
        GetEventErrorCall = new GetEventErrorHandler(DefaultGetEventError);
        SetEventErrorCall = new SetEventErrorHandler(DefaultSetEventError);
      }
      // The sink is stored before the native object is created, so it is already set by the time
      // any callback can reach HandleCallback.
      eventSink = (IEventSink) e;
      // A GCHandle to this instance becomes the native context pointer. HandleCallback turns it
      // back into the instance, and Dispose2 frees it.
      gcHandle = GCHandle.Alloc(this);
      // The last argument is 0 on non-Windows and 1 on Windows. The key argument is passed as
      // null.
      handle = CreateCall(sink, (IntPtr) gcHandle, null, IsUnixLike() ? 0 : 1);
      // A zero handle means the native object was not created, so the constructor throws with code
      // -1. The property write and the watcher creation that follow are then never reached.
      if (handle == IntPtr.Zero) throw new FilterException(-1, "Fatal error: cannot create internal object.");
      // Writes j to property 8007 of the new object, using ANSI marshaling on every platform.
      SetStringCall(handle, 8007, 0, j, 0);
      // The watcher is created last, once the handle is valid.
      watcher = new ProcessWatcher(this);
    }

    /// <summary>
    /// Runs at finalization and goes through the same teardown as Dispose.
    /// </summary>
    ~ProcessFilter() {
      Dispose2(false);
    }

    /// <summary>
    /// Returns true on any OS other than Windows. This single choice decides, everywhere in the
    /// class, between ANSI and UTF-16 strings and between plain ids and ids offset by 10000.
    /// </summary>
    private static bool IsUnixLike() {
      if (!unixLike.HasValue) unixLike = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
      return unixLike.Value;
    }
    
    /// <summary>
    /// Tears down the native object and then suppresses finalization, so the teardown does not run
    /// a second time from the finalizer.
    /// </summary>
    public void Dispose()
    {
      Dispose2(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Set by Dispose2 so that repeated calls skip the teardown.
    /// </summary>
    bool disposed;

    /// <summary>
    /// Runs its work at most once per instance, guarded by the disposed flag. Inside a lock on this
    /// instance it destroys the native object, zeroes the handle so later accessors return
    /// defaults, and frees the GCHandle if it is still allocated. Both Dispose and the finalizer
    /// call it, and the argument does not change these steps.
    /// </summary>
    public void Dispose2(bool e) {
      if (!disposed) {
        lock(this) {
          if (handle != IntPtr.Zero) DestroyCall(handle);
          handle = IntPtr.Zero;
          if (gcHandle.IsAllocated) gcHandle.Free();
        }
      }
      // This is set after the lock is released, so a second call finds it true and skips the whole
      // block.
      disposed = true;
    }

    /// <summary>
    /// Allocated by the constructor and freed by Dispose2; IsAllocated prevents a double free.
    /// </summary>
    private GCHandle gcHandle;

    /// <summary>
    /// e points to native memory whose first four bytes hold the stream id. That id is then looked
    /// up in the streams dictionary.
    /// </summary>
    internal Stream GetStreamByHandle(IntPtr e)
    {
      return GetStream(Marshal.ReadInt32(e));
    }
    
    /// <summary>
    /// TryGetValue leaves i null when the id is absent, so callers get null rather than a
    /// KeyNotFoundException.
    /// </summary>
    internal Stream GetStream(int e)
    {
      Stream i = ((Stream) null);
      streams.TryGetValue(e, out i);
      return i;
    }
    
    /// <summary>
    /// This is the entry point native code calls through the sink delegate. e is the GCHandle
    /// context from creation, i the callback id, j passed straight to event handlers, k an array of
    /// pointer-sized slots and l an array of int sizes or counts. Ids 500 to 506 act on the stream
    /// whose id sits behind k[0], and ids 1 to 9 forward to the event sink. Any exception is stored
    /// as the pending event error, whose code is the return value.
    /// </summary>
    internal static unsafe int HandleCallback(IntPtr e, int i, int j, IntPtr* k, int* l)
    {
        // Converts the context pointer back into the GCHandle and reads its target. A null target
        // or a missing event sink makes the callback return 0 without touching any stream or
        // handler.
        ProcessFilter m = (ProcessFilter) ((GCHandle) e).Target;
        if (m == null || m.eventSink == null)
            return 0;
      // Thread affinity is declared for the duration of the handler and released in the finally
      // block, so the begin and end stay balanced even when a handler throws.
      Thread.BeginThreadAffinity();
      try {
      switch (i) {
        // Handles a read. l[1] is the requested byte count and k[1] the native destination. The
        // stream fills a managed buffer of that size, the count it actually read is written back
        // into l[1], and the whole buffer is then copied out, so native code must rely on l[1] to
        // know how many bytes are valid. A missing stream id throws a NullReferenceException,
        // which the catch turns into an event error.
        case 500: {
            Stream o = m.GetStreamByHandle(*k);
            byte[] p = new byte[l[1]];
            l[1] = o.Read(p, 0, p.Length);
            Marshal.Copy(p, 0, k[1], p.Length);
            }
          break;
        // Handles a write. It copies l[1] bytes from k[1] into a managed buffer and writes them to
        // the stream. The full count is then reported back in l[1], because Stream.Write returns
        // no count of its own.
        case 501: {
            Stream s = m.GetStreamByHandle(*k);
            byte[] t = new byte[l[1]];
            Marshal.Copy(k[1], t, 0, l[1]);
            s.Write(t, 0, t.Length);
            l[1] = t.Length;
            }
          break;
        // Seek: k[1] holds a 64-bit offset and k[2] a 32-bit SeekOrigin value. The new position is
        // written back into k[1] as a 64-bit value.
        case 502: {
            Stream u = m.GetStreamByHandle(*k);
            // The slots hold pointers: the offset is read from the memory k[1] points to, and the
            // result overwrites that same memory. For example, an offset of -10 with origin value
            // 2 (SeekOrigin.End) on a 100-byte stream writes 90 back.
            long v = Marshal.ReadInt64(k[1]);
            SeekOrigin w = (SeekOrigin) Marshal.ReadInt32(k[2]);
            Marshal.WriteInt64(k[1], u.Seek(v, w));
            }
          break;
        // Handles a flush. A missing stream id gives null here, and the resulting
        // NullReferenceException becomes an event error with code -1.
        case 503: {
            m.GetStreamByHandle(*k).Flush();
            }
          break;
        // Close is the only stream case that tolerates a missing id; it does nothing then. The
        // closed stream stays registered in the dictionary under its id.
        case 504: {
            Stream x = m.GetStreamByHandle(*k);
            if (x != null) x.Close();
            }
          break;
        // Length is written back into k[1] as a 64-bit value.
        case 506: {
            // Handles a length query. A stream that does not support seeking throws
            // NotSupportedException from Length, and the catch turns that into an event error.
            Stream y = m.GetStreamByHandle(*k);
            Marshal.WriteInt64(k[1], y.Length);
            }
          break;
        // Event ids 1 to 9 pass j, k and l unchanged to the matching handler, which decodes them.
        // Unknown ids fall through the switch, and the method just returns the current event error
        // code.
        case 1: {
            m.eventSink.FireError(j, k, l);
            }
          break;
        case 2: {
            m.eventSink.FireProcessCreation(j, k, l);
            }
          break;
        case 3: {
            m.eventSink.FireProcessHandleOperation(j, k, l);
            }
          break;
        case 4: {
            m.eventSink.FireProcessTermination(j, k, l);
            }
          break;
        case 5: {
            m.eventSink.FireThreadCreation(j, k, l);
            }
          break;
        case 6: {
            m.eventSink.FireThreadHandleOperation(j, k, l);
            }
          break;
        case 7: {
            m.eventSink.FireThreadTermination(j, k, l);
            }
          break;
        case 8: {
            m.eventSink.FireWorkerThreadCreation(j, k, l);
            }
          break;
        case 9: {
            m.eventSink.FireWorkerThreadTermination(j, k, l);
            }
          break;
      }
      }
      catch (Exception ex) {
        // A FilterException keeps its own code; any other exception is wrapped with code -1 and
        // its message. Storing it as the pending event error is what makes the return below
        // nonzero after a failure.
        m.SetEventError(ex as FilterException ?? new FilterException(-1, ex.Message));
      }
      finally {
        Thread.EndThreadAffinity();
      }
      // Returns the stored event error code to native code: zero when none is set, or the code
      // stored by the catch above.
      return m.EventErrorCode(m.handle);
    }

    
    

    /// <summary>
    /// Reads the native code-page id from property 8000 and returns the BodyName of that encoding.
    /// A zero id is replaced with 28591 on non-Windows only. Any exception, including an id that
    /// Encoding.GetEncoding rejects, makes it return null instead of throwing.
    /// </summary>
    internal unsafe string GetCodePageName()
    {
      if (handle == IntPtr.Zero) return null;
		
		try {
      
      int code = GetIntCall(handle, 8000, 0, 0, null);
      if (code == 0) {
      if (IsUnixLike()) code = 28591;
			} 
      return System.Text.Encoding.GetEncoding(code).BodyName;
		  }
      catch { return null; }
    }
    /// <summary>
    /// Getters return a value, not a status. So the native last-error code is read right after the
    /// call, and a nonzero code throws with the native message. With no native object this getter
    /// returns null, while the string getters below return an empty string.
    /// </summary>
    internal unsafe string GetConfigString()
    {
      if (handle == IntPtr.Zero) return null;
      IntPtr ptr = GetStringCall(handle, 8001, 0, 0, null);
      int l = GetLastErrorCodeCall(handle);
   		if (l != 0) throw new FilterException(l, LastErrorText(handle));
      return Marshal.PtrToStringAnsi(ptr);
    }
    /// <summary>
    /// Setters return a status directly, so a nonzero result throws without a separate error-code
    /// read. With no native object the value is dropped without any error.
    /// </summary>
    internal void SetConfigString(string e)
    {
      if (handle == IntPtr.Zero) return;
      int i = SetStringCall(handle, 8001, 0, e, 0);
  		if (i != 0) throw new FilterException(i, LastErrorText(handle));
    }
    /// <summary>
    /// Reads property 1 through the bool import and checks it like the other getters. It returns
    /// false when there is no native object.
    /// </summary>
    internal unsafe bool IsActive()
    {
      if (handle == IntPtr.Zero) return false;
      bool i = GetBoolCall(handle, 1, 0, 0, null);
      int l = GetLastErrorCodeCall(handle);
   		if (l != 0) throw new FilterException(l, LastErrorText(handle));
      return i;
    }
    /// <summary>
    /// Writes property 1 as a bool, and throws on any nonzero status.
    /// </summary>
    internal void SetActive(bool e)
    {
      if (handle == IntPtr.Zero) return;
      int i = SetBoolCall(handle, 1, 0, e, 0);
  		if (i != 0) throw new FilterException(i, LastErrorText(handle));
    }
		
    /// <summary>
    /// Uses property 2 with ANSI marshaling on non-Windows and property 10002 with UTF-16 on
    /// Windows. The same platform test picks the decoder, so the pointer is read in the encoding it
    /// was requested in. Returns an empty string when there is no native object.
    /// </summary>
    internal unsafe string GetName()
    {
      if (handle == IntPtr.Zero) return "";
      IntPtr ptr = IsUnixLike() ? GetStringCall(handle, 2, 0, 0, null) : GetUnicodeStringCall(handle, 10002, 0, 0, null);
      int l = GetLastErrorCodeCall(handle);
   		if (l != 0) throw new FilterException(l, LastErrorText(handle));
      return IsUnixLike() ? Marshal.PtrToStringAnsi(ptr) : Marshal.PtrToStringUni(ptr);
    }
    /// <summary>
    /// Mirrors GetName, writing property 2 as ANSI or 10002 as UTF-16 depending on the platform.
    /// </summary>
    internal void SetName(string e)
    {
      if (handle == IntPtr.Zero) return;
      int i = IsUnixLike() ? SetStringCall(handle, 2, 0, e, 0) : SetUnicodeStringCall(handle, 10002, 0, e, 0);
  		if (i != 0) throw new FilterException(i, LastErrorText(handle));
    }

    /// <summary>
    /// Reads property 3 as an int. It returns 0 when there is no native object, which callers
    /// cannot tell apart from a real zero.
    /// </summary>
    internal unsafe int GetCount()
    {
      if (handle == IntPtr.Zero) return 0;
      int i = GetIntCall(handle, 3, 0, 0, null);
      int l = GetLastErrorCodeCall(handle);
   		if (l != 0) throw new FilterException(l, LastErrorText(handle));
      return i;
    }
    /// <summary>
    /// Writes property 3. With no native object it does nothing.
    /// </summary>
    internal void SetCount(int e)
    {
      if (handle == IntPtr.Zero) return;
      int i = SetIntCall(handle, 3, 0, e, 0);
  		if (i != 0) throw new FilterException(i, LastErrorText(handle));
    }
		
    /// <summary>
    /// Reads an indexed string property: e is passed as arridx, and the id is 4 or 10004 depending
    /// on the platform. Any failure the native side reports for the index surfaces as a nonzero
    /// last-error code and a FilterException.
    /// </summary>
    internal unsafe string GetItemName(int e)
    {
      if (handle == IntPtr.Zero) return "";
      IntPtr ptr = IsUnixLike() ? GetStringCall(handle, 4, e, 0, null) : GetUnicodeStringCall(handle, 10004, e, 0, null);
      int l = GetLastErrorCodeCall(handle);
   		if (l != 0) throw new FilterException(l, LastErrorText(handle));
      return IsUnixLike() ? Marshal.PtrToStringAnsi(ptr) : Marshal.PtrToStringUni(ptr);
    }
    /// <summary>
    /// Writes at index e, using the same id and charset choice as GetItemName.
    /// </summary>
    internal void SetItemName(int e, string i)
    {
      if (handle == IntPtr.Zero) return;
      int j = IsUnixLike() ? SetStringCall(handle, 4, e, i, 0) : SetUnicodeStringCall(handle, 10004, e, i, 0);
  		if (j != 0) throw new FilterException(j, LastErrorText(handle));
    }

    /// <summary>
    /// Reads the indexed int property 5, with e as the array index.
    /// </summary>
    internal unsafe int GetItemValue(int e)
    {
      if (handle == IntPtr.Zero) return 0;
      int j = GetIntCall(handle, 5, e, 0, null);
      int i = GetLastErrorCodeCall(handle);
   		if (i != 0) throw new FilterException(i, LastErrorText(handle));
      return j;
    }
    /// <summary>
    /// Writes the int i at index e of property 5.
    /// </summary>
    internal void SetItemValue(int e, int i)
    {
      if (handle == IntPtr.Zero) return;
      int j = SetIntCall(handle, 5, e, i, 0);
  		if (j != 0) throw new FilterException(j, LastErrorText(handle));
    }
		
    /// <summary>
    /// Reads the indexed string property 6 or 10006, using the same charset rule as GetItemName.
    /// </summary>
    internal unsafe string GetItemText(int e)
    {
      if (handle == IntPtr.Zero) return "";
      IntPtr ptr = IsUnixLike() ? GetStringCall(handle, 6, e, 0, null) : GetUnicodeStringCall(handle, 10006, e, 0, null);
      int l = GetLastErrorCodeCall(handle);
   		if (l != 0) throw new FilterException(l, LastErrorText(handle));
      return IsUnixLike() ? Marshal.PtrToStringAnsi(ptr) : Marshal.PtrToStringUni(ptr);
    }
    /// <summary>
    /// Writes text i at index e, with the same id and charset choice as the getter above.
    /// </summary>
    internal void SetItemText(int e, string i)
    {
      if (handle == IntPtr.Zero) return;
      int j = IsUnixLike() ? SetStringCall(handle, 6, e, i, 0) : SetUnicodeStringCall(handle, 10006, e, i, 0);
  		if (j != 0) throw new FilterException(j, LastErrorText(handle));
    }

    /// <summary>
    /// Property 7 is read through the GetCount import and written through SetIntValue. Both reach
    /// the same native Get and Set entry points, so only the managed signature differs from the
    /// other int properties.
    /// </summary>
    internal unsafe int GetCountLimit()
    {
      if (handle == IntPtr.Zero) return 0;
      int i = GetCountCall(handle, 7, 0, 0, null);
      int l = GetLastErrorCodeCall(handle);
   		if (l != 0) throw new FilterException(l, LastErrorText(handle));
      return i;
    }
    /// <summary>
    /// Writes property 7 through the SetIntValue import; as with the other setters, zero status
    /// means success.
    /// </summary>
    internal void SetCountLimit(int e)
    {
      if (handle == IntPtr.Zero) return;
      int i = SetIntValueCall(handle, 7, 0, e, 0);
  		if (i != 0) throw new FilterException(i, LastErrorText(handle));
    }
    /// <summary>
    /// Reads property 8 as a bool.
    /// </summary>
    internal unsafe bool IsFlagSet()
    {
      if (handle == IntPtr.Zero) return false;
      bool i = GetBoolCall(handle, 8, 0, 0, null);
      int l = GetLastErrorCodeCall(handle);
   		if (l != 0) throw new FilterException(l, LastErrorText(handle));
      return i;
    }
    /// <summary>
    /// Writes property 8 as a bool.
    /// </summary>
    internal void SetFlagValue(bool e)
    {
      if (handle == IntPtr.Zero) return;
      int i = SetBoolCall(handle, 8, 0, e, 0);
  		if (i != 0) throw new FilterException(i, LastErrorText(handle));
    }
    /// <summary>
    /// The 64-bit value comes back through the address of l, not through the return value, which is
    /// discarded. The last-error code is then checked as for the other getters.
    /// </summary>
    internal unsafe long GetTimestamp()
    {
      if (handle == IntPtr.Zero) return 0;
      long l = 0;
      GetLongCall(handle, 9, 0, 0, &l);
      int i = GetLastErrorCodeCall(handle);
   		if (i != 0) throw new FilterException(i, LastErrorText(handle));
      return l;
    }
    /// <summary>
    /// SetLong passes e by reference so the native side reads all 64 bits.
    /// </summary>
    internal void SetTimestamp(long e)
    {
      if (handle == IntPtr.Zero) return;
      int i = SetLongCall(handle, 9, 0, ref e, 0);
  		if (i != 0) throw new FilterException(i, LastErrorText(handle));
    }
    /// <summary>
    /// Reads property 10 as a bool. It is separate from the managed enabled field behind IsEnabled.
    /// </summary>
    internal unsafe bool IsEnabledOption()
    {
      if (handle == IntPtr.Zero) return false;
      bool i = GetBoolCall(handle, 10, 0, 0, null);
      int l = GetLastErrorCodeCall(handle);
   		if (l != 0) throw new FilterException(l, LastErrorText(handle));
      return i;
    }
    /// <summary>
    /// Writes property 10 as a bool.
    /// </summary>
    internal void SetEnabledOption(bool e)
    {
      if (handle == IntPtr.Zero) return;
      int i = SetBoolCall(handle, 10, 0, e, 0);
  		if (i != 0) throw new FilterException(i, LastErrorText(handle));
    }

    /// <summary>
    /// Returns the watcher created by the constructor; construction only completes once it has been
    /// assigned.
    /// </summary>
    internal ProcessWatcher GetProcessState()
    {
      return watcher;
    }


    
    /// <summary>
    /// Invokes method 2, or 10002 on Windows, with two argument slots: e as a pointer-sized integer
    /// and i as 1 or 0. Three slots are allocated and every size entry is zeroed. With no native
    /// object the call is skipped and nothing is thrown.
    /// </summary>
    public  unsafe void SetProcessFlag(int e, bool i)
    {
      IntPtr* al = stackalloc IntPtr[3];
      int* ac = stackalloc int[3];
      for (int aI = 0; aI <= 2; aI++) ac[aI] = 0;
      *al = (IntPtr) e;
      al[1] = (IntPtr) (i ? 1 : 0);
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 2 : 10002, 2, al, ac, null) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Passes e as a newly allocated native string, ANSI on non-Windows and UTF-16 on Windows, plus
    /// i as 1 or 0, to method 3 or 10003. The appended "\0" adds a terminator inside the string, on
    /// top of the one the allocator writes. The native copy is freed before the status is checked,
    /// so it is released whether or not the call fails.
    /// </summary>
    public  unsafe void SetPathFlag(string e, bool i)
    {
      IntPtr* al = stackalloc IntPtr[3];
      int* ac = stackalloc int[3];
      for (int aI = 0; aI <= 2; aI++) ac[aI] = 0;
      *al = IsUnixLike() ? Marshal.StringToHGlobalAnsi(e + "\0") : Marshal.StringToHGlobalUni(e + "\0");
      al[1] = (IntPtr) (i ? 1 : 0);
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 3 : 10003, 2, al, ac, null) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Uses the same slot layout as SetProcessFlag, but calls method 4 or 10004.
    /// </summary>
    public  unsafe void SetThreadFlag(int e, bool i)
    {
      IntPtr* al = stackalloc IntPtr[3];
      int* ac = stackalloc int[3];
      for (int aI = 0; aI <= 2; aI++) ac[aI] = 0;
      *al = (IntPtr) e;
      al[1] = (IntPtr) (i ? 1 : 0);
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 4 : 10004, 2, al, ac, null) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Uses the same slot layout and string cleanup as SetPathFlag, but calls method 5 or 10005.
    /// </summary>
    public  unsafe void SetThreadPath(string e, bool i)
    {
      IntPtr* al = stackalloc IntPtr[3];
      int* ac = stackalloc int[3];
      for (int aI = 0; aI <= 2; aI++) ac[aI] = 0;
      *al = IsUnixLike() ? Marshal.StringToHGlobalAnsi(e + "\0") : Marshal.StringToHGlobalUni(e + "\0");
      al[1] = (IntPtr) (i ? 1 : 0);
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 5 : 10005, 2, al, ac, null) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Takes no arguments: cparam is 0 and a single slot is allocated so that a valid pointer is
    /// passed.
    /// </summary>
    public  unsafe void ResetFilters()
    {
      IntPtr* al = stackalloc IntPtr[1];
      int* ac = stackalloc int[1];
      for (int aI = 0; aI <= 0; aI++) ac[aI] = 0;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 6 : 10006, 0, al, ac, null) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Two names are answered locally from the native last-error state, with no method call. Every
    /// other name goes to method 7 as an ANSI string on every platform, with no 10000 offset, and
    /// the result pointer comes back in slot 1 and is decoded as ANSI. The argument string is freed
    /// before the result is read; the result pointer is not freed here.
    /// </summary>
    public  unsafe string GetProperty(string e)
    {
      if (e == "LastError") return LastErrorText(handle);
      else if (e == "LastErrorCode") return LastErrorCode(handle).ToString()??"";
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = Marshal.StringToHGlobalAnsi(e + "\0");
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, 7, 1, al, ac, null) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
      return Marshal.PtrToStringAnsi(al[1]);
    }
    /// <summary>
    /// Invokes method 8 or 10008 with no arguments, in the same pattern as ResetFilters.
    /// </summary>
    public  unsafe void ClearItems()
    {
      IntPtr* al = stackalloc IntPtr[1];
      int* ac = stackalloc int[1];
      for (int aI = 0; aI <= 0; aI++) ac[aI] = 0;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 8 : 10008, 0, al, ac, null) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// The name goes in slot 0 and the native side writes the result into slot 1. Only the low 32
    /// bits of that pointer-sized slot are kept. For example, 0x0000000180000000 masks to
    /// 0x80000000, which the cast to int turns into -2147483648 in the default unchecked context.
    /// </summary>
    public  unsafe int GetIntByName(string e)
    {
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = IsUnixLike() ? Marshal.StringToHGlobalAnsi(e + '\0') : Marshal.StringToHGlobalUni(e + '\0');
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 9 : 10009, 1, al, ac, null) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
      return (int) (al[1].ToInt64() & 0xffffffff);
    }
    /// <summary>
    /// Uses the same argument layout as GetIntByName, but the 64-bit result arrives through the
    /// pointer to v rather than slot 1. So the full value survives on 32-bit processes too, and it
    /// stays 0 when the call is skipped.
    /// </summary>
    public  unsafe long GetLongByName(string e)
    {
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = IsUnixLike() ? Marshal.StringToHGlobalAnsi(e + '\0') : Marshal.StringToHGlobalUni(e + '\0');
      long v = 0;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 10 : 10010, 1, al, ac, &v) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
      return v;
    }
    /// <summary>
    /// Takes no arguments. The result comes back through &amp;v as a 64-bit value, or stays 0 when
    /// there is no native object.
    /// </summary>
    public  unsafe long GetLongCounter()
    {
      IntPtr* al = stackalloc IntPtr[1];
      int* ac = stackalloc int[1];
      for (int aI = 0; aI <= 0; aI++) ac[aI] = 0;
      long v = 0;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 11 : 10011, 0, al, ac, &v) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
      return v;
    }
    /// <summary>
    /// e goes in slot 0 as a pointer-sized integer, and slot 1 receives a string pointer. That
    /// pointer is decoded as ANSI or UTF-16 by the same platform test that picked method 12 or
    /// 10012.
    /// </summary>
    public  unsafe string GetStringByIndex(int e)
    {
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = (IntPtr) e;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 12 : 10012, 1, al, ac, null) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
      return IsUnixLike() ? Marshal.PtrToStringAnsi(al[1]) : Marshal.PtrToStringUni(al[1]);
    }
    /// <summary>
    /// Passes a single string argument to method 13 or 10013; the native copy is freed before any
    /// failure is thrown.
    /// </summary>
    public  unsafe void SetPathValue(string e)
    {
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = IsUnixLike() ? Marshal.StringToHGlobalAnsi(e + "\0") : Marshal.StringToHGlobalUni(e + "\0");
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 13 : 10013, 1, al, ac, null) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Three strings and an int go in slots 0 to 3, and the bool result is read from slot 4, so
    /// five slots are allocated for a cparam of 4. All three native strings are freed before a
    /// failure is thrown. Any nonzero value in slot 4 counts as true.
    /// </summary>
    public  unsafe bool TestMatch(string e, string i, string j, int k)
    {
      IntPtr* al = stackalloc IntPtr[5];
      int* ac = stackalloc int[5];
      for (int aI = 0; aI <= 4; aI++) ac[aI] = 0;
      *al = IsUnixLike() ? Marshal.StringToHGlobalAnsi(e + '\0') : Marshal.StringToHGlobalUni(e + '\0');
      al[1] = IsUnixLike() ? Marshal.StringToHGlobalAnsi(i + '\0') : Marshal.StringToHGlobalUni(i + '\0');
      al[2] = IsUnixLike() ? Marshal.StringToHGlobalAnsi(j + '\0') : Marshal.StringToHGlobalUni(j + '\0');
      al[3] = (IntPtr) k;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 14 : 10014, 4, al, ac, null) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
      if (al[1] != IntPtr.Zero) Marshal.FreeHGlobal(al[1]);
      if (al[2] != IntPtr.Zero) Marshal.FreeHGlobal(al[2]);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
      return (al[4] != IntPtr.Zero);
    }
    /// <summary>
    /// Passes a single int to method 15 or 10015.
    /// </summary>
    public  unsafe void SetPriority(int e)
    {
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = (IntPtr) e;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 15 : 10015, 1, al, ac, null) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Passes a single string to method 16 or 10016, and frees it after the call.
    /// </summary>
    public  unsafe void SetFilterName(string e)
    {
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = IsUnixLike() ? Marshal.StringToHGlobalAnsi(e + "\0") : Marshal.StringToHGlobalUni(e + "\0");
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 16 : 10016, 1, al, ac, null) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Passes a single int to method 17 or 10017.
    /// </summary>
    public  unsafe void SetFilterLevel(int e)
    {
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = (IntPtr) e;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 17 : 10017, 1, al, ac, null) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Passes a single string to method 18 or 10018, and frees it after the call.
    /// </summary>
    public  unsafe void SetFilterKey(string e)
    {
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = IsUnixLike() ? Marshal.StringToHGlobalAnsi(e + "\0") : Marshal.StringToHGlobalUni(e + "\0");
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 18 : 10018, 1, al, ac, null) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// e goes in slot 0, and the result is read from slot 1, where any nonzero value means true.
    /// </summary>
    public  unsafe bool HasFilter(int e)
    {
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = (IntPtr) e;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 19 : 10019, 1, al, ac, null) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
      return (al[1] != IntPtr.Zero);
    }
    /// <summary>
    /// Places e as a native string, i as an int, and j and k as 1 or 0 in slots 0 to 3; the result
    /// comes back in slot 4. Only slot 0 holds allocated memory, so only it is freed.
    /// </summary>
    public  unsafe bool AddFilter(string e, int i, bool j, bool k)
    {
      IntPtr* al = stackalloc IntPtr[5];
      int* ac = stackalloc int[5];
      for (int aI = 0; aI <= 4; aI++) ac[aI] = 0;
      *al = IsUnixLike() ? Marshal.StringToHGlobalAnsi(e + '\0') : Marshal.StringToHGlobalUni(e + '\0');
      al[1] = (IntPtr) i;
      al[2] = (IntPtr) (j ? 1 : 0);
      al[3] = (IntPtr) (k ? 1 : 0);
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 20 : 10020, 4, al, ac, null) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
      return (al[4] != IntPtr.Zero);
    }
    /// <summary>
    /// Passes a single int to method 21 or 10021.
    /// </summary>
    public  unsafe void RemoveFilter(int e)
    {
      IntPtr* al = stackalloc IntPtr[2];
      int* ac = stackalloc int[2];
      for (int aI = 0; aI <= 1; aI++) ac[aI] = 0;
      *al = (IntPtr) e;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 21 : 10021, 1, al, ac, null) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Invokes method 22 or 10022 with no arguments.
    /// </summary>
    public  unsafe void ClearFilters()
    {
      IntPtr* al = stackalloc IntPtr[1];
      int* ac = stackalloc int[1];
      for (int aI = 0; aI <= 0; aI++) ac[aI] = 0;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 22 : 10022, 0, al, ac, null) : 0;
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
    }
    /// <summary>
    /// Uses the same layout and cleanup as TestMatch, but calls method 23 or 10023.
    /// </summary>
    public  unsafe bool TestFilterMatch(string e, string i, string j, int k)
    {
      IntPtr* al = stackalloc IntPtr[5];
      int* ac = stackalloc int[5];
      for (int aI = 0; aI <= 4; aI++) ac[aI] = 0;
      *al = IsUnixLike() ? Marshal.StringToHGlobalAnsi(e + '\0') : Marshal.StringToHGlobalUni(e + '\0');
      al[1] = IsUnixLike() ? Marshal.StringToHGlobalAnsi(i + '\0') : Marshal.StringToHGlobalUni(i + '\0');
      al[2] = IsUnixLike() ? Marshal.StringToHGlobalAnsi(j + '\0') : Marshal.StringToHGlobalUni(j + '\0');
      al[3] = (IntPtr) k;
      int code = (handle != IntPtr.Zero) ? InvokeCall(handle, IsUnixLike() ? 23 : 10023, 4, al, ac, null) : 0;
      if (*al != IntPtr.Zero) Marshal.FreeHGlobal(*al);
      if (al[1] != IntPtr.Zero) Marshal.FreeHGlobal(al[1]);
      if (al[2] != IntPtr.Zero) Marshal.FreeHGlobal(al[2]);
   		if (code != 0) throw new FilterException(code, LastErrorText(handle));
      return (al[4] != IntPtr.Zero);
    }



    /// <summary>
    /// Probes for the unversioned library, since calling an import forces the runtime to load it.
    /// DllNotFoundException means the library was not found, so the caller falls back to Default.
    /// Any other exception, including EntryPointNotFoundException, is ignored and still counts as
    /// success, because loading got past the library lookup.
    /// </summary>
    private bool CanLoadGenericLibrary() { try { GenericSetString(IntPtr.Zero, 8007, 0, "", 0); } catch (DllNotFoundException) { return false; } catch (Exception) { } return true; }

/* native function references */
    public delegate nint EvtStrHandler(nint pEvtStr, int id, string pVal, int opt);
    /// <summary>
    /// Every delegate mirrors the signature of one import group, so the constructor can bind any
    /// variant's import to the same slot.
    /// </summary>
    public delegate int SetLongHandler(nint pObj, int propid, int arridx, ref long val, int cbVal);
    /// <summary>
    /// Carries a byte-count pointer in place of the ignored int the other Get delegates have.
    /// </summary>
    public unsafe delegate nint GetBufferHandler(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
    public delegate int GetLastErrorCodeHandler(nint pObj);
    /// <summary>
    /// Matches the Do imports. Callers pass stackalloc'd arrays for param and cbparam, plus either
    /// null or the address of a local for pllVal.
    /// </summary>
    public unsafe delegate int InvokeHandler(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
    public delegate int SetIntHandler(nint pObj, int propid, int arridx, int val, int cbVal);
    public delegate int DestroyHandler(nint pObj);
    public delegate int CheckIndexHandler(nint pObj, int propid, int arridx);
    public delegate nint EvtStrUniHandler(nint pEvtStr, int id, string pVal, int opt);
    /// <summary>
    /// The pllVal pointer here is the only channel for the 64-bit result; the nint return is not
    /// used.
    /// </summary>
    public unsafe delegate nint GetLongHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
    public delegate int SetStringHandler(nint pObj, int propid, int arridx, string val, int cbVal);
    public delegate int SetEventErrorHandler(nint pObj, int code, string message);
    /// <summary>
    /// The int, count, flags, bool and string Get delegates share one argument list because they
    /// all bind to the same Get entry point.
    /// </summary>
    public unsafe delegate int GetIntHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public delegate int GetEventErrorCodeHandler(nint pObj);
    public unsafe delegate nint GetStringHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public delegate int SetLastErrorHandler(nint pObj, int code, string message);
    public delegate int SetBoolHandler(nint pObj, int propid, int arridx, bool val, int cbVal);
    public delegate int SetObjectHandler(nint pObj, int propid, int arridx, object val, int cbVal);
    public unsafe delegate nint GetUnicodeStringHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public delegate int SetUnicodeStringHandler(nint pObj, int propid, int arridx, string val, int cbVal);
    /// <summary>
    /// The bool result passes through the import's default marshaling before it reaches this
    /// delegate.
    /// </summary>
    public unsafe delegate bool GetBoolHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public delegate int SetPointerHandler(nint pObj, int propid, int arridx, nint val, int cbVal);
    public delegate int SetIntValueHandler(nint pObj, int propid, int arridx, int val, int cbVal);
    public unsafe delegate int GetCountHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public unsafe delegate int GetFlagsHandler(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
    public delegate int SetFlagsHandler(nint pObj, int propid, int arridx, int val, int cbVal);
    public delegate nint GetEventErrorHandler(nint pObj);
    /// <summary>
    /// The SinkCallback argument is turned into an unmanaged function pointer by the import this
    /// delegate is bound to. That is why the constructor passes the sink field rather than a
    /// temporary delegate.
    /// </summary>
    public delegate nint CreateHandler(SinkCallback pSink, nint pContext, string lpOemKey, int opts);
    public delegate nint GetLastErrorHandler(nint pObj);
    
  }
}

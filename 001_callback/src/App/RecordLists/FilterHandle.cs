/*
 * Wraps one native filter object in a managed class. It binds the native entry points for the
 * running platform, creates the native object, exposes its numbered properties and methods, and
 * routes the native object's callbacks to a managed event target. The constructor fills the static
 * delegate fields from one of five DllImport sets, then passes a GCHandle to itself and the static
 * FilterCallback into the native create call. Native code later calls FilterCallback with that
 * handle as context, and the callback recovers the instance and dispatches by event id. Property
 * accessors call Get/Set with a property id and array index, then check the native last-error
 * code; methods pack arguments into a slot array for Execute. Because the delegate fields are
 * static, all instances use whichever set the most recent constructor assigned, and after Dispose
 * the accessors and Execute-based methods skip the native call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using cbf220__QA;
using EventSink = CbfFilter.NativeEventSink;
using IFilterEvents = cbf220X.IFilterEvents;
using FilterException = cbf220X.FilterException;
using FilterObject = CbfFilter.DefaultNativeStreamHandle;

namespace App.RecordLists {
	internal unsafe partial class FilterHandle : IDisposable {
		// Delegates

		public unsafe delegate nint CreateFilterDelegate(EventSink pSink, nint pContext, string lpOemKey, int opts);
		/// <summary>
		/// Returns the native status of destroying pObj. ReleaseHandle calls it at most once per
		/// instance, guarded by the disposed flag, the lock and the nonzero-handle test, and does
		/// not look at the status.
		/// </summary>
		public delegate int DestroyFilterDelegate(nint pObj);
		public delegate int CheckIndexDelegate(nint pObj, int propid, int arridx);
		/// <summary>
		/// Getter shape where the value is the int return itself. Every int accessor in this class
		/// passes 0 and null for the last two arguments, so only the object, property id and array
		/// index carry information.
		/// </summary>
		public unsafe delegate int GetIntDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public unsafe delegate int GetBoolIntDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		/// <summary>
		/// For 64-bit properties callers ignore the pointer-sized return. The value is written
		/// through pllVal, which the accessors point at a stack local that starts at 0.
		/// </summary>
		public unsafe delegate nint GetInt64Delegate(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);
		/// <summary>
		/// Bool form of the same native getter. The default marshalling turns the native return
		/// into bool, so any nonzero result reads as true.
		/// </summary>
		public unsafe delegate bool GetBoolDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		/// <summary>
		/// Returns a pointer to native text rather than a managed string, so each caller decodes it
		/// itself with Marshal.PtrToStringAnsi or PtrToStringUni. Callers here decode the pointer
		/// and never free it.
		/// </summary>
		public unsafe delegate nint GetStringPtrDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public unsafe delegate nint GetUnicodeStringDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		/// <summary>
		/// Buffer form of the getter: an int pointer takes the place of the ignored int argument.
		/// The GetBuffer field holds this shape, but no method in this class calls it.
		/// </summary>
		public unsafe delegate nint GetBufferDelegate(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
		/// <summary>
		/// Every setter call in this class passes cbVal as 0. Callers compare the int return
		/// against 0 and treat any other value as the error code.
		/// </summary>
		public delegate int SetIntDelegate(nint pObj, int propid, int arridx, int val, int cbVal);
		public delegate int SetIntValueDelegate(nint pObj, int propid, int arridx, int val, int cbVal);
		/// <summary>
		/// The 64-bit value is passed by reference, so the native setter receives the address of
		/// the caller's local copy instead of the value.
		/// </summary>
		public delegate int SetInt64Delegate(nint pObj, int propid, int arridx, ref long val, int cbVal);
		public delegate int SetBoolDelegate(nint pObj, int propid, int arridx, bool val, int cbVal);
		/// <summary>
		/// SetStringDelegate and SetUnicodeStringDelegate have the same C# shape. Whether val
		/// reaches native code as ANSI or UTF-16 depends only on the CharSet of the extern assigned
		/// to the field.
		/// </summary>
		public delegate int SetStringDelegate(nint pObj, int propid, int arridx, string val, int cbVal);
		public delegate int SetUnicodeStringDelegate(nint pObj, int propid, int arridx, string val, int cbVal);
		public delegate int SetPointerDelegate(nint pObj, int propid, int arridx, nint val, int cbVal);
		/// <summary>
		/// methid selects the native method and cparam counts the input slots in param. cbparam
		/// holds one byte size per slot, and pllVal, when not null, receives a 64-bit result. Most
		/// callers read their result from param at index cparam, the slot just after the inputs.
		/// </summary>
		public unsafe delegate int ExecuteDelegate(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
		/// <summary>
		/// DispatchEvtStr chooses between the two EvtStr bindings by the option value; the two
		/// delegate types differ only in which extern they are bound to.
		/// </summary>
		public delegate nint EvtStrDelegate(nint pEvtStr, int id, string pVal, int opt);
		public delegate nint EvtStrUnicodeDelegate(nint pEvtStr, int id, string pVal, int opt);
		/// <summary>
		/// Error state comes in two pairs. The last-error pair is read after property and method
		/// calls to detect failure and build the exception. The event-error pair is written by
		/// SetEventError during callbacks and read back by FilterCallback as its return value.
		/// </summary>
		public delegate int GetLastErrorCodeDelegate(nint pObj);
		public delegate nint GetLastErrorDelegate(nint pObj);
		public delegate int SetLastErrorDelegate(nint pObj, int code, string message);
		public delegate int GetEventErrorCodeDelegate(nint pObj);
		public delegate nint GetEventErrorDelegate(nint pObj);
		/// <summary>
		/// This is the type of the SetErrorHandler field, which despite that field's name stores an
		/// event error code and message.
		/// </summary>
		public delegate int SetEventErrorDelegate(nint pObj, int code, string message);

		// Static fields

		public static CreateFilterDelegate CreateFilter;
		/// <summary>
		/// Every constructor call reassigns each static field, so all instances share one binding
		/// set: the one chosen by the platform branch taken most recently.
		/// </summary>
		public static DestroyFilterDelegate DestroyFilter;
		public static CheckIndexDelegate CheckIndex;
		/// <summary>
		/// GetIntValue and GetBoolValue are bound to separate externs with identical signatures on
		/// the same native getter. GetSerializeEvents is the only accessor that reads through
		/// GetBoolValue.
		/// </summary>
		public static GetIntDelegate GetIntValue;
		public static GetBoolIntDelegate GetBoolValue;
		public static GetInt64Delegate GetInt64Value;
		/// <summary>
		/// Bool-returning getter used by GetActive, GetProcessCachedIORequests and
		/// GetProcessFailedRequests.
		/// </summary>
		public static GetBoolDelegate GetBoolFlag;
		/// <summary>
		/// Used off Windows: ANSI text read with the base property ids.
		/// </summary>
		public static GetStringPtrDelegate GetStringPtr;
		/// <summary>
		/// Used on Windows: UTF-16 text read with the same ids offset by 10000, such as 10002 for
		/// base id 2.
		/// </summary>
		public static GetUnicodeStringDelegate GetUnicodeString;
		public static GetBufferDelegate GetBuffer;
		public static SetIntDelegate SetInt;
		/// <summary>
		/// Separate binding of the same native setter as SetInt. Only SetSerializeEvents writes
		/// through it.
		/// </summary>
		public static SetIntValueDelegate SetIntValue;
		public static SetInt64Delegate SetInt64;
		public static SetBoolDelegate SetBool;
		/// <summary>
		/// ANSI string setter. Besides the non-Windows string properties, the constructor and the
		/// library probe both call it with property 8007 on every platform.
		/// </summary>
		public static SetStringDelegate SetStringValue;
		public static SetUnicodeStringDelegate SetUnicodeString;
		public static SetPointerDelegate SetPointer;
		/// <summary>
		/// Entry point behind every public method that takes rule, file or driver arguments. Each
		/// wrapper picks the base method id off Windows or the id plus 10000 on Windows, except
		/// Config, which always uses 11.
		/// </summary>
		public static ExecuteDelegate Execute;
		public static EvtStrDelegate EvtStrAnsi;
		public static EvtStrUnicodeDelegate EvtStrUnicode;
		public static GetLastErrorCodeDelegate GetLastErrorCode;
		public static GetLastErrorDelegate GetLastError;
		public static SetLastErrorDelegate SetLastError;
		public static GetEventErrorCodeDelegate GetEventErrorCode;
		public static GetEventErrorDelegate GetEventError;
		/// <summary>
		/// Bound to the SetEventErrorAndCode export. SetEventError uses it to record the failure of
		/// a callback, and FilterCallback then returns that code to native code.
		/// </summary>
		public static SetEventErrorDelegate SetErrorHandler;

		// Members

		private GCHandle selfHandle;
		/// <summary>
		/// Event target cast from the constructor argument. FilterCallback forwards the numbered
		/// file events to it and returns 0 without dispatching while it is null.
		/// </summary>
		private IFilterEvents events;
		/// <summary>
		/// Set by ReleaseHandle. Once true, later release calls skip the native destroy entirely.
		/// </summary>
		private bool disposed;
		public string ProductName = "CydaVik";
		public string ConfigValue = "0";
		/// <summary>
		/// Native object pointer. It is zero before creation succeeds and after release. The
		/// property accessors and Execute-based methods test it first and return defaults instead
		/// of calling native code.
		/// </summary>
		private nint handle = nint.Zero;
		/// <summary>
		/// The four rule helpers are built at the end of the constructor, after the native object
		/// exists, and are handed out unchanged by the GetXRules accessors.
		/// </summary>
		private FilterDefaultRules defaultRules;
		private FilterFilterRules filterRules;
		private FilterPassthroughRules passthroughRules;
		private FilterReparseRules reparseRules;
		/// <summary>
		/// Delegate for the static FilterCallback. It is kept in an instance field so it stays
		/// reachable as long as this instance does, because native code holds only the function
		/// pointer the marshaller created from it.
		/// </summary>
		private EventSink sink = new EventSink(FilterCallback);
		/// <summary>
		/// Starts true and is changed only through SetRaiseErrors.
		/// </summary>
		private bool raiseErrors = true;

		/// <summary>
		/// The same entry points are declared once per library name. "__Internal" binds to
		/// symbols linked into the main executable.
		/// </summary>
		private const string WindowsLibrary = "cydavik22";
		/// <summary>
		/// Each constant names the library one extern set binds to. The Linux and macOS names carry
		/// a version suffix. GenericLibrary is a bare name, so the runtime applies its usual
		/// platform prefix and extension probing when it loads it.
		/// </summary>
		private const string LinuxLibrary = "libcydavik.so.22.0";
		private const string GenericLibrary = "cydavik";
		private const string MacLibrary = "libcydavik.22.0.dylib";
		private const string IosLibrary = "__Internal";

		// Native imports (Windows)
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint WinCreate(
			EventSink pSink,
			nint lpSink,
			string lpOemKey,
			int opts
		);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinDestroy(nint pObj);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinCheckIndex(nint pObj, int propid, int arridx);
		/// <summary>
		/// Several externs in each set share the single Get export under different C# signatures.
		/// The same native call is read as int, pointer-sized value, bool or text pointer,
		/// depending on which declaration the caller uses.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int WinGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int WinGetBoolInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint WinGetInt64(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool WinGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint WinGetString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		/// <summary>
		/// The return is a pointer, so the CharSet here does not change how the result is
		/// marshalled. Callers decode the text as UTF-16 themselves.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint WinGetUnicodeString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint WinGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetInt(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetIntValue(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetInt64(nint pObj, int propid, int arridx, ref long val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetString(nint pObj, int propid, int arridx, string val, int cbVal);
		/// <summary>
		/// CharSet.Unicode makes the marshaller pass val as UTF-16. WinSetString binds the same
		/// export but sends the string as ANSI.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetUnicodeString(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetPointer(nint pObj, int propid, int arridx, nint val, int cbVal);
		/// <summary>
		/// Backs the Execute field when the constructor falls through to the Windows set. The param
		/// and cbparam arrays come from stackalloc in the calling method.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int WinDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint WinEvtStr(nint pEvtStr, int id, string pVal, int opt);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint WinEvtStrUnicode(nint pEvtStr, int id, string pVal, int opt);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinGetLastErrorCode(nint pObj);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint WinGetLastError(nint pObj);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetLastErrorAndCode(nint pObj, int code, string message);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinGetEventErrorCode(nint pObj);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint WinGetEventError(nint pObj);
		[DllImport(WindowsLibrary, EntryPoint = "CydaVik_CBFilter_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetEventErrorAndCode(nint pObj, int code, string message);

		// Native imports (Linux)
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint LinuxCreate(
			EventSink pSink,
			nint lpSink,
			string lpOemKey,
			int opts
		);
		/// <summary>
		/// Same signatures as the Windows set, bound to LinuxLibrary. The constructor assigns them
		/// in its IsLinux branch.
		/// </summary>
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxDestroy(nint pObj);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxCheckIndex(nint pObj, int propid, int arridx);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int LinuxGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int LinuxGetBoolInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint LinuxGetInt64(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool LinuxGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint LinuxGetString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		/// <summary>
		/// As in the other sets, the Unicode CharSet on a pointer-returning Get leaves the decoding
		/// to the caller.
		/// </summary>
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint LinuxGetUnicodeString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint LinuxGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetInt(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetIntValue(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetInt64(nint pObj, int propid, int arridx, ref long val, int cbVal);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetString(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetUnicodeString(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetPointer(nint pObj, int propid, int arridx, nint val, int cbVal);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int LinuxDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint LinuxEvtStr(nint pEvtStr, int id, string pVal, int opt);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint LinuxEvtStrUnicode(nint pEvtStr, int id, string pVal, int opt);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxGetLastErrorCode(nint pObj);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint LinuxGetLastError(nint pObj);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetLastErrorAndCode(nint pObj, int code, string message);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxGetEventErrorCode(nint pObj);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint LinuxGetEventError(nint pObj);
		[DllImport(LinuxLibrary, EntryPoint = "CydaVik_CBFilter_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int LinuxSetEventErrorAndCode(nint pObj, int code, string message);

		// Native imports (Generic)
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GenericCreate(
			EventSink pSink,
			nint lpSink,
			string lpOemKey,
			int opts
		);
		/// <summary>
		/// Same signatures again, bound to GenericLibrary. The constructor's library probe calls
		/// GenericSetString directly, before any delegate field is set.
		/// </summary>
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericDestroy(nint pObj);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericCheckIndex(nint pObj, int propid, int arridx);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GenericGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GenericGetBoolInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GenericGetInt64(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool GenericGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GenericGetString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GenericGetUnicodeString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint GenericGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetInt(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetIntValue(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetInt64(nint pObj, int propid, int arridx, ref long val, int cbVal);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetString(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetUnicodeString(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetPointer(nint pObj, int propid, int arridx, nint val, int cbVal);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int GenericDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GenericEvtStr(nint pEvtStr, int id, string pVal, int opt);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GenericEvtStrUnicode(nint pEvtStr, int id, string pVal, int opt);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericGetLastErrorCode(nint pObj);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GenericGetLastError(nint pObj);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetLastErrorAndCode(nint pObj, int code, string message);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericGetEventErrorCode(nint pObj);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint GenericGetEventError(nint pObj);
		[DllImport(GenericLibrary, EntryPoint = "CydaVik_CBFilter_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int GenericSetEventErrorAndCode(nint pObj, int code, string message);

		// Native imports (Mac)
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint MacCreate(
			EventSink pSink,
			nint lpSink,
			string lpOemKey,
			int opts
		);
		/// <summary>
		/// Set bound to MacLibrary and assigned in the IsMac branch.
		/// </summary>
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacDestroy(nint pObj);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacCheckIndex(nint pObj, int propid, int arridx);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int MacGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int MacGetBoolInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint MacGetInt64(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool MacGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint MacGetString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint MacGetUnicodeString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint MacGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetInt(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetIntValue(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetInt64(nint pObj, int propid, int arridx, ref long val, int cbVal);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetString(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetUnicodeString(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetPointer(nint pObj, int propid, int arridx, nint val, int cbVal);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int MacDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint MacEvtStr(nint pEvtStr, int id, string pVal, int opt);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint MacEvtStrUnicode(nint pEvtStr, int id, string pVal, int opt);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacGetLastErrorCode(nint pObj);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint MacGetLastError(nint pObj);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetLastErrorAndCode(nint pObj, int code, string message);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacGetEventErrorCode(nint pObj);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint MacGetEventError(nint pObj);
		[DllImport(MacLibrary, EntryPoint = "CydaVik_CBFilter_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int MacSetEventErrorAndCode(nint pObj, int code, string message);

		// Native imports (iOS)
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint IosCreate(
			EventSink pSink,
			nint lpSink,
			string lpOemKey,
			int opts
		);
		/// <summary>
		/// Set bound to IosLibrary and assigned in the IsStaticLink branch.
		/// </summary>
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosDestroy(nint pObj);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosCheckIndex(nint pObj, int propid, int arridx);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int IosGetInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int IosGetBoolInt(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint IosGetInt64(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool IosGetBool(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint IosGetString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint IosGetUnicodeString(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe nint IosGetBuffer(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetInt(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetIntValue(nint pObj, int propid, int arridx, int val, int cbVal);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetInt64(nint pObj, int propid, int arridx, ref long val, int cbVal);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetBool(nint pObj, int propid, int arridx, bool val, int cbVal);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetString(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetUnicodeString(nint pObj, int propid, int arridx, string val, int cbVal);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetPointer(nint pObj, int propid, int arridx, nint val, int cbVal);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int IosDo(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint IosEvtStr(nint pEvtStr, int id, string pVal, int opt);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern nint IosEvtStrUnicode(nint pEvtStr, int id, string pVal, int opt);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosGetLastErrorCode(nint pObj);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint IosGetLastError(nint pObj);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetLastErrorAndCode(nint pObj, int code, string message);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosGetEventErrorCode(nint pObj);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern nint IosGetEventError(nint pObj);
		[DllImport(IosLibrary, EntryPoint = "CydaVik_CBFilter_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int IosSetEventErrorAndCode(nint pObj, int code, string message);

		/// <summary>
		/// Stores the name on this instance only. Nothing else in this class reads ProductName.
		/// </summary>
		public void SetProductName(string name) {
			ProductName = name;
		}

		/// <summary>
		/// Stores the value on this instance only. Nothing else in this class reads ConfigValue.
		/// </summary>
		public void SetConfigValue(string value) {
			ConfigValue = value;
		}

		// Private methods

		internal static nint DispatchEvtStr(nint evtStr, int id, string value, int option) {
			// Option 1 routes to the ANSI binding and option 2 to the UTF-16 binding. The option
			// is also forwarded unchanged as the last native argument. Any other value, including
			// 0, throws FilterException with code -1 before native code is reached.
			switch (option) {
			case 1:
				return EvtStrAnsi(evtStr, id, value, option);
			case 2:
				return EvtStrUnicode(evtStr, id, value, option);
			default:
				throw new FilterException(-1, "Fatal error: invalid EvtStr option.");
			}
		}

		/// <summary>
		/// Converts a DateTime to a UTC FILETIME count. Values that ToFileTimeUtc cannot express
		/// become 0 instead of throwing ArgumentOutOfRangeException.
		/// </summary>
		private static long ToFileTimeValue(System.DateTime value) {
			// The outer test admits every Local value and every value before year 1601. Utc or
			// Unspecified values from 1601 onward skip straight to the conversion.
			if (value.Kind == System.DateTimeKind.Local || value.Year < 1601) {
				// Inside, a non-Local value must be the pre-1601 case, so it maps to 0. A Local
				// value maps to 0 only when its UTC form falls before 1601. For example, a Utc
				// value in year 1500 returns 0, while a Local value in a later year falls through
				// and is converted.
				if (value.Kind != System.DateTimeKind.Local || value.ToUniversalTime().Year < 1601) {
					return 0;
				}
			}
			// ToFileTimeUtc counts 100-nanosecond intervals since the start of year 1601 UTC, so
			// the 1601 start itself maps to 0.
			return value.ToFileTimeUtc();
		}

		/// <summary>
		/// The native last-error message is decoded as ANSI on every platform, unlike property
		/// text, which follows the OS. string.Copy returns a new string instance with the decoded
		/// text.
		/// </summary>
		private string ReadLastError(System.IntPtr obj) {
			return string.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(GetLastError(obj)));
		}

		/// <summary>
		/// Thin wrapper over the bound delegate. Config uses it to answer the "LastErrorCode" name.
		/// </summary>
		private int ReadLastErrorCode(System.IntPtr obj) {
			return GetLastErrorCode(obj);
		}

		/// <summary>
		/// Event-side counterpart of ReadLastError, also decoded as ANSI. GetPendingError uses it
		/// for the exception message.
		/// </summary>
		private string ReadEventError(System.IntPtr obj) {
			return string.Copy(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(GetEventError(obj)));
		}

		/// <summary>
		/// FilterCallback returns this value to native code after every dispatched event, so it
		/// decides whether the native side sees the event as failed.
		/// </summary>
		private int ReadEventErrorCode(System.IntPtr obj) {
			return GetEventErrorCode(obj);
		}

		/// <summary>
		/// Records the outcome of the callback in progress. A null error stores code 0 with a null
		/// message. Otherwise the exception's code and description are stored, and FilterCallback
		/// hands that code back to native code when it returns.
		/// </summary>
		public void SetEventError(FilterException error) {
			if (error == null) {
				SetErrorHandler(handle, 0, null);
			} else {
				SetErrorHandler(handle, error.GetCode(), error.GetDescription());
			}
		}

		/// <summary>
		/// Turns the stored event error into an exception. It returns null when there is no native
		/// object or the code is 0, and it does not clear the stored code.
		/// </summary>
		protected FilterException GetPendingError() {
			if (handle == System.IntPtr.Zero) {
				return null;
			}
			int errorCode = ReadEventErrorCode(handle);
			if (errorCode != 0) {
				return new FilterException(errorCode, ReadEventError(handle));
			}
			return null;
		}

		public void SetRaiseErrors(bool value) {
			raiseErrors = value;
		}

		public bool GetRaiseErrors() {
			return raiseErrors;
		}

		/// <summary>
		/// Maps stream ids to managed streams for the stream callbacks numbered 500 to 506.
		/// FindStream returns null for an id that is not present.
		/// </summary>
		private Dictionary<int, Stream> streams = new Dictionary<int, Stream>();

		// Constructors

		public unsafe FilterHandle(object eventTarget, object context, string runtimeKey) {
			// The first construction decides the platform kind. It probes whether the generic
			// library can be loaded.
			if (PlatformDetector.NeedsDetection()) PlatformDetector.SetPlatform(IsGenericLibraryAvailable() ? PlatformDetector.PlatformKind.Generic : PlatformDetector.PlatformKind.Default);
			// The Linux, generic, macOS and statically linked ("__Internal") sets are tried in
			// turn; any other platform uses the Windows library.
			if (PlatformDetector.IsLinux()) {
				// Each branch assigns all 26 delegate fields, so after construction no field still
				// holds a binding from a different library.
				CreateFilter = LinuxCreate;
				DestroyFilter = LinuxDestroy;
				CheckIndex = LinuxCheckIndex;
				GetIntValue = LinuxGetInt;
				GetBoolValue = LinuxGetBoolInt;
				GetInt64Value = LinuxGetInt64;
				GetBoolFlag = LinuxGetBool;
				GetStringPtr = LinuxGetString;
				GetUnicodeString = LinuxGetUnicodeString;
				GetBuffer = LinuxGetBuffer;
				SetInt = LinuxSetInt;
				SetIntValue = LinuxSetIntValue;
				SetInt64 = LinuxSetInt64;
				SetBool = LinuxSetBool;
				SetStringValue = LinuxSetString;
				SetUnicodeString = LinuxSetUnicodeString;
				SetPointer = LinuxSetPointer;
				Execute = LinuxDo;
				EvtStrAnsi = LinuxEvtStr;
				EvtStrUnicode = LinuxEvtStrUnicode;
				GetLastErrorCode = LinuxGetLastErrorCode;
				GetLastError = LinuxGetLastError;
				SetLastError = LinuxSetLastErrorAndCode;
				GetEventErrorCode = LinuxGetEventErrorCode;
				GetEventError = LinuxGetEventError;
				SetErrorHandler = LinuxSetEventErrorAndCode;
			} else if (PlatformDetector.IsGeneric()) {
				// IsGeneric is tested only after IsLinux, so when both report true the Linux set
				// wins.
				CreateFilter = GenericCreate;
				DestroyFilter = GenericDestroy;
				CheckIndex = GenericCheckIndex;
				GetIntValue = GenericGetInt;
				GetBoolValue = GenericGetBoolInt;
				GetInt64Value = GenericGetInt64;
				GetBoolFlag = GenericGetBool;
				GetStringPtr = GenericGetString;
				GetUnicodeString = GenericGetUnicodeString;
				GetBuffer = GenericGetBuffer;
				SetInt = GenericSetInt;
				SetIntValue = GenericSetIntValue;
				SetInt64 = GenericSetInt64;
				SetBool = GenericSetBool;
				SetStringValue = GenericSetString;
				SetUnicodeString = GenericSetUnicodeString;
				SetPointer = GenericSetPointer;
				Execute = GenericDo;
				EvtStrAnsi = GenericEvtStr;
				EvtStrUnicode = GenericEvtStrUnicode;
				GetLastErrorCode = GenericGetLastErrorCode;
				GetLastError = GenericGetLastError;
				SetLastError = GenericSetLastErrorAndCode;
				GetEventErrorCode = GenericGetEventErrorCode;
				GetEventError = GenericGetEventError;
				SetErrorHandler = GenericSetEventErrorAndCode;
			} else if (PlatformDetector.IsMac()) {
				// Tested after the Linux and generic checks. A platform that also matches one of
				// those gets that set instead of the macOS one.
				CreateFilter = MacCreate;
				DestroyFilter = MacDestroy;
				CheckIndex = MacCheckIndex;
				GetIntValue = MacGetInt;
				GetBoolValue = MacGetBoolInt;
				GetInt64Value = MacGetInt64;
				GetBoolFlag = MacGetBool;
				GetStringPtr = MacGetString;
				GetUnicodeString = MacGetUnicodeString;
				GetBuffer = MacGetBuffer;
				SetInt = MacSetInt;
				SetIntValue = MacSetIntValue;
				SetInt64 = MacSetInt64;
				SetBool = MacSetBool;
				SetStringValue = MacSetString;
				SetUnicodeString = MacSetUnicodeString;
				SetPointer = MacSetPointer;
				Execute = MacDo;
				EvtStrAnsi = MacEvtStr;
				EvtStrUnicode = MacEvtStrUnicode;
				GetLastErrorCode = MacGetLastErrorCode;
				GetLastError = MacGetLastError;
				SetLastError = MacSetLastErrorAndCode;
				GetEventErrorCode = MacGetEventErrorCode;
				GetEventError = MacGetEventError;
				SetErrorHandler = MacSetEventErrorAndCode;
			} else if (PlatformDetector.IsStaticLink()) {
				// Reached only when the Linux, generic and macOS checks all failed.
				CreateFilter = IosCreate;
				DestroyFilter = IosDestroy;
				CheckIndex = IosCheckIndex;
				GetIntValue = IosGetInt;
				GetBoolValue = IosGetBoolInt;
				GetInt64Value = IosGetInt64;
				GetBoolFlag = IosGetBool;
				GetStringPtr = IosGetString;
				GetUnicodeString = IosGetUnicodeString;
				GetBuffer = IosGetBuffer;
				SetInt = IosSetInt;
				SetIntValue = IosSetIntValue;
				SetInt64 = IosSetInt64;
				SetBool = IosSetBool;
				SetStringValue = IosSetString;
				SetUnicodeString = IosSetUnicodeString;
				SetPointer = IosSetPointer;
				Execute = IosDo;
				EvtStrAnsi = IosEvtStr;
				EvtStrUnicode = IosEvtStrUnicode;
				GetLastErrorCode = IosGetLastErrorCode;
				GetLastError = IosGetLastError;
				SetLastError = IosSetLastErrorAndCode;
				GetEventErrorCode = IosGetEventErrorCode;
				GetEventError = IosGetEventError;
				SetErrorHandler = IosSetEventErrorAndCode;
			} else {
				// Fallback when none of the four platform checks matched.
				CreateFilter = WinCreate;
				DestroyFilter = WinDestroy;
				CheckIndex = WinCheckIndex;
				GetIntValue = WinGetInt;
				GetBoolValue = WinGetBoolInt;
				GetInt64Value = WinGetInt64;
				GetBoolFlag = WinGetBool;
				GetStringPtr = WinGetString;
				GetUnicodeString = WinGetUnicodeString;
				GetBuffer = WinGetBuffer;
				SetInt = WinSetInt;
				SetIntValue = WinSetIntValue;
				SetInt64 = WinSetInt64;
				SetBool = WinSetBool;
				SetStringValue = WinSetString;
				SetUnicodeString = WinSetUnicodeString;
				SetPointer = WinSetPointer;
				Execute = WinDo;
				EvtStrAnsi = WinEvtStr;
				EvtStrUnicode = WinEvtStrUnicode;
				GetLastErrorCode = WinGetLastErrorCode;
				GetLastError = WinGetLastError;
				SetLastError = WinSetLastErrorAndCode;
				GetEventErrorCode = WinGetEventErrorCode;
				GetEventError = WinGetEventError;
				SetErrorHandler = WinSetEventErrorAndCode;
			}
			
			// Throws InvalidCastException when eventTarget does not implement IFilterEvents. A
			// null target passes the cast and leaves events null, which makes FilterCallback
			// return 0 without dispatching.
			events = (IFilterEvents)eventTarget;
			// A normal, unpinned handle. It keeps this instance reachable until ReleaseHandle
			// frees it and gives native code an integer it can pass back as the callback context.
			selfHandle = GCHandle.Alloc(this);
			// The sink delegate and the GCHandle must both exist before this call, because they
			// are what native code calls back with. The key argument is null, and the options
			// value is 1 on Windows and 0 elsewhere.
			handle = CreateFilter(sink, (nint)selfHandle, null, !this.IsNonWindows() ? 1 : 0);
			// A zero handle means creation failed. The exception is thrown before any property is
			// set or any rule helper is built.
			if (handle == nint.Zero) {
				throw new FilterException(-1, "Fatal error: cannot create internal object.");
			}
			// Passes runtimeKey as property 8007 through the ANSI setter with index 0, whatever
			// the platform.
			SetStringValue(handle, 8007, 0, runtimeKey, 0);
			// The helpers receive this instance only after a live native handle exists.
			defaultRules = new FilterDefaultRules(this);
			filterRules = new FilterFilterRules(this);
			passthroughRules = new FilterPassthroughRules(this);
			reparseRules = new FilterReparseRules(this);
		}

		/// <summary>
		/// Runs ReleaseHandle with disposing set to false when Dispose was not called. Dispose
		/// suppresses this finalizer.
		/// </summary>
		~FilterHandle() {
			ReleaseHandle(false);
		}

		static FilterHandle() {
		}

		/// <summary>
		/// Shared by all instances. It is computed from RuntimeInformation on first use and then
		/// reused.
		/// </summary>
		private static bool? nonWindows = null;
		/// <summary>
		/// Decides both text encoding and numbering. True selects ANSI text and base property and
		/// method ids; false selects UTF-16 text and ids offset by 10000. It tests the operating
		/// system itself, not which extern set the constructor bound.
		/// </summary>
		private bool IsNonWindows() {
			if (!nonWindows.HasValue)
				nonWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			return nonWindows.Value;
		}

		public void Dispose() {
			this.ReleaseHandle(true);
			// Suppressing finalization after the release stops the finalizer from calling
			// ReleaseHandle again. The disposed flag would make such a second call do nothing
			// anyway.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Destroys the native object and frees the GCHandle once. The disposed check and the lock
		/// mean two calls never both reach DestroyFilter: a second caller inside the lock finds the
		/// handle already zero.
		/// </summary>
		public void ReleaseHandle(bool disposing) {
			if (!disposed) {
				lock (this) {
		  			if (handle != nint.Zero) { DestroyFilter(handle); }
		  			// Zeroing the handle turns the property accessors and Execute-based methods
		  			// into calls that return default values without touching native code.
		  			handle = nint.Zero;
		  			// After Free, the integer that native code holds as callback context no longer
		  			// refers to this instance.
		  			if (selfHandle.IsAllocated) { selfHandle.Free(); }
				}
			}
			// Set after the lock is released, so every later call skips the locked block.
			disposed = true;
		}

		// Stream helpers

		internal Stream GetStreamFromHandle(IntPtr streamHandle) {
			// The native stream handle points at memory whose first four bytes hold the stream id,
			// read as a 32-bit int and looked up in the streams map.
			int streamId = Marshal.ReadInt32(streamHandle);
			return this.FindStream(streamId);
		}

		internal Stream FindStream(Int32 streamId) {
			Stream stream = null;
			// TryGetValue leaves stream null when the id is absent, so callers get null instead of
			// an exception.
			streams.TryGetValue(streamId, out stream);
			return stream;
		}

		// Event dispatcher

		internal static unsafe int FilterCallback(nint context, int eventId, int paramCount, nint *parameters, int *sizes) {
			// Turns the context integer back into the GCHandle allocated in the constructor and
			// reads its target. Events that arrive when there is no instance or no event target
			// return 0 at once.
			FilterHandle obj = (FilterHandle) ((GCHandle) context).Target;
			if (obj == null || obj.events == null) {
				return 0;
			}

			// BeginThreadAffinity tells the host that the handler depends on the current OS thread
			// for the whole dispatch. The finally block below ends it on every path.
			Thread.BeginThreadAffinity();
			try {
			// Ids 500 to 506 are served from the streams map. The numbered file events are
			// forwarded to the event target. Ids not listed fall through with no effect and still
			// return the stored event error code.
			switch (eventId) {
				case 500: // StreamRead
				{
					// parameters[0] identifies the stream, parameters[1] points at the native
					// buffer and sizes[1] holds its capacity. After Read, sizes[1] holds the count
					// actually read: a 4096-byte request with 100 bytes left in the stream reports
					// 100.
					Stream _stm = obj.GetStreamFromHandle(parameters[0]);
					byte[] _buffer = new byte[sizes[1]];
					sizes[1] = _stm.Read(_buffer, 0, _buffer.Length);
					System.Runtime.InteropServices.Marshal.Copy(_buffer, 0, parameters[1], _buffer.Length);
					break;
				}
				case 501: // StreamWrite
				{
					// Writes run the other way. sizes[1] bytes are first copied out of native
					// memory, then written to the stream, and sizes[1] is set to that same count.
					Stream _stm = obj.GetStreamFromHandle(parameters[0]);
					byte[] _buffer = new byte[sizes[1]];
					System.Runtime.InteropServices.Marshal.Copy(parameters[1], _buffer, 0, sizes[1]);
					_stm.Write(_buffer, 0, _buffer.Length);
					sizes[1] = _buffer.Length;
					break;
				}
				case 502: // StreamSeek
				{
					Stream _stm = obj.GetStreamFromHandle(parameters[0]);
					// The offset is read from an 8-byte cell and the origin from a 4-byte cell.
					// The origin maps directly onto SeekOrigin, so 0, 1 and 2 mean Begin, Current
					// and End.
					long _offset = Marshal.ReadInt64(parameters[1]);
					SeekOrigin _origin = (SeekOrigin) Marshal.ReadInt32(parameters[2]);
					// The position is written back as a 64-bit value.
					System.Runtime.InteropServices.Marshal.WriteInt64(parameters[1], _stm.Seek(_offset, _origin));
					break;
				}
				case 503: // StreamFlush
				{
					Stream _stm = obj.GetStreamFromHandle(parameters[0]);
					_stm.Flush();
					break;
				}
				case 504: // StreamClose
				{
					Stream _stm = obj.GetStreamFromHandle(parameters[0]);
					// A stream id with no registered stream makes close a no-op here.
					if (_stm != null) {
						_stm.Close();
					}
					break;
				}
				case 506: // StreamGetSize
				{
					// parameters[1] is the 8-byte cell that receives the length.
					Stream _stm = obj.GetStreamFromHandle(parameters[0]);
					// As with Seek, the length is written back as a 64-bit value.
					Marshal.WriteInt64(parameters[1], _stm.Length);
					break;
				}
				// Each handler gets the parameter count and the raw pointer and size arrays and
				// decodes them itself. The ids run from 1 to 63 and from 65 to 104, with no case
				// for 64.
				case 1: obj.events.FireAfterCanFileBeDeleted(paramCount, parameters, sizes); break;
				case 2: obj.events.FireAfterCleanupFile(paramCount, parameters, sizes); break;
				case 3: obj.events.FireAfterCloseEnumeration(paramCount, parameters, sizes); break;
				case 4: obj.events.FireAfterCloseFile(paramCount, parameters, sizes); break;
				case 5: obj.events.FireAfterCreateFile(paramCount, parameters, sizes); break;
				case 6: obj.events.FireAfterCreateHardLink(paramCount, parameters, sizes); break;
				case 7: obj.events.FireAfterDeleteFile(paramCount, parameters, sizes); break;
				case 8: obj.events.FireAfterDeleteReparsePoint(paramCount, parameters, sizes); break;
				case 9: obj.events.FireAfterEnumerateDirectory(paramCount, parameters, sizes); break;
				case 10: obj.events.FireAfterFilterAttachToVolume(paramCount, parameters, sizes); break;
				case 11: obj.events.FireAfterFilterDetachFromVolume(paramCount, parameters, sizes); break;
				case 12: obj.events.FireAfterFsctl(paramCount, parameters, sizes); break;
				case 13: obj.events.FireAfterGetFileSecurity(paramCount, parameters, sizes); break;
				case 14: obj.events.FireAfterGetFileSizes(paramCount, parameters, sizes); break;
				case 15: obj.events.FireAfterGetReparsePoint(paramCount, parameters, sizes); break;
				case 16: obj.events.FireAfterIoctl(paramCount, parameters, sizes); break;
				case 17: obj.events.FireAfterLock(paramCount, parameters, sizes); break;
				case 18: obj.events.FireAfterOpenFile(paramCount, parameters, sizes); break;
				case 19: obj.events.FireAfterQueryEa(paramCount, parameters, sizes); break;
				case 20: obj.events.FireAfterQueryFileInfo(paramCount, parameters, sizes); break;
				case 21: obj.events.FireAfterReadFile(paramCount, parameters, sizes); break;
				case 22: obj.events.FireAfterRenameOrMoveFile(paramCount, parameters, sizes); break;
				case 23: obj.events.FireAfterSetAllocationSize(paramCount, parameters, sizes); break;
				case 24: obj.events.FireAfterSetEa(paramCount, parameters, sizes); break;
				case 25: obj.events.FireAfterSetFileAttributes(paramCount, parameters, sizes); break;
				case 26: obj.events.FireAfterSetFileInfo(paramCount, parameters, sizes); break;
				case 27: obj.events.FireAfterSetFileSecurity(paramCount, parameters, sizes); break;
				case 28: obj.events.FireAfterSetFileSize(paramCount, parameters, sizes); break;
				case 29: obj.events.FireAfterSetReparsePoint(paramCount, parameters, sizes); break;
				case 30: obj.events.FireAfterUnlockAll(paramCount, parameters, sizes); break;
				case 31: obj.events.FireAfterUnlockAllByKey(paramCount, parameters, sizes); break;
				case 32: obj.events.FireAfterUnlockSingle(paramCount, parameters, sizes); break;
				case 33: obj.events.FireAfterWriteFile(paramCount, parameters, sizes); break;
				// Ids 34 to 63 are the Before counterparts of the After events above, in the same
				// alphabetical order of operations.
				case 34: obj.events.FireBeforeCanFileBeDeleted(paramCount, parameters, sizes); break;
				case 35: obj.events.FireBeforeCleanupFile(paramCount, parameters, sizes); break;
				case 36: obj.events.FireBeforeCloseFile(paramCount, parameters, sizes); break;
				case 37: obj.events.FireBeforeCreateFile(paramCount, parameters, sizes); break;
				case 38: obj.events.FireBeforeCreateHardLink(paramCount, parameters, sizes); break;
				case 39: obj.events.FireBeforeDeleteFile(paramCount, parameters, sizes); break;
				case 40: obj.events.FireBeforeDeleteReparsePoint(paramCount, parameters, sizes); break;
				case 41: obj.events.FireBeforeEnumerateDirectory(paramCount, parameters, sizes); break;
				case 42: obj.events.FireBeforeFilterAttachToVolume(paramCount, parameters, sizes); break;
				case 43: obj.events.FireBeforeFsctl(paramCount, parameters, sizes); break;
				case 44: obj.events.FireBeforeGetFileSecurity(paramCount, parameters, sizes); break;
				case 45: obj.events.FireBeforeGetReparsePoint(paramCount, parameters, sizes); break;
				case 46: obj.events.FireBeforeIoctl(paramCount, parameters, sizes); break;
				case 47: obj.events.FireBeforeLock(paramCount, parameters, sizes); break;
				case 48: obj.events.FireBeforeOpenFile(paramCount, parameters, sizes); break;
				case 49: obj.events.FireBeforeQueryEa(paramCount, parameters, sizes); break;
				case 50: obj.events.FireBeforeQueryFileInfo(paramCount, parameters, sizes); break;
				case 51: obj.events.FireBeforeReadFile(paramCount, parameters, sizes); break;
				case 52: obj.events.FireBeforeRenameOrMoveFile(paramCount, parameters, sizes); break;
				case 53: obj.events.FireBeforeSetAllocationSize(paramCount, parameters, sizes); break;
				case 54: obj.events.FireBeforeSetEa(paramCount, parameters, sizes); break;
				case 55: obj.events.FireBeforeSetFileAttributes(paramCount, parameters, sizes); break;
				case 56: obj.events.FireBeforeSetFileInfo(paramCount, parameters, sizes); break;
				case 57: obj.events.FireBeforeSetFileSecurity(paramCount, parameters, sizes); break;
				case 58: obj.events.FireBeforeSetFileSize(paramCount, parameters, sizes); break;
				case 59: obj.events.FireBeforeSetReparsePoint(paramCount, parameters, sizes); break;
				case 60: obj.events.FireBeforeUnlockAll(paramCount, parameters, sizes); break;
				case 61: obj.events.FireBeforeUnlockAllByKey(paramCount, parameters, sizes); break;
				case 62: obj.events.FireBeforeUnlockSingle(paramCount, parameters, sizes); break;
				case 63: obj.events.FireBeforeWriteFile(paramCount, parameters, sizes); break;
				// Ids 65 to 68 cover context cleanup, the error event and filter start and stop.
				// The Notify events follow from 69.
				case 65: obj.events.FireCleanupContext(paramCount, parameters, sizes); break;
				case 66: obj.events.FireError(paramCount, parameters, sizes); break;
				case 67: obj.events.FireFilterStart(paramCount, parameters, sizes); break;
				case 68: obj.events.FireFilterStop(paramCount, parameters, sizes); break;
				case 69: obj.events.FireNotifyCanFileBeDeleted(paramCount, parameters, sizes); break;
				case 70: obj.events.FireNotifyCleanupFile(paramCount, parameters, sizes); break;
				case 71: obj.events.FireNotifyCloseFile(paramCount, parameters, sizes); break;
				case 72: obj.events.FireNotifyCreateFile(paramCount, parameters, sizes); break;
				case 73: obj.events.FireNotifyCreateHardLink(paramCount, parameters, sizes); break;
				case 74: obj.events.FireNotifyDeleteFile(paramCount, parameters, sizes); break;
				case 75: obj.events.FireNotifyDeleteReparsePoint(paramCount, parameters, sizes); break;
				case 76: obj.events.FireNotifyEnumerateDirectory(paramCount, parameters, sizes); break;
				case 77: obj.events.FireNotifyFilterAttachToVolume(paramCount, parameters, sizes); break;
				case 78: obj.events.FireNotifyFilterDetachFromVolume(paramCount, parameters, sizes); break;
				case 79: obj.events.FireNotifyFsctl(paramCount, parameters, sizes); break;
				case 80: obj.events.FireNotifyGetFileSecurity(paramCount, parameters, sizes); break;
				case 81: obj.events.FireNotifyGetFileSizes(paramCount, parameters, sizes); break;
				case 82: obj.events.FireNotifyGetReparsePoint(paramCount, parameters, sizes); break;
				case 83: obj.events.FireNotifyIoctl(paramCount, parameters, sizes); break;
				case 84: obj.events.FireNotifyLock(paramCount, parameters, sizes); break;
				case 85: obj.events.FireNotifyOpenFile(paramCount, parameters, sizes); break;
				case 86: obj.events.FireNotifyQueryEa(paramCount, parameters, sizes); break;
				case 87: obj.events.FireNotifyQueryFileInfo(paramCount, parameters, sizes); break;
				case 88: obj.events.FireNotifyReadFile(paramCount, parameters, sizes); break;
				case 89: obj.events.FireNotifyRenameOrMoveFile(paramCount, parameters, sizes); break;
				case 90: obj.events.FireNotifySetAllocationSize(paramCount, parameters, sizes); break;
				case 91: obj.events.FireNotifySetEa(paramCount, parameters, sizes); break;
				case 92: obj.events.FireNotifySetFileAttributes(paramCount, parameters, sizes); break;
				case 93: obj.events.FireNotifySetFileInfo(paramCount, parameters, sizes); break;
				case 94: obj.events.FireNotifySetFileSecurity(paramCount, parameters, sizes); break;
				case 95: obj.events.FireNotifySetFileSize(paramCount, parameters, sizes); break;
				case 96: obj.events.FireNotifySetReparsePoint(paramCount, parameters, sizes); break;
				case 97: obj.events.FireNotifyUnlockAll(paramCount, parameters, sizes); break;
				case 98: obj.events.FireNotifyUnlockAllByKey(paramCount, parameters, sizes); break;
				case 99: obj.events.FireNotifyUnlockSingle(paramCount, parameters, sizes); break;
				case 100: obj.events.FireNotifyWriteFile(paramCount, parameters, sizes); break;
				// The last four ids cover reparse requests and worker-thread start and end.
				case 101: obj.events.FireReparseFileName(paramCount, parameters, sizes); break;
				case 102: obj.events.FireReparseWithTag(paramCount, parameters, sizes); break;
				case 103: obj.events.FireWorkerThreadCreation(paramCount, parameters, sizes); break;
				case 104: obj.events.FireWorkerThreadTermination(paramCount, parameters, sizes); break;
				// Id 505 is listed explicitly but does nothing.
				case 505:
					break;
			}
			} catch (FilterException ex) {
				// A FilterException keeps its own code and description. SetEventError stores them,
				// so the return below reports that code.
				obj.SetEventError(ex);
			} catch (Exception ex) {
				// Any other exception is reported with code -1 and its message, so a handler
				// failure becomes an error code for the native caller instead of propagating.
				obj.SetEventError(new FilterException(-1, ex.Message));
			} finally {
				Thread.EndThreadAffinity();
			}
			
			// EndThreadAffinity runs in the finally block above, paired with BeginThreadAffinity.
			// Reads the code a handler set through SetEventError. 0 means the event succeeded.
			return obj.ReadEventErrorCode(obj.handle);
		}

		// Property accessors

		internal unsafe string GetCharset() {
			// Returns null rather than throwing when there is no native object.
			if (handle == nint.Zero) {
				return null;
			}
			try {
				// Property 8000 supplies the code page as an int. Off Windows, a value of 0 is
				// replaced with 28591, the ISO-8859-1 code page, before the lookup.
				int codePage = GetIntValue(handle, 8000, 0, 0, null);
				if (codePage == 0 && IsNonWindows()) {
					codePage = 28591;
				}
				// BodyName gives the encoding's name as used for mail bodies. Any exception, such
				// as GetEncoding rejecting the code page, is caught and yields null.
				return System.Text.Encoding.GetEncoding(codePage).BodyName;
			}
			catch {
				return null;
			}
		}

		/// <summary>
		/// Reads property 8001 as ANSI text on every platform, without the 10000 offset used by the
		/// other text properties. A zero handle returns null, not an empty string.
		/// </summary>
		internal unsafe string GetProp8001() {
			if (handle == nint.Zero) {
				return null;
			}
			var _retVal = GetStringPtr(handle, 8001, 0, 0, null);
			// Success is judged by the last-error code, not by the pointer. A zero pointer with
			// code 0 decodes to null.
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Writes property 8001 through the ANSI setter on every platform. A zero handle returns
		/// silently, and a nonzero status raises FilterException with the native last-error text.
		/// </summary>
		internal void SetProp8001(string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetStringValue(handle, 8001, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Reads property 1 as bool. It returns false without a native call when there is no native
		/// object.
		/// </summary>
		internal unsafe bool GetActive() {
			if (handle == nint.Zero) {
				return false;
			}
			var _retVal = GetBoolFlag(handle, 1, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes property 1, the same id GetActive reads. Failure is judged by the setter's own
		/// return value, not by the last-error code.
		/// </summary>
		internal void SetProp1(bool value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetBool(handle, 1, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Off Windows it reads id 2 through the ANSI binding. On Windows it reads id 10002 through
		/// the Unicode binding and decodes UTF-16. With no native object it returns an empty
		/// string, not null.
		/// </summary>
		internal unsafe string GetAltitude() {
			if (handle == nint.Zero) {
				return "";
			}
			var _retVal = IsNonWindows() ? GetStringPtr(handle, 2, 0, 0, null) : GetUnicodeString(handle, 10002, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			// The decoding must match the binding chosen above. Reading a UTF-16 buffer as ANSI
			// would stop at the first zero byte, so "C:" would come back as "C".
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_retVal);
			else
				return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Mirrors GetAltitude: id 2 with ANSI text off Windows, id 10002 with UTF-16 text on
		/// Windows.
		/// </summary>
		internal void SetAltitude(string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = IsNonWindows() ? SetStringValue(handle, 2, 0, value, 0) : SetUnicodeString(handle, 10002, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Plain int property 3 at array index 0. A zero handle yields 0.
		/// </summary>
		internal unsafe int GetProp3() {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 3, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes int property 3 at index 0. The value is passed unchecked.
		/// </summary>
		internal void SetProp3(int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 3, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed int property 4. The index goes straight to arridx with no bounds check on the
		/// managed side.
		/// </summary>
		internal unsafe int GetProp4(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 4, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes element index of property 4. A nonzero native status raises FilterException.
		/// </summary>
		internal void SetProp4(int index, int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 4, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed text property with id 5 off Windows and 10005 on Windows. It returns an empty
		/// string when there is no native object.
		/// </summary>
		internal unsafe string GetProp5(int index) {
			if (handle == nint.Zero) {
				return "";
			}
			var _retVal = IsNonWindows() ? GetStringPtr(handle, 5, index, 0, null) : GetUnicodeString(handle, 10005, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_retVal);
			else
				return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Writes element index of the text property. The string's encoding follows the OS,
		/// matching the id chosen.
		/// </summary>
		internal void SetProp5(int index, string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = IsNonWindows() ? SetStringValue(handle, 5, index, value, 0) : SetUnicodeString(handle, 10005, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Int property 6 at index 0. It returns 0 without a native call when there is no object.
		/// </summary>
		internal unsafe int GetFileFlushingBehavior() {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 6, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes int property 6. The value is passed to the native side as given.
		/// </summary>
		internal void SetFileFlushingBehavior(int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 6, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Int property 7 at index 0, read with the same last-error check as the other getters.
		/// </summary>
		internal unsafe int GetProp7() {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 7, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes int property 7.
		/// </summary>
		internal void SetProp7(int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 7, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed int property 8. The index is passed as arridx.
		/// </summary>
		internal unsafe int GetProp8(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 8, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes element index of int property 8.
		/// </summary>
		internal void SetProp8(int index, int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 8, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 9. The native getter writes into _retVal through the pointer and
		/// its own return is ignored. _retVal starts at 0, so a getter that writes nothing yields
		/// 0.
		/// </summary>
		internal unsafe long GetProp9(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 9, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// value is passed by ref, so the native setter receives the address of this method's own
		/// copy, not the caller's variable.
		/// </summary>
		internal void SetProp9(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 9, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed text property with id 10 off Windows and 10010 on Windows, decoded to match.
		/// </summary>
		internal unsafe string GetProp10(int index) {
			if (handle == nint.Zero) {
				return "";
			}
			var _retVal = IsNonWindows() ? GetStringPtr(handle, 10, index, 0, null) : GetUnicodeString(handle, 10010, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_retVal);
			else
				return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Writes the text property with the same id and encoding choice as GetProp10.
		/// </summary>
		internal void SetProp10(int index, string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = IsNonWindows() ? SetStringValue(handle, 10, index, value, 0) : SetUnicodeString(handle, 10010, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 11, read through the pllVal pointer.
		/// </summary>
		internal unsafe long GetProp11(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 11, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 11 by reference.
		/// </summary>
		internal void SetProp11(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 11, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 12. The result is 0 when there is no native object.
		/// </summary>
		internal unsafe long GetProp12(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 12, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 12.
		/// </summary>
		internal void SetProp12(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 12, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed text property with id 13 off Windows and 10013 on Windows.
		/// </summary>
		internal unsafe string GetProp13(int index) {
			if (handle == nint.Zero) {
				return "";
			}
			var _retVal = IsNonWindows() ? GetStringPtr(handle, 13, index, 0, null) : GetUnicodeString(handle, 10013, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_retVal);
			else
				return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Writes text property 13 or 10013, with ANSI or UTF-16 text to match.
		/// </summary>
		internal void SetProp13(int index, string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = IsNonWindows() ? SetStringValue(handle, 13, index, value, 0) : SetUnicodeString(handle, 10013, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 14.
		/// </summary>
		internal unsafe long GetProp14(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 14, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 14.
		/// </summary>
		internal void SetProp14(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 14, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 15.
		/// </summary>
		internal unsafe long GetProp15(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 15, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 15.
		/// </summary>
		internal void SetProp15(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 15, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 16.
		/// </summary>
		internal unsafe long GetProp16(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 16, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 16.
		/// </summary>
		internal void SetProp16(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 16, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Int property 17, returned as the raw int rather than a bool or enum.
		/// </summary>
		internal unsafe int GetFireVolumeEvents() {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 17, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes int property 17 as given.
		/// </summary>
		internal void SetFireVolumeEvents(int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 17, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Int property 18 at index 0.
		/// </summary>
		internal unsafe int GetProp18() {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 18, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes int property 18.
		/// </summary>
		internal void SetProp18(int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 18, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Int property 19 at index 0.
		/// </summary>
		internal unsafe int GetProp19() {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 19, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes int property 19.
		/// </summary>
		internal void SetProp19(int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 19, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed int property 20.
		/// </summary>
		internal unsafe int GetProp20(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 20, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes element index of int property 20.
		/// </summary>
		internal void SetProp20(int index, int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 20, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 21.
		/// </summary>
		internal unsafe long GetProp21(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 21, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 21.
		/// </summary>
		internal void SetProp21(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 21, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed text property with id 22 off Windows and 10022 on Windows.
		/// </summary>
		internal unsafe string GetProp22(int index) {
			if (handle == nint.Zero) {
				return "";
			}
			var _retVal = IsNonWindows() ? GetStringPtr(handle, 22, index, 0, null) : GetUnicodeString(handle, 10022, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_retVal);
			else
				return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Writes text property 22 or 10022.
		/// </summary>
		internal void SetProp22(int index, string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = IsNonWindows() ? SetStringValue(handle, 22, index, value, 0) : SetUnicodeString(handle, 10022, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 23.
		/// </summary>
		internal unsafe long GetProp23(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 23, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 23.
		/// </summary>
		internal void SetProp23(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 23, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 24.
		/// </summary>
		internal unsafe long GetProp24(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 24, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 24.
		/// </summary>
		internal void SetProp24(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 24, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed text property with id 25 off Windows and 10025 on Windows.
		/// </summary>
		internal unsafe string GetProp25(int index) {
			if (handle == nint.Zero) {
				return "";
			}
			var _retVal = IsNonWindows() ? GetStringPtr(handle, 25, index, 0, null) : GetUnicodeString(handle, 10025, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_retVal);
			else
				return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Writes text property 25 or 10025.
		/// </summary>
		internal void SetProp25(int index, string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = IsNonWindows() ? SetStringValue(handle, 25, index, value, 0) : SetUnicodeString(handle, 10025, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 26.
		/// </summary>
		internal unsafe long GetProp26(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 26, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 26.
		/// </summary>
		internal void SetProp26(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 26, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 27.
		/// </summary>
		internal unsafe long GetProp27(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 27, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 27.
		/// </summary>
		internal void SetProp27(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 27, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 28.
		/// </summary>
		internal unsafe long GetProp28(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 28, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 28.
		/// </summary>
		internal void SetProp28(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 28, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Bool property 29 through GetBoolFlag. It is false when there is no native object.
		/// </summary>
		internal unsafe bool GetProcessCachedIORequests() {
			if (handle == nint.Zero) {
				return false;
			}
			var _retVal = GetBoolFlag(handle, 29, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes bool property 29 through the bool setter binding.
		/// </summary>
		internal void SetProcessCachedIORequests(bool value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetBool(handle, 29, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Bool property 30 through GetBoolFlag.
		/// </summary>
		internal unsafe bool GetProcessFailedRequests() {
			if (handle == nint.Zero) {
				return false;
			}
			var _retVal = GetBoolFlag(handle, 30, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes bool property 30.
		/// </summary>
		internal void SetProcessFailedRequests(bool value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetBool(handle, 30, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Int property 31 at index 0.
		/// </summary>
		internal unsafe int GetProp31() {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 31, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes int property 31.
		/// </summary>
		internal void SetProp31(int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 31, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed text property with id 32 off Windows and 10032 on Windows.
		/// </summary>
		internal unsafe string GetProp32(int index) {
			if (handle == nint.Zero) {
				return "";
			}
			var _retVal = IsNonWindows() ? GetStringPtr(handle, 32, index, 0, null) : GetUnicodeString(handle, 10032, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_retVal);
			else
				return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Writes text property 32 or 10032.
		/// </summary>
		internal void SetProp32(int index, string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = IsNonWindows() ? SetStringValue(handle, 32, index, value, 0) : SetUnicodeString(handle, 10032, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed text property with id 33 off Windows and 10033 on Windows.
		/// </summary>
		internal unsafe string GetProp33(int index) {
			if (handle == nint.Zero) {
				return "";
			}
			var _retVal = IsNonWindows() ? GetStringPtr(handle, 33, index, 0, null) : GetUnicodeString(handle, 10033, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_retVal);
			else
				return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Writes text property 33 or 10033.
		/// </summary>
		internal void SetProp33(int index, string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = IsNonWindows() ? SetStringValue(handle, 33, index, value, 0) : SetUnicodeString(handle, 10033, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Reads property 34 through GetBoolValue, which returns the native result as an int.
		/// Callers see the raw number, not a bool.
		/// </summary>
		internal unsafe int GetSerializeEvents() {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetBoolValue(handle, 34, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes property 34 through SetIntValue, the binding reserved for this property.
		/// </summary>
		internal void SetSerializeEvents(int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetIntValue(handle, 34, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Non-indexed 64-bit property 35, read through the pllVal pointer.
		/// </summary>
		internal unsafe long GetTag() {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 35, 0, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 35 at index 0.
		/// </summary>
		internal void SetTag(long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 35, 0, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Int property 36 at index 0.
		/// </summary>
		internal unsafe int GetProp36() {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 36, 0, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes int property 36.
		/// </summary>
		internal void SetProp36(int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 36, 0, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed int property 37.
		/// </summary>
		internal unsafe int GetProp37(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			var _retVal = GetIntValue(handle, 37, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes element index of int property 37.
		/// </summary>
		internal void SetProp37(int index, int value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt(handle, 37, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Property 38 holds a FILETIME count. The default with no native object,
		/// FromFileTimeUtc(0), is the start of year 1601 UTC, not DateTime.MinValue.
		/// </summary>
		internal unsafe System.DateTime GetProp38(int index) {
			if (handle == nint.Zero) {
				return DateTime.FromFileTimeUtc(0);
			}
			long _retVal = 0;
			GetInt64Value(handle, 38, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return DateTime.FromFileTimeUtc(_retVal);
		}

		/// <summary>
		/// Times that ToFileTimeValue cannot express, such as a UTC year before 1601, are sent as
		/// 0, so reading them back gives the 1601 start rather than the original value.
		/// </summary>
		internal void SetProp38(int index, System.DateTime value) {
			if (handle == nint.Zero) {
				return;
			}
			long fileTime = ToFileTimeValue(value);
			int errorCode = SetInt64(handle, 38, index, ref fileTime, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// FILETIME property 39, converted as UTC.
		/// </summary>
		internal unsafe System.DateTime GetProp39(int index) {
			if (handle == nint.Zero) {
				return DateTime.FromFileTimeUtc(0);
			}
			long _retVal = 0;
			GetInt64Value(handle, 39, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return DateTime.FromFileTimeUtc(_retVal);
		}

		/// <summary>
		/// Writes property 39 after the ToFileTimeValue conversion.
		/// </summary>
		internal void SetProp39(int index, System.DateTime value) {
			if (handle == nint.Zero) {
				return;
			}
			long fileTime = ToFileTimeValue(value);
			int errorCode = SetInt64(handle, 39, index, ref fileTime, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// FILETIME property 40, converted as UTC.
		/// </summary>
		internal unsafe System.DateTime GetProp40(int index) {
			if (handle == nint.Zero) {
				return DateTime.FromFileTimeUtc(0);
			}
			long _retVal = 0;
			GetInt64Value(handle, 40, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return DateTime.FromFileTimeUtc(_retVal);
		}

		/// <summary>
		/// Writes property 40 after the ToFileTimeValue conversion.
		/// </summary>
		internal void SetProp40(int index, System.DateTime value) {
			if (handle == nint.Zero) {
				return;
			}
			long fileTime = ToFileTimeValue(value);
			int errorCode = SetInt64(handle, 40, index, ref fileTime, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// FILETIME property 41, converted as UTC.
		/// </summary>
		internal unsafe System.DateTime GetProp41(int index) {
			if (handle == nint.Zero) {
				return DateTime.FromFileTimeUtc(0);
			}
			long _retVal = 0;
			GetInt64Value(handle, 41, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return DateTime.FromFileTimeUtc(_retVal);
		}

		/// <summary>
		/// Writes property 41 after the ToFileTimeValue conversion.
		/// </summary>
		internal void SetProp41(int index, System.DateTime value) {
			if (handle == nint.Zero) {
				return;
			}
			long fileTime = ToFileTimeValue(value);
			int errorCode = SetInt64(handle, 41, index, ref fileTime, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed text property with id 42 off Windows and 10042 on Windows.
		/// </summary>
		internal unsafe string GetProp42(int index) {
			if (handle == nint.Zero) {
				return "";
			}
			var _retVal = IsNonWindows() ? GetStringPtr(handle, 42, index, 0, null) : GetUnicodeString(handle, 10042, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_retVal);
			else
				return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Writes text property 42 or 10042.
		/// </summary>
		internal void SetProp42(int index, string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = IsNonWindows() ? SetStringValue(handle, 42, index, value, 0) : SetUnicodeString(handle, 10042, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed text property with id 43 off Windows and 10043 on Windows.
		/// </summary>
		internal unsafe string GetProp43(int index) {
			if (handle == nint.Zero) {
				return "";
			}
			var _retVal = IsNonWindows() ? GetStringPtr(handle, 43, index, 0, null) : GetUnicodeString(handle, 10043, index, 0, null);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_retVal);
			else
				return Marshal.PtrToStringAnsi(_retVal);
		}

		/// <summary>
		/// Writes text property 43 or 10043.
		/// </summary>
		internal void SetProp43(int index, string value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = IsNonWindows() ? SetStringValue(handle, 43, index, value, 0) : SetUnicodeString(handle, 10043, index, value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// Indexed 64-bit property 44.
		/// </summary>
		internal unsafe long GetProp44(int index) {
			if (handle == nint.Zero) {
				return 0;
			}
			long _retVal = 0;
			GetInt64Value(handle, 44, index, 0, &_retVal);
			int errorCode = GetLastErrorCode(handle);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
			return _retVal;
		}

		/// <summary>
		/// Writes 64-bit property 44.
		/// </summary>
		internal void SetProp44(int index, long value) {
			if (handle == nint.Zero) {
				return;
			}
			int errorCode = SetInt64(handle, 44, index, ref value, 0);
			if (errorCode != 0) {
				throw new FilterException(errorCode, ReadLastError(handle));
			}
		}

		/// <summary>
		/// The rule accessors return the helpers built in the constructor. They are never rebuilt
		/// and remain after Dispose, when the handle is zero.
		/// </summary>
		internal FilterDefaultRules GetDefaultRules() {
			return defaultRules;
		}

		internal FilterFilterRules GetFilterRules() {
			return filterRules;
		}

		internal FilterPassthroughRules GetPassthroughRules() {
			return passthroughRules;
		}

		internal FilterReparseRules GetReparseRules() {
			return reparseRules;
		}


		// Public methods

		public unsafe bool AddDefaultRule(string mask, int flags, string value) {
			// Execute slot layout: the inputs take slots 0 to 2 and slot 3 is left for the native
			// result. Both arrays live on this method's stack and vanish when it returns.
			nint* _params = stackalloc nint[4];
			int* _paramcb = stackalloc int[4];
			// Only the size array is cleared, so no slot claims a byte length. The parameter slots
			// are filled one by one below.
			for (int _p = 0; _p <= 3; _p++) { _paramcb[_p] = 0; }
			// Off Windows the text is copied to unmanaged memory as ANSI, and on Windows as
			// UTF-16, matching the method id chosen below. Appending "\0" adds one more terminator
			// to the one StringToHGlobal already writes, so the buffer ends in two zero
			// characters.
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(mask + "\0") : Marshal.StringToHGlobalUni(mask + "\0");
			// Integers are stored directly in their slot, so they need no allocation and no
			// freeing.
			_params[1] = flags;
			_params[2] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(value + "\0") : Marshal.StringToHGlobalUni(value + "\0");
			// Method id 2 off Windows, 10002 on Windows. With no native object the call is skipped
			// and counted as success, so no exception is thrown.
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 2 : 10002, 3, _params, _paramcb, null);
			// The allocated strings are freed before the error check, so a failing call does not
			// leave them allocated. ReadLastError then reads only native state.
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			// Any nonzero value in the result slot means true.
			return _params[3] != nint.Zero;
		}

		/// <summary>
		/// Each 64-bit argument goes into its own 8-byte cell, and its address fills slot 2 or 3. A
		/// slot holds one pointer-sized value, which in a 32-bit process could not hold a long.
		/// </summary>
		public unsafe bool AddFilterRule(string mask, int flags, long value1, long value2) {
			nint* _params = stackalloc nint[5];
			int* _paramcb = stackalloc int[5];
			for (int _p = 0; _p <= 4; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(mask + "\0") : Marshal.StringToHGlobalUni(mask + "\0");
			_params[1] = flags;
			_params[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[2], value1);
			_params[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[3], value2);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 3 : 10003, 4, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[4] != nint.Zero;
		}

		/// <summary>
		/// Extended form with a second string in slot 1, flags in slot 2 and six 64-bit cells in
		/// slots 3 to 8. cparam is 9 and the result is read from slot 9.
		/// </summary>
		public unsafe bool AddFilterRuleEx(string mask, string secondary, int flags, long value1, long value2, long value3, long value4, long value5, long value6) {
			nint* _params = stackalloc nint[10];
			int* _paramcb = stackalloc int[10];
			for (int _p = 0; _p <= 9; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(mask + "\0") : Marshal.StringToHGlobalUni(mask + "\0");
			_params[1] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(secondary + "\0") : Marshal.StringToHGlobalUni(secondary + "\0");
			_params[2] = flags;
			_params[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[3], value1);
			_params[4] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[4], value2);
			_params[5] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[5], value3);
			_params[6] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[6], value4);
			_params[7] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[7], value5);
			_params[8] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[8], value6);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 4 : 10004, 9, _params, _paramcb, null);
			// Every allocated slot is freed: 0, 1 and 3 to 8. Slot 2 holds flags directly.
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_params[4] != nint.Zero) Marshal.FreeHGlobal(_params[4]);
			if (_params[5] != nint.Zero) Marshal.FreeHGlobal(_params[5]);
			if (_params[6] != nint.Zero) Marshal.FreeHGlobal(_params[6]);
			if (_params[7] != nint.Zero) Marshal.FreeHGlobal(_params[7]);
			if (_params[8] != nint.Zero) Marshal.FreeHGlobal(_params[8]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[9] != nint.Zero;
		}

		/// <summary>
		/// Same layout as AddFilterRule, with method id 5 or 10005. The result is in slot 4.
		/// </summary>
		public unsafe bool AddPassthroughRule(string mask, int flags, long value1, long value2) {
			nint* _params = stackalloc nint[5];
			int* _paramcb = stackalloc int[5];
			for (int _p = 0; _p <= 4; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(mask + "\0") : Marshal.StringToHGlobalUni(mask + "\0");
			_params[1] = flags;
			_params[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[2], value1);
			_params[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[3], value2);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 5 : 10005, 4, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[4] != nint.Zero;
		}

		/// <summary>
		/// Same ten-slot layout as AddFilterRuleEx, with method id 6 or 10006.
		/// </summary>
		public unsafe bool AddPassthroughRuleEx(string mask, string secondary, int flags, long value1, long value2, long value3, long value4, long value5, long value6) {
			nint* _params = stackalloc nint[10];
			int* _paramcb = stackalloc int[10];
			for (int _p = 0; _p <= 9; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(mask + "\0") : Marshal.StringToHGlobalUni(mask + "\0");
			_params[1] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(secondary + "\0") : Marshal.StringToHGlobalUni(secondary + "\0");
			_params[2] = flags;
			_params[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[3], value1);
			_params[4] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[4], value2);
			_params[5] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[5], value3);
			_params[6] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[6], value4);
			_params[7] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[7], value5);
			_params[8] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[8], value6);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 6 : 10006, 9, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_params[4] != nint.Zero) Marshal.FreeHGlobal(_params[4]);
			if (_params[5] != nint.Zero) Marshal.FreeHGlobal(_params[5]);
			if (_params[6] != nint.Zero) Marshal.FreeHGlobal(_params[6]);
			if (_params[7] != nint.Zero) Marshal.FreeHGlobal(_params[7]);
			if (_params[8] != nint.Zero) Marshal.FreeHGlobal(_params[8]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[9] != nint.Zero;
		}

		/// <summary>
		/// Three strings in slots 0 to 2 and flags in slot 3. The result is read from slot 4.
		/// </summary>
		public unsafe bool AddReparseRule(string first, string second, string third, int flags) {
			nint* _params = stackalloc nint[5];
			int* _paramcb = stackalloc int[5];
			for (int _p = 0; _p <= 4; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			_params[1] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			_params[2] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(third + "\0") : Marshal.StringToHGlobalUni(third + "\0");
			_params[3] = flags;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 7 : 10007, 4, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[4] != nint.Zero;
		}

		/// <summary>
		/// Each DateTime is converted by ToFileTimeValue and placed in its own 8-byte cell, so a
		/// pre-1601 time is sent as 0. size also gets a cell, while attributes sits directly in
		/// slot 6. The result is in slot 7.
		/// </summary>
		public unsafe bool SetTimestamps(string path, DateTime creationTime, DateTime lastAccessTime, DateTime lastWriteTime, DateTime changeTime, long size, int attributes) {
			nint* _params = stackalloc nint[8];
			int* _paramcb = stackalloc int[8];
			for (int _p = 0; _p <= 7; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(path + "\0") : Marshal.StringToHGlobalUni(path + "\0");
			_params[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[1], ToFileTimeValue(creationTime));
			_params[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[2], ToFileTimeValue(lastAccessTime));
			_params[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[3], ToFileTimeValue(lastWriteTime));
			_params[4] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[4], ToFileTimeValue(changeTime));
			_params[5] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[5], size);
			_params[6] = attributes;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 8 : 10008, 7, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_params[4] != nint.Zero) Marshal.FreeHGlobal(_params[4]);
			if (_params[5] != nint.Zero) Marshal.FreeHGlobal(_params[5]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[7] != nint.Zero;
		}

		/// <summary>
		/// No inputs, so cparam is 0, but a one-element array is still allocated so Execute
		/// receives a valid pointer.
		/// </summary>
		public unsafe void CloseDefaultRulesSnapshot() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 9 : 10009, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// Input-free call with method id 10 or 10010. Only the status is checked.
		/// </summary>
		public unsafe void CloseReparseRulesSnapshot() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 10 : 10010, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// "LastError" and "LastErrorCode" are answered from the native last-error state without
		/// calling Execute, so they report what the previous call left behind.
		/// </summary>
		public unsafe string Config(string name) {
			if (name == "LastError")
				return ReadLastError(handle);
			if (name == "LastErrorCode")
				return Convert.ToString(ReadLastErrorCode(handle));
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			// Unlike the other methods, the name is always ANSI, the method id is 11 on every
			// platform, and the result in slot 1 is decoded as ANSI.
			_params[0] = Marshal.StringToHGlobalAnsi(name + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, 11, 1, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return Marshal.PtrToStringAnsi(_params[1]);
		}

		/// <summary>
		/// Single string input with method id 12 or 10012. There is no result slot to read.
		/// </summary>
		public unsafe void CreateDefaultRulesSnapshot(string configuration) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(configuration + "\0") : Marshal.StringToHGlobalUni(configuration + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 12 : 10012, 1, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// The two bools are stored as 1 or 0 in slots 1 and 6. The 64-bit result comes back
		/// through pllVal into _outVal, which stays 0 when there is no native object.
		/// </summary>
		public unsafe long CreateFileDirect(string name, bool enabled, int value1, int value2, int value3, int value4, bool synchronous) {
			nint* _params = stackalloc nint[8];
			int* _paramcb = stackalloc int[8];
			for (int _p = 0; _p <= 7; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			_params[1] = enabled != false ? 1 : 0;
			_params[2] = value1;
			_params[3] = value2;
			_params[4] = value3;
			_params[5] = value4;
			_params[6] = synchronous != false ? 1 : 0;
			long _outVal = 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 13 : 10013, 7, _params, _paramcb, &_outVal);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _outVal;
		}

		/// <summary>
		/// context is in/out: it is boxed in slot 6 and read back after the call even when the call
		/// fails, before the error is raised.
		/// </summary>
		public unsafe FilterObject CreateFileDirectAsStream(string name, bool enabled, int value1, int value2, int value3, int value4, ref long context) {
			nint* _params = stackalloc nint[8];
			int* _paramcb = stackalloc int[8];
			for (int _p = 0; _p <= 7; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			_params[1] = enabled != false ? 1 : 0;
			_params[2] = value1;
			_params[3] = value2;
			_params[4] = value3;
			_params[5] = value4;
			_params[6] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[6], context);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 14 : 10014, 7, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			// The value is read before slot 6 is freed. Swapping these lines would read freed
			// memory.
			context = Marshal.ReadInt64(_params[6]);
			if (_params[6] != nint.Zero) Marshal.FreeHGlobal(_params[6]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			// Slot 7 carries the native stream pointer. A zero there yields null rather than an
			// empty wrapper.
			return (_params[7] != nint.Zero) ? new FilterObject(_params[7]) : null;
		}

		/// <summary>
		/// Single string input with method id 15 or 10015. Only the status is checked.
		/// </summary>
		public unsafe void CreateReparseRulesSnapshot(string name) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 15 : 10015, 1, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// With no inputs, the result comes back in slot 0.
		/// </summary>
		public unsafe bool DeleteAllFilterRules() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 16 : 10016, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[0] != nint.Zero;
		}

		/// <summary>
		/// Same shape as DeleteAllFilterRules, with method id 17 or 10017.
		/// </summary>
		public unsafe bool DeleteAllPassthroughRules() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 17 : 10017, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[0] != nint.Zero;
		}

		/// <summary>
		/// One string input in slot 0. The result is read from slot 1.
		/// </summary>
		public unsafe bool DeleteAllReparseRules(string name) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 18 : 10018, 1, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[1] != nint.Zero;
		}

		/// <summary>
		/// Same argument layout as AddDefaultRule: mask, flags and value strings, with method id 19
		/// or 10019.
		/// </summary>
		public unsafe bool DeleteDefaultRule(string mask, int flags, string value) {
			nint* _params = stackalloc nint[4];
			int* _paramcb = stackalloc int[4];
			for (int _p = 0; _p <= 3; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(mask + "\0") : Marshal.StringToHGlobalUni(mask + "\0");
			_params[1] = flags;
			_params[2] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(value + "\0") : Marshal.StringToHGlobalUni(value + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 19 : 10019, 3, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[3] != nint.Zero;
		}

		/// <summary>
		/// Same layout as AddFilterRule, with the two longs in 8-byte cells. The method id is 20 or
		/// 10020.
		/// </summary>
		public unsafe bool DeleteFilterRule(string mask, int flags, long value1, long value2) {
			nint* _params = stackalloc nint[5];
			int* _paramcb = stackalloc int[5];
			for (int _p = 0; _p <= 4; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(mask + "\0") : Marshal.StringToHGlobalUni(mask + "\0");
			_params[1] = flags;
			_params[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[2], value1);
			_params[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[3], value2);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 20 : 10020, 4, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[4] != nint.Zero;
		}

		/// <summary>
		/// Same layout as AddPassthroughRule, with method id 21 or 10021.
		/// </summary>
		public unsafe bool DeletePassthroughRule(string mask, int flags, long value1, long value2) {
			nint* _params = stackalloc nint[5];
			int* _paramcb = stackalloc int[5];
			for (int _p = 0; _p <= 4; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(mask + "\0") : Marshal.StringToHGlobalUni(mask + "\0");
			_params[1] = flags;
			_params[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[2], value1);
			_params[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[3], value2);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 21 : 10021, 4, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[4] != nint.Zero;
		}

		/// <summary>
		/// Two strings in slots 0 and 1. The result is read from slot 2.
		/// </summary>
		public unsafe bool DeleteReparseRule(string source, string target) {
			nint* _params = stackalloc nint[3];
			int* _paramcb = stackalloc int[3];
			for (int _p = 0; _p <= 2; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(source + "\0") : Marshal.StringToHGlobalUni(source + "\0");
			_params[1] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(target + "\0") : Marshal.StringToHGlobalUni(target + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 22 : 10022, 2, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[2] != nint.Zero;
		}

		/// <summary>
		/// The bool is stored as 1 or 0 in slot 2, after the two strings. The result is read from
		/// slot 3.
		/// </summary>
		public unsafe bool FileMatchesMask(string source, string target, bool replace) {
			nint* _params = stackalloc nint[4];
			int* _paramcb = stackalloc int[4];
			for (int _p = 0; _p <= 3; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(source + "\0") : Marshal.StringToHGlobalUni(source + "\0");
			_params[1] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(target + "\0") : Marshal.StringToHGlobalUni(target + "\0");
			_params[2] = replace != false ? 1 : 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 23 : 10023, 3, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[3] != nint.Zero;
		}

		/// <summary>
		/// The status is taken from the low 32 bits of slot 1. A slot value of 0x1_0000_0002 gives
		/// 2, and 0xFFFFFFFF gives -1 after the cast.
		/// </summary>
		public unsafe int GetDriverStatus(string name) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 24 : 10024, 1, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return (int)(_params[1].ToInt64() & 0xFFFFFFFF);
		}

		/// <summary>
		/// The 64-bit result arrives through pllVal. It is 0 when there is no native object.
		/// </summary>
		public unsafe long GetDriverVersion(string name) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			long _outVal = 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 25 : 10025, 1, _params, _paramcb, &_outVal);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _outVal;
		}

		/// <summary>
		/// The text pointer arrives in slot 0 and is decoded as UTF-16 on Windows and ANSI
		/// elsewhere. The native memory is only read here.
		/// </summary>
		public unsafe string GetEventFilename() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 26 : 10026, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_params[0]);
			else
				return Marshal.PtrToStringAnsi(_params[0]);
		}

		/// <summary>
		/// The id is the low 32 bits of slot 0, since the method takes no inputs.
		/// </summary>
		public unsafe int GetHandleCreatorProcessId() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 27 : 10027, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return (int)(_params[0].ToInt64() & 0xFFFFFFFF);
		}

		/// <summary>
		/// Text result in slot 0, decoded according to the OS.
		/// </summary>
		public unsafe string GetHandleCreatorProcessName() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 28 : 10028, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_params[0]);
			else
				return Marshal.PtrToStringAnsi(_params[0]);
		}

		/// <summary>
		/// The id is the low 32 bits of slot 0.
		/// </summary>
		public unsafe int GetHandleCreatorThreadId() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 29 : 10029, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return (int)(_params[0].ToInt64() & 0xFFFFFFFF);
		}

		/// <summary>
		/// The 64-bit result comes through pllVal rather than a slot.
		/// </summary>
		public unsafe long GetHandleCreatorToken() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			long _outVal = 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 30 : 10030, 0, _params, _paramcb, &_outVal);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _outVal;
		}

		/// <summary>
		/// The 64-bit result is a FILETIME. With no native object _outVal stays 0, so the result is
		/// the 1601 start.
		/// </summary>
		public unsafe System.DateTime GetOperationTime() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			long _outVal = 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 31 : 10031, 0, _params, _paramcb, &_outVal);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return DateTime.FromFileTimeUtc(_outVal);
		}

		/// <summary>
		/// Low 32 bits of slot 0, from method id 32 or 10032.
		/// </summary>
		public unsafe int GetOriginatorProcessId() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 32 : 10032, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return (int)(_params[0].ToInt64() & 0xFFFFFFFF);
		}

		/// <summary>
		/// Text result in slot 0, decoded according to the OS.
		/// </summary>
		public unsafe string GetOriginatorProcessName() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 33 : 10033, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_params[0]);
			else
				return Marshal.PtrToStringAnsi(_params[0]);
		}

		/// <summary>
		/// Low 32 bits of slot 0, from method id 34 or 10034.
		/// </summary>
		public unsafe int GetOriginatorThreadId() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 34 : 10034, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return (int)(_params[0].ToInt64() & 0xFFFFFFFF);
		}

		/// <summary>
		/// 64-bit result through pllVal.
		/// </summary>
		public unsafe long GetOriginatorToken() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			long _outVal = 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 35 : 10035, 0, _params, _paramcb, &_outVal);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _outVal;
		}

		public unsafe void GetRemoteAccessInformation(ref string name, System.IntPtr buffer, ref int size) {
			nint* _params = stackalloc nint[4];
			int* _paramcb = stackalloc int[4];
			for (int _p = 0; _p <= 3; _p++) { _paramcb[_p] = 0; }
			// The name string is allocated first, and only its address goes into the cell at slot
			// 0, so the native side can replace the pointer.
			System.IntPtr _tpe = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			_params[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
			Marshal.WriteIntPtr(_params[0], _tpe);
			// buffer is passed as given. The caller owns it and is responsible for its size.
			_params[1] = buffer;
			_params[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
			// size travels in a 4-byte cell and is read back after the call, even when the call
			// fails.
			Marshal.WriteInt32(_params[2], size);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 36 : 10036, 3, _params, _paramcb, null);
			// The read-back happens before _tpe is freed. If native code left the pointer
			// unchanged, _retprop equals _tpe, and decoding it after the free would read released
			// memory.
			System.IntPtr _retprop = Marshal.ReadIntPtr(_params[0], 0);
			name = this.IsNonWindows() ? Marshal.PtrToStringAnsi(_retprop) : Marshal.PtrToStringUni(_retprop);
			if (_tpe != System.IntPtr.Zero) Marshal.FreeHGlobal(_tpe);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			size = Marshal.ReadInt32(_params[2]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// Two strings in slots 0 and 1. The text result in slot 2 is decoded according to the OS.
		/// </summary>
		public unsafe string GetReparseRuleByMask(string path, string context) {
			nint* _params = stackalloc nint[3];
			int* _paramcb = stackalloc int[3];
			for (int _p = 0; _p <= 2; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(path + "\0") : Marshal.StringToHGlobalUni(path + "\0");
			_params[1] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(context + "\0") : Marshal.StringToHGlobalUni(context + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 37 : 10037, 2, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_params[2]);
			else
				return Marshal.PtrToStringAnsi(_params[2]);
		}

		/// <summary>
		/// Text result in slot 0, decoded according to the OS.
		/// </summary>
		public unsafe string GetVolumeGUID() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 38 : 10038, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			if (!this.IsNonWindows())
				return Marshal.PtrToStringUni(_params[0]);
			else
				return Marshal.PtrToStringAnsi(_params[0]);
		}

		/// <summary>
		/// Single string input with method id 39 or 10039. Only the status is checked.
		/// </summary>
		public unsafe void Initialize(string name) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 39 : 10039, 1, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// Four strings in slots 0 to 3 and flags in slot 4. The result is read from slot 5.
		/// </summary>
		public unsafe bool Install(string first, string second, string third, string fourth, int flags) {
			nint* _params = stackalloc nint[6];
			int* _paramcb = stackalloc int[6];
			for (int _p = 0; _p <= 5; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			_params[1] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			_params[2] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(third + "\0") : Marshal.StringToHGlobalUni(third + "\0");
			_params[3] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(fourth + "\0") : Marshal.StringToHGlobalUni(fourth + "\0");
			_params[4] = flags;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 40 : 10040, 5, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[5] != nint.Zero;
		}

		/// <summary>
		/// One string input. The result is read from slot 1.
		/// </summary>
		public unsafe bool IsFileFiltered(string name) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 41 : 10041, 1, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[1] != nint.Zero;
		}

		/// <summary>
		/// The int is stored directly in slot 0, and on a 64-bit process a negative value is
		/// sign-extended: -2 becomes 0xFFFF_FFFF_FFFF_FFFE. The result is the low 32 bits of slot
		/// 1.
		/// </summary>
		public unsafe int NtStatusToWin32Error(int id) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = id;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 42 : 10042, 1, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return (int)(_params[1].ToInt64() & 0xFFFFFFFF);
		}

		/// <summary>
		/// The buffer is pinned so its address stays valid during the call. _paramcb[1] reports the
		/// full array length, while count goes separately in slot 2, and bytesRead is in/out
		/// through a 4-byte cell in slot 3.
		/// </summary>
		public unsafe void ReadFile(long position, byte[] buffer, int count, ref int bytesRead) {
			nint* _params = stackalloc nint[5];
			int* _paramcb = stackalloc int[5];
			for (int _p = 0; _p <= 4; _p++) { _paramcb[_p] = 0; }
			_params[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[0], position);
			System.Runtime.InteropServices.GCHandle _pbHandle2 = System.Runtime.InteropServices.GCHandle.Alloc(buffer, GCHandleType.Pinned);
			_params[1] = (buffer != null) ? Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0) : System.IntPtr.Zero;
			_paramcb[1] = (buffer != null) ? buffer.Length : 0;
			_params[2] = count;
			_params[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
			Marshal.WriteInt32(_params[3], bytesRead);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 43 : 10043, 4, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			// The pin is released right after the call and before bytesRead is read back, so the
			// array can move again once Execute returns.
			_pbHandle2.Free();
			bytesRead = Marshal.ReadInt32(_params[3]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// Same as ReadFile, but count comes before the buffer: count is in slot 1, and the buffer
		/// is in slot 2 with its length in _paramcb[2].
		/// </summary>
		public unsafe void ReadFileAt(long position, int count, byte[] buffer, ref int bytesRead) {
			nint* _params = stackalloc nint[5];
			int* _paramcb = stackalloc int[5];
			for (int _p = 0; _p <= 4; _p++) { _paramcb[_p] = 0; }
			_params[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[0], position);
			_params[1] = count;
			System.Runtime.InteropServices.GCHandle _pbHandle3 = System.Runtime.InteropServices.GCHandle.Alloc(buffer, GCHandleType.Pinned);
			_params[2] = (buffer != null) ? Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0) : System.IntPtr.Zero;
			_paramcb[2] = (buffer != null) ? buffer.Length : 0;
			_params[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
			Marshal.WriteInt32(_params[3], bytesRead);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 44 : 10044, 4, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			_pbHandle3.Free();
			bytesRead = Marshal.ReadInt32(_params[3]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// One string input. The result is read from slot 1.
		/// </summary>
		public unsafe bool IsDirectory(string path) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(path + "\0") : Marshal.StringToHGlobalUni(path + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 45 : 10045, 1, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[1] != nint.Zero;
		}

		/// <summary>
		/// The int is stored directly in slot 0. The result is read from slot 1.
		/// </summary>
		public unsafe bool ResetTimeout(int id) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = id;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 46 : 10046, 1, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[1] != nint.Zero;
		}

		/// <summary>
		/// Position in an 8-byte cell, count in slot 1, and the pinned buffer in slot 2 with its
		/// length in _paramcb[2]. There is no result slot.
		/// </summary>
		public unsafe void SetFileInformationDirect(long position, int count, byte[] buffer) {
			nint* _params = stackalloc nint[4];
			int* _paramcb = stackalloc int[4];
			for (int _p = 0; _p <= 3; _p++) { _paramcb[_p] = 0; }
			_params[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[0], position);
			_params[1] = count;
			System.Runtime.InteropServices.GCHandle _pbHandle3 = System.Runtime.InteropServices.GCHandle.Alloc(buffer, GCHandleType.Pinned);
			_params[2] = (buffer != null) ? Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0) : System.IntPtr.Zero;
			_paramcb[2] = (buffer != null) ? buffer.Length : 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 47 : 10047, 3, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			_pbHandle3.Free();
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// Same layout as SetFileInformationDirect, with method id 48 or 10048.
		/// </summary>
		public unsafe void WriteFileAt(long position, int count, byte[] buffer) {
			nint* _params = stackalloc nint[4];
			int* _paramcb = stackalloc int[4];
			for (int _p = 0; _p <= 3; _p++) { _paramcb[_p] = 0; }
			_params[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[0], position);
			_params[1] = count;
			System.Runtime.InteropServices.GCHandle _pbHandle3 = System.Runtime.InteropServices.GCHandle.Alloc(buffer, GCHandleType.Pinned);
			_params[2] = (buffer != null) ? Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0) : System.IntPtr.Zero;
			_paramcb[2] = (buffer != null) ? buffer.Length : 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 48 : 10048, 3, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			_pbHandle3.Free();
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// Both 64-bit inputs go in 8-byte cells. The result is read from slot 2.
		/// </summary>
		public unsafe bool SetFileSizeDirect(long source, long target) {
			nint* _params = stackalloc nint[3];
			int* _paramcb = stackalloc int[3];
			for (int _p = 0; _p <= 2; _p++) { _paramcb[_p] = 0; }
			_params[0] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[0], source);
			_params[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[1], target);
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 49 : 10049, 2, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[2] != nint.Zero;
		}

		/// <summary>
		/// The two bools become 1 or 0 in slots 2 and 3. The result is read from slot 4.
		/// </summary>
		public unsafe bool ShutdownSystem(string mask, int flags, bool first, bool second) {
			nint* _params = stackalloc nint[5];
			int* _paramcb = stackalloc int[5];
			for (int _p = 0; _p <= 4; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(mask + "\0") : Marshal.StringToHGlobalUni(mask + "\0");
			_params[1] = flags;
			_params[2] = first != false ? 1 : 0;
			_params[3] = second != false ? 1 : 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 50 : 10050, 4, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[4] != nint.Zero;
		}

		/// <summary>
		/// The int is stored directly in slot 0. Only the status is checked.
		/// </summary>
		public unsafe void StartFilter(int id) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = id;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 51 : 10051, 1, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// The bool is stored as 1 or 0 in slot 0. Only the status is checked.
		/// </summary>
		public unsafe void StopFilter(bool reserved) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = reserved != false ? 1 : 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 52 : 10052, 1, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// One string input with method id 53 or 10053. The result is read from slot 1.
		/// </summary>
		public unsafe bool SuspendDefaultRules(string path) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(path + "\0") : Marshal.StringToHGlobalUni(path + "\0");
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 53 : 10053, 1, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[1] != nint.Zero;
		}

		/// <summary>
		/// Input-free call. Only the status is checked.
		/// </summary>
		public unsafe void SuspendFileEvents() {
			nint* _params = stackalloc nint[1];
			int* _paramcb = stackalloc int[1];
			for (int _p = 0; _p <= 0; _p++) { _paramcb[_p] = 0; }
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 54 : 10054, 0, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
		}

		/// <summary>
		/// The bool becomes 1 or 0 in slot 0. The result is read from slot 1.
		/// </summary>
		public unsafe bool ToggleProcessProtection(bool enabled) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = enabled != false ? 1 : 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 55 : 10055, 1, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[1] != nint.Zero;
		}

		/// <summary>
		/// Three strings and flags, the same layout as AddReparseRule. The result is read from slot
		/// 4.
		/// </summary>
		public unsafe bool Uninstall(string first, string second, string third, int flags) {
			nint* _params = stackalloc nint[5];
			int* _paramcb = stackalloc int[5];
			for (int _p = 0; _p <= 4; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(first + "\0") : Marshal.StringToHGlobalUni(first + "\0");
			_params[1] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(second + "\0") : Marshal.StringToHGlobalUni(second + "\0");
			_params[2] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(third + "\0") : Marshal.StringToHGlobalUni(third + "\0");
			_params[3] = flags;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 56 : 10056, 4, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[4] != nint.Zero;
		}

		/// <summary>
		/// Same layout and conversions as SetTimestamps, with method id 57 or 10057.
		/// </summary>
		public unsafe bool SetFileTimestamps(string path, DateTime creationTime, DateTime lastAccessTime, DateTime lastWriteTime, DateTime changeTime, long size, int attributes) {
			nint* _params = stackalloc nint[8];
			int* _paramcb = stackalloc int[8];
			for (int _p = 0; _p <= 7; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(path + "\0") : Marshal.StringToHGlobalUni(path + "\0");
			_params[1] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[1], ToFileTimeValue(creationTime));
			_params[2] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[2], ToFileTimeValue(lastAccessTime));
			_params[3] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[3], ToFileTimeValue(lastWriteTime));
			_params[4] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[4], ToFileTimeValue(changeTime));
			_params[5] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(long)));
			Marshal.WriteInt64(_params[5], size);
			_params[6] = attributes;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 57 : 10057, 7, _params, _paramcb, null);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_params[1] != nint.Zero) Marshal.FreeHGlobal(_params[1]);
			if (_params[2] != nint.Zero) Marshal.FreeHGlobal(_params[2]);
			if (_params[3] != nint.Zero) Marshal.FreeHGlobal(_params[3]);
			if (_params[4] != nint.Zero) Marshal.FreeHGlobal(_params[4]);
			if (_params[5] != nint.Zero) Marshal.FreeHGlobal(_params[5]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[7] != nint.Zero;
		}

		/// <summary>
		/// The int is stored directly in slot 0. The result is read from slot 1.
		/// </summary>
		public unsafe bool AddBytesToWriteBuffer(int extraBytes) {
			nint* _params = stackalloc nint[2];
			int* _paramcb = stackalloc int[2];
			for (int _p = 0; _p <= 1; _p++) { _paramcb[_p] = 0; }
			_params[0] = extraBytes;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 58 : 10058, 1, _params, _paramcb, null);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _params[1] != nint.Zero;
		}

		/// <summary>
		/// One string and four ints in slots 0 to 4. The 64-bit result arrives through pllVal.
		/// </summary>
		public unsafe long CreateVirtualFile(string name, int value1, int value2, int value3, int value4) {
			nint* _params = stackalloc nint[6];
			int* _paramcb = stackalloc int[6];
			for (int _p = 0; _p <= 5; _p++) { _paramcb[_p] = 0; }
			_params[0] = this.IsNonWindows() ? Marshal.StringToHGlobalAnsi(name + "\0") : Marshal.StringToHGlobalUni(name + "\0");
			_params[1] = value1;
			_params[2] = value2;
			_params[3] = value3;
			_params[4] = value4;
			long _outVal = 0;
			int _ret_code = (handle == nint.Zero) ? 0 : Execute(handle, this.IsNonWindows() ? 59 : 10059, 5, _params, _paramcb, &_outVal);
			if (_params[0] != nint.Zero) Marshal.FreeHGlobal(_params[0]);
			if (_ret_code != 0)
				throw new FilterException(_ret_code, ReadLastError(handle));
			return _outVal;
		}

		// Utility Functions

		/// <summary>
		/// Tries to call a generic-library export with a zero object. Only DllNotFoundException
		/// counts as "library absent". Any other exception means the library was loaded, so the
		/// result is true.
		/// </summary>
		private bool IsGenericLibraryAvailable() {
			try {
				// Calling the extern makes the runtime resolve GenericLibrary at this point. The
				// call uses a zero object, so it is not tied to any instance.
				GenericSetString(nint.Zero, 8007, 0, "", 0);
			} catch (System.DllNotFoundException) {
				return false;
			} catch (System.Exception) {
				/* expected for all other cases */
			}
			return true;
		}
    }
}

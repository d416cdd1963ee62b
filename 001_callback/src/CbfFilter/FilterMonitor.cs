/*
 * Wraps a native filter monitor object, forwarding its events to managed code and exposing its
 * numbered properties as typed getters and setters. The constructor rejects unsupported platforms
 * and fills the shared static delegate table with one platform's imports. It then allocates a
 * GCHandle to itself and creates the native object, with DispatchCallback as the event sink and
 * that handle as the context. From then on the library calls DispatchCallback, which hands event
 * ids 1 to 41 to the IVolumeFilterEvents handler and serves ids 500 to 506 from managed streams;
 * any exception is reported through the event-error slot as the return code. The settings methods
 * share one pattern: return a default when no native object exists, call through the delegate
 * table, then throw a RegistryException for a nonzero error code.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using FilterRules;

namespace CbfFilter {
	internal partial class FilterMonitor : IDisposable {
		/// <summary>
		/// Bare library name for Windows; with no extension given, the loader appends .dll when
		/// resolving it.
		/// </summary>
		private const String LibWindows = "cydavik24";

		#region Public properties.
		/// <summary>
		/// Set to "CydaVik" by the constructor and changed only through SetComponentName.
		/// </summary>
		public String componentName;
		#endregion

		#region Native entry points.
		/// <summary>
		/// These fields are static, so every FilterMonitor shares one delegate table and each
		/// constructor reassigns all of it before its first native call. The wrapper methods below
		/// call the library through these fields rather than through the platform externs.
		/// </summary>
		public static CreateMonitorDelegate CreateMonitor;
		public static DestroyMonitorDelegate DestroyMonitor;
		public static CheckIndexDelegate CheckIndex;
		public static GetIntDelegate GetIntValue;
		public static GetIntAltDelegate GetIntAlt;
		public static GetHandleDelegate GetHandle;
		public static GetBoolDelegate GetBool;
		public static GetPointerDelegate GetPointer;
		public static GetWidePointerDelegate GetWidePointer;
		public static GetBufferDelegate GetBuffer;
		public static SetIntDelegate SetInt;
		public static SetIntSizedDelegate SetIntSized;
		public static SetLongDelegate SetLong;
		public static SetBoolDelegate SetBool;
		public static SetStringDelegate SetString;
		public static SetWideStringDelegate SetWideString;
		public static SetPointerDelegate SetPointer;
		public static InvokeMethodDelegate InvokeMethod;
		/// <summary>
		/// GetEvtStr is bound to an ANSI EvtStr import and SetEvtStr to its Unicode twin;
		/// DispatchEvtStr picks between them.
		/// </summary>
		public static GetEvtStrDelegate GetEvtStr;
		public static SetEvtStrDelegate SetEvtStr;
		public static GetLastErrorCodeDelegate GetLastErrorCode;
		public static GetLastErrorDelegate GetLastError;
		public static SetEventErrorDelegate SetEventError;
		public static GetEventErrorCodeDelegate GetEventErrorCode;
		public static GetEventErrorDelegate GetEventError;
		public static SetLastErrorDelegate SetLastError;
		#endregion

		#region Static P/Invoke methods.
		/// <summary>
		/// Windows bindings, with the same shapes as the platform files. The constructor's non-iOS
		/// branch copies these into the delegate table once macOS has been ruled out.
		/// </summary>
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Create", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WinCreate(NativeEventSink pSink, IntPtr pContext, String lpOemKey, int opts);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Destroy", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinDestroy(IntPtr p0);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_CheckIndex", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinCheckIndex(IntPtr p0, int p1, int p2);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int WinGetInt(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int WinGetIntAlt(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetHandle(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe bool WinGetBool(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetPointer(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetWidePointer(IntPtr p0, int p1, int p2, int p3, Int64* p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Get", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetBuffer(IntPtr p0, int p1, int p2, int* p3, Int64* p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetInt(IntPtr p0, int p1, int p2, int p3, int p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetIntSized(IntPtr p0, int p1, int p2, int p3, int p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetLong(IntPtr p0, int p1, int p2, ref long p3, int p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetString(IntPtr p0, int p1, int p2, String p3, int p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetWideString(IntPtr p0, int p1, int p2, String p3, int p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetPointer(IntPtr p0, int p1, int p2, IntPtr p3, int p4);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_Do", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern unsafe int WinDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, Int64* p5);
		[DllImport(LibWindows, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WinEvtStr(IntPtr p0, int p1, String p2, int p3);
		[DllImport(LibWindows, EntryPoint = "CydaVik_EvtStr", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WinEvtStrWide(IntPtr p0, int p1, String p2, int p3);

		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_GetLastErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinGetLastErrorCode(IntPtr p0);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_GetLastError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WinGetLastError(IntPtr p0);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_SetLastErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetLastErrorAndCode(IntPtr p0, int p1, String p2);

		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_GetEventErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinGetEventErrorCode(IntPtr p0);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_GetEventError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr WinGetEventError(IntPtr p0);
		[DllImport(LibWindows, EntryPoint = "CydaVik_CBMonitor_SetEventErrorAndCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern int WinSetEventErrorAndCode(IntPtr p0, int p1, String p2);
		#endregion

		#region Public methods.
		public void SetComponentName(String value) {
			componentName = value;
		}

		/// <summary>
		/// configValue starts as "0" in the constructor; this setter stores any value, null
		/// included.
		/// </summary>
		public void SetConfigValue(String value) {
			configValue = value;
		}

		/// <summary>
		/// Routes an EvtStr call by option. Option 1 goes to GetEvtStr, bound to the ANSI export,
		/// and option 2 to SetEvtStr, bound to the wide export. Any other option throws with code
		/// -1 without reaching the library.
		/// </summary>
		internal static IntPtr DispatchEvtStr(IntPtr evtStr, int id, String text, int option)
		{
			switch (option) {
				case 1: return GetEvtStr(evtStr, id, text, option);
				case 2: return SetEvtStr(evtStr, id, text, option);
				default: throw new RegistryException(-1, "Fatal error: invalid EvtStr option.");
			}
		}
		#endregion



		#region Private properties.
		public String configValue;
		/// <summary>
		/// Zero until CreateMonitor succeeds. The settings accessors and CheckError test it and
		/// return a default or do nothing, instead of calling the library with it.
		/// </summary>
		private IntPtr monitorHandle;
		/// <summary>
		/// Holds the delegate passed to the library so that it stays reachable for the monitor's
		/// lifetime. A collected delegate would leave the library calling a dead function pointer.
		/// </summary>
		private NativeEventSink sink;
		/// <summary>
		/// Set to true in the constructor; SetEnabled and IsEnabled just store and return it.
		/// </summary>
		private bool enabled;
		/// <summary>
		/// Maps the int keys read in DispatchCallback to managed streams; GetStream returns null
		/// for a key that is not present.
		/// </summary>
		private Dictionary<int, System.IO.Stream> streams;
		#endregion

		#region Private methods.

		// Datetime helper.
		private static long DateTimeToFileTime(DateTime value) {
			// Guards ToFileTimeUtc, which throws for instants before 1601 UTC. A non-local value
			// with a year before 1601 returns 0. A local value returns 0 only when its UTC
			// conversion falls before 1601, so a local time half an hour into 1601 in a zone ahead
			// of UTC converts to 1600 and also gives 0.
			if (value.Kind == DateTimeKind.Local || value.Year < 1601) {
				if (value.Kind != DateTimeKind.Local || value.ToUniversalTime().Year < 1601) {
					return 0;
				}
			}
			// Unspecified values are treated as UTC here and Local ones are converted first, so
			// the ticks are UTC-based.
			return value.ToFileTimeUtc();
		}

		// Error getters.
		private String GetLastErrorText(IntPtr obj) {
			// note: return a copy of the string.
			return String.Copy(Marshal.PtrToStringAnsi(GetLastError(obj)));
		}
		private int ReadLastErrorCode(IntPtr obj) {
			return GetLastErrorCode(obj);
		}


		// Event error getters.
		private String ReadEventErrorText(IntPtr obj) {
			// note: return a copy of the string.
			return String.Copy(Marshal.PtrToStringAnsi(GetEventError(obj)));
		}
		private int ReadEventErrorCode(IntPtr obj) {
			return GetEventErrorCode(obj);
		}

		// Event error setter.
		public void SetErrorState(RegistryException error) {
			// A null error clears the slot with code 0 and a null message. The constructor binds
			// SetLastError to the SetEventErrorAndCode export, so this writes the event error that
			// CheckError and DispatchCallback read back.
			if (error == null) {
				SetLastError(monitorHandle, 0, null);
			} else {
				SetLastError(monitorHandle, error.GetCode(), error.GetMessageText());
			}
		}

		/// <summary>
		/// Clears the event error before throwing, so a later check does not report the same error
		/// again.
		/// </summary>
		private void ThrowEventError() {
			RegistryException error = this.CheckError();
			if (error != null) {
				SetErrorState(null);
				throw error;
			}
		}

		/// <summary>
		/// Returns null both when no native object exists and when the event error code is 0, so
		/// callers cannot tell these apart. A nonzero code becomes an exception carrying the
		/// library's text.
		/// </summary>
		protected RegistryException CheckError() {
			// called internally to check any event error.
			if (monitorHandle == IntPtr.Zero) {
				return null;
			}
			int code = ReadEventErrorCode(monitorHandle);
			if (code != 0) {
				return new RegistryException(code, ReadEventErrorText(monitorHandle));
			}
			return null;
		}

		public void SetEnabled(bool value) {
			enabled = value;
		}
		public bool IsEnabled() {
			return enabled;
		}
		#endregion

		#region Object creation.
		/// <summary>
		/// The order matters. Fields get defaults first, and the platform checks throw before any
		/// delegate is bound. The delegate table is filled before CreateMonitor is called through
		/// it. selfHandle is allocated before creation because its value is the context the library
		/// hands back to DispatchCallback.
		/// </summary>
		public unsafe FilterMonitor(Object eventHandler, Object owner, String initValue) {
			componentName = "CydaVik";
			configValue = "0";
			monitorHandle = IntPtr.Zero;
			sink = new NativeEventSink(DispatchCallback);
			enabled = true;
			streams = new Dictionary<int, System.IO.Stream>();

			// Linux and Android are rejected with code -1 before any delegate is bound or any
			// native call is made.
			if (PlatformChecks.IsLinux()) {
				throw new RegistryException(-1, "Fatal error: CBMonitor is not available on Linux");
			}

			if (PlatformChecks.IsAndroid()) {
				throw new RegistryException(-1, "Fatal error: CBMonitor is not available on Android");
			}

			if (PlatformChecks.IsIOS()) {
				if (PlatformChecks.IsIOS()) {
					throw new RegistryException(-1, "Fatal error: CBMonitor is not available on iOS");
				} else if (PlatformChecks.IsMacCatalyst()) {
					throw new RegistryException(-1, "Fatal error: CBMonitor is not available with macOS Catalyst API");
				}
				CreateMonitor = new CreateMonitorDelegate(IosCreate);
				DestroyMonitor = new DestroyMonitorDelegate(IosDestroy);
				CheckIndex = new CheckIndexDelegate(IosCheckIndex);
				GetIntValue = new GetIntDelegate(IosGetInt);
				GetIntAlt = new GetIntAltDelegate(IosGetIntAlt);
				GetHandle = new GetHandleDelegate(IosGetHandle);
				GetBool = new GetBoolDelegate(IosGetBool);
				GetPointer = new GetPointerDelegate(IosGetPointer);
				GetWidePointer = new GetWidePointerDelegate(IosGetWidePointer);
				GetBuffer = new GetBufferDelegate(IosGetBuffer);
				SetInt = new SetIntDelegate(IosSetInt);
				SetIntSized = new SetIntSizedDelegate(IosSetIntSized);
				SetLong = new SetLongDelegate(IosSetLong);
				SetBool = new SetBoolDelegate(IosSetBool);
				SetString = new SetStringDelegate(IosSetString);
				SetWideString = new SetWideStringDelegate(IosSetWideString);
				SetPointer = new SetPointerDelegate(IosSetPointer);
				InvokeMethod = new InvokeMethodDelegate(IosDo);
				GetEvtStr = new GetEvtStrDelegate(IosEvtStr);
				SetEvtStr = new SetEvtStrDelegate(IosEvtStrWide);
				GetLastErrorCode = new GetLastErrorCodeDelegate(IosGetLastErrorCode);
				GetLastError = new GetLastErrorDelegate(IosGetLastError);
				SetEventError = new SetEventErrorDelegate(IosSetLastErrorAndCode);
				GetEventErrorCode = new GetEventErrorCodeDelegate(IosGetEventErrorCode);
				GetEventError = new GetEventErrorDelegate(IosGetEventError);
				SetLastError = new SetLastErrorDelegate(IosSetEventErrorAndCode);
			} else {
				// In the non-iOS branch macOS and Mac Catalyst throw, so execution past this point
				// binds the Windows imports.
				if (PlatformChecks.IsMacOS() || PlatformChecks.IsMacCatalyst()) {
					throw new RegistryException(-1, "Fatal error: CBMonitor is not available on macOS");
				}
				// All 26 delegate slots are assigned here, so no wrapper call reaches a slot still
				// holding another platform's import.
				CreateMonitor = new CreateMonitorDelegate(WinCreate);
				DestroyMonitor = new DestroyMonitorDelegate(WinDestroy);
				CheckIndex = new CheckIndexDelegate(WinCheckIndex);
				GetIntValue = new GetIntDelegate(WinGetInt);
				GetIntAlt = new GetIntAltDelegate(WinGetIntAlt);
				GetHandle = new GetHandleDelegate(WinGetHandle);
				GetBool = new GetBoolDelegate(WinGetBool);
				GetPointer = new GetPointerDelegate(WinGetPointer);
				GetWidePointer = new GetWidePointerDelegate(WinGetWidePointer);
				GetBuffer = new GetBufferDelegate(WinGetBuffer);
				SetInt = new SetIntDelegate(WinSetInt);
				SetIntSized = new SetIntSizedDelegate(WinSetIntSized);
				SetLong = new SetLongDelegate(WinSetLong);
				SetBool = new SetBoolDelegate(WinSetBool);
				SetString = new SetStringDelegate(WinSetString);
				SetWideString = new SetWideStringDelegate(WinSetWideString);
				SetPointer = new SetPointerDelegate(WinSetPointer);
				InvokeMethod = new InvokeMethodDelegate(WinDo);
				GetEvtStr = new GetEvtStrDelegate(WinEvtStr);
				SetEvtStr = new SetEvtStrDelegate(WinEvtStrWide);
				GetLastErrorCode = new GetLastErrorCodeDelegate(WinGetLastErrorCode);
				GetLastError = new GetLastErrorDelegate(WinGetLastError);
				SetEventError = new SetEventErrorDelegate(WinSetLastErrorAndCode);
				GetEventErrorCode = new GetEventErrorCodeDelegate(WinGetEventErrorCode);
				GetEventError = new GetEventErrorDelegate(WinGetEventError);
				SetLastError = new SetLastErrorDelegate(WinSetEventErrorAndCode);
			}

			// The cast throws InvalidCastException if eventHandler does not implement
			// IVolumeFilterEvents, before any native object exists.
			handler = (IVolumeFilterEvents)eventHandler;
			// A normal, unpinned handle keeps this object alive even after user code drops its
			// references. Its IntPtr form is the context that DispatchCallback turns back into the
			// monitor.
			selfHandle = GCHandle.Alloc(this);

			// opts is 1 on Windows and 0 elsewhere, taken from IsNonWindows. The call goes to
			// whichever Create import the branch above bound.
			monitorHandle = CreateMonitor(sink, (IntPtr)selfHandle, null, ((!IsNonWindows()) ? 1 : 0));
			// A zero handle means the library made no object, and construction stops with code -1.
			if (monitorHandle == IntPtr.Zero) {
				throw new RegistryException(-1, "Fatal error: cannot create internal object.");
			}

			// initValue is written through property id 8007 with the ANSI setter on every
			// platform, right after creation and before the event wrappers are built.
			SetString(monitorHandle, 8007, 0, initValue, 0);

			// The event wrappers receive this monitor and are created last, after the native
			// object and its initial value are in place.
			filterEvents = new FilterEvents(this);
			notifyEvents = new NotifyEvents(this);
		}

		/// <summary>
		/// Runs only when Dispose was not called, because Dispose() suppresses finalization; it
		/// passes false.
		/// </summary>
		~FilterMonitor() {
			Dispose(false);
		}

		/// <summary>
		/// Null until IsNonWindows first runs; after that it holds the answer for the life of the
		/// process, so later calls skip the runtime check.
		/// </summary>
		private static Nullable<bool> isNonWindows;
		private static bool IsNonWindows()
		{
			if (!isNonWindows.HasValue) {
				isNonWindows = new Nullable<bool>(!RuntimeInformation.IsOSPlatform(OSPlatform.Windows));
			}
			return isNonWindows.Value;
		}
		#endregion

		#region IDisposable.
		/// <summary>
		/// Dispose(true) runs first, then SuppressFinalize, so the finalizer does not run a second
		/// cleanup.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion

		#region Private fields.
		/// <summary>
		/// Holds the handle allocated in the constructor, whose IntPtr form is the context
		/// CreateMonitor received.
		/// </summary>
		private GCHandle selfHandle;

		/// <summary>
		/// Receives events 1 to 41. When it is null, DispatchCallback returns 0 without doing
		/// anything.
		/// </summary>
		private IVolumeFilterEvents handler;
		private bool disposed;
		private FilterEvents filterEvents;
		private NotifyEvents notifyEvents;
		#endregion

		#region Monitor callbacks.
		/// <summary>
		/// streamId points to a native int holding the stream key; that int is read and then looked
		/// up in streams.
		/// </summary>
		internal System.IO.Stream GetStreamByHandle(IntPtr streamId) {
			return GetStream(Marshal.ReadInt32(streamId));
		}

		internal System.IO.Stream GetStream(int streamId) {
			System.IO.Stream stream = null;
			// TryGetValue leaves stream null when the key is absent, so callers get null rather
			// than an exception.
			streams.TryGetValue(streamId, out stream);
			return stream;
		}

		/// <summary>
		/// Called by the library for each event. context is the GCHandle from the constructor,
		/// eventId selects the action, parameters is an array of pointers and sizes an array of
		/// ints. The return value is the current event error code, so a handler failure caught
		/// below reaches the library as a nonzero code.
		/// </summary>
		internal static unsafe int DispatchCallback(IntPtr context, int eventId, int paramCount, IntPtr* parameters, int* sizes) {
			FilterMonitor monitor;
			GCHandle selfRef = (GCHandle)context;
			monitor = (FilterMonitor)selfRef.Target;
			// A null target or a missing handler means the event is ignored and reported as
			// success, 0.
			if (monitor == null || monitor.handler == null) {
				return 0;
			}
			// Keeps the handler bound to the current OS thread while native code is waiting on it.
			// EndThreadAffinity below pairs with this call and runs even when a handler throws.
			System.Threading.Thread.BeginThreadAffinity();
			try {
			switch (eventId) {
			// Ids 1 to 41 pass the raw arrays straight to the handler, which reads its own
			// arguments from them.
			case 1:
				monitor.handler.FireAfterFilterAttachToVolume(paramCount, parameters, sizes);
				break;
			case 2:
				monitor.handler.FireAfterFilterDetachFromVolume(paramCount, parameters, sizes);
				break;
			case 3:
				monitor.handler.FireBeforeFilterAttachToVolume(paramCount, parameters, sizes);
				break;
			case 4:
				monitor.handler.FireBypassIORequest(paramCount, parameters, sizes);
				break;
			case 5:
				monitor.handler.FireError(paramCount, parameters, sizes);
				break;
			case 6:
				monitor.handler.FireFilterStart(paramCount, parameters, sizes);
				break;
			case 7:
				monitor.handler.FireFilterStop(paramCount, parameters, sizes);
				break;
			case 8:
				monitor.handler.FireNotifyCanFileBeDeleted(paramCount, parameters, sizes);
				break;
			case 9:
				monitor.handler.FireNotifyCleanupFile(paramCount, parameters, sizes);
				break;
			case 10:
				monitor.handler.FireNotifyCloseFile(paramCount, parameters, sizes);
				break;
			case 11:
				monitor.handler.FireNotifyCreateFile(paramCount, parameters, sizes);
				break;
			case 12:
				monitor.handler.FireNotifyCreateHardLink(paramCount, parameters, sizes);
				break;
			case 13:
				monitor.handler.FireNotifyDeleteFile(paramCount, parameters, sizes);
				break;
			case 14:
				monitor.handler.FireNotifyDeleteReparsePoint(paramCount, parameters, sizes);
				break;
			case 15:
				monitor.handler.FireNotifyEnumerateDirectory(paramCount, parameters, sizes);
				break;
			case 16:
				monitor.handler.FireNotifyFilterAttachToVolume(paramCount, parameters, sizes);
				break;
			case 17:
				monitor.handler.FireNotifyFilterDetachFromVolume(paramCount, parameters, sizes);
				break;
			case 18:
				monitor.handler.FireNotifyFsctl(paramCount, parameters, sizes);
				break;
			case 19:
				monitor.handler.FireNotifyGetFileSecurity(paramCount, parameters, sizes);
				break;
			case 20:
				monitor.handler.FireNotifyGetFileSizes(paramCount, parameters, sizes);
				break;
			case 21:
				monitor.handler.FireNotifyGetReparsePoint(paramCount, parameters, sizes);
				break;
			case 22:
				monitor.handler.FireNotifyIoctl(paramCount, parameters, sizes);
				break;
			case 23:
				monitor.handler.FireNotifyLock(paramCount, parameters, sizes);
				break;
			case 24:
				monitor.handler.FireNotifyOpenFile(paramCount, parameters, sizes);
				break;
			case 25:
				monitor.handler.FireNotifyQueryEa(paramCount, parameters, sizes);
				break;
			case 26:
				monitor.handler.FireNotifyQueryFileInfo(paramCount, parameters, sizes);
				break;
			case 27:
				monitor.handler.FireNotifyReadFile(paramCount, parameters, sizes);
				break;
			case 28:
				monitor.handler.FireNotifyRenameOrMoveFile(paramCount, parameters, sizes);
				break;
			case 29:
				monitor.handler.FireNotifySetAllocationSize(paramCount, parameters, sizes);
				break;
			case 30:
				monitor.handler.FireNotifySetEa(paramCount, parameters, sizes);
				break;
			case 31:
				monitor.handler.FireNotifySetFileAttributes(paramCount, parameters, sizes);
				break;
			case 32:
				monitor.handler.FireNotifySetFileInfo(paramCount, parameters, sizes);
				break;
			case 33:
				monitor.handler.FireNotifySetFileSecurity(paramCount, parameters, sizes);
				break;
			case 34:
				monitor.handler.FireNotifySetFileSize(paramCount, parameters, sizes);
				break;
			case 35:
				monitor.handler.FireNotifySetReparsePoint(paramCount, parameters, sizes);
				break;
			case 36:
				monitor.handler.FireNotifyUnlockAll(paramCount, parameters, sizes);
				break;
			case 37:
				monitor.handler.FireNotifyUnlockAllByKey(paramCount, parameters, sizes);
				break;
			case 38:
				monitor.handler.FireNotifyUnlockSingle(paramCount, parameters, sizes);
				break;
			case 39:
				monitor.handler.FireNotifyWriteFile(paramCount, parameters, sizes);
				break;
			case 40:
				monitor.handler.FireWorkerThreadCreation(paramCount, parameters, sizes);
				break;
			case 41:
				monitor.handler.FireWorkerThreadTermination(paramCount, parameters, sizes);
				break;
			// Read request: slot 0 of parameters points to the stream key, sizes[1] holds the
			// requested count, and slot 1 points to the destination. sizes[1] is overwritten with
			// the count actually read, but the full requested length is copied. For example, a
			// request of 4096 against a stream with 100 bytes left sets sizes[1] to 100 and copies
			// 4096 bytes, of which the last 3996 are zero.
			case 500:
				// An unknown key gives a null stream, so the Read call below throws and the
				// generic catch reports code -1. A negative requested count makes the array
				// allocation throw, with the same result.
				System.IO.Stream readStream = monitor.GetStreamByHandle(*(IntPtr*)parameters);
				byte[] readBuffer = new byte[*(int*)((IntPtr)(void*)sizes + 4)];
				*(int*)((IntPtr)(void*)sizes + 4) = readStream.Read(readBuffer, 0, readBuffer.Length);
				Marshal.Copy(readBuffer, 0, *(IntPtr*)((IntPtr)(void*)parameters + sizeof(IntPtr)), readBuffer.Length);
				break;
			// Write request: sizes[1] bytes are copied from the pointer in slot 1 into a managed
			// buffer and written to the stream. sizes[1] is then set to the full length, since
			// Stream.Write either writes every byte or throws.
			case 501:
				System.IO.Stream writeStream = monitor.GetStreamByHandle(*(IntPtr*)parameters);
				byte[] writeBuffer = new byte[*(int*)((IntPtr)(void*)sizes + 4)];
				Marshal.Copy(*(IntPtr*)((IntPtr)(void*)parameters + sizeof(IntPtr)), writeBuffer, 0, *(int*)((IntPtr)(void*)sizes + 4));
				writeStream.Write(writeBuffer, 0, writeBuffer.Length);
				*(int*)((IntPtr)(void*)sizes + 4) = writeBuffer.Length;
				break;
			case 502:
				// Seek request: slot 1 points to a 64-bit offset and slot 2 to an int origin, cast
				// to SeekOrigin, where 0, 1 and 2 mean Begin, Current and End.
				System.IO.Stream seekStream = monitor.GetStreamByHandle(*(IntPtr*)parameters);
				long offset = Marshal.ReadInt64(*(IntPtr*)((IntPtr)(void*)parameters + sizeof(IntPtr)));
				System.IO.SeekOrigin origin = (System.IO.SeekOrigin)Marshal.ReadInt32(*(IntPtr*)((IntPtr)(void*)parameters + 2 * sizeof(IntPtr)));
				// The new position is written back over the offset slot, as a 64-bit value.
				Marshal.WriteInt64(*(IntPtr*)((IntPtr)(void*)parameters + sizeof(IntPtr)), seekStream.Seek(offset, origin));
				break;
			case 503:
				// Flush and length requests do not check for a null stream, unlike close, so an
				// unknown key ends in the generic catch with code -1.
				System.IO.Stream flushStream = monitor.GetStreamByHandle(*(IntPtr*)parameters);
				flushStream.Flush();
				break;
			case 504:
				// Close accepts an unknown key and does nothing for it.
				System.IO.Stream closeStream = monitor.GetStreamByHandle(*(IntPtr*)parameters);
				if (closeStream != null) {
					closeStream.Close();
				}
				break;
			// Id 505 is accepted and does nothing, so the return is whatever event error code is
			// already set.
			case 505:
				break;
			case 506:
				// A length request. The length is written as a 64-bit value into the
				// location that slot 1 of parameters points to.
				System.IO.Stream lengthStream = monitor.GetStreamByHandle(*(IntPtr*)parameters);
				Marshal.WriteInt64(*(IntPtr*)((IntPtr)(void*)parameters + sizeof(IntPtr)), lengthStream.Length);
				break;
			}
			} catch (RegistryException ex) {
				// A RegistryException keeps its own code and text; any other exception becomes
				// code -1 with its message.
				monitor.SetErrorState(ex);
			} catch (Exception ex) {
				monitor.SetErrorState(new RegistryException(-1, ex.Message));
			} finally {
				System.Threading.Thread.EndThreadAffinity();
			}
			// The return value is read from the event-error slot rather than fixed at 0, so an
			// error stored by SetErrorState in a catch above reaches the library as a nonzero
			// code.
			return monitor.ReadEventErrorCode(monitor.monitorHandle);
		}
		#endregion

		#region Misc methods.
		/// <summary>
		/// Returns the encoding body name for the code page held in property 8000, or null when
		/// there is no native object.
		/// </summary>
		internal unsafe String GetEncodingName()
		{
			if (monitorHandle == IntPtr.Zero) {
				return null;
			}
			try {
				int codePage = GetIntValue(monitorHandle, 8000, 0, 0, null);
				// A code page of 0 is replaced by 28591 only on platforms other than Windows; on
				// Windows, 0 is passed to GetEncoding unchanged.
				if (codePage == 0 && IsNonWindows()) {
					codePage = 28591; // iso-8859-1.
				}
				return System.Text.Encoding.GetEncoding(codePage).BodyName;
			} catch {
				return null;
			}
		}
		internal unsafe String GetStringSetting() {
			if (monitorHandle == IntPtr.Zero) {
				return null;
			}

			// The returned pointer cannot signal failure, so the last error code is read right
			// after the call. A nonzero code throws with the library's text before the pointer is
			// decoded.
			IntPtr ret = GetPointer(monitorHandle, 8001, 0, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			// PtrToStringAnsi gives null for a zero pointer, so an unset value reaches the caller
			// as null.
			return Marshal.PtrToStringAnsi(ret);
		}
		internal void SetStringSetting(String value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			// Setters receive the error code directly as the return value, and 0 means success.
			int ret = SetString(monitorHandle, 8001, 0, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe bool GetSetting1() {
			if (monitorHandle == IntPtr.Zero) {
				return false;
			}

			// The code is read immediately after GetBool, so no other call on the handle runs
			// between the read and the check.
			bool ret = GetBool(monitorHandle, 1, 0, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting1(bool value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetBool(monitorHandle, 1, 0, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe String GetSetting2() {
			if (monitorHandle == IntPtr.Zero) {
				return "";
			}

			// String settings use id N with ANSI strings on platforms other than Windows, and id
			// 10000 + N with UTF-16 strings on Windows. Here N is 2, so Windows reads 10002. With
			// no native object the result is an empty string, not null.
			IntPtr ret = ((IsNonWindows()) ? GetPointer(monitorHandle, 2, 0, 0, null) : GetWidePointer(monitorHandle, 10002, 0, 0, null));
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return (IsNonWindows()) ? Marshal.PtrToStringAnsi(ret) : Marshal.PtrToStringUni(ret);
		}
		internal void SetSetting2(String value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			// Uses the same pair of ids as GetSetting2, so a value written here is read back there
			// on the same platform.
			int ret = ((IsNonWindows()) ? SetString(monitorHandle, 2, 0, value, 0) : SetWideString(monitorHandle, 10002, 0, value, 0)) ;
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe int GetSetting3() {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			int ret = GetIntValue(monitorHandle, 3, 0, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting3(int value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetInt(monitorHandle, 3, 0, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe int GetSetting4(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			// The index is passed to the library as is in the array-index argument; this method
			// does no range check of its own.
			int ret = GetIntValue(monitorHandle, 4, index, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting4(int index, int value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetInt(monitorHandle, 4, index, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting5(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			// 64-bit settings are read through the out slot: ret starts at 0, the library writes
			// the value through &ret, and the returned pointer is ignored. With no native object
			// the result is 0.
			Int64 ret = 0;
			GetHandle(monitorHandle, 5, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting5(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			// value is passed by reference because SetLong sends a pointer to a 64-bit value.
			// Since value is a parameter local to this method, the caller's variable is not
			// affected.
			int ret = SetLong(monitorHandle, 5, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe String GetSetting6(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return "";
			}

			// Indexed string setting: id 6 with ANSI text on platforms other than Windows, 10006
			// with UTF-16 on Windows, and the index goes in the array-index argument.
			IntPtr ret =  ((IsNonWindows()) ? GetPointer(monitorHandle, 6, index, 0, null) : GetWidePointer(monitorHandle, 10006, index, 0, null));
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return (IsNonWindows()) ? Marshal.PtrToStringAnsi(ret) : Marshal.PtrToStringUni(ret);
		}
		internal void SetSetting6(int index, String value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = ((IsNonWindows()) ? SetString(monitorHandle, 6, index, value, 0) : SetWideString(monitorHandle, 10006, index, value, 0)) ;
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting7(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 7, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting7(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 7, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting8(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 8, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting8(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 8, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe String GetSetting9(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return "";
			}

			// Same scheme with N = 9: id 9 or 10009.
			IntPtr ret = ((IsNonWindows()) ? GetPointer(monitorHandle, 9, index, 0, null) : GetWidePointer(monitorHandle, 10009, index, 0, null));
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return (IsNonWindows()) ? Marshal.PtrToStringAnsi(ret) : Marshal.PtrToStringUni(ret);
		}
		internal void SetSetting9(int index, String value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = ((IsNonWindows()) ? SetString(monitorHandle, 9, index, value, 0) : SetWideString(monitorHandle, 10009, index, value, 0)) ;
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting10(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 10, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting10(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 10, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting11(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 11, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting11(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 11, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting12(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 12, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting12(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 12, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe int GetSetting13() {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			// The unindexed int settings 13 to 15 pass 0 as the array index.
			int ret = GetIntValue(monitorHandle, 13, 0, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting13(int value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetInt(monitorHandle, 13, 0, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe int GetSetting14() {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			int ret = GetIntValue(monitorHandle, 14, 0, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting14(int value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetInt(monitorHandle, 14, 0, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe int GetSetting15() {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			int ret = GetIntValue(monitorHandle, 15, 0, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting15(int value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetInt(monitorHandle, 15, 0, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe int GetSetting16(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			// Indexed int setting 16; the index is passed without a local range check.
			int ret = GetIntValue(monitorHandle, 16, index, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting16(int index, int value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetInt(monitorHandle, 16, index, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting17(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 17, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting17(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 17, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe String GetSetting18(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return "";
			}

			// Same id scheme as GetSetting2: 18 on platforms other than Windows, 10018 on Windows.
			IntPtr ret = ((IsNonWindows()) ? GetPointer(monitorHandle, 18, index, 0, null) : GetWidePointer(monitorHandle, 10018, index, 0, null));
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return (IsNonWindows()) ? Marshal.PtrToStringAnsi(ret) : Marshal.PtrToStringUni(ret);
		}
		internal void SetSetting18(int index, String value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = ((IsNonWindows()) ? SetString(monitorHandle, 18, index, value, 0) : SetWideString(monitorHandle, 10018, index, value, 0)) ;
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting19(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 19, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting19(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 19, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting20(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 20, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting20(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 20, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe String GetSetting21(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return "";
			}

			// Id 21 or 10021 depending on the platform, decoded as ANSI or UTF-16 to match.
			IntPtr ret = ((IsNonWindows()) ? GetPointer(monitorHandle, 21, index, 0, null) : GetWidePointer(monitorHandle, 10021, index, 0, null));
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return (IsNonWindows()) ? Marshal.PtrToStringAnsi(ret) : Marshal.PtrToStringUni(ret);
		}
		internal void SetSetting21(int index, String value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = ((IsNonWindows()) ? SetString(monitorHandle, 21, index, value, 0) : SetWideString(monitorHandle, 10021, index, value, 0)) ;
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting22(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 22, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting22(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 22, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting23(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 23, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting23(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 23, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting24(int index) {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			GetHandle(monitorHandle, 24, index, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting24(int index, long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 24, index, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe bool GetSetting25() {
			if (monitorHandle == IntPtr.Zero) {
				return false;
			}

			// Bool settings return false with no native object, and the library's int result reads
			// as true when nonzero.
			bool ret = GetBool(monitorHandle, 25, 0, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting25(bool value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetBool(monitorHandle, 25, 0, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe bool GetSetting26() {
			if (monitorHandle == IntPtr.Zero) {
				return false;
			}

			bool ret = GetBool(monitorHandle, 26, 0, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting26(bool value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetBool(monitorHandle, 26, 0, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe int GetSetting27() {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			// Uses GetIntAlt and, in the setter, SetIntSized: the alternate slots bound to the
			// same Get and Set exports as the plain int accessors.
			int ret = GetIntAlt(monitorHandle, 27, 0, 0, null);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting27(int value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetIntSized(monitorHandle, 27, 0, value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal unsafe long GetSetting28() {
			if (monitorHandle == IntPtr.Zero) {
				return 0;
			}

			Int64 ret = 0;
			// Unindexed 64-bit setting: the index is 0 and the value comes from the out slot, or 0
			// with no native object.
			GetHandle(monitorHandle, 28, 0, 0, &ret);
			int code = GetLastErrorCode(monitorHandle);
			if (code != 0) {
				throw new RegistryException(code, GetLastErrorText(monitorHandle));
			}
			return ret;
		}
		internal void SetSetting28(long value) {
			if (monitorHandle == IntPtr.Zero) {
				return;
			}

			int ret = SetLong(monitorHandle, 28, 0, ref value, 0);
			if (ret != 0) {
				throw new RegistryException(ret, GetLastErrorText(monitorHandle));
			}
		}
		internal FilterEvents GetFilterEvents() {
			return filterEvents;
		}
		internal NotifyEvents GetNotifyEvents() {
			return notifyEvents;
		}
		/// <summary>
		/// Probes whether the Android library file can be loaded by calling one of its exports with
		/// a zero handle. DllNotFoundException means the file is absent and gives false. Any other
		/// exception, such as a missing entry point or a native error, still gives true.
		/// </summary>
		private bool IsLibraryAvailable() {
			try {
				AndroidSetString(IntPtr.Zero, 8007, 0, "", 0);
			} catch(DllNotFoundException) {
				return false;
			} catch(Exception) {
			}
			return true;
		}

		/// <summary>
		/// Decodes a NUL-terminated byte string from the library using the monitor's code page, or
		/// utf-8 when none is known.
		/// </summary>
		private unsafe String DecodeNativeString(IntPtr text) {
			if (text == IntPtr.Zero) {
				return "";
			}
			String encodingName = GetEncodingName();
			if (encodingName == null) {
				encodingName = "utf-8";
			}
			int length = 0;
			byte* bytes = (byte*)(void*)text;
			// Counts bytes up to the first zero byte. For the bytes 0x41 0x42 0x00 the length is
			// 2, and utf-8 decoding gives "AB".
			while (bytes[length] != 0) {
				length++;
			}
			// A zero pointer and an immediate terminator both give an empty string.
			if (length == 0) {
				return "";
			}
			byte[] buffer = new byte[length];
			Marshal.Copy(text, buffer, 0, length);
			String result;
			try {
				result = System.Text.Encoding.GetEncoding(encodingName).GetString(buffer);
			} catch(Exception) {
				// If the named encoding cannot be created or decoding fails, the bytes are read
				// again with PtrToStringAnsi.
				result = Marshal.PtrToStringAnsi(text);
			}
			return result;
		}
		#endregion

		#region Native delegates
		/// <summary>
		/// Delegate shapes for the native table. Each matches the externs in the platform files, so
		/// any platform's import can fill the same static field.
		/// </summary>
		public delegate IntPtr CreateMonitorDelegate(NativeEventSink pSink, IntPtr pContext, String lpOemKey, int opts);
		/// <summary>
		/// pllVal is the out slot that the Get accessors fill for 64-bit values.
		/// </summary>
		public unsafe delegate IntPtr GetHandleDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllVal);
		public unsafe delegate int GetIntAltDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public unsafe delegate int GetIntDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public delegate int CheckIndexDelegate(IntPtr pObj, int propid, int arridx);
		public delegate int DestroyMonitorDelegate(IntPtr pObj);
		public delegate int SetIntSizedDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
		public unsafe delegate IntPtr GetBufferDelegate(IntPtr pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);
		public delegate int GetEventErrorCodeDelegate(IntPtr pObj);
		public delegate int SetWideStringDelegate(IntPtr pObj, int propid, int arridx, String val, int cbVal);
		public delegate int SetIntDelegate(IntPtr pObj, int propid, int arridx, int val, int cbVal);
		public delegate int GetLastErrorCodeDelegate(IntPtr pObj);
		public delegate int SetBoolDelegate(IntPtr pObj, int propid, int arridx, bool val, int cbVal);
		public delegate IntPtr GetLastErrorDelegate(IntPtr pObj);
		public delegate int SetPointerDelegate(IntPtr pObj, int propid, int arridx, IntPtr val, int cbVal);
		public delegate int SetLastErrorDelegate(IntPtr pObj, int code, String message);
		public delegate int SetLongDelegate(IntPtr pObj, int propid, int arridx, ref long val, int cbVal);
		public unsafe delegate bool GetBoolDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public delegate IntPtr GetEventErrorDelegate(IntPtr pObj);
		public delegate IntPtr SetEvtStrDelegate(IntPtr pEvtStr, int id, String pVal, int opt);
		/// <summary>
		/// Same array layout as DispatchCallback's arguments, plus a 64-bit result slot.
		/// </summary>
		public unsafe delegate int InvokeMethodDelegate(IntPtr pObj, int methid, int cparam, IntPtr* param, int* cbparam, long* pllVal);
		public unsafe delegate IntPtr GetWidePointerDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		public delegate int SetStringDelegate(IntPtr pObj, int propid, int arridx, String val, int cbVal);
		public delegate IntPtr GetEvtStrDelegate(IntPtr pEvtStr, int id, String pVal, int opt);
		public delegate int SetEventErrorDelegate(IntPtr pObj, int code, String message);
		public unsafe delegate IntPtr GetPointerDelegate(IntPtr pObj, int propid, int arridx, int iIgnore, long* pllIgnore);
		#endregion
	}
}

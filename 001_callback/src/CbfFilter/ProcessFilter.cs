/*
 * Wraps a native object behind a managed class: it binds one shared table of delegates to
 * platform-specific P/Invoke entry points, then drives the object through integer property ids.
 * The constructor rejects unsupported platforms and fills that table. It then pins itself with a
 * GCHandle and passes the handle, with OnNativeCallback, to the native Create call, so native
 * events arrive carrying the handle as context. OnNativeCallback sends event ids 1 to 9 to
 * ProcessEventSink methods and ids 500 to 506 to operations on managed streams looked up by
 * integer id. Accessors call a Get or Set delegate and throw ProcessFilterException when the
 * native error code is non-zero; errors raised inside callbacks go back the other way, as a native
 * event error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace CbfFilter
{
	internal partial class ProcessFilter : IDisposable
	{
		/// <summary>
		/// Library file names for each platform's DllImport blocks. Each block declares the same
		/// entry points, and the constructor picks which block's methods go into the delegate
		/// table.
		/// </summary>
		private const string WindowsLibrary = "cydavik24";
		private const string LinuxLibrary = "libcydavik.so.24.0";
		private const string LinuxAltLibrary = "libcydavik.24.0.so";
		private const string MacLibrary = "libcydavik.24.0.dylib";
		/// <summary>
		/// DllImport with this name resolves entry points from symbols linked into the running
		/// application image, not from a separate library file.
		/// </summary>
		private const string StaticLibrary = "__Internal";

		/// <summary>
		/// These delegate fields are static, so every instance shares one table. Each constructor
		/// run reassigns all of them before creating its native object, and all later native calls,
		/// from any instance, go through whatever was assigned last.
		/// </summary>
		public static CreateProcessDelegate CreateFunction;
		public static DestroyProcessDelegate DestroyFunction;
		public static CheckIndexDelegate CheckIndexFunction;
		public static GetIntDelegate GetIntFunction;
		public static GetIntResultDelegate GetIntResultFunction;
		public static GetHandleDelegate GetHandleFunction;
		public static GetBoolDelegate GetBoolFunction;
		public static GetPointerDelegate GetPointerFunction;
		public static GetUnicodeDelegate GetUnicodeFunction;
		public static GetBufferDelegate GetBufferFunction;
		public static SetIntDelegate SetIntFunction;
		public static SetIntValueDelegate SetIntValueFunction;
		public static SetLongDelegate SetLongFunction;
		public static SetBoolDelegate SetBoolFunction;
		public static SetTextDelegate SetTextFunction;
		public static SetUnicodeTextDelegate SetUnicodeTextFunction;
		public static SetHandleDelegate SetHandleFunction;
		public static DoDelegate DoFunction;
		public static EvtStrAnsiDelegate EvtStrAnsiFunction;
		public static EvtStrUnicodeDelegate EvtStrUnicodeFunction;

		/// <summary>
		/// The error delegates split into two channels. "Last error" reports a failure of a
		/// managed-to-native Get or Set call. "Event error" is a code and message stored on the
		/// native object while a callback is handled, and it is read back as the callback's return
		/// value.
		/// </summary>
		public static GetErrorCodeDelegate GetErrorCodeFunction;
		public static GetErrorTextDelegate GetErrorTextFunction;
		public static SetErrorDelegate SetErrorFunction;
		public static GetEventErrorCodeDelegate GetEventErrorCodeFunction;
		public static GetEventErrorDelegate GetEventErrorFunction;
		public static SetEventErrorDelegate SetEventErrorFunction;

		/// <summary>
		/// Normal GCHandle to this instance. Its IntPtr value is the context pointer given to
		/// native Create, and OnNativeCallback turns it back into the instance.
		/// </summary>
		private GCHandle _handle;
		private ProcessEventSink _sink;
		private bool _disposed;
		private EventRouter _eventRouter;
		/// <summary>
		/// Lazily computed platform flag; null until IsNotWindows first runs.
		/// </summary>
		private static bool? _isNotWindows;

		/// <summary>
		/// Public fields with defaults set in the constructor; SetProductName and SetVersion only
		/// assign them.
		/// </summary>
		public string ProductName;
		public string Version;

#pragma warning disable 0414

		/// <summary>
		/// Pointer to the native object, zero when none exists. Each property accessor tests it
		/// first and returns a default value instead of calling native code with a zero pointer.
		/// </summary>
		private nint _nativeObject;
		/// <summary>
		/// The callback delegate handed to native Create. Holding it in an instance field keeps it
		/// reachable for as long as this object is.
		/// </summary>
		private SinkCallback _callback;
		/// <summary>
		/// Managed-only flag; in this class only SetEnabled and IsEnabled read or write it, and it
		/// is never passed to the native object.
		/// </summary>
		private bool _enabled;

#pragma warning restore 0414

		/// <summary>
		/// Streams addressed by the native side's integer ids in callback events 500 to 506. A
		/// lookup of an id that is not present yields null.
		/// </summary>
		private Dictionary<int, Stream> _streams;

		public void SetProductName(string value) {
			ProductName = value;
		}

		public void SetVersion(string value) {
			Version = value;
		}

		/// <summary>
		/// Chooses how the string is marshaled. Option 1 goes through the ANSI import and option 2
		/// through the Unicode import of the same native entry point. Any other option throws with
		/// code -1 before anything reaches native code.
		/// </summary>
		internal static nint DispatchEvtStr(nint evtStr, int id, string value, int option) {
			switch (option) {
				case 1:
					return EvtStrAnsiFunction(evtStr, id, value, option);
				case 2:
					return EvtStrUnicodeFunction(evtStr, id, value, option);
				default:
					throw new ProcessFilterException(-1, "Fatal error: invalid EvtStr option.");
			}
		}

		/// <summary>
		/// Converts a DateTime to a file-time tick count, returning 0 for values before year 1601,
		/// which ToFileTimeUtc would reject with an exception. Local values are judged by their UTC
		/// year. Example: a Utc or Unspecified value in year 1600 fails the inner Local test and
		/// returns 0. A Local value whose UTC conversion lands in 1601 or later falls through to
		/// ToFileTimeUtc.
		/// </summary>
		private static long ToFileTime(DateTime value) {
			// The outer test lets Utc or Unspecified values from 1601 on skip straight to the
			// conversion.
			if (value.Kind == DateTimeKind.Local || value.Year < 1601) {
				// Reaching here means the value is Local or its own year is below 1601. It returns
				// 0 unless it is Local and its UTC equivalent is still in 1601 or later.
				if (value.Kind != DateTimeKind.Local || value.ToUniversalTime().Year < 1601) {
					return 0L;
				}
			}
			return value.ToFileTimeUtc();
		}

		/// <summary>
		/// Reads the native last-error message as an ANSI C string and returns a managed copy of
		/// it.
		/// </summary>
		private string GetLastErrorText(nint obj) {
			return string.Copy(Marshal.PtrToStringAnsi(GetErrorTextFunction(obj)));
		}

		private int GetLastErrorCode(nint obj) {
			return GetErrorCodeFunction (obj);
		}

		/// <summary>
		/// Same as GetLastErrorText, but reads the event-error message stored during callback
		/// handling.
		/// </summary>
		private string GetEventErrorText(nint obj) {
			return string.Copy(Marshal.PtrToStringAnsi(GetEventErrorFunction (obj)));
		}

		private int GetEventErrorCode(nint obj) {
			return GetEventErrorCodeFunction (obj);
		}

		/// <summary>
		/// Stores an error on the native object so it becomes the callback's result. Null clears it
		/// by writing code 0 with a null message, which is how ThrowEventError resets it.
		/// </summary>
		public void SetEventError(ProcessFilterException error)
		{
			if (error == null)
			{
				SetEventErrorFunction(_nativeObject, 0, null);
			}
			else
			{
				SetEventErrorFunction(_nativeObject, error.GetCode(), error.GetText());
			}
		}

		/// <summary>
		/// Turns a pending event error into an exception. The error is cleared before the throw so
		/// the next check does not raise the same error again.
		/// </summary>
		private void ThrowEventError()
		{
			ProcessFilterException error = CheckEventError();
			if (error != null)
			{
				SetEventError(null);
				throw error;
			}
		}

		/// <summary>
		/// Returns null when there is no native object or the stored event-error code is 0.
		/// Otherwise it returns an exception carrying the stored code and text without clearing
		/// them.
		/// </summary>
		protected ProcessFilterException CheckEventError()
		{
			if (_nativeObject == System.IntPtr.Zero)
			{
				return null;
			}
			var code = this.GetEventErrorCode(_nativeObject);
			if (code != 0)
			{
				return new ProcessFilterException(code, this.GetEventErrorText(_nativeObject));
			}
			return null;
		}

		public void SetEnabled(bool value) {
			_enabled = value;
		}

		public bool IsEnabled() {
			return _enabled;
		}

		/// <summary>
		/// The order matters. The platform checks run before any handle is allocated, so those
		/// failures leave nothing to release. The delegate table must be filled before
		/// CreateFunction is called. The native object must exist before the key is set and before
		/// the EventRouter is built around this instance.
		/// </summary>
		public unsafe ProcessFilter(object sink, object context, string key) {
			// These defaults are visible in the public fields until a caller overwrites them.
			ProductName = "CydaVik";
			Version = "0";
			this._nativeObject = System.IntPtr.Zero;
			// Converts the static OnNativeCallback method into the callback delegate that Create
			// receives.
			this._callback = OnNativeCallback;
			this._enabled = true;
			this._streams = new Dictionary<int, Stream>();
			// Each unsupported platform throws ProcessFilterException with code -1 and a
			// platform-specific message.
			if (FilterRules.PlatformChecks.IsLinux())
			{
				throw new ProcessFilterException(-1, "Fatal error: CBProcess is not available on Linux");
			}
			else if (FilterRules.PlatformChecks.IsAndroid())
			{
				throw new ProcessFilterException(-1, "Fatal error: CBProcess is not available on Android");
			}
			else if (FilterRules.PlatformChecks.IsIOS())
			{
				if (FilterRules.PlatformChecks.IsIOS())
				{
					throw new ProcessFilterException(-1, "Fatal error: CBProcess is not available on iOS");
				}
				else if (FilterRules.PlatformChecks.IsMacCatalyst())
				{
					throw new ProcessFilterException(-1, "Fatal error: CBProcess is not available with macOS Catalyst API");
				}
				CreateFunction = new CreateProcessDelegate(StaticCreate);
				DestroyFunction = new DestroyProcessDelegate(StaticDestroy);
				CheckIndexFunction = new CheckIndexDelegate(StaticCheckIndex);
				GetIntFunction = new GetIntDelegate(StaticGetInt);
				GetIntResultFunction = new GetIntResultDelegate(StaticGetIntResult);
				GetHandleFunction = new GetHandleDelegate(StaticGetHandle);
				GetBoolFunction = new GetBoolDelegate(StaticGetBool);
				GetPointerFunction = new GetPointerDelegate(StaticGetPointer);
				GetUnicodeFunction = new GetUnicodeDelegate(StaticGetUnicode);
				GetBufferFunction = new GetBufferDelegate(StaticGetBuffer);
				SetIntFunction = new SetIntDelegate(StaticSetInt);
				SetIntValueFunction = new SetIntValueDelegate(StaticSetIntValue);
				SetLongFunction = new SetLongDelegate(StaticSetLong);
				SetBoolFunction = new SetBoolDelegate(StaticSetBool);
				SetTextFunction = new SetTextDelegate(StaticSetText);
				SetUnicodeTextFunction = new SetUnicodeTextDelegate(StaticSetUnicodeText);
				SetHandleFunction = new SetHandleDelegate(StaticSetHandle);
				DoFunction = new DoDelegate(StaticDo);
				EvtStrAnsiFunction = new EvtStrAnsiDelegate(StaticEvtStrAnsi);
				EvtStrUnicodeFunction = new EvtStrUnicodeDelegate(StaticEvtStrUnicode);
				GetErrorCodeFunction = new GetErrorCodeDelegate(StaticGetLastErrorCode);
				GetErrorTextFunction = new GetErrorTextDelegate(StaticGetLastError);
				SetErrorFunction = new SetErrorDelegate(StaticSetLastError);
				GetEventErrorCodeFunction = new GetEventErrorCodeDelegate(StaticGetEventErrorCode);
				GetEventErrorFunction = new GetEventErrorDelegate(StaticGetEventError);
				SetEventErrorFunction = new SetEventErrorDelegate(StaticSetEventError);
			}
			else
			{
				// macOS and Mac Catalyst are rejected here too, so execution only continues past
				// this test on the remaining platforms.
				if (FilterRules.PlatformChecks.IsMacOS() || FilterRules.PlatformChecks.IsMacCatalyst())
				{
					throw new ProcessFilterException(-1, "Fatal error: CBProcess is not available on macOS");
				}
				// This branch binds the Windows DLL imports.
				CreateFunction = new CreateProcessDelegate(WinCreate);
				DestroyFunction = new DestroyProcessDelegate(WinDestroy);
				CheckIndexFunction = new CheckIndexDelegate(WinCheckIndex);
				GetIntFunction = new GetIntDelegate(WinGetInt);
				GetIntResultFunction = new GetIntResultDelegate(WinGetIntResult);
				GetHandleFunction = new GetHandleDelegate(WinGetHandle);
				GetBoolFunction = new GetBoolDelegate(WinGetBool);
				GetPointerFunction = new GetPointerDelegate(WinGetPointer);
				GetUnicodeFunction = new GetUnicodeDelegate(WinGetUnicode);
				GetBufferFunction = new GetBufferDelegate(WinGetBuffer);
				SetIntFunction = new SetIntDelegate(WinSetInt);
				SetIntValueFunction = new SetIntValueDelegate(WinSetIntValue);
				SetLongFunction = new SetLongDelegate(WinSetLong);
				SetBoolFunction = new SetBoolDelegate(WinSetBool);
				SetTextFunction = new SetTextDelegate(WinSetText);
				SetUnicodeTextFunction = new SetUnicodeTextDelegate(WinSetUnicodeText);
				SetHandleFunction = new SetHandleDelegate(WinSetHandle);
				DoFunction = new DoDelegate(WinDo);
				EvtStrAnsiFunction = new EvtStrAnsiDelegate(WinEvtStrAnsi);
				EvtStrUnicodeFunction = new EvtStrUnicodeDelegate(WinEvtStrUnicode);
				GetErrorCodeFunction = new GetErrorCodeDelegate(WinGetLastErrorCode);
				GetErrorTextFunction = new GetErrorTextDelegate(WinGetLastError);
				SetErrorFunction = new SetErrorDelegate(WinSetLastError);
				GetEventErrorCodeFunction = new GetEventErrorCodeDelegate(WinGetEventErrorCode);
				GetEventErrorFunction = new GetEventErrorDelegate(WinGetEventError);
				SetEventErrorFunction = new SetEventErrorDelegate(WinSetEventError);
			}
			// The cast throws InvalidCastException if sink is not a ProcessEventSink. A null sink
			// is accepted, and OnNativeCallback then ignores events.
			this._sink = (ProcessEventSink)sink;
			// Allocating the handle before Create is required because its pointer value is the
			// context argument that the native side hands back on each callback.
			this._handle = GCHandle.Alloc(this);
			// The last argument is 1 on Windows and 0 elsewhere; the third argument is always null
			// here.
			this._nativeObject = CreateFunction(this._callback, (nint)this._handle, null, IsNotWindows() ? 0 : 1);
			// A zero result means no native object was created, and the constructor throws instead
			// of returning an unusable instance.
			if (this._nativeObject == System.IntPtr.Zero)
			{
				throw new ProcessFilterException(-1, "Fatal error: cannot create internal object.");
			}
			// Passes the key as an ANSI string under property id 8007. The returned status code is
			// not checked.
			SetTextFunction(this._nativeObject, 8007, 0, key, 0);
			// The router is created last, after the native object exists, and keeps a reference to
			// this instance.
			this._eventRouter = new EventRouter(this);
		}

		/// <summary>
		/// Finalizer path: calls Dispose with false, meaning it was not reached through an explicit
		/// Dispose call.
		/// </summary>
		~ProcessFilter() {
			this.Dispose(false);
		}

		static ProcessFilter() {
		}

		/// <summary>
		/// Caches the RuntimeInformation result in a static nullable. Concurrent first calls at
		/// worst compute the same value twice.
		/// </summary>
		private static bool IsNotWindows() {
			if (!_isNotWindows.HasValue) {
				_isNotWindows = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			}
			return _isNotWindows.Value;
		}

		/// <summary>
		/// Explicit disposal runs Dispose(true) and then stops the finalizer from running
		/// Dispose(false) a second time.
		/// </summary>
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The handle points to a 32-bit stream id in native memory. The id is read and then looked
		/// up, so an unknown id gives null.
		/// </summary>
		internal Stream GetStreamByHandle(nint handle) {
			return FindStream(Marshal.ReadInt32(handle));
		}

		/// <summary>
		/// TryGetValue leaves stream null on a miss, so callers get null rather than a
		/// KeyNotFoundException.
		/// </summary>
		internal Stream FindStream(int id) {
			Stream stream = null;
			this._streams.TryGetValue(id, out stream);
			return stream;
		}

		/// <summary>
		/// Entry point for every native event. It returns the native event-error code, so 0 reports
		/// success. Example: if a handler throws an IOException, the generic catch stores code -1
		/// with its message, the final read returns -1, and that is the value the native side sees.
		/// For stream events, parameters[0] points to the stream id and parameters[1] and sizes[1]
		/// carry the data.
		/// </summary>
		internal static unsafe int OnNativeCallback(nint context, int eventId, int paramCount, nint* parameters, int* sizes) {
			// Converting the context pointer back into the GCHandle relies on it being the handle
			// allocated in the constructor.
			var handle = (GCHandle)context;
			var filter = (ProcessFilter)handle.Target;
			// If the target is gone or no sink was given, the event is acknowledged with 0 and
			// nothing is dispatched.
			if (filter == null || filter._sink == null)
			{
				return 0;
			}
			// Marks this code as bound to the current OS thread while handlers run. The finally
			// block releases the mark even when a handler throws.
			Thread.BeginThreadAffinity();
			try {
			// Delegate method to handle events
			switch (eventId) {
			// Ids 1 to 9 forward the raw parameter pointers and sizes unchanged. Each Fire method
			// is responsible for decoding them.
			case 1:
				filter._sink.FireError(paramCount, parameters, sizes);
				break;
			case 2:
				filter._sink.FireProcessCreation(paramCount, parameters, sizes);
				break;
			case 3:
				filter._sink.FireProcessHandleOperation(paramCount, parameters, sizes);
				break;
			case 4:
				filter._sink.FireProcessTermination(paramCount, parameters, sizes);
				break;
			case 5:
				filter._sink.FireThreadCreation(paramCount, parameters, sizes);
				break;
			case 6:
				filter._sink.FireThreadHandleOperation(paramCount, parameters, sizes);
				break;
			case 7:
				filter._sink.FireThreadTermination(paramCount, parameters, sizes);
				break;
			case 8:
				filter._sink.FireWorkerThreadCreation(paramCount, parameters, sizes);
				break;
			case 9:
				filter._sink.FireWorkerThreadTermination(paramCount, parameters, sizes);
				break;
			default:
				// Stream events are numbered from 500, so subtracting 500 gives 0 for read through
				// 6 for length. Any id outside both ranges falls through with no action and
				// returns the current event-error code.
				switch (eventId - 500) {
				case 0:
					{
					// A missing stream id yields null here, and the resulting exception is
					// reported through the catch below as code -1.
					Stream stream = filter.GetStreamByHandle(*parameters);
					// sizes[1] is the capacity of the native buffer that parameters[1] points to;
					// the managed buffer is sized to match.
					byte[] buffer = new byte[sizes[1]];
					// The count actually read replaces the capacity in sizes[1], telling the
					// native side how many bytes are valid. Example: capacity 4096 with 100 bytes
					// left leaves sizes[1] at 100.
					sizes[1] = stream.Read(buffer, 0, buffer.Length);
					// Copies the whole managed buffer, capacity bytes, into native memory. Only
					// the first sizes[1] bytes hold data from the stream.
					Marshal.Copy(buffer, 0, parameters[1], buffer.Length);
					}
					break;
				case 1:
					{
					Stream stream = filter.GetStreamByHandle(*parameters);
					byte[] buffer = new byte[sizes[1]];
					// The write event works in the opposite direction: sizes[1] bytes are copied
					// out of native memory and then written to the stream.
					Marshal.Copy(parameters[1], buffer, 0, sizes[1]);
					stream.Write(buffer, 0, buffer.Length);
					// Reports back the full length as written, since Stream.Write returns no
					// count.
					sizes[1] = buffer.Length;
					}
					break;
				case 2:
					{
					Stream stream = filter.GetStreamByHandle(*parameters);
					// parameters[1] points to a 64-bit offset that is used as input and then
					// overwritten with the result.
					long offset = Marshal.ReadInt64(parameters[1]);
					// parameters[2] points to a 32-bit value cast to SeekOrigin, whose members are
					// Begin 0, Current 1 and End 2.
					SeekOrigin origin = (SeekOrigin)Marshal.ReadInt32(parameters[2]);
					// The new absolute position returned by Seek is written back over the offset.
					Marshal.WriteInt64(parameters[1], stream.Seek(offset, origin));
					}
					break;
				case 3:
					// Flush is called on the looked-up stream directly, with no null check.
					filter.GetStreamByHandle(*parameters).Flush();
					break;
				case 4:
					{
					Stream stream = filter.GetStreamByHandle(*parameters);
					// Close is the only stream event that tolerates an unknown id; it does nothing
					// in that case.
					if (stream != null)
					{
						stream.Close();
					}
					}
					break;
				// Event 505 is acknowledged without any action.
				case 5:
					break;
				case 6:
					{
					Stream stream = filter.GetStreamByHandle(*parameters);
					// The stream length is written as 64 bits into the location that parameters[1]
					// points to.
					Marshal.WriteInt64(parameters[1], stream.Length);
					}
					break;
				}
				break;
			}
			} catch (ProcessFilterException ex) {
				// A ProcessFilterException keeps its own code. Any other exception is wrapped with
				// code -1 and its message, so no managed exception crosses back into native code.
				filter.SetEventError(ex);
			} catch (Exception ex) {
				filter.SetEventError(new ProcessFilterException(-1, ex.Message));
			} finally {
				Thread.EndThreadAffinity();
			}
			// The result is read back from the native object, so an event error stored earlier and
			// not yet cleared is also returned.
			return filter.GetEventErrorCode(filter._nativeObject);
		}

		/// <summary>
		/// Returns the body name of the native object's code page, or null if it cannot be
		/// resolved.
		/// </summary>
		internal unsafe string GetEncodingName() {
			if (this._nativeObject == System.IntPtr.Zero) {
				return null;
			}
			try {
				// Property 8000 returns a code page number. Its status is not checked here,
				// because any failure below is caught anyway.
				int codePage = GetIntFunction(this._nativeObject, 8000, 0, 0, null);
				// A code page of 0 is replaced by a fixed value only off Windows. On Windows, 0 is
				// passed to GetEncoding as it is.
				if (codePage == 0 && IsNotWindows()) {
					codePage = 28591;
				}
				// GetEncoding throws for a code page the runtime does not support. The catch below
				// turns that into null.
				return System.Text.Encoding.GetEncoding(codePage).BodyName;
			}
			catch {
				return null;
			}
		}

		/// <summary>
		/// Reads property 8001 as an ANSI C string on every platform, unlike the name accessors
		/// below that switch to Unicode on Windows.
		/// </summary>
		internal unsafe string GetDefaultText() {
			if (this._nativeObject == System.IntPtr.Zero) {
				return null;
			}
			nint value = GetPointerFunction (this._nativeObject, 8001, 0, 0, null);
			// Getters read the last-error code after the call, because the getter's own return
			// value is the property value and cannot carry a status.
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Setters use the Set call's return value as the status code and fetch the message only
		/// when that code is non-zero.
		/// </summary>
		internal void SetDefaultText(string value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = SetTextFunction(this._nativeObject, 8001, 0, value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// Property 1 is read as a boolean through the same native Get entry point used by the
		/// other getters.
		/// </summary>
		internal unsafe bool IsActive() {
			if (this._nativeObject == System.IntPtr.Zero) {
				return false;
			}
			bool value = GetBoolFunction(this._nativeObject, 1, 0, 0, null);
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			return value;
		}

		internal void SetActive(bool value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = SetBoolFunction(this._nativeObject, 1, 0, value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// Text properties have two ids. Windows uses the plain id plus 10000 with UTF-16 text, as
		/// with 2 and 10002 here, while other platforms use the plain id with ANSI text.
		/// </summary>
		internal unsafe string GetInstanceName() {
			if (this._nativeObject == System.IntPtr.Zero) {
				return "";
			}
			// The pointer must be decoded with the same choice, Unicode on Windows and ANSI
			// elsewhere, that picked the getter.
			nint value = (IsNotWindows()) ? GetPointerFunction (this._nativeObject, 2, 0, 0, null) : GetUnicodeFunction(this._nativeObject, 10002, 0, 0, null);
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			if (!IsNotWindows()) {
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		/// <summary>
		/// Mirrors GetInstanceName: the Windows path marshals the value as UTF-16 under id 10002,
		/// and other platforms use ANSI under id 2.
		/// </summary>
		internal void SetInstanceName(string value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = (IsNotWindows()) ? SetTextFunction (this._nativeObject, 2, 0, value, 0) : SetUnicodeTextFunction (this._nativeObject, 10002, 0, value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// Property 3 is a plain integer read; a native failure is reported through the last-error
		/// code, not the returned value.
		/// </summary>
		internal unsafe int GetCount() {
			if (this._nativeObject == System.IntPtr.Zero) {
				return 0;
			}
			int value = GetIntFunction(this._nativeObject, 3, 0, 0, null);
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			return value;
		}

		internal void SetCount(int value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = SetIntFunction(this._nativeObject, 3, 0, value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// Indexed property 4: the index travels in the arridx argument, and the id switch between
		/// Windows and other platforms matches the instance-name accessors.
		/// </summary>
		internal unsafe string GetIndexedText(int index) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return "";
			}
			nint value = (IsNotWindows()) ? GetPointerFunction (this._nativeObject, 4, index, 0, null) : GetUnicodeFunction(this._nativeObject, 10004, index, 0, null);
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			if (!IsNotWindows()) {
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		internal void SetIndexedText(int index, string value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = (IsNotWindows()) ? SetTextFunction (this._nativeObject, 4, index, value, 0) : SetUnicodeTextFunction (this._nativeObject, 10004, index, value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// Integer property 5 at the given index; out-of-range handling, if any, happens natively
		/// and shows up as a non-zero last-error code.
		/// </summary>
		internal unsafe int GetIndexedValue(int index) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return 0;
			}
			int value = GetIntFunction(this._nativeObject, 5, index, 0, null);
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			return value;
		}

		internal void SetIndexedValue(int index, int value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = SetIntFunction(this._nativeObject, 5, index, value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// Indexed text property 6, read with the same Windows Unicode and other-platform ANSI
		/// split as the other text accessors.
		/// </summary>
		internal unsafe string GetIndexedName(int index) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return "";
			}
			nint value = (IsNotWindows()) ? GetPointerFunction (this._nativeObject, 6, index, 0, null) : GetUnicodeFunction(this._nativeObject, 10006, index, 0, null);
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			if (!IsNotWindows()) {
				return Marshal.PtrToStringUni(value);
			}
			return Marshal.PtrToStringAnsi(value);
		}

		internal void SetIndexedName(int index, string value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = (IsNotWindows()) ? SetTextFunction (this._nativeObject, 6, index, value, 0) : SetUnicodeTextFunction (this._nativeObject, 10006, index, value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// Property 7 goes through the IntResult delegate pair, which maps to the same Get and Set
		/// entry points as the plain int pair.
		/// </summary>
		internal unsafe int GetLimit() {
			if (this._nativeObject == System.IntPtr.Zero) {
				return 0;
			}
			int value = GetIntResultFunction(this._nativeObject, 7, 0, 0, null);
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			return value;
		}

		internal void SetLimit(int value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = SetIntValueFunction(this._nativeObject, 7, 0, value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// Boolean property 8, read with the shared pattern: call Get, then throw if the last-error
		/// code is non-zero.
		/// </summary>
		internal unsafe bool IsPaused() {
			if (this._nativeObject == System.IntPtr.Zero) {
				return false;
			}
			bool value = GetBoolFunction(this._nativeObject, 8, 0, 0, null);
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			return value;
		}

		internal void SetPaused(bool value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = SetBoolFunction(this._nativeObject, 8, 0, value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// 64-bit property 9 does not come back as the call's return value. The native side writes
		/// it through the pointer passed as the last argument.
		/// </summary>
		internal unsafe long GetTimeout() {
			if (this._nativeObject == System.IntPtr.Zero) {
				return 0L;
			}
			// Initialised to 0 so the method returns 0 if the native call leaves the location
			// untouched.
			long value = 0L;
			// The pointer to the stack local is only used during the call, so no pinning is
			// needed; the returned pointer value is ignored.
			GetHandleFunction (this._nativeObject, 9, 0, 0, &value);
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			return value;
		}

		/// <summary>
		/// The value goes by reference, so the native side receives a pointer to the 64-bit number.
		/// </summary>
		internal void SetTimeout(long value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = SetLongFunction(this._nativeObject, 9, 0, ref value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// Boolean property 10, handled in the same way as IsPaused and IsActive.
		/// </summary>
		internal unsafe bool IsSuspended() {
			if (this._nativeObject == System.IntPtr.Zero) {
				return false;
			}
			bool value = GetBoolFunction(this._nativeObject, 10, 0, 0, null);
			int code = this.GetLastErrorCode(this._nativeObject);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
			return value;
		}

		internal void SetSuspended(bool value) {
			if (this._nativeObject == System.IntPtr.Zero) {
				return;
			}
			int code = SetBoolFunction(this._nativeObject, 10, 0, value, 0);
			if (code != 0) {
				throw new ProcessFilterException(code, this.GetLastErrorText(this._nativeObject));
			}
		}

		/// <summary>
		/// Returns the router built at the end of the constructor.
		/// </summary>
		internal EventRouter GetEventRouter() {
			return this._eventRouter;
		}

		/// <summary>
		/// Probes one entry point of the alternate Linux library with a zero object pointer. Only a
		/// DllNotFoundException counts as unavailable; any other exception, such as a missing entry
		/// point, still returns true.
		/// </summary>
		private bool IsLibraryAvailable() {
			try {
				LinuxAltSetText(System.IntPtr.Zero, 8007, 0, "", 0);
			}
			catch (DllNotFoundException) {
				return false;
			}
			catch (Exception) { }
			return true;
		}

		/// <summary>
		/// Decodes a zero-terminated byte string in the native object's code page, falling back to
		/// UTF-8 when that name cannot be resolved. A zero pointer gives an empty string.
		/// </summary>
		private string PtrToEncodedString(nint pointer) {
			if (pointer == System.IntPtr.Zero) {
				return "";
			}
			string encoding = GetEncodingName();
			if (encoding == null) {
				encoding = "utf-8";
			}
			var i = 0;
			// The end of the string is the first zero byte, so this length scan only suits
			// single-byte and UTF-8 style encodings.
			while (Marshal.ReadByte(pointer, i) != '\0')  {
				++i;
			}
			// A zero byte at the first position means an empty string, and no buffer is allocated.
			if (i == 0) {
				return string.Empty;
			}
			byte[] buffer = new byte[i];
			Marshal.Copy(pointer, buffer, 0, i);
			string s;
			try
			{
				// GetEncoding throws for a name the runtime does not know. The catch falls back to
				// ANSI decoding of the same pointer.
				s = System.Text.Encoding.GetEncoding(encoding).GetString(buffer);
			}
			catch (Exception)
			{
				s = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pointer);
			}
			return s;
		}

		// ---------------- imports (dynamic library on windows) ----------------

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr WinCreate(SinkCallback p0, IntPtr p1, string p2, int p3);

		/// <summary>
		/// Each platform block declares the same entry points; only the library name differs. The
		/// extern methods take IntPtr, which is the same type as the delegates' nint, so they can
		/// be assigned to the delegate fields directly.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinDestroy(IntPtr p0);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinCheckIndex(IntPtr p0, int p1, int p2);

		/// <summary>
		/// One native Get function is imported under several managed signatures. They differ only
		/// in how the return value is typed (int, bool or pointer), letting each accessor read the
		/// property type it expects.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int WinGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int WinGetIntResult(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetHandle(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe bool WinGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetPointer(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetUnicode(IntPtr p0, int p1, int p2, int p3, long* p4);

		/// <summary>
		/// This variant passes an int pointer in the fourth argument, matching GetBufferDelegate's
		/// length parameter.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr WinGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);

		/// <summary>
		/// Likewise, one native Set function has several signatures. The fourth argument is passed
		/// as int, 64-bit by reference, bool, ANSI text, UTF-16 text or pointer, depending on the
		/// property.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinSetInt(IntPtr p0, int p1, int p2, int p3, int p4);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinSetIntValue(IntPtr p0, int p1, int p2, int p3, int p4);

		/// <summary>
		/// [In, Out] ref long passes a pointer to the caller's 64-bit value, and any change the
		/// native side makes is copied back.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinSetLong(IntPtr p0, int p1, int p2, [In, Out] ref long p3, int p4);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);

		/// <summary>
		/// LPStr marshals the string as a zero-terminated ANSI copy for the duration of the call.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinSetText(IntPtr p0, int p1, int p2, [In, MarshalAs(UnmanagedType.LPStr)] string p3, int p4);

		/// <summary>
		/// LPWStr marshals the string as zero-terminated UTF-16; the Windows accessors use this
		/// with ids offset by 10000.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinSetUnicodeText(IntPtr p0, int p1, int p2, [In, MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

		/// <summary>
		/// The Do entry point takes a method id, a parameter count and matching arrays of parameter
		/// pointers and sizes, plus a 64-bit result pointer.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int WinDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

		/// <summary>
		/// The same native EvtStr function is imported twice, with ANSI and Unicode string
		/// marshaling; DispatchEvtStr picks between them by option.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr WinEvtStrAnsi(IntPtr p0, int p1, string p2, int p3);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr WinEvtStrUnicode(IntPtr p0, int p1, string p2, int p3);

		// ---------------- imports (dynamic library on linux) ----------------

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr LinuxCreate(SinkCallback p0, IntPtr p1, string p2, int p3);

		/// <summary>
		/// Linux block: same entry points and signatures as the Windows block, bound to the primary
		/// Linux library name.
		/// </summary>
		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxDestroy(IntPtr p0);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxCheckIndex(IntPtr p0, int p1, int p2);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int LinuxGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int LinuxGetIntResult(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetHandle(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe bool LinuxGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetPointer(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetUnicode(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxSetInt(IntPtr p0, int p1, int p2, int p3, int p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxSetIntValue(IntPtr p0, int p1, int p2, int p3, int p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxSetLong(IntPtr p0, int p1, int p2, [In, Out] ref long p3, int p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxSetText(IntPtr p0, int p1, int p2, [In, MarshalAs(UnmanagedType.LPStr)] string p3, int p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxSetUnicodeText(IntPtr p0, int p1, int p2, [In, MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int LinuxDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr LinuxEvtStrAnsi(IntPtr p0, int p1, string p2, int p3);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr LinuxEvtStrUnicode(IntPtr p0, int p1, string p2, int p3);

		// ---------------- imports (dynamic library on linux) ----------------

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr LinuxAltCreate(SinkCallback p0, IntPtr p1, string p2, int p3);

		/// <summary>
		/// Alternate Linux block bound to the second Linux file name; IsLibraryAvailable probes
		/// this block's SetText.
		/// </summary>
		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltDestroy(IntPtr p0);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltCheckIndex(IntPtr p0, int p1, int p2);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int LinuxAltGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int LinuxAltGetIntResult(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxAltGetHandle(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe bool LinuxAltGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxAltGetPointer(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxAltGetUnicode(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr LinuxAltGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltSetInt(IntPtr p0, int p1, int p2, int p3, int p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltSetIntValue(IntPtr p0, int p1, int p2, int p3, int p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltSetLong(IntPtr p0, int p1, int p2, [In, Out] ref long p3, int p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltSetText(IntPtr p0, int p1, int p2, [In, MarshalAs(UnmanagedType.LPStr)] string p3, int p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltSetUnicodeText(IntPtr p0, int p1, int p2, [In, MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int LinuxAltDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr LinuxAltEvtStrAnsi(IntPtr p0, int p1, string p2, int p3);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr LinuxAltEvtStrUnicode(IntPtr p0, int p1, string p2, int p3);

		// ---------------- imports (dynamic library on macos) ----------------

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr MacCreate(SinkCallback p0, IntPtr p1, string p2, int p3);

		/// <summary>
		/// macOS block; same signatures again, bound to the dylib name.
		/// </summary>
		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacDestroy(IntPtr p0);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacCheckIndex(IntPtr p0, int p1, int p2);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int MacGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int MacGetIntResult(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetHandle(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe bool MacGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetPointer(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetUnicode(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr MacGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacSetInt(IntPtr p0, int p1, int p2, int p3, int p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacSetIntValue(IntPtr p0, int p1, int p2, int p3, int p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacSetLong(IntPtr p0, int p1, int p2, [In, Out] ref long p3, int p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacSetText(IntPtr p0, int p1, int p2, [In, MarshalAs(UnmanagedType.LPStr)] string p3, int p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacSetUnicodeText(IntPtr p0, int p1, int p2, [In, MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int MacDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

		[DllImport(MacLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr MacEvtStrAnsi(IntPtr p0, int p1, string p2, int p3);

		[DllImport(MacLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr MacEvtStrUnicode(IntPtr p0, int p1, string p2, int p3);

		// ---------------- imports (static linking only) ----------------

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Create", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr StaticCreate(SinkCallback p0, IntPtr p1, string p2, int p3);

		/// <summary>
		/// Static block: these imports resolve against symbols linked into the application itself.
		/// </summary>
		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Destroy", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticDestroy(IntPtr p0);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_CheckIndex", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticCheckIndex(IntPtr p0, int p1, int p2);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int StaticGetInt(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int StaticGetIntResult(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr StaticGetHandle(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe bool StaticGetBool(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr StaticGetPointer(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr StaticGetUnicode(IntPtr p0, int p1, int p2, int p3, long* p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Get", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe IntPtr StaticGetBuffer(IntPtr p0, int p1, int p2, int* p3, long* p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticSetInt(IntPtr p0, int p1, int p2, int p3, int p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticSetIntValue(IntPtr p0, int p1, int p2, int p3, int p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticSetLong(IntPtr p0, int p1, int p2, [In, Out] ref long p3, int p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticSetBool(IntPtr p0, int p1, int p2, bool p3, int p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticSetText(IntPtr p0, int p1, int p2, [In, MarshalAs(UnmanagedType.LPStr)] string p3, int p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticSetUnicodeText(IntPtr p0, int p1, int p2, [In, MarshalAs(UnmanagedType.LPWStr)] string p3, int p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Set", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticSetHandle(IntPtr p0, int p1, int p2, IntPtr p3, int p4);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_Do", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern unsafe int StaticDo(IntPtr p0, int p1, int p2, IntPtr* p3, int* p4, long* p5);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr StaticEvtStrAnsi(IntPtr p0, int p1, string p2, int p3);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_EvtStr", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr StaticEvtStrUnicode(IntPtr p0, int p1, string p2, int p3);

		// ---------------- errors (dynamic library on windows) ----------------

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinGetLastErrorCode(IntPtr p0);

		/// <summary>
		/// GetLastError returns a pointer to ANSI text, which GetLastErrorText copies into a
		/// managed string.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr WinGetLastError(IntPtr p0);

		/// <summary>
		/// Sets the last-error code and message on the native object; the message is marshaled as
		/// ANSI.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinSetLastError(IntPtr p0, int p1, [In, MarshalAs(UnmanagedType.LPStr)] string p2);

		/// <summary>
		/// Event-error code read by CheckEventError and used as OnNativeCallback's return value.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinGetEventErrorCode(IntPtr p0);

		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr WinGetEventError(IntPtr p0);

		/// <summary>
		/// Event-error setter used by SetEventError; a null message is passed when clearing with
		/// code 0.
		/// </summary>
		[DllImport(WindowsLibrary, EntryPoint="CydaVik_CBProcess_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int WinSetEventError(IntPtr p0, int p1, [In, MarshalAs(UnmanagedType.LPStr)] string p2);

		// ---------------- errors (dynamic library on linux) ----------------

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxGetLastErrorCode(IntPtr p0);

		/// <summary>
		/// Linux error imports, mirroring the Windows error block.
		/// </summary>
		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr LinuxGetLastError(IntPtr p0);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxSetLastError(IntPtr p0, int p1, [In, MarshalAs(UnmanagedType.LPStr)] string p2);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxGetEventErrorCode(IntPtr p0);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr LinuxGetEventError(IntPtr p0);

		[DllImport(LinuxLibrary, EntryPoint="CydaVik_CBProcess_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxSetEventError(IntPtr p0, int p1, [In, MarshalAs(UnmanagedType.LPStr)] string p2);

		// ---------------- errors (dynamic library on linux) ----------------

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltGetLastErrorCode(IntPtr p0);

		/// <summary>
		/// Error imports for the alternate Linux library file.
		/// </summary>
		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr LinuxAltGetLastError(IntPtr p0);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltSetLastError(IntPtr p0, int p1, [In, MarshalAs(UnmanagedType.LPStr)] string p2);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltGetEventErrorCode(IntPtr p0);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr LinuxAltGetEventError(IntPtr p0);

		[DllImport(LinuxAltLibrary, EntryPoint="CydaVik_CBProcess_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int LinuxAltSetEventError(IntPtr p0, int p1, [In, MarshalAs(UnmanagedType.LPStr)] string p2);

		// ---------------- errors (dynamic library on macos) ----------------

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacGetLastErrorCode(IntPtr p0);

		/// <summary>
		/// macOS error imports, mirroring the other blocks.
		/// </summary>
		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr MacGetLastError(IntPtr p0);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacSetLastError(IntPtr p0, int p1, [In, MarshalAs(UnmanagedType.LPStr)] string p2);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacGetEventErrorCode(IntPtr p0);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr MacGetEventError(IntPtr p0);

		[DllImport(MacLibrary, EntryPoint="CydaVik_CBProcess_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int MacSetEventError(IntPtr p0, int p1, [In, MarshalAs(UnmanagedType.LPStr)] string p2);

		// ---------------- errors (static linking only) ----------------

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_GetLastErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticGetLastErrorCode(IntPtr p0);

		/// <summary>
		/// Error imports resolved from symbols linked into the application.
		/// </summary>
		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_GetLastError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr StaticGetLastError(IntPtr p0);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_SetLastErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticSetLastError(IntPtr p0, int p1, [In, MarshalAs(UnmanagedType.LPStr)] string p2);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_GetEventErrorCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticGetEventErrorCode(IntPtr p0);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_GetEventError", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr StaticGetEventError(IntPtr p0);

		[DllImport(StaticLibrary, EntryPoint="CydaVik_CBProcess_SetEventErrorAndCode", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int StaticSetEventError(IntPtr p0, int p1, [In, MarshalAs(UnmanagedType.LPStr)] string p2);

		// ---------------- func ----------------
		public delegate nint CreateProcessDelegate(SinkCallback pSink, nint pContext, string lpOemKey, int opts);

		/// <summary>
		/// Signature shared by both error setters: object pointer, integer code and a message
		/// string.
		/// </summary>
		public delegate int SetErrorDelegate(nint pObj, int code, string message);

		/// <summary>
		/// pcbVal points to an int that the native side can use for the buffer length.
		/// </summary>
		public unsafe delegate nint GetBufferDelegate(nint pObj, int propid, int arridx, int* pcbVal, long* pllIgnore);

		/// <summary>
		/// Returns a pointer to the event-error text, decoded as ANSI by GetEventErrorText.
		/// </summary>
		public delegate nint GetEventErrorDelegate(nint pObj);

		/// <summary>
		/// Returns a pointer to UTF-16 text; callers decode it with PtrToStringUni.
		/// </summary>
		public unsafe delegate nint GetUnicodeDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		/// <summary>
		/// EvtStr takes an event-string pointer, an id, a value and an option; the ANSI and Unicode
		/// delegate types have the same shape.
		/// </summary>
		public delegate nint EvtStrAnsiDelegate(nint pEvtStr, int id, string pVal, int opt);

		/// <summary>
		/// Text setter used with the 10000-offset ids on Windows.
		/// </summary>
		public delegate int SetUnicodeTextDelegate(nint pObj, int propid, int arridx, string val, int cbVal);

		public delegate int GetErrorCodeDelegate(nint pObj);

		/// <summary>
		/// Passing val by reference is what lets SetTimeout hand over a 64-bit value.
		/// </summary>
		public delegate int SetLongDelegate(nint pObj, int propid, int arridx, ref long val, int cbVal);

		public delegate nint EvtStrUnicodeDelegate(nint pEvtStr, int id, string pVal, int opt);

		/// <summary>
		/// Same shape as SetIntDelegate; it is used only for the Limit property.
		/// </summary>
		public delegate int SetIntValueDelegate(nint pObj, int propid, int arridx, int val, int cbVal);

		/// <summary>
		/// Boolean read through the shared Get signature; the last two arguments are unused by
		/// these accessors, so they pass 0 and null.
		/// </summary>
		public unsafe delegate bool GetBoolDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		/// <summary>
		/// Same shape as GetIntDelegate; it is used only for the Limit property.
		/// </summary>
		public unsafe delegate int GetIntResultDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		public delegate int GetEventErrorCodeDelegate(nint pObj);

		/// <summary>
		/// Integer read through the shared Get signature, returning the value directly.
		/// </summary>
		public unsafe delegate int GetIntDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		/// <summary>
		/// ANSI text setter used for the non-Windows ids, the key (8007) and property 8001.
		/// </summary>
		public delegate int SetTextDelegate(nint pObj, int propid, int arridx, string val, int cbVal);

		/// <summary>
		/// The param and cbparam arrays must each hold cparam entries; pllVal receives a 64-bit
		/// result.
		/// </summary>
		public unsafe delegate int DoDelegate(nint pObj, int methid, int cparam, nint* param, int* cbparam, long* pllVal);

		/// <summary>
		/// Destroy takes the object pointer that Create returned.
		/// </summary>
		public delegate int DestroyProcessDelegate(nint pObj);

		/// <summary>
		/// Returns a pointer to ANSI text for the non-Windows text properties and property 8001.
		/// </summary>
		public unsafe delegate nint GetPointerDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllIgnore);

		/// <summary>
		/// CheckIndex takes a property id and an array index, matching the indexed accessors'
		/// arguments.
		/// </summary>
		public delegate int CheckIndexDelegate(nint pObj, int propid, int arridx);

		public delegate int SetIntDelegate(nint pObj, int propid, int arridx, int val, int cbVal);

		public delegate nint GetErrorTextDelegate(nint pObj);

		/// <summary>
		/// pllVal is where the native side writes a 64-bit value, which is how GetTimeout reads
		/// property 9.
		/// </summary>
		public unsafe delegate nint GetHandleDelegate(nint pObj, int propid, int arridx, int iIgnore, long* pllVal);

		/// <summary>
		/// Same shape as SetErrorDelegate, applied to the event-error channel.
		/// </summary>
		public delegate int SetEventErrorDelegate(nint pObj, int code, string message);

		/// <summary>
		/// Passes a pointer-sized value as the property value.
		/// </summary>
		public delegate int SetHandleDelegate(nint pObj, int propid, int arridx, nint val, int cbVal);

		/// <summary>
		/// Boolean setter used by SetActive, SetPaused and SetSuspended.
		/// </summary>
		public delegate int SetBoolDelegate(nint pObj, int propid, int arridx, bool val, int cbVal);

	}
}

/*
 * Connects a native file-system filter core to .NET events. The component builds one core monitor
 * object, gives it itself as the IMonitorEvents sink, and raises one public event for each Fire
 * method the core calls. Each Fire method reads its arguments from an array of pointer-sized slots
 * and fills an event-args object taken from that event's pool. It then runs the handlers, either
 * inline or through the SynchronizationContext in InvokeThrough, writes the result code (and, for
 * one event, a skip flag) back into the slots, and returns the args to the pool. Exceptions a Fire
 * method catches from handlers go to OnError and are stored on the core with SetEventError. The
 * properties and methods forward to the same core object and rethrow its FilterException as
 * CydaVikCbmonitorException.
 */
using callback.CydaVik;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using cbf220X;

namespace callback.CydaVik {

	/// <summary>
	///   The component to interface with an generic filter driver.
	///
	///   <para> The Cbmonitor component installs a filter driver for file system monitoring. The filter driver is generic and will monitor a
	///   set of rules that specify paths on which to apply to the provided events.</para>
	///
	/// </summary>

	[DefaultEvent("OnWorkerThreadTermination")]
	public class Cbmonitor : Component, cbf220X.IMonitorEvents {
		/// <summary>
		/// The core object that every property, method and Fire method works through. It is created
		/// once in the constructor and disposed in MyDispose. Fire methods also read Charset from
		/// it and hand it handler errors through SetEventError.
		/// </summary>
		private cbf220X.FilterMonitor obj;
		/// <summary>
		/// Each event-args type has its own pool. A Fire call takes one instance, fills it, and
		/// gives it back to the pool as soon as it has copied the results into the native slots.
		/// Handlers therefore get an object whose lifetime ends when the Fire method returns.
		/// </summary>
		private CbmonitorAfterFilterAttachToVolumeEventArgsPool cbmonitorAfterFilterAttachToVolumeEventArgsPool = new CbmonitorAfterFilterAttachToVolumeEventArgsPool();
		private CbmonitorAfterFilterDetachFromVolumeEventArgsPool cbmonitorAfterFilterDetachFromVolumeEventArgsPool = new CbmonitorAfterFilterDetachFromVolumeEventArgsPool();
		private CbmonitorBeforeFilterAttachToVolumeEventArgsPool cbmonitorBeforeFilterAttachToVolumeEventArgsPool = new CbmonitorBeforeFilterAttachToVolumeEventArgsPool();
		private CbmonitorErrorEventArgsPool cbmonitorErrorEventArgsPool = new CbmonitorErrorEventArgsPool();
		private CbmonitorFilterStartEventArgsPool cbmonitorFilterStartEventArgsPool = new CbmonitorFilterStartEventArgsPool();
		private CbmonitorFilterStopEventArgsPool cbmonitorFilterStopEventArgsPool = new CbmonitorFilterStopEventArgsPool();
		private CbmonitorNotifyCanFileBeDeletedEventArgsPool cbmonitorNotifyCanFileBeDeletedEventArgsPool = new CbmonitorNotifyCanFileBeDeletedEventArgsPool();
		private CbmonitorNotifyCleanupFileEventArgsPool cbmonitorNotifyCleanupFileEventArgsPool = new CbmonitorNotifyCleanupFileEventArgsPool();
		private CbmonitorNotifyCloseFileEventArgsPool cbmonitorNotifyCloseFileEventArgsPool = new CbmonitorNotifyCloseFileEventArgsPool();
		private CbmonitorNotifyCreateFileEventArgsPool cbmonitorNotifyCreateFileEventArgsPool = new CbmonitorNotifyCreateFileEventArgsPool();
		private CbmonitorNotifyCreateHardLinkEventArgsPool cbmonitorNotifyCreateHardLinkEventArgsPool = new CbmonitorNotifyCreateHardLinkEventArgsPool();
		private CbmonitorNotifyDeleteFileEventArgsPool cbmonitorNotifyDeleteFileEventArgsPool = new CbmonitorNotifyDeleteFileEventArgsPool();
		private CbmonitorNotifyDeleteReparsePointEventArgsPool cbmonitorNotifyDeleteReparsePointEventArgsPool = new CbmonitorNotifyDeleteReparsePointEventArgsPool();
		private CbmonitorNotifyEnumerateDirectoryEventArgsPool cbmonitorNotifyEnumerateDirectoryEventArgsPool = new CbmonitorNotifyEnumerateDirectoryEventArgsPool();
		private CbmonitorNotifyFilterAttachToVolumeEventArgsPool cbmonitorNotifyFilterAttachToVolumeEventArgsPool = new CbmonitorNotifyFilterAttachToVolumeEventArgsPool();
		private CbmonitorNotifyFilterDetachFromVolumeEventArgsPool cbmonitorNotifyFilterDetachFromVolumeEventArgsPool = new CbmonitorNotifyFilterDetachFromVolumeEventArgsPool();
		private CbmonitorNotifyFsctlEventArgsPool cbmonitorNotifyFsctlEventArgsPool = new CbmonitorNotifyFsctlEventArgsPool();
		private CbmonitorNotifyGetFileSecurityEventArgsPool cbmonitorNotifyGetFileSecurityEventArgsPool = new CbmonitorNotifyGetFileSecurityEventArgsPool();
		private CbmonitorNotifyGetFileSizesEventArgsPool cbmonitorNotifyGetFileSizesEventArgsPool = new CbmonitorNotifyGetFileSizesEventArgsPool();
		private CbmonitorNotifyGetReparsePointEventArgsPool cbmonitorNotifyGetReparsePointEventArgsPool = new CbmonitorNotifyGetReparsePointEventArgsPool();
		private CbmonitorNotifyIoctlEventArgsPool cbmonitorNotifyIoctlEventArgsPool = new CbmonitorNotifyIoctlEventArgsPool();
		private CbmonitorNotifyLockEventArgsPool cbmonitorNotifyLockEventArgsPool = new CbmonitorNotifyLockEventArgsPool();
		private CbmonitorNotifyOpenFileEventArgsPool cbmonitorNotifyOpenFileEventArgsPool = new CbmonitorNotifyOpenFileEventArgsPool();
		private CbmonitorNotifyQueryEaEventArgsPool cbmonitorNotifyQueryEaEventArgsPool = new CbmonitorNotifyQueryEaEventArgsPool();
		private CbmonitorNotifyQueryFileInfoEventArgsPool cbmonitorNotifyQueryFileInfoEventArgsPool = new CbmonitorNotifyQueryFileInfoEventArgsPool();
		private CbmonitorNotifyReadFileEventArgsPool cbmonitorNotifyReadFileEventArgsPool = new CbmonitorNotifyReadFileEventArgsPool();
		private CbmonitorNotifyRenameOrMoveFileEventArgsPool cbmonitorNotifyRenameOrMoveFileEventArgsPool = new CbmonitorNotifyRenameOrMoveFileEventArgsPool();
		private CbmonitorNotifySetAllocationSizeEventArgsPool cbmonitorNotifySetAllocationSizeEventArgsPool = new CbmonitorNotifySetAllocationSizeEventArgsPool();
		private CbmonitorNotifySetEaEventArgsPool cbmonitorNotifySetEaEventArgsPool = new CbmonitorNotifySetEaEventArgsPool();
		private CbmonitorNotifySetFileAttributesEventArgsPool cbmonitorNotifySetFileAttributesEventArgsPool = new CbmonitorNotifySetFileAttributesEventArgsPool();
		private CbmonitorNotifySetFileInfoEventArgsPool cbmonitorNotifySetFileInfoEventArgsPool = new CbmonitorNotifySetFileInfoEventArgsPool();
		private CbmonitorNotifySetFileSecurityEventArgsPool cbmonitorNotifySetFileSecurityEventArgsPool = new CbmonitorNotifySetFileSecurityEventArgsPool();
		private CbmonitorNotifySetFileSizeEventArgsPool cbmonitorNotifySetFileSizeEventArgsPool = new CbmonitorNotifySetFileSizeEventArgsPool();
		private CbmonitorNotifySetReparsePointEventArgsPool cbmonitorNotifySetReparsePointEventArgsPool = new CbmonitorNotifySetReparsePointEventArgsPool();
		private CbmonitorNotifyUnlockAllEventArgsPool cbmonitorNotifyUnlockAllEventArgsPool = new CbmonitorNotifyUnlockAllEventArgsPool();
		private CbmonitorNotifyUnlockAllByKeyEventArgsPool cbmonitorNotifyUnlockAllByKeyEventArgsPool = new CbmonitorNotifyUnlockAllByKeyEventArgsPool();
		private CbmonitorNotifyUnlockSingleEventArgsPool cbmonitorNotifyUnlockSingleEventArgsPool = new CbmonitorNotifyUnlockSingleEventArgsPool();
		private CbmonitorNotifyWriteFileEventArgsPool cbmonitorNotifyWriteFileEventArgsPool = new CbmonitorNotifyWriteFileEventArgsPool();
		private CbmonitorWorkerThreadCreationEventArgsPool cbmonitorWorkerThreadCreationEventArgsPool = new CbmonitorWorkerThreadCreationEventArgsPool();
		private CbmonitorWorkerThreadTerminationEventArgsPool cbmonitorWorkerThreadTerminationEventArgsPool = new CbmonitorWorkerThreadTerminationEventArgsPool();

		/// <summary>
		/// Lock object created before the core and passed into it. InvokeEvent locks it and waits
		/// on it while a posted handler runs, so the core and the marshalling code share the same
		/// monitor.
		/// </summary>
		private object syncObj;

		#region Class Initialization and Termination

		/// <summary>
		/// Chains to the full constructor with no container and no run-time key.
		/// </summary>
		public Cbmonitor() : this(null, null) { }

		/// <summary>
		/// Chains to the full constructor with a run-time key and no container.
		/// </summary>
		public Cbmonitor(string rtk) : this(null, rtk) { }

		/// <summary>
		/// Chains to the full constructor with a container and a null run-time key.
		/// </summary>
		public Cbmonitor(System.ComponentModel.IContainer container) : this(container, null) { }

		/// <summary>Component constructor.</summary>
		/// <param name="container">An IContainer to which this component should be added.</param>
		/// <param name="rtk">A run-time key to instantiate the control with.</param>
		public Cbmonitor(System.ComponentModel.IContainer container, string rtk) {
			// This call sits outside the try block, so the component is already in the container
			// before the core is built, even if that construction then fails.
			if (container != null) container.Add(this);
			try {
				// syncObj has to exist before the next line, because the core receives this same
				// instance and InvokeEvent later locks on it.
				syncObj = new object();
				// The core gets this component as its event sink, the shared lock, and the
				// run-time key. The key is null when one of the shorter constructors was used.
				obj = new cbf220X.FilterMonitor(this, syncObj, rtk);
				// Construction errors of the core type are rethrown as the component's error.
				obj.SetProductName("CydaVik");
				obj.SetConfigValue("8678");
				// This and the following setters put the core into the state declared by the
				// DefaultValue attributes of Altitude, FireVolumeEvents, ProcessCachedIORequests,
				// ProcessFailedRequests and Tag. The designer therefore treats those properties as
				// unchanged on a new instance.
				obj.SetAltitude("");
				obj.SetFireVolumeEvents(0);
				obj.SetProcessCachedIORequests(false);
				obj.SetProcessFailedRequests(false);
				// SerializeEvents is set as the raw integer 0, not through the enum, so it takes
				// whichever CbmonitorSerializeEvents member has that underlying value.
				obj.SetSerializeEvents(0);
				obj.SetTag(0L);
			} catch (cbf220X.FilterException ee) {
				// Only FilterException is wrapped here. Any other exception type from the core's
				// constructor or setters passes through unchanged.
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>Runtime License setter.</summary>
		/// <remarks>The license to use at runtime.</remarks>
		[Browsable(false)]
		[Category("CBMonitor")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			get {
				// A null from the core reads back as an empty string, which equals the
				// DefaultValue("") attribute, so an unset license counts as the default.
				return obj.GetRuntimeLicense() ?? "";
			}
			set{
				// The value goes to the core without any check here, and null is passed on as
				// null.
				obj.SetRuntimeLicense(value);
			}
		}

		/// <summary>Information about the component.</summary>
		[ParenthesizePropertyName(true)]
		[DefaultValue("CBFS Filter 2022 - www.vendor.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor("callback.CydaVik.AboutCbmonitorTypeEditor, callback.CydaVik.Design, Version=22.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string About {
			get {
				// Fixed text that never consults the core object, so it can be read even before a
				// license is set.
				return "CBFS Filter 2022 [Build 8678]";
			}
			// The setter discards any value, so assignments from code or the property grid never
			// change what the getter returns.
			set{
			}
		}

		/// <summary>
		/// Disposes the core if it was created. The field is not cleared afterwards, so a second
		/// call reaches the core's Dispose again.
		/// </summary>
		private void MyDispose() {
			if (obj != null) obj.Dispose();
		}

		/// <summary>
		/// base.Dispose runs in finally, so the component still leaves its container and raises
		/// Disposed even when disposing the core throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				this.MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Writes str into a native buffer in the platform's string encoding and returns the amount
		/// written; null or empty text, or a zero destination, returns 0 and writes nothing. With
		/// UTF-8, destLen is a byte capacity, the result is a byte count, and Encoding.GetBytes
		/// throws ArgumentException when the encoded text does not fit. With UTF-16, destLen counts
		/// characters, the buffer must hold destLen*2 bytes, and the result is the character count:
		/// "abc" with destLen 3 writes 6 bytes and returns 3. Neither branch appends a terminator.
		/// </summary>
		private static unsafe int StringToSPTRBuf(String str, IntPtr dest, int destLen) {
			if (String.IsNullOrEmpty(str) || dest == IntPtr.Zero) return 0;

			else if (useUTF8()) {
				fixed (char* sptr = str) {
					return System.Text.Encoding.UTF8.GetBytes(sptr, str.Length, (byte*)dest, destLen);
				}
			}

			else {
				// The length is checked in characters before any byte is written, so a buffer one
				// character short is rejected without being touched, while an exact fit passes.
				if (str.Length > destLen)
					throw new ArgumentException("Cannot marshal string, too large for destination buffer.");

				fixed(char* sptr = str) {
					// The byte limit is destLen*2 because each UTF-16 code unit takes two bytes.
					// The method returns str.Length rather than the byte count from GetBytes, so
					// callers get characters here and bytes in the UTF-8 branch.
					System.Text.Encoding.Unicode.GetBytes(sptr, str.Length, (byte*)dest, destLen * 2);
					return str.Length;
				}
			}
		}
		/// <summary>
		/// Converts a DateTime to file-time ticks, returning 0 for any moment before 1601 instead
		/// of letting ToFileTimeUtc throw. Local values are tested after conversion to UTC, and Utc
		/// or Unspecified values by their own Year. For example, Utc 1600-12-31 gives 0, and Local
		/// 1601-01-01 00:30 in a zone one hour ahead of UTC also gives 0 because it is 1600 in UTC.
		/// Any later value goes to ToFileTimeUtc, which treats Unspecified as UTC.
		/// </summary>
		private static long DateTimeToFileTime(DateTime dttm) {
			return (dttm.Kind == DateTimeKind.Local || dttm.Year < 1601) && (dttm.Kind != DateTimeKind.Local || dttm.ToUniversalTime().Year < 1601) ?
				0 : dttm.ToFileTimeUtc();
		}
		/// <summary>
		/// Cached platform check. It stays null until the first useUTF8 call fills it.
		/// </summary>
		private static bool? USE_UTF8;
		/// <summary>
		/// Fills the cache on first use without a lock. Concurrent first calls all compute and
		/// store the same value, because the platform does not change while the process runs.
		/// </summary>
		private static bool useUTF8() {
			if (USE_UTF8 == null) {
				// Narrow strings off Windows and UTF-16 on Windows, the same rule the core uses.
				USE_UTF8 = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			}
			return USE_UTF8.Value;
		}
		#endregion

		#region Events

		/// <summary>This event fires after the filter attaches to a newly mounted filesystem volume.</summary>
		[Description("This event fires after the filter attaches to a newly mounted filesystem volume.")]
		public event OnAfterFilterAttachToVolumeHandler OnAfterFilterAttachToVolume;
		/// <summary>
		/// Handlers receive this component as sender and a pooled args object whose contents are
		/// copied back only as far as the Fire method below does.
		/// </summary>
		public delegate void OnAfterFilterAttachToVolumeHandler(object sender, CbmonitorAfterFilterAttachToVolumeEventArgs e);
		/// <summary>
		/// Slot 0 holds a pointer to the volume name and slot 1 the result code, which goes in and
		/// out. This method shows the pattern every Fire method below follows: take pooled args,
		/// copy slots in, dispatch, catch handler errors, copy the result back, return the args.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireAfterFilterAttachToVolume(int cparam, IntPtr* param, int* cbparam) {
			// With no subscribers the method returns at once. No args are taken, no strings are
			// marshalled, and every slot, including the result code, keeps the value the native
			// side wrote.
			if (OnAfterFilterAttachToVolume != null) {
				// The instance comes from this event's own pool and must go back to the same pool
				// at the end.
				CbmonitorAfterFilterAttachToVolumeEventArgs e = cbmonitorAfterFilterAttachToVolumeEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				// Strings from the native side are narrow off Windows and UTF-16 on Windows. The
				// choice must match the one StringToSPTRBuf makes when writing strings out.
				e._VolumeName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				// The incoming result code is loaded first, so a handler that never touches
				// ResultCode sends the native value back unchanged.
				e._ResultCode = (int)param[1];
				try {
					// Marshalling happens only when InvokeThrough is set and the current thread is
					// not already running under that same context. A call from a core worker
					// thread with a UI context set goes through InvokeEvent. A call already on
					// that context runs inline, because posting to its own context and then
					// blocking would keep the posted call from ever running.
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnAfterFilterAttachToVolume, e);
					} else {
						OnAfterFilterAttachToVolume(this, e);
					}
				}
				catch (Exception ex) {
					// A handler exception is wrapped with code -1 and a message naming the event,
					// and the original is kept as the inner exception.
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterFilterAttachToVolume event handler: " + ex.Message);
					// OnError subscribers are told first, then the same wrapped error is stored on
					// the core with SetEventError.
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				// This write-back runs after the try block, so even when the handler threw,
				// whatever ResultCode holds at that point reaches the native caller.
				param[1] = (IntPtr)e._ResultCode;

				// The args return to the pool only after the slot has been copied from them.
				// Returning them earlier would let another call reuse the object before its result
				// was read.
				cbmonitorAfterFilterAttachToVolumeEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires after the filter detaches from a filesystem volume.</summary>
		[Description("This event fires after the filter detaches from a filesystem volume.")]
		public event OnAfterFilterDetachFromVolumeHandler OnAfterFilterDetachFromVolume;
		public delegate void OnAfterFilterDetachFromVolumeHandler(object sender, CbmonitorAfterFilterDetachFromVolumeEventArgs e);
		/// <summary>
		/// Same two-slot layout as the attach event: slot 0 is the volume name and slot 1 the
		/// result code, which is the only value written back.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireAfterFilterDetachFromVolume(int cparam, IntPtr* param, int* cbparam) {
			if (OnAfterFilterDetachFromVolume != null) {
				CbmonitorAfterFilterDetachFromVolumeEventArgs e = cbmonitorAfterFilterDetachFromVolumeEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._VolumeName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._ResultCode = (int)param[1];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnAfterFilterDetachFromVolume, e);
					} else {
						OnAfterFilterDetachFromVolume(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterFilterDetachFromVolume event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[1] = (IntPtr)e._ResultCode;

				cbmonitorAfterFilterDetachFromVolumeEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires before the filter attaches to a newly mounted filesystem volume.</summary>
		[Description("This event fires before the filter attaches to a newly mounted filesystem volume.")]
		public event OnBeforeFilterAttachToVolumeHandler OnBeforeFilterAttachToVolume;
		public delegate void OnBeforeFilterAttachToVolumeHandler(object sender, CbmonitorBeforeFilterAttachToVolumeEventArgs e);
		/// <summary>
		/// Slot 0 is the volume name, slot 1 the skip flag and slot 2 the result code. It is the
		/// only Fire method that writes back a value other than the result code: both the skip flag
		/// and the result code return to the native side.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireBeforeFilterAttachToVolume(int cparam, IntPtr* param, int* cbparam) {
			if (OnBeforeFilterAttachToVolume != null) {
				CbmonitorBeforeFilterAttachToVolumeEventArgs e = cbmonitorBeforeFilterAttachToVolumeEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._VolumeName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				// Any nonzero slot value counts as true, not only 1.
				e._SkipVolume = param[1] != IntPtr.Zero;
				e._ResultCode = (int)param[2];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnBeforeFilterAttachToVolume, e);
					} else {
						OnBeforeFilterAttachToVolume(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeFilterAttachToVolume event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				// The flag is normalized to exactly 1 or 0, whatever nonzero value arrived. For
				// example, a handler that sets SkipVolume to true leaves 1 in slot 1.
				param[1] = e._SkipVolume ? (IntPtr)1 : (IntPtr)0;
				param[2] = (IntPtr)e._ResultCode;

				cbmonitorBeforeFilterAttachToVolumeEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires if an unhandled error occurs during an event.</summary>
		[Description("This event fires if an unhandled error occurs during an event.")]
		public event OnErrorHandler OnError;
		public delegate void OnErrorHandler(object sender, CbmonitorErrorEventArgs e);
		/// <summary>
		/// Slot 0 is the error code and slot 1 the description. Nothing is written back, because
		/// these args carry no result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireError(int cparam, IntPtr* param, int* cbparam) {
			if (OnError != null) {
				CbmonitorErrorEventArgs e = cbmonitorErrorEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._ErrorCode = (int)param[0];
				e._Description = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnError, e);
					} else {
						OnError(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					// A failure in an OnError handler is only stored on the core. It is not passed
					// to ReportEventError, which would call the same failing OnError handlers
					// again.
					obj.SetEventError(ce);
				}

				cbmonitorErrorEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires once the filter has attached and filtering has started.</summary>
		[Description("This event fires once the filter has attached and filtering has started.")]
		public event OnFilterStartHandler OnFilterStart;
		public delegate void OnFilterStartHandler(object sender, CbmonitorFilterStartEventArgs e);
		/// <summary>
		/// A single slot carries the result code in and out; no other data is marshalled for this
		/// event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireFilterStart(int cparam, IntPtr* param, int* cbparam) {
			if (OnFilterStart != null) {
				CbmonitorFilterStartEventArgs e = cbmonitorFilterStartEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._ResultCode = (int)param[0];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnFilterStart, e);
					} else {
						OnFilterStart(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the FilterStart event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[0] = (IntPtr)e._ResultCode;

				cbmonitorFilterStartEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires once filtering has stopped and the filter has detached.</summary>
		[Description("This event fires once filtering has stopped and the filter has detached.")]
		public event OnFilterStopHandler OnFilterStop;
		public delegate void OnFilterStopHandler(object sender, CbmonitorFilterStopEventArgs e);
		/// <summary>
		/// Like FireFilterStart, slot 0 is the only slot and holds the result code in both
		/// directions.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireFilterStop(int cparam, IntPtr* param, int* cbparam) {
			if (OnFilterStop != null) {
				CbmonitorFilterStopEventArgs e = cbmonitorFilterStopEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._ResultCode = (int)param[0];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnFilterStop, e);
					} else {
						OnFilterStop(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the FilterStop event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[0] = (IntPtr)e._ResultCode;

				cbmonitorFilterStopEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when the OS marks a file or directory for deletion or removes such a mark.</summary>
		[Description("This event fires when the OS marks a file or directory for deletion or removes such a mark.")]
		public event OnNotifyCanFileBeDeletedHandler OnNotifyCanFileBeDeleted;
		public delegate void OnNotifyCanFileBeDeletedHandler(object sender, CbmonitorNotifyCanFileBeDeletedEventArgs e);
		/// <summary>
		/// Slot 0 is the file name, 1 the request type, 2 the can-delete flag, 3 the status and 4
		/// the result code. CanDelete and Status are copied in but never copied back; only slot 4
		/// returns to the native side.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyCanFileBeDeleted(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyCanFileBeDeleted != null) {
				CbmonitorNotifyCanFileBeDeletedEventArgs e = cbmonitorNotifyCanFileBeDeletedEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._RequestType = (int)param[1];
				// The slot is cast to int before the nonzero test, so any nonzero value becomes
				// true.
				e._CanDelete = (int)param[2] != 0;
				e._Status = (int)param[3];
				e._ResultCode = (int)param[4];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyCanFileBeDeleted, e);
					} else {
						OnNotifyCanFileBeDeleted(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyCanFileBeDeleted event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[4] = (IntPtr)e._ResultCode;

				cbmonitorNotifyCanFileBeDeletedEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory handle has been closed.</summary>
		[Description("This event fires when a file or directory handle has been closed.")]
		public event OnNotifyCleanupFileHandler OnNotifyCleanupFile;
		public delegate void OnNotifyCleanupFileHandler(object sender, CbmonitorNotifyCleanupFileEventArgs e);
		/// <summary>
		/// Slot 0 is the file name and slot 1 the result code; only the result code is returned.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyCleanupFile(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyCleanupFile != null) {
				CbmonitorNotifyCleanupFileEventArgs e = cbmonitorNotifyCleanupFileEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._ResultCode = (int)param[1];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyCleanupFile, e);
					} else {
						OnNotifyCleanupFile(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyCleanupFile event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[1] = (IntPtr)e._ResultCode;

				cbmonitorNotifyCleanupFileEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory has been closed.</summary>
		[Description("This event fires when a file or directory has been closed.")]
		public event OnNotifyCloseFileHandler OnNotifyCloseFile;
		public delegate void OnNotifyCloseFileHandler(object sender, CbmonitorNotifyCloseFileEventArgs e);
		/// <summary>
		/// Same layout as the cleanup event: file name in slot 0 and result code in slot 1.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyCloseFile(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyCloseFile != null) {
				CbmonitorNotifyCloseFileEventArgs e = cbmonitorNotifyCloseFileEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._ResultCode = (int)param[1];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyCloseFile, e);
					} else {
						OnNotifyCloseFile(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyCloseFile event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[1] = (IntPtr)e._ResultCode;

				cbmonitorNotifyCloseFileEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory has been created.</summary>
		[Description("This event fires when a file or directory has been created.")]
		public event OnNotifyCreateFileHandler OnNotifyCreateFile;
		public delegate void OnNotifyCreateFileHandler(object sender, CbmonitorNotifyCreateFileEventArgs e);
		/// <summary>
		/// Eleven slots. Slot 0 is the file name, slots 1 to 6 hold integer values carried directly
		/// in the slot, 7 the security descriptor address, 8 a length, 9 the status and 10 the
		/// result code. Only slot 10 is written back.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyCreateFile(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyCreateFile != null) {
				CbmonitorNotifyCreateFileEventArgs e = cbmonitorNotifyCreateFileEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._ExistingAttributes = (int)param[1];
				e._DesiredAccess = (int)param[2];
				e._Attributes = (int)param[3];
				e._ShareMode = (int)param[4];
				e._Options = (int)param[5];
				e._CreateDisposition = (int)param[6];
				// A zero address becomes IntPtr.Zero, and any other value is handed to the handler
				// as the raw native address. Nothing here copies or bounds-checks the memory
				// behind it.
				e._SecurityDescriptor = (long)param[7] == 0 ? IntPtr.Zero : (IntPtr)param[7];
				e._Length = (int)param[8];
				e._Status = (int)param[9];
				e._ResultCode = (int)param[10];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyCreateFile, e);
					} else {
						OnNotifyCreateFile(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyCreateFile event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[10] = (IntPtr)e._ResultCode;

				cbmonitorNotifyCreateFileEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a hard link has been created.</summary>
		[Description("This event fires when a hard link has been created.")]
		public event OnNotifyCreateHardLinkHandler OnNotifyCreateHardLink;
		public delegate void OnNotifyCreateHardLinkHandler(object sender, CbmonitorNotifyCreateHardLinkEventArgs e);
		/// <summary>
		/// Two strings, the file name in slot 0 and the link name in slot 1, both decoded with the
		/// same platform rule. Slot 2 is the status and slot 3 the result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyCreateHardLink(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyCreateHardLink != null) {
				CbmonitorNotifyCreateHardLinkEventArgs e = cbmonitorNotifyCreateHardLinkEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._LinkName = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);
				e._Status = (int)param[2];
				e._ResultCode = (int)param[3];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyCreateHardLink, e);
					} else {
						OnNotifyCreateHardLink(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyCreateHardLink event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[3] = (IntPtr)e._ResultCode;

				cbmonitorNotifyCreateHardLinkEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory has been deleted.</summary>
		[Description("This event fires when a file or directory has been deleted.")]
		public event OnNotifyDeleteFileHandler OnNotifyDeleteFile;
		public delegate void OnNotifyDeleteFileHandler(object sender, CbmonitorNotifyDeleteFileEventArgs e);
		/// <summary>
		/// There is no status slot: slot 0 is the file name, 1 the request type and 2 the result
		/// code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyDeleteFile(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyDeleteFile != null) {
				CbmonitorNotifyDeleteFileEventArgs e = cbmonitorNotifyDeleteFileEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._RequestType = (int)param[1];
				e._ResultCode = (int)param[2];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyDeleteFile, e);
					} else {
						OnNotifyDeleteFile(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyDeleteFile event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[2] = (IntPtr)e._ResultCode;

				cbmonitorNotifyDeleteFileEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory's reparse point has been deleted.</summary>
		[Description("This event fires when a file or directory's reparse point has been deleted.")]
		public event OnNotifyDeleteReparsePointHandler OnNotifyDeleteReparsePoint;
		public delegate void OnNotifyDeleteReparsePointHandler(object sender, CbmonitorNotifyDeleteReparsePointEventArgs e);
		/// <summary>
		/// Slot 0 is the file name, 1 the status and 2 the result code, which alone goes back.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyDeleteReparsePoint(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyDeleteReparsePoint != null) {
				CbmonitorNotifyDeleteReparsePointEventArgs e = cbmonitorNotifyDeleteReparsePointEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Status = (int)param[1];
				e._ResultCode = (int)param[2];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyDeleteReparsePoint, e);
					} else {
						OnNotifyDeleteReparsePoint(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyDeleteReparsePoint event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[2] = (IntPtr)e._ResultCode;

				cbmonitorNotifyDeleteReparsePointEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a directory entry has been returned during directory enumeration.</summary>
		[Description("This event fires when a directory entry has been returned during directory enumeration.")]
		public event OnNotifyEnumerateDirectoryHandler OnNotifyEnumerateDirectory;
		public delegate void OnNotifyEnumerateDirectoryHandler(object sender, CbmonitorNotifyEnumerateDirectoryEventArgs e);
		/// <summary>
		/// Fourteen slots. Slots 4 to 10 hold addresses of 64-bit values that must be dereferenced,
		/// while slots 1, 2, 11, 12 and 13 carry 32-bit values directly. Slot 0 is the directory
		/// name and slot 3 the entry's file name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyEnumerateDirectory(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyEnumerateDirectory != null) {
				CbmonitorNotifyEnumerateDirectoryEventArgs e = cbmonitorNotifyEnumerateDirectoryEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._DirectoryName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Flags = (int)param[1];
				e._Index = (int)param[2];
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[3]) : Marshal.PtrToStringUni(param[3]);
				// Slot 4 holds the address of a 64-bit file time, not the time itself, so
				// ReadInt64 reads it through the pointer.
				long tempCreationTime = Marshal.ReadInt64(param[4]);
				// Negative times are clamped to 0 because DateTime.FromFileTimeUtc throws for
				// negative input. For example, -1 becomes 0, which reads as 1601-01-01 00:00 UTC.
				if (tempCreationTime<0)
					tempCreationTime = 0;
				e._CreationTime = DateTime.FromFileTimeUtc(tempCreationTime);
				long tempLastAccessTime = Marshal.ReadInt64(param[5]);
				if (tempLastAccessTime<0)
					tempLastAccessTime = 0;
				e._LastAccessTime = DateTime.FromFileTimeUtc(tempLastAccessTime);
				long tempLastWriteTime = Marshal.ReadInt64(param[6]);
				if (tempLastWriteTime<0)
					tempLastWriteTime = 0;
				e._LastWriteTime = DateTime.FromFileTimeUtc(tempLastWriteTime);
				long tempChangeTime = Marshal.ReadInt64(param[7]);
				if (tempChangeTime<0)
					tempChangeTime = 0;
				e._ChangeTime = DateTime.FromFileTimeUtc(tempChangeTime);
				// Size, allocation size and file id are read through their pointers as raw longs
				// with no clamping.
				e._Size = Marshal.ReadInt64(param[8]);
				e._AllocationSize = Marshal.ReadInt64(param[9]);
				e._FileId = Marshal.ReadInt64(param[10]);
				e._Attributes = (int)param[11];
				e._Status = (int)param[12];
				e._ResultCode = (int)param[13];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyEnumerateDirectory, e);
					} else {
						OnNotifyEnumerateDirectory(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyEnumerateDirectory event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				// Only slot 13 goes back, so a handler's changes to names, times or sizes stay in
				// the args object.
				param[13] = (IntPtr)e._ResultCode;

				cbmonitorNotifyEnumerateDirectoryEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when the filter has been attached to a newly mounted filesystem volume.</summary>
		[Description("This event fires when the filter has been attached to a newly mounted filesystem volume.")]
		public event OnNotifyFilterAttachToVolumeHandler OnNotifyFilterAttachToVolume;
		public delegate void OnNotifyFilterAttachToVolumeHandler(object sender, CbmonitorNotifyFilterAttachToVolumeEventArgs e);
		/// <summary>
		/// Same two-slot layout as the other volume events: volume name in slot 0 and result code
		/// in slot 1.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyFilterAttachToVolume(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyFilterAttachToVolume != null) {
				CbmonitorNotifyFilterAttachToVolumeEventArgs e = cbmonitorNotifyFilterAttachToVolumeEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._VolumeName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._ResultCode = (int)param[1];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyFilterAttachToVolume, e);
					} else {
						OnNotifyFilterAttachToVolume(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyFilterAttachToVolume event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[1] = (IntPtr)e._ResultCode;

				cbmonitorNotifyFilterAttachToVolumeEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when the filter has been detached from a filesystem volume.</summary>
		[Description("This event fires when the filter has been detached from a filesystem volume.")]
		public event OnNotifyFilterDetachFromVolumeHandler OnNotifyFilterDetachFromVolume;
		public delegate void OnNotifyFilterDetachFromVolumeHandler(object sender, CbmonitorNotifyFilterDetachFromVolumeEventArgs e);
		/// <summary>
		/// Volume name in slot 0 and result code in slot 1; the result code is the only value
		/// written back.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyFilterDetachFromVolume(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyFilterDetachFromVolume != null) {
				CbmonitorNotifyFilterDetachFromVolumeEventArgs e = cbmonitorNotifyFilterDetachFromVolumeEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._VolumeName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._ResultCode = (int)param[1];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyFilterDetachFromVolume, e);
					} else {
						OnNotifyFilterDetachFromVolume(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyFilterDetachFromVolume event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[1] = (IntPtr)e._ResultCode;

				cbmonitorNotifyFilterDetachFromVolumeEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when an IRP_MJ_FILE_SYSTEM_CONTROL operation has occurred.</summary>
		[Description("This event fires when an IRP_MJ_FILE_SYSTEM_CONTROL operation has occurred.")]
		public event OnNotifyFsctlHandler OnNotifyFsctl;
		public delegate void OnNotifyFsctlHandler(object sender, CbmonitorNotifyFsctlEventArgs e);
		/// <summary>
		/// Slot 0 is the file name, 1 the control code, 2 to 4 the input buffer address, length and
		/// valid-byte count, 5 to 7 the same three for the output buffer, 8 the status and 9 the
		/// result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyFsctl(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyFsctl != null) {
				CbmonitorNotifyFsctlEventArgs e = cbmonitorNotifyFsctlEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._FsControlCode = (int)param[1];
				// Both buffer addresses pass through as raw pointers, and a zero address stays
				// IntPtr.Zero. The lengths and valid-byte counts are copied beside them, and
				// nothing here copies or limits the memory they point to.
				e._InBuffer = (long)param[2] == 0 ? IntPtr.Zero : (IntPtr)param[2];
				e._InBufferLength = (int)param[3];
				e._InBufferValidBytes = (int)param[4];
				e._OutBuffer = (long)param[5] == 0 ? IntPtr.Zero : (IntPtr)param[5];
				e._OutBufferLength = (int)param[6];
				e._OutBufferValidBytes = (int)param[7];
				e._Status = (int)param[8];
				e._ResultCode = (int)param[9];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyFsctl, e);
					} else {
						OnNotifyFsctl(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyFsctl event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[9] = (IntPtr)e._ResultCode;

				cbmonitorNotifyFsctlEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory's security attributes have been retrieved.</summary>
		[Description("This event fires when a file or directory's security attributes have been retrieved.")]
		public event OnNotifyGetFileSecurityHandler OnNotifyGetFileSecurity;
		public delegate void OnNotifyGetFileSecurityHandler(object sender, CbmonitorNotifyGetFileSecurityEventArgs e);
		/// <summary>
		/// Slot 0 is the file name, 1 the security information value, 2 the descriptor address, 3
		/// its length field, 4 the status and 5 the result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyGetFileSecurity(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyGetFileSecurity != null) {
				CbmonitorNotifyGetFileSecurityEventArgs e = cbmonitorNotifyGetFileSecurityEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._SecurityInformation = (int)param[1];
				e._SecurityDescriptor = (long)param[2] == 0 ? IntPtr.Zero : (IntPtr)param[2];
				e._Length = (int)param[3];
				e._Status = (int)param[4];
				e._ResultCode = (int)param[5];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyGetFileSecurity, e);
					} else {
						OnNotifyGetFileSecurity(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyGetFileSecurity event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[5] = (IntPtr)e._ResultCode;

				cbmonitorNotifyGetFileSecurityEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file's size information has been retrieved.</summary>
		[Description("This event fires when a file's size information has been retrieved.")]
		public event OnNotifyGetFileSizesHandler OnNotifyGetFileSizes;
		public delegate void OnNotifyGetFileSizesHandler(object sender, CbmonitorNotifyGetFileSizesEventArgs e);
		/// <summary>
		/// Slots 1 and 2 hold addresses of 64-bit sizes and are dereferenced with ReadInt64. Slot 3
		/// is the status and slot 4 the result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyGetFileSizes(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyGetFileSizes != null) {
				CbmonitorNotifyGetFileSizesEventArgs e = cbmonitorNotifyGetFileSizesEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Size = Marshal.ReadInt64(param[1]);
				e._AllocationSize = Marshal.ReadInt64(param[2]);
				e._Status = (int)param[3];
				e._ResultCode = (int)param[4];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyGetFileSizes, e);
					} else {
						OnNotifyGetFileSizes(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyGetFileSizes event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[4] = (IntPtr)e._ResultCode;

				cbmonitorNotifyGetFileSizesEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory's reparse point information has been retrieved.</summary>
		[Description("This event fires when a file or directory's reparse point information has been retrieved.")]
		public event OnNotifyGetReparsePointHandler OnNotifyGetReparsePoint;
		public delegate void OnNotifyGetReparsePointHandler(object sender, CbmonitorNotifyGetReparsePointEventArgs e);
		/// <summary>
		/// Slot 0 is the file name, 1 the status and 2 the result code; no reparse data is
		/// marshalled for this event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyGetReparsePoint(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyGetReparsePoint != null) {
				CbmonitorNotifyGetReparsePointEventArgs e = cbmonitorNotifyGetReparsePointEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Status = (int)param[1];
				e._ResultCode = (int)param[2];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyGetReparsePoint, e);
					} else {
						OnNotifyGetReparsePoint(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyGetReparsePoint event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[2] = (IntPtr)e._ResultCode;

				cbmonitorNotifyGetReparsePointEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when an IRP_MJ_DEVICE_CONTROL operation has occurred.</summary>
		[Description("This event fires when an IRP_MJ_DEVICE_CONTROL operation has occurred.")]
		public event OnNotifyIoctlHandler OnNotifyIoctl;
		public delegate void OnNotifyIoctlHandler(object sender, CbmonitorNotifyIoctlEventArgs e);
		/// <summary>
		/// Same ten-slot layout as FireNotifyFsctl, with the I/O control code in slot 1 and both
		/// buffers passed as raw addresses.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyIoctl(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyIoctl != null) {
				CbmonitorNotifyIoctlEventArgs e = cbmonitorNotifyIoctlEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._IoControlCode = (int)param[1];
				e._InBuffer = (long)param[2] == 0 ? IntPtr.Zero : (IntPtr)param[2];
				e._InBufferLength = (int)param[3];
				e._InBufferValidBytes = (int)param[4];
				e._OutBuffer = (long)param[5] == 0 ? IntPtr.Zero : (IntPtr)param[5];
				e._OutBufferLength = (int)param[6];
				e._OutBufferValidBytes = (int)param[7];
				e._Status = (int)param[8];
				e._ResultCode = (int)param[9];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyIoctl, e);
					} else {
						OnNotifyIoctl(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyIoctl event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[9] = (IntPtr)e._ResultCode;

				cbmonitorNotifyIoctlEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a range of bytes in a file has been locked.</summary>
		[Description("This event fires when a range of bytes in a file has been locked.")]
		public event OnNotifyLockHandler OnNotifyLock;
		public delegate void OnNotifyLockHandler(object sender, CbmonitorNotifyLockEventArgs e);
		/// <summary>
		/// Offset, length and key in slots 1 to 3 are addresses of 64-bit values. The two flags in
		/// slots 4 and 5 are integers tested for nonzero, slot 6 is the status and slot 7 the
		/// result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyLock(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyLock != null) {
				CbmonitorNotifyLockEventArgs e = cbmonitorNotifyLockEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Offset = Marshal.ReadInt64(param[1]);
				e._Length = Marshal.ReadInt64(param[2]);
				e._Key = Marshal.ReadInt64(param[3]);
				// Both lock flags follow the usual rule: any nonzero value means true.
				e._FailImmediately = (int)param[4] != 0;
				e._ExclusiveLock = (int)param[5] != 0;
				e._Status = (int)param[6];
				e._ResultCode = (int)param[7];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyLock, e);
					} else {
						OnNotifyLock(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyLock event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[7] = (IntPtr)e._ResultCode;

				cbmonitorNotifyLockEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory has been opened.</summary>
		[Description("This event fires when a file or directory has been opened.")]
		public event OnNotifyOpenFileHandler OnNotifyOpenFile;
		public delegate void OnNotifyOpenFileHandler(object sender, CbmonitorNotifyOpenFileEventArgs e);
		/// <summary>
		/// Identical slot layout to FireNotifyCreateFile, with the result code in slot 10 as the
		/// only value written back.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyOpenFile(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyOpenFile != null) {
				CbmonitorNotifyOpenFileEventArgs e = cbmonitorNotifyOpenFileEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._ExistingAttributes = (int)param[1];
				e._DesiredAccess = (int)param[2];
				e._Attributes = (int)param[3];
				e._ShareMode = (int)param[4];
				e._Options = (int)param[5];
				e._CreateDisposition = (int)param[6];
				e._SecurityDescriptor = (long)param[7] == 0 ? IntPtr.Zero : (IntPtr)param[7];
				e._Length = (int)param[8];
				e._Status = (int)param[9];
				e._ResultCode = (int)param[10];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyOpenFile, e);
					} else {
						OnNotifyOpenFile(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyOpenFile event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[10] = (IntPtr)e._ResultCode;

				cbmonitorNotifyOpenFileEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when information about the extended attributes of a file has been retrieved.</summary>
		[Description("This event fires when information about the extended attributes of a file has been retrieved.")]
		public event OnNotifyQueryEaHandler OnNotifyQueryEa;
		public delegate void OnNotifyQueryEaHandler(object sender, CbmonitorNotifyQueryEaEventArgs e);
		/// <summary>
		/// Eleven slots. Buffer and EA-list addresses in slots 1 and 4 pass through raw, their
		/// lengths are in 2 and 5, and slot 6 is the EA index. Flags in 3 and 7 are tested for
		/// nonzero, slot 8 is the returned length, 9 the status and 10 the result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyQueryEa(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyQueryEa != null) {
				CbmonitorNotifyQueryEaEventArgs e = cbmonitorNotifyQueryEaEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Buffer = (long)param[1] == 0 ? IntPtr.Zero : (IntPtr)param[1];
				e._BufferLength = (int)param[2];
				e._ReturnSingleEntry = (int)param[3] != 0;
				e._EaList = (long)param[4] == 0 ? IntPtr.Zero : (IntPtr)param[4];
				e._EaListLength = (int)param[5];
				e._EaIndex = (int)param[6];
				e._RestartScan = (int)param[7] != 0;
				// LengthReturned is copied in for the handler to read but is not written back;
				// only slot 10 is.
				e._LengthReturned = (int)param[8];
				e._Status = (int)param[9];
				e._ResultCode = (int)param[10];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyQueryEa, e);
					} else {
						OnNotifyQueryEa(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyQueryEa event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[10] = (IntPtr)e._ResultCode;

				cbmonitorNotifyQueryEaEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when information about a file or directory has been retrieved.</summary>
		[Description("This event fires when information about a file or directory has been retrieved.")]
		public event OnNotifyQueryFileInfoHandler OnNotifyQueryFileInfo;
		public delegate void OnNotifyQueryFileInfoHandler(object sender, CbmonitorNotifyQueryFileInfoEventArgs e);
		/// <summary>
		/// Slot 0 is the file name, 1 the information class, 2 the buffer address, 3 its length, 4
		/// the valid-byte count, 5 the status and 6 the result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyQueryFileInfo(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyQueryFileInfo != null) {
				CbmonitorNotifyQueryFileInfoEventArgs e = cbmonitorNotifyQueryFileInfoEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._FileInformationClass = (int)param[1];
				e._Buffer = (long)param[2] == 0 ? IntPtr.Zero : (IntPtr)param[2];
				e._BufferLength = (int)param[3];
				e._ValidBytes = (int)param[4];
				e._Status = (int)param[5];
				e._ResultCode = (int)param[6];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyQueryFileInfo, e);
					} else {
						OnNotifyQueryFileInfo(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyQueryFileInfo event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[6] = (IntPtr)e._ResultCode;

				cbmonitorNotifyQueryFileInfoEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when data have been read from a file.</summary>
		[Description("This event fires when data have been read from a file.")]
		public event OnNotifyReadFileHandler OnNotifyReadFile;
		public delegate void OnNotifyReadFileHandler(object sender, CbmonitorNotifyReadFileEventArgs e);
		/// <summary>
		/// The position in slot 1 is the address of a 64-bit value, while the byte counts and
		/// direction in slots 2 to 4 are 32-bit values carried in the slots themselves. Slot 5 is
		/// the status and slot 6 the result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyReadFile(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyReadFile != null) {
				CbmonitorNotifyReadFileEventArgs e = cbmonitorNotifyReadFileEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Position = Marshal.ReadInt64(param[1]);
				e._BytesToRead = (int)param[2];
				e._Direction = (int)param[3];
				e._BytesRead = (int)param[4];
				e._Status = (int)param[5];
				e._ResultCode = (int)param[6];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyReadFile, e);
					} else {
						OnNotifyReadFile(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyReadFile event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[6] = (IntPtr)e._ResultCode;

				cbmonitorNotifyReadFileEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory has been renamed or moved.</summary>
		[Description("This event fires when a file or directory has been renamed or moved.")]
		public event OnNotifyRenameOrMoveFileHandler OnNotifyRenameOrMoveFile;
		public delegate void OnNotifyRenameOrMoveFileHandler(object sender, CbmonitorNotifyRenameOrMoveFileEventArgs e);
		/// <summary>
		/// Both the current name in slot 0 and the new name in slot 1 are decoded, and the status
		/// and result code follow in slots 2 and 3.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyRenameOrMoveFile(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyRenameOrMoveFile != null) {
				CbmonitorNotifyRenameOrMoveFileEventArgs e = cbmonitorNotifyRenameOrMoveFileEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._NewFileName = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);
				e._Status = (int)param[2];
				e._ResultCode = (int)param[3];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyRenameOrMoveFile, e);
					} else {
						OnNotifyRenameOrMoveFile(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyRenameOrMoveFile event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[3] = (IntPtr)e._ResultCode;

				cbmonitorNotifyRenameOrMoveFileEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file's allocation size has been changed.</summary>
		[Description("This event fires when a file's allocation size has been changed.")]
		public event OnNotifySetAllocationSizeHandler OnNotifySetAllocationSize;
		public delegate void OnNotifySetAllocationSizeHandler(object sender, CbmonitorNotifySetAllocationSizeEventArgs e);
		/// <summary>
		/// Slot 1 is the address of the 64-bit allocation size. Slot 2 is the status and slot 3 the
		/// result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifySetAllocationSize(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifySetAllocationSize != null) {
				CbmonitorNotifySetAllocationSizeEventArgs e = cbmonitorNotifySetAllocationSizeEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._AllocationSize = Marshal.ReadInt64(param[1]);
				e._Status = (int)param[2];
				e._ResultCode = (int)param[3];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifySetAllocationSize, e);
					} else {
						OnNotifySetAllocationSize(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifySetAllocationSize event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[3] = (IntPtr)e._ResultCode;

				cbmonitorNotifySetAllocationSizeEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when information about the extended attributes of a file has been changed.</summary>
		[Description("This event fires when information about the extended attributes of a file has been changed.")]
		public event OnNotifySetEaHandler OnNotifySetEa;
		public delegate void OnNotifySetEaHandler(object sender, CbmonitorNotifySetEaEventArgs e);
		/// <summary>
		/// Slot 0 is the file name, 1 the raw EA buffer address, 2 its length, 3 the status and 4
		/// the result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifySetEa(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifySetEa != null) {
				CbmonitorNotifySetEaEventArgs e = cbmonitorNotifySetEaEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Buffer = (long)param[1] == 0 ? IntPtr.Zero : (IntPtr)param[1];
				e._BufferLength = (int)param[2];
				e._Status = (int)param[3];
				e._ResultCode = (int)param[4];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifySetEa, e);
					} else {
						OnNotifySetEa(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifySetEa event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[4] = (IntPtr)e._ResultCode;

				cbmonitorNotifySetEaEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory's attributes or times have been changed.</summary>
		[Description("This event fires when a file or directory's attributes or times have been changed.")]
		public event OnNotifySetFileAttributesHandler OnNotifySetFileAttributes;
		public delegate void OnNotifySetFileAttributesHandler(object sender, CbmonitorNotifySetFileAttributesEventArgs e);
		/// <summary>
		/// The four times in slots 1 to 4 are addresses of 64-bit values, clamped at 0 the same way
		/// as in directory enumeration. Slot 5 is the attributes, 6 the status and 7 the result
		/// code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifySetFileAttributes(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifySetFileAttributes != null) {
				CbmonitorNotifySetFileAttributesEventArgs e = cbmonitorNotifySetFileAttributesEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				long tempCreationTime = Marshal.ReadInt64(param[1]);
				if (tempCreationTime<0)
					tempCreationTime = 0;
				e._CreationTime = DateTime.FromFileTimeUtc(tempCreationTime);
				long tempLastAccessTime = Marshal.ReadInt64(param[2]);
				if (tempLastAccessTime<0)
					tempLastAccessTime = 0;
				e._LastAccessTime = DateTime.FromFileTimeUtc(tempLastAccessTime);
				long tempLastWriteTime = Marshal.ReadInt64(param[3]);
				if (tempLastWriteTime<0)
					tempLastWriteTime = 0;
				e._LastWriteTime = DateTime.FromFileTimeUtc(tempLastWriteTime);
				long tempChangeTime = Marshal.ReadInt64(param[4]);
				if (tempChangeTime<0)
					tempChangeTime = 0;
				e._ChangeTime = DateTime.FromFileTimeUtc(tempChangeTime);
				e._Attributes = (int)param[5];
				e._Status = (int)param[6];
				e._ResultCode = (int)param[7];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifySetFileAttributes, e);
					} else {
						OnNotifySetFileAttributes(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifySetFileAttributes event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[7] = (IntPtr)e._ResultCode;

				cbmonitorNotifySetFileAttributesEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when information about a file or directory has been changed.</summary>
		[Description("This event fires when information about a file or directory has been changed.")]
		public event OnNotifySetFileInfoHandler OnNotifySetFileInfo;
		public delegate void OnNotifySetFileInfoHandler(object sender, CbmonitorNotifySetFileInfoEventArgs e);
		/// <summary>
		/// Same seven-slot layout as FireNotifyQueryFileInfo, with the buffer address passed
		/// through raw.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifySetFileInfo(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifySetFileInfo != null) {
				CbmonitorNotifySetFileInfoEventArgs e = cbmonitorNotifySetFileInfoEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._FileInformationClass = (int)param[1];
				e._Buffer = (long)param[2] == 0 ? IntPtr.Zero : (IntPtr)param[2];
				e._BufferLength = (int)param[3];
				e._ValidBytes = (int)param[4];
				e._Status = (int)param[5];
				e._ResultCode = (int)param[6];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifySetFileInfo, e);
					} else {
						OnNotifySetFileInfo(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifySetFileInfo event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[6] = (IntPtr)e._ResultCode;

				cbmonitorNotifySetFileInfoEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory's security attributes have been changed.</summary>
		[Description("This event fires when a file or directory's security attributes have been changed.")]
		public event OnNotifySetFileSecurityHandler OnNotifySetFileSecurity;
		public delegate void OnNotifySetFileSecurityHandler(object sender, CbmonitorNotifySetFileSecurityEventArgs e);
		/// <summary>
		/// Same six-slot layout as FireNotifyGetFileSecurity, with the descriptor address passed
		/// through raw.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifySetFileSecurity(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifySetFileSecurity != null) {
				CbmonitorNotifySetFileSecurityEventArgs e = cbmonitorNotifySetFileSecurityEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._SecurityInformation = (int)param[1];
				e._SecurityDescriptor = (long)param[2] == 0 ? IntPtr.Zero : (IntPtr)param[2];
				e._Length = (int)param[3];
				e._Status = (int)param[4];
				e._ResultCode = (int)param[5];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifySetFileSecurity, e);
					} else {
						OnNotifySetFileSecurity(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifySetFileSecurity event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[5] = (IntPtr)e._ResultCode;

				cbmonitorNotifySetFileSecurityEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file has been resized.</summary>
		[Description("This event fires when a file has been resized.")]
		public event OnNotifySetFileSizeHandler OnNotifySetFileSize;
		public delegate void OnNotifySetFileSizeHandler(object sender, CbmonitorNotifySetFileSizeEventArgs e);
		/// <summary>
		/// Slot 1 is the address of the 64-bit new size. Slot 2 is the status and slot 3 the result
		/// code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifySetFileSize(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifySetFileSize != null) {
				CbmonitorNotifySetFileSizeEventArgs e = cbmonitorNotifySetFileSizeEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Size = Marshal.ReadInt64(param[1]);
				e._Status = (int)param[2];
				e._ResultCode = (int)param[3];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifySetFileSize, e);
					} else {
						OnNotifySetFileSize(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifySetFileSize event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[3] = (IntPtr)e._ResultCode;

				cbmonitorNotifySetFileSizeEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a file or directory's reparse point has been created or updated.</summary>
		[Description("This event fires when a file or directory's reparse point has been created or updated.")]
		public event OnNotifySetReparsePointHandler OnNotifySetReparsePoint;
		public delegate void OnNotifySetReparsePointHandler(object sender, CbmonitorNotifySetReparsePointEventArgs e);
		/// <summary>
		/// The reparse tag in slot 1 is read through its pointer as a full 64-bit value. Slot 2 is
		/// the status and slot 3 the result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifySetReparsePoint(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifySetReparsePoint != null) {
				CbmonitorNotifySetReparsePointEventArgs e = cbmonitorNotifySetReparsePointEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._ReparseTag = Marshal.ReadInt64(param[1]);
				e._Status = (int)param[2];
				e._ResultCode = (int)param[3];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifySetReparsePoint, e);
					} else {
						OnNotifySetReparsePoint(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifySetReparsePoint event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[3] = (IntPtr)e._ResultCode;

				cbmonitorNotifySetReparsePointEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when all locked byte ranges in a file have been unlocked.</summary>
		[Description("This event fires when all locked byte ranges in a file have been unlocked.")]
		public event OnNotifyUnlockAllHandler OnNotifyUnlockAll;
		public delegate void OnNotifyUnlockAllHandler(object sender, CbmonitorNotifyUnlockAllEventArgs e);
		/// <summary>
		/// Slot 0 is the file name, 1 the status and 2 the result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyUnlockAll(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyUnlockAll != null) {
				CbmonitorNotifyUnlockAllEventArgs e = cbmonitorNotifyUnlockAllEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Status = (int)param[1];
				e._ResultCode = (int)param[2];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyUnlockAll, e);
					} else {
						OnNotifyUnlockAll(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyUnlockAll event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[2] = (IntPtr)e._ResultCode;

				cbmonitorNotifyUnlockAllEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when all locked byte ranges in a file, associated with a particular key, have been unlocked.</summary>
		[Description("This event fires when all locked byte ranges in a file, associated with a particular key, have been unlocked.")]
		public event OnNotifyUnlockAllByKeyHandler OnNotifyUnlockAllByKey;
		public delegate void OnNotifyUnlockAllByKeyHandler(object sender, CbmonitorNotifyUnlockAllByKeyEventArgs e);
		/// <summary>
		/// The key in slot 1 is the address of a 64-bit value. Slot 2 is the status and slot 3 the
		/// result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyUnlockAllByKey(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyUnlockAllByKey != null) {
				CbmonitorNotifyUnlockAllByKeyEventArgs e = cbmonitorNotifyUnlockAllByKeyEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Key = Marshal.ReadInt64(param[1]);
				e._Status = (int)param[2];
				e._ResultCode = (int)param[3];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyUnlockAllByKey, e);
					} else {
						OnNotifyUnlockAllByKey(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyUnlockAllByKey event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[3] = (IntPtr)e._ResultCode;

				cbmonitorNotifyUnlockAllByKeyEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when a particular locked byte range in a file has been unlocked.</summary>
		[Description("This event fires when a particular locked byte range in a file has been unlocked.")]
		public event OnNotifyUnlockSingleHandler OnNotifyUnlockSingle;
		public delegate void OnNotifyUnlockSingleHandler(object sender, CbmonitorNotifyUnlockSingleEventArgs e);
		/// <summary>
		/// Offset, length and key in slots 1 to 3 are addresses of 64-bit values. Slot 4 is the
		/// status and slot 5 the result code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyUnlockSingle(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyUnlockSingle != null) {
				CbmonitorNotifyUnlockSingleEventArgs e = cbmonitorNotifyUnlockSingleEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Offset = Marshal.ReadInt64(param[1]);
				e._Length = Marshal.ReadInt64(param[2]);
				e._Key = Marshal.ReadInt64(param[3]);
				e._Status = (int)param[4];
				e._ResultCode = (int)param[5];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyUnlockSingle, e);
					} else {
						OnNotifyUnlockSingle(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyUnlockSingle event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[5] = (IntPtr)e._ResultCode;

				cbmonitorNotifyUnlockSingleEventArgsPool.Return(e);
			}
		}

		/// <summary>This event fires when data have been written to a file.</summary>
		[Description("This event fires when data have been written to a file.")]
		public event OnNotifyWriteFileHandler OnNotifyWriteFile;
		public delegate void OnNotifyWriteFileHandler(object sender, CbmonitorNotifyWriteFileEventArgs e);
		/// <summary>
		/// Mirrors FireNotifyReadFile: a 64-bit position behind slot 1, 32-bit counts and direction
		/// in slots 2 to 4, status in 5 and result code in 6.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireNotifyWriteFile(int cparam, IntPtr* param, int* cbparam) {
			if (OnNotifyWriteFile != null) {
				CbmonitorNotifyWriteFileEventArgs e = cbmonitorNotifyWriteFileEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				e._Position = Marshal.ReadInt64(param[1]);
				e._BytesToWrite = (int)param[2];
				e._Direction = (int)param[3];
				e._BytesWritten = (int)param[4];
				e._Status = (int)param[5];
				e._ResultCode = (int)param[6];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnNotifyWriteFile, e);
					} else {
						OnNotifyWriteFile(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyWriteFile event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[6] = (IntPtr)e._ResultCode;

				cbmonitorNotifyWriteFileEventArgsPool.Return(e);
			}
		}

		/// <summary>Fires just after a new worker thread is created.</summary>
		[Description("Fires just after a new worker thread is created.")]
		public event OnWorkerThreadCreationHandler OnWorkerThreadCreation;
		public delegate void OnWorkerThreadCreationHandler(object sender, CbmonitorWorkerThreadCreationEventArgs e);
		/// <summary>
		/// Slot 0 carries the result code in and out; no other data is marshalled.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireWorkerThreadCreation(int cparam, IntPtr* param, int* cbparam) {
			if (OnWorkerThreadCreation != null) {
				CbmonitorWorkerThreadCreationEventArgs e = cbmonitorWorkerThreadCreationEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				e._ResultCode = (int)param[0];
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnWorkerThreadCreation, e);
					} else {
						OnWorkerThreadCreation(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the WorkerThreadCreation event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				param[0] = (IntPtr)e._ResultCode;

				cbmonitorWorkerThreadCreationEventArgsPool.Return(e);
			}
		}

		/// <summary>Fires just before a worker thread is terminated.</summary>
		[Description("Fires just before a worker thread is terminated.")]
		public event OnWorkerThreadTerminationHandler OnWorkerThreadTermination;
		public delegate void OnWorkerThreadTerminationHandler(object sender, CbmonitorWorkerThreadTerminationEventArgs e);
		/// <summary>
		/// No slot is read or written. Handlers receive only the charset, and nothing they set
		/// returns to the native side.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireWorkerThreadTermination(int cparam, IntPtr* param, int* cbparam) {
			if (OnWorkerThreadTermination != null) {
				CbmonitorWorkerThreadTerminationEventArgs e = cbmonitorWorkerThreadTerminationEventArgsPool.Take();

				e.Charset = obj.GetCharset();
				try {
					if (invoker != null && !object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(OnWorkerThreadTermination, e);
					} else {
						OnWorkerThreadTermination(this, e);
					}
				}
				catch (Exception ex) {
					cbf220X.FilterException ce = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the WorkerThreadTermination event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}

				cbmonitorWorkerThreadTerminationEventArgsPool.Return(e);
			}
		}
		/// <summary>
		/// Builds a fresh args object, not one from the pool, from the wrapped error's code and
		/// description. It calls OnError directly on the current thread, bypassing InvokeThrough.
		/// Exceptions from those handlers are swallowed so the caller can go on to SetEventError.
		/// </summary>
		private void ReportEventError(cbf220X.FilterException ce) {
			if (OnError != null) {
				CbmonitorErrorEventArgs e = new CbmonitorErrorEventArgs();
				e._ErrorCode = ce.GetCode();
				e._Description = ce.GetDescription();
				try {
					OnError(this, e);
				} catch (Exception) {
					// The caller still stores the original error through SetEventError.
				}
			}
		}
		/// <summary>
		/// With this left null, every event runs inline on whatever thread the core calls the Fire
		/// method from.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Threading.SynchronizationContext InvokeThrough {
			get{ return invoker; }
			set{ invoker = value; }
		}
		/// <summary>
		/// Backing field, read on every Fire call without a lock, so a change takes effect for the
		/// next event that checks it.
		/// </summary>
		private System.Threading.SynchronizationContext invoker;
		/// <summary>
		/// Posts the handler call to the invoker context and blocks until it has run. The whole
		/// exchange happens under lock(syncObj), so only one marshalled call per component is in
		/// progress and other worker threads queue on the lock. A handler exception is raised by
		/// DynamicInvoke on the context's thread, wrapped in TargetInvocationException, and never
		/// reaches the catch block in the Fire method that called here.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock(syncObj) {
				bool finished = false;
				// SynchronizationContext.Post returns without waiting, so the loop below is what
				// makes the call synchronous for the waiting thread.
				invoker.Post(delegate(object obj) {
					try {
						// DynamicInvoke calls every subscriber in the delegate's invocation list
						// with this component as sender and the same args object.
						onEventDelegate.DynamicInvoke(new object[]{this, onEventArgs});
					} finally {
						// The flag is set in finally, so a throwing handler still releases the
						// waiting thread.
						finished = true;
					}
				}, null);
				// Calls NativeSyncHelper.Wait on syncObj with 10 until the flag flips. There is no
				// overall timeout: the loop ends only once the posted delegate has run.
				while(!finished) {
					cbf220X.NativeSyncHelper.Wait(syncObj, 10);
				}
			}
		}

		#endregion
		#region Properties

		/// <summary>This property notes whether the component is active and processing requests.</summary>
		[Browsable(false)]
		[Category("CBMonitor")]
		[Description("This property notes whether the component is active and processing requests.")]
		[DefaultValue(false)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Active {
			// A state query answered by the core each time it is read; nothing is cached here.
			get {
				try {
					// Every property and method below translates core exceptions into
					// CydaVikCbmonitorException, so callers see a single public exception type.
					return obj.GetActive();
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
		}

		/// <summary>This property specifies the altitude the component's system driver should use .</summary>
		[Browsable(true)]
		[Category("CBMonitor")]
		[Description("This property specifies the altitude the component's system driver should use .")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Altitude {
			// Read straight from the core; the constructor starts it at an empty string.
			get {
				try {
					return obj.GetAltitude();
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
			// The value is not checked here, and any rejection comes back from the core as a
			// wrapped exception.
			set {
				try {
					obj.SetAltitude(value);
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
		}

		/// <summary>This property includes a collection of filter rules.</summary>
		[Browsable(false)]
		[Category("CBMonitor")]
		[Description("This property includes a collection of filter rules.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FileFilterRuleList FilterRules {
			// Each read wraps the core's current rule collection in a new FileFilterRuleList, so
			// two reads return two distinct wrapper objects.
			get {
				try {
					return new FileFilterRuleList(obj.GetFilterRules(), true);
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
		}

		/// <summary>This property specifies the events that should be fired when a filesystem volume is mounted to or unmounted from the system.</summary>
		[Browsable(true)]
		[Category("CBMonitor")]
		[Description("This property specifies the events that should be fired when a filesystem volume is mounted to or unmounted from the system.")]
		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int FireVolumeEvents {
			// A plain integer passed through in both directions; the constructor sets it to 0.
			get {
				try {
					return obj.GetFireVolumeEvents();
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
			// No range check is made here; whatever the core accepts is stored.
			set {
				try {
					obj.SetFireVolumeEvents(value);
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
		}

		/// <summary>This property includes a collection of passthrough rules.</summary>
		[Browsable(false)]
		[Category("CBMonitor")]
		[Description("This property includes a collection of passthrough rules.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FilePassthroughRuleList PassthroughRules {
			// Like FilterRules, each read returns a new FilePassthroughRuleList around what the
			// core reports.
			get {
				try {
					return new FilePassthroughRuleList(obj.GetPassthroughRules(), true);
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
		}

		/// <summary>This property specifies whether cached file read/write requests should be processed.</summary>
		[Browsable(true)]
		[Category("CBMonitor")]
		[Description("This property specifies whether cached file read/write requests should be processed.")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ProcessCachedIORequests {
			// A boolean held by the core; the constructor sets it to false.
			get {
				try {
					return obj.GetProcessCachedIORequests();
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
			set {
				try {
					obj.SetProcessCachedIORequests(value);
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
		}

		/// <summary>This property specifies whether failed requests should be processed.</summary>
		[Browsable(true)]
		[Category("CBMonitor")]
		[Description("This property specifies whether failed requests should be processed.")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ProcessFailedRequests {
			// A boolean held by the core; the constructor sets it to false.
			get {
				try {
					return obj.GetProcessFailedRequests();
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
			set {
				try {
					obj.SetProcessFailedRequests(value);
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
		}

		/// <summary>Whether events should be fired on a single worker thread, or many.</summary>
		[Browsable(true)]
		[Category("CBMonitor")]
		[Description("Whether events should be fired on a single worker thread, or many.")]
		[DefaultValue(CbmonitorSerializeEvents.seOnMultipleThreads)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CbmonitorSerializeEvents SerializeEvents {
			get {
				try {
					// The core's integer is cast without a range check, so a value the enum does
					// not define comes through as a numeric enum value.
					return (CbmonitorSerializeEvents)obj.GetSerializeEvents();
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
			set {
				try {
					// Only the enum's underlying integer reaches the core.
					obj.SetSerializeEvents((int)value);
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
		}

		/// <summary>This property stores application-defined data specific to a particular instance of the component.</summary>
		[Browsable(true)]
		[Category("CBMonitor")]
		[Description("This property stores application-defined data specific to a particular instance of the component.")]
		[DefaultValue(0L)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public long Tag {
			// The value lives in the core, not in this class. The constructor zeroes it and
			// nothing here reads it for its own use.
			get {
				try {
					return obj.GetTag();
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
			// Any long is accepted and forwarded.
			set {
				try {
					obj.SetTag(value);
				} catch (cbf220X.FilterException ee) {
					throw new CydaVikCbmonitorException(ee);
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the core's boolean as is. Like every method below, it turns a FilterException
		/// into CydaVikCbmonitorException and lets other exceptions through.
		/// </summary>
		public bool AddFilterRule(string mask, long notifyFlags) {
			try {
				return obj.AddFilterRule(mask, notifyFlags);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Forwards all seven arguments to the core in the same order, unchanged.
		/// </summary>
		public bool AddFilterRuleEx(string mask, string eaName, long notifyFlags, long minSize, long maxSize, long includedAttributes, long excludedAttributes) {
			try {
				return obj.AddFilterRuleEx(mask, eaName, notifyFlags, minSize, maxSize, includedAttributes, excludedAttributes);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Counterpart of AddFilterRule for the passthrough collection, with the same mask and
		/// flags arguments and the core's boolean result.
		/// </summary>
		public bool AddPassthroughRule(string mask, long notifyFlags) {
			try {
				return obj.AddPassthroughRule(mask, notifyFlags);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Forwards the same seven arguments as AddFilterRuleEx, in the same order, to the
		/// passthrough side of the core.
		/// </summary>
		public bool AddPassthroughRuleEx(string mask, string eaName, long notifyFlags, long minSize, long maxSize, long includedAttributes, long excludedAttributes) {
			try {
				return obj.AddPassthroughRuleEx(mask, eaName, notifyFlags, minSize, maxSize, includedAttributes, excludedAttributes);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Hands the configuration string to the core and returns whatever string comes back.
		/// </summary>
		public string Config(string configurationString) {
			try {
				return obj.Config(configurationString);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Returns the core's result without inspecting it.
		/// </summary>
		public bool DeleteAllFilterRules() {
			try {
				return obj.DeleteAllFilterRules();
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Returns the core's result without inspecting it.
		/// </summary>
		public bool DeleteAllPassthroughRules() {
			try {
				return obj.DeleteAllPassthroughRules();
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// The rule is identified to the core by mask and notify flags together.
		/// </summary>
		public bool DeleteFilterRule(string mask, long notifyFlags) {
			try {
				return obj.DeleteFilterRule(mask, notifyFlags);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// The rule is identified to the core by mask and notify flags together.
		/// </summary>
		public bool DeletePassthroughRule(string mask, long notifyFlags) {
			try {
				return obj.DeletePassthroughRule(mask, notifyFlags);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// The match is computed by the core; the case flag is passed through unchanged.
		/// </summary>
		public bool FileMatchesMask(string mask, string fileName, bool caseSensitive) {
			try {
				return obj.FileMatchesMask(mask, fileName, caseSensitive);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// The path is converted by the core, and its string is returned as is.
		/// </summary>
		public string GetDOSPathName(string NTPath) {
			try {
				return obj.GetDOSPathName(NTPath);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// The product GUID is passed through, and the core's integer is returned unchanged.
		/// </summary>
		public int GetDriverStatus(string productGUID) {
			try {
				return obj.GetDriverStatus(productGUID);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Returns the core's 64-bit value for the given product GUID without decoding it.
		/// </summary>
		public long GetDriverVersion(string productGUID) {
			try {
				return obj.GetDriverVersion(productGUID);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Takes no arguments and returns the core's string as is.
		/// </summary>
		public string GetEventFilename() {
			try {
				return obj.GetEventFilename();
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// The reverse of GetDOSPathName; the conversion is done by the core.
		/// </summary>
		public string GetNTPathName(string DOSPath) {
			try {
				return obj.GetNTPathName(DOSPath);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Returns the DateTime produced by the core, with whatever Kind it carries.
		/// </summary>
		public DateTime GetOperationTime() {
			try {
				return obj.GetOperationTime();
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Returns the core's integer without interpretation.
		/// </summary>
		public int GetOriginatorProcessId() {
			try {
				return obj.GetOriginatorProcessId();
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Returns the core's string without interpretation.
		/// </summary>
		public string GetOriginatorProcessName() {
			try {
				return obj.GetOriginatorProcessName();
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Returns the core's integer without interpretation.
		/// </summary>
		public int GetOriginatorThreadId() {
			try {
				return obj.GetOriginatorThreadId();
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Both ref parameters are passed by reference to the core, so values it assigns to the
		/// share name and buffer size reach the caller. The buffer itself is the caller's memory,
		/// passed as a raw address.
		/// </summary>
		public void GetRemoteAccessInformation(ref string shareName, IntPtr clientSocketAddressBuffer, ref int clientSocketAddressBufferSize) {
			try {
				obj.GetRemoteAccessInformation(ref shareName, clientSocketAddressBuffer, ref clientSocketAddressBufferSize);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Takes no arguments and returns the core's string as is.
		/// </summary>
		public string GetVolumeGUID() {
			try {
				return obj.GetVolumeGUID();
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Returns nothing; failures surface only as a wrapped exception.
		/// </summary>
		public void Initialize(string productGUID) {
			try {
				obj.Initialize(productGUID);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// All five arguments go to the core unchanged, and its boolean is returned.
		/// </summary>
		public bool Install(string cabFileName, string productGUID, string pathToInstall, string altitude, int flags) {
			try {
				return obj.Install(cabFileName, productGUID, pathToInstall, altitude, flags);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Returns the core's mapping of the status value as is.
		/// </summary>
		public int NtStatusToWin32Error(int status) {
			try {
				return obj.NtStatusToWin32Error(status);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// The prompt, timeout and both flags go to the core unchanged, and its boolean is
		/// returned.
		/// </summary>
		public bool ShutdownSystem(string shutdownPrompt, int timeout, bool forceCloseApps, bool reboot) {
			try {
				return obj.ShutdownSystem(shutdownPrompt, timeout, forceCloseApps, reboot);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Returns nothing; a failure to start surfaces only as a wrapped exception.
		/// </summary>
		public void StartFilter() {
			try {
				obj.StartFilter();
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// The boolean argument is forwarded unchanged, and failures surface as a wrapped
		/// exception.
		/// </summary>
		public void StopFilter(bool reserved) {
			try {
				obj.StopFilter(reserved);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		/// <summary>
		/// Uses the same pattern as Install: four arguments forwarded unchanged, with the core's
		/// boolean returned.
		/// </summary>
		public bool Uninstall(string cabFileName, string productGUID, string installedPath, int flags) {
			try {
				return obj.Uninstall(cabFileName, productGUID, installedPath, flags);
			} catch (cbf220X.FilterException ee) {
				throw new CydaVikCbmonitorException(ee);
			}
		}

		#endregion
	}
}

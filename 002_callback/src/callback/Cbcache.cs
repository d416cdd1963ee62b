using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.ComponentModel;
using App.Forwarding;

namespace callback {
namespace TorbeLor {
	///<summary>
	///<p>This component caches local copies of files on behalf of other systems and software.</p>
	///
	///<p>Most functionality is contained in this component's methods, which allow you to interact with the file cache.
	///The events are used primarily for flushing and purging files from the cache, but are also used for
	///operation logging and to monitor the cache's status and operation. The properties of this component are
	///typically used to manage the cache's behavior as a whole.</p>
	///</summary>
	[DefaultEvent("OnWriteData")]
	[LicenseProviderAttribute(typeof(CbcacheExtraValues))]
	public class Cbcache:System.ComponentModel.Component, IEventSink {
		private CacheClient obj;

		private object syncObj;
		private System.ComponentModel.License lob;
		private static bool? USE_UTF8;

		/// <summary>
		/// Create a new Cbcache object.
		/// </summary>
		public Cbcache()
			:this((System.ComponentModel.IContainer) null, (System.String) null) {
		}

		/// <summary>
		/// Create a new Cbcache object.
		/// </summary>
		public Cbcache(System.String rtk)
			:this((System.ComponentModel.IContainer) null, rtk) {
		}

		/// <summary>
		/// Create a new Cbcache object.
		/// </summary>
		public Cbcache(System.ComponentModel.IContainer container)
			:this(container, (System.String) null) {
		}

		/// <summary>
		/// BeforeFlush Event List
		/// </summary>
		private CbcacheBeforeFlushEventArgsPool cbcacheBeforeFlushEventArgsPool = new CbcacheBeforeFlushEventArgsPool();
		/// <summary>
		/// BeforePurge Event List
		/// </summary>
		private CbcacheBeforePurgeEventArgsPool cbcacheBeforePurgeEventArgsPool = new CbcacheBeforePurgeEventArgsPool();
		/// <summary>
		/// EndCleanup Event List
		/// </summary>
		private CbcacheEndCleanupEventArgsPool cbcacheEndCleanupEventArgsPool = new CbcacheEndCleanupEventArgsPool();
		/// <summary>
		/// Error Event List
		/// </summary>
		private CbcacheErrorEventArgsPool cbcacheErrorEventArgsPool = new CbcacheErrorEventArgsPool();
		/// <summary>
		/// Log Event List
		/// </summary>
		private CbcacheLogEventArgsPool cbcacheLogEventArgsPool = new CbcacheLogEventArgsPool();
		/// <summary>
		/// Progress Event List
		/// </summary>
		private CbcacheProgressEventArgsPool cbcacheProgressEventArgsPool = new CbcacheProgressEventArgsPool();
		/// <summary>
		/// ReadData Event List
		/// </summary>
		private CbcacheReadDataEventArgsPool cbcacheReadDataEventArgsPool = new CbcacheReadDataEventArgsPool();
		/// <summary>
		/// StartCleanup Event List
		/// </summary>
		private CbcacheStartCleanupEventArgsPool cbcacheStartCleanupEventArgsPool = new CbcacheStartCleanupEventArgsPool();
		/// <summary>
		/// Status Event List
		/// </summary>
		private CbcacheStatusEventArgsPool cbcacheStatusEventArgsPool = new CbcacheStatusEventArgsPool();
		/// <summary>
		/// WriteData Event List
		/// </summary>
		private CbcacheWriteDataEventArgsPool cbcacheWriteDataEventArgsPool = new CbcacheWriteDataEventArgsPool();

		/// <summary>
		/// Create a new Cbcache object.
		/// </summary>
		public Cbcache(System.ComponentModel.IContainer container, System.String rtk) {
			// Registration with the container happens first, so the component is disposed along
			// with its container even if the native setup below fails.
			if(container != null)
				container.Add(this);
			try {
				// The same lock object is given to the native client and used by InvokeEvent, so
				// both share one monitor.
				syncObj = new object();
				obj = new CacheClient(this, syncObj, rtk);
				obj.SetComponentName("TorbeLor");
				obj.SetRevision("8971");

				// These writes push the defaults that the matching properties advertise through
				// DefaultValue, for example FlushAfterTime 30, PurgeAfterTime 2592000 (30 days ×
				// 86400 s) and block sizes 1048576 (1 MiB). Keep each value here in step with its
				// attribute.
				obj.WriteFlag2((bool)true);
				obj.WriteString3((System.String)"");
				obj.WriteString4((System.String)"");
				obj.WriteInt5((System.Int32) 0);
				obj.WriteFlag6((bool)false);
				obj.WriteInt7((System.Int32) 30);
				obj.WriteInt8((System.Int32) 1);
				obj.WriteInt9((System.Int32) 30);
				obj.WriteInt10((System.Int32) 2);
				obj.WriteInt64_12((System.Int64) 0L);
				obj.WriteInt13((System.Int32) 0);
				obj.WriteFlag14((bool)false);
				obj.WriteInt15((System.Int32) 30);
				obj.WriteInt16((System.Int32) 2592000);
				obj.WriteInt17((System.Int32) 3);
				obj.WriteInt18((System.Int32) 1048576);
				obj.WriteInt19((System.Int32) 1048);
				obj.WriteInt20((System.Int32) 51);
				obj.WriteInt21((System.Int32) 3);
				obj.WriteInt64_28((System.Int64) 0L);
				obj.WriteInt29((System.Int32) 1048576);
				obj.WriteInt30((System.Int32) 9256);

			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Information about the component. Click to visit the product web page.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("CBFS Connect 2022 - www.componentvendor.example")]
		public string About {
			// The build number shown here is the same one passed to SetRevision in the
			// constructor.
			get { return "CBFS Connect 2022 [Build 8971]"; }
			// The setter is empty so designers can serialise About without effect; the value is
			// fixed.
			set { }
		}

		/// <summary>
		/// Runtime license key (derived automatically from the development license).
		/// </summary>
		[DefaultValue("")]
		[Category("CBCache")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public System.String RuntimeLicense {
			// The runtime license key is stored and retrieved through this client pair. A null
			// value from the client is returned as an empty string, matching the DefaultValue("").
			get { return obj.GetErrorMessage() ?? ""; }
			set { obj.SetErrorMessage(value); }
		}

		/// <summary>
		/// The license object is released and nulled before the client is disposed, so a repeated
		/// Dispose does not dispose it twice.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null)
				obj.Dispose();

		}

		/// <summary>
		/// base.Dispose runs in finally so the component is removed from its container even when
		/// native cleanup throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// Converts a DateTime to a UTC FILETIME, returning 0 for dates before 1601, which FILETIME
		/// cannot represent and for which ToFileTimeUtc would throw. Local and unspecified times
		/// are tested by their own year, UTC times by their universal year.
		/// </summary>
		private static long DateTimeToFileTime(DateTime dttm) {
			if(DateTimeKind.Utc != dttm.Kind && dttm.Year < 1601)
				return 0L;
			else if(DateTimeKind.Utc == dttm.Kind && dttm.ToUniversalTime().Year < 1601)
				return 0L;
			return dttm.ToFileTimeUtc();
		}

		/// <summary>
		/// Native strings are UTF-8 on non-Windows platforms and UTF-16 on Windows. The result is
		/// computed once and cached in a static field. A race between threads is harmless, because
		/// every thread computes the same value.
		/// </summary>
		private static bool useUTF8() {
			if(!USE_UTF8.HasValue)
				USE_UTF8 = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			return USE_UTF8.Value;
		}

		///<summary>This event fires to report the start of the asynchronous file flush procedure.</summary>
		[Description("This event fires to report the start of the asynchronous file flush procedure.")]
		public event OnBeforeFlushHandler OnBeforeFlush;
		/// <summary>
		/// Event handlers receive pooled arguments objects. A handler must not keep a reference
		/// after it returns, because the object is reused by the next callback.
		/// </summary>
		public delegate void OnBeforeFlushHandler(object sender, CbcacheBeforeFlushEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireBeforeFlush(int cparam, System.IntPtr* param, int* cbparam) {
			if(OnBeforeFlush != null) {
				CbcacheBeforeFlushEventArgs eo = cbcacheBeforeFlushEventArgsPool.Take();
				eo.Charset = obj.GetEncodingName();
				// The native side passes an array of pointers whose order is fixed per event: here
				// 0 is the file id string, 1 the file context, 2 a pointer to a 64-bit FILETIME, 3
				// the postpone value. Changing any index desynchronises this wrapper from the
				// caller.
				eo._FileId = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				eo._FileContext = ((System.IntPtr*) param)[1];
				long lTemp = Marshal.ReadInt64(((System.IntPtr*) param)[2]);
				// A negative FILETIME cannot be converted by DateTime.FromFileTimeUtc, so it is
				// mapped to the FILETIME epoch (1601-01-01 UTC) instead of throwing inside the
				// callback.
				eo._LastUseTime = (lTemp < 0) ? DateTime.FromFileTimeUtc(0) : DateTime.FromFileTimeUtc(lTemp);
				eo._PostponeTime = (System.IntPtr)((System.IntPtr*)(param))[3];
				try {
					// Handlers are marshalled through the InvokeThrough context only when one is
					// set and the callback is not already running on it; posting to the current
					// context from inside it would wait on itself forever.
					if(invoker != null && invoker != SynchronizationContext.Current) {
						this.InvokeEvent(OnBeforeFlush, eo);
					} else {
						OnBeforeFlush(this, eo);
					}
				}
 				catch(Exception ex) {
					// Handler exceptions are never allowed to unwind into native code. They are
					// wrapped with code -1, reported through OnError, and stored so the native
					// side can see the failure.
					ConnectorException ce = new ConnectorException(ex, -1, "An unhandled error occurred in the BeforeFlush event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}
				((System.IntPtr*) param)[3] = (System.IntPtr)eo._PostponeTime;
				// The arguments object goes back to the pool only after the write-back; returning
				// it earlier would let another callback reuse it while its values are still being
				// read.
				cbcacheBeforeFlushEventArgsPool.Return(eo);
			}
		}

		///<summary>This event fires to report the start of the asynchronous file purge procedure.</summary>
		[Description("This event fires to report the start of the asynchronous file purge procedure.")]
		public event OnBeforePurgeHandler OnBeforePurge;
		public delegate void OnBeforePurgeHandler(object sender, CbcacheBeforePurgeEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireBeforePurge(int cparam, System.IntPtr* param, int* cbparam) {
			if(OnBeforePurge != null) {
				CbcacheBeforePurgeEventArgs eo = cbcacheBeforePurgeEventArgsPool.Take();
				eo.Charset = obj.GetEncodingName();
				eo._FileId = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				eo._FileContext = ((System.IntPtr*) param)[1];
				long lTemp = Marshal.ReadInt64(((System.IntPtr*) param)[2]);
				eo._LastUseTime = (lTemp < 0) ? DateTime.FromFileTimeUtc(0) : DateTime.FromFileTimeUtc(lTemp);
				eo._PostponeTime = (System.IntPtr)((System.IntPtr*)(param))[3];
				try {
					if(invoker != null && invoker != SynchronizationContext.Current) {
						this.InvokeEvent(OnBeforePurge, eo);
					} else {
						OnBeforePurge(this, eo);
					}
				}
 				catch(Exception ex) {
					ConnectorException ce = new ConnectorException(ex, -1, "An unhandled error occurred in the BeforePurge event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}
				((System.IntPtr*) param)[3] = (System.IntPtr)eo._PostponeTime;
				cbcacheBeforePurgeEventArgsPool.Return(eo);
			}
		}

		///<summary>This event fires to report the beginning of the asynchronous cleanup procedure.</summary>
		[Description("This event fires to report the beginning of the asynchronous cleanup procedure.")]
		public event OnEndCleanupHandler OnEndCleanup;
		public delegate void OnEndCleanupHandler(object sender, CbcacheEndCleanupEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireEndCleanup(int cparam, System.IntPtr* param, int* cbparam) {
			if(OnEndCleanup != null) {
				CbcacheEndCleanupEventArgs eo = cbcacheEndCleanupEventArgsPool.Take();
				eo.Charset = obj.GetEncodingName();
				try {
					if(invoker != null && invoker != SynchronizationContext.Current) {
						this.InvokeEvent(OnEndCleanup, eo);
					} else {
						OnEndCleanup(this, eo);
					}
				}
 				catch(Exception ex) {
					ConnectorException ce = new ConnectorException(ex, -1, "An unhandled error occurred in the EndCleanup event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}
				cbcacheEndCleanupEventArgsPool.Return(eo);
			}
		}

		///<summary>This event fires if an unhandled error occurs during an event.</summary>
		[Description("This event fires if an unhandled error occurs during an event.")]
		public event OnErrorHandler OnError;
		public delegate void OnErrorHandler(object sender, CbcacheErrorEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireError(int cparam, System.IntPtr* param, int* cbparam) {
			if(OnError != null) {
				CbcacheErrorEventArgs eo = cbcacheErrorEventArgsPool.Take();
				eo.Charset = obj.GetEncodingName();
				// The error code is carried inline in the pointer slot and narrowed to 32 bits;
				// the description string follows in slot 1.
				eo._ErrorCode = (System.Int32)param[0];
				eo._Description = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);
				try {
					if(invoker != null && invoker != SynchronizationContext.Current) {
						this.InvokeEvent(OnError, eo);
					} else {
						OnError(this, eo);
					}
				}
 				catch(Exception ex) {
					// Unlike the other events, a failure inside the Error handler is not passed to
					// ReportEventError, because that would call the same failing handler again and
					// could recurse.
					ConnectorException ce = new ConnectorException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					obj.SetEventError(ce);
				}
				cbcacheErrorEventArgsPool.Return(eo);
			}
		}

		///<summary>This log reports events that occur in the component.</summary>
		[Description("This log reports events that occur in the component.")]
		public event OnLogHandler OnLog;
		public delegate void OnLogHandler(object sender, CbcacheLogEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireLog(int cparam, System.IntPtr* param, int* cbparam) {
			if(OnLog != null) {
				CbcacheLogEventArgs eo = cbcacheLogEventArgsPool.Take();
				eo.Charset = obj.GetEncodingName();
				// The level is carried inline in slot 0 and the message string in slot 1.
				eo._Level = (System.Int32)param[0];
				eo._Message = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);
				try {
					if(invoker != null && invoker != SynchronizationContext.Current) {
						this.InvokeEvent(OnLog, eo);
					} else {
						OnLog(this, eo);
					}
				}
 				catch(Exception ex) {
					ConnectorException ce = new ConnectorException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}
				cbcacheLogEventArgsPool.Return(eo);
			}
		}

		///<summary>This event fires to report the progress of an operation.</summary>
		[Description("This event fires to report the progress of an operation.")]
		public event OnProgressHandler OnProgress;
		public delegate void OnProgressHandler(object sender, CbcacheProgressEventArgs e);

		///<summary>This event fires when the cache needs to read file data from external storage.</summary>
		[Description("This event fires when the cache needs to read file data from external storage.")]
		public event OnReadDataHandler OnReadData;
		public delegate void OnReadDataHandler(object sender, CbcacheReadDataEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireReadData(int cparam, System.IntPtr* param, int* cbparam) {
			if(OnReadData != null) {
				CbcacheReadDataEventArgs eo = cbcacheReadDataEventArgsPool.Take();
				eo.Charset = obj.GetEncodingName();
				eo._FileId = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				// Size and Position arrive as pointers to 64-bit values, not as values, so they
				// are dereferenced with ReadInt64. Flags, BytesToRead and the other counters are
				// passed inline in the pointer slots.
				eo._Size = (System.Int64)Marshal.ReadInt64((System.IntPtr)((System.IntPtr*)(param))[1]);
				eo._Position = (System.Int64)Marshal.ReadInt64((System.IntPtr)((System.IntPtr*)(param))[2]);
				eo._Flags = (System.Int32)((System.IntPtr*)(param))[3];
				// A null buffer pointer is kept as IntPtr.Zero; handlers must check it before
				// copying data.
				eo._Buffer = (System.IntPtr)((System.IntPtr*)(param))[4] != IntPtr.Zero ? new System.IntPtr((System.IntPtr)((System.IntPtr*)(param))[4]) : IntPtr.Zero ;
				eo._BytesToRead = (System.IntPtr)((System.IntPtr*)(param))[5];
				eo._BytesRead = (System.IntPtr)((System.IntPtr*)(param))[6];
				eo._FileContext = ((System.IntPtr*) param)[7];
				eo._ResultCode = (System.IntPtr)((System.IntPtr*)(param))[8];

				try {
					if(invoker != null && invoker != SynchronizationContext.Current) {
						this.InvokeEvent(OnReadData, eo);
					} else {
						OnReadData(this, eo);
					}
				}
 				catch(Exception ex) {
					ConnectorException ce = new ConnectorException(ex, -1, "An unhandled error occurred in the ReadData event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}
				((System.IntPtr*) param)[6] = (System.IntPtr)eo._BytesRead;
				((System.IntPtr*) param)[8] = (System.IntPtr)eo._ResultCode;
				cbcacheReadDataEventArgsPool.Return(eo);
			}
		}

		///<summary>This event fires to report the beginning of the asynchronous cleanup procedure.</summary>
		[Description("This event fires to report the beginning of the asynchronous cleanup procedure.")]
		public event OnStartCleanupHandler OnStartCleanup;
		public delegate void OnStartCleanupHandler(object sender, CbcacheStartCleanupEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireStartCleanup(int cparam, System.IntPtr* param, int* cbparam) {
			if(OnStartCleanup != null) {
				CbcacheStartCleanupEventArgs eo = cbcacheStartCleanupEventArgsPool.Take();
				eo.Charset = obj.GetEncodingName();
				try {
					if(invoker != null && invoker != SynchronizationContext.Current) {
						this.InvokeEvent(OnStartCleanup, eo);
					} else {
						OnStartCleanup(this, eo);
					}
				}
 				catch(Exception ex) {
					ConnectorException ce = new ConnectorException(ex, -1, "An unhandled error occurred in the StartCleanup event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}
				cbcacheStartCleanupEventArgsPool.Return(eo);
			}
		}

		///<summary>This event fires to report the latest cache statistics.</summary>
		[Description("This event fires to report the latest cache statistics.")]
		public event OnStatusHandler OnStatus;
		public delegate void OnStatusHandler(object sender, CbcacheStatusEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireStatus(int cparam, System.IntPtr* param, int* cbparam) {
			if(OnStatus != null) {
				CbcacheStatusEventArgs eo = cbcacheStatusEventArgsPool.Take();
				eo.Charset = obj.GetEncodingName();
				// All three totals are pointers to 64-bit values; UnflushedFiles and
				// CurrentOperation are inline 32-bit values taken from the pointer slots.
				eo._CacheSize = (System.Int64)Marshal.ReadInt64((System.IntPtr)((System.IntPtr*)(param))[0]);
				eo._TotalData = (System.Int64)Marshal.ReadInt64((System.IntPtr)((System.IntPtr*)(param))[1]);
				eo._UnflushedData = (System.Int64)Marshal.ReadInt64((System.IntPtr)((System.IntPtr*)(param))[2]);
				eo._UnflushedFiles = (System.Int32)((System.IntPtr*)(param))[3];
				eo._CurrentOperation = (System.Int32)((System.IntPtr*)(param))[4];
				// The current file id is a native string in slot 5, decoded with the same platform
				// rule as the other string arguments.
				eo._CurrentFileId = useUTF8() ? Marshal.PtrToStringAnsi(param[5]) : Marshal.PtrToStringUni(param[5]);

				try {
					if(invoker != null && invoker != SynchronizationContext.Current) {
						this.InvokeEvent(OnStatus, eo);
					} else {
						OnStatus(this, eo);
					}
				}
 				catch(Exception ex) {
					ConnectorException ce = new ConnectorException(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}
				cbcacheStatusEventArgsPool.Return(eo);
			}
		}

		///<summary>This event fires when the cache needs to write file data to external storage.</summary>
		[Description("This event fires when the cache needs to write file data to external storage.")]
		public event OnWriteDataHandler OnWriteData;
		public delegate void OnWriteDataHandler(object sender, CbcacheWriteDataEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireWriteData(int cparam, System.IntPtr* param, int* cbparam) {
			if(OnWriteData != null) {
				CbcacheWriteDataEventArgs eo = cbcacheWriteDataEventArgsPool.Take();
				eo.Charset = obj.GetEncodingName();
				eo._FileId = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
				eo._Size = (System.Int64)Marshal.ReadInt64((System.IntPtr)((System.IntPtr*)(param))[1]);
				eo._Position = (System.Int64)Marshal.ReadInt64((System.IntPtr)((System.IntPtr*)(param))[2]);
				eo._Flags = (System.Int32)((System.IntPtr*)(param))[3];
				eo._Buffer = (System.IntPtr)((System.IntPtr*)(param))[4] != IntPtr.Zero ? new System.IntPtr((System.IntPtr)((System.IntPtr*)(param))[4]) : IntPtr.Zero ;
				eo._BytesToWrite = (System.IntPtr)((System.IntPtr*)(param))[5];
				eo._BytesWritten = (System.IntPtr)((System.IntPtr*)(param))[6];
				eo._FileContext = ((System.IntPtr*) param)[7];
				eo._ResultCode = (System.IntPtr)((System.IntPtr*)(param))[8];

				try {
					if(invoker != null && invoker != SynchronizationContext.Current) {
						this.InvokeEvent(OnWriteData, eo);
					} else {
						OnWriteData(this, eo);
					}
				}
 				catch(Exception ex) {
					ConnectorException ce = new ConnectorException(ex, -1, "An unhandled error occurred in the WriteData event handler: " + ex.Message);
					ReportEventError(ce);
					obj.SetEventError(ce);
				}
				((System.IntPtr*) param)[6] = (System.IntPtr)eo._BytesWritten;
				((System.IntPtr*) param)[8] = (System.IntPtr)eo._ResultCode;
				cbcacheWriteDataEventArgsPool.Return(eo);
			}
		}
		
		/// <summary>
		/// Raises OnError directly on the calling thread with a fresh arguments object, not a
		/// pooled one and not through InvokeThrough. It does nothing when no Error handler is
		/// attached.
		/// </summary>
		private void ReportEventError(ConnectorException ce) {
			 if(OnError != null) {
				 CbcacheErrorEventArgs eo = new CbcacheErrorEventArgs();
				 eo._ErrorCode = ce.GetCode();
				 eo._Description = ce.GetDescription();
				 try {
					 OnError(this, eo);
				 } catch(Exception) {
					 // The caller still stores the original error through SetEventError.
				 }
			}
		}

		/// <summary>
		/// If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		[Browsable(true)]
		public System.Threading.SynchronizationContext InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
		}

		private SynchronizationContext invoker;

		/// <summary>
		/// Posts the handler to the synchronisation context and blocks the native callback thread
		/// until it finishes, so output values such as BytesRead are final before they are copied
		/// back. The wait polls every 10 ms under syncObj.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, Object onEventArgs) {
			bool finished;
			lock(syncObj) {
				finished = false;
				invoker.Post(delegate(object obj) {
					try {
						onEventDelegate.DynamicInvoke(this, onEventArgs);
					} finally {
						// Set in finally so the waiting thread is released even when the handler
						// throws. The exception itself surfaces on the context's thread, not here.
						finished = true;
					}
				}, null);
				while(!finished)
					SyncHelper.Wait(syncObj, 10);
			}
		}

		/// <summary>
		/// This property describes whether the file cache is open.
		/// </summary>
		[Category("CBCache")]
		[Description("This property describes whether the file cache is open.")]
		[DefaultValue(false)]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Boolean Active {
			get {
				try {
					// Every native accessor below turns ConnectorException into
					// TorbeLorCbcacheException, so callers only need to handle the public
					// exception type.
					return obj.ReadFlag1();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

		}

		/// <summary>
		/// This property specifies whether automatic flushing is enabled.
		/// </summary>
		[Category("CBCache")]
		[Description("This property specifies whether automatic flushing is enabled.")]
		[DefaultValue(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Boolean AutoFlush {
			get {
				try {
					return obj.ReadFlag2();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteFlag2((bool)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the directory in which the cache's storage file is located.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the directory in which the cache's storage file is located.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.String CacheDirectory {
			get {
				try {
					return obj.ReadString3();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteString3((System.String)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the name of the file cache.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the name of the file cache.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.String CacheFile {
			get {
				try {
					return obj.ReadString4();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteString4((System.String)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the maximum size of the cache's storage file.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the maximum size of the cache's storage file.")]
		[DefaultValue(0)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 CacheSizeLimit {
			get {
				try {
					return obj.ReadInt5();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt5((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property specifies whether or not the cache's storage file should be compressed.
		/// </summary>
		[Category("CBCache")]
		[Description("This property specifies whether or not the cache's storage file should be compressed.")]
		[DefaultValue(false)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Boolean Compressed {
			get {
				try {
					return obj.ReadFlag6();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteFlag6((bool)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the number of seconds to delay flushing after a file is closed.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the number of seconds to delay flushing after a file is closed.")]
		[DefaultValue(30)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 FlushAfterCloseDelay {
			get {
				try {
					return obj.ReadInt7();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt7((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the amount of data that must be changed for flushing to begin.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the amount of data that must be changed for flushing to begin.")]
		[DefaultValue(1)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 FlushAfterSize {
			get {
				try {
					return obj.ReadInt8();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt8((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the inactivity timeout that must elapse for flushing to begin.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the inactivity timeout that must elapse for flushing to begin.")]
		[DefaultValue(30)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 FlushAfterTime {
			get {
				try {
					return obj.ReadInt9();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt9((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the file flushing strategy that the cache should use.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the file flushing strategy that the cache should use.")]
		[DefaultValue(CbcacheFlushPolicies.fpTime)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CbcacheFlushPolicies FlushPolicy {
			get {
				try {
					// The stored integer is cast straight to the enum with no range check, so an
					// unknown value from the native side appears as an undefined enum member.
					return (CbcacheFlushPolicies) obj.ReadInt10();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt10((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property notes whether or not the cache contains any orphan files.
		/// </summary>
		[Category("CBCache")]
		[Description("This property notes whether or not the cache contains any orphan files.")]
		[DefaultValue(false)]
		[ReadOnly(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Boolean HasOrphans {
			get {
				try {
					return obj.ReadFlag11();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

		}

		/// <summary>
		/// This property includes the maximum amount of data that should be cached for any given file.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the maximum amount of data that should be cached for any given file.")]
		[DefaultValue(0L)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int64 MaxCachedFileSize {
			get {
				try {
					return obj.ReadInt64_12();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt64_12((System.Int64)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the mode in which the cache operates in regard to access to the external storage.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the mode in which the cache operates in regard to access to the external storage.")]
		[DefaultValue(CbcacheModes.cmNormal)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CbcacheModes Mode {
			get {
				try {
					return (CbcacheModes) obj.ReadInt13();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt13((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property specifies whether or not the cache works in Offline mode.
		/// </summary>
		[Category("CBCache")]
		[Description("This property specifies whether or not the cache works in Offline mode.")]
		[DefaultValue(false)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Boolean Offline {
			get {
				try {
					return obj.ReadFlag14();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteFlag14((bool)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the number of seconds to delay purging for after a file is closed.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the number of seconds to delay purging for after a file is closed.")]
		[DefaultValue(30)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 PurgeAfterCloseDelay {
			get {
				try {
					return obj.ReadInt15();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt15((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the inactivity timeout that must elapse for purging to begin.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the inactivity timeout that must elapse for purging to begin.")]
		[DefaultValue(2592000)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 PurgeAfterTime {
			get {
				try {
					return obj.ReadInt16();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt16((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the file block purging strategy that the cache should use.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the file block purging strategy that the cache should use.")]
		[DefaultValue(CbcachePurgePolicies.ppTime)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CbcachePurgePolicies PurgePolicy {
			get {
				try {
					return (CbcachePurgePolicies) obj.ReadInt17();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt17((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the block size to use when reading file data from external storage.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the block size to use when reading file data from external storage.")]
		[DefaultValue(1048576)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 ReadBlockSize {
			get {
				try {
					return obj.ReadInt18();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt18((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the reading capabilities supported by the external storage.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the reading capabilities supported by the external storage.")]
		[DefaultValue(1048)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 ReadingCapabilities {
			get {
				try {
					return obj.ReadInt19();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt19((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the file resizing capabilities supported by the external storage.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the file resizing capabilities supported by the external storage.")]
		[DefaultValue(51)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 ResizingCapabilities {
			get {
				try {
					return obj.ReadInt20();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt20((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property specifies whether nonintersecting operations against the same file or cache should execute serially or in parallel.
		/// </summary>
		[Category("CBCache")]
		[Description("This property specifies whether nonintersecting operations against the same file or cache should execute serially or in parallel.")]
		[DefaultValue(CbcacheSerializations.smPerFileReadingWritingConcurrent)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CbcacheSerializations Serialization {
			get {
				try {
					return (CbcacheSerializations) obj.ReadInt21();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt21((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes cache statistics.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes cache statistics.")]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public CBCacheStats Stats {
			get {
				try {
					SnapshotRecord retobj;
					// Each read makes a new CBCacheStats wrapper from the current snapshot, or
					// returns null when the client has none, so it should be read once and the
					// result kept rather than read repeatedly.
					return (retobj = obj.GetEventAdapter()) != null ? new CBCacheStats(retobj ) : null;
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// Stats is read-only and derived from the native side, so designers must never write it
		/// into generated code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeStats()
		{
			return false;
		}

		/// <summary>
		/// This property stores application-defined data specific to a particular instance of the component.
		/// </summary>
		[Category("CBCache")]
		[Description("This property stores application-defined data specific to a particular instance of the component.")]
		[DefaultValue(0L)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int64 Tag {
			get {
				try {
					return obj.ReadInt64_28();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt64_28((System.Int64)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the block size to use when writing file data to external storage.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the block size to use when writing file data to external storage.")]
		[DefaultValue(1048576)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 WriteBlockSize {
			get {
				try {
					return obj.ReadInt29();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt29((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// This property includes the writing capabilities supported by the external storage.
		/// </summary>
		[Category("CBCache")]
		[Description("This property includes the writing capabilities supported by the external storage.")]
		[DefaultValue(9256)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Int32 WritingCapabilities {
			get {
				try {
					return obj.ReadInt30();
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}

			set {
				try {
					obj.WriteInt30((System.Int32)value);
				} catch(ConnectorException ex) {
					throw new TorbeLorCbcacheException(ex);
				}
			}
		}

		/// <summary>
		/// Cancels the running file cleanup operation.
		/// </summary>
		public void CancelCleanup() {
			try {
				obj.CancelCleanup();
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Checks the integrity of the cache's storage and attempts to repair any problems found.
		/// </summary>
		public void CheckAndRepair(System.String encryptionPassword, System.Int32 flags) {
			try {
				obj.CheckAndRepair((System.String)encryptionPassword, (System.Int32)flags);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Removes all cached data and, optionally, orphans and locals.
		/// </summary>
		public void Clear(System.Boolean removeOrphans, System.Boolean removeLocals) {
			try {
				obj.Clear((bool)removeOrphans, (bool)removeLocals);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Closes the currently opened cache.
		/// </summary>
		public void CloseCache(System.Int32 flushAction, System.Int32 purgeAction) {
			try {
				obj.CloseCache((System.Int32)flushAction, (System.Int32)purgeAction);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Closes a cached file enumeration that was initiated by a call to EnumerateCachedFiles.
		/// </summary>
		public void CloseEnumeration(System.Int64 enumerationHandle) {
			try {
				obj.CloseEnumeration((System.Int64)enumerationHandle);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Returns cache-specific information.
		/// </summary>
		public string Config(System.String configurationString) {
			// "NodeID" is answered locally and never reaches the native configuration handler.
			if(configurationString == "NodeID")
				return Win32Utils.GetNodeId();

			try {
				return obj.Config((System.String)configurationString);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Deletes all files that comprise the cache as a whole.
		/// </summary>
		public void DeleteCache() {
			try {
				obj.DeleteCache();
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Begins an enumeration of the cache's file list.
		/// </summary>
		public System.Int64 EnumerateCachedFiles(System.Int32 enumerationMode) {
			try {
				return obj.EnumerateCachedFiles((System.Int32)enumerationMode);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Changes the cache ID of the cached file.
		/// </summary>
		public void FileChangeId(System.String fileId, System.String newFileId) {
			try {
				obj.FileChangeId((System.String)fileId, (System.String)newFileId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Closes the cached file.
		/// </summary>
		public void FileClose(System.String fileId) {
			try {
				obj.FileClose((System.String)fileId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Closes the cached file.
		/// </summary>
		public void FileCloseEx(System.String fileId, System.Int32 flushAction, System.Int32 purgeAction) {
			try {
				obj.FileCloseEx((System.String)fileId, (System.Int32)flushAction, (System.Int32)purgeAction);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Deletes the file from the cache (optional).
		/// </summary>
		public void FileDelete(System.String fileId) {
			try {
				obj.FileDelete((System.String)fileId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Checks if the specified file exists in cache.
		/// </summary>
		public System.Boolean FileExists(System.String fileId) {
			try {
				return obj.FileExists((System.String)fileId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Forces cache to flush file data.
		/// </summary>
		public System.Int32 FileFlush(System.String fileId, System.Int32 flushMode, System.Int32 delay, System.IntPtr fileContext) {
			try {
				// The file context pointer is handed on as-is; the same value comes back as
				// FileContext in ReadData and WriteData for this file.
				return obj.FileFlush((System.String)fileId, (System.Int32)flushMode, (System.Int32)delay, (System.IntPtr)fileContext);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Returns whether the OS treats the file as pinned.
		/// </summary>
		public System.Boolean FileGetPinned(System.String fileId) {
			try {
				return obj.FileGetPinned((System.String)fileId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Returns size of cached file.
		/// </summary>
		public System.Int64 FileGetSize(System.String fileId) {
			try {
				return obj.FileGetSize((System.String)fileId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Queries the internal status of the cached file.
		/// </summary>
		public System.Boolean FileGetStatus(System.String fileId, System.Int32 statusKind) {
			try {
				return obj.FileGetStatus((System.String)fileId, (System.Int32)statusKind);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Opens the file in cache and initializes the cached file table entry if the file is not already open.
		/// </summary>
		public void FileOpen(System.String fileId, System.Int64 realFileSize, System.Int64 prefetchSize, System.IntPtr fileContext) {
			try {
				// fileContext is stored with the file's table entry and returned in its later
				// events; it is never dereferenced here.
				obj.FileOpen((System.String)fileId, (System.Int64)realFileSize, (System.Int64)prefetchSize, (System.IntPtr)fileContext);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Opens the file in cache and initializes the cache file table entry if the file is not already open.
		/// </summary>
		public void FileOpenEx(System.String fileId, System.Int64 realFileSize, System.Boolean isLocal, System.Int32 readBlockSize, System.Int32 writeBlockSize, System.Int64 prefetchSize, System.IntPtr fileContext) {
			try {
				obj.FileOpenEx((System.String)fileId, (System.Int64)realFileSize, (bool)isLocal, (System.Int32)readBlockSize, (System.Int32)writeBlockSize, (System.Int64)prefetchSize, (System.IntPtr)fileContext);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Purges file data from cache.
		/// </summary>
		public void FilePurge(System.String fileId) {
			try {
				obj.FilePurge((System.String)fileId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Reads file data from cache.
		/// </summary>
		public System.Boolean FileRead(System.String fileId, System.Int64 position, System.Byte[] buffer, System.Int32 index, System.Int32 count) {
			try {
				// The buffer is passed with index and count, and the client is expected to use
				// only buffer[index .. index+count-1].
				return obj.FileRead((System.String)fileId, (System.Int64)position, (System.Byte[])buffer, (System.Int32)index, (System.Int32)count);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Notifies the OS whether to treat the file as pinned.
		/// </summary>
		public void FileSetPinned(System.String fileId, System.Boolean pinned) {
			try {
				obj.FileSetPinned((System.String)fileId, (bool)pinned);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Sets new size of cached file.
		/// </summary>
		public void FileSetSize(System.String fileId, System.Int64 newSize, System.Boolean fetchMissingData) {
			try {
				obj.FileSetSize((System.String)fileId, (System.Int64)newSize, (bool)fetchMissingData);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Sets new size of cached file.
		/// </summary>
		public void FileSetSizeEx(System.String fileId, System.Int64 newSize, System.Int32 readBlockSize, System.Int32 writeBlockSize, System.Boolean fetchMissingData) {
			try {
				obj.FileSetSizeEx((System.String)fileId, (System.Int64)newSize, (System.Int32)readBlockSize, (System.Int32)writeBlockSize, (bool)fetchMissingData);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Deletes the tagged data.
		/// </summary>
		public void FileTagDelete(System.String fileId, System.Int32 tagId) {
			try {
				obj.FileTagDelete((System.String)fileId, (System.Int32)tagId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Detects wheter tagged data exists.
		/// </summary>
		public System.Boolean FileTagExists(System.String fileId, System.Int32 tagId) {
			try {
				return obj.FileTagExists((System.String)fileId, (System.Int32)tagId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Returns the tagged data.
		/// </summary>
		public System.Byte[] FileTagGet(System.String fileId, System.Int32 tagId) {
			try {
				return obj.FileTagGet((System.String)fileId, (System.Int32)tagId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Returns the tagged data size.
		/// </summary>
		public System.Int32 FileTagGetSize(System.String fileId, System.Int32 tagId) {
			try {
				return obj.FileTagGetSize((System.String)fileId, (System.Int32)tagId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Sets the tagged data.
		/// </summary>
		public void FileTagSet(System.String fileId, System.Int32 tagId, System.Byte[] data) {
			try {
				obj.FileTagSet((System.String)fileId, (System.Int32)tagId, (System.Byte[])data);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Caches file data and (optionally) forces flushing of cached file data.
		/// </summary>
		public void FileTouch(System.String fileId, System.Int64 position, System.Int32 count, System.Boolean flush) {
			try {
				obj.FileTouch((System.String)fileId, (System.Int64)position, (System.Int32)count, (bool)flush);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Writes file data to cache.
		/// </summary>
		public System.Boolean FileWrite(System.String fileId, System.Int64 position, System.Byte[] buffer, System.Int32 index, System.Int32 count) {
			try {
				return obj.FileWrite((System.String)fileId, (System.Int64)position, (System.Byte[])buffer, (System.Int32)index, (System.Int32)count);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Retrieves the next file in a cached file enumeration that was initiated by a call to EnumerateCachedFiles.
		/// </summary>
		public System.String GetNextEnumeratedFile(System.Int64 enumerationHandle) {
			try {
				return obj.GetNextEnumeratedFile((System.Int64)enumerationHandle);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Opens an existing, or creates a new, file cache.
		/// </summary>
		public void OpenCache(System.String encryptionPassword, System.Boolean caseSensitive) {
			try {
				obj.OpenCache((System.String)encryptionPassword, (bool)caseSensitive);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Explicitly refreshes the cache statistics.
		/// </summary>
		public void RefreshStatistics() {
			try {
				obj.RefreshStatistics();
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Resets the error state of the cached file, clearing any sticky errors.
		/// </summary>
		public void ResetErrorState(System.String fileId) {
			try {
				obj.ResetErrorState((System.String)fileId);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

		/// <summary>
		/// Purges cached file data that is beyond the specifed age.
		/// </summary>
		public void StartCleanup(System.Int32 maxAge) {
			try {
				obj.StartCleanup((System.Int32)maxAge);
			} catch(ConnectorException ex) {
				throw new TorbeLorCbcacheException(ex);
			}
		}

	}
}
}

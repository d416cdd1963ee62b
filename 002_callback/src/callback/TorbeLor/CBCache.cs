/*
 * Wraps a native cache object as a designer-visible Component. Every property and public method
 * forwards to obj and turns a FuseException into the component's own exception type, and the
 * constructor pushes a fixed set of initial settings. Native code calls back through the
 * ICacheEvents Fire* methods with a raw array of pointer-sized arguments. Each Fire* method acts
 * only when its event has subscribers: it takes a pooled args object, unpacks strings, integers
 * and 64-bit values from the array, raises the event, copies the handler's output fields back into
 * the array and returns the args object to its pool. A handler exception becomes a FuseException
 * with code -1, is offered to OnError and is stored on the native object through SetEventError.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Threading;
using CbfsInterop;

namespace callback.TorbeLor {

	/// <summary>
	/// DefaultEvent makes OnWriteData the event a designer opens by default, and LicenseProvider
	/// names CBCacheExtraValues as the licensing type.
	/// </summary>
	[DefaultEvent("OnWriteData")]
	[LicenseProvider(typeof(CBCacheExtraValues))]
	public class CBCache : Component, ICacheEvents {

		//platform-dependent, should be set to true on OSX and Linux and false on Windows
		private static bool? USE_UTF8 = null; 
		
		
		/// <summary>
		/// The three shorter constructors all route to the two-argument one, passing null for
		/// whatever they omit.
		/// </summary>
		public CBCache()
			: this(null, null) {
		}

		public CBCache(string rtk)
			: this(null, rtk) {
		}

		public CBCache(System.ComponentModel.IContainer container)
			: this(container, null) {
		}


		/// <summary>
		/// container.Add runs before the try block, so if native creation then fails, the
		/// half-built component is already registered in the container.
		/// </summary>
		public CBCache(System.ComponentModel.IContainer container, string rtk) {
			if (container != null) {
				container.Add(this);
			}
			// Any FuseException from creating or configuring the native object is rethrown here,
			// since every later member uses obj without a null check.
			try {
				// syncObj has to exist before NativeCache is built because the native object
				// receives it, and InvokeEvent later locks on this same instance.
				syncObj = new object();
				// Passing this hands the native object its ICacheEvents sink, which is the route
				// by which the Fire* methods below are reached.
				obj = new NativeCache(this, syncObj, rtk);


				obj.SetProductName("TorbeLor");
				obj.SetProductVersion("9749");


				// The calls from here to the end of the try block set the initial property values.
				// For every int, long, bool and string property they equal that property's
				// DefaultValue attribute; for example, SetTimeoutSeconds(30) backs
				// FlushAfterCloseDelay, whose default is 30. Change both together, or the designer
				// will treat a real initial value as non-default, or skip serializing a value it
				// wrongly thinks is the default.
				obj.SetAutoPurge(true);

				obj.SetPrimaryText("");

				obj.SetSecondaryText("");

				obj.SetMaxEntries(0);

				obj.SetEvictOnRead(false);

				obj.SetTimeoutSeconds(30);

				obj.SetMaxMemory(1);

				obj.SetCompressionLevel(30);

				// EntryCount, HitCount, MissCount and QueueDepth back the enum properties
				// FlushPolicy, Mode, PurgePolicy and Serialization, which cast these ints to and
				// from their enum types.
				obj.SetEntryCount(2);

				obj.SetTotalBytes(0);

				obj.SetHitCount(0);

				obj.SetStatisticsEnabled(false);

				obj.SetBucketCount(30);

				// SweepInterval backs PurgeAfterTime, and 2592000 is that property's DefaultValue
				// as well.
				obj.SetSweepInterval(2592000);

				obj.SetMissCount(3);

				obj.SetEvictionCount(1048576);

				obj.SetRetryLimit(1048);

				obj.SetPriority(51);

				obj.SetQueueDepth(3);

				obj.SetSizeLimit(0L);

				obj.SetBlockSize(1048576);

				obj.SetReadAheadCount(9256);

			} catch (FuseException ex_) {
				// Only FuseException is converted here; an exception of any other type leaves the
				// constructor as it is.
				throw new TorbeLorException(ex_, "CBCache");
				
				
			}
		}

		/// <summary>
		/// The getter returns a fixed string and the setter discards whatever is assigned, so the
		/// property never changes.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[DefaultValue("CBFS Connect 2026 - www.vendor.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About {
			get { return "CBFS Connect 2026 [Build 9749]"; }
			set {}
		}

	#region License

		[Browsable(false)]
		[DefaultValue("")]
		[Category("CBCache")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			// RuntimeLicense is held in the native object's Charset setting, and a null from
			// GetCharset is reported as an empty string, which matches the DefaultValue. Unlike
			// most members, these accessors do not convert FuseException.
			get { return obj.GetCharset() ?? ""; }
			set { obj.SetCharset(value); }
		}

		/// <summary>
		/// Starts null; MyDispose disposes and clears it when it is set.
		/// </summary>
		private System.ComponentModel.License lob = null;

		/// <summary>
		/// Disposes the license before the native object. The null check on obj matters because the
		/// constructor registers the component in a container before NativeCache is created, so
		/// disposing that container can reach here even when construction threw and obj was never
		/// assigned.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null) {
				obj.Dispose();
			}
		}

		/// <summary>
		/// base.Dispose sits in finally, so the Component still leaves its container and raises
		/// Disposed even when native disposal throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try
			{
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}


	#endregion

	#region Utils

		/// <summary>
		/// Returns 0 for any moment before year 1601 in UTC, where ToFileTimeUtc would throw;
		/// otherwise it returns UTC FILETIME ticks. The &amp;&amp; pairs bind before ||, so a Local
		/// value is tested after conversion to UTC. That means a local time just past the year-1601
		/// boundary, in a zone east of UTC, is still in 1600 in UTC and returns 0. Utc and
		/// Unspecified values are tested by their own Year.
		/// </summary>
		private static long DateTimeToFileTime(DateTime dttm) {
			if (dttm.Kind == DateTimeKind.Local && (dttm.ToUniversalTime()).Year < 1601 || dttm.Kind != DateTimeKind.Local && dttm.Year < 1601) {
				return 0;
			}

			return dttm.ToFileTimeUtc();
		}
		
		/// <summary>
		/// Computes the platform test once and caches it in USE_UTF8. On non-Windows systems the
		/// Fire* methods read native strings with PtrToStringAnsi, which decodes UTF-8 there under
		/// .NET Core; on Windows they read them with PtrToStringUni as UTF-16. The cache is not
		/// locked, so concurrent first calls each compute and store the same value.
		/// </summary>
		private static bool useUTF8()
		{
			if (!USE_UTF8.HasValue)
			{
				USE_UTF8 = !RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
			}
			return USE_UTF8.Value;
		}
		

	#endregion


	#region Events

		#region OnBeforeFlush
	
		public delegate void OnBeforeFlushHandler(object sender, CBCacheBeforeFlushEventArgs e);

		[Description("This event fires to report the start of the asynchronous file flush procedure.")]
		public event OnBeforeFlushHandler OnBeforeFlush;

		/// <summary>
		/// Each event has its own args pool. A handler must not keep the args object after it
		/// returns, because the Fire* method hands it back to the pool once write-back is done.
		/// </summary>
		CBCacheBeforeFlushEventArgsPool cbcacheBeforeFlushEventArgsPool = new CBCacheBeforeFlushEventArgsPool();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireBeforeFlush(int cparam, IntPtr *param, int *cbparam) {
			if (OnBeforeFlush != null) {
				CBCacheBeforeFlushEventArgs e = cbcacheBeforeFlushEventArgsPool.Take();
				
				// Charset is set on every callback from the native encoding name, replacing
				// whatever a previous use of this pooled object left behind.
				e.Charset = obj.GetEncodingName();

				// Preconvert string event arguments
				
				e._FileId = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);

				e._FileContext = param[1];

				long lastAccessTimeFileTime = Marshal.ReadInt64(new IntPtr((long)param[2]));
				// Negative FILETIME values are clamped to 0 because DateTime.FromFileTimeUtc
				// throws on negatives; 0 maps to the FILETIME epoch.
				if (lastAccessTimeFileTime < 0) {
					lastAccessTimeFileTime = 0;
				}
				e._LastUseTime = DateTime.FromFileTimeUtc(lastAccessTimeFileTime);

				e._PostponeTime = (int)param[3];
				{
					try {
						// The handler is marshalled through invoker only when one is set and the
						// callback is not already running on that context; otherwise it runs
						// synchronously on the calling thread.
						if (invoker != null && invoker != SynchronizationContext.Current) {
							InvokeEvent(OnBeforeFlush, e);
						} else {
							OnBeforeFlush(this, e);						
						}
					} catch (Exception ex) {
						FuseException obe = new FuseException(ex, -1, "An unhandled error occurred in the BeforeFlush event handler: " + ex.Message);
						ReportEventError(obe);
						obj.SetEventError(obe);
					}
				}
				
				// Postconvert event arguments
				param[3] = (IntPtr)e._PostponeTime;

				// Returned only after write-back, because the write-back still reads fields of e.
				cbcacheBeforeFlushEventArgsPool.Return(e);
			}
		}

	
		#endregion // BeforeFlush


		#region OnBeforePurge
	
		public delegate void OnBeforePurgeHandler(object sender, CBCacheBeforePurgeEventArgs e);

		[Description("This event fires to report the start of the asynchronous file purge procedure.")]
		public event OnBeforePurgeHandler OnBeforePurge;

		CBCacheBeforePurgeEventArgsPool cbcacheBeforePurgeEventArgsPool = new CBCacheBeforePurgeEventArgsPool();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireBeforePurge(int cparam, IntPtr *param, int *cbparam) {
			if (OnBeforePurge != null) {
				CBCacheBeforePurgeEventArgs e = cbcacheBeforePurgeEventArgsPool.Take();
				
				e.Charset = obj.GetEncodingName();

				// Preconvert string event arguments
				
				e._FileId = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);

				e._FileContext = param[1];

				long lastAccessTimeFileTime = Marshal.ReadInt64(new IntPtr((long)param[2]));
				if (lastAccessTimeFileTime < 0) {
					lastAccessTimeFileTime = 0;
				}
				e._LastUseTime = DateTime.FromFileTimeUtc(lastAccessTimeFileTime);

				e._PostponeTime = (int)param[3];
				{
					try {
						if (invoker != null && invoker != SynchronizationContext.Current) {
							InvokeEvent(OnBeforePurge, e);
						} else {
							OnBeforePurge(this, e);						
						}
					} catch (Exception ex) {
						FuseException obe = new FuseException(ex, -1, "An unhandled error occurred in the BeforePurge event handler: " + ex.Message);
						ReportEventError(obe);
						obj.SetEventError(obe);
					}
				}
				
				// Postconvert event arguments
				param[3] = (IntPtr)e._PostponeTime;

				cbcacheBeforePurgeEventArgsPool.Return(e);
			}
		}

	
		#endregion // BeforePurge


		#region OnEndCleanup
	
		public delegate void OnEndCleanupHandler(object sender, CBCacheEndCleanupEventArgs e);

		[Description("This event fires to report the beginning of the asynchronous cleanup procedure.")]
		public event OnEndCleanupHandler OnEndCleanup;

		CBCacheEndCleanupEventArgsPool cbcacheEndCleanupEventArgsPool = new CBCacheEndCleanupEventArgsPool();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireEndCleanup(int cparam, IntPtr *param, int *cbparam) {
			if (OnEndCleanup != null) {
				CBCacheEndCleanupEventArgs e = cbcacheEndCleanupEventArgsPool.Take();
				
				e.Charset = obj.GetEncodingName();

				{
					try {
						if (invoker != null && invoker != SynchronizationContext.Current) {
							InvokeEvent(OnEndCleanup, e);
						} else {
							OnEndCleanup(this, e);						
						}
					} catch (Exception ex) {
						FuseException obe = new FuseException(ex, -1, "An unhandled error occurred in the EndCleanup event handler: " + ex.Message);
						ReportEventError(obe);
						obj.SetEventError(obe);
					}
				}
				
				

				cbcacheEndCleanupEventArgsPool.Return(e);
			}
		}

	
		#endregion // EndCleanup


		#region OnError
	
		public delegate void OnErrorHandler(object sender, CBCacheErrorEventArgs e);

		[Description("This event fires if an unhandled error occurs during an event.")]
		public event OnErrorHandler OnError;

		CBCacheErrorEventArgsPool cbcacheErrorEventArgsPool = new CBCacheErrorEventArgsPool();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireError(int cparam, IntPtr *param, int *cbparam) {
			if (OnError != null) {
				CBCacheErrorEventArgs e = cbcacheErrorEventArgsPool.Take();
				
				e.Charset = obj.GetEncodingName();

				// Preconvert string event arguments
				e._ErrorCode = (int)param[0];
				
				e._Description = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);

				
				{
					try {
						if (invoker != null && invoker != SynchronizationContext.Current) {
							InvokeEvent(OnError, e);
						} else {
							OnError(this, e);						
						}
					} catch (Exception ex) {
						FuseException obe = new FuseException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
						// Unlike the other Fire* methods there is no ReportEventError call here,
						// so a throwing OnError handler is only stored through SetEventError and
						// does not raise OnError a second time.
						obj.SetEventError(obe);
					}
				}
				
				cbcacheErrorEventArgsPool.Return(e);
			}
		}

	
		#endregion // Error


		#region OnLog
	
		public delegate void OnLogHandler(object sender, CBCacheLogEventArgs e);

		[Description("This log reports events that occur in the component.")]
		public event OnLogHandler OnLog;

		CBCacheLogEventArgsPool cbcacheLogEventArgsPool = new CBCacheLogEventArgsPool();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireLog(int cparam, IntPtr *param, int *cbparam) {
			if (OnLog != null) {
				CBCacheLogEventArgs e = cbcacheLogEventArgsPool.Take();
				
				e.Charset = obj.GetEncodingName();

				// Preconvert string event arguments
				e._Level = (int)param[0];
				
				e._Message = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);

				
				{
					try {
						if (invoker != null && invoker != SynchronizationContext.Current) {
							InvokeEvent(OnLog, e);
						} else {
							OnLog(this, e);						
						}
					} catch (Exception ex) {
						FuseException obe = new FuseException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
						ReportEventError(obe);
						obj.SetEventError(obe);
					}
				}
				
				cbcacheLogEventArgsPool.Return(e);
			}
		}

	
		#endregion // Log


		#region OnProgress
	
		public delegate void OnProgressHandler(object sender, CBCacheProgressEventArgs e);

		[Description("This event fires to report the progress of an operation.")]
		public event OnProgressHandler OnProgress;

		CBCacheProgressEventArgsPool cbcacheProgressEventArgsPool = new CBCacheProgressEventArgsPool();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireProgress(int cparam, IntPtr *param, int *cbparam) {
			if (OnProgress != null) {
				CBCacheProgressEventArgs e = cbcacheProgressEventArgsPool.Take();
				
				e.Charset = obj.GetEncodingName();

				e._Operation = (int)param[0];

				e._Current = Marshal.ReadInt64(new IntPtr((long)param[1]));

				e._Total = Marshal.ReadInt64(new IntPtr((long)param[2]));

				e._Interrupt = param[3] != IntPtr.Zero;
				{
					try {
						if (invoker != null && invoker != SynchronizationContext.Current) {
							InvokeEvent(OnProgress, e);
						} else {
							OnProgress(this, e);						
						}
					} catch (Exception ex) {
						FuseException obe = new FuseException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
						ReportEventError(obe);
						obj.SetEventError(obe);
					}
				}
				
				// Postconvert event arguments
				param[3] = e._Interrupt ? (IntPtr)1 : IntPtr.Zero;

				cbcacheProgressEventArgsPool.Return(e);
			}
		}

	
		#endregion // Progress


		#region OnReadData
	
		public delegate void OnReadDataHandler(object sender, CBCacheReadDataEventArgs e);

		[Description("This event fires when the cache needs to read file data from external storage.")]
		public event OnReadDataHandler OnReadData;

		CBCacheReadDataEventArgsPool cbcacheReadDataEventArgsPool = new CBCacheReadDataEventArgsPool();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireReadData(int cparam, IntPtr *param, int *cbparam) {
			if (OnReadData != null) {
				CBCacheReadDataEventArgs e = cbcacheReadDataEventArgsPool.Take();
				
				e.Charset = obj.GetEncodingName();

				// Preconvert string event arguments
				
				e._FileId = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);

				e._Size = Marshal.ReadInt64(new IntPtr((long)param[1]));

				e._Position = Marshal.ReadInt64(new IntPtr((long)param[2]));

				e._Flags = (int)param[3];

				e._Buffer = ((long)param[4]) == 0 ? IntPtr.Zero : new IntPtr((long)param[4]);

				e._BytesToRead = (int)param[5];

				e._BytesRead = (int)param[6];

				e._FileContext = param[7];

				// BytesRead and ResultCode start from the native values, so a handler that leaves
				// them alone writes back exactly what native code passed in.
				e._ResultCode = (int)param[8];
				{
					try {
						if (invoker != null && invoker != SynchronizationContext.Current) {
							InvokeEvent(OnReadData, e);
						} else {
							OnReadData(this, e);						
						}
					} catch (Exception ex) {
						FuseException obe = new FuseException(ex, -1, "An unhandled error occurred in the ReadData event handler: " + ex.Message);
						ReportEventError(obe);
						obj.SetEventError(obe);
					}
				}
				
				// Postconvert event arguments
				param[6] = (IntPtr)e._BytesRead;
				// Only param[6] and param[8] are copied back. Changes a handler makes to Size,
				// Position, Flags, BytesToRead or FileContext on the args object never reach
				// native code.
				param[8] = (IntPtr)e._ResultCode;

				cbcacheReadDataEventArgsPool.Return(e);
			}
		}

	
		#endregion // ReadData


		#region OnStartCleanup
	
		public delegate void OnStartCleanupHandler(object sender, CBCacheStartCleanupEventArgs e);

		[Description("This event fires to report the beginning of the asynchronous cleanup procedure.")]
		public event OnStartCleanupHandler OnStartCleanup;

		CBCacheStartCleanupEventArgsPool cbcacheStartCleanupEventArgsPool = new CBCacheStartCleanupEventArgsPool();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireStartCleanup(int cparam, IntPtr *param, int *cbparam) {
			if (OnStartCleanup != null) {
				CBCacheStartCleanupEventArgs e = cbcacheStartCleanupEventArgsPool.Take();
				
				e.Charset = obj.GetEncodingName();

				{
					try {
						if (invoker != null && invoker != SynchronizationContext.Current) {
							InvokeEvent(OnStartCleanup, e);
						} else {
							OnStartCleanup(this, e);						
						}
					} catch (Exception ex) {
						FuseException obe = new FuseException(ex, -1, "An unhandled error occurred in the StartCleanup event handler: " + ex.Message);
						ReportEventError(obe);
						obj.SetEventError(obe);
					}
				}
				
				

				cbcacheStartCleanupEventArgsPool.Return(e);
			}
		}

	
		#endregion // StartCleanup


		#region OnStatus
	
		public delegate void OnStatusHandler(object sender, CBCacheStatusEventArgs e);

		[Description("This event fires to report the latest cache statistics.")]
		public event OnStatusHandler OnStatus;

		CBCacheStatusEventArgsPool cbcacheStatusEventArgsPool = new CBCacheStatusEventArgsPool();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireStatus(int cparam, IntPtr *param, int *cbparam) {
			if (OnStatus != null) {
				CBCacheStatusEventArgs e = cbcacheStatusEventArgsPool.Take();
				
				e.Charset = obj.GetEncodingName();

				// Preconvert string event arguments
				e._CacheSize = Marshal.ReadInt64(new IntPtr((long)param[0]));
				e._TotalData = Marshal.ReadInt64(new IntPtr((long)param[1]));
				e._UnflushedData = Marshal.ReadInt64(new IntPtr((long)param[2]));
				e._UnflushedFiles = (int)param[3];
				e._CurrentOperation = (int)param[4];
				
				e._CurrentFileId = useUTF8() ? Marshal.PtrToStringAnsi(param[5]) : Marshal.PtrToStringUni(param[5]);

				
				{
					try {
						if (invoker != null && invoker != SynchronizationContext.Current) {
							InvokeEvent(OnStatus, e);
						} else {
							OnStatus(this, e);						
						}
					} catch (Exception ex) {
						FuseException obe = new FuseException(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
						ReportEventError(obe);
						obj.SetEventError(obe);
					}
				}
				
				cbcacheStatusEventArgsPool.Return(e);
			}
		}

	
		#endregion // Status


		#region OnWriteData
	
		public delegate void OnWriteDataHandler(object sender, CBCacheWriteDataEventArgs e);

		[Description("This event fires when the cache needs to write file data to external storage.")]
		public event OnWriteDataHandler OnWriteData;

		CBCacheWriteDataEventArgsPool cbcacheWriteDataEventArgsPool = new CBCacheWriteDataEventArgsPool();

		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireWriteData(int cparam, IntPtr *param, int *cbparam) {
			if (OnWriteData != null) {
				CBCacheWriteDataEventArgs e = cbcacheWriteDataEventArgsPool.Take();
				
				e.Charset = obj.GetEncodingName();

				// Preconvert string event arguments
				
				e._FileId = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);

				e._Size = Marshal.ReadInt64(new IntPtr((long)param[1]));

				e._Position = Marshal.ReadInt64(new IntPtr((long)param[2]));

				e._Flags = (int)param[3];

				e._Buffer = ((long)param[4]) == 0 ? IntPtr.Zero : new IntPtr((long)param[4]);

				e._BytesToWrite = (int)param[5];

				e._BytesWritten = (int)param[6];

				e._FileContext = param[7];

				e._ResultCode = (int)param[8];
				{
					try {
						if (invoker != null && invoker != SynchronizationContext.Current) {
							InvokeEvent(OnWriteData, e);
						} else {
							OnWriteData(this, e);						
						}
					} catch (Exception ex) {
						FuseException obe = new FuseException(ex, -1, "An unhandled error occurred in the WriteData event handler: " + ex.Message);
						ReportEventError(obe);
						obj.SetEventError(obe);
					}
				}
				
				// Postconvert event arguments
				param[6] = (IntPtr)e._BytesWritten;
				param[8] = (IntPtr)e._ResultCode;

				cbcacheWriteDataEventArgsPool.Return(e);
			}
		}

	
		#endregion // WriteData


		/// <summary>
		/// Uses a fresh, unpooled args object, so the pooled one still held by the failing event is
		/// left untouched. OnError runs synchronously on the current thread even when invoker is
		/// set, and any exception it throws is dropped.
		/// </summary>
		private void ReportEventError(FuseException ce) {
			if (OnError != null) {
				CBCacheErrorEventArgs e2 = new CBCacheErrorEventArgs();
				e2._ErrorCode = ce.GetErrorCode();
				e2._Description = ce.GetErrorMessage();

				try {
					OnError(this, e2);
				} catch (Exception) {
					// The caller still stores the original error through SetEventError.
				}

			}
		}

	#endregion


	#region InvokeThrough

		/// <summary>
		/// Both accessors throw unconditionally, so this property can neither read nor assign
		/// invoker.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public SynchronizationContext InvokeThrough {
			get {
				throw new TorbeLorException("InvokeThrough is not supported in net6.0", null, "CBCache");
			}
			set	{
				throw new TorbeLorException("InvokeThrough is not supported in net6.0", null, "CBCache");
			}
		}

		// The object used for synchronization of cross-thread events.
		private SynchronizationContext invoker = null;
		/// <summary>
		/// Posts the handler to invoker and blocks the calling thread until it has run. The lock on
		/// syncObj is held for the whole wait, and the loop calls NativeSyncHelper.Wait(syncObj,
		/// 10) until the posted delegate's finally block sets finished. Because finished is set in
		/// finally, a throwing handler still ends the wait, but its exception is raised on the
		/// context's thread, so the catch in the calling Fire* method does not receive it.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			// If required, set up a thunk to invoke this event through invoker.
			lock (syncObj) {
				bool finished = false;

				invoker.Post(delegate (object obj) {
					try {
						onEventDelegate.DynamicInvoke(this, onEventArgs);
					} finally {
						finished = true;
					}
				}, null);

				while (!finished) { //busy-wait 
					NativeSyncHelper.Wait(syncObj, 10);
				}
			}
		}

	#endregion

		#region Properties

		[Browsable(false)]
		[DefaultValue(false)]
		[ReadOnly(true)]
		[Category("CBCache")]
		[Description("This property describes whether the file cache is open.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Active {
			// Read-only; it reports GetCacheActive and has no setter.
			get {
				try {
					return obj.GetCacheActive();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		/// <summary>
		/// Each property from here on reads and writes one native setting and converts
		/// FuseException. The native accessor names differ from the property names, so go by the
		/// calls: AutoFlush, for example, is backed by GetAutoPurge and SetAutoPurge.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[Category("CBCache")]
		[Description("This property specifies whether automatic flushing is enabled.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AutoFlush {
			get {
				try {
					return obj.GetAutoPurge();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetAutoPurge(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue("")]
		[Category("CBCache")]
		[Description("This property includes the directory in which the cache's storage file is located.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CacheDirectory {
			// CacheDirectory and CacheFile are stored in the native PrimaryText and SecondaryText
			// settings, which the constructor starts as empty strings.
			get {
				try {
					return obj.GetPrimaryText();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetPrimaryText(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue("")]
		[Category("CBCache")]
		[Description("This property includes the name of the file cache.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CacheFile {
			get {
				try {
					return obj.GetSecondaryText();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetSecondaryText(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(0)]
		[Category("CBCache")]
		[Description("This property includes the maximum size of the cache's storage file.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int CacheSizeLimit {
			// CacheSizeLimit is held in the native MaxEntries setting; the constructor sets it to
			// 0.
			get {
				try {
					return obj.GetMaxEntries();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetMaxEntries(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(false)]
		[Category("CBCache")]
		[Description("This property specifies whether or not the cache's storage file should be compressed.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Compressed {
			// Compressed is held in the native EvictOnRead setting.
			get {
				try {
					return obj.GetEvictOnRead();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetEvictOnRead(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(30)]
		[Category("CBCache")]
		[Description("This property includes the number of seconds to delay flushing after a file is closed.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int FlushAfterCloseDelay {
			// FlushAfterCloseDelay, FlushAfterSize and FlushAfterTime are held in TimeoutSeconds,
			// MaxMemory and CompressionLevel respectively.
			get {
				try {
					return obj.GetTimeoutSeconds();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetTimeoutSeconds(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(1)]
		[Category("CBCache")]
		[Description("This property includes the amount of data that must be changed for flushing to begin.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int FlushAfterSize {
			get {
				try {
					return obj.GetMaxMemory();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetMaxMemory(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(30)]
		[Category("CBCache")]
		[Description("This property includes the inactivity timeout that must elapse for flushing to begin.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int FlushAfterTime {
			get {
				try {
					return obj.GetCompressionLevel();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetCompressionLevel(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(CBCacheFlushPolicies.fpTime)]
		[Category("CBCache")]
		[Description("This property includes the file flushing strategy that the cache should use.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CBCacheFlushPolicies FlushPolicy {
			get {
				try {
					// The enum cast does no range check, so an int from native code that matches
					// no CBCacheFlushPolicies member is returned as that raw numeric value. The
					// same holds for Mode, PurgePolicy and Serialization.
					return (CBCacheFlushPolicies)(obj.GetEntryCount());
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetEntryCount((int)(value));
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(false)]
		[DefaultValue(false)]
		[ReadOnly(true)]
		[Category("CBCache")]
		[Description("This property notes whether or not the cache contains any orphan files.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasOrphans {
			// Read-only; it reports the native AllowOverwrite value.
			get {
				try {
					return obj.GetAllowOverwrite();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(0L)]
		[Category("CBCache")]
		[Description("This property includes the maximum amount of data that should be cached for any given file.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public long MaxCachedFileSize {
			get {
				try {
					// MaxCachedFileSize is the only long-valued tuning property here; it is held
					// in the native TotalBytes setting.
					return obj.GetTotalBytes();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetTotalBytes(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(CBCacheModes.cmNormal)]
		[Category("CBCache")]
		[Description("This property includes the mode in which the cache operates in regard to access to the external storage.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CBCacheModes Mode {
			get {
				try {
					return (CBCacheModes)(obj.GetHitCount());
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetHitCount((int)(value));
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(false)]
		[Category("CBCache")]
		[Description("This property specifies whether or not the cache works in Offline mode.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Offline {
			get {
				try {
					// Offline is held in the native StatisticsEnabled setting, which the
					// constructor sets to false.
					return obj.GetStatisticsEnabled();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetStatisticsEnabled(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(30)]
		[Category("CBCache")]
		[Description("This property includes the number of seconds to delay purging for after a file is closed.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int PurgeAfterCloseDelay {
			get {
				try {
					// PurgeAfterCloseDelay and PurgeAfterTime are held in BucketCount and
					// SweepInterval.
					return obj.GetBucketCount();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetBucketCount(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(2592000)]
		[Category("CBCache")]
		[Description("This property includes the inactivity timeout that must elapse for purging to begin.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int PurgeAfterTime {
			get {
				try {
					return obj.GetSweepInterval();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetSweepInterval(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(CBCachePurgePolicies.ppTime)]
		[Category("CBCache")]
		[Description("This property includes the file block purging strategy that the cache should use.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CBCachePurgePolicies PurgePolicy {
			get {
				try {
					return (CBCachePurgePolicies)(obj.GetMissCount());
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetMissCount((int)(value));
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(1048576)]
		[Category("CBCache")]
		[Description("This property includes the block size to use when reading file data from external storage.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int ReadBlockSize {
			get {
				try {
					// ReadBlockSize is held in EvictionCount and WriteBlockSize in BlockSize; the
					// constructor starts both at 1048576.
					return obj.GetEvictionCount();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetEvictionCount(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(1048)]
		[Category("CBCache")]
		[Description("This property includes the reading capabilities supported by the external storage.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int ReadingCapabilities {
			get {
				try {
					// ReadingCapabilities, ResizingCapabilities and WritingCapabilities are held
					// in RetryLimit, Priority and ReadAheadCount.
					return obj.GetRetryLimit();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetRetryLimit(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(51)]
		[Category("CBCache")]
		[Description("This property includes the file resizing capabilities supported by the external storage.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int ResizingCapabilities {
			get {
				try {
					return obj.GetPriority();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetPriority(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(CBCacheSerializations.smPerFileReadingWritingConcurrent)]
		[Category("CBCache")]
		[Description("This property specifies whether nonintersecting operations against the same file or cache should execute serially or in parallel.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CBCacheSerializations Serialization {
			get {
				try {
					return (CBCacheSerializations)(obj.GetQueueDepth());
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetQueueDepth((int)(value));
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[ReadOnly(true)]
		[Category("CBCache")]
		[Description("This property includes cache statistics.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CBCacheStats Stats {
			get {
				try {
					// A null from native code is returned as null; otherwise every read builds a
					// new CBCacheStats around the returned record.
					StatRecord ret = obj.GetBindingHost();
					return ret == null ? null : new CBCacheStats(ret);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeStats() {
			return false;
		}

		[Browsable(true)]
		[DefaultValue(0L)]
		[Category("CBCache")]
		[Description("This property stores application-defined data specific to a particular instance of the component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public long Tag {
			get {
				try {
					// Tag is held in the native SizeLimit setting, which the constructor sets to
					// 0L.
					return obj.GetSizeLimit();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetSizeLimit(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(1048576)]
		[Category("CBCache")]
		[Description("This property includes the block size to use when writing file data to external storage.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int WriteBlockSize {
			get {
				try {
					return obj.GetBlockSize();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetBlockSize(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(9256)]
		[Category("CBCache")]
		[Description("This property includes the writing capabilities supported by the external storage.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int WritingCapabilities {
			get {
				try {
					return obj.GetReadAheadCount();
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
			set {
				try {
					obj.SetReadAheadCount(value);
				} catch(FuseException ex_) {
					throw new TorbeLorException(ex_, "CBCache");
				}
			}
		}
		#endregion // Properties
		

		#region Methods

		
		// cancelcache
		public void CancelCleanup()
		{
			try {
				// Each method below forwards its arguments unchanged and turns FuseException into
				// the component's own exception; there is no argument checking in this layer.
				obj.CancelCleanup();
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// checkandrepaircache
		public void CheckAndRepair(string encryptionPassword, int flags)
		{
			try {
				// encryptionPassword is passed straight through, and this wrapper keeps no copy of
				// it.
				obj.CheckAndRepair(encryptionPassword, flags);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// clear
		public void Clear(bool removeOrphans, bool removeLocals)
		{
			try {
				obj.Clear(removeOrphans, removeLocals);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// closecache
		public void CloseCache(int flushAction, int purgeAction)
		{
			try {
				obj.CloseCache(flushAction, purgeAction);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// closeenum
		public void CloseEnumeration(long enumerationHandle)
		{
			try {
				obj.CloseEnumeration(enumerationHandle);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// config
		public string Config(string configurationString)
		{
			// The exact, case-sensitive string NodeID is answered locally by
			// MachineIdentity.GetNodeId without touching the native object; every other string
			// goes to obj.Config.
			if(configurationString == "NodeID") {
				return MachineIdentity.GetNodeId();
			}
			try {
				return obj.Config(configurationString);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// deletecache
		public void DeleteCache()
		{
			try {
				obj.DeleteCache();
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// enumcachedfiles
		public long EnumerateCachedFiles(int enumerationMode)
		{
			// The long returned here is the value the enumeration methods below take as
			// enumerationHandle.
			try {
				return obj.EnumerateCachedFiles(enumerationMode);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filechangeid
		public void FileChangeId(string fileId, string newFileId)
		{
			try {
				obj.FileChangeId(fileId, newFileId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// fileclose
		public void FileClose(string fileId)
		{
			try {
				obj.FileClose(fileId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filecloseex
		public void FileCloseEx(string fileId, int flushAction, int purgeAction)
		{
			try {
				obj.FileCloseEx(fileId, flushAction, purgeAction);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filedelete
		public void FileDelete(string fileId)
		{
			try {
				obj.FileDelete(fileId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// fileexists
		public bool FileExists(string fileId)
		{
			try {
				return obj.FileExists(fileId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// fileflush
		public int FileFlush(string fileId, int flushMode, int delay, IntPtr fileContext)
		{
			try {
				// The int result comes straight from the native FileFlush call.
				return obj.FileFlush(fileId, flushMode, delay, fileContext);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filegetpinned
		public bool FileGetPinned(string fileId)
		{
			try {
				return obj.FileGetPinned(fileId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filegetsize
		public long FileGetSize(string fileId)
		{
			try {
				return obj.FileGetSize(fileId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filegetstatus
		public bool FileGetStatus(string fileId, int statusKind)
		{
			try {
				return obj.FileGetStatus(fileId, statusKind);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// fileopen
		public void FileOpen(string fileId, long realFileSize, long prefetchSize, IntPtr fileContext)
		{
			try {
				// fileContext is an opaque pointer; the ReadData and WriteData events later carry
				// a file context back to handlers in param[7].
				obj.FileOpen(fileId, realFileSize, prefetchSize, fileContext);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// fileopenex
		public void FileOpenEx(string fileId, long realFileSize, bool isLocal, int readBlockSize, int writeBlockSize, long prefetchSize, IntPtr fileContext)
		{
			try {
				obj.FileOpenEx(fileId, realFileSize, isLocal, readBlockSize, writeBlockSize, prefetchSize, fileContext);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filepurge
		public void FilePurge(string fileId)
		{
			try {
				obj.FilePurge(fileId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// fileread
		public bool FileRead(string fileId, long @position, byte[] @buffer, int index, int count)
		{
			// buffer, index and count are not range-checked here; any bounds checks happen in the
			// native call.
			try {
				return obj.FileRead(fileId, @position, @buffer, index, count);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filesetpinned
		public void FileSetPinned(string fileId, bool pinned)
		{
			try {
				obj.FileSetPinned(fileId, pinned);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filesetsize
		public void FileSetSize(string fileId, long newSize, bool fetchMissingData)
		{
			try {
				obj.FileSetSize(fileId, newSize, fetchMissingData);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filesetsizeex
		public void FileSetSizeEx(string fileId, long newSize, int readBlockSize, int writeBlockSize, bool fetchMissingData)
		{
			try {
				obj.FileSetSizeEx(fileId, newSize, readBlockSize, writeBlockSize, fetchMissingData);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filetagdelete
		public void FileTagDelete(string fileId, int tagId)
		{
			try {
				obj.FileTagDelete(fileId, tagId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filetagexists
		public bool FileTagExists(string fileId, int tagId)
		{
			try {
				return obj.FileTagExists(fileId, tagId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filetagget
		public byte[] FileTagGet(string fileId, int tagId)
		{
			try {
				// The array returned by the native call is returned to the caller as is.
				return obj.FileTagGet(fileId, tagId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filetaggetsize
		public int FileTagGetSize(string fileId, int tagId)
		{
			try {
				return obj.FileTagGetSize(fileId, tagId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filetagset
		public void FileTagSet(string fileId, int tagId, byte[] data)
		{
			try {
				obj.FileTagSet(fileId, tagId, data);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filetouch
		public void FileTouch(string fileId, long @position, int count, bool flush)
		{
			try {
				obj.FileTouch(fileId, @position, count, flush);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// filewrite
		public bool FileWrite(string fileId, long @position, byte[] @buffer, int index, int count)
		{
			// As with FileRead, the buffer bounds pass through unchecked.
			try {
				return obj.FileWrite(fileId, @position, @buffer, index, count);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// getnextenumfile
		public string GetNextEnumeratedFile(long enumerationHandle)
		{
			try {
				// Takes the same enumerationHandle that EnumerateCachedFiles returned.
				return obj.GetNextEnumeratedFile(enumerationHandle);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// opencache
		public void OpenCache(string encryptionPassword, bool caseSensitive)
		{
			try {
				// The password and case-sensitivity flag are forwarded as is; nothing is stored on
				// the component.
				obj.OpenCache(encryptionPassword, caseSensitive);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// refreshstatistics
		public void RefreshStatistics()
		{
			try {
				obj.RefreshStatistics();
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// reseterrorstate
		public void ResetErrorState(string fileId)
		{
			try {
				obj.ResetErrorState(fileId);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}

		// startcleanup
		public void StartCleanup(int maxAge)
		{
			try {
				// maxAge goes straight to the native call; the StartCleanup and EndCleanup events
				// report on the cleanup that follows.
				obj.StartCleanup(maxAge);
			} catch(FuseException ex_) {
				throw new TorbeLorException(ex_, "CBCache");
			}
		}
		
		/// <summary>
		/// Assigned once in the constructor and used without null checks by every member except
		/// MyDispose.
		/// </summary>
		private NativeCache obj = null;

		/// <summary>
		/// Shared with the native object and used as the lock and wait object in InvokeEvent.
		/// </summary>
		private object syncObj;

		#endregion // Methods


	}

}

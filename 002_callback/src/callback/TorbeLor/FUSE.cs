/*
 * Connects a native FUSE session to .NET events. The constructor builds the session with this
 * component as its IFuseOperations target, and each Fire method receives one operation as an array
 * of native IntPtr slots. A Fire method copies those slots into a pooled event-args object, raises
 * the matching event, and writes the handler's output back into the same slots. A handler
 * exception is wrapped, reported through OnError and stored on the session, so the Fire method
 * still returns normally. The syncObj lock is shared by the session and InvokeEvent, and every
 * property and public method forwards to the session, rethrowing FuseException as
 * TorbeLorException.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml.XPath;
using System.Threading;
using callback.TorbeLor;
namespace callback.TorbeLor
{
	/// <summary>
	/// Designers open OnWrite by default; deriving from Component lets the class sit in a designer
	/// container, and implementing IFuseOperations lets it be handed to the session as its callback
	/// target.
	/// </summary>
	[DefaultEvent("OnWrite")]
	[LicenseProvider(typeof(FUSEExtraValues))]
	public class FUSE : System.ComponentModel.Component, CbfsInterop.IFuseOperations
	{
		/// <summary>
		/// Native session that every property and public method forwards to; it is created in the
		/// constructor and disposed in MyDispose, so members used after Dispose reach a disposed
		/// session.
		/// </summary>
		private CbfsInterop.FuseSession obj;
		/// <summary>
		/// Lock object passed to the session's constructor and used by InvokeEvent both to
		/// serialize marshalled event calls and as the object it waits on.
		/// </summary>
		private object syncObj = null;
		/// <summary>
		/// Cache for useUTF8(): null until first asked, then true on any platform other than
		/// Windows.
		/// </summary>
		private static bool? USE_UTF8 = null;
		/// <summary>
		/// When non-null and not the current thread's context, handlers are posted to this context
		/// through InvokeEvent instead of being called directly.
		/// </summary>
		SynchronizationContext invoker;
		/// <summary>
		/// License object that MyDispose releases and clears before the session is disposed.
		/// </summary>
		private System.ComponentModel.License lob = null;

		#region Constructors and Destructors
		/// <summary>
		/// The parameterless, runtime-key and container overloads all chain to the two-argument
		/// constructor, passing null for whatever they omit.
		/// </summary>
		public FUSE() : this(null, null){}
		public FUSE(String rtk) : this(null, rtk){}
		public FUSE(System.ComponentModel.IContainer container) : this(container, null){}
		/// <summary>
		/// A FuseException during setup is rethrown as the component's error.
		/// </summary>
		public FUSE(System.ComponentModel.IContainer container, String rtk)
		{
			// Adding to the container lets the container dispose this component along with its
			// other components.
			if (container != null)
				container.Add(this);
			try
			{
				// syncObj must exist before the session because the session's constructor receives
				// it, and InvokeEvent later locks the same object.
				syncObj = new Object();
				// The session gets this component as its callback target, the shared lock and the
				// runtime key, which is null for the overloads that take no key.
				obj = new CbfsInterop.FuseSession(this, syncObj, rtk);
				obj.SetLibraryName("TorbeLor");
				obj.SetConfigKey("9749");
				// These three calls reset the values behind ProcessRestrictionsEnabled,
				// SerializeEvents and Tag. A new component therefore starts with restrictions off,
				// a worker count of 0 and a Tag of 0. The restrictions and Tag values match their
				// false and 0L design-time defaults.
				obj.SetReady(false);
				obj.SetWorkerCount(0);
				obj.SetTotalBytes(0);
			}
			catch (CbfsInterop.FuseException e) { throw new TorbeLorException(e, "FUSE"); }
		}

		// Event-args pools
		FUSEAccessEventArgsPool fuseAccessEventArgsPool = new FUSEAccessEventArgsPool();
		/// <summary>
		/// The pools belong to each instance, one per event type. Each Fire method calls Take on
		/// its pool before raising the event and Return after writing results back, so an args
		/// object is tied to a single call.
		/// </summary>
		FUSEChmodEventArgsPool fuseChmodEventArgsPool = new FUSEChmodEventArgsPool();
		FUSEChownEventArgsPool fuseChownEventArgsPool = new FUSEChownEventArgsPool();
		FUSECopyFileRangeEventArgsPool fuseCopyFileRangeEventArgsPool = new FUSECopyFileRangeEventArgsPool();
		FUSECreateEventArgsPool fuseCreateEventArgsPool = new FUSECreateEventArgsPool();
		FUSEDestroyEventArgsPool fuseDestroyEventArgsPool = new FUSEDestroyEventArgsPool();
		FUSEErrorEventArgsPool fuseErrorEventArgsPool = new FUSEErrorEventArgsPool();
		FUSEFAllocateEventArgsPool fuseFAllocateEventArgsPool = new FUSEFAllocateEventArgsPool();
		FUSEFlushEventArgsPool fuseFlushEventArgsPool = new FUSEFlushEventArgsPool();
		FUSEFSyncEventArgsPool fuseFSyncEventArgsPool = new FUSEFSyncEventArgsPool();
		FUSEGetAttrEventArgsPool fuseGetAttrEventArgsPool = new FUSEGetAttrEventArgsPool();
		FUSEInitEventArgsPool fuseInitEventArgsPool = new FUSEInitEventArgsPool();
		FUSELockEventArgsPool fuseLockEventArgsPool = new FUSELockEventArgsPool();
		FUSEMkDirEventArgsPool fuseMkDirEventArgsPool = new FUSEMkDirEventArgsPool();
		FUSEOpenEventArgsPool fuseOpenEventArgsPool = new FUSEOpenEventArgsPool();
		FUSEReadEventArgsPool fuseReadEventArgsPool = new FUSEReadEventArgsPool();
		FUSEReadDirEventArgsPool fuseReadDirEventArgsPool = new FUSEReadDirEventArgsPool();
		FUSEReleaseEventArgsPool fuseReleaseEventArgsPool = new FUSEReleaseEventArgsPool();
		FUSERenameEventArgsPool fuseRenameEventArgsPool = new FUSERenameEventArgsPool();
		FUSERmDirEventArgsPool fuseRmDirEventArgsPool = new FUSERmDirEventArgsPool();
		FUSEStatFSEventArgsPool fuseStatFSEventArgsPool = new FUSEStatFSEventArgsPool();
		FUSETruncateEventArgsPool fuseTruncateEventArgsPool = new FUSETruncateEventArgsPool();
		FUSEUnlinkEventArgsPool fuseUnlinkEventArgsPool = new FUSEUnlinkEventArgsPool();
		FUSEUTimeEventArgsPool fuseUTimeEventArgsPool = new FUSEUTimeEventArgsPool();
		FUSEWriteEventArgsPool fuseWriteEventArgsPool = new FUSEWriteEventArgsPool();
		#endregion
		#region Properties
		/// <summary>
		/// Designer-facing text: the getter returns a fixed string and the setter discards its
		/// value, so designer-serialized assignments change nothing.
		/// </summary>
		[DefaultValue("CBFS Connect 2026 - www.fsvendor.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		[ParenthesizePropertyName(true)]
		public string About
		{
			get { return "CBFS Connect 2026 [Build 9749]"; }
			set { }
		}

		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("FUSE")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public string RuntimeLicense
		{
			get
			{
			    // A null key from the session is reported as an empty string, matching the empty
			    // DefaultValue, so the designer treats an unset key as default.
			    String key = obj.GetStringValue();
			    return (key == null) ? "" : key;
			}
			// The value goes to the session as given, including null or an empty string.
			set { obj.SetStringValue(value); }
		}
		#endregion
		#region InternalMethods
		// Helper function that does the actual object disposing
		private void MyDispose()
		{
			// The license object is disposed before the session and then cleared, so a repeated
			// Dispose skips it.
			if (lob != null)
			{
				lob.Dispose();
				lob = null;
			}

			// This also runs on the finalizer path, because Dispose(bool) calls MyDispose whatever
			// the disposing flag is.
			if (obj != null)
				obj.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Releasing the native session comes first, while the component is still sited.
				MyDispose();
			}
			finally
			{
				// base.Dispose sits in finally, so the Component teardown (removal from its
				// container and the Disposed event) still runs if releasing the session throws.
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Converts a DateTime to a UTC file time, returning 0 where ToFileTimeUtc would throw for
		/// a value before year 1601. Unspecified and Utc values are tested by their own year, and
		/// Local values by their year after ToUniversalTime. Example: default(DateTime), year 1
		/// with Unspecified kind, enters the outer test, passes the inner kind test and returns 0.
		/// A Utc value in year 2000 skips both tests and is converted.
		/// </summary>
		static long DateTimeToFileTime(DateTime dttm)
		{
			if (dttm.Kind == DateTimeKind.Local || dttm.Year < 1601)
				if (dttm.Kind != DateTimeKind.Local || dttm.ToUniversalTime().Year < 1601)
					return 0;
			// ToFileTimeUtc converts a Local value to UTC itself, so a Local value that reaches
			// here needs no conversion first.
			return dttm.ToFileTimeUtc();
		}
		#endregion
 		/// <summary>
 		/// Chooses the native string decoding once per process. On Windows, paths are read with
 		/// PtrToStringUni as UTF-16. Elsewhere they are read with PtrToStringAnsi, which .NET
 		/// decodes as UTF-8 on non-Windows platforms. Threads that race on the first call all store
 		/// the same value, so the unlocked cache gives the same answer either way.
 		/// </summary>
 		private static bool useUTF8()
 		{
 			if (USE_UTF8 == null)
 				USE_UTF8 = !System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows);
 			return (bool) USE_UTF8;
 		}

		#region Events
		/// <summary>
		/// Handlers receive this component as sender and the pooled args object as e, so any field
		/// a handler sets is copied back only if the Fire method below writes it.
		/// </summary>
		public delegate void OnAccessHandler(object sender, FUSEAccessEventArgs e);
		[Description("This event fires when the OS needs to check file access permissions.")]
		public event OnAccessHandler OnAccess;
		/// <summary>
		/// Reads the path from slot 0, the mask from slot 1 and the incoming result from slot 2,
		/// raises OnAccess, then writes only Result back to slot 2. With no handler attached,
		/// nothing is read or written and the slots keep whatever the native side put there.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public unsafe void FireAccess(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnAccess != null)
			{
				// The args object taken here goes back to the pool at the end, after the slots are
				// written, even when the handler threw, because the catch below swallows the
				// exception.
				FUSEAccessEventArgs e = fuseAccessEventArgsPool.Take();
				// Charset is refreshed from the session on each call rather than once per pooled
				// object.
				e.Charset = obj.GetEncodingName();
				// Slot 0 holds a pointer to a native string, decoded as UTF-16 on Windows and as
				// UTF-8 elsewhere, as useUTF8 decides.
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				// Integer arguments are stored in the slot itself rather than behind a pointer, so
				// they are read and written back by casting the slot value.
				e._Mask = (int) *(param + 1);
				e._Result = (int) *(param + 2);
				try
				{
					// A handler runs through InvokeEvent only when a target context exists and
					// this thread is not already on it. Otherwise it is called directly, which
					// keeps a call made on the target thread from posting to itself and then
					// waiting for a post that cannot run.
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnAccess, e);
					else
						OnAccess(this, e);
				}
				catch (Exception ex)
				{
					// Any handler exception becomes a FuseException with code -1 and the event
					// name in its message. It is raised to OnError and recorded on the session,
					// and the method then carries on to write back and return normally.
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Access event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 2) = (IntPtr) e._Result;
				fuseAccessEventArgsPool.Return(e);
			}
		}
		public delegate void OnChmodHandler(object sender, FUSEChmodEventArgs e);
		[Description("This event fires when the OS needs to change the permission bits of a file.")]
		public event OnChmodHandler OnChmod;
		/// <summary>
		/// Slots: path 0, file context 1 (a pointer-sized value passed through as is), mode 2,
		/// result 3. Only Result is written back, so a change to Mode or FileContext on the args is
		/// not seen by the native side.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireChmod(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnChmod != null)
			{
				FUSEChmodEventArgs e = fuseChmodEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				e._Mode = (int) *(param + 2);
				e._Result = (int) *(param + 3);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnChmod, e);
					else
						OnChmod(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Chmod event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 3) = (IntPtr) e._Result;
				fuseChmodEventArgsPool.Return(e);
			}
		}
		public delegate void OnChownHandler(object sender, FUSEChownEventArgs e);
		[Description("This event fires when the OS needs to change the owner and group of a file.")]
		public event OnChownHandler OnChown;
		/// <summary>
		/// Slots: path 0, file context 1, uid 2, gid 3, result 4. As in FireChmod, only Result in
		/// slot 4 is written back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireChown(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnChown != null)
			{
				FUSEChownEventArgs e = fuseChownEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				e._Uid = (int) *(param + 2);
				e._Gid = (int) *(param + 3);
				e._Result = (int) *(param + 4);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnChown, e);
					else
						OnChown(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Chown event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 4) = (IntPtr) e._Result;
				fuseChownEventArgsPool.Return(e);
			}
		}
		public delegate void OnCopyFileRangeHandler(object sender, FUSECopyFileRangeEventArgs e);
		[Description("This event fires when the OS needs to copy a range of data from one file to another.")]
		public event OnCopyFileRangeHandler OnCopyFileRange;
		/// <summary>
		/// Two path, context and offset groups fill slots 0 to 2 and 3 to 5, then size sits in slot
		/// 6, flags in 7 and result in 8. Offsets and size are 64-bit values read through the
		/// pointers in their slots, so they keep full width even where IntPtr is 32 bits. Of these
		/// slots, only Result is written back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireCopyFileRange(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnCopyFileRange != null)
			{
				FUSECopyFileRangeEventArgs e = fuseCopyFileRangeEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._PathIn = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContextIn = *(param + 1);
				e._OffsetIn = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 2));
				e._PathOut = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 3)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 3)));
				e._FileContextOut = *(param + 4);
				e._OffsetOut = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 5));
				e._Size = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 6));
				e._Flags = (int) *(param + 7);
				e._Result = (int) *(param + 8);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnCopyFileRange, e);
					else
						OnCopyFileRange(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the CopyFileRange event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 8) = (IntPtr) e._Result;
				fuseCopyFileRangeEventArgsPool.Return(e);
			}
		}
		public delegate void OnCreateHandler(object sender, FUSECreateEventArgs e);
		[Description("This event fires when the OS wants to create a file.")]
		public event OnCreateHandler OnCreate;
		/// <summary>
		/// Slots: path 0, mode 1, file context 2, result 3. Besides Result, FileContext is the
		/// other in-out value: whatever the handler assigns is written to slot 2, so a context
		/// chosen at create time reaches the native side.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireCreate(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnCreate != null)
			{
				FUSECreateEventArgs e = fuseCreateEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._Mode = (int) *(param + 1);
				e._FileContext = *(param + 2);
				e._Result = (int) *(param + 3);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnCreate, e);
					else
						OnCreate(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Create event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 2) = (IntPtr) e._FileContext;
				*(param + 3) = (IntPtr) e._Result;
				fuseCreateEventArgsPool.Return(e);
			}
		}
		public delegate void OnDestroyHandler(object sender, FUSEDestroyEventArgs e);
		[Description("This event fires upon filesystem exit.")]
		public event OnDestroyHandler OnDestroy;
		/// <summary>
		/// Destroy passes no slots: the args object gets only Charset, and nothing is written back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireDestroy(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnDestroy != null)
			{
				FUSEDestroyEventArgs e = fuseDestroyEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnDestroy, e);
					else
						OnDestroy(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Destroy event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				fuseDestroyEventArgsPool.Return(e);
			}
		}
		public delegate void OnErrorHandler(object sender, FUSEErrorEventArgs e);
		[Description("This event fires if an unhandled error occurs during an event.")]
		public event OnErrorHandler OnError;
		/// <summary>
		/// Error code in slot 0 and description pointer in slot 1, both input only; nothing is
		/// written back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireError(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnError != null)
			{
				FUSEErrorEventArgs e = fuseErrorEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._ErrorCode = (int) *(param + 0);
				e._Description = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 1)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 1)));
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnError, e);
					else
						OnError(this, e);
				}
				catch (Exception ex)
				{
					// Unlike the other Fire methods, this catch does not call ReportEventError. An
					// exception thrown by OnError is therefore recorded on the session but never
					// raised through OnError a second time.
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					obj.SetEventErrorFrom(tmpCBException);
				}
				fuseErrorEventArgsPool.Return(e);
			}
		}
		public delegate void OnFAllocateHandler(object sender, FUSEFAllocateEventArgs e);
		[Description("This event fires when the OS needs to allocate space for an open file.")]
		public event OnFAllocateHandler OnFAllocate;
		/// <summary>
		/// Slots: path 0, context 1, mode 2, then offset 3 and length 4 as 64-bit values behind
		/// their slot pointers, and result 5. Only Result goes back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireFAllocate(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnFAllocate != null)
			{
				FUSEFAllocateEventArgs e = fuseFAllocateEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				e._Mode = (int) *(param + 2);
				e._Offset = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 3));
				e._Length = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 4));
				e._Result = (int) *(param + 5);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnFAllocate, e);
					else
						OnFAllocate(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the FAllocate event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 5) = (IntPtr) e._Result;
				fuseFAllocateEventArgsPool.Return(e);
			}
		}
		public delegate void OnFlushHandler(object sender, FUSEFlushEventArgs e);
		[Description("This event fires when the OS needs to flush an open file's data out to storage before the file is closed.")]
		public event OnFlushHandler OnFlush;
		/// <summary>
		/// Slots: path 0, context 1, result 2; only Result is written back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireFlush(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnFlush != null)
			{
				FUSEFlushEventArgs e = fuseFlushEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				e._Result = (int) *(param + 2);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnFlush, e);
					else
						OnFlush(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Flush event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 2) = (IntPtr) e._Result;
				fuseFlushEventArgsPool.Return(e);
			}
		}
		public delegate void OnFSyncHandler(object sender, FUSEFSyncEventArgs e);
		[Description("This event fires when the OS needs to flush an open file's data out to storage.")]
		public event OnFSyncHandler OnFSync;
		/// <summary>
		/// Slots: path 0, context 1, the DataSync int in 2 (passed as is, not turned into a bool),
		/// result 3; only Result is written back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireFSync(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnFSync != null)
			{
				FUSEFSyncEventArgs e = fuseFSyncEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				e._DataSync = (int) *(param + 2);
				e._Result = (int) *(param + 3);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnFSync, e);
					else
						OnFSync(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the FSync event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 3) = (IntPtr) e._Result;
				fuseFSyncEventArgsPool.Return(e);
			}
		}
		public delegate void OnGetAttrHandler(object sender, FUSEGetAttrEventArgs e);
		[Description("This event fires when the OS needs information about a file or directory.")]
		public event OnGetAttrHandler OnGetAttr;
		/// <summary>
		/// The widest in-out event. Ino, Size and the three times are 64-bit values behind slot
		/// pointers, read before the call and written back through the same pointers afterwards.
		/// Mode, Uid, Gid and LinkCount sit in slots 3 to 6 and are replaced directly, while Path
		/// and FileContext are input only. A handler need set only what it knows; every other field
		/// returns as it came in, with times passing through both conversions.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireGetAttr(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnGetAttr != null)
			{
				FUSEGetAttrEventArgs e = fuseGetAttrEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				e._Ino = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 2));
				e._Mode = (int) *(param + 3);
				e._Uid = (int) *(param + 4);
				e._Gid = (int) *(param + 5);
				e._LinkCount = (int) *(param + 6);
				e._Size = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 7));
				long ATime = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 8));
				// FromFileTimeUtc throws ArgumentOutOfRangeException for a negative file time, so
				// negatives are clamped to 0, which reads as the start of year 1601 UTC.
				if (ATime < 0)
					ATime = 0;
				e._ATime = DateTime.FromFileTimeUtc(ATime);
				long MTime = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 9));
				if (MTime < 0)
					MTime = 0;
				e._MTime = DateTime.FromFileTimeUtc(MTime);
				long CTime = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 10));
				if (CTime < 0)
					CTime = 0;
				e._CTime = DateTime.FromFileTimeUtc(CTime);
				e._Result = (int) *(param + 11);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnGetAttr, e);
					else
						OnGetAttr(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the GetAttr event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				// The write-back runs even after a handler exception, so fields the handler set
				// before it threw are still returned along with the rest.
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 2), e._Ino);
				*(param + 3) = (IntPtr) e._Mode;
				*(param + 4) = (IntPtr) e._Uid;
				*(param + 5) = (IntPtr) e._Gid;
				*(param + 6) = (IntPtr) e._LinkCount;
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 7), e._Size);
				// Times go back through DateTimeToFileTime, so a time before year 1601, such as
				// default(DateTime), is written as 0 rather than throwing. Example round trip: an
				// incoming -5 is clamped to 0, read as year 1601 UTC and, if untouched, written
				// back as 0.
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 8), DateTimeToFileTime(e._ATime));
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 9), DateTimeToFileTime(e._MTime));
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 10), DateTimeToFileTime(e._CTime));
				*(param + 11) = (IntPtr) e._Result;
				fuseGetAttrEventArgsPool.Return(e);
			}
		}
		public delegate void OnInitHandler(object sender, FUSEInitEventArgs e);
		[Description("This event fires on filesystem startup.")]
		public event OnInitHandler OnInit;
		/// <summary>
		/// Init carries only a result: slot 0 is read into Result and written back from it.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireInit(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnInit != null)
			{
				FUSEInitEventArgs e = fuseInitEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Result = (int) *(param + 0);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnInit, e);
					else
						OnInit(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Init event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 0) = (IntPtr) e._Result;
				fuseInitEventArgsPool.Return(e);
			}
		}
		public delegate void OnLockHandler(object sender, FUSELockEventArgs e);
		[Description("This event fires when the OS needs to lock or unlock the range of bytes of a file.")]
		public event OnLockHandler OnLock;
		/// <summary>
		/// Slots: path 0, context 1, lock type 2, start 3 and length 4 as 64-bit values behind
		/// pointers, command 5, owner 6 as a 64-bit value, pid 7 and result 8. LockPid and Result
		/// are the two values written back; changes to type, start, length or owner are not copied
		/// out.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireLock(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnLock != null)
			{
				FUSELockEventArgs e = fuseLockEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				e._LockType = (int) *(param + 2);
				e._LockStart = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 3));
				e._LockLen = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 4));
				e._Cmd = (int) *(param + 5);
				e._LockOwner = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 6));
				e._LockPid = (int) *(param + 7);
				e._Result = (int) *(param + 8);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnLock, e);
					else
						OnLock(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Lock event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 7) = (IntPtr) e._LockPid;
				*(param + 8) = (IntPtr) e._Result;
				fuseLockEventArgsPool.Return(e);
			}
		}
		public delegate void OnMkDirHandler(object sender, FUSEMkDirEventArgs e);
		[Description("This event fires when the OS needs to create a directory.")]
		public event OnMkDirHandler OnMkDir;
		/// <summary>
		/// Slots: path 0, mode 1, result 2. No file context is passed for a new directory, and only
		/// Result is written back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireMkDir(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnMkDir != null)
			{
				FUSEMkDirEventArgs e = fuseMkDirEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._Mode = (int) *(param + 1);
				e._Result = (int) *(param + 2);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnMkDir, e);
					else
						OnMkDir(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the MkDir event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 2) = (IntPtr) e._Result;
				fuseMkDirEventArgsPool.Return(e);
			}
		}
		public delegate void OnOpenHandler(object sender, FUSEOpenEventArgs e);
		[Description("This event fires when the OS wants to open a file.")]
		public event OnOpenHandler OnOpen;
		/// <summary>
		/// Open returns the most per-call settings: the three flags, FileContext and Result all go
		/// back to their slots. A handler can therefore choose the flags and a per-file context for
		/// this open.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireOpen(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnOpen != null)
			{
				FUSEOpenEventArgs e = fuseOpenEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				// The slots follow the order of the args' properties, as for every sibling event:
				// Path, Flags, the three flags, FileContext (as in FireCreate) and Result.
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._Flags = (int) *(param + 1);
				// Any nonzero slot value counts as true; on the way back true is written as 1 and
				// false as 0, in slots 2 to 4.
				e._DirectIO = (int) *(param + 2) != 0;
				e._KeepCache = (int) *(param + 3) != 0;
				e._NonSeekable = (int) *(param + 4) != 0;
				e._FileContext = *(param + 5);
				e._Result = (int) *(param + 6);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnOpen, e);
					else
						OnOpen(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Open event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 2) = (IntPtr) (e._DirectIO ? 1 : 0);
				*(param + 3) = (IntPtr) (e._KeepCache ? 1 : 0);
				*(param + 4) = (IntPtr) (e._NonSeekable ? 1 : 0);
				*(param + 5) = (IntPtr) e._FileContext;
				*(param + 6) = (IntPtr) e._Result;
				fuseOpenEventArgsPool.Return(e);
			}
		}
		public delegate void OnReadHandler(object sender, FUSEReadEventArgs e);
		[Description("This event fires when the OS needs to read data from an open file.")]
		public event OnReadHandler OnRead;
		/// <summary>
		/// Slots: path 0, context 1, buffer 2, then size 3 and offset 4 as 64-bit values behind
		/// their pointers, and result 5. Only Result is written back. Buffer is native memory owned
		/// by the caller, and nothing here copies data into or out of it.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireRead(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnRead != null)
			{
				FUSEReadEventArgs e = fuseReadEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				// A nonzero address is rebuilt from its 64-bit value and zero stays IntPtr.Zero,
				// so Buffer ends up holding the same address as the slot either way.
				e._Buffer = ((IntPtr) (*(param + 2)) != IntPtr.Zero ? new IntPtr((long)(*(param + 2))) : IntPtr.Zero);
				e._Size = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 3));
				e._Offset = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 4));
				e._Result = (int) *(param + 5);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnRead, e);
					else
						OnRead(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Read event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 5) = (IntPtr) e._Result;
				fuseReadEventArgsPool.Return(e);
			}
		}
		public delegate void OnReadDirHandler(object sender, FUSEReadDirEventArgs e);
		[Description("This event fires when the OS wants to read (enumerate) a directory's contents.")]
		public event OnReadDirHandler OnReadDir;
		/// <summary>
		/// Slots: path 0, filler context 1 and offset 2 as 64-bit values behind pointers,
		/// enumeration context 3, result 4. FillerContext is a long of the same type as FillDir's
		/// first parameter. EnumerationContext and Result are written back, so a value the handler
		/// stores in EnumerationContext is what slot 3 carries on return.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireReadDir(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnReadDir != null)
			{
				FUSEReadDirEventArgs e = fuseReadDirEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FillerContext = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 1));
				e._Offset = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 2));
				e._EnumerationContext = *(param + 3);
				e._Result = (int) *(param + 4);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnReadDir, e);
					else
						OnReadDir(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the ReadDir event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 3) = (IntPtr) e._EnumerationContext;
				*(param + 4) = (IntPtr) e._Result;
				fuseReadDirEventArgsPool.Return(e);
			}
		}
		public delegate void OnReleaseHandler(object sender, FUSEReleaseEventArgs e);
		[Description("This event fires when the OS needs to release (close) a file.")]
		public event OnReleaseHandler OnRelease;
		/// <summary>
		/// Slots: path 0, context 1, flags 2, result 3; only Result is written back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireRelease(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnRelease != null)
			{
				FUSEReleaseEventArgs e = fuseReleaseEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				e._Flags = (int) *(param + 2);
				e._Result = (int) *(param + 3);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnRelease, e);
					else
						OnRelease(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Release event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 3) = (IntPtr) e._Result;
				fuseReleaseEventArgsPool.Return(e);
			}
		}
		public delegate void OnRenameHandler(object sender, FUSERenameEventArgs e);
		[Description("This event fires when the OS wants to rename or move a file or directory within the virtual filesystem.")]
		public event OnRenameHandler OnRename;
		/// <summary>
		/// The old path in slot 0 and the new path in slot 1 are decoded by the same platform rule;
		/// flags sit in slot 2 and result in 3, and only Result is written back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireRename(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnRename != null)
			{
				FUSERenameEventArgs e = fuseRenameEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._OldPath = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._NewPath = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 1)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 1)));
				e._Flags = (int) *(param + 2);
				e._Result = (int) *(param + 3);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnRename, e);
					else
						OnRename(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Rename event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 3) = (IntPtr) e._Result;
				fuseRenameEventArgsPool.Return(e);
			}
		}
		public delegate void OnRmDirHandler(object sender, FUSERmDirEventArgs e);
		[Description("This event fires when the OS wants to remove (delete) a directory.")]
		public event OnRmDirHandler OnRmDir;
		/// <summary>
		/// Slots: path 0 and result 1 only; there is no file context, and only Result is written
		/// back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireRmDir(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnRmDir != null)
			{
				FUSERmDirEventArgs e = fuseRmDirEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._Result = (int) *(param + 1);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnRmDir, e);
					else
						OnRmDir(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the RmDir event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 1) = (IntPtr) e._Result;
				fuseRmDirEventArgsPool.Return(e);
			}
		}
		public delegate void OnStatFSHandler(object sender, FUSEStatFSEventArgs e);
		[Description("This event fires when the OS needs information about the virtual drive's capacity and free space.")]
		public event OnStatFSHandler OnStatFS;
		/// <summary>
		/// Six 64-bit counters behind the pointers in slots 1 to 6 are read before the call and
		/// written back through the same pointers afterwards, so the handler overwrites only what
		/// it sets. MaxFilenameLength in slot 7 and Result in slot 8 go back directly, and Path in
		/// slot 0 is input only.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireStatFS(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnStatFS != null)
			{
				FUSEStatFSEventArgs e = fuseStatFSEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._BlockSize = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 1));
				e._TotalBlocks = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 2));
				e._FreeBlocks = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 3));
				e._FreeBlocksAvail = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 4));
				e._TotalFiles = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 5));
				e._FreeFiles = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 6));
				e._MaxFilenameLength = (int) *(param + 7);
				e._Result = (int) *(param + 8);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnStatFS, e);
					else
						OnStatFS(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the StatFS event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 1), e._BlockSize);
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 2), e._TotalBlocks);
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 3), e._FreeBlocks);
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 4), e._FreeBlocksAvail);
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 5), e._TotalFiles);
				System.Runtime.InteropServices.Marshal.WriteInt64(*(param + 6), e._FreeFiles);
				*(param + 7) = (IntPtr) e._MaxFilenameLength;
				*(param + 8) = (IntPtr) e._Result;
				fuseStatFSEventArgsPool.Return(e);
			}
		}
		public delegate void OnTruncateHandler(object sender, FUSETruncateEventArgs e);
		[Description("This event fires when the OS needs to truncate (set the size of) a file.")]
		public event OnTruncateHandler OnTruncate;
		/// <summary>
		/// Slots: path 0, context 1, the new size in 2 as a 64-bit value behind its pointer, result
		/// 3. Size is not written back, only Result.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireTruncate(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnTruncate != null)
			{
				FUSETruncateEventArgs e = fuseTruncateEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				e._Size = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 2));
				e._Result = (int) *(param + 3);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnTruncate, e);
					else
						OnTruncate(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Truncate event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 3) = (IntPtr) e._Result;
				fuseTruncateEventArgsPool.Return(e);
			}
		}
		public delegate void OnUnlinkHandler(object sender, FUSEUnlinkEventArgs e);
		[Description("This event fires when the OS wants to unlink (delete) a file.")]
		public event OnUnlinkHandler OnUnlink;
		/// <summary>
		/// Slots: path 0 and result 1; only Result is written back.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireUnlink(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnUnlink != null)
			{
				FUSEUnlinkEventArgs e = fuseUnlinkEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._Result = (int) *(param + 1);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnUnlink, e);
					else
						OnUnlink(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Unlink event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 1) = (IntPtr) e._Result;
				fuseUnlinkEventArgsPool.Return(e);
			}
		}
		public delegate void OnUTimeHandler(object sender, FUSEUTimeEventArgs e);
		[Description("This event fires when the OS needs to change access and modification times of a file.")]
		public event OnUTimeHandler OnUTime;
		/// <summary>
		/// The times in slots 2 and 3 are clamped and converted as in FireGetAttr but are input
		/// only. The new times reach the handler, and only Result returns through slot 4.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireUTime(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnUTime != null)
			{
				FUSEUTimeEventArgs e = fuseUTimeEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				long ATime = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 2));
				if (ATime < 0)
					ATime = 0;
				e._ATime = DateTime.FromFileTimeUtc(ATime);
				long MTime = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 3));
				if (MTime < 0)
					MTime = 0;
				e._MTime = DateTime.FromFileTimeUtc(MTime);
				e._Result = (int) *(param + 4);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnUTime, e);
					else
						OnUTime(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the UTime event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 4) = (IntPtr) e._Result;
				fuseUTimeEventArgsPool.Return(e);
			}
		}
		public delegate void OnWriteHandler(object sender, FUSEWriteEventArgs e);
		[Description("This event fires when the OS needs to write data to an open file.")]
		public event OnWriteHandler OnWrite;
		/// <summary>
		/// WritePage arrives as an int where any nonzero value means true, and it is not written
		/// back; Offset and Size are input only, and Result in slot 6 is the one value returned.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public unsafe void FireWrite(int cparam, IntPtr* param, int* cbparam)
		{
			if (OnWrite != null)
			{
				FUSEWriteEventArgs e = fuseWriteEventArgsPool.Take();
				e.Charset = obj.GetEncodingName();
				// The slots follow the order of the args' properties, as for every sibling event:
				// Path, FileContext, WritePage, Offset, Buffer, Size and Result.
				e._Path = (useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*(param + 0)) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*(param + 0)));
				e._FileContext = *(param + 1);
				e._WritePage = (int) *(param + 2) != 0;
				e._Offset = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 3));
				// As in FireRead, the native buffer address is passed through unchanged; the
				// handler reads at most Size bytes from it.
				e._Buffer = ((IntPtr) (*(param + 4)) != IntPtr.Zero ? new IntPtr((long)(*(param + 4))) : IntPtr.Zero);
				e._Size = System.Runtime.InteropServices.Marshal.ReadInt64(*(param + 5));
				e._Result = (int) *(param + 6);
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnWrite, e);
					else
						OnWrite(this, e);
				}
				catch (Exception ex)
				{
					CbfsInterop.FuseException tmpCBException = new CbfsInterop.FuseException(ex, -1, "An unhandled error occurred in the Write event handler: " + ex.Message);
					ReportEventError(tmpCBException);
					obj.SetEventErrorFrom(tmpCBException);
				}
				*(param + 6) = (IntPtr) e._Result;
				fuseWriteEventArgsPool.Return(e);
			}
		}
		#endregion

		/// <summary>
		/// Raises OnError directly with a fresh args object rather than a pooled one, carrying the
		/// FuseException's code and description. It does not go through InvokeEvent, so OnError
		/// runs on the thread that caught the handler's exception. Exceptions thrown by OnError are
		/// swallowed here.
		/// </summary>
		private void ReportEventError(CbfsInterop.FuseException ce)
		{
		    if (OnError == null)
		        return;
			FUSEErrorEventArgs errorArgs = new FUSEErrorEventArgs();
			errorArgs._ErrorCode = ce.GetErrorCode();
			errorArgs._Description = ce.GetDescription();
			try
			{
				OnError(this, errorArgs);
			}
			catch (Exception)
			{
				// The caller still stores the original error through SetEventError.
			}
		}

		/// <summary>
		/// Runs a handler on the invoker context and blocks the calling thread until that handler
		/// has finished. The posted callback calls the delegate through DynamicInvoke and sets
		/// finished in a finally block, so the wait ends even when the handler throws.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
		{
		    // The whole post-and-wait runs under syncObj, so handlers marshalled from different
		    // threads reach the context one at a time.
		    lock (syncObj)
		    {
		        bool finished = false;
                invoker.Post((object obj) =>
		        {
		            try
		            {
		                // DynamicInvoke is needed because the delegate arrives typed as the base
		                // Delegate class; the sender passed is always this component.
		                onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
		            }
		            finally
		            {
		                finished = true;
		            }
		        }, null);
		        // Polls the finished flag, calling NativeSyncHelper.Wait on syncObj with 10
		        // between checks, until the posted callback has run.
		        while (!finished)
		        {
		            CbfsInterop.NativeSyncHelper.Wait(syncObj, 10);
		        }
		    }
		}

		/// <summary>
		/// Both accessors throw TorbeLorException, so no marshalling context can be set or read
		/// through this property on this target.
		/// </summary>
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		[Browsable(true)]
		public SynchronizationContext InvokeThrough
		{
		    get
		    {
		        throw new TorbeLorException("InvokeThrough is not supported in net6.0", null, "FUSE");
		    }
		    set
		    {
		        throw new TorbeLorException("InvokeThrough is not supported in net6.0", null, "FUSE");
		    }
		}
		#region TorbeLor Methods

		[Category("FUSE")]
		[Description("Collection of access rules that define which processes may not access the virtual drive (Windows and Linux).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public ProcessAccessRuleList AccessDeniedProcesses
		{
		    get
		    {
		        try
		        {
		            // Each read builds a new list object over the session's denied rule set;
		            // AccessGrantedProcesses reads the granted one.
		            return new ProcessAccessRuleList(obj.GetEvents(), true);
		        }
		        catch (CbfsInterop.FuseException e)
		        {
		            // A session error while building the list surfaces as TorbeLorException with
		            // the same source name as the other members.
		            throw new TorbeLorException(e, "FUSE");
		        }
		    }
		}

		[Category("FUSE")]
		[Description("Collection of access rules that define which processes may access the virtual drive (Windows and Linux).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public ProcessAccessRuleList AccessGrantedProcesses
		{
		    get
		    {
		        try
		        {
		            // Built the same way as AccessDeniedProcesses, but over the collection
		            // returned by obj.GetBindings().
		            return new ProcessAccessRuleList(obj.GetBindings(), true);
		        }
		        catch (CbfsInterop.FuseException e)
		        {
		            throw new TorbeLorException(e, "FUSE");
		        }
		    }
		}

		[Category("FUSE")]
		[Description("Whether process access restrictions are enabled (Windows and Linux).")]
		[DefaultValue(false)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ProcessRestrictionsEnabled
		{
		    // Backed by the session's ready flag: the getter returns IsReady and the setter calls
		    // SetReady, the flag the constructor sets to false.
		    get
		    {
		        try
		        {
		            return obj.IsReady();
		        }
		        catch (CbfsInterop.FuseException e)
		        {
		            throw new TorbeLorException(e, "FUSE");
		        }
		    }
		    set
		    {
		        try
		        {
		            obj.SetReady(value);
		        }
		        catch (CbfsInterop.FuseException e)
		        {
		            throw new TorbeLorException(e, "FUSE");
		        }
		    }
		}

		[Category("FUSE")]
		[Description("Whether events should be fired on a single worker thread, or many.")]
		[DefaultValue(FUSESerializeEvents.seOnMultipleThreads)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FUSESerializeEvents SerializeEvents
		{
		    // Stored as the session's worker count. The enum is cast to int on set and back on get
		    // with no range check here, so an int that names no member still comes back as an enum
		    // value.
		    get
		    {
		        try
		        {
		            return (FUSESerializeEvents)obj.GetWorkerCount();
		        }
		        catch (CbfsInterop.FuseException e)
		        {
		            throw new TorbeLorException(e, "FUSE");
		        }
		    }
		    set
		    {
		        try
		        {
		            obj.SetWorkerCount((int)value);
		        }
		        catch (CbfsInterop.FuseException e)
		        {
		            throw new TorbeLorException(e, "FUSE");
		        }
		    }
		}

		[Category("FUSE")]
		[Description("This property stores application-defined data specific to a particular instance of the component.")]
		[DefaultValue(0L)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public long Tag
		{
		    // Kept in the session's total-bytes value through GetTotalBytes and SetTotalBytes,
		    // which the constructor sets to 0.
		    get
		    {
		        try
		        {
		            return obj.GetTotalBytes();
		        }
		        catch (CbfsInterop.FuseException e)
		        {
		            throw new TorbeLorException(e, "FUSE");
		        }
		    }
		    set
		    {
		        try
		        {
		            obj.SetTotalBytes(value);
		        }
		        catch (CbfsInterop.FuseException e)
		        {
		            throw new TorbeLorException(e, "FUSE");
		        }
		    }
		}

		/// <summary>
		/// All public methods below pass straight to the session and turn FuseException into
		/// TorbeLorException with the "FUSE" source, so callers only see the public exception
		/// type.
		/// </summary>
		public void AddDeniedProcess(string processFileName, int processId, bool childProcesses, int desiredAccess)
		{
		    try
		    {
		        obj.AddDeniedProcess(processFileName, processId, childProcesses, desiredAccess);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public void AddGrantedProcess(string processFileName, int processId, bool childProcesses, int desiredAccess)
		{
		    try
		    {
		        obj.AddGrantedProcess(processFileName, processId, childProcesses, desiredAccess);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		/// <summary>
		/// Passes the handle to the session unchanged; any check on whether it is open is left to
		/// the session.
		/// </summary>
		public void CloseHandle(long handle)
		{
		    try
		    {
		        obj.CloseHandle(handle);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		/// <summary>
		/// Only the exact, case-sensitive string NodeID is answered from MachineIdentity without
		/// the session. Any other string, including null, goes to obj.Config, and its errors become
		/// TorbeLorException.
		/// </summary>
		public string Config(string configurationString)
		{
		    if (configurationString == "NodeID")
		        return CbfsInterop.MachineIdentity.GetNodeId();
		    try
		    {
		        return obj.Config(configurationString);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		/// <summary>
		/// These time helpers pass the DateTime to the session as given, without the year-1601
		/// clamping that DateTimeToFileTime applies in the event write-backs.
		/// </summary>
		public int FileTimeToNanoseconds(DateTime fileTime)
		{
		    try
		    {
		        return obj.FileTimeToNanoseconds(fileTime);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public long FileTimeToUnixTime(DateTime fileTime)
		{
		    try
		    {
		        return obj.FileTimeToUnixTime(fileTime);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		/// <summary>
		/// Forwards one directory entry to the session. The fillerContext argument has the type of
		/// the FillerContext value FireReadDir gives handlers, and the session's int result is
		/// returned unchanged.
		/// </summary>
		public int FillDir(long fillerContext, long offset, string name, long ino, int mode, int uid, int gid, int linkCount, long size, DateTime ATime, DateTime MTime, DateTime CTime)
		{
		    try
		    {
		        return obj.FillDir(fillerContext, offset, name, ino, mode, uid, gid, linkCount, size, ATime, MTime, CTime);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		/// <summary>
		/// The product identifier goes to the session unchanged, and the session's status code is
		/// returned without interpretation.
		/// </summary>
		public int GetDriverStatus(string productGUID)
		{
		    try
		    {
		        return obj.GetDriverStatus(productGUID);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public long GetDriverVersion(string productGUID)
		{
		    try
		    {
		        return obj.GetDriverVersion(productGUID);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		/// <summary>
		/// GetGid, GetUid and the originator getters below read values from the session at the time
		/// of the call and add nothing beyond the exception conversion.
		/// </summary>
		public int GetGid()
		{
		    try
		    {
		        return obj.GetGid();
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public int GetOriginatorProcessId()
		{
		    try
		    {
		        return obj.GetOriginatorProcessId();
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public string GetOriginatorProcessName()
		{
		    try
		    {
		        return obj.GetOriginatorProcessName();
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public int GetOriginatorThreadId()
		{
		    try
		    {
		        return obj.GetOriginatorThreadId();
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public long GetOriginatorToken()
		{
		    try
		    {
		        return obj.GetOriginatorToken();
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public int GetUid()
		{
		    try
		    {
		        return obj.GetUid();
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		/// <summary>
		/// Initialize, Install and Uninstall pass the product identifier, paths and flags to the
		/// session unchanged, with no validation here.
		/// </summary>
		public void Initialize(string productGUID)
		{
		    try
		    {
		        obj.Initialize(productGUID);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public int Install(string cabFileName, string productGUID, string pathToInstall, int flags)
		{
		    try
		    {
		        return obj.Install(cabFileName, productGUID, pathToInstall, flags);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		/// <summary>
		/// Since a Fire method with no subscriber reads and writes no slots, handlers attached
		/// after Mount have no effect on operations already passed to Fire methods.
		/// </summary>
		public void Mount(string mountPoint)
		{
		    try
		    {
		        obj.Mount(mountPoint);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public void RemoveDeniedProcess(string processFileName, int processId)
		{
		    try
		    {
		        obj.RemoveDeniedProcess(processFileName, processId);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public void RemoveGrantedProcess(string processFileName, int processId)
		{
		    try
		    {
		        obj.RemoveGrantedProcess(processFileName, processId);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		public int Uninstall(string cabFileName, string productGUID, string installedPath, int flags)
		{
		    try
		    {
		        return obj.Uninstall(cabFileName, productGUID, installedPath, flags);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		/// <summary>
		/// Conversion is done by the session, and its errors surface as TorbeLorException like
		/// the other wrappers.
		/// </summary>
		public DateTime UnixTimeToFileTime(long unixTime, int nanoseconds)
		{
		    try
		    {
		        return obj.UnixTimeToFileTime(unixTime, nanoseconds);
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}

		/// <summary>
		/// A plain forward; the Destroy event, if raised, is dispatched through FireDestroy like
		/// any other event.
		/// </summary>
		public void Unmount()
		{
		    try
		    {
		        obj.Unmount();
		    }
		    catch (CbfsInterop.FuseException e)
		    {
		        throw new TorbeLorException(e, "FUSE");
		    }
		}


		#endregion
	}

}

/*
 * Bridges native filter callbacks to .NET events for device-control, lock, open,
 * extended-attribute, file-info, read, rename, allocation-size and attribute/time notifications,
 * plus the fire method for reparse-point retrieval. Each Fire method takes a pooled args object,
 * decodes the native parameter array slot by slot, raises its event and copies only the handler's
 * ResultCode back into the array's last slot. Each event's add and remove use a compare-and-swap
 * loop on the backing delegate field instead of a lock. The Fire methods read that same field, so
 * a handler added on another thread is seen by the next notification. Handler exceptions are
 * wrapped, reported and handed to obj.SetEventError rather than thrown back to the caller.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace callback.CydaVik {
public partial class Cbfilter : System.ComponentModel.Component, cbf220X.IFilterEvents {
#region Public Events
	/// <summary>Fired when reparse points are retrieved.</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifyGetReparsePoint(int cparam, System.IntPtr* param, int* cbparam) {
		// With no subscriber nothing is decoded, no args object is taken from the pool, and
		// param[2] keeps the value the native side supplied, so the native result passes through
		// unchanged.
		if (onNotifyGetReparsePoint != null) {
			// The args object is reused across calls and goes back to the pool at the end of this
			// method, so a handler must not keep a reference to it after returning; a later
			// notification may refill the same instance.
			CbfilterNotifyGetReparsePointEventArgs pan = cbfilterNotifyGetReparsePointEventArgsPool.Take();
			// Every field below is assigned on each call, which overwrites whatever a previous use
			// of this pooled instance left behind.
			pan.Charset = obj.GetCharset();
			// Slot 0 points at a null-terminated name; when useUTF8() is true it is read with
			// PtrToStringAnsi, otherwise as UTF-16 with PtrToStringUni, and the same rule is used
			// for every name in this class.
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// Scalar slots carry their value directly in the pointer-sized cell and are cast down
			// to int; here slot 1 is the status and slot 2 the result code that handlers may
			// change.
			pan._Status = (int)param[1];
			pan._ResultCode = (int)param[2];
			try {
				// When an invoker is set and the current thread is not already under that
				// SynchronizationContext, dispatch goes through InvokeEvent; when invoker is null,
				// or equals the current context, the handlers run inline on the calling thread.
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifyGetReparsePoint, pan);
				else onNotifyGetReparsePoint(this, pan);
			}
			catch (System.Exception box) {
				// Handler exceptions are caught so they do not unwind into the native caller. They
				// are wrapped with code -1, reported, and passed to obj.SetEventError.
				cbf220X.FilterException pa = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifyGetReparsePoint event handler: " + box.Message);
				ReportEventError(pa);
				obj.SetEventError(pa);
			}
			// Placed after the try/catch so the result code is written back whether or not a
			// handler threw; a value assigned before the exception still reaches the native side.
			// No other field of pan is copied back.
			param[2] = (System.IntPtr)pan._ResultCode;
			// Returned only after the write-back, because pan must not be read once another call
			// can take it from the pool.
			cbfilterNotifyGetReparsePointEventArgsPool.Return(pan);
		}
	}

	/// <summary>Fired when an IRP_MJ_DEVICE_CONTROL operation has occurred.</summary>
	///	<remarks>
	/// This event is fired when an IRP_MJ_DEVICE_CONTROL operation has occurred. 
	/// </remarks>
	[Description("This event fires when an IRP_MJ_DEVICE_CONTROL operation has occurred.")]
	public event OnNotifyIoctlHandler OnNotifyIoctl {
		// Lock-free subscribe: read the current delegate, build the combined list, and publish it
		// with CompareExchange only if the field still holds the list that was read; otherwise
		// take the newer value and retry.
		add {
			OnNotifyIoctlHandler newOnNotifyIoctlDelegate = onNotifyIoctl;
			OnNotifyIoctlHandler oldOnNotifyIoctlDelegate;
			do {
				oldOnNotifyIoctlDelegate = newOnNotifyIoctlDelegate;
				OnNotifyIoctlHandler temp;
				temp = (OnNotifyIoctlHandler)System.Delegate.Combine(oldOnNotifyIoctlDelegate, value);
				// Example: thread A reads {h1} and builds {h1,h2} while thread B stores {h1,h3};
				// A's CompareExchange finds {h1,h3}, returns it, the loop sees it differs from
				// {h1}, and A retries to store {h1,h3,h2}, so neither handler is lost.
				newOnNotifyIoctlDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyIoctlHandler>(ref onNotifyIoctl, temp, oldOnNotifyIoctlDelegate);
			} while ((object)newOnNotifyIoctlDelegate != (object)oldOnNotifyIoctlDelegate);
		}
		// Unsubscribe mirrors subscribe with Delegate.Remove; removing a handler that is not in
		// the list leaves it unchanged, and removing the only one leaves the field null, which
		// makes FireNotifyIoctl skip all decoding.
		remove {
			OnNotifyIoctlHandler newOnNotifyIoctlDelegate = onNotifyIoctl;
			OnNotifyIoctlHandler oldOnNotifyIoctlDelegate;
			do {
				oldOnNotifyIoctlDelegate = newOnNotifyIoctlDelegate;
				OnNotifyIoctlHandler temp;
				temp = (OnNotifyIoctlHandler)System.Delegate.Remove(oldOnNotifyIoctlDelegate, value);
				// The loop test casts to object so it compares references, matching what
				// CompareExchange reports; the delegate == operator would compare invocation lists
				// by value instead.
				newOnNotifyIoctlDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyIoctlHandler>(ref onNotifyIoctl, temp, oldOnNotifyIoctlDelegate);
			} while ((object)newOnNotifyIoctlDelegate != (object)oldOnNotifyIoctlDelegate);
		}
	}

	/// <summary>Fired when an IRP_MJ_DEVICE_CONTROL operation has occurred.</summary>
	///	<remarks>
	/// This event is fired when an IRP_MJ_DEVICE_CONTROL operation has occurred. 
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifyIoctl(int cparam, System.IntPtr* param, int* cbparam) {
		// Same early exit as the other fire methods: without a subscriber the result slot, here
		// param[9], is left untouched.
		if (onNotifyIoctl != null) {
			CbfilterNotifyIoctlEventArgs pan = cbfilterNotifyIoctlEventArgsPool.Take();
			pan.Charset = obj.GetCharset();
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// Slot 1 carries the control code as a plain value, not a pointer.
			pan._IoControlCode = (int)param[1];
			// Buffer slots carry addresses; zero becomes IntPtr.Zero and anything else is wrapped
			// as is, so no buffer bytes are copied and handlers reach the data only through the
			// pointer.
			pan._InBuffer = (long)param[2] == 0 ? System.IntPtr.Zero : new System.IntPtr((long)param[2]);
			pan._InBufferLength = (int)param[3];
			pan._InBufferValidBytes = (int)param[4];
			// The output buffer follows the same pointer rule in slot 5, with its length and
			// valid-byte count in slots 6 and 7.
			pan._OutBuffer = (long)param[5] == 0 ? System.IntPtr.Zero : new System.IntPtr((long)param[5]);
			pan._OutBufferLength = (int)param[6];
			pan._OutBufferValidBytes = (int)param[7];
			pan._Status = (int)param[8];
			// Slot 9 is the last one read and the only one written back after the handlers run.
			pan._ResultCode = (int)param[9];
			try {
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifyIoctl, pan);
				else onNotifyIoctl(this, pan);
			}
			catch (System.Exception box) {
				cbf220X.FilterException pa = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifyIoctl event handler: " + box.Message);
				ReportEventError(pa);
				obj.SetEventError(pa);
			}
			// Changes a handler makes to buffer lengths or valid-byte counts on pan stay local;
			// only ResultCode returns to the native array.
			param[9] = (System.IntPtr)pan._ResultCode;
			cbfilterNotifyIoctlEventArgsPool.Return(pan);
		}
	}

	/// <summary>Fired when a range of bytes in a file has been locked.</summary>
	///	<remarks>
	/// This event is fired when a range of bytes in a file has been locked. 
	/// </remarks>
	[Description("This event fires when a range of bytes in a file has been locked.")]
	public event OnNotifyLockHandler OnNotifyLock {
		add {
			OnNotifyLockHandler newOnNotifyLockDelegate = onNotifyLock;
			OnNotifyLockHandler oldOnNotifyLockDelegate;
			do {
				oldOnNotifyLockDelegate = newOnNotifyLockDelegate;
				OnNotifyLockHandler temp;
				temp = (OnNotifyLockHandler)System.Delegate.Combine(oldOnNotifyLockDelegate, value);
				newOnNotifyLockDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyLockHandler>(ref onNotifyLock, temp, oldOnNotifyLockDelegate);
			} while ((object)newOnNotifyLockDelegate != (object)oldOnNotifyLockDelegate);
		}
		remove {
			OnNotifyLockHandler newOnNotifyLockDelegate = onNotifyLock;
			OnNotifyLockHandler oldOnNotifyLockDelegate;
			do {
				oldOnNotifyLockDelegate = newOnNotifyLockDelegate;
				OnNotifyLockHandler temp;
				temp = (OnNotifyLockHandler)System.Delegate.Remove(oldOnNotifyLockDelegate, value);
				newOnNotifyLockDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyLockHandler>(ref onNotifyLock, temp, oldOnNotifyLockDelegate);
			} while ((object)newOnNotifyLockDelegate != (object)oldOnNotifyLockDelegate);
		}
	}

	/// <summary>Fired when a range of bytes in a file has been locked.</summary>
	///	<remarks>
	/// This event is fired when a range of bytes in a file has been locked. 
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifyLock(int cparam, System.IntPtr* param, int* cbparam) {
		// Skipped entirely without a subscriber, leaving param[7] as the native side set it.
		if (onNotifyLock != null) {
			CbfilterNotifyLockEventArgs pan = cbfilterNotifyLockEventArgsPool.Take();
			pan.Charset = obj.GetCharset();
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// Unlike the int slots, offset, length and key slots hold addresses of 64-bit values,
			// so each is read through Marshal.ReadInt64 rather than cast.
			pan._Offset = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
			pan._Length = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
			pan._Key = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
			// Flag slots are true for any nonzero content, e.g. 1 or 2 gives true and 0 gives
			// false.
			pan._FailImmediately = param[4] != System.IntPtr.Zero;
			pan._ExclusiveLock = param[5] != System.IntPtr.Zero;
			pan._Status = (int)param[6];
			// Slot 7 holds the result code and is the slot written back below.
			pan._ResultCode = (int)param[7];
			try {
				// Dispatch follows the same invoker rule as the other events.
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifyLock, pan);
				else onNotifyLock(this, pan);
			}
			catch (System.Exception box) {
				cbf220X.FilterException pa = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifyLock event handler: " + box.Message);
				ReportEventError(pa);
				obj.SetEventError(pa);
			}
			// Written back even after a handler exception, as in every fire method here.
			param[7] = (System.IntPtr)pan._ResultCode;
			// Returned to its own pool; each event type has a separate pool of its args class.
			cbfilterNotifyLockEventArgsPool.Return(pan);
		}
	}

	/// <summary>Fired when a file or directory has been opened.</summary>
	///	<remarks>
	/// This event is fired when a file or directory has been opened. 
	/// </remarks>
	[Description("This event fires when a file or directory has been opened.")]
	public event OnNotifyOpenFileHandler OnNotifyOpenFile {
		add {
			OnNotifyOpenFileHandler newOnNotifyOpenFileDelegate = onNotifyOpenFile;
			OnNotifyOpenFileHandler oldOnNotifyOpenFileDelegate;
			do {
				oldOnNotifyOpenFileDelegate = newOnNotifyOpenFileDelegate;
				OnNotifyOpenFileHandler temp;
				temp = (OnNotifyOpenFileHandler)System.Delegate.Combine(oldOnNotifyOpenFileDelegate, value);
				newOnNotifyOpenFileDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyOpenFileHandler>(ref onNotifyOpenFile, temp, oldOnNotifyOpenFileDelegate);
			} while ((object)newOnNotifyOpenFileDelegate != (object)oldOnNotifyOpenFileDelegate);
		}
		remove {
			OnNotifyOpenFileHandler newOnNotifyOpenFileDelegate = onNotifyOpenFile;
			OnNotifyOpenFileHandler oldOnNotifyOpenFileDelegate;
			do {
				oldOnNotifyOpenFileDelegate = newOnNotifyOpenFileDelegate;
				OnNotifyOpenFileHandler temp;
				temp = (OnNotifyOpenFileHandler)System.Delegate.Remove(oldOnNotifyOpenFileDelegate, value);
				newOnNotifyOpenFileDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyOpenFileHandler>(ref onNotifyOpenFile, temp, oldOnNotifyOpenFileDelegate);
			} while ((object)newOnNotifyOpenFileDelegate != (object)oldOnNotifyOpenFileDelegate);
		}
	}

	/// <summary>Fired when a file or directory has been opened.</summary>
	///	<remarks>
	/// This event is fired when a file or directory has been opened. 
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifyOpenFile(int cparam, System.IntPtr* param, int* cbparam) {
		// Without a subscriber nothing is read and param[10] keeps its native value.
		if (onNotifyOpenFile != null) {
			CbfilterNotifyOpenFileEventArgs pan = cbfilterNotifyOpenFileEventArgsPool.Take();
			pan.Charset = obj.GetCharset();
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// Slots 1 to 6 are plain integer values cast from the pointer-sized cells.
			pan._ExistingAttributes = (int)param[1];
			pan._DesiredAccess = (int)param[2];
			pan._Attributes = (int)param[3];
			pan._ShareMode = (int)param[4];
			pan._Options = (int)param[5];
			pan._CreateDisposition = (int)param[6];
			// The security descriptor is passed as an address only; zero maps to IntPtr.Zero.
			pan._SecurityDescriptor = (long)param[7] == 0 ? System.IntPtr.Zero : new System.IntPtr((long)param[7]);
			// Slot 8 is read as a plain int value, not through a pointer.
			pan._Length = (int)param[8];
			pan._Status = (int)param[9];
			pan._ResultCode = (int)param[10];
			try {
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifyOpenFile, pan);
				else onNotifyOpenFile(this, pan);
			}
			catch (System.Exception box) {
				cbf220X.FilterException pa = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifyOpenFile event handler: " + box.Message);
				ReportEventError(pa);
				obj.SetEventError(pa);
			}
			// Slot 10 is the last slot of this layout and receives the handler's result code.
			param[10] = (System.IntPtr)pan._ResultCode;
			cbfilterNotifyOpenFileEventArgsPool.Return(pan);
		}
	}

	/// <summary>Fired when information about the extended attributes of a file has been retrieved.</summary>
	///	<remarks>
	/// This event is fired when information about the extended attributes of a file has been retrieved. 
	/// </remarks>
	[Description("This event fires when information about the extended attributes of a file has been retrieved.")]
	public event OnNotifyQueryEaHandler OnNotifyQueryEa {
		add {
			OnNotifyQueryEaHandler newOnNotifyQueryEaDelegate = onNotifyQueryEa;
			OnNotifyQueryEaHandler oldOnNotifyQueryEaDelegate;
			do {
				oldOnNotifyQueryEaDelegate = newOnNotifyQueryEaDelegate;
				OnNotifyQueryEaHandler temp;
				temp = (OnNotifyQueryEaHandler)System.Delegate.Combine(oldOnNotifyQueryEaDelegate, value);
				newOnNotifyQueryEaDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyQueryEaHandler>(ref onNotifyQueryEa, temp, oldOnNotifyQueryEaDelegate);
			} while ((object)newOnNotifyQueryEaDelegate != (object)oldOnNotifyQueryEaDelegate);
		}
		remove {
			OnNotifyQueryEaHandler newOnNotifyQueryEaDelegate = onNotifyQueryEa;
			OnNotifyQueryEaHandler oldOnNotifyQueryEaDelegate;
			do {
				oldOnNotifyQueryEaDelegate = newOnNotifyQueryEaDelegate;
				OnNotifyQueryEaHandler temp;
				temp = (OnNotifyQueryEaHandler)System.Delegate.Remove(oldOnNotifyQueryEaDelegate, value);
				newOnNotifyQueryEaDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyQueryEaHandler>(ref onNotifyQueryEa, temp, oldOnNotifyQueryEaDelegate);
			} while ((object)newOnNotifyQueryEaDelegate != (object)oldOnNotifyQueryEaDelegate);
		}
	}

	/// <summary>Fired when information about the extended attributes of a file has been retrieved.</summary>
	///	<remarks>
	/// This event is fired when information about the extended attributes of a file has been retrieved. 
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifyQueryEa(int cparam, System.IntPtr* param, int* cbparam) {
		// Early exit leaves param[10] untouched when no handler is attached.
		if (onNotifyQueryEa != null) {
			CbfilterNotifyQueryEaEventArgs pan = cbfilterNotifyQueryEaEventArgsPool.Take();
			pan.Charset = obj.GetCharset();
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// Both the data buffer (slot 1) and the EA list (slot 4) are passed as addresses with
			// zero mapped to IntPtr.Zero; their contents are not copied.
			pan._Buffer = (long)param[1] == 0 ? System.IntPtr.Zero : new System.IntPtr((long)param[1]);
			pan._BufferLength = (int)param[2];
			// Nonzero means true for both flag slots, 3 and 7.
			pan._ReturnSingleEntry = param[3] != System.IntPtr.Zero;
			pan._EaList = (long)param[4] == 0 ? System.IntPtr.Zero : new System.IntPtr((long)param[4]);
			pan._EaListLength = (int)param[5];
			pan._EaIndex = (int)param[6];
			pan._RestartScan = param[7] != System.IntPtr.Zero;
			// The returned-length value is read in for handlers but, like every field except
			// ResultCode, is not written back.
			pan._LengthReturned = (int)param[8];
			pan._Status = (int)param[9];
			pan._ResultCode = (int)param[10];
			try {
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifyQueryEa, pan);
				else onNotifyQueryEa(this, pan);
			}
			catch (System.Exception box) {
				cbf220X.FilterException pa = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifyQueryEa event handler: " + box.Message);
				ReportEventError(pa);
				obj.SetEventError(pa);
			}
			// Slot 10 carries the result code back, the same index as in FireNotifyOpenFile even
			// though the layouts differ.
			param[10] = (System.IntPtr)pan._ResultCode;
			cbfilterNotifyQueryEaEventArgsPool.Return(pan);
		}
	}

	/// <summary>Fired when information about a file or directory has been retrieved.</summary>
	///	<remarks>
	/// This event is fired when information about a file or directory has been retrieved. 
	/// </remarks>
	[Description("This event fires when information about a file or directory has been retrieved.")]
	public event OnNotifyQueryFileInfoHandler OnNotifyQueryFileInfo {
		add {
			OnNotifyQueryFileInfoHandler newOnNotifyQueryFileInfoDelegate = onNotifyQueryFileInfo;
			OnNotifyQueryFileInfoHandler oldOnNotifyQueryFileInfoDelegate;
			do {
				oldOnNotifyQueryFileInfoDelegate = newOnNotifyQueryFileInfoDelegate;
				OnNotifyQueryFileInfoHandler temp;
				temp = (OnNotifyQueryFileInfoHandler)System.Delegate.Combine(oldOnNotifyQueryFileInfoDelegate, value);
				newOnNotifyQueryFileInfoDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyQueryFileInfoHandler>(ref onNotifyQueryFileInfo, temp, oldOnNotifyQueryFileInfoDelegate);
			} while ((object)newOnNotifyQueryFileInfoDelegate != (object)oldOnNotifyQueryFileInfoDelegate);
		}
		remove {
			OnNotifyQueryFileInfoHandler newOnNotifyQueryFileInfoDelegate = onNotifyQueryFileInfo;
			OnNotifyQueryFileInfoHandler oldOnNotifyQueryFileInfoDelegate;
			do {
				oldOnNotifyQueryFileInfoDelegate = newOnNotifyQueryFileInfoDelegate;
				OnNotifyQueryFileInfoHandler temp;
				temp = (OnNotifyQueryFileInfoHandler)System.Delegate.Remove(oldOnNotifyQueryFileInfoDelegate, value);
				newOnNotifyQueryFileInfoDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyQueryFileInfoHandler>(ref onNotifyQueryFileInfo, temp, oldOnNotifyQueryFileInfoDelegate);
			} while ((object)newOnNotifyQueryFileInfoDelegate != (object)oldOnNotifyQueryFileInfoDelegate);
		}
	}

	/// <summary>Fired when information about a file or directory has been retrieved.</summary>
	///	<remarks>
	/// This event is fired when information about a file or directory has been retrieved. 
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifyQueryFileInfo(int cparam, System.IntPtr* param, int* cbparam) {
		// With no subscriber the method returns before touching the pool or param[6].
		if (onNotifyQueryFileInfo != null) {
			CbfilterNotifyQueryFileInfoEventArgs pan = cbfilterNotifyQueryFileInfoEventArgsPool.Take();
			pan.Charset = obj.GetCharset();
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// The information class is a plain value in slot 1; the buffer address and its sizes
			// follow in slots 2 to 4.
			pan._FileInformationClass = (int)param[1];
			pan._Buffer = (long)param[2] == 0 ? System.IntPtr.Zero : new System.IntPtr((long)param[2]);
			pan._BufferLength = (int)param[3];
			pan._ValidBytes = (int)param[4];
			pan._Status = (int)param[5];
			pan._ResultCode = (int)param[6];
			try {
				// Same dispatch rule as the other fire methods.
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifyQueryFileInfo, pan);
				else onNotifyQueryFileInfo(this, pan);
			}
			catch (System.Exception box) {
				cbf220X.FilterException pa = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifyQueryFileInfo event handler: " + box.Message);
				ReportEventError(pa);
				obj.SetEventError(pa);
			}
			// Only ResultCode goes back, into slot 6.
			param[6] = (System.IntPtr)pan._ResultCode;
			cbfilterNotifyQueryFileInfoEventArgsPool.Return(pan);
		}
	}

	/// <summary>Fired when data have been read from a file.</summary>
	///	<remarks>
	/// This event is fired when data have been read from a file. 
	/// </remarks>
	[Description("This event fires when data have been read from a file.")]
	public event OnNotifyReadFileHandler OnNotifyReadFile {
		add {
			OnNotifyReadFileHandler newOnNotifyReadFileDelegate = onNotifyReadFile;
			OnNotifyReadFileHandler oldOnNotifyReadFileDelegate;
			do {
				oldOnNotifyReadFileDelegate = newOnNotifyReadFileDelegate;
				OnNotifyReadFileHandler temp;
				temp = (OnNotifyReadFileHandler)System.Delegate.Combine(oldOnNotifyReadFileDelegate, value);
				newOnNotifyReadFileDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyReadFileHandler>(ref onNotifyReadFile, temp, oldOnNotifyReadFileDelegate);
			} while ((object)newOnNotifyReadFileDelegate != (object)oldOnNotifyReadFileDelegate);
		}
		remove {
			OnNotifyReadFileHandler newOnNotifyReadFileDelegate = onNotifyReadFile;
			OnNotifyReadFileHandler oldOnNotifyReadFileDelegate;
			do {
				oldOnNotifyReadFileDelegate = newOnNotifyReadFileDelegate;
				OnNotifyReadFileHandler temp;
				temp = (OnNotifyReadFileHandler)System.Delegate.Remove(oldOnNotifyReadFileDelegate, value);
				newOnNotifyReadFileDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyReadFileHandler>(ref onNotifyReadFile, temp, oldOnNotifyReadFileDelegate);
			} while ((object)newOnNotifyReadFileDelegate != (object)oldOnNotifyReadFileDelegate);
		}
	}

	/// <summary>Fired when data have been read from a file.</summary>
	///	<remarks>
	/// This event is fired when data have been read from a file. 
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifyReadFile(int cparam, System.IntPtr* param, int* cbparam) {
		// Early exit keeps param[6] as supplied when nothing is subscribed.
		if (onNotifyReadFile != null) {
			CbfilterNotifyReadFileEventArgs pan = cbfilterNotifyReadFileEventArgsPool.Take();
			pan.Charset = obj.GetCharset();
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// The position is 64-bit and arrives by address, so it is read through
			// Marshal.ReadInt64; the counts and direction that follow are plain int slots.
			pan._Position = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
			pan._BytesToRead = (int)param[2];
			pan._Direction = (int)param[3];
			pan._BytesRead = (int)param[4];
			pan._Status = (int)param[5];
			pan._ResultCode = (int)param[6];
			try {
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifyReadFile, pan);
				else onNotifyReadFile(this, pan);
			}
			catch (System.Exception box) {
				cbf220X.FilterException pa = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifyReadFile event handler: " + box.Message);
				ReportEventError(pa);
				obj.SetEventError(pa);
			}
			// Slot 6 receives the result code after dispatch.
			param[6] = (System.IntPtr)pan._ResultCode;
			cbfilterNotifyReadFileEventArgsPool.Return(pan);
		}
	}

	/// <summary>Fired when a file or directory has been renamed or moved.</summary>
	///	<remarks>
	/// This event is fired when a file or directory has been renamed or moved. 
	/// </remarks>
	[Description("This event fires when a file or directory has been renamed or moved.")]
	public event OnNotifyRenameOrMoveFileHandler OnNotifyRenameOrMoveFile {
		add {
			OnNotifyRenameOrMoveFileHandler newOnNotifyRenameOrMoveFileDelegate = onNotifyRenameOrMoveFile;
			OnNotifyRenameOrMoveFileHandler oldOnNotifyRenameOrMoveFileDelegate;
			do {
				oldOnNotifyRenameOrMoveFileDelegate = newOnNotifyRenameOrMoveFileDelegate;
				OnNotifyRenameOrMoveFileHandler temp;
				temp = (OnNotifyRenameOrMoveFileHandler)System.Delegate.Combine(oldOnNotifyRenameOrMoveFileDelegate, value);
				newOnNotifyRenameOrMoveFileDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyRenameOrMoveFileHandler>(ref onNotifyRenameOrMoveFile, temp, oldOnNotifyRenameOrMoveFileDelegate);
			} while ((object)newOnNotifyRenameOrMoveFileDelegate != (object)oldOnNotifyRenameOrMoveFileDelegate);
		}
		remove {
			OnNotifyRenameOrMoveFileHandler newOnNotifyRenameOrMoveFileDelegate = onNotifyRenameOrMoveFile;
			OnNotifyRenameOrMoveFileHandler oldOnNotifyRenameOrMoveFileDelegate;
			do {
				oldOnNotifyRenameOrMoveFileDelegate = newOnNotifyRenameOrMoveFileDelegate;
				OnNotifyRenameOrMoveFileHandler temp;
				temp = (OnNotifyRenameOrMoveFileHandler)System.Delegate.Remove(oldOnNotifyRenameOrMoveFileDelegate, value);
				newOnNotifyRenameOrMoveFileDelegate = System.Threading.Interlocked.CompareExchange<OnNotifyRenameOrMoveFileHandler>(ref onNotifyRenameOrMoveFile, temp, oldOnNotifyRenameOrMoveFileDelegate);
			} while ((object)newOnNotifyRenameOrMoveFileDelegate != (object)oldOnNotifyRenameOrMoveFileDelegate);
		}
	}

	/// <summary>Fired when a file or directory has been renamed or moved.</summary>
	///	<remarks>
	/// This event is fired when a file or directory has been renamed or moved. 
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifyRenameOrMoveFile(int cparam, System.IntPtr* param, int* cbparam) {
		// No subscriber means neither name string is decoded.
		if (onNotifyRenameOrMoveFile != null) {
			CbfilterNotifyRenameOrMoveFileEventArgs pan = cbfilterNotifyRenameOrMoveFileEventArgsPool.Take();
			pan.Charset = obj.GetCharset();
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// The second name comes from slot 1 and is decoded with the same useUTF8() rule as the
			// first, so both strings are always in the same encoding.
			pan._NewFileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[1]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[1]);
			pan._Status = (int)param[2];
			// Slot 3 holds the result code here because the layout has only two names and a status
			// before it.
			pan._ResultCode = (int)param[3];
			try {
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifyRenameOrMoveFile, pan);
				else onNotifyRenameOrMoveFile(this, pan);
			}
			catch (System.Exception box) {
				cbf220X.FilterException pa = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifyRenameOrMoveFile event handler: " + box.Message);
				ReportEventError(pa);
				obj.SetEventError(pa);
			}
			// Result code returned in slot 3, after the handlers and any exception handling.
			param[3] = (System.IntPtr)pan._ResultCode;
			cbfilterNotifyRenameOrMoveFileEventArgsPool.Return(pan);
		}
	}

	/// <summary>Fired when a file's allocation size has been changed.</summary>
	///	<remarks>
	/// This event is fired when a file's allocation size has been changed. 
	/// </remarks>
	[Description("This event fires when a file's allocation size has been changed.")]
	public event OnNotifySetAllocationSizeHandler OnNotifySetAllocationSize {
		add {
			OnNotifySetAllocationSizeHandler newOnNotifySetAllocationSizeDelegate = onNotifySetAllocationSize;
			OnNotifySetAllocationSizeHandler oldOnNotifySetAllocationSizeDelegate;
			do {
				oldOnNotifySetAllocationSizeDelegate = newOnNotifySetAllocationSizeDelegate;
				OnNotifySetAllocationSizeHandler temp;
				temp = (OnNotifySetAllocationSizeHandler)System.Delegate.Combine(oldOnNotifySetAllocationSizeDelegate, value);
				newOnNotifySetAllocationSizeDelegate = System.Threading.Interlocked.CompareExchange<OnNotifySetAllocationSizeHandler>(ref onNotifySetAllocationSize, temp, oldOnNotifySetAllocationSizeDelegate);
			} while ((object)newOnNotifySetAllocationSizeDelegate != (object)oldOnNotifySetAllocationSizeDelegate);
		}
		remove {
			OnNotifySetAllocationSizeHandler newOnNotifySetAllocationSizeDelegate = onNotifySetAllocationSize;
			OnNotifySetAllocationSizeHandler oldOnNotifySetAllocationSizeDelegate;
			do {
				oldOnNotifySetAllocationSizeDelegate = newOnNotifySetAllocationSizeDelegate;
				OnNotifySetAllocationSizeHandler temp;
				temp = (OnNotifySetAllocationSizeHandler)System.Delegate.Remove(oldOnNotifySetAllocationSizeDelegate, value);
				newOnNotifySetAllocationSizeDelegate = System.Threading.Interlocked.CompareExchange<OnNotifySetAllocationSizeHandler>(ref onNotifySetAllocationSize, temp, oldOnNotifySetAllocationSizeDelegate);
			} while ((object)newOnNotifySetAllocationSizeDelegate != (object)oldOnNotifySetAllocationSizeDelegate);
		}
	}

	/// <summary>Fired when a file's allocation size has been changed.</summary>
	///	<remarks>
	/// This event is fired when a file's allocation size has been changed. 
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifySetAllocationSize(int cparam, System.IntPtr* param, int* cbparam) {
		// Early exit leaves param[3] untouched without a subscriber.
		if (onNotifySetAllocationSize != null) {
			CbfilterNotifySetAllocationSizeEventArgs pan = cbfilterNotifySetAllocationSizeEventArgsPool.Take();
			pan.Charset = obj.GetCharset();
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// Allocation size is 64-bit and read through the address in slot 1.
			pan._AllocationSize = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
			pan._Status = (int)param[2];
			pan._ResultCode = (int)param[3];
			try {
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifySetAllocationSize, pan);
				else onNotifySetAllocationSize(this, pan);
			}
			catch (System.Exception box) {
				cbf220X.FilterException pa = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifySetAllocationSize event handler: " + box.Message);
				ReportEventError(pa);
				obj.SetEventError(pa);
			}
			// Written back to slot 3, the last slot of this layout.
			param[3] = (System.IntPtr)pan._ResultCode;
			cbfilterNotifySetAllocationSizeEventArgsPool.Return(pan);
		}
	}

	/// <summary>Fired when information about the extended attributes of a file has been changed.</summary>
	///	<remarks>
	/// This event is fired when information about the extended attributes of a file has been changed. 
	/// </remarks>
	[Description("This event fires when information about the extended attributes of a file has been changed.")]
	public event OnNotifySetEaHandler OnNotifySetEa {
		add {
			OnNotifySetEaHandler newOnNotifySetEaDelegate = onNotifySetEa;
			OnNotifySetEaHandler oldOnNotifySetEaDelegate;
			do {
				oldOnNotifySetEaDelegate = newOnNotifySetEaDelegate;
				OnNotifySetEaHandler temp;
				temp = (OnNotifySetEaHandler)System.Delegate.Combine(oldOnNotifySetEaDelegate, value);
				newOnNotifySetEaDelegate = System.Threading.Interlocked.CompareExchange<OnNotifySetEaHandler>(ref onNotifySetEa, temp, oldOnNotifySetEaDelegate);
			} while ((object)newOnNotifySetEaDelegate != (object)oldOnNotifySetEaDelegate);
		}
		remove {
			OnNotifySetEaHandler newOnNotifySetEaDelegate = onNotifySetEa;
			OnNotifySetEaHandler oldOnNotifySetEaDelegate;
			do {
				oldOnNotifySetEaDelegate = newOnNotifySetEaDelegate;
				OnNotifySetEaHandler temp;
				temp = (OnNotifySetEaHandler)System.Delegate.Remove(oldOnNotifySetEaDelegate, value);
				newOnNotifySetEaDelegate = System.Threading.Interlocked.CompareExchange<OnNotifySetEaHandler>(ref onNotifySetEa, temp, oldOnNotifySetEaDelegate);
			} while ((object)newOnNotifySetEaDelegate != (object)oldOnNotifySetEaDelegate);
		}
	}

	/// <summary>Fired when information about the extended attributes of a file has been changed.</summary>
	///	<remarks>
	/// This event is fired when information about the extended attributes of a file has been changed. 
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifySetEa(int cparam, System.IntPtr* param, int* cbparam) {
		// Returns at once when nothing is subscribed, so param[4] is unchanged.
		if (onNotifySetEa != null) {
			CbfilterNotifySetEaEventArgs pan = cbfilterNotifySetEaEventArgsPool.Take();
			pan.Charset = obj.GetCharset();
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// The EA buffer is passed as an address with its length in slot 2; handlers read the
			// bytes through the pointer.
			pan._Buffer = (long)param[1] == 0 ? System.IntPtr.Zero : new System.IntPtr((long)param[1]);
			pan._BufferLength = (int)param[2];
			pan._Status = (int)param[3];
			pan._ResultCode = (int)param[4];
			try {
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifySetEa, pan);
				else onNotifySetEa(this, pan);
			}
			catch (System.Exception box) {
				cbf220X.FilterException pa = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifySetEa event handler: " + box.Message);
				ReportEventError(pa);
				obj.SetEventError(pa);
			}
			// Slot 4 receives the handler's result code.
			param[4] = (System.IntPtr)pan._ResultCode;
			cbfilterNotifySetEaEventArgsPool.Return(pan);
		}
	}

	/// <summary>Fired when a file or directory's attributes or times have been changed.</summary>
	///	<remarks>
	/// This event is fired when a file or directory's attributes or times have been changed. 
	/// </remarks>
	[Description("This event fires when a file or directory's attributes or times have been changed.")]
	public event OnNotifySetFileAttributesHandler OnNotifySetFileAttributes {
		add {
			OnNotifySetFileAttributesHandler newOnNotifySetFileAttributesDelegate = onNotifySetFileAttributes;
			OnNotifySetFileAttributesHandler oldOnNotifySetFileAttributesDelegate;
			do {
				oldOnNotifySetFileAttributesDelegate = newOnNotifySetFileAttributesDelegate;
				OnNotifySetFileAttributesHandler temp;
				temp = (OnNotifySetFileAttributesHandler)System.Delegate.Combine(oldOnNotifySetFileAttributesDelegate, value);
				newOnNotifySetFileAttributesDelegate = System.Threading.Interlocked.CompareExchange<OnNotifySetFileAttributesHandler>(ref onNotifySetFileAttributes, temp, oldOnNotifySetFileAttributesDelegate);
			} while ((object)newOnNotifySetFileAttributesDelegate != (object)oldOnNotifySetFileAttributesDelegate);
		}
		remove {
			OnNotifySetFileAttributesHandler newOnNotifySetFileAttributesDelegate = onNotifySetFileAttributes;
			OnNotifySetFileAttributesHandler oldOnNotifySetFileAttributesDelegate;
			do {
				oldOnNotifySetFileAttributesDelegate = newOnNotifySetFileAttributesDelegate;
				OnNotifySetFileAttributesHandler temp;
				temp = (OnNotifySetFileAttributesHandler)System.Delegate.Remove(oldOnNotifySetFileAttributesDelegate, value);
				newOnNotifySetFileAttributesDelegate = System.Threading.Interlocked.CompareExchange<OnNotifySetFileAttributesHandler>(ref onNotifySetFileAttributes, temp, oldOnNotifySetFileAttributesDelegate);
			} while ((object)newOnNotifySetFileAttributesDelegate != (object)oldOnNotifySetFileAttributesDelegate);
		}
	}

	/// <summary>Fired when a file or directory's attributes or times have been changed.</summary>
	///	<remarks>
	/// This event is fired when a file or directory's attributes or times have been changed. 
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public unsafe void FireNotifySetFileAttributes(int cparam, System.IntPtr* param, int* cbparam) {
		// Skipped without a subscriber, which also avoids the four timestamp reads.
		if (onNotifySetFileAttributes != null) {
			CbfilterNotifySetFileAttributesEventArgs pan = cbfilterNotifySetFileAttributesEventArgsPool.Take();
			pan.Charset = obj.GetCharset();
			pan._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(*param) : System.Runtime.InteropServices.Marshal.PtrToStringUni(*param);
			// Each timestamp slot holds the address of a 64-bit file time; negative values are
			// clamped to zero because DateTime.FromFileTimeUtc throws ArgumentOutOfRangeException
			// for them, so e.g. -1 becomes 0 and yields the file-time epoch.
			long pb = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
			if (pb < 0) pb = 0;
			pan._CreationTime = System.DateTime.FromFileTimeUtc(pb);
			// Last-access time uses the same read-and-clamp step from slot 2.
			long pc = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
			if (pc < 0) pc = 0;
			pan._LastAccessTime = System.DateTime.FromFileTimeUtc(pc);
			// Last-write time from slot 3, clamped the same way.
			long pd = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
			if (pd < 0) pd = 0;
			pan._LastWriteTime = System.DateTime.FromFileTimeUtc(pd);
			// Change time from slot 4, clamped the same way; all four are produced as UTC DateTime
			// values.
			long pe = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
			if (pe < 0) pe = 0;
			pan._ChangeTime = System.DateTime.FromFileTimeUtc(pe);
			// Attributes arrive as a plain int value in slot 5.
			pan._Attributes = (int)param[5];
			pan._Status = (int)param[6];
			pan._ResultCode = (int)param[7];
			try {
				// Same dispatch rule as the other fire methods.
				if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) InvokeEvent(onNotifySetFileAttributes, pan);
				else onNotifySetFileAttributes(this, pan);
			}
			catch (System.Exception box) {
				cbf220X.FilterException pf = new cbf220X.FilterException(box, -1, "An unhandled error occurred in the NotifySetFileAttributes event handler: " + box.Message);
				ReportEventError(pf);
				obj.SetEventError(pf);
			}
			// Slot 7 receives the result code; the decoded times and attributes are not written
			// back.
			param[7] = (System.IntPtr)pan._ResultCode;
			// Returned after the write-back, as in every fire method here.
			cbfilterNotifySetFileAttributesEventArgsPool.Return(pan);
		}
	}
#endregion
}
}

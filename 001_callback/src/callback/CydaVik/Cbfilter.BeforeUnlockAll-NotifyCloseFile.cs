using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using cbf220X;
namespace callback.CydaVik
{
/// <summary>
///The Cbfilter class allows subscribing to and manipulating file saving and opening operations.
/// </summary>
public partial class Cbfilter : System.ComponentModel.Component, cbf220X.IFilterEvents {

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireBeforeSetReparsePoint(int cparam, IntPtr* param, int* cbparam) {
	if (onBeforeSetReparsePoint != null) {
		// The args object comes from a pool and is reused across calls, so every field read below
		// must be set again here. A handler must not keep e after it returns.
		CbfilterBeforeSetReparsePointEventArgs e = cbfilterBeforeSetReparsePointEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]); // sent by the component
		e._ReparseTag = Marshal.ReadInt64(param[1]); // sent by the component
		// A zero address stays IntPtr.Zero. Any other value is wrapped as a raw pointer into
		// native memory, not a managed copy, so the handler sees the native bytes directly.
		e._ReparseBuffer = (long)param[2] == 0 ? System.IntPtr.Zero : new System.IntPtr((long)param[2]); // sent by the component
		e._BufferLength = (int)param[3]; // sent by the component
		e._DataLength = (int)param[4]; // sent by the component
		e._FileContext = param[5]; // sent by the component
		e._HandleContext = param[6]; // sent by the component
		// Any non-zero slot value counts as true. Line 53 writes true back as exactly 1 and false
		// as zero.
		e._ProcessRequest = param[7] != IntPtr.Zero; // sent by the component
		e._ResultCode = (int)param[8]; // sent by the component


		try {
			// When a synchronization context is stored and this thread is not already on it, the
			// handlers go through InvokeEvent. Otherwise they run directly on the calling thread,
			// so nothing is posted to a context the thread already owns.
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onBeforeSetReparsePoint, e);
			} else onBeforeSetReparsePoint(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeSetReparsePoint event handler: " + ex.Message);
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		param[4] = (IntPtr)e._DataLength;
		param[5] = e._FileContext;
		param[6] = e._HandleContext;
		param[7] = e._ProcessRequest ? (IntPtr)1 : IntPtr.Zero;
		param[8] = (IntPtr)e._ResultCode;
		// Returned only after the write-back, because the write-back still reads e.
		cbfilterBeforeSetReparsePointEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires before all locked byte ranges in a file are unlocked.
/// </summary>
[Description("This event fires before all locked byte ranges in a file are unlocked.")]
public event OnBeforeUnlockAllHandler OnBeforeUnlockAll {
	// Lock-free add. Combine is built from the snapshot and stored only if the field still holds
	// that snapshot; otherwise the loop retries with the newer value, so concurrent adds are not
	// lost.
	add {
		OnBeforeUnlockAllHandler tmpHandler;
		OnBeforeUnlockAllHandler origHandler = onBeforeUnlockAll;
		do {
			tmpHandler = origHandler;
			OnBeforeUnlockAllHandler newHandler = (OnBeforeUnlockAllHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnBeforeUnlockAllHandler>(ref this.onBeforeUnlockAll, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	// Same compare-and-swap loop for removal. Removing a handler that was never added leaves the
	// list unchanged, and removing the last one sets the field to null.
	remove {
		OnBeforeUnlockAllHandler tmpHandler;
		OnBeforeUnlockAllHandler origHandler = onBeforeUnlockAll;
		do {
			tmpHandler = origHandler;
			OnBeforeUnlockAllHandler newHandler = (OnBeforeUnlockAllHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnBeforeUnlockAllHandler>(ref this.onBeforeUnlockAll, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireBeforeUnlockAll(int cparam, IntPtr* param, int* cbparam) {
	// With no subscribers the native values are left exactly as they arrived, and no pooled args
	// object is taken.
	if (onBeforeUnlockAll != null) {
		CbfilterBeforeUnlockAllEventArgs e = cbfilterBeforeUnlockAllEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]); // sent by the component
		e._FileContext = param[1]; // sent by the component
		e._HandleContext = param[2]; // sent by the component
		e._ProcessRequest = param[3] != IntPtr.Zero; // sent by the component
		e._ResultCode = (int)param[4]; // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onBeforeUnlockAll, e);
			} else onBeforeUnlockAll(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeUnlockAll event handler: " + ex.Message);
			// ReportEventError runs before obj.SetEventError, the same order used in every event except
			// Error.
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		param[1] = e._FileContext;
		param[2] = e._HandleContext;
		param[3] = e._ProcessRequest ? (IntPtr)1 : IntPtr.Zero;
		param[4] = (IntPtr)e._ResultCode;
		cbfilterBeforeUnlockAllEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires before all locked byte ranges in a file, associated with a particular key, are unlocked.
/// </summary>
[Description("This event fires before all locked byte ranges in a file, associated with a particular key, are unlocked.")]
public event OnBeforeUnlockAllByKeyHandler OnBeforeUnlockAllByKey {
	add {
		OnBeforeUnlockAllByKeyHandler tmpHandler;
		OnBeforeUnlockAllByKeyHandler origHandler = onBeforeUnlockAllByKey;
		do {
			tmpHandler = origHandler;
			OnBeforeUnlockAllByKeyHandler newHandler = (OnBeforeUnlockAllByKeyHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnBeforeUnlockAllByKeyHandler>(ref this.onBeforeUnlockAllByKey, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	remove {
		OnBeforeUnlockAllByKeyHandler tmpHandler;
		OnBeforeUnlockAllByKeyHandler origHandler = onBeforeUnlockAllByKey;
		do {
			tmpHandler = origHandler;
			OnBeforeUnlockAllByKeyHandler newHandler = (OnBeforeUnlockAllByKeyHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnBeforeUnlockAllByKeyHandler>(ref this.onBeforeUnlockAllByKey, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireBeforeUnlockAllByKey(int cparam, IntPtr* param, int* cbparam) {
	if (onBeforeUnlockAllByKey != null) {
		CbfilterBeforeUnlockAllByKeyEventArgs e = cbfilterBeforeUnlockAllByKeyEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]); // sent by the component
		// Key is read through a pointer to a 64-bit value, but line 168 onward never writes it
		// back, so a handler change to Key has no effect.
		e._Key = Marshal.ReadInt64(param[1]); // sent by the component
		e._FileContext = param[2]; // sent by the component
		e._HandleContext = param[3]; // sent by the component
		e._ProcessRequest = param[4] != IntPtr.Zero; // sent by the component
		e._ResultCode = (int)param[5]; // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onBeforeUnlockAllByKey, e);
			} else onBeforeUnlockAllByKey(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeUnlockAllByKey event handler: " + ex.Message);
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		param[2] = e._FileContext;
		param[3] = e._HandleContext;
		param[4] = e._ProcessRequest ? (IntPtr)1 : IntPtr.Zero;
		param[5] = (IntPtr)e._ResultCode;
		cbfilterBeforeUnlockAllByKeyEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires before a particular locked byte range in a file is unlocked.
/// </summary>
[Description("This event fires before a particular locked byte range in a file is unlocked.")]
public event OnBeforeUnlockSingleHandler OnBeforeUnlockSingle {
	add {
		OnBeforeUnlockSingleHandler tmpHandler;
		OnBeforeUnlockSingleHandler origHandler = onBeforeUnlockSingle;
		do {
			tmpHandler = origHandler;
			OnBeforeUnlockSingleHandler newHandler = (OnBeforeUnlockSingleHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnBeforeUnlockSingleHandler>(ref this.onBeforeUnlockSingle, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	remove {
		OnBeforeUnlockSingleHandler tmpHandler;
		OnBeforeUnlockSingleHandler origHandler = onBeforeUnlockSingle;
		do {
			tmpHandler = origHandler;
			OnBeforeUnlockSingleHandler newHandler = (OnBeforeUnlockSingleHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnBeforeUnlockSingleHandler>(ref this.onBeforeUnlockSingle, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireBeforeUnlockSingle(int cparam, IntPtr* param, int* cbparam) {
	if (onBeforeUnlockSingle != null) {
		CbfilterBeforeUnlockSingleEventArgs e = cbfilterBeforeUnlockSingleEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]); // sent by the component
		// The slots hold pointers to 64-bit values, not the values themselves, so ReadInt64
		// dereferences them. For example, if param[1] points to 4096, then Offset is 4096.
		e._Offset = Marshal.ReadInt64(param[1]); // sent by the component
		e._Length = Marshal.ReadInt64(param[2]); // sent by the component
		e._Key = Marshal.ReadInt64(param[3]); // sent by the component
		e._FileContext = param[4]; // sent by the component
		e._HandleContext = param[5]; // sent by the component
		e._ProcessRequest = param[6] != IntPtr.Zero; // sent by the component
		e._ResultCode = (int)param[7]; // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onBeforeUnlockSingle, e);
			} else onBeforeUnlockSingle(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeUnlockSingle event handler: " + ex.Message);
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		Marshal.WriteInt64(param[1], e._Offset);
		Marshal.WriteInt64(param[2], e._Length);
		param[4] = e._FileContext;
		param[5] = e._HandleContext;
		param[6] = e._ProcessRequest ? (IntPtr)1 : IntPtr.Zero;
		param[7] = (IntPtr)e._ResultCode;
		cbfilterBeforeUnlockSingleEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires before data are written to a file.
/// </summary>
[Description("This event fires before data are written to a file.")]
public event OnBeforeWriteFileHandler OnBeforeWriteFile {
	add {
		OnBeforeWriteFileHandler tmpHandler;
		OnBeforeWriteFileHandler origHandler = onBeforeWriteFile;
		do {
			tmpHandler = origHandler;
			OnBeforeWriteFileHandler newHandler = (OnBeforeWriteFileHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnBeforeWriteFileHandler>(ref this.onBeforeWriteFile, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	remove {
		OnBeforeWriteFileHandler tmpHandler;
		OnBeforeWriteFileHandler origHandler = onBeforeWriteFile;
		do {
			tmpHandler = origHandler;
			OnBeforeWriteFileHandler newHandler = (OnBeforeWriteFileHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnBeforeWriteFileHandler>(ref this.onBeforeWriteFile, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireBeforeWriteFile(int cparam, IntPtr* param, int* cbparam) {
	if (onBeforeWriteFile != null) {
		CbfilterBeforeWriteFileEventArgs e = cbfilterBeforeWriteFileEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]); // sent by the component
		// Position is passed by pointer and written back the same way at line 295. The other
		// numeric fields are passed by value in the slot.
		e._Position = Marshal.ReadInt64(param[1]); // sent by the component
		// Buffer is a raw native address. The handler reads or writes the native data in place,
		// within BufferLength bytes.
		e._Buffer = (long)param[2] == 0 ? System.IntPtr.Zero : new System.IntPtr((long)param[2]); // sent by the component
		e._BufferLength = (int)param[3]; // sent by the component
		e._BytesToWrite = (int)param[4]; // sent by the component
		e._Reserved = (int)param[5]; // sent by the component
		e._Direction = (int)param[6]; // sent by the component
		e._FileContext = param[7]; // sent by the component
		e._HandleContext = param[8]; // sent by the component
		e._ProcessRequest = param[9] != IntPtr.Zero; // sent by the component
		e._ResultCode = (int)param[10]; // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onBeforeWriteFile, e);
			} else onBeforeWriteFile(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeWriteFile event handler: " + ex.Message);
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		Marshal.WriteInt64(param[1], e._Position);
		param[4] = (IntPtr)e._BytesToWrite;
		param[5] = (IntPtr)e._Reserved;
		param[7] = e._FileContext;
		param[8] = e._HandleContext;
		param[9] = e._ProcessRequest ? (IntPtr)1 : IntPtr.Zero;
		param[10] = (IntPtr)e._ResultCode;
		cbfilterBeforeWriteFileEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires when the application-defined data stored in one or more contexts need to be cleaned up.
/// </summary>
[Description("This event fires when the application-defined data stored in one or more contexts need to be cleaned up.")]
public event OnCleanupContextHandler OnCleanupContext {
	add {
		OnCleanupContextHandler tmpHandler;
		OnCleanupContextHandler origHandler = onCleanupContext;
		do {
			tmpHandler = origHandler;
			OnCleanupContextHandler newHandler = (OnCleanupContextHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnCleanupContextHandler>(ref this.onCleanupContext, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	remove {
		OnCleanupContextHandler tmpHandler;
		OnCleanupContextHandler origHandler = onCleanupContext;
		do {
			tmpHandler = origHandler;
			OnCleanupContextHandler newHandler = (OnCleanupContextHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnCleanupContextHandler>(ref this.onCleanupContext, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireCleanupContext(int cparam, IntPtr* param, int* cbparam) {
	if (onCleanupContext != null) {
		CbfilterCleanupContextEventArgs e = cbfilterCleanupContextEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._FileContext = param[0]; // sent by the component
		e._HandleContext = param[1]; // sent by the component
		e._ResultCode = (int)param[2]; // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onCleanupContext, e);
			} else onCleanupContext(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the CleanupContext event handler: " + ex.Message);
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		param[2] = (IntPtr)e._ResultCode;
		cbfilterCleanupContextEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires if an unhandled error occurs during an event.
/// </summary>
[Description("This event fires if an unhandled error occurs during an event.")]
public event OnErrorHandler OnError {
	add {
		OnErrorHandler tmpHandler;
		OnErrorHandler origHandler = onError;
		do {
			tmpHandler = origHandler;
			OnErrorHandler newHandler = (OnErrorHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnErrorHandler>(ref this.onError, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	remove {
		OnErrorHandler tmpHandler;
		OnErrorHandler origHandler = onError;
		do {
			tmpHandler = origHandler;
			OnErrorHandler newHandler = (OnErrorHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnErrorHandler>(ref this.onError, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireError(int cparam, IntPtr* param, int* cbparam) {
	// The Error event has no by-ref values, so nothing is written back after the handlers run.
	if (onError != null) {
		CbfilterErrorEventArgs e = cbfilterErrorEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._ErrorCode = (int)param[0]; // sent by the component
		// The description uses the same string encoding switch as the file names in the other
		// events.
		e._Description = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]); // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onError, e);
			} else onError(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
			obj.SetEventError(exc);
		}

		// The args object is returned right after the handlers, since there is no write-back.
		cbfilterErrorEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires once the filter has attached and filtering has started.
/// </summary>
[Description("This event fires once the filter has attached and filtering has started.")]
public event OnFilterStartHandler OnFilterStart {
	add {
		OnFilterStartHandler tmpHandler;
		OnFilterStartHandler origHandler = onFilterStart;
		do {
			tmpHandler = origHandler;
			OnFilterStartHandler newHandler = (OnFilterStartHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnFilterStartHandler>(ref this.onFilterStart, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	remove {
		OnFilterStartHandler tmpHandler;
		OnFilterStartHandler origHandler = onFilterStart;
		do {
			tmpHandler = origHandler;
			OnFilterStartHandler newHandler = (OnFilterStartHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnFilterStartHandler>(ref this.onFilterStart, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireFilterStart(int cparam, IntPtr* param, int* cbparam) {
	if (onFilterStart != null) {
		CbfilterFilterStartEventArgs e = cbfilterFilterStartEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._ResultCode = (int)param[0]; // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onFilterStart, e);
			} else onFilterStart(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the FilterStart event handler: " + ex.Message);
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		param[0] = (IntPtr)e._ResultCode;
		cbfilterFilterStartEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires once filtering has stopped and the filter has detached.
/// </summary>
[Description("This event fires once filtering has stopped and the filter has detached.")]
public event OnFilterStopHandler OnFilterStop {
	add {
		OnFilterStopHandler tmpHandler;
		OnFilterStopHandler origHandler = onFilterStop;
		do {
			tmpHandler = origHandler;
			OnFilterStopHandler newHandler = (OnFilterStopHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnFilterStopHandler>(ref this.onFilterStop, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	remove {
		OnFilterStopHandler tmpHandler;
		OnFilterStopHandler origHandler = onFilterStop;
		do {
			tmpHandler = origHandler;
			OnFilterStopHandler newHandler = (OnFilterStopHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnFilterStopHandler>(ref this.onFilterStop, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireFilterStop(int cparam, IntPtr* param, int* cbparam) {
	if (onFilterStop != null) {
		CbfilterFilterStopEventArgs e = cbfilterFilterStopEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._ResultCode = (int)param[0]; // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onFilterStop, e);
			} else onFilterStop(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the FilterStop event handler: " + ex.Message);
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		param[0] = (IntPtr)e._ResultCode;
		cbfilterFilterStopEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires when the OS marks a file or directory for deletion or removes such a mark.
/// </summary>
[Description("This event fires when the OS marks a file or directory for deletion or removes such a mark.")]
public event OnNotifyCanFileBeDeletedHandler OnNotifyCanFileBeDeleted {
	add {
		OnNotifyCanFileBeDeletedHandler tmpHandler;
		OnNotifyCanFileBeDeletedHandler origHandler = onNotifyCanFileBeDeleted;
		do {
			tmpHandler = origHandler;
			OnNotifyCanFileBeDeletedHandler newHandler = (OnNotifyCanFileBeDeletedHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnNotifyCanFileBeDeletedHandler>(ref this.onNotifyCanFileBeDeleted, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	remove {
		OnNotifyCanFileBeDeletedHandler tmpHandler;
		OnNotifyCanFileBeDeletedHandler origHandler = onNotifyCanFileBeDeleted;
		do {
			tmpHandler = origHandler;
			OnNotifyCanFileBeDeletedHandler newHandler = (OnNotifyCanFileBeDeletedHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnNotifyCanFileBeDeletedHandler>(ref this.onNotifyCanFileBeDeleted, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireNotifyCanFileBeDeleted(int cparam, IntPtr* param, int* cbparam) {
	if (onNotifyCanFileBeDeleted != null) {
		CbfilterNotifyCanFileBeDeletedEventArgs e = cbfilterNotifyCanFileBeDeletedEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]); // sent by the component
		// RequestType, CanDelete and Status are read-only here. Only ResultCode, at index 4, is
		// written back at line 560.
		e._RequestType = (int)param[1]; // sent by the component
		// Any non-zero slot counts as true.
		e._CanDelete = param[2] != IntPtr.Zero; // sent by the component
		e._Status = (int)param[3]; // sent by the component
		e._ResultCode = (int)param[4]; // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onNotifyCanFileBeDeleted, e);
			} else onNotifyCanFileBeDeleted(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyCanFileBeDeleted event handler: " + ex.Message);
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		param[4] = (IntPtr)e._ResultCode;
		cbfilterNotifyCanFileBeDeletedEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires when a file or directory handle has been closed.
/// </summary>
[Description("This event fires when a file or directory handle has been closed.")]
public event OnNotifyCleanupFileHandler OnNotifyCleanupFile {
	add {
		OnNotifyCleanupFileHandler tmpHandler;
		OnNotifyCleanupFileHandler origHandler = onNotifyCleanupFile;
		do {
			tmpHandler = origHandler;
			OnNotifyCleanupFileHandler newHandler = (OnNotifyCleanupFileHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnNotifyCleanupFileHandler>(ref this.onNotifyCleanupFile, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	remove {
		OnNotifyCleanupFileHandler tmpHandler;
		OnNotifyCleanupFileHandler origHandler = onNotifyCleanupFile;
		do {
			tmpHandler = origHandler;
			OnNotifyCleanupFileHandler newHandler = (OnNotifyCleanupFileHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnNotifyCleanupFileHandler>(ref this.onNotifyCleanupFile, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireNotifyCleanupFile(int cparam, IntPtr* param, int* cbparam) {
	if (onNotifyCleanupFile != null) {
		CbfilterNotifyCleanupFileEventArgs e = cbfilterNotifyCleanupFileEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]); // sent by the component
		// ResultCode sits at index 1, right after the file name, and is the only value written
		// back.
		e._ResultCode = (int)param[1]; // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onNotifyCleanupFile, e);
			} else onNotifyCleanupFile(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyCleanupFile event handler: " + ex.Message);
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		param[1] = (IntPtr)e._ResultCode;
		cbfilterNotifyCleanupFileEventArgsPool.Return(e);
	}
}

/// <summary>
///This event fires when a file or directory has been closed.
/// </summary>
[Description("This event fires when a file or directory has been closed.")]
public event OnNotifyCloseFileHandler OnNotifyCloseFile {
	add {
		OnNotifyCloseFileHandler tmpHandler;
		OnNotifyCloseFileHandler origHandler = onNotifyCloseFile;
		do {
			tmpHandler = origHandler;
			OnNotifyCloseFileHandler newHandler = (OnNotifyCloseFileHandler)Delegate.Combine(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnNotifyCloseFileHandler>(ref this.onNotifyCloseFile, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
	remove {
		OnNotifyCloseFileHandler tmpHandler;
		OnNotifyCloseFileHandler origHandler = onNotifyCloseFile;
		do {
			tmpHandler = origHandler;
			OnNotifyCloseFileHandler newHandler = (OnNotifyCloseFileHandler)Delegate.Remove(tmpHandler, value);
			origHandler = Interlocked.CompareExchange<OnNotifyCloseFileHandler>(ref this.onNotifyCloseFile, newHandler, tmpHandler);
		} while (origHandler != tmpHandler);
	}
}

		[EditorBrowsable(EditorBrowsableState.Never)]
public unsafe void FireNotifyCloseFile(int cparam, IntPtr* param, int* cbparam) {
	if (onNotifyCloseFile != null) {
		CbfilterNotifyCloseFileEventArgs e = cbfilterNotifyCloseFileEventArgsPool.Take();
		e.Charset = obj.GetCharset();

		// convert parameters to appropriate types
		e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]); // sent by the component
		// Same layout as NotifyCleanupFile: the file name at index 0 and ResultCode at index 1.
		e._ResultCode = (int)param[1]; // sent by the component


		try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(onNotifyCloseFile, e);
			} else onNotifyCloseFile(this, e);
		} catch (Exception ex) {
			cbf220X.FilterException exc = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyCloseFile event handler: " + ex.Message);
			ReportEventError(exc);
			obj.SetEventError(exc);
		}

		// make sure byref parameters are updated
		param[1] = (IntPtr)e._ResultCode;
		cbfilterNotifyCloseFileEventArgsPool.Return(e);
	}
}
}
}

using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.ComponentModel;
using cbf220X;
namespace callback.CydaVik
{
public partial class Cbfilter : System.ComponentModel.Component, IFilterEvents
{
	#region Public events

	/// <summary>
	/// Each public event forwards to a private delegate field. The Fire methods below read those
	/// fields, so attaching or detaching a handler here is what turns the matching Fire method on
	/// or off.
	/// </summary>
	[Description("This event fires after data are read from a file.")]
	public event OnAfterReadFileHandler OnAfterReadFile
	{
		// The += and -= operators combine or strip handlers on a multicast delegate, so several
		// subscribers can share one event. Removing a handler that was never added leaves the
		// field unchanged.
		add { onAfterReadFile += value; }
		remove { onAfterReadFile -= value; }
	}

	/// <summary>
	/// <br>This event fires after data are read from a file.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterReadFile(int cparam, IntPtr* param, int* cbparam) 
	{
		// With no handler attached, the method returns without reading or writing any slot of
		// param, so the caller keeps the values it passed in. cparam and cbparam are not read
		// here.
		if (onAfterReadFile != null)
		{
			// The event-args object comes from a pool and is reused across calls. Every field is
			// therefore assigned before the handler runs, so nothing is left over from an earlier
			// call. Charset is refreshed on each call.
			CbfilterAfterReadFileEventArgs e = cbfilterAfterReadFileEventArgsPool.Take();e.Charset = obj.GetCharset();
			// Slot 0 points to a null-terminated name. When useUTF8() is true it is read with
			// PtrToStringAnsi as a narrow string; otherwise it is read with PtrToStringUni as
			// UTF-16.
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			// Slot 1 holds the address of a 64-bit value, not the value itself. ReadInt64
			// dereferences it, which matters for offsets that do not fit a 32-bit slot.
			e._Position = Marshal.ReadInt64(param[1]);
			// A zero slot becomes IntPtr.Zero; any other value is wrapped as an address. The
			// handler receives the caller's buffer pointer, not a managed copy of the data.
			e._Buffer = (long) param[2] == 0 ? IntPtr.Zero : new IntPtr((long) param[2]);
			// These slots carry their integer value directly in the pointer-sized slot and are
			// narrowed with an int cast.
			e._BufferLength = (int) param[3];
			e._BytesToRead = (int) param[4];
			e._Reserved = (int) param[5];
			e._Direction = (int) param[6];
			e._BytesRead = (int) param[7];
			e._Status = (int) param[8];
			// The two context slots pass through as raw IntPtr values. The handler can replace
			// them, and the new values are written back afterwards.
			e._FileContext = param[9];
			e._HandleContext = param[10];
			e._ResultCode = (int) param[11];
			// Exceptions from the handler are caught and converted rather than rethrown. Control
			// always reaches the write-back and the pool return, even when a handler throws.
			try{
				// When an invoker context is set and differs from the current thread's context,
				// the call is handed to InvokeEvent. Otherwise the handler runs synchronously on
				// the calling thread.
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterReadFile, e);
				else
					onAfterReadFile(this, e);
			}catch(Exception ex) {
				// The code -1 and the handler name in the message mark where the error came from.
				// The error is reported through ReportEventError and also passed to obj.SetEventError.
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterReadFile event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			// Only slots 7 to 11 are written back; slots 0 to 6 are treated as input. For example,
			// a handler that sets BytesRead to 512 puts 512 into slot 7 for the caller.
			param[7] = (IntPtr) e._BytesRead;
			param[8] = (IntPtr) e._Status;
			param[9] = e._FileContext;
			param[10] = e._HandleContext;
			param[11] = (IntPtr) e._ResultCode;
			// The args object goes back to the pool only after the write-back has read its fields.
			// Using e after this line would touch an object another call may already hold.
			cbfilterAfterReadFileEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file or directory is renamed or moved.")]
	public event OnAfterRenameOrMoveFileHandler OnAfterRenameOrMoveFile
	{
		add { onAfterRenameOrMoveFile += value; }
		remove { onAfterRenameOrMoveFile -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory is renamed or moved.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterRenameOrMoveFile(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterRenameOrMoveFile != null)
		{
			// The rename callback uses six slots: two names, then status, the two contexts and the
			// result code.
			CbfilterAfterRenameOrMoveFileEventArgs e = cbfilterAfterRenameOrMoveFileEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			// Slot 1 is the destination name and is decoded with the same charset choice as slot
			// 0.
			e._NewFileName = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);
			e._Status = (int) param[2];
			e._FileContext = param[3];
			e._HandleContext = param[4];
			e._ResultCode = (int) param[5];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterRenameOrMoveFile, e);
				else
					onAfterRenameOrMoveFile(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterRenameOrMoveFile event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			// Slots 0 and 1, the names, are not written back. Only status, contexts and result
			// code (slots 2 to 5) return to the caller.
			param[2] = (IntPtr) e._Status;
			param[3] = e._FileContext;
			param[4] = e._HandleContext;
			param[5] = (IntPtr) e._ResultCode;
			// The rename args are returned to their own pool, separate from the other event types.
			cbfilterAfterRenameOrMoveFileEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file's allocation size is changed.")]
	public event OnAfterSetAllocationSizeHandler OnAfterSetAllocationSize
	{
		add { onAfterSetAllocationSize += value; }
		remove { onAfterSetAllocationSize -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file's allocation size is changed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterSetAllocationSize(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterSetAllocationSize != null)
		{
			CbfilterAfterSetAllocationSizeEventArgs e = cbfilterAfterSetAllocationSizeEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			// Allocation size arrives through a pointer in slot 1 and is read as a 64-bit value,
			// as the read position is above.
			e._AllocationSize = Marshal.ReadInt64(param[1]);
			e._Status = (int) param[2];
			e._FileContext = param[3];
			e._HandleContext = param[4];
			e._ResultCode = (int) param[5];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterSetAllocationSize, e);
				else
					onAfterSetAllocationSize(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterSetAllocationSize event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			// Slots 2 to 5 are copied back; the allocation size in slot 1 is not, so a handler
			// change to it never reaches the caller.
			param[2] = (IntPtr) e._Status;
			param[3] = e._FileContext;
			param[4] = e._HandleContext;
			param[5] = (IntPtr) e._ResultCode;
			cbfilterAfterSetAllocationSizeEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after extended attributes of a file are changed.")]
	public event OnAfterSetEaHandler OnAfterSetEa
	{
		add { onAfterSetEa += value; }
		remove { onAfterSetEa -= value; }
	}

	/// <summary>
	/// <br>This event fires after extended attributes of a file are changed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterSetEa(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterSetEa != null)
		{
			CbfilterAfterSetEaEventArgs e = cbfilterAfterSetEaEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			// For extended attributes the buffer pointer sits in slot 1, not slot 2, because this
			// callback has no position slot before it.
			e._Buffer = (long) param[1] == 0 ? IntPtr.Zero : new IntPtr((long) param[1]);
			e._BufferLength = (int) param[2];
			e._Status = (int) param[3];
			e._FileContext = param[4];
			e._HandleContext = param[5];
			e._ResultCode = (int) param[6];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterSetEa, e);
				else
					onAfterSetEa(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterSetEa event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			// The write-back starts at slot 3. The buffer pointer and its length in slots 1 and 2
			// are left unchanged.
			param[3] = (IntPtr) e._Status;
			param[4] = e._FileContext;
			param[5] = e._HandleContext;
			param[6] = (IntPtr) e._ResultCode;
			cbfilterAfterSetEaEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file or directory's attributes or times are changed.")]
	public event OnAfterSetFileAttributesHandler OnAfterSetFileAttributes
	{
		add { onAfterSetFileAttributes += value; }
		remove { onAfterSetFileAttributes -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory's attributes or times are changed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterSetFileAttributes(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterSetFileAttributes != null)
		{
			CbfilterAfterSetFileAttributesEventArgs e = cbfilterAfterSetFileAttributesEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			// Each of the four times is read through a pointer as a 64-bit file time.
			long creationTime = Marshal.ReadInt64(param[1]);
			// FromFileTimeUtc rejects negative input, so a negative value is clamped first. For
			// example, -1 becomes 0, which maps to the file-time epoch instead of throwing.
			if (creationTime < 0) creationTime = 0;
			e._CreationTime = DateTime.FromFileTimeUtc(creationTime);
			long lastAccessTime = Marshal.ReadInt64(param[2]);
			if (lastAccessTime < 0) lastAccessTime = 0;
			e._LastAccessTime = DateTime.FromFileTimeUtc(lastAccessTime);
			long lastWriteTime = Marshal.ReadInt64(param[3]);
			if (lastWriteTime < 0) lastWriteTime = 0;
			e._LastWriteTime = DateTime.FromFileTimeUtc(lastWriteTime);
			long changeTime = Marshal.ReadInt64(param[4]);
			if (changeTime < 0) changeTime = 0;
			e._ChangeTime = DateTime.FromFileTimeUtc(changeTime);
			// Attributes are passed by value in slot 5, unlike the times, which arrive by pointer.
			e._Attributes = (int) param[5];
			e._Status = (int) param[6];
			e._FileContext = param[7];
			e._HandleContext = param[8];
			e._ResultCode = (int) param[9];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterSetFileAttributes, e);
				else
					onAfterSetFileAttributes(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterSetFileAttributes event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			// Times and attributes are input only; only slots 6 to 9 are written back.
			param[6] = (IntPtr) e._Status;
			param[7] = e._FileContext;
			param[8] = e._HandleContext;
			param[9] = (IntPtr) e._ResultCode;
			cbfilterAfterSetFileAttributesEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after information about a file or directory is changed.")]
	public event OnAfterSetFileInfoHandler OnAfterSetFileInfo
	{
		add { onAfterSetFileInfo += value; }
		remove { onAfterSetFileInfo -= value; }
	}

	/// <summary>
	/// <br>This event fires after information about a file or directory is changed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterSetFileInfo(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterSetFileInfo != null)
		{
			CbfilterAfterSetFileInfoEventArgs e = cbfilterAfterSetFileInfoEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			// The information class is an integer passed by value in slot 1. It is handed to the
			// handler as is, with no check here.
			e._FileInformationClass = (int) param[1];
			e._Buffer = (long) param[2] == 0 ? IntPtr.Zero : new IntPtr((long) param[2]);
			e._BufferLength = (int) param[3];
			// ValidBytes is read from slot 4, but it falls before the first write-back slot, so it
			// is input only.
			e._ValidBytes = (int) param[4];
			e._Status = (int) param[5];
			e._FileContext = param[6];
			e._HandleContext = param[7];
			e._ResultCode = (int) param[8];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterSetFileInfo, e);
				else
					onAfterSetFileInfo(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterSetFileInfo event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			// Slots 5 to 8 are written back; the class, buffer and length slots are left
			// unchanged.
			param[5] = (IntPtr) e._Status;
			param[6] = e._FileContext;
			param[7] = e._HandleContext;
			param[8] = (IntPtr) e._ResultCode;
			cbfilterAfterSetFileInfoEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file or directory's security attributes are changed.")]
	public event OnAfterSetFileSecurityHandler OnAfterSetFileSecurity
	{
		add { onAfterSetFileSecurity += value; }
		remove { onAfterSetFileSecurity -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file or directory's security attributes are changed.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterSetFileSecurity(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterSetFileSecurity != null)
		{
			CbfilterAfterSetFileSecurityEventArgs e = cbfilterAfterSetFileSecurityEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			// The security-information value in slot 1 is passed through as an integer and not
			// interpreted here.
			e._SecurityInformation = (int) param[1];
			// A zero descriptor pointer becomes IntPtr.Zero. Otherwise the handler gets the
			// caller's descriptor address and Length from slot 3.
			e._SecurityDescriptor = (long) param[2] == 0 ? IntPtr.Zero : new IntPtr((long) param[2]);
			e._Length = (int) param[3];
			e._Status = (int) param[4];
			e._FileContext = param[5];
			e._HandleContext = param[6];
			e._ResultCode = (int) param[7];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterSetFileSecurity, e);
				else
					onAfterSetFileSecurity(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterSetFileSecurity event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			// Output begins at slot 4 here, because this callback has four input slots before the
			// status.
			param[4] = (IntPtr) e._Status;
			param[5] = e._FileContext;
			param[6] = e._HandleContext;
			param[7] = (IntPtr) e._ResultCode;
			cbfilterAfterSetFileSecurityEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after a file is resized.")]
	public event OnAfterSetFileSizeHandler OnAfterSetFileSize
	{
		add { onAfterSetFileSize += value; }
		remove { onAfterSetFileSize -= value; }
	}

	/// <summary>
	/// <br>This event fires after a file is resized.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterSetFileSize(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterSetFileSize != null)
		{
			CbfilterAfterSetFileSizeEventArgs e = cbfilterAfterSetFileSizeEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			// The new size is read as a 64-bit value through the pointer in slot 1.
			e._Size = Marshal.ReadInt64(param[1]);
			e._Status = (int) param[2];
			e._FileContext = param[3];
			e._HandleContext = param[4];
			e._ResultCode = (int) param[5];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterSetFileSize, e);
				else
					onAfterSetFileSize(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterSetFileSize event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			// Slots 2 to 5 return to the caller; the size slot does not.
			param[2] = (IntPtr) e._Status;
			param[3] = e._FileContext;
			param[4] = e._HandleContext;
			param[5] = (IntPtr) e._ResultCode;
			cbfilterAfterSetFileSizeEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after the OS creates or updates a reparse point on a file or directory.")]
	public event OnAfterSetReparsePointHandler OnAfterSetReparsePoint
	{
		add { onAfterSetReparsePoint += value; }
		remove { onAfterSetReparsePoint -= value; }
	}

	/// <summary>
	/// <br>This event fires after the OS creates or updates a reparse point on a file or directory.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterSetReparsePoint(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterSetReparsePoint != null)
		{
			CbfilterAfterSetReparsePointEventArgs e = cbfilterAfterSetReparsePointEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			// The reparse tag is also read through a pointer as a 64-bit value, even though the
			// slots around it hold integers directly.
			e._ReparseTag = Marshal.ReadInt64(param[1]);
			// The reparse buffer follows the same zero-to-IntPtr.Zero rule as the other buffers.
			// BufferLength and DataLength are both passed in, as slots 3 and 4.
			e._ReparseBuffer = (long) param[2] == 0 ? IntPtr.Zero : new IntPtr((long) param[2]);
			e._BufferLength = (int) param[3];
			e._DataLength = (int) param[4];
			e._Status = (int) param[5];
			e._FileContext = param[6];
			e._HandleContext = param[7];
			e._ResultCode = (int) param[8];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterSetReparsePoint, e);
				else
					onAfterSetReparsePoint(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterSetReparsePoint event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			// Slots 5 to 8 are written back. The tag, buffer and both lengths are input only.
			param[5] = (IntPtr) e._Status;
			param[6] = e._FileContext;
			param[7] = e._HandleContext;
			param[8] = (IntPtr) e._ResultCode;
			cbfilterAfterSetReparsePointEventArgsPool.Return(e);
			return;
		}
	}

	[Description("This event fires after all locked byte ranges in a file are unlocked.")]
	public event OnAfterUnlockAllHandler OnAfterUnlockAll
	{
		add { onAfterUnlockAll += value; }
		remove { onAfterUnlockAll -= value; }
	}

	/// <summary>
	/// <br>This event fires after all locked byte ranges in a file are unlocked.</br>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	unsafe public void FireAfterUnlockAll(int cparam, IntPtr* param, int* cbparam) 
	{
		if (onAfterUnlockAll != null)
		{
			// UnlockAll has the shortest layout: the name in slot 0, then status, the two contexts
			// and the result code in slots 1 to 4.
			CbfilterAfterUnlockAllEventArgs e = cbfilterAfterUnlockAllEventArgsPool.Take();e.Charset = obj.GetCharset();
			e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
			e._Status = (int) param[1];
			e._FileContext = param[2];
			e._HandleContext = param[3];
			e._ResultCode = (int) param[4];
			try{
				if (invoker != null && invoker != SynchronizationContext.Current)
					InvokeEvent(onAfterUnlockAll, e);
				else
					onAfterUnlockAll(this, e);
			}catch(Exception ex) {
				cbf220X.FilterException ee = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterUnlockAll event handler: " + ex.Message);
				ReportEventError(ee);
				obj.SetEventError(ee);
			}
			// Every slot after the name is written back, so here the handler can change all values
			// except the name.
			param[1] = (IntPtr) e._Status;
			param[2] = e._FileContext;
			param[3] = e._HandleContext;
			param[4] = (IntPtr) e._ResultCode;
			cbfilterAfterUnlockAllEventArgsPool.Return(e);
			return;
		}
	}
	#endregion
}
}

/*
 * Turns native filter notifications into .NET events on this partial component. Each Fire method
 * reads a positional array of pointer-sized slots from the native caller and fills a pooled
 * event-args object. It then raises the event, either through InvokeEvent or directly, writes the
 * handler's outputs back into the same slots, and returns the args object to its pool. The public
 * events are thin add/remove wrappers over private delegate fields that the Fire methods test
 * first. With no subscriber, a Fire method does no marshalling and leaves the array exactly as the
 * native side wrote it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using cbf220X;
using System.Threading;

namespace callback.CydaVik {
  #region Component

  // CBFilter Component

  public partial class Cbfilter : System.ComponentModel.Component, IFilterEvents {

    #region Properties

    #region EventSink

    /// This event fires when information about a file or directory has been changed.
    [Description("This event fires when information about a file or directory has been changed.")]
    public event OnNotifySetFileInfoHandler OnNotifySetFileInfo {
      // Subscribing adds to the delegate field that FireNotifySetFileInfo tests, so the first
      // handler added is what turns on marshalling for this notification.
      add { onNotifySetFileInfo += value; }
      remove { onNotifySetFileInfo -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireNotifySetFileInfo(int cparam, IntPtr* param, int* cbparam) {
      // With no handlers the method returns at once, and param[6] keeps whatever result code the
      // native caller put there.
      if (onNotifySetFileInfo != null) {
        // The pooled object may still hold values from an earlier notification, so each field this
        // event exposes is reassigned below before the handler can see it.
        CbfilterNotifySetFileInfoEventArgs args = cbfilterNotifySetFileInfoEventArgsPool.Take();
        args.Charset = obj.GetCharset();
        // useUTF8 chooses how the native name pointer is read: PtrToStringAnsi for single-byte
        // text, PtrToStringUni for UTF-16.
        args._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        // Integer inputs travel in the slot itself rather than behind a pointer, so they are cast
        // straight from the IntPtr value.
        args._FileInformationClass = (int)param[1];
        // The args keep the native buffer's address, not a copy of its bytes, and the handler
        // works with that memory using _BufferLength and _ValidBytes.
        args._Buffer = new IntPtr((long)param[2]);
        args._BufferLength = (int)param[3];
        args._ValidBytes = (int)param[4];
        args._Status = (int)param[5];
        // _ResultCode is both an input and an output: it starts as the native value and is
        // reported back after the handler runs.
        args._ResultCode = (int)param[6];
        try {
          // If an invoker is set and the current thread's SynchronizationContext is a different
          // one, the handlers are dispatched through InvokeEvent. If the invoker is null, or the
          // call is already on that context, they run inline on the calling thread.
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onNotifySetFileInfo, args);
          else
            onNotifySetFileInfo(this, args);
        }
        catch (System.Exception ex) {
          // A handler exception must not escape into the native caller. It is wrapped with code
          // -1, reported, and passed to obj.SetEventError, and the method then carries on to write back the
          // result code.
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the NotifySetFileInfo event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        // The write-back also runs after a handler exception. In that case it carries the native
        // value or whatever the handler had set before it threw.
        param[6] = (IntPtr)args._ResultCode;
        // The args go back to the pool only after every read is done, because another notification
        // may take and overwrite the same object.
        cbfilterNotifySetFileInfoEventArgsPool.Return(args);
      }
    }

    /// This event fires when a file or directory's security attributes have been changed.
    [Description("This event fires when a file or directory's security attributes have been changed.")]
    public event OnNotifySetFileSecurityHandler OnNotifySetFileSecurity {
      add { onNotifySetFileSecurity += value; }
      remove { onNotifySetFileSecurity -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireNotifySetFileSecurity(int cparam, IntPtr* param, int* cbparam) {
      // Follows the same take, fill, invoke, write-back and return sequence as
      // FireNotifySetFileInfo, with six slots, so the result code is at index 5.
      if (onNotifySetFileSecurity != null) {
        CbfilterNotifySetFileSecurityEventArgs args = cbfilterNotifySetFileSecurityEventArgsPool.Take();
        args.Charset = obj.GetCharset();
        args._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        args._SecurityInformation = (int)param[1];
        // The security descriptor is kept as a raw native address of _Length bytes; nothing is
        // copied into managed memory.
        args._SecurityDescriptor = new IntPtr((long)param[2]);
        args._Length = (int)param[3];
        args._Status = (int)param[4];
        args._ResultCode = (int)param[5];
        try {
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onNotifySetFileSecurity, args);
          else
            onNotifySetFileSecurity(this, args);
        }
        catch (System.Exception ex) {
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the NotifySetFileSecurity event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        // Only the result code goes back to the native side; the descriptor pointer and its length
        // are inputs only.
        param[5] = (IntPtr)args._ResultCode;
        cbfilterNotifySetFileSecurityEventArgsPool.Return(args);
      }
    }

    /// This event fires when a file has been resized.
    [Description("This event fires when a file has been resized.")]
    public event OnNotifySetFileSizeHandler OnNotifySetFileSize {
      add { onNotifySetFileSize += value; }
      remove { onNotifySetFileSize -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireNotifySetFileSize(int cparam, IntPtr* param, int* cbparam) {
      if (onNotifySetFileSize != null) {
        // Uses four slots: the name, a pointer to the new size, the status and the result code.
        CbfilterNotifySetFileSizeEventArgs args = cbfilterNotifySetFileSizeEventArgsPool.Take();
        args.Charset = obj.GetCharset();
        args._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        // The 64-bit size is not carried in the slot. The slot holds an address, and ReadInt64
        // reads eight bytes from it, so the native side must supply a readable pointer.
        args._Size = Marshal.ReadInt64(param[1]);
        args._Status = (int)param[2];
        args._ResultCode = (int)param[3];
        try {
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onNotifySetFileSize, args);
          else
            onNotifySetFileSize(this, args);
        }
        catch (System.Exception ex) {
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the NotifySetFileSize event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        // The result code sits in the last of the four slots, index 3.
        param[3] = (IntPtr)args._ResultCode;
        cbfilterNotifySetFileSizeEventArgsPool.Return(args);
      }
    }

    /// This event fires when a file or directory's reparse point has been created or updated.
    [Description("This event fires when a file or directory's reparse point has been created or updated.")]
    public event OnNotifySetReparsePointHandler OnNotifySetReparsePoint {
      add { onNotifySetReparsePoint += value; }
      remove { onNotifySetReparsePoint -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireNotifySetReparsePoint(int cparam, IntPtr* param, int* cbparam) {
      if (onNotifySetReparsePoint != null) {
        CbfilterNotifySetReparsePointEventArgs args = cbfilterNotifySetReparsePointEventArgsPool.Take();
        args.Charset = obj.GetCharset();
        args._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        // Here the reparse tag is read as a 64-bit value through a pointer, whereas
        // FireReparseWithTag takes its tag straight from the slot as an int.
        args._ReparseTag = Marshal.ReadInt64(param[1]);
        args._Status = (int)param[2];
        args._ResultCode = (int)param[3];
        try {
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onNotifySetReparsePoint, args);
          else
            onNotifySetReparsePoint(this, args);
        }
        catch (System.Exception ex) {
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the NotifySetReparsePoint event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        // As with file size, the 64-bit input needs a pointer slot, which pushes the result code
        // to index 3.
        param[3] = (IntPtr)args._ResultCode;
        cbfilterNotifySetReparsePointEventArgsPool.Return(args);
      }
    }

    /// This event fires when all locked byte ranges in a file have been unlocked.
    [Description("This event fires when all locked byte ranges in a file have been unlocked.")]
    public event OnNotifyUnlockAllHandler OnNotifyUnlockAll {
      add { onNotifyUnlockAll += value; }
      remove { onNotifyUnlockAll -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireNotifyUnlockAll(int cparam, IntPtr* param, int* cbparam) {
      if (onNotifyUnlockAll != null) {
        // The smallest file notification: only the name, the status and the result code, in slots
        // 0 to 2.
        CbfilterNotifyUnlockAllEventArgs args = cbfilterNotifyUnlockAllEventArgsPool.Take();
        args.Charset = obj.GetCharset();
        args._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        args._Status = (int)param[1];
        args._ResultCode = (int)param[2];
        try {
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onNotifyUnlockAll, args);
          else
            onNotifyUnlockAll(this, args);
        }
        catch (System.Exception ex) {
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the NotifyUnlockAll event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        // Index 2 is the result slot because this event carries no other values.
        param[2] = (IntPtr)args._ResultCode;
        cbfilterNotifyUnlockAllEventArgsPool.Return(args);
      }
    }

    /// This event fires when all locked byte ranges in a file, associated with a particular key, have been unlocked.
    [Description("This event fires when all locked byte ranges in a file, associated with a particular key, have been unlocked.")]
    public event OnNotifyUnlockAllByKeyHandler OnNotifyUnlockAllByKey {
      add { onNotifyUnlockAllByKey += value; }
      remove { onNotifyUnlockAllByKey -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireNotifyUnlockAllByKey(int cparam, IntPtr* param, int* cbparam) {
      if (onNotifyUnlockAllByKey != null) {
        CbfilterNotifyUnlockAllByKeyEventArgs args = cbfilterNotifyUnlockAllByKeyEventArgsPool.Take();
        args.Charset = obj.GetCharset();
        args._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        // The lock key is 64 bits wide, so it is read through the address in slot 1 rather than
        // cast from the slot.
        args._Key = Marshal.ReadInt64(param[1]);
        args._Status = (int)param[2];
        args._ResultCode = (int)param[3];
        try {
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onNotifyUnlockAllByKey, args);
          else
            onNotifyUnlockAllByKey(this, args);
        }
        catch (System.Exception ex) {
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the NotifyUnlockAllByKey event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        param[3] = (IntPtr)args._ResultCode;
        cbfilterNotifyUnlockAllByKeyEventArgsPool.Return(args);
      }
    }

    /// This event fires when a particular locked byte range in a file has been unlocked.
    [Description("This event fires when a particular locked byte range in a file has been unlocked.")]
    public event OnNotifyUnlockSingleHandler OnNotifyUnlockSingle {
      add { onNotifyUnlockSingle += value; }
      remove { onNotifyUnlockSingle -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireNotifyUnlockSingle(int cparam, IntPtr* param, int* cbparam) {
      if (onNotifyUnlockSingle != null) {
        // Uses six slots: the name, then pointers to the offset, length and key, then the status
        // and the result code.
        CbfilterNotifyUnlockSingleEventArgs args = cbfilterNotifyUnlockSingleEventArgsPool.Take();
        args.Charset = obj.GetCharset();
        args._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        // Offset, length and key are each read with ReadInt64 from the address in their slot. For
        // example, slot 2 holds the address of the length, not the length itself.
        args._Offset = Marshal.ReadInt64(param[1]);
        args._Length = Marshal.ReadInt64(param[2]);
        args._Key = Marshal.ReadInt64(param[3]);
        args._Status = (int)param[4];
        args._ResultCode = (int)param[5];
        try {
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onNotifyUnlockSingle, args);
          else
            onNotifyUnlockSingle(this, args);
        }
        catch (System.Exception ex) {
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the NotifyUnlockSingle event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        // The result code returns in slot 5, after the three pointer slots and the status.
        param[5] = (IntPtr)args._ResultCode;
        cbfilterNotifyUnlockSingleEventArgsPool.Return(args);
      }
    }

    /// This event fires when data have been written to a file.
    [Description("This event fires when data have been written to a file.")]
    public event OnNotifyWriteFileHandler OnNotifyWriteFile {
      add { onNotifyWriteFile += value; }
      remove { onNotifyWriteFile -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireNotifyWriteFile(int cparam, IntPtr* param, int* cbparam) {
      if (onNotifyWriteFile != null) {
        CbfilterNotifyWriteFileEventArgs args = cbfilterNotifyWriteFileEventArgsPool.Take();
        args.Charset = obj.GetCharset();
        args._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        // The write position is 64-bit and read through a pointer. The byte counts and direction
        // that follow are cast directly from their slots.
        args._Position = Marshal.ReadInt64(param[1]);
        args._BytesToWrite = (int)param[2];
        args._Direction = (int)param[3];
        // _BytesWritten is passed to the handler but not written back; only slot 6 is updated
        // after the call.
        args._BytesWritten = (int)param[4];
        args._Status = (int)param[5];
        args._ResultCode = (int)param[6];
        try {
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onNotifyWriteFile, args);
          else
            onNotifyWriteFile(this, args);
        }
        catch (System.Exception ex) {
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the NotifyWriteFile event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        param[6] = (IntPtr)args._ResultCode;
        cbfilterNotifyWriteFileEventArgsPool.Return(args);
      }
    }

    /// This event fires to allow file access to be dynamically redirected to another location.
    [Description("This event fires to allow file access to be dynamically redirected to another location.")]
    public event OnReparseFileNameHandler OnReparseFileName {
      add { onReparseFileName += value; }
      remove { onReparseFileName -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireReparseFileName(int cparam, IntPtr* param, int* cbparam) {
      // Unlike the notify events, this one lets the handler supply data: a replacement file name
      // goes back into a native buffer.
      if (onReparseFileName != null) {
        CbfilterReparseFileNameEventArgs args = cbfilterReparseFileNameEventArgsPool.Take();
        args.Charset = obj.GetCharset();
        args._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        args._DesiredAccess = (int)param[1];
        // Three strings are read with the same encoding choice: the requested name, the reparsed
        // name, and the current contents of the new-name buffer at slot 3.
        args._ReparsedFileName = useUTF8() ? Marshal.PtrToStringAnsi(param[2]) : Marshal.PtrToStringUni(param[2]);
        args._NewFileName = useUTF8() ? Marshal.PtrToStringAnsi(param[3]) : Marshal.PtrToStringUni(param[3]);
        args._ResultCode = (int)param[4];
        try {
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onReparseFileName, args);
          else
            onReparseFileName(this, args);
        }
        catch (System.Exception ex) {
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the ReparseFileName event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        // This is the only place that uses cbparam. StringToSPTRBuf puts the handler's
        // _NewFileName into the native buffer at param[3], using the size given in cbparam[3], and
        // its return value replaces cbparam[3] so the native side sees the updated figure.
        cbparam[3] = StringToSPTRBuf(args._NewFileName, param[3], cbparam[3]);
        // The result code is written after the name buffer, so both outputs are in place before
        // the args are pooled again.
        param[4] = (IntPtr)args._ResultCode;
        cbfilterReparseFileNameEventArgsPool.Return(args);
      }
    }

    /// This event fires if an open operation returns STATUS_REPARSE so that the application can respond to the reparse point.
    [Description("This event fires if an open operation returns STATUS_REPARSE so that the application can respond to the reparse point.")]
    public event OnReparseWithTagHandler OnReparseWithTag {
      add { onReparseWithTag += value; }
      remove { onReparseWithTag -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireReparseWithTag(int cparam, IntPtr* param, int* cbparam) {
      if (onReparseWithTag != null) {
        CbfilterReparseWithTagEventArgs args = cbfilterReparseWithTagEventArgsPool.Take();
        args.Charset = obj.GetCharset();
        args._FileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0]) : Marshal.PtrToStringUni(param[0]);
        args._NewFileName = useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]);
        // The tag is carried in the slot itself and cast to int, not read through a pointer as in
        // FireNotifySetReparsePoint.
        args._ReparseTag = (int)param[2];
        // The reparse data stays in native memory; the args hold only its address and
        // _ReparseBufferLength.
        args._ReparseBuffer = new IntPtr((long)param[3]);
        args._ReparseBufferLength = (int)param[4];
        // The slot is treated as a flag: any nonzero value means true.
        args._ReissueIO = param[5] != IntPtr.Zero;
        args._ResultCode = (int)param[6];
        try {
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onReparseWithTag, args);
          else
            onReparseWithTag(this, args);
        }
        catch (System.Exception ex) {
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the ReparseWithTag event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        // The flag goes back normalized, so a handler's true is written as 1 and false as zero,
        // whatever value came in.
        param[5] = args._ReissueIO ? (IntPtr)1 : IntPtr.Zero;
        // _NewFileName is read in but not copied back here; the native side gets only the reissue
        // flag and the result code.
        param[6] = (IntPtr)args._ResultCode;
        cbfilterReparseWithTagEventArgsPool.Return(args);
      }
    }

    /// Fires just after a new worker thread is created.
    [Description("Fires just after a new worker thread is created.")]
    public event OnWorkerThreadCreationHandler OnWorkerThreadCreation {
      add { onWorkerThreadCreation += value; }
      remove { onWorkerThreadCreation -= value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public unsafe void FireWorkerThreadCreation(int cparam, IntPtr* param, int* cbparam) {
      if (onWorkerThreadCreation != null) {
        // Carries no file data at all; the single slot holds the result code.
        CbfilterWorkerThreadCreationEventArgs args = cbfilterWorkerThreadCreationEventArgsPool.Take();
        args.Charset = obj.GetCharset();

        // With only one slot, index 0 is both where the result code is read and where it is
        // written back.
        args._ResultCode = (int)param[0];
        try {
          if (invoker!=null && invoker!=SynchronizationContext.Current)
            InvokeEvent(onWorkerThreadCreation, args);
          else
            onWorkerThreadCreation(this, args);
        }
        catch (System.Exception ex) {
          FilterException e = new FilterException(ex, -1, "An unhandled error occurred in the WorkerThreadCreation event handler: " + ex.Message);
          ReportEventError(e);
          obj.SetEventError(e);
        }
        // Written back even if the handler threw, so the native side still gets a result code in
        // slot 0.
        param[0] = (IntPtr)args._ResultCode;
        cbfilterWorkerThreadCreationEventArgsPool.Return(args);
      }
    }
    #endregion

    #endregion

  }
  #endregion
}

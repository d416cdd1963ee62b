/*
 * Bridges native filter callbacks to .NET events for unlocks, writes, delete checks, cleanup,
 * close, create, hard-link creation, deletion and reparse-point deletion. Each Fire method
 * receives an array of pointer-sized slots and copies them into a pooled event-args object. It
 * then runs the subscribed handlers and writes the changeable fields back into the same slots,
 * which is how handler decisions reach the caller. Handlers run through the invoker
 * synchronization context when one is set and it differs from the current one; otherwise they run
 * inline. A handler exception is wrapped, reported and stored on obj rather than thrown, and the
 * write-back still happens afterwards.
 */
using System;

namespace callback.CydaVik
{
  public partial class Cbfilter : System.ComponentModel.Component, cbf220X.IFilterEvents
  {

    /// <summary>
    /// Subscribers are kept in the onAfterUnlockAllByKey backing delegate. FireAfterUnlockAllByKey
    /// checks that delegate for null, so with no subscriber the native slots are left exactly as
    /// they arrived.
    /// </summary>
    [System.ComponentModel.Description("This event fires after all locked byte ranges in a file, associated with a particular key, are unlocked.")]
    public event OnAfterUnlockAllByKeyHandler OnAfterUnlockAllByKey {
      add { onAfterUnlockAllByKey += value; }
      remove { onAfterUnlockAllByKey -= value; }
    }

    /// <summary>
    /// Slot layout: 0 is the file name, 1 is the address of the 64-bit key, 2 is the status, 3 and
    /// 4 are the file and handle contexts, and 5 is the result code. Only slots 2 to 5 are written
    /// back, so changing FileName or Key in a handler has no effect on the caller.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireAfterUnlockAllByKey(int cparam, System.IntPtr* param, int* cbparam)
    {
      // With no handler attached, no args object is taken and nothing is decoded or written back.
      if (onAfterUnlockAllByKey != null) {
        // The args object stays in use until after the write-back below, which reads its fields.
        // It goes back to the pool only as the last step.
        CbfilterAfterUnlockAllByKeyEventArgs e = cbfilterAfterUnlockAllByKeyEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        // In UTF-8 mode the name is read with PtrToStringAnsi, otherwise as a UTF-16 string. A
        // zero pointer yields null from either Marshal call.
        e._FileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]));
        // Slot 1 carries the address of the key, not the key itself, so the 64-bit value is read
        // through that pointer. This works whatever the slot width is.
        e._Key = (System.Int64)System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
        e._Status = (System.Int32)param[2];
        e._FileContext = param[3];
        e._HandleContext = param[4];
        e._ResultCode = (System.Int32)param[5];
        try {
          // If an invoker is set and this thread is not already running under it, InvokeEvent
          // dispatches the handlers through it. If there is no invoker, or it is the current
          // context, the delegate is called directly.
          if (this.invoker != null && this.invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(onAfterUnlockAllByKey, e);
          } else onAfterUnlockAllByKey(this, e);
        } catch (System.Exception ex) {
          // The handler's exception is wrapped with code -1, reported to ReportEventError and
          // recorded through obj.SetEventError, but not rethrown. Control then falls through to
          // the write-back, so any fields the handler set before throwing are still returned.
          cbf220X.FilterException le = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterUnlockAllByKey event handler: " + ex.Message);
          this.ReportEventError(le);
          obj.SetEventError(le);
        }
        // Status and ResultCode are widened back into pointer-sized slots. The contexts are copied
        // back as they stand, so a handler may replace them.
        param[2] = (System.IntPtr)e._Status;
        param[3] = e._FileContext;
        param[4] = e._HandleContext;
        param[5] = (System.IntPtr)e._ResultCode;
        // Returned only now, because the four lines above still read from e.
        cbfilterAfterUnlockAllByKeyEventArgsPool.Return(e);
      }
    }

    /// <summary>
    /// Backed by the onAfterUnlockSingle delegate, which FireAfterUnlockSingle tests for null
    /// before doing any work.
    /// </summary>
    [System.ComponentModel.Description("This event fires after a particular locked byte range in a file is unlocked.")]
    public event OnAfterUnlockSingleHandler OnAfterUnlockSingle {
      add { onAfterUnlockSingle += value; }
      remove { onAfterUnlockSingle -= value; }
    }

    /// <summary>
    /// Slot layout: 0 is the name, 1 to 3 are the addresses of the 64-bit offset, length and key, 4
    /// is the status, 5 and 6 are the contexts, and 7 is the result code. Slots 4 to 7 are written
    /// back.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireAfterUnlockSingle(int cparam, System.IntPtr* param, int* cbparam)
    {
      if (onAfterUnlockSingle != null) {
        CbfilterAfterUnlockSingleEventArgs e = cbfilterAfterUnlockSingleEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]));
        // Offset, Length and Key each arrive as pointers to 64-bit values and are read through
        // them. None of the three is written back.
        e._Offset = (System.Int64)System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
        e._Length = (System.Int64)System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
        e._Key = (System.Int64)System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
        e._Status = (System.Int32)param[4];
        e._FileContext = param[5];
        e._HandleContext = param[6];
        e._ResultCode = (System.Int32)param[7];
        try {
          // Same dispatch rule as the other Fire methods: marshal to the invoker only when it
          // differs from the current context.
          if (this.invoker != null && this.invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(onAfterUnlockSingle, e);
          } else onAfterUnlockSingle(this, e);
        } catch (System.Exception ex) {
          cbf220X.FilterException le = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterUnlockSingle event handler: " + ex.Message);
          this.ReportEventError(le);
          obj.SetEventError(le);
        }
        // The write-back starts at slot 4, matching the layout read above. Shifting any index here
        // would hand the caller a value in the wrong slot.
        param[4] = (System.IntPtr)e._Status;
        param[5] = e._FileContext;
        param[6] = e._HandleContext;
        param[7] = (System.IntPtr)e._ResultCode;
        cbfilterAfterUnlockSingleEventArgsPool.Return(e);
      }
    }

    /// <summary>
    /// Backed by onAfterWriteFile; without subscribers the write's slots are untouched.
    /// </summary>
    [System.ComponentModel.Description("This event fires after data are written to a file.")]
    public event OnAfterWriteFileHandler OnAfterWriteFile {
      add { onAfterWriteFile += value; }
      remove { onAfterWriteFile -= value; }
    }

    /// <summary>
    /// Slot layout: 0 is the name, 1 is the address of the 64-bit position, 2 is the data buffer
    /// address, 3 is the buffer length, 4 is the bytes to write, 5 is the direction, 6 is the bytes
    /// written, 7 is the status, 8 and 9 are the contexts, and 10 is the result code. Only slots 6
    /// to 10 are written back.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireAfterWriteFile(int cparam, System.IntPtr* param, int* cbparam)
    {
      if (onAfterWriteFile != null) {
        CbfilterAfterWriteFileEventArgs e = cbfilterAfterWriteFileEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]));
        e._Position = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
        // Only the buffer address is kept, not a copy of the data, so handlers reading the buffer
        // read the caller's memory directly. A zero slot stays IntPtr.Zero.
        e._Buffer = (param[2] == System.IntPtr.Zero) ? System.IntPtr.Zero : new System.IntPtr((long)param[2]);
        e._BufferLength = (System.Int32)param[3];
        e._BytesToWrite = (System.Int32)param[4];
        e._Direction = (System.Int32)param[5];
        e._BytesWritten = (System.Int32)param[6];
        e._Status = (System.Int32)param[7];
        e._FileContext = param[8];
        e._HandleContext = param[9];
        e._ResultCode = (System.Int32)param[10];
        try {
          if (this.invoker != null && this.invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(onAfterWriteFile, e);
          } else onAfterWriteFile(this, e);
        } catch (System.Exception ex) {
          cbf220X.FilterException le = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the AfterWriteFile event handler: " + ex.Message);
          this.ReportEventError(le);
          obj.SetEventError(le);
        }
        // BytesWritten is the only count sent back. BufferLength, BytesToWrite, Direction and
        // Position are read-only from the caller's side.
        param[6] = (System.IntPtr)e._BytesWritten;
        param[7] = (System.IntPtr)e._Status;
        param[8] = e._FileContext;
        param[9] = e._HandleContext;
        param[10] = (System.IntPtr)e._ResultCode;
        // Pooled object goes back after the last slot is written.
        cbfilterAfterWriteFileEventArgsPool.Return(e);
      }
    }

    /// <summary>
    /// Backed by onBeforeCanFileBeDeleted, checked for null before any slot is touched.
    /// </summary>
    [System.ComponentModel.Description("This event fires before the OS attempts to mark a file or directory for deletion or remove such a mark.")]
    public event OnBeforeCanFileBeDeletedHandler OnBeforeCanFileBeDeleted {
      add { onBeforeCanFileBeDeleted += value; }
      remove { onBeforeCanFileBeDeleted -= value; }
    }

    /// <summary>
    /// Slot layout: 0 is the name, 1 is the request type, 2 is CanDelete, 3 and 4 are the contexts,
    /// 5 is ProcessRequest and 6 is the result code. Every slot except 0 and 1 is written back.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeCanFileBeDeleted(int cparam, System.IntPtr* param, int* cbparam)
    {
      if (onBeforeCanFileBeDeleted != null) {
        CbfilterBeforeCanFileBeDeletedEventArgs e = cbfilterBeforeCanFileBeDeletedEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]));
        e._RequestType = (System.Int32)param[1];
        // A boolean slot reads as true for any nonzero value. On write-back it is normalised, so a
        // slot holding 2 is read as true and written back as 1.
        e._CanDelete = (System.Boolean)(param[2] != System.IntPtr.Zero);
        e._FileContext = param[3];
        e._HandleContext = param[4];
        // ProcessRequest is read from slot 5 and returned there, so a handler's change to it
        // reaches the caller.
        e._ProcessRequest = (System.Boolean)(param[5] != System.IntPtr.Zero);
        e._ResultCode = (System.Int32)param[6];
        try {
          if (this.invoker != null && this.invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(onBeforeCanFileBeDeleted, e);
          } else onBeforeCanFileBeDeleted(this, e);
        } catch (System.Exception ex) {
          cbf220X.FilterException le = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeCanFileBeDeleted event handler: " + ex.Message);
          this.ReportEventError(le);
          obj.SetEventError(le);
        }
        // CanDelete is sent back as 1 or 0. RequestType is not returned.
        param[2] = e._CanDelete ? (System.IntPtr)1 : System.IntPtr.Zero;
        param[3] = e._FileContext;
        param[4] = e._HandleContext;
        param[5] = e._ProcessRequest ? (System.IntPtr)1 : System.IntPtr.Zero;
        param[6] = (System.IntPtr)e._ResultCode;
        cbfilterBeforeCanFileBeDeletedEventArgsPool.Return(e);
      }
    }

    /// <summary>
    /// Backed by onBeforeCleanupFile; the Fire method runs only when it is non-null.
    /// </summary>
    [System.ComponentModel.Description("This event fires before a file or directory handle is closed.")]
    public event OnBeforeCleanupFileHandler OnBeforeCleanupFile {
      add { onBeforeCleanupFile += value; }
      remove { onBeforeCleanupFile -= value; }
    }

    /// <summary>
    /// Slot layout: 0 is the name, 1 and 2 are the file and handle contexts, and 3 is the result
    /// code. All three non-name slots are written back.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeCleanupFile(int cparam, System.IntPtr* param, int* cbparam)
    {
      if (onBeforeCleanupFile != null) {
        CbfilterBeforeCleanupFileEventArgs e = cbfilterBeforeCleanupFileEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]));
        e._FileContext = param[1];
        e._HandleContext = param[2];
        e._ResultCode = (System.Int32)param[3];
        try {
          if (this.invoker != null && this.invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(onBeforeCleanupFile, e);
          } else onBeforeCleanupFile(this, e);
        } catch (System.Exception ex) {
          cbf220X.FilterException le = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeCleanupFile event handler: " + ex.Message);
          this.ReportEventError(le);
          obj.SetEventError(le);
        }
        // Copying the contexts back lets a handler replace them; unchanged values return as they
        // came in.
        param[1] = e._FileContext;
        param[2] = e._HandleContext;
        param[3] = (System.IntPtr)e._ResultCode;
        cbfilterBeforeCleanupFileEventArgsPool.Return(e);
      }
    }

    /// <summary>
    /// Backed by onBeforeCloseFile, which is checked for null before the args are built.
    /// </summary>
    [System.ComponentModel.Description("This event fires before a file or directory is closed.")]
    public event OnBeforeCloseFileHandler OnBeforeCloseFile {
      add { onBeforeCloseFile += value; }
      remove { onBeforeCloseFile -= value; }
    }

    /// <summary>
    /// Uses the same four-slot layout and write-back as FireBeforeCleanupFile: name, file context,
    /// handle context, result code.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeCloseFile(int cparam, System.IntPtr* param, int* cbparam)
    {
      if (onBeforeCloseFile != null) {
        CbfilterBeforeCloseFileEventArgs e = cbfilterBeforeCloseFileEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]));
        e._FileContext = param[1];
        e._HandleContext = param[2];
        e._ResultCode = (System.Int32)param[3];
        try {
          if (this.invoker != null && this.invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(onBeforeCloseFile, e);
          } else onBeforeCloseFile(this, e);
        } catch (System.Exception ex) {
          cbf220X.FilterException le = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeCloseFile event handler: " + ex.Message);
          this.ReportEventError(le);
          obj.SetEventError(le);
        }
        // Slots 1 to 3 are returned. The name in slot 0 is read-only.
        param[1] = e._FileContext;
        param[2] = e._HandleContext;
        param[3] = (System.IntPtr)e._ResultCode;
        cbfilterBeforeCloseFileEventArgsPool.Return(e);
      }
    }

    /// <summary>
    /// Backed by onBeforeCreateFile; with no subscriber none of its fifteen slots change.
    /// </summary>
    [System.ComponentModel.Description("This event fires before a file or directory is created.")]
    public event OnBeforeCreateFileHandler OnBeforeCreateFile {
      add { onBeforeCreateFile += value; }
      remove { onBeforeCreateFile -= value; }
    }

    /// <summary>
    /// Slot layout: 0 is the name, 1 is the existing attributes, 2 is Isolate, 3 is the backend
    /// name buffer, 4 to 8 are the access, attributes, share mode, options and disposition, 9 is
    /// the security descriptor address, 10 is the length, 11 and 12 are the contexts, 13 is
    /// ProcessRequest and 14 is the result code.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeCreateFile(int cparam, System.IntPtr* param, int* cbparam)
    {
      if (onBeforeCreateFile != null) {
        CbfilterBeforeCreateFileEventArgs e = cbfilterBeforeCreateFileEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]));
        // ExistingAttributes is input-only; it is never written back.
        e._ExistingAttributes = (System.Int32)param[1];
        e._Isolate = (System.Boolean)(param[2] != System.IntPtr.Zero);
        // Slot 3 is both an input string and the output buffer used for BackendFileName after the
        // handler runs.
        e._BackendFileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[3]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[3]));
        e._DesiredAccess = (System.Int32)param[4];
        e._Attributes = (System.Int32)param[5];
        e._ShareMode = (System.Int32)param[6];
        e._Options = (System.Int32)param[7];
        e._CreateDisposition = (System.Int32)param[8];
        // Kept as an address, not copied. Neither this slot nor the Length in slot 10 is written
        // back.
        e._SecurityDescriptor = (param[9] == System.IntPtr.Zero) ? System.IntPtr.Zero : new System.IntPtr((long)param[9]);
        e._Length = (System.Int32)param[10];
        e._FileContext = param[11];
        e._HandleContext = param[12];
        e._ProcessRequest = (System.Boolean)(param[13] != System.IntPtr.Zero);
        e._ResultCode = (System.Int32)param[14];
        try {
          if (this.invoker != null && this.invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(onBeforeCreateFile, e);
          } else onBeforeCreateFile(this, e);
        } catch (System.Exception ex) {
          cbf220X.FilterException le = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeCreateFile event handler: " + ex.Message);
          this.ReportEventError(le);
          obj.SetEventError(le);
        }
        // Isolate is written back as 1 or 0.
        param[2] = e._Isolate ? (System.IntPtr)1 : System.IntPtr.Zero;
        // BackendFileName cannot travel as a slot value. StringToSPTRBuf receives the handler's
        // string, the buffer address from slot 3 and the size from cbparam[3], and its result
        // replaces cbparam[3].
        cbparam[3] = StringToSPTRBuf(e._BackendFileName, (System.IntPtr)param[3], cbparam[3]);
        // Access, attributes, share mode, options and disposition are all written back, so handler
        // edits to any of them reach the caller.
        param[4] = (System.IntPtr)e._DesiredAccess;
        param[5] = (System.IntPtr)e._Attributes;
        param[6] = (System.IntPtr)e._ShareMode;
        param[7] = (System.IntPtr)e._Options;
        param[8] = (System.IntPtr)e._CreateDisposition;
        param[11] = e._FileContext;
        param[12] = e._HandleContext;
        param[13] = e._ProcessRequest ? (System.IntPtr)1 : System.IntPtr.Zero;
        param[14] = (System.IntPtr)e._ResultCode;
        cbfilterBeforeCreateFileEventArgsPool.Return(e);
      }
    }

    /// <summary>
    /// Backed by onBeforeCreateHardLink, tested for null before anything is decoded.
    /// </summary>
    [System.ComponentModel.Description("This event fires before a hard link is created.")]
    public event OnBeforeCreateHardLinkHandler OnBeforeCreateHardLink {
      add { onBeforeCreateHardLink += value; }
      remove { onBeforeCreateHardLink -= value; }
    }

    /// <summary>
    /// Slot layout: 0 is the file name, 1 is the link name, 2 is ReplaceIfExists, 3 and 4 are the
    /// contexts, 5 is ProcessRequest and 6 is the result code. Both names are decoded with the same
    /// UTF-8/UTF-16 choice.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeCreateHardLink(int cparam, System.IntPtr* param, int* cbparam)
    {
      if (onBeforeCreateHardLink != null) {
        CbfilterBeforeCreateHardLinkEventArgs e = cbfilterBeforeCreateHardLinkEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]));
        e._LinkName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[1]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[1]));
        e._ReplaceIfExists = (System.Boolean)(param[2] != System.IntPtr.Zero);
        e._FileContext = param[3];
        e._HandleContext = param[4];
        e._ProcessRequest = (System.Boolean)(param[5] != System.IntPtr.Zero);
        e._ResultCode = (System.Int32)param[6];
        try {
          if (this.invoker != null && this.invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(onBeforeCreateHardLink, e);
          } else onBeforeCreateHardLink(this, e);
        } catch (System.Exception ex) {
          cbf220X.FilterException le = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeCreateHardLink event handler: " + ex.Message);
          this.ReportEventError(le);
          obj.SetEventError(le);
        }
        // ReplaceIfExists and ProcessRequest go back normalised to 1 or 0. Neither name is written
        // back.
        param[2] = e._ReplaceIfExists ? (System.IntPtr)1 : System.IntPtr.Zero;
        param[3] = e._FileContext;
        param[4] = e._HandleContext;
        param[5] = e._ProcessRequest ? (System.IntPtr)1 : System.IntPtr.Zero;
        param[6] = (System.IntPtr)e._ResultCode;
        cbfilterBeforeCreateHardLinkEventArgsPool.Return(e);
      }
    }

    /// <summary>
    /// Backed by onBeforeDeleteFile; the Fire method returns without effect when it is null.
    /// </summary>
    [System.ComponentModel.Description("This event fires before a file or directory is deleted.")]
    public event OnBeforeDeleteFileHandler OnBeforeDeleteFile {
      add { onBeforeDeleteFile += value; }
      remove { onBeforeDeleteFile -= value; }
    }

    /// <summary>
    /// Slot layout: 0 is the name, 1 is the request type, 2 and 3 are the contexts, and 4 is the
    /// result code. Only slots 2 to 4 are returned.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeDeleteFile(int cparam, System.IntPtr* param, int* cbparam)
    {
      if (onBeforeDeleteFile != null) {
        CbfilterBeforeDeleteFileEventArgs e = cbfilterBeforeDeleteFileEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]));
        e._RequestType = (System.Int32)param[1];
        e._FileContext = param[2];
        e._HandleContext = param[3];
        e._ResultCode = (System.Int32)param[4];
        try {
          if (this.invoker != null && this.invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(onBeforeDeleteFile, e);
          } else onBeforeDeleteFile(this, e);
        } catch (System.Exception ex) {
          cbf220X.FilterException le = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeDeleteFile event handler: " + ex.Message);
          this.ReportEventError(le);
          obj.SetEventError(le);
        }
        // RequestType is not written back, so the write-back begins at slot 2.
        param[2] = e._FileContext;
        param[3] = e._HandleContext;
        param[4] = (System.IntPtr)e._ResultCode;
        cbfilterBeforeDeleteFileEventArgsPool.Return(e);
      }
    }

    /// <summary>
    /// Backed by onBeforeDeleteReparsePoint, checked for null before the pool is used.
    /// </summary>
    [System.ComponentModel.Description("This event fires when the OS wants to delete a reparse point from a file or directory.")]
    public event OnBeforeDeleteReparsePointHandler OnBeforeDeleteReparsePoint {
      add { onBeforeDeleteReparsePoint += value; }
      remove { onBeforeDeleteReparsePoint -= value; }
    }

    /// <summary>
    /// Slot layout: 0 is the name, 1 is the reparse data address, 2 is its length, 3 and 4 are the
    /// contexts, 5 is ProcessRequest and 6 is the result code.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeDeleteReparsePoint(int cparam, System.IntPtr* param, int* cbparam)
    {
      if (onBeforeDeleteReparsePoint != null) {
        CbfilterBeforeDeleteReparsePointEventArgs e = cbfilterBeforeDeleteReparsePointEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (this.useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]));
        // As with the write buffer, only the address is stored. A zero slot stays IntPtr.Zero, and
        // the length in slot 2 comes separately.
        e._ReparseBuffer = (param[1] == System.IntPtr.Zero) ? System.IntPtr.Zero : new System.IntPtr((long)param[1]);
        e._BufferLength = (System.Int32)param[2];
        e._FileContext = param[3];
        e._HandleContext = param[4];
        e._ProcessRequest = (System.Boolean)(param[5] != System.IntPtr.Zero);
        e._ResultCode = (System.Int32)param[6];
        try {
          if (this.invoker != null && this.invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(onBeforeDeleteReparsePoint, e);
          } else onBeforeDeleteReparsePoint(this, e);
        } catch (System.Exception ex) {
          cbf220X.FilterException le = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the BeforeDeleteReparsePoint event handler: " + ex.Message);
          this.ReportEventError(le);
          obj.SetEventError(le);
        }
        // Slots 1 and 2 are not written back, so the reparse address and length stay as the caller
        // passed them.
        param[3] = e._FileContext;
        param[4] = e._HandleContext;
        param[5] = e._ProcessRequest ? (System.IntPtr)1 : System.IntPtr.Zero;
        param[6] = (System.IntPtr)e._ResultCode;
        cbfilterBeforeDeleteReparsePointEventArgsPool.Return(e);
      }
    }
  }
} // namespace callback.CydaVik

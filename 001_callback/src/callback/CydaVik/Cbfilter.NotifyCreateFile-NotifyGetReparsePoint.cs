namespace callback.CydaVik {
using System;
using System.Collections.Generic;
using cbf220X;
using System.Runtime.InteropServices;


  public partial class Cbfilter : System.ComponentModel.Component, cbf220X.IFilterEvents {

    ///<summary>    <p>This event fires when a file or directory has been created.</p>
    ///    <p>CBFS Filter will notify you of a file or directory creation after it has been created.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when a file or directory has been created.")]
    public event OnNotifyCreateFileHandler OnNotifyCreateFile {
      add {
        OnNotifyCreateFileHandler d;
        OnNotifyCreateFileHandler d2 = onNotifyCreateFile;
        // This is a lock-free update. A new combined delegate is built from the snapshot and
        // published only if the field still holds that snapshot; otherwise the loop retries with
        // the value another thread stored. No add or remove is lost under contention.
        do {
          d = d2;
          OnNotifyCreateFileHandler d3 = (OnNotifyCreateFileHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyCreateFile, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyCreateFileHandler d;
        OnNotifyCreateFileHandler d2 = onNotifyCreateFile;
        do {
          d = d2;
          // Removing a handler that was never added leaves the delegate unchanged, so the exchange
          // succeeds and the loop ends without error. Removing the last handler sets the field to
          // null, which stops the Fire method from building event objects at all.
          OnNotifyCreateFileHandler d3 = (OnNotifyCreateFileHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyCreateFile, d3, d);
        }
        while (d2 != d);
      }
    }

    ///<summary>    <p>   This method fires OnNotifyCreateFile.  This method should not be called by your 
    /// application or invoked in the class that inherits from this component.</p>
    ///</summary>
    [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireNotifyCreateFile(int cparam, nint* param, int* cbparam){
      // The handler field is read here and again at the raise, so a concurrent remove of the last
      // handler between the two reads leaves it null at the raise; the exception is caught below
      // and reported rather than escaping into native code.
      if (onNotifyCreateFile != null) {
        CbfilterNotifyCreateFileEventArgs e = cbfilterNotifyCreateFileEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        // The first slot holds a pointer to the file name. useUTF8() selects ANSI or UTF-16
        // decoding, and the native side has to write the string in the matching encoding. A zero
        // pointer yields a null name rather than an exception.
        e._FileName = (useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param));
        // The slot layout is fixed by position: name, then attribute and access values, the
        // descriptor pointer, length, status and the result code in slot 10. Reordering these
        // reads shifts every field and corrupts the result code written back.
        e._ExistingAttributes = (int)param[1];
        e._DesiredAccess = (int)param[2];
        e._Attributes = (int)param[3];
        e._ShareMode = (int)param[4];
        e._Options = (int)param[5];
        e._CreateDisposition = (int)param[6];
        // A zero pointer maps to IntPtr.Zero. The descriptor is not copied, so it stays valid only
        // while the native call is in progress and must not be read after the handler returns.
        e._SecurityDescriptor = (((long)param[7]) == 0) ? System.IntPtr.Zero : new System.IntPtr((long)param[7]);
        e._Length = (int)param[8];
        e._Status = (int)param[9];
        e._ResultCode = (int)param[10];
        try {
          // Handlers run through InvokeEvent when a synchronization context is set and the current
          // thread is not already on it; otherwise they run inline on the calling thread. Either
          // way the result code is read after this call, so the marshalled call has to complete
          // before it returns.
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            this.InvokeEvent(onNotifyCreateFile, e);
          } else {
            onNotifyCreateFile((object)this, e);
          }
        } catch (Exception ex) {
          cbf220X.FilterException e2 = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyCreateFile event handler: " + ex.Message);
          ReportEventError(e2);
          obj.SetEventError(e2);
        }
        // Only the result code travels back to the native caller; every other field a handler
        // changes on the event object is dropped here. This write always happens, even after a
        // handler threw, so the native side then sees whatever result code the event object held
        // at that point.
        param[10] = (nint)e._ResultCode;
        // The event object goes back to the pool only after the result code is copied out. A
        // handler must not keep a reference to it, because the next notification of this kind may
        // reuse and overwrite the same instance.
        cbfilterNotifyCreateFileEventArgsPool.Return(e);
      }
    }
    ///<summary>    <p>This event fires when a hard link has been created.</p>
    ///    <p>CBFS Filter will notify you of a hard link creation after it has been created.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when a hard link has been created.")]
    public event OnNotifyCreateHardLinkHandler OnNotifyCreateHardLink {
      add {
        OnNotifyCreateHardLinkHandler d;
        OnNotifyCreateHardLinkHandler d2 = onNotifyCreateHardLink;
        do {
          d = d2;
          OnNotifyCreateHardLinkHandler d3 = (OnNotifyCreateHardLinkHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyCreateHardLink, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyCreateHardLinkHandler d;
        OnNotifyCreateHardLinkHandler d2 = onNotifyCreateHardLink;
        do {
          d = d2;
          OnNotifyCreateHardLinkHandler d3 = (OnNotifyCreateHardLinkHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyCreateHardLink, d3, d);
        }
        while (d2 != d);
      }
    }

    ///<summary>    <p>   This method fires OnNotifyCreateHardLink.  This method should not be called by your 
    /// application or invoked in the class that inherits from this component.</p>
    ///</summary>
    [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireNotifyCreateHardLink(int cparam, nint* param, int* cbparam){
      if (onNotifyCreateHardLink != null) {
        CbfilterNotifyCreateHardLinkEventArgs e = cbfilterNotifyCreateHardLinkEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param));
        // Slot 0 holds the existing file name and slot 1 holds the new link name, both decoded
        // with the same encoding rule. The result code sits in slot 3 and is written back there.
        e._LinkName = (useUTF8() ? Marshal.PtrToStringAnsi(param[1]) : Marshal.PtrToStringUni(param[1]));
        e._Status = (int)param[2];
        e._ResultCode = (int)param[3];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            this.InvokeEvent(onNotifyCreateHardLink, e);
          } else {
            onNotifyCreateHardLink((object)this, e);
          }
        } catch (Exception ex) {
          cbf220X.FilterException e2 = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyCreateHardLink event handler: " + ex.Message);
          ReportEventError(e2);
          obj.SetEventError(e2);
        }
        param[3] = (nint)e._ResultCode;
        cbfilterNotifyCreateHardLinkEventArgsPool.Return(e);
      }
    }
    ///<summary>    <p>This event fires when a file or directory has been deleted.</p>
    ///    <p>CBFS Filter will notify you after a file or a directory has been deleted from the filesystem.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when a file or directory has been deleted.")]
    public event OnNotifyDeleteFileHandler OnNotifyDeleteFile {
      add {
        OnNotifyDeleteFileHandler d;
        OnNotifyDeleteFileHandler d2 = onNotifyDeleteFile;
        do {
          d = d2;
          OnNotifyDeleteFileHandler d3 = (OnNotifyDeleteFileHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyDeleteFile, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyDeleteFileHandler d;
        OnNotifyDeleteFileHandler d2 = onNotifyDeleteFile;
        do {
          d = d2;
          OnNotifyDeleteFileHandler d3 = (OnNotifyDeleteFileHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyDeleteFile, d3, d);
        }
        while (d2 != d);
      }
    }

    ///<summary>    <p>   This method fires OnNotifyDeleteFile.  This method should not be called by your 
    /// application or invoked in the class that inherits from this component.</p>
    ///</summary>
    [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireNotifyDeleteFile(int cparam, nint* param, int* cbparam){
      if (onNotifyDeleteFile != null) {
        CbfilterNotifyDeleteFileEventArgs e = cbfilterNotifyDeleteFileEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param));
        // The request type in slot 1 is passed through as a raw int with no validation. The result
        // code lives in slot 2.
        e._RequestType = (int)param[1];
        e._ResultCode = (int)param[2];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            this.InvokeEvent(onNotifyDeleteFile, e);
          } else {
            onNotifyDeleteFile((object)this, e);
          }
        } catch (Exception ex) {
          cbf220X.FilterException e2 = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyDeleteFile event handler: " + ex.Message);
          ReportEventError(e2);
          obj.SetEventError(e2);
        }
        param[2] = (nint)e._ResultCode;
        cbfilterNotifyDeleteFileEventArgsPool.Return(e);
      }
    }
    ///<summary>    <p>This event fires when a file or directory's reparse point has been deleted.</p>
    ///    <p>CBFS Filter will notify you after a reparse attribute has been deleted from a file or a directory.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when a file or directory's reparse point has been deleted.")]
    public event OnNotifyDeleteReparsePointHandler OnNotifyDeleteReparsePoint {
      add {
        OnNotifyDeleteReparsePointHandler d;
        OnNotifyDeleteReparsePointHandler d2 = onNotifyDeleteReparsePoint;
        do {
          d = d2;
          OnNotifyDeleteReparsePointHandler d3 = (OnNotifyDeleteReparsePointHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyDeleteReparsePoint, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyDeleteReparsePointHandler d;
        OnNotifyDeleteReparsePointHandler d2 = onNotifyDeleteReparsePoint;
        do {
          d = d2;
          OnNotifyDeleteReparsePointHandler d3 = (OnNotifyDeleteReparsePointHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyDeleteReparsePoint, d3, d);
        }
        while (d2 != d);
      }
    }

    ///<summary>    <p>   This method fires OnNotifyDeleteReparsePoint.  This method should not be called by your 
    /// application or invoked in the class that inherits from this component.</p>
    ///</summary>
    [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireNotifyDeleteReparsePoint(int cparam, nint* param, int* cbparam){
      if (onNotifyDeleteReparsePoint != null) {
        CbfilterNotifyDeleteReparsePointEventArgs e = cbfilterNotifyDeleteReparsePointEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param));
        e._Status = (int)param[1];
        e._ResultCode = (int)param[2];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            this.InvokeEvent(onNotifyDeleteReparsePoint, e);
          } else {
            onNotifyDeleteReparsePoint((object)this, e);
          }
        } catch (Exception ex) {
          cbf220X.FilterException e2 = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyDeleteReparsePoint event handler: " + ex.Message);
          ReportEventError(e2);
          obj.SetEventError(e2);
        }
        param[2] = (nint)e._ResultCode;
        cbfilterNotifyDeleteReparsePointEventArgsPool.Return(e);
      }
    }
    ///<summary>    <p>This event fires when a directory entry has been returned during directory enumeration.</p>
    ///    <p>CBFS Filter will notify you every time a directory enumeration has occurred.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when a directory entry has been returned during directory enumeration.")]
    public event OnNotifyEnumerateDirectoryHandler OnNotifyEnumerateDirectory {
      add {
        OnNotifyEnumerateDirectoryHandler d;
        OnNotifyEnumerateDirectoryHandler d2 = onNotifyEnumerateDirectory;
        do {
          d = d2;
          OnNotifyEnumerateDirectoryHandler d3 = (OnNotifyEnumerateDirectoryHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyEnumerateDirectory, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyEnumerateDirectoryHandler d;
        OnNotifyEnumerateDirectoryHandler d2 = onNotifyEnumerateDirectory;
        do {
          d = d2;
          OnNotifyEnumerateDirectoryHandler d3 = (OnNotifyEnumerateDirectoryHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyEnumerateDirectory, d3, d);
        }
        while (d2 != d);
      }
    }

    ///<summary>    <p>   This method fires OnNotifyEnumerateDirectory.  This method should not be called by your 
    /// application or invoked in the class that inherits from this component.</p>
    ///</summary>
    [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireNotifyEnumerateDirectory(int cparam, nint* param, int* cbparam){
      if (onNotifyEnumerateDirectory != null) {
        CbfilterNotifyEnumerateDirectoryEventArgs e = cbfilterNotifyEnumerateDirectoryEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._DirectoryName = (useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param));
        e._Flags = (int)param[1];
        e._Index = (int)param[2];
        e._FileName = (useUTF8() ? Marshal.PtrToStringAnsi(param[3]) : Marshal.PtrToStringUni(param[3]));
        // Slots 4 through 10 point to 64-bit values rather than holding them directly, so each one
        // is dereferenced. A zero pointer in any of these slots faults the read before a handler
        // runs.
        long m_CreationTime = Marshal.ReadInt64(param[4]);
        // FromFileTimeUtc throws on a negative value, so a negative time is clamped to 0, which
        // yields the FILETIME epoch. For example, -5 becomes 1601-01-01 00:00 UTC instead of an
        // exception.
        if (m_CreationTime < 0) m_CreationTime = 0; e._CreationTime = System.DateTime.FromFileTimeUtc(m_CreationTime);
        long m_LastAccessTime = Marshal.ReadInt64(param[5]);
        if (m_LastAccessTime < 0) m_LastAccessTime = 0; e._LastAccessTime = System.DateTime.FromFileTimeUtc(m_LastAccessTime);
        long m_LastWriteTime = Marshal.ReadInt64(param[6]);
        if (m_LastWriteTime < 0) m_LastWriteTime = 0; e._LastWriteTime = System.DateTime.FromFileTimeUtc(m_LastWriteTime);
        long m_ChangeTime = Marshal.ReadInt64(param[7]);
        if (m_ChangeTime < 0) m_ChangeTime = 0; e._ChangeTime = System.DateTime.FromFileTimeUtc(m_ChangeTime);
        // Sizes and the file id are taken verbatim with no clamping, so a negative value reaches
        // the handler unchanged.
        e._Size = Marshal.ReadInt64(param[8]);
        e._AllocationSize = Marshal.ReadInt64(param[9]);
        e._FileId = Marshal.ReadInt64(param[10]);
        e._Attributes = (int)param[11];
        e._Status = (int)param[12];
        e._ResultCode = (int)param[13];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            this.InvokeEvent(onNotifyEnumerateDirectory, e);
          } else {
            onNotifyEnumerateDirectory((object)this, e);
          }
        } catch (Exception ex) {
          cbf220X.FilterException e2 = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyEnumerateDirectory event handler: " + ex.Message);
          ReportEventError(e2);
          obj.SetEventError(e2);
        }
        // In this layout the result code occupies slot 13, and it is written back to that same
        // slot.
        param[13] = (nint)e._ResultCode;
        cbfilterNotifyEnumerateDirectoryEventArgsPool.Return(e);
      }
    }
    ///<summary>    <p>This event fires when the filter has been attached to a newly mounted filesystem volume.</p>
    ///    <p>CBFS Filter will notify you when your driver have been attached to a filesystem volume.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when the filter has been attached to a newly mounted filesystem volume.")]
    public event OnNotifyFilterAttachToVolumeHandler OnNotifyFilterAttachToVolume {
      add {
        OnNotifyFilterAttachToVolumeHandler d;
        OnNotifyFilterAttachToVolumeHandler d2 = onNotifyFilterAttachToVolume;
        do {
          d = d2;
          OnNotifyFilterAttachToVolumeHandler d3 = (OnNotifyFilterAttachToVolumeHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyFilterAttachToVolume, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyFilterAttachToVolumeHandler d;
        OnNotifyFilterAttachToVolumeHandler d2 = onNotifyFilterAttachToVolume;
        do {
          d = d2;
          OnNotifyFilterAttachToVolumeHandler d3 = (OnNotifyFilterAttachToVolumeHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyFilterAttachToVolume, d3, d);
        }
        while (d2 != d);
      }
    }

    ///<summary>    <p>   This method fires OnNotifyFilterAttachToVolume.  This method should not be called by your 
    /// application or invoked in the class that inherits from this component.</p>
    ///</summary>
    [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireNotifyFilterAttachToVolume(int cparam, nint* param, int* cbparam){
      if (onNotifyFilterAttachToVolume != null) {
        CbfilterNotifyFilterAttachToVolumeEventArgs e = cbfilterNotifyFilterAttachToVolumeEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        // Attach and detach carry only the volume name and the result code, so the result code is
        // in slot 1.
        e._VolumeName = (useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param));
        e._ResultCode = (int)param[1];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            this.InvokeEvent(onNotifyFilterAttachToVolume, e);
          } else {
            onNotifyFilterAttachToVolume((object)this, e);
          }
        } catch (Exception ex) {
          cbf220X.FilterException e2 = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyFilterAttachToVolume event handler: " + ex.Message);
          ReportEventError(e2);
          obj.SetEventError(e2);
        }
        param[1] = (nint)e._ResultCode;
        cbfilterNotifyFilterAttachToVolumeEventArgsPool.Return(e);
      }
    }
    ///<summary>    <p>This event fires when the filter has been detached from a filesystem volume.</p>
    ///    <p>CBFS Filter will notify you when your driver have been detached from a filesystem volume.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when the filter has been detached from a filesystem volume.")]
    public event OnNotifyFilterDetachFromVolumeHandler OnNotifyFilterDetachFromVolume {
      add {
        OnNotifyFilterDetachFromVolumeHandler d;
        OnNotifyFilterDetachFromVolumeHandler d2 = onNotifyFilterDetachFromVolume;
        do {
          d = d2;
          OnNotifyFilterDetachFromVolumeHandler d3 = (OnNotifyFilterDetachFromVolumeHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyFilterDetachFromVolume, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyFilterDetachFromVolumeHandler d;
        OnNotifyFilterDetachFromVolumeHandler d2 = onNotifyFilterDetachFromVolume;
        do {
          d = d2;
          OnNotifyFilterDetachFromVolumeHandler d3 = (OnNotifyFilterDetachFromVolumeHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyFilterDetachFromVolume, d3, d);
        }
        while (d2 != d);
      }
    }

    ///<summary>    <p>   This method fires OnNotifyFilterDetachFromVolume.  This method should not be called by your 
    /// application or invoked in the class that inherits from this component.</p>
    ///</summary>
    [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireNotifyFilterDetachFromVolume(int cparam, nint* param, int* cbparam){
      if (onNotifyFilterDetachFromVolume != null) {
        CbfilterNotifyFilterDetachFromVolumeEventArgs e = cbfilterNotifyFilterDetachFromVolumeEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._VolumeName = (useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param));
        e._ResultCode = (int)param[1];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            this.InvokeEvent(onNotifyFilterDetachFromVolume, e);
          } else {
            onNotifyFilterDetachFromVolume((object)this, e);
          }
        } catch (Exception ex) {
          cbf220X.FilterException e2 = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyFilterDetachFromVolume event handler: " + ex.Message);
          ReportEventError(e2);
          obj.SetEventError(e2);
        }
        param[1] = (nint)e._ResultCode;
        cbfilterNotifyFilterDetachFromVolumeEventArgsPool.Return(e);
      }
    }
    ///<summary>    <p>This event fires when an IRP_MJ_FILE_SYSTEM_CONTROL operation has occurred.</p>
    ///    <p>CBFS Filter will notify you every time a file system control operation has occurred.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when an IRP_MJ_FILE_SYSTEM_CONTROL operation has occurred.")]
    public event OnNotifyFsctlHandler OnNotifyFsctl {
      add {
        OnNotifyFsctlHandler d;
        OnNotifyFsctlHandler d2 = onNotifyFsctl;
        do {
          d = d2;
          OnNotifyFsctlHandler d3 = (OnNotifyFsctlHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyFsctl, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyFsctlHandler d;
        OnNotifyFsctlHandler d2 = onNotifyFsctl;
        do {
          d = d2;
          OnNotifyFsctlHandler d3 = (OnNotifyFsctlHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyFsctl, d3, d);
        }
        while (d2 != d);
      }
    }

    ///<summary>    <p>   This method fires OnNotifyFsctl.  This method should not be called by your 
    /// application or invoked in the class that inherits from this component.</p>
    ///</summary>
    [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireNotifyFsctl(int cparam, nint* param, int* cbparam){
      if (onNotifyFsctl != null) {
        CbfilterNotifyFsctlEventArgs e = cbfilterNotifyFsctlEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param));
        e._FsControlCode = (int)param[1];
        // The buffer pointers are wrapped without copying. Their lengths and valid-byte counts
        // come from separate slots, and any access through them has to stay within those counts
        // while the native call is in progress.
        e._InBuffer = (((long)param[2]) == 0) ? System.IntPtr.Zero : new System.IntPtr((long)param[2]);
        e._InBufferLength = (int)param[3];
        e._InBufferValidBytes = (int)param[4];
        e._OutBuffer = (((long)param[5]) == 0) ? System.IntPtr.Zero : new System.IntPtr((long)param[5]);
        e._OutBufferLength = (int)param[6];
        // The valid-byte counts are read in but never written back. Only the result code in slot 9
        // returns to the native caller.
        e._OutBufferValidBytes = (int)param[7];
        e._Status = (int)param[8];
        e._ResultCode = (int)param[9];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            this.InvokeEvent(onNotifyFsctl, e);
          } else {
            onNotifyFsctl((object)this, e);
          }
        } catch (Exception ex) {
          cbf220X.FilterException e2 = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyFsctl event handler: " + ex.Message);
          ReportEventError(e2);
          obj.SetEventError(e2);
        }
        param[9] = (nint)e._ResultCode;
        cbfilterNotifyFsctlEventArgsPool.Return(e);
      }
    }
    ///<summary>    <p>This event fires when a file or directory's security attributes have been retrieved.</p>
    ///    <p>CBFS Filter will notify you every time a file or directory's security attributes have been retrieved.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when a file or directory's security attributes have been retrieved.")]
    public event OnNotifyGetFileSecurityHandler OnNotifyGetFileSecurity {
      add {
        OnNotifyGetFileSecurityHandler d;
        OnNotifyGetFileSecurityHandler d2 = onNotifyGetFileSecurity;
        do {
          d = d2;
          OnNotifyGetFileSecurityHandler d3 = (OnNotifyGetFileSecurityHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyGetFileSecurity, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyGetFileSecurityHandler d;
        OnNotifyGetFileSecurityHandler d2 = onNotifyGetFileSecurity;
        do {
          d = d2;
          OnNotifyGetFileSecurityHandler d3 = (OnNotifyGetFileSecurityHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyGetFileSecurity, d3, d);
        }
        while (d2 != d);
      }
    }

    ///<summary>    <p>   This method fires OnNotifyGetFileSecurity.  This method should not be called by your 
    /// application or invoked in the class that inherits from this component.</p>
    ///</summary>
    [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireNotifyGetFileSecurity(int cparam, nint* param, int* cbparam){
      if (onNotifyGetFileSecurity != null) {
        CbfilterNotifyGetFileSecurityEventArgs e = cbfilterNotifyGetFileSecurityEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param));
        e._SecurityInformation = (int)param[1];
        // The descriptor pointer in slot 2 follows the same rule: zero becomes IntPtr.Zero, and
        // the buffer is used in place rather than copied.
        e._SecurityDescriptor = (((long)param[2]) == 0) ? System.IntPtr.Zero : new System.IntPtr((long)param[2]);
        e._Length = (int)param[3];
        e._Status = (int)param[4];
        e._ResultCode = (int)param[5];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            this.InvokeEvent(onNotifyGetFileSecurity, e);
          } else {
            onNotifyGetFileSecurity((object)this, e);
          }
        } catch (Exception ex) {
          cbf220X.FilterException e2 = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyGetFileSecurity event handler: " + ex.Message);
          ReportEventError(e2);
          obj.SetEventError(e2);
        }
        param[5] = (nint)e._ResultCode;
        cbfilterNotifyGetFileSecurityEventArgsPool.Return(e);
      }
    }
    ///<summary>    <p>This event fires when a file's size information has been retrieved.</p>
    ///    <p>CBFS Filter will notify you every time a file's size information has been retrieved by the filesystem.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when a file's size information has been retrieved.")]
    public event OnNotifyGetFileSizesHandler OnNotifyGetFileSizes {
      add {
        OnNotifyGetFileSizesHandler d;
        OnNotifyGetFileSizesHandler d2 = onNotifyGetFileSizes;
        do {
          d = d2;
          OnNotifyGetFileSizesHandler d3 = (OnNotifyGetFileSizesHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyGetFileSizes, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyGetFileSizesHandler d;
        OnNotifyGetFileSizesHandler d2 = onNotifyGetFileSizes;
        do {
          d = d2;
          OnNotifyGetFileSizesHandler d3 = (OnNotifyGetFileSizesHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyGetFileSizes, d3, d);
        }
        while (d2 != d);
      }
    }

    ///<summary>    <p>   This method fires OnNotifyGetFileSizes.  This method should not be called by your 
    /// application or invoked in the class that inherits from this component.</p>
    ///</summary>
    [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireNotifyGetFileSizes(int cparam, nint* param, int* cbparam){
      if (onNotifyGetFileSizes != null) {
        CbfilterNotifyGetFileSizesEventArgs e = cbfilterNotifyGetFileSizesEventArgsPool.Take();
        e.Charset = obj.GetCharset();
        e._FileName = (useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param));
        // Slots 1 and 2 are pointers to 64-bit sizes and are dereferenced. The size values are
        // reported but not written back after the handler runs.
        e._Size = Marshal.ReadInt64(param[1]);
        e._AllocationSize = Marshal.ReadInt64(param[2]);
        e._Status = (int)param[3];
        e._ResultCode = (int)param[4];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            this.InvokeEvent(onNotifyGetFileSizes, e);
          } else {
            onNotifyGetFileSizes((object)this, e);
          }
        } catch (Exception ex) {
          cbf220X.FilterException e2 = new cbf220X.FilterException(ex, -1, "An unhandled error occurred in the NotifyGetFileSizes event handler: " + ex.Message);
          ReportEventError(e2);
          obj.SetEventError(e2);
        }
        param[4] = (nint)e._ResultCode;
        cbfilterNotifyGetFileSizesEventArgsPool.Return(e);
      }
    }
    ///<summary>    <p>This event fires when a file or directory's reparse point information has been retrieved.</p>
    ///    <p>CBFS Filter will notify you every time a file or directory's reparse point information has been retrieved by the filesystem.</p>
    ///</summary>
    [System.ComponentModel.Description("This event fires when a file or directory's reparse point information has been retrieved.")]
    public event OnNotifyGetReparsePointHandler OnNotifyGetReparsePoint {
      add {
        OnNotifyGetReparsePointHandler d;
        // Same compare-and-swap pattern as the other events, applied to the reparse-point query
        // handler field.
        OnNotifyGetReparsePointHandler d2 = onNotifyGetReparsePoint;
        do {
          d = d2;
          OnNotifyGetReparsePointHandler d3 = (OnNotifyGetReparsePointHandler)Delegate.Combine(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyGetReparsePoint, d3, d);
        }
        while (d2 != d);
      }
      remove {
        OnNotifyGetReparsePointHandler d;
        OnNotifyGetReparsePointHandler d2 = onNotifyGetReparsePoint;
        do {
          d = d2;
          OnNotifyGetReparsePointHandler d3 = (OnNotifyGetReparsePointHandler)Delegate.Remove(d, value);
          d2 = System.Threading.Interlocked.CompareExchange(ref onNotifyGetReparsePoint, d3, d);
        }
        while (d2 != d);
      }
    }
  }
}

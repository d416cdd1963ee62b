/*
 * Bridges nine native filter notifications to .NET events. Each notification fires before an
 * operation: directory enumeration, volume attach, FSCTL or IOCTL handling, security or
 * reparse-point reads, byte-range locks, file opens and extended-attribute queries. Each event
 * keeps its delegate list in a private field, updated by a lock-free compare-and-swap loop. The
 * matching Fire method receives an array of pointer-sized slots, copies them into a pooled
 * event-args object, runs the handlers, then writes the editable fields back into the same slots
 * so the caller sees the handlers' changes. Handler exceptions are caught, wrapped and recorded
 * rather than propagating out of the Fire method.
 */
namespace callback.CydaVik {
using cbf220X;
using ICbf = cbf220X.IFilterEvents;
using CBFilterException = cbf220X.FilterException;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;

public partial class Cbfilter : Component, ICbf {

  /// <summary>
  ///  This event fires when an enumeration request is sent by the OS.
  /// </summary>
  [Description("This event fires when an enumeration request is sent by the OS.")]
  public event OnBeforeEnumerateDirectoryHandler OnBeforeEnumerateDirectory {
    // Lock-free subscribe: snapshot the field, build a combined delegate from the snapshot, and
    // publish it only if the field still holds that snapshot. CompareExchange returns what the
    // field held, so a mismatch means another thread changed it, and the loop retries from that
    // newer value. Example: threads adding A and B to an empty field both snapshot null. A wins
    // and stores A. B's exchange returns A instead of null, so B retries and stores A+B, and
    // neither handler is lost.
    add { OnBeforeEnumerateDirectoryHandler handler = onBeforeEnumerateDirectory;
      OnBeforeEnumerateDirectoryHandler newHandler;
      do {
        newHandler = handler;
        // Delegate.Combine with a null snapshot yields value itself, so the first subscriber
        // becomes the whole list.
        OnBeforeEnumerateDirectoryHandler eventHandler = (OnBeforeEnumerateDirectoryHandler)Delegate.Combine((OnBeforeEnumerateDirectoryHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeEnumerateDirectoryHandler>(ref onBeforeEnumerateDirectory, eventHandler, newHandler);
      } while (handler != newHandler); 
    }
    // Removal uses the same retry loop. Delegate.Remove returns the list unchanged when value is
    // not in it, and null when the last handler goes, which makes FireBeforeEnumerateDirectory
    // skip all of its work.
    remove { OnBeforeEnumerateDirectoryHandler handler = onBeforeEnumerateDirectory;
      OnBeforeEnumerateDirectoryHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeEnumerateDirectoryHandler eventHandler = (OnBeforeEnumerateDirectoryHandler)Delegate.Remove((OnBeforeEnumerateDirectoryHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeEnumerateDirectoryHandler>(ref onBeforeEnumerateDirectory, eventHandler, newHandler);
      } while (handler != newHandler);
    }
  }

  /// <summary>
  ///  For internal use only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public unsafe void FireBeforeEnumerateDirectory(int cparam, IntPtr* param, int* cbparam) {

    // With no subscribers nothing is read or written back, so every slot keeps exactly what the
    // caller put in it.
    if (onBeforeEnumerateDirectory != null) {
      // The args object is taken from a per-event pool and refilled from the slots below, then
      // handed back at the end of the method.
      CbfilterBeforeEnumerateDirectoryEventArgs e = cbfilterBeforeEnumerateDirectoryEventArgsPool.Take();
      e.Charset = obj.GetCharset();
      // Slot 0 points to the directory name. useUTF8() selects PtrToStringAnsi for narrow
      // characters or PtrToStringUni for UTF-16, and a zero pointer yields a null string with
      // either call.
      e._DirectoryName = useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param);
      // Integer inputs travel directly in a pointer-sized slot and are narrowed to int here.
      e._Flags = (int)param[0 + 1];
      e._Mask = useUTF8() ? Marshal.PtrToStringAnsi(param[0 + 2]) : Marshal.PtrToStringUni(param[0 + 2]);
      e._Index = (int)param[0 + 3];
      // Slots 4 to 6 carry context values that are handed to the handlers and copied back
      // afterwards, so a handler can replace them and the caller receives the new values.
      e._DirectoryContext = param[0 + 4];
      e._HandleContext = param[0 + 5];
      e._EnumerationContext = param[0 + 6];
      // Booleans travel as pointer values: any nonzero slot reads as true.
      e._ProcessRequest = param[0 + 7] != IntPtr.Zero;
      e._ResultCode = (int)param[0 + 8];

      try {
        // When an invoker is set and is not the current SynchronizationContext, the handlers run
        // through InvokeEvent. Otherwise they are called directly on the calling thread, which
        // also covers calls that already arrive on the invoker's context.
        if (invoker != null && invoker != SynchronizationContext.Current)
          InvokeEvent(onBeforeEnumerateDirectory, e);
        else onBeforeEnumerateDirectory(this, e);
      }
      catch(Exception ex) {
        // Any exception from a handler is wrapped with code -1 and the handler's message, passed
        // to ReportEventError, and then recorded on obj. It is not rethrown, so the write-back
        // below still runs with whatever the handlers set before failing.
        CBFilterException cbe = new CBFilterException(ex, -1, "An unhandled error occurred in the BeforeEnumerateDirectory event handler: " + ex.Message);
        ReportEventError(cbe);
        obj.SetEventError(cbe);
      }

      // Only the slots a handler may change are written back. The directory name, flags, mask and
      // index in slots 0 to 3 are input only and stay as the caller sent them.
      param[0 + 4] = e._DirectoryContext;
      param[0 + 5] = e._HandleContext;
      param[0 + 6] = e._EnumerationContext;
      // Example: a handler that sets ProcessRequest to false leaves 0 in slot 7, while leaving it
      // true stores 1, even if the caller passed some other nonzero value.
      param[0 + 7] = e._ProcessRequest ? new IntPtr(1) : IntPtr.Zero;
      // The int result code is widened to a pointer-sized value, and negative codes stay negative
      // because the IntPtr conversion sign-extends.
      param[0 + 8] = (IntPtr)e._ResultCode;

      // Returning e comes last, so all of its fields have been copied back before the pool can
      // hand it out again.
      cbfilterBeforeEnumerateDirectoryEventArgsPool.Return(e);
    }
  }
  /// <summary>
  ///  This event fires before the filter attaches to a newly mounted filesystem volume.
  /// </summary>
  [Description("This event fires before the filter attaches to a newly mounted filesystem volume.")]
  public event OnBeforeFilterAttachToVolumeHandler OnBeforeFilterAttachToVolume {
    // Same compare-and-swap subscription as OnBeforeEnumerateDirectory: the loop ends only when
    // the exchange finds the field still equal to the snapshot the new list was built from.
    add { OnBeforeFilterAttachToVolumeHandler handler = onBeforeFilterAttachToVolume;
      OnBeforeFilterAttachToVolumeHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeFilterAttachToVolumeHandler eventHandler = (OnBeforeFilterAttachToVolumeHandler)Delegate.Combine((OnBeforeFilterAttachToVolumeHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeFilterAttachToVolumeHandler>(ref onBeforeFilterAttachToVolume, eventHandler, newHandler);
      } while (handler != newHandler); 
    }
    // Removal retries the same way, and removing a handler that was never added leaves the list as
    // it was.
    remove { OnBeforeFilterAttachToVolumeHandler handler = onBeforeFilterAttachToVolume;
      OnBeforeFilterAttachToVolumeHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeFilterAttachToVolumeHandler eventHandler = (OnBeforeFilterAttachToVolumeHandler)Delegate.Remove((OnBeforeFilterAttachToVolumeHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeFilterAttachToVolumeHandler>(ref onBeforeFilterAttachToVolume, eventHandler, newHandler);
      } while (handler != newHandler);
    }
  }

  /// <summary>
  ///  For internal use only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public unsafe void FireBeforeFilterAttachToVolume(int cparam, IntPtr* param, int* cbparam) {

    // With no handlers, SkipVolume and the result code reach the caller untouched.
    if (onBeforeFilterAttachToVolume != null) {
      CbfilterBeforeFilterAttachToVolumeEventArgs e = cbfilterBeforeFilterAttachToVolumeEventArgsPool.Take();
      e.Charset = obj.GetCharset();
      // Slot 0 is the volume name, slot 1 the SkipVolume flag and slot 2 the result code.
      e._VolumeName = useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param);
      e._SkipVolume = param[0 + 1] != IntPtr.Zero;
      e._ResultCode = (int)param[0 + 2];

      try {
        // Same dispatch rule as the other events: InvokeEvent only when an invoker is set and
        // differs from the current context.
        if (invoker != null && invoker != SynchronizationContext.Current)
          InvokeEvent(onBeforeFilterAttachToVolume, e);
        else onBeforeFilterAttachToVolume(this, e);
      }
      catch(Exception ex) {
        CBFilterException cbe = new CBFilterException(ex, -1, "An unhandled error occurred in the BeforeFilterAttachToVolume event handler: " + ex.Message);
        ReportEventError(cbe);
        obj.SetEventError(cbe);
      }

      // The volume name is not written back, and SkipVolume returns as exactly 1 or 0. Example: a
      // handler that sets SkipVolume on a call arriving with slot 1 at zero turns slot 1 into 1.
      param[0 + 1] = e._SkipVolume ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 2] = (IntPtr)e._ResultCode;

      cbfilterBeforeFilterAttachToVolumeEventArgsPool.Return(e);
    }
  }
  /// <summary>
  ///  This event fires before an IRP_MJ_FILE_SYSTEM_CONTROL request is processed.
  /// </summary>
  [Description("This event fires before an IRP_MJ_FILE_SYSTEM_CONTROL request is processed.")]
  public event OnBeforeFsctlHandler OnBeforeFsctl {
    // Same lock-free add loop, here for the FSCTL handler list.
    add { OnBeforeFsctlHandler handler = onBeforeFsctl;
      OnBeforeFsctlHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeFsctlHandler eventHandler = (OnBeforeFsctlHandler)Delegate.Combine((OnBeforeFsctlHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeFsctlHandler>(ref onBeforeFsctl, eventHandler, newHandler);
      } while (handler != newHandler); 
    }
    // Same lock-free remove loop. When the last handler goes the field becomes null and
    // FireBeforeFsctl does nothing.
    remove { OnBeforeFsctlHandler handler = onBeforeFsctl;
      OnBeforeFsctlHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeFsctlHandler eventHandler = (OnBeforeFsctlHandler)Delegate.Remove((OnBeforeFsctlHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeFsctlHandler>(ref onBeforeFsctl, eventHandler, newHandler);
      } while (handler != newHandler);
    }
  }

  /// <summary>
  ///  For internal use only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public unsafe void FireBeforeFsctl(int cparam, IntPtr* param, int* cbparam) {

    if (onBeforeFsctl != null) {
      CbfilterBeforeFsctlEventArgs e = cbfilterBeforeFsctlEventArgsPool.Take();
      e.Charset = obj.GetCharset();
      // Slot 0 is the file name, and slot 1 carries the control code as a plain integer.
      e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param);
      e._FsControlCode = (int)param[0 + 1];
      // Buffer pointers are rebuilt through a 64-bit value, and a zero slot becomes IntPtr.Zero,
      // so a handler has to test for IntPtr.Zero before touching either buffer.
      e._InBuffer = (Int64)param[0 + 2] == 0 ? IntPtr.Zero : new IntPtr((Int64)param[0 + 2]);
      // Each buffer comes with two sizes: its length (slots 3 and 6) and the count of valid bytes
      // (slots 4 and 7).
      e._InBufferLength = (int)param[0 + 3];
      e._InBufferValidBytes = (int)param[0 + 4];
      e._OutBuffer = (Int64)param[0 + 5] == 0 ? IntPtr.Zero : new IntPtr((Int64)param[0 + 5]);
      e._OutBufferLength = (int)param[0 + 6];
      e._OutBufferValidBytes = (int)param[0 + 7];
      // File and handle contexts in slots 8 and 9 go to the handlers and return afterwards.
      e._FileContext = param[0 + 8];
      e._HandleContext = param[0 + 9];
      e._ProcessRequest = param[0 + 10] != IntPtr.Zero;
      e._ResultCode = (int)param[0 + 11];

      try {
        if (invoker != null && invoker != SynchronizationContext.Current)
          InvokeEvent(onBeforeFsctl, e);
        else onBeforeFsctl(this, e);
      }
      catch(Exception ex) {
        // The event name in the message is the only difference from the other Fire methods' error
        // handling.
        CBFilterException cbe = new CBFilterException(ex, -1, "An unhandled error occurred in the BeforeFsctl event handler: " + ex.Message);
        ReportEventError(cbe);
        obj.SetEventError(cbe);
      }

      // The buffer pointers and their lengths go back unchanged, and only the valid-byte counts
      // are returned. A handler that writes into OutBuffer therefore tells the caller how much it
      // wrote through OutBufferValidBytes.
      param[0 + 4] = (IntPtr)e._InBufferValidBytes;
      param[0 + 7] = (IntPtr)e._OutBufferValidBytes;
      param[0 + 8] = e._FileContext;
      param[0 + 9] = e._HandleContext;
      param[0 + 10] = e._ProcessRequest ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 11] = (IntPtr)e._ResultCode;

      cbfilterBeforeFsctlEventArgsPool.Return(e);
    }
  }
  /// <summary>
  ///  This event fires before a file or directory's security attributes are retrieved.
  /// </summary>
  [Description("This event fires before a file or directory's security attributes are retrieved.")]
  public event OnBeforeGetFileSecurityHandler OnBeforeGetFileSecurity {
    // Same compare-and-swap add loop for the security-read handlers.
    add { OnBeforeGetFileSecurityHandler handler = onBeforeGetFileSecurity;
      OnBeforeGetFileSecurityHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeGetFileSecurityHandler eventHandler = (OnBeforeGetFileSecurityHandler)Delegate.Combine((OnBeforeGetFileSecurityHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeGetFileSecurityHandler>(ref onBeforeGetFileSecurity, eventHandler, newHandler);
      } while (handler != newHandler); 
    }
    // Same compare-and-swap remove loop for the security-read handlers.
    remove { OnBeforeGetFileSecurityHandler handler = onBeforeGetFileSecurity;
      OnBeforeGetFileSecurityHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeGetFileSecurityHandler eventHandler = (OnBeforeGetFileSecurityHandler)Delegate.Remove((OnBeforeGetFileSecurityHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeGetFileSecurityHandler>(ref onBeforeGetFileSecurity, eventHandler, newHandler);
      } while (handler != newHandler);
    }
  }

  /// <summary>
  ///  For internal use only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public unsafe void FireBeforeGetFileSecurity(int cparam, IntPtr* param, int* cbparam) {

    if (onBeforeGetFileSecurity != null) {
      CbfilterBeforeGetFileSecurityEventArgs e = cbfilterBeforeGetFileSecurityEventArgsPool.Take();
      e.Charset = obj.GetCharset();
      // Slot 1 is the SecurityInformation value and slot 2 the descriptor pointer, whose capacity
      // arrives as Length in slot 3.
      e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param);
      e._SecurityInformation = (int)param[0 + 1];
      // A zero descriptor pointer becomes IntPtr.Zero, so handlers check for it before reading or
      // writing the descriptor.
      e._SecurityDescriptor = (Int64)param[0 + 2] == 0 ? IntPtr.Zero : new IntPtr((Int64)param[0 + 2]);
      e._Length = (int)param[0 + 3];
      // LengthNeeded in slot 4 is read as input as well as returned below.
      e._LengthNeeded = (int)param[0 + 4];
      e._FileContext = param[0 + 5];
      e._HandleContext = param[0 + 6];
      e._ProcessRequest = param[0 + 7] != IntPtr.Zero;
      e._ResultCode = (int)param[0 + 8];

      try {
        if (invoker != null && invoker != SynchronizationContext.Current)
          InvokeEvent(onBeforeGetFileSecurity, e);
        else onBeforeGetFileSecurity(this, e);
      }
      catch(Exception ex) {
        CBFilterException cbe = new CBFilterException(ex, -1, "An unhandled error occurred in the BeforeGetFileSecurity event handler: " + ex.Message);
        ReportEventError(cbe);
        obj.SetEventError(cbe);
      }

      // LengthNeeded is the only size slot copied back. SecurityInformation, the descriptor
      // pointer and Length keep the caller's values.
      param[0 + 4] = (IntPtr)e._LengthNeeded;
      param[0 + 5] = e._FileContext;
      param[0 + 6] = e._HandleContext;
      param[0 + 7] = e._ProcessRequest ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 8] = (IntPtr)e._ResultCode;

      cbfilterBeforeGetFileSecurityEventArgsPool.Return(e);
    }
  }
  /// <summary>
  ///  This event fires when the OS wants to read a reparse point for a file or directory.
  /// </summary>
  [Description("This event fires when the OS wants to read a reparse point for a file or directory.")]
  public event OnBeforeGetReparsePointHandler OnBeforeGetReparsePoint {
    // Same compare-and-swap add loop for the reparse-point handlers.
    add { OnBeforeGetReparsePointHandler handler = onBeforeGetReparsePoint;
      OnBeforeGetReparsePointHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeGetReparsePointHandler eventHandler = (OnBeforeGetReparsePointHandler)Delegate.Combine((OnBeforeGetReparsePointHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeGetReparsePointHandler>(ref onBeforeGetReparsePoint, eventHandler, newHandler);
      } while (handler != newHandler); 
    }
    // Same compare-and-swap remove loop for the reparse-point handlers.
    remove { OnBeforeGetReparsePointHandler handler = onBeforeGetReparsePoint;
      OnBeforeGetReparsePointHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeGetReparsePointHandler eventHandler = (OnBeforeGetReparsePointHandler)Delegate.Remove((OnBeforeGetReparsePointHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeGetReparsePointHandler>(ref onBeforeGetReparsePoint, eventHandler, newHandler);
      } while (handler != newHandler);
    }
  }

  /// <summary>
  ///  For internal use only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public unsafe void FireBeforeGetReparsePoint(int cparam, IntPtr* param, int* cbparam) {

    if (onBeforeGetReparsePoint != null) {
      CbfilterBeforeGetReparsePointEventArgs e = cbfilterBeforeGetReparsePointEventArgsPool.Take();
      e.Charset = obj.GetCharset();
      // Slot 0 is the file name, slot 1 the reparse buffer pointer and slot 2 its length.
      e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param);
      // A zero buffer pointer is passed on as IntPtr.Zero.
      e._ReparseBuffer = (Int64)param[0 + 1] == 0 ? IntPtr.Zero : new IntPtr((Int64)param[0 + 1]);
      e._ReparseBufferLength = (int)param[0 + 2];
      e._FileContext = param[0 + 3];
      e._HandleContext = param[0 + 4];
      e._ProcessRequest = param[0 + 5] != IntPtr.Zero;
      e._ResultCode = (int)param[0 + 6];

      try {
        if (invoker != null && invoker != SynchronizationContext.Current)
          InvokeEvent(onBeforeGetReparsePoint, e);
        else onBeforeGetReparsePoint(this, e);
      }
      catch(Exception ex) {
        CBFilterException cbe = new CBFilterException(ex, -1, "An unhandled error occurred in the BeforeGetReparsePoint event handler: " + ex.Message);
        ReportEventError(cbe);
        obj.SetEventError(cbe);
      }

      // Unlike the security descriptor's Length, the reparse buffer length is written back, so a
      // handler can change the length the caller sees while the buffer pointer in slot 1 stays
      // fixed.
      param[0 + 2] = (IntPtr)e._ReparseBufferLength;
      param[0 + 3] = e._FileContext;
      param[0 + 4] = e._HandleContext;
      param[0 + 5] = e._ProcessRequest ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 6] = (IntPtr)e._ResultCode;

      cbfilterBeforeGetReparsePointEventArgsPool.Return(e);
    }
  }
  /// <summary>
  ///  This event fires before an IRP_MJ_DEVICE_CONTROL request is processed.
  /// </summary>
  [Description("This event fires before an IRP_MJ_DEVICE_CONTROL request is processed.")]
  public event OnBeforeIoctlHandler OnBeforeIoctl {
    // Same compare-and-swap add loop for the IOCTL handler list.
    add { OnBeforeIoctlHandler handler = onBeforeIoctl;
      OnBeforeIoctlHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeIoctlHandler eventHandler = (OnBeforeIoctlHandler)Delegate.Combine((OnBeforeIoctlHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeIoctlHandler>(ref onBeforeIoctl, eventHandler, newHandler);
      } while (handler != newHandler); 
    }
    // Same compare-and-swap remove loop for the IOCTL handler list.
    remove { OnBeforeIoctlHandler handler = onBeforeIoctl;
      OnBeforeIoctlHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeIoctlHandler eventHandler = (OnBeforeIoctlHandler)Delegate.Remove((OnBeforeIoctlHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeIoctlHandler>(ref onBeforeIoctl, eventHandler, newHandler);
      } while (handler != newHandler);
    }
  }

  /// <summary>
  ///  For internal use only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public unsafe void FireBeforeIoctl(int cparam, IntPtr* param, int* cbparam) {

    if (onBeforeIoctl != null) {
      CbfilterBeforeIoctlEventArgs e = cbfilterBeforeIoctlEventArgsPool.Take();
      e.Charset = obj.GetCharset();
      e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param);
      // Slot layout matches FireBeforeFsctl, with the I/O control code in slot 1, buffers in slots
      // 2 to 7, contexts in 8 and 9, and the flag and result in 10 and 11.
      e._IoControlCode = (int)param[0 + 1];
      // A zero input or output buffer slot becomes IntPtr.Zero.
      e._InBuffer = (Int64)param[0 + 2] == 0 ? IntPtr.Zero : new IntPtr((Int64)param[0 + 2]);
      e._InBufferLength = (int)param[0 + 3];
      e._InBufferValidBytes = (int)param[0 + 4];
      e._OutBuffer = (Int64)param[0 + 5] == 0 ? IntPtr.Zero : new IntPtr((Int64)param[0 + 5]);
      e._OutBufferLength = (int)param[0 + 6];
      e._OutBufferValidBytes = (int)param[0 + 7];
      e._FileContext = param[0 + 8];
      e._HandleContext = param[0 + 9];
      e._ProcessRequest = param[0 + 10] != IntPtr.Zero;
      e._ResultCode = (int)param[0 + 11];

      try {
        if (invoker != null && invoker != SynchronizationContext.Current)
          InvokeEvent(onBeforeIoctl, e);
        else onBeforeIoctl(this, e);
      }
      catch(Exception ex) {
        CBFilterException cbe = new CBFilterException(ex, -1, "An unhandled error occurred in the BeforeIoctl event handler: " + ex.Message);
        ReportEventError(cbe);
        obj.SetEventError(cbe);
      }

      // As in FireBeforeFsctl, only the valid-byte counts, contexts, flag and result code go back,
      // while the buffer pointers and lengths stay as sent.
      param[0 + 4] = (IntPtr)e._InBufferValidBytes;
      param[0 + 7] = (IntPtr)e._OutBufferValidBytes;
      param[0 + 8] = e._FileContext;
      param[0 + 9] = e._HandleContext;
      param[0 + 10] = e._ProcessRequest ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 11] = (IntPtr)e._ResultCode;

      cbfilterBeforeIoctlEventArgsPool.Return(e);
    }
  }
  /// <summary>
  ///  This event fires before a range of bytes in a file is locked.
  /// </summary>
  [Description("This event fires before a range of bytes in a file is locked.")]
  public event OnBeforeLockHandler OnBeforeLock {
    // Same compare-and-swap add loop for the byte-range lock handlers.
    add { OnBeforeLockHandler handler = onBeforeLock;
      OnBeforeLockHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeLockHandler eventHandler = (OnBeforeLockHandler)Delegate.Combine((OnBeforeLockHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeLockHandler>(ref onBeforeLock, eventHandler, newHandler);
      } while (handler != newHandler); 
    }
    // Same compare-and-swap remove loop for the byte-range lock handlers.
    remove { OnBeforeLockHandler handler = onBeforeLock;
      OnBeforeLockHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeLockHandler eventHandler = (OnBeforeLockHandler)Delegate.Remove((OnBeforeLockHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeLockHandler>(ref onBeforeLock, eventHandler, newHandler);
      } while (handler != newHandler);
    }
  }

  /// <summary>
  ///  For internal use only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public unsafe void FireBeforeLock(int cparam, IntPtr* param, int* cbparam) {

    if (onBeforeLock != null) {
      CbfilterBeforeLockEventArgs e = cbfilterBeforeLockEventArgsPool.Take();
      e.Charset = obj.GetCharset();
      e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param);
      // Slots 1 to 3 hold pointers to 64-bit values rather than the values themselves. Offset,
      // length and key are read with Marshal.ReadInt64, so they keep all 64 bits even in a 32-bit
      // process, where a slot is only 4 bytes wide.
      e._Offset = Marshal.ReadInt64(param[0 + 1]);
      e._Length = Marshal.ReadInt64(param[0 + 2]);
      e._Key = Marshal.ReadInt64(param[0 + 3]);
      // FailImmediately and ExclusiveLock are nonzero-means-true flags in slots 4 and 5.
      e._FailImmediately = param[0 + 4] != IntPtr.Zero;
      e._ExclusiveLock = param[0 + 5] != IntPtr.Zero;
      e._FileContext = param[0 + 6];
      e._HandleContext = param[0 + 7];
      e._ProcessRequest = param[0 + 8] != IntPtr.Zero;
      e._ResultCode = (int)param[0 + 9];

      try {
        if (invoker != null && invoker != SynchronizationContext.Current)
          InvokeEvent(onBeforeLock, e);
        else onBeforeLock(this, e);
      }
      catch(Exception ex) {
        CBFilterException cbe = new CBFilterException(ex, -1, "An unhandled error occurred in the BeforeLock event handler: " + ex.Message);
        ReportEventError(cbe);
        obj.SetEventError(cbe);
      }

      // Offset and Length are written back through the same pointers, so the caller's storage
      // changes in place. The key that slot 3 points to is never written.
      Marshal.WriteInt64(param[0 + 1], e._Offset);
      Marshal.WriteInt64(param[0 + 2], e._Length);
      // Both lock flags return as 1 or 0, so a handler can turn an exclusive lock request into a
      // shared one or change whether it fails immediately.
      param[0 + 4] = e._FailImmediately ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 5] = e._ExclusiveLock ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 6] = e._FileContext;
      param[0 + 7] = e._HandleContext;
      param[0 + 8] = e._ProcessRequest ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 9] = (IntPtr)e._ResultCode;

      cbfilterBeforeLockEventArgsPool.Return(e);
    }
  }
  /// <summary>
  ///  This event fires before a file or directory is opened.
  /// </summary>
  [Description("This event fires before a file or directory is opened.")]
  public event OnBeforeOpenFileHandler OnBeforeOpenFile {
    // Same compare-and-swap add loop for the file-open handlers.
    add { OnBeforeOpenFileHandler handler = onBeforeOpenFile;
      OnBeforeOpenFileHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeOpenFileHandler eventHandler = (OnBeforeOpenFileHandler)Delegate.Combine((OnBeforeOpenFileHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeOpenFileHandler>(ref onBeforeOpenFile, eventHandler, newHandler);
      } while (handler != newHandler); 
    }
    // Same compare-and-swap remove loop for the file-open handlers.
    remove { OnBeforeOpenFileHandler handler = onBeforeOpenFile;
      OnBeforeOpenFileHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeOpenFileHandler eventHandler = (OnBeforeOpenFileHandler)Delegate.Remove((OnBeforeOpenFileHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeOpenFileHandler>(ref onBeforeOpenFile, eventHandler, newHandler);
      } while (handler != newHandler);
    }
  }

  /// <summary>
  ///  For internal use only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public unsafe void FireBeforeOpenFile(int cparam, IntPtr* param, int* cbparam) {

    if (onBeforeOpenFile != null) {
      CbfilterBeforeOpenFileEventArgs e = cbfilterBeforeOpenFileEventArgsPool.Take();
      e.Charset = obj.GetCharset();
      // Slot 0 is the file name being opened, and slot 1 the attributes it already has.
      e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param);
      e._ExistingAttributes = (int)param[0 + 1];
      e._Isolate = param[0 + 2] != IntPtr.Zero;
      // Slot 3 points to a caller-owned buffer holding the backend file name, decoded with the
      // same charset rule as the file name.
      e._BackendFileName = useUTF8() ? Marshal.PtrToStringAnsi(param[0 + 3]) : Marshal.PtrToStringUni(param[0 + 3]);
      // Slots 4 to 8 carry access, attributes, share mode, options and create disposition as plain
      // integers.
      e._DesiredAccess = (int)param[0 + 4];
      e._Attributes = (int)param[0 + 5];
      e._ShareMode = (int)param[0 + 6];
      e._Options = (int)param[0 + 7];
      e._CreateDisposition = (int)param[0 + 8];
      // A zero security descriptor slot becomes IntPtr.Zero, and its length is in slot 10.
      e._SecurityDescriptor = (Int64)param[0 + 9] == 0 ? IntPtr.Zero : new IntPtr((Int64)param[0 + 9]);
      e._Length = (int)param[0 + 10];
      e._FileContext = param[0 + 11];
      e._HandleContext = param[0 + 12];
      e._ProcessRequest = param[0 + 13] != IntPtr.Zero;
      e._ResultCode = (int)param[0 + 14];

      try {
        if (invoker != null && invoker != SynchronizationContext.Current)
          InvokeEvent(onBeforeOpenFile, e);
        else onBeforeOpenFile(this, e);
      }
      catch(Exception ex) {
        CBFilterException cbe = new CBFilterException(ex, -1, "An unhandled error occurred in the BeforeOpenFile event handler: " + ex.Message);
        ReportEventError(cbe);
        obj.SetEventError(cbe);
      }

      // Isolate and the open parameters in slots 4 to 8 are copied back, so a handler can rewrite
      // how the file is opened. ExistingAttributes, the security descriptor and its length are not
      // copied back.
      param[0 + 2] = e._Isolate ? new IntPtr(1) : IntPtr.Zero;
      // The backend name is written into the caller's buffer at slot 3, whose size arrives in
      // cbparam[3], and the value StringToSPTRBuf returns is stored back into cbparam[3]. This is
      // the only write to cbparam among these Fire methods.
      cbparam[0 + 3] = StringToSPTRBuf(e._BackendFileName, param[0 + 3], cbparam[0 + 3]);
      param[0 + 4] = (IntPtr)e._DesiredAccess;
      param[0 + 5] = (IntPtr)e._Attributes;
      param[0 + 6] = (IntPtr)e._ShareMode;
      param[0 + 7] = (IntPtr)e._Options;
      param[0 + 8] = (IntPtr)e._CreateDisposition;
      param[0 + 11] = e._FileContext;
      param[0 + 12] = e._HandleContext;
      param[0 + 13] = e._ProcessRequest ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 14] = (IntPtr)e._ResultCode;

      cbfilterBeforeOpenFileEventArgsPool.Return(e);
    }
  }
  /// <summary>
  ///  This event fires before information about extended attributes of a file is retrieved.
  /// </summary>
  [Description("This event fires before information about extended attributes of a file is retrieved.")]
  public event OnBeforeQueryEaHandler OnBeforeQueryEa {
    // Same compare-and-swap add loop for the extended-attribute query handlers.
    add { OnBeforeQueryEaHandler handler = onBeforeQueryEa;
      OnBeforeQueryEaHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeQueryEaHandler eventHandler = (OnBeforeQueryEaHandler)Delegate.Combine((OnBeforeQueryEaHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeQueryEaHandler>(ref onBeforeQueryEa, eventHandler, newHandler);
      } while (handler != newHandler); 
    }
    // Same compare-and-swap remove loop for the extended-attribute query handlers.
    remove { OnBeforeQueryEaHandler handler = onBeforeQueryEa;
      OnBeforeQueryEaHandler newHandler;
      do {
        newHandler = handler;
        OnBeforeQueryEaHandler eventHandler = (OnBeforeQueryEaHandler)Delegate.Remove((OnBeforeQueryEaHandler)newHandler, value);
        handler = Interlocked.CompareExchange<OnBeforeQueryEaHandler>(ref onBeforeQueryEa, eventHandler, newHandler);
      } while (handler != newHandler);
    }
  }

  /// <summary>
  ///  For internal use only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public unsafe void FireBeforeQueryEa(int cparam, IntPtr* param, int* cbparam) {

    if (onBeforeQueryEa != null) {
      CbfilterBeforeQueryEaEventArgs e = cbfilterBeforeQueryEaEventArgsPool.Take();
      e.Charset = obj.GetCharset();
      e._FileName = useUTF8() ? Marshal.PtrToStringAnsi(*param) : Marshal.PtrToStringUni(*param);
      // Buffer and BufferLength describe caller-owned memory, and a zero pointer becomes
      // IntPtr.Zero.
      e._Buffer = (Int64)param[0 + 1] == 0 ? IntPtr.Zero : new IntPtr((Int64)param[0 + 1]);
      e._BufferLength = (int)param[0 + 2];
      e._ReturnSingleEntry = param[0 + 3] != IntPtr.Zero;
      // EaList can also be zero, in which case handlers see IntPtr.Zero and should not read
      // EaListLength bytes from it.
      e._EaList = (Int64)param[0 + 4] == 0 ? IntPtr.Zero : new IntPtr((Int64)param[0 + 4]);
      e._EaListLength = (int)param[0 + 5];
      // EaIndex and the RestartScan flag in slots 6 and 7 are both inputs and outputs.
      e._EaIndex = (int)param[0 + 6];
      e._RestartScan = param[0 + 7] != IntPtr.Zero;
      // LengthReturned arrives with the caller's value and is written back after the handlers run.
      e._LengthReturned = (int)param[0 + 8];
      e._FileContext = param[0 + 9];
      e._HandleContext = param[0 + 10];
      e._ProcessRequest = param[0 + 11] != IntPtr.Zero;
      e._ResultCode = (int)param[0 + 12];

      try {
        if (invoker != null && invoker != SynchronizationContext.Current)
          InvokeEvent(onBeforeQueryEa, e);
        else onBeforeQueryEa(this, e);
      }
      catch(Exception ex) {
        CBFilterException cbe = new CBFilterException(ex, -1, "An unhandled error occurred in the BeforeQueryEa event handler: " + ex.Message);
        ReportEventError(cbe);
        obj.SetEventError(cbe);
      }

      // Most slots return here. Only the file name, Buffer, BufferLength and the EaList pointer
      // keep the caller's values, while EaListLength, EaIndex and both flags may change.
      param[0 + 3] = e._ReturnSingleEntry ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 5] = (IntPtr)e._EaListLength;
      param[0 + 6] = (IntPtr)e._EaIndex;
      param[0 + 7] = e._RestartScan ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 8] = (IntPtr)e._LengthReturned;
      param[0 + 9] = e._FileContext;
      param[0 + 10] = e._HandleContext;
      param[0 + 11] = e._ProcessRequest ? new IntPtr(1) : IntPtr.Zero;
      param[0 + 12] = (IntPtr)e._ResultCode;

      // Returning e after the last write-back finishes the same take, fill, invoke, copy back,
      // return cycle as the other Fire methods.
      cbfilterBeforeQueryEaEventArgsPool.Return(e);
    }
  }
}

}

/*
 * Connects a filesystem interop object, obj, to ordinary .NET events. Each public Fire method
 * receives an array of pointer-sized slots in unmanaged memory. It unpacks those slots into a
 * pooled event-args object, raises the matching event, and writes the handler's outputs back into
 * the same slots before returning the args object to its pool. A handler runs on the calling
 * thread, or through InvokeEvent when an invoker synchronization context is set and is not the
 * current one. A handler exception becomes a FuseException with code -1, which most Fire methods
 * pass to OnError through ReportEventError before storing it on obj with SetEventError. Init seeds
 * obj's writable numbered settings to the starting values the properties read back, and almost
 * every property and method below forwards to obj, turning FuseException into TorbeLorException.
 */
using callback.TorbeLor;
using System;
using System.IO;
using System.Diagnostics;

namespace callback.TorbeLor {
[System.ComponentModel.DefaultEventAttribute("OnZeroizeFileRange")]
[System.ComponentModel.LicenseProviderAttribute(typeof(CBFSExtraValues))]
public partial class CBFS : System.ComponentModel.Component, CbfsInterop.IWindowsFilterEvents {

  /// <summary>
  /// Runs a handler on the invoker synchronization context and blocks until it has finished.
  /// SynchronizationContext.Post only queues work, so without the wait the Fire method would copy
  /// event-args fields back into the unmanaged slots before the handler had set them. It would also
  /// return the args object to its pool while the handler might still be reading it. The handler is
  /// reached through DynamicInvoke, so any delegate with the sender-then-args shape used by the
  /// On...Handler types fits.
  /// </summary>
  private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs) {
    bool finished;
    // Holds syncObj across both the post and the wait loop. This is the same object Init hands to
    // obj's constructor, and the wait below is done through NativeSyncHelper with it.
    lock (syncObj) {
      // finished is a local captured by the anonymous delegate below. Only the callback sets it,
      // and that is the only way the loop further down ends normally.
      finished = false;

      // The delegate closes over onEventDelegate, onEventArgs and this, so nothing has to travel
      // through Post's state argument.
      System.Threading.SendOrPostCallback callback = 
          new System.Threading.SendOrPostCallback(delegate(object obj) {
            try {
              // The object array must match the handler delegate's parameters: the component as
              // sender first, then the args object the Fire method filled from the slots.
              onEventDelegate.DynamicInvoke(new Object[] { this, onEventArgs });      
            } finally {
              // Set in finally so the waiting thread is released even when the handler throws; if
              // it were not set, the loop below would keep polling with nothing left to set the
              // flag.
              finished = true;
            }
          }
      );

      // Queues the callback on the invoker context. The state argument is null because the closure
      // already carries everything the callback needs.
      invoker.Post(callback, null);

      // Polls in 10 ms steps, re-reading finished after each one. The Fire method, and with it the
      // unmanaged caller, stays blocked for as long as the handler runs, rounded up to the next
      // step.
      while (!finished) {
        CbfsInterop.NativeSyncHelper.Wait(syncObj, 10);
      }
    }
  }

  #region RuntimeLicense Property Implementation

  /// <summary>
  /// The runtime license is stored in obj rather than in a field here. A null read from obj is
  /// reported as an empty string, so the getter never returns null and agrees with the empty
  /// DefaultValue. The setter passes the value through unchanged, including null.
  /// </summary>
  [System.ComponentModel.DefaultValue("")]
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.Description(
      "Runtime license key (derived automatically from the development license).")]
  [System.ComponentModel.Browsable(false)]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Content)]
  public string RuntimeLicense {
    get {
      return obj.ReadOutputString() ?? "";
    }
    set { obj.WriteOutputString(value); }
  }

  #endregion

  #region Event EjectedEventArgs Implementation
  /// <summary>Fires when the media and virtual drive have been ejected (Windows only).</summary>
  [System.ComponentModel.Description(
      "Fires when the media and virtual drive have been ejected (Windows only).")]
  public event OnEjectedHandler OnEjected;

  public delegate void OnEjectedHandler(object sender, CBFSEjectedEventArgs e);

  /// <summary>
  /// Shows the sequence the other Fire methods follow, in its smallest form: one slot, param[0],
  /// holding the result code by value. cparam is not read; slot positions are fixed per event.
  /// cbparam matters only in methods that copy a string back into a caller buffer. With no handler
  /// attached the method returns at once, so every slot keeps the value the caller put there.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireEjected(int cparam, IntPtr* param, int* cbparam) {
      // The null check comes before the pool take, so an event without subscribers costs no args
      // object and writes nothing back.
      if (OnEjected == null) return;
        // Args objects come from a pool kept for this one event type and go back at the end of the
        // method. A handler must not keep a reference to e after returning: if the pool hands the
        // same object to a later Ejected call, its fields are overwritten.
        CBFSEjectedEventArgs e = cbfsEjectedEventArgsPool.Take();
        // Charset is assigned on every call, like every other input field, so nothing left from an
        // earlier use of a pooled object reaches the handler.
        e.Charset = obj.GetNativeEncodingName();
        // Small values are passed directly in the slot and read by casting the slot to int. Slots
        // that carry 64-bit values elsewhere in this file instead hold the address of the value
        // and are read with Marshal.ReadInt64.
        e._ResultCode = (int)param[0];
        try {
          // Dispatch rule shared by all Fire methods. When an invoker is set and the current
          // thread is not already running in it, the handler goes through InvokeEvent; otherwise
          // it is called directly. Calling directly when already inside the context matters for a
          // single-threaded context: posting to it from its own thread and then waiting would
          // leave the callback queued behind the call that is waiting for it.
          if (invoker != null
              && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnEjected, e);
          } else {
            OnEjected(this, e);
          }
        }
        catch (Exception ex_) {
          // Any handler exception is turned into a FuseException with code -1 and a message naming
          // the event. The original exception is passed to its constructor as well.
          CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the Ejected event handler: " + ex_.Message);
          // ReportEventError raises OnError first, synchronously on this thread. SetEventError
          // then records the error on obj, and it still runs if OnError throws, because
          // ReportEventError swallows that exception.
          ReportEventError(ce);
          obj.SetEventError(ce);
        }
        // The result code is written back even when the handler threw, so a code set before the
        // exception still reaches the caller. A handler that never touched it sends back the value
        // read from the same slot.
        param[0] = (IntPtr)e._ResultCode;
      // The args object goes back only after the write-back, which is the last point where its
      // fields are read.
      cbfsEjectedEventArgsPool.Return(e);
  }
  #endregion
  
  #region CloseQuotasEnumerationEventArgs Implementation
  /// <summary>This event fires when the OS is finished reading or updating quota information.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS is finished reading or updating quota information.")]
  public event OnCloseQuotasEnumerationHandler OnCloseQuotasEnumeration;

  public delegate void OnCloseQuotasEnumerationHandler(object sender, CBFSCloseQuotasEnumerationEventArgs e);

  /// <summary>
  /// Two slots: param[0] carries the enumeration context by value and param[1] the result code.
  /// Only the result code is written back, so changing EnumerationContext in this handler does not
  /// reach the caller.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(
      System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireCloseQuotasEnumeration(int cparam, IntPtr* param, int* cbparam) {
      if (OnCloseQuotasEnumeration == null) return;
        CBFSCloseQuotasEnumerationEventArgs e = cbfsCloseQuotasEnumerationEventArgsPool.Take();
        e.Charset = obj.GetNativeEncodingName();
        // The cast keeps the slot's pointer-sized value as an opaque context; nothing here
        // dereferences it.
        e._EnumerationContext = (IntPtr)param[0];
        e._ResultCode = (int)param[1];
        try {
          if (invoker != null
              && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnCloseQuotasEnumeration, e);
          } else {
            OnCloseQuotasEnumeration(this, e);
          }
        }
        catch (Exception ex_) {
          CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the CloseQuotasEnumeration event handler: " + ex_.Message);
          ReportEventError(ce);
          obj.SetEventError(ce);
        }
        // The result code is this event's single output.
        param[1] = (IntPtr)e._ResultCode;
      cbfsCloseQuotasEnumerationEventArgsPool.Return(e);
  }
  #endregion
  
  #region ECPEventArgs Implementation
  /// <summary>This event fires when the ListECPs method is called.</summary>
  [System.ComponentModel.Description(
      "This event fires when the ListECPs method is called.")]
  public event OnECPHandler OnECP;

  public delegate void OnECPHandler(object sender, CBFSECPEventArgs e);

  /// <summary>
  /// Slot layout: 0 file name, 1 GUID buffer whose byte count is in cbparam[1], 2 pointer to the
  /// ECP value, 3 its length, 4 user context, 5 result code. Only the result code flows back.
  /// Changes the handler makes to the copied GUID array or to the other fields are dropped.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireECP(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnECP == null) return;
    CBFSECPEventArgs e = cbfsECPEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    // String slots are decoded as UTF-8 off Windows, where PtrToStringAnsi uses UTF-8 on .NET, and
    // as UTF-16 on Windows; useUTF8 makes that choice once per process. A zero pointer gives null
    // rather than an exception.
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // The GUID arrives as a buffer whose byte count is in cbparam[1].
    e._Guid = new byte[cbparam[1]];
    // With a null buffer pointer the array still has cbparam[1] elements but nothing is copied
    // into it. When the pointer is set, the copy reads the full byte count, so the caller's buffer
    // must hold at least that many bytes.
    if (param[1] != IntPtr.Zero) System.Runtime.InteropServices.Marshal.Copy(param[1], e._Guid, 0, cbparam[1]);
    // Both branches of the conditional produce param[2], so the value pointer reaches the handler
    // unchanged. It may be IntPtr.Zero, and the handler has to check for that before reading
    // through it.
    e._ECPValue = param[2] != IntPtr.Zero ? (System.IntPtr)param[2] : System.IntPtr.Zero;
    e._Length = (int)param[3];
    e._UserContext = (System.IntPtr)param[4];
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnECP, e);
      } else {
        OnECP(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the ECP event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Written back whether or not the handler threw.
    param[5] = (IntPtr)e._ResultCode;
    cbfsECPEventArgsPool.Return(e);
  }
  #endregion
  
  #region EnumerateNamedStreamsEventArgs Implementation
  /// <summary>This event fires when the OS needs to enumerate a file's named streams.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to enumerate a file's named streams.")]
  public event OnEnumerateNamedStreamsHandler OnEnumerateNamedStreams;

  public delegate void OnEnumerateNamedStreamsHandler(object sender, CBFSEnumerateNamedStreamsEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 stream-found flag, 2 stream-name buffer with its capacity in
  /// cbparam[2], 3 and 4 addresses of the 64-bit stream size and allocation size, 5 address of the
  /// handle info, 6 to 8 file, handle and enumeration contexts, 9 result code. After the handler,
  /// the flag, name, sizes, all three contexts and the result code are written back. The
  /// enumeration context in slot 8 therefore ends up holding whatever value the handler left in it.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireEnumerateNamedStreams(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnEnumerateNamedStreams == null) return;
    CBFSEnumerateNamedStreamsEventArgs e = cbfsEnumerateNamedStreamsEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // Boolean slots mean true when nonzero on the way in, and are written back as exactly 1 or 0.
    e._NamedStreamFound = (int)param[1] != 0;
    // The name buffer is decoded before the handler runs, so the handler sees the buffer's
    // contents on entry. No length goes with it, so decoding stops at the first terminator.
    e._StreamName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[2]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[2]);
    // Slots 3 and 4 hold addresses. Reading through them gets the caller's current sizes, and the
    // same addresses receive the handler's values after the call.
    e._StreamSize = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    e._StreamAllocationSize = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    // HandleInfo is read through its address and never written back; it is an input only.
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[5]);
    e._FileContext = (System.IntPtr)param[6];
    e._HandleContext = (System.IntPtr)param[7];
    e._EnumerationContext = (System.IntPtr)param[8];
    e._ResultCode = (int)param[9];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnEnumerateNamedStreams, e);
      } else {
        OnEnumerateNamedStreams(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the EnumerateNamedStreams event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Written as exactly 1 or 0 whatever nonzero value came in.
    param[1] = e._NamedStreamFound ? (IntPtr)1 : IntPtr.Zero;
    // Copies the handler's stream name into the caller's buffer and replaces cbparam[2], which
    // held the capacity, with the number of units written. For an ASCII name of 6 characters and a
    // capacity of 256 this stores 6 on either platform: 6 UTF-16 characters (12 bytes) on Windows,
    // 6 UTF-8 bytes elsewhere. No terminator is written, so the caller must use this count. A null
    // or empty name stores 0.
    cbparam[2] = StringToSPTRBuf(e._StreamName, param[2], cbparam[2]);
    // Both sizes are stored back through the addresses read earlier, so unchanged values are
    // simply rewritten.
    System.Runtime.InteropServices.Marshal.WriteInt64(param[3], e._StreamSize);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[4], e._StreamAllocationSize);
    param[6] = (System.IntPtr)e._FileContext;
    param[7] = (System.IntPtr)e._HandleContext;
    // Returning the enumeration context leaves the caller holding whatever context the handler set
    // or kept.
    param[8] = (System.IntPtr)e._EnumerationContext;
    param[9] = (IntPtr)e._ResultCode;
    cbfsEnumerateNamedStreamsEventArgsPool.Return(e);
  }
  #endregion

  #region ErrorEventArgs Implementation
  /// <summary>This event fires if an unhandled error occurs during an event.</summary>
  [System.ComponentModel.Description(
      "This event fires if an unhandled error occurs during an event.")]
  public event OnErrorHandler OnError;

  public delegate void OnErrorHandler(object sender, CBFSErrorEventArgs e);

  /// <summary>
  /// Carries an error code by value in slot 0 and a description string in slot 1, and writes
  /// nothing back. Its catch block skips ReportEventError, which would raise OnError again from
  /// inside a failing OnError handler. The failure is only stored on obj through SetEventError.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireError(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnError == null) return;
    CBFSErrorEventArgs e = cbfsErrorEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    // The code is an input only; the handler cannot change what the caller sees.
    e._ErrorCode = (int)param[0];
    e._Description = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[1]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[1]);
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnError, e);
      } else {
        OnError(this, e);
      }
    } catch (Exception ex_) {
      // Same -1 wrapping as the other events, applied to an exception thrown by the error handler
      // itself.
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the Error event handler: " + ex_.Message);
      obj.SetEventError(ce);
    }

    // There is no result slot, so the args object goes straight back to its pool.
    cbfsErrorEventArgsPool.Return(e);
  }
  #endregion
  
  #region UnlockFileEventArgs Implementation
  /// <summary>This event fires when the OS needs to unlock a range of bytes in a file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to unlock a range of bytes in a file.")]
  public event OnUnlockFileHandler OnUnlockFile;

  public delegate void OnUnlockFileHandler(object sender, CBFSUnlockFileEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 and 2 addresses of the 64-bit byte offset and length of the range, 3
  /// lock key by value, 4 handle info address, 5 and 6 file and handle contexts, 7 result code.
  /// Offset, length and key are inputs only; the two contexts and the result code come back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireUnlockFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnUnlockFile == null) return;
    CBFSUnlockFileEventArgs e = cbfsUnlockFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // Offset and length are read through their addresses and not written back, so changing them in
    // the handler has no effect on the caller.
    e._ByteOffset = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._Length = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    // The key is held in the slot itself, not behind an address, so it is read with a cast like
    // the result code.
    e._Key = (int)param[3];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    e._FileContext = (System.IntPtr)param[5];
    e._HandleContext = (System.IntPtr)param[6];
    e._ResultCode = (int)param[7];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnUnlockFile, e);
      } else {
        OnUnlockFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the UnlockFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The contexts are written back so the handler can replace them. Left alone, they return the
    // values the caller passed.
    param[5] = (System.IntPtr)e._FileContext;
    param[6] = (System.IntPtr)e._HandleContext;
    param[7] = (IntPtr)e._ResultCode;
    cbfsUnlockFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region DeleteReparsePointEventArgs Implementation
  /// <summary>This event fires when the OS wants to delete a reparse point from a file or directory.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants to delete a reparse point from a file or directory.")]
  public event OnDeleteReparsePointHandler OnDeleteReparsePoint;

  public delegate void OnDeleteReparsePointHandler(object sender, CBFSDeleteReparsePointEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 pointer to the reparse data, 2 its length by value, 3 handle info
  /// address, 4 and 5 contexts, 6 result code. The data is not copied: the handler reads it in
  /// place through ReparseBuffer, and the length is not written back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireDeleteReparsePoint(int cparam, IntPtr* param, int* cbparam) {
    if (OnDeleteReparsePoint == null) return;
    CBFSDeleteReparsePointEventArgs e = cbfsDeleteReparsePointEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // The conditional passes the pointer through in both branches; a zero pointer reaches the
    // handler as IntPtr.Zero.
    e._ReparseBuffer = param[1] != IntPtr.Zero ? (System.IntPtr)param[1] : System.IntPtr.Zero;
    e._ReparseBufferLength = (int)param[2];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    e._FileContext = (System.IntPtr)param[4];
    e._HandleContext = (System.IntPtr)param[5];
    e._ResultCode = (int)param[6];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnDeleteReparsePoint, e);
      } else {
        OnDeleteReparsePoint(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the DeleteReparsePoint event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Only the two contexts and the result code return. The reparse buffer and its length are
    // treated as request data.
    param[4] = (System.IntPtr)e._FileContext;
    param[5] = (System.IntPtr)e._HandleContext;
    param[6] = (IntPtr)e._ResultCode;
    cbfsDeleteReparsePointEventArgsPool.Return(e);
  }
  #endregion
  
  #region SetFileSecurityEventArgs Implementation
  /// <summary>This event fires when the OS wants to change the Windows security attributes of a file or directory.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants to change the Windows security attributes of a file or directory.")]
  public event OnSetFileSecurityHandler OnSetFileSecurity;

  public delegate void OnSetFileSecurityHandler(object sender, CBFSSetFileSecurityEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 security-information flags by value, 2 pointer to the security
  /// descriptor, 3 its length, 4 handle info address, 5 and 6 contexts, 7 result code. The
  /// descriptor is passed as a raw pointer without copying; only the contexts and the result code
  /// come back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetFileSecurity(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetFileSecurity == null) return;
    CBFSSetFileSecurityEventArgs e = cbfsSetFileSecurityEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._SecurityInformation = (int)param[1];
    // As elsewhere, the pointer is handed over unchanged; Length tells the handler how many bytes
    // lie behind it.
    e._SecurityDescriptor = param[2] != IntPtr.Zero ? (System.IntPtr)param[2] : System.IntPtr.Zero;
    e._Length = (int)param[3];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    e._FileContext = (System.IntPtr)param[5];
    e._HandleContext = (System.IntPtr)param[6];
    e._ResultCode = (int)param[7];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetFileSecurity, e);
      } else {
        OnSetFileSecurity(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetFileSecurity event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[5] = (System.IntPtr)e._FileContext;
    param[6] = (System.IntPtr)e._HandleContext;
    param[7] = (IntPtr)e._ResultCode;
    cbfsSetFileSecurityEventArgsPool.Return(e);
  }
  #endregion
  
  #region ZeroizeFileRangeEventArgs Implementation
  /// <summary>This event fires when the OS needs to write a block of zeros to a file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to write a block of zeros to a file.")]
  public event OnZeroizeFileRangeHandler OnZeroizeFileRange;

  public delegate void OnZeroizeFileRangeHandler(object sender, CBFSZeroizeFileRangeEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 and 2 addresses of the 64-bit position and length of the range to zero,
  /// 3 handle info address, 4 and 5 contexts, 6 result code. Position and length are inputs only;
  /// the handler reports the outcome only through the result code.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireZeroizeFileRange(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnZeroizeFileRange == null) return;
    CBFSZeroizeFileRangeEventArgs e = cbfsZeroizeFileRangeEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // Both range values come through addresses and are never written back.
    e._Position = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._Length = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    e._FileContext = (System.IntPtr)param[4];
    e._HandleContext = (System.IntPtr)param[5];
    e._ResultCode = (int)param[6];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnZeroizeFileRange, e);
      } else {
        OnZeroizeFileRange(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the ZeroizeFileRange event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[4] = (System.IntPtr)e._FileContext;
    param[5] = (System.IntPtr)e._HandleContext;
    param[6] = (IntPtr)e._ResultCode;
    cbfsZeroizeFileRangeEventArgsPool.Return(e);
  }
  #endregion
  
  #region SetReparsePointEventArgs Implementation
  /// <summary>This event fires when the OS wants to create or update a reparse point on a file or directory.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants to create or update a reparse point on a file or directory.")]
  public event OnSetReparsePointHandler OnSetReparsePoint;

  public delegate void OnSetReparsePointHandler(object sender, CBFSSetReparsePointEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 address of the 64-bit reparse tag, 2 pointer to the reparse data, 3 its
  /// length, 4 handle info address, 5 and 6 contexts, 7 result code. Unlike DeleteReparsePoint, the
  /// tag arrives separately; it is read through its address and not written back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetReparsePoint(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetReparsePoint == null) return;
    CBFSSetReparsePointEventArgs e = cbfsSetReparsePointEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // The tag is the only 64-bit value here besides the handle info, and both are inputs only.
    e._ReparseTag = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._ReparseBuffer = param[2] != IntPtr.Zero ? (System.IntPtr)param[2] : System.IntPtr.Zero;
    e._ReparseBufferLength = (int)param[3];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    e._FileContext = (System.IntPtr)param[5];
    e._HandleContext = (System.IntPtr)param[6];
    e._ResultCode = (int)param[7];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetReparsePoint, e);
      } else {
        OnSetReparsePoint(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetReparsePoint event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[5] = (System.IntPtr)e._FileContext;
    param[6] = (System.IntPtr)e._HandleContext;
    param[7] = (IntPtr)e._ResultCode;
    cbfsSetReparsePointEventArgsPool.Return(e);
  }
  #endregion
  
  #region FsctlEventArgs Implementation
  /// <summary>This event fires when the virtual filesystem receives a nonstandard request (filesystem control code).</summary>
  [System.ComponentModel.Description(
      "This event fires when the virtual filesystem receives a nonstandard request (filesystem control code).")]
  public event OnFsctlHandler OnFsctl;

  public delegate void OnFsctlHandler(object sender, CBFSFsctlEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 control code, 2 and 3 input buffer and length, 4 and 5 output buffer
  /// and length, 6 bytes returned, 7 file context, 8 result code. This event has no handle info or
  /// handle context slot. Output data reaches the caller only through the handler writing into
  /// OutputBuffer itself; BytesReturned, held by value in slot 6, reports how many bytes it wrote.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireFsctl(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnFsctl == null) return;
    CBFSFsctlEventArgs e = cbfsFsctlEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._Code = (int)param[1];
    e._InputBuffer = param[2] != IntPtr.Zero ? (System.IntPtr)param[2] : System.IntPtr.Zero;
    e._InputBufferLength = (int)param[3];
    // The output pointer is passed as is; OutputBufferLength is the room available behind it.
    e._OutputBuffer = param[4] != IntPtr.Zero ? (System.IntPtr)param[4] : System.IntPtr.Zero;
    e._OutputBufferLength = (int)param[5];
    e._BytesReturned = (int)param[6];
    e._FileContext = (System.IntPtr)param[7];
    e._ResultCode = (int)param[8];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnFsctl, e);
      } else {
        OnFsctl(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the Fsctl event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // BytesReturned goes back as the slot value itself, not through an address. Left unchanged, it
    // returns what the caller put in slot 6.
    param[6] = (IntPtr)e._BytesReturned;
    param[7] = (System.IntPtr)e._FileContext;
    param[8] = (IntPtr)e._ResultCode;
    cbfsFsctlEventArgsPool.Return(e);
  }
  #endregion
  
  #region QueryCompressionInfoEventArgs Implementation
  /// <summary>This event fires when the OS needs to query the information about a compressed file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to query the information about a compressed file.")]
  public event OnQueryCompressionInfoHandler OnQueryCompressionInfo;

  public delegate void OnQueryCompressionInfoHandler(object sender, CBFSQueryCompressionInfoEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 address of the 64-bit compressed size, 2 handle info address, 3 and 4
  /// contexts, 5 result code. Slot 1 is both input and output: its current value is read before the
  /// handler, and the handler's CompressedFileSize is stored through the same address afterwards.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireQueryCompressionInfo(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnQueryCompressionInfo == null) return;
    CBFSQueryCompressionInfoEventArgs e = cbfsQueryCompressionInfoEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._CompressedFileSize = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._FileContext = (System.IntPtr)param[3];
    e._HandleContext = (System.IntPtr)param[4];
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnQueryCompressionInfo, e);
      } else {
        OnQueryCompressionInfo(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the QueryCompressionInfo event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The write goes through the address read at the start, so a handler that does nothing
    // rewrites the original value.
    System.Runtime.InteropServices.Marshal.WriteInt64(param[1], e._CompressedFileSize);
    param[3] = (System.IntPtr)e._FileContext;
    param[4] = (System.IntPtr)e._HandleContext;
    param[5] = (IntPtr)e._ResultCode;
    cbfsQueryCompressionInfoEventArgsPool.Return(e);
  }
  #endregion
  
  #region FlushFileEventArgs Implementation
  /// <summary>This event fires when the OS needs to flush an open file's data out to storage.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to flush an open file's data out to storage.")]
  public event OnFlushFileHandler OnFlushFile;

  public delegate void OnFlushFileHandler(object sender, CBFSFlushFileEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 file context, 2 result code. The file context is read but, unlike in
  /// most events here, not written back, so replacing it in this handler has no effect.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireFlushFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnFlushFile == null) return;
    CBFSFlushFileEventArgs e = cbfsFlushFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._FileContext = (System.IntPtr)param[1];
    e._ResultCode = (int)param[2];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnFlushFile, e);
      } else {
        OnFlushFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the FlushFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The result code is the only output of a flush.
    param[2] = (IntPtr)e._ResultCode;
    cbfsFlushFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region SetEaEventArgs Implementation
  /// <summary>This event fires when the OS needs to set extended attributes of a file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to set extended attributes of a file.")]
  public event OnSetEaHandler OnSetEa;

  public delegate void OnSetEaHandler(object sender, CBFSSetEaEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 pointer to the extended attribute data, 2 its length, 3 handle info
  /// address, 4 and 5 contexts, 6 result code. The data is handed over as a pointer without
  /// copying; buffer and length are inputs only.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetEa(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetEa == null) return;
    CBFSSetEaEventArgs e = cbfsSetEaEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._Buffer = param[1] != IntPtr.Zero ? (System.IntPtr)param[1] : System.IntPtr.Zero;
    e._BufferLength = (int)param[2];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    e._FileContext = (System.IntPtr)param[4];
    e._HandleContext = (System.IntPtr)param[5];
    e._ResultCode = (int)param[6];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetEa, e);
      } else {
        OnSetEa(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetEa event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The contexts and result code return; the attribute data does not.
    param[4] = (System.IntPtr)e._FileContext;
    param[5] = (System.IntPtr)e._HandleContext;
    param[6] = (IntPtr)e._ResultCode;
    cbfsSetEaEventArgsPool.Return(e);
  }
  #endregion
  
  #region WorkerThreadCreationEventArgs Implementation
  /// <summary>This event fires just after a new worker thread is created.</summary>
  [System.ComponentModel.Description(
      "Fires just after a new worker thread is created.")]
  public event OnWorkerThreadCreationHandler OnWorkerThreadCreation;

  public delegate void OnWorkerThreadCreationHandler(object sender, CBFSWorkerThreadCreationEventArgs e);

  /// <summary>
  /// Single slot 0 holding the result code, read before and written after the handler, with the
  /// same indentation and dispatch as Ejected.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireWorkerThreadCreation(int cparam, System.IntPtr* param, int* cbparam) {
      if (OnWorkerThreadCreation == null) return;
        CBFSWorkerThreadCreationEventArgs e = cbfsWorkerThreadCreationEventArgsPool.Take();
        e.Charset = obj.GetNativeEncodingName();
        e._ResultCode = (int)param[0];
        try {
          if (invoker != null
              && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnWorkerThreadCreation, e);
          } else {
            OnWorkerThreadCreation(this, e);
          }
        }
        catch (Exception ex_) {
          CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the WorkerThreadCreation event handler: " + ex_.Message);
          ReportEventError(ce);
          obj.SetEventError(ce);
        }
        // A handler can report failure here through the result code, which the caller reads back
        // from slot 0.
        param[0] = (IntPtr)e._ResultCode;
      cbfsWorkerThreadCreationEventArgsPool.Return(e);
  }
  #endregion
  
  #region CreateFileEventArgs Implementation
  /// <summary>This event fires when the OS wants to create a file or directory.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants to create a file or directory.")]
  public event OnCreateFileHandler OnCreateFile;

  public delegate void OnCreateFileHandler(object sender, CBFSCreateFileEventArgs e);

  /// <summary>
  /// Layout: 0 file name; 1 to 5 desired access, attributes, share mode, NT create disposition and
  /// NT desired access, each held directly in its slot; 6 and 7 addresses of the 64-bit file info
  /// and handle info; 8 isolated flag; 9 and 10 file and handle contexts; 11 result code. The
  /// handler can set Isolated and both contexts. The access values and the two infos are inputs
  /// only.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireCreateFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnCreateFile == null) return;
    CBFSCreateFileEventArgs e = cbfsCreateFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // The five request values are cast straight from their slots, so each must fit an int.
    e._DesiredAccess = (int)param[1];
    e._Attributes = (int)param[2];
    e._ShareMode = (int)param[3];
    e._NTCreateDisposition = (int)param[4];
    e._NTDesiredAccess = (int)param[5];
    // FileInfo and HandleInfo are read through addresses and are inputs only.
    // GetHandleCreatorProcessId and the related methods at the end of this class take a long
    // handleInfo argument of the same type.
    e._FileInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[6]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[7]);
    e._Isolated = (int)param[8] != 0;
    e._FileContext = (System.IntPtr)param[9];
    e._HandleContext = (System.IntPtr)param[10];
    e._ResultCode = (int)param[11];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnCreateFile, e);
      } else {
        OnCreateFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the CreateFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The isolated flag goes back as 1 or 0. The contexts that follow return whatever the handler
    // set, so values stored here can appear again in later events' FileContext and HandleContext
    // slots.
    param[8] = e._Isolated ? (IntPtr)1 : IntPtr.Zero;
    param[9] = (System.IntPtr)e._FileContext;
    param[10] = (System.IntPtr)e._HandleContext;
    param[11] = (IntPtr)e._ResultCode;
    cbfsCreateFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region IsDirectoryEmptyEventArgs Implementation
  /// <summary>This event fires when the OS needs to know whether a directory is empty.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to know whether a directory is empty.")]
  public event OnIsDirectoryEmptyHandler OnIsDirectoryEmpty;

  public delegate void OnIsDirectoryEmptyHandler(object sender, CBFSIsDirectoryEmptyEventArgs e);

  /// <summary>
  /// Layout: 0 directory name, 1 empty flag, 2 directory context, 3 result code. The flag arrives
  /// as the caller's current value and returns as 1 or 0 from IsEmpty, so a handler that leaves it
  /// alone sends back what was passed in.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireIsDirectoryEmpty(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnIsDirectoryEmpty == null) return;
    CBFSIsDirectoryEmptyEventArgs e = cbfsIsDirectoryEmptyEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._DirectoryName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // Nonzero means empty on the way in; the caller's default is whatever it put in the slot.
    e._IsEmpty = (int)param[1] != 0;
    e._DirectoryContext = (System.IntPtr)param[2];
    e._ResultCode = (int)param[3];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnIsDirectoryEmpty, e);
      } else {
        OnIsDirectoryEmpty(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the IsDirectoryEmpty event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The flag, the directory context and the result code all return; the name is input only.
    param[1] = e._IsEmpty ? (IntPtr)1 : IntPtr.Zero;
    param[2] = (System.IntPtr)e._DirectoryContext;
    param[3] = (IntPtr)e._ResultCode;
    cbfsIsDirectoryEmptyEventArgsPool.Return(e);
  }
  #endregion
  
  #region EnumerateHardLinksEventArgs Implementation
  /// <summary>This event fires when the OS needs to enumerate a file's hard links.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to enumerate a file's hard links.")]
  public event OnEnumerateHardLinksHandler OnEnumerateHardLinks;

  public delegate void OnEnumerateHardLinksHandler(object sender, CBFSEnumerateHardLinksEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 link-found flag, 2 link-name buffer with capacity in cbparam[2], 3
  /// address of the 64-bit parent id, 4 handle info address, 5 to 7 file, handle and enumeration
  /// contexts, 8 result code. The write-back matches EnumerateNamedStreams: the flag as 1 or 0, the
  /// name copied into the buffer with cbparam[2] replaced by the count written, and the parent id
  /// stored through its address.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireEnumerateHardLinks(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnEnumerateHardLinks == null) return;
    CBFSEnumerateHardLinksEventArgs e = cbfsEnumerateHardLinksEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._LinkFound = (int)param[1] != 0;
    // The link-name buffer is decoded on entry, so the handler sees its current contents before
    // supplying a new name.
    e._LinkName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[2]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[2]);
    e._ParentId = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    e._FileContext = (System.IntPtr)param[5];
    e._HandleContext = (System.IntPtr)param[6];
    e._EnumerationContext = (System.IntPtr)param[7];
    e._ResultCode = (int)param[8];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnEnumerateHardLinks, e);
      } else {
        OnEnumerateHardLinks(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the EnumerateHardLinks event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[1] = e._LinkFound ? (IntPtr)1 : IntPtr.Zero;
    // On Windows, a link name longer than cbparam[2] characters makes StringToSPTRBuf throw
    // ArgumentException. Off Windows, a name whose UTF-8 form is longer than cbparam[2] bytes
    // makes Encoding.GetBytes throw. Either exception leaves this method, since the call sits
    // after the try block.
    cbparam[2] = StringToSPTRBuf(e._LinkName, param[2], cbparam[2]);
    // The parent id is both read and written through slot 3's address.
    System.Runtime.InteropServices.Marshal.WriteInt64(param[3], e._ParentId);
    param[5] = (System.IntPtr)e._FileContext;
    param[6] = (System.IntPtr)e._HandleContext;
    param[7] = (System.IntPtr)e._EnumerationContext;
    param[8] = (IntPtr)e._ResultCode;
    cbfsEnumerateHardLinksEventArgsPool.Return(e);
  }
  #endregion
  
  #region CleanupFileEventArgs Implementation
  /// <summary>This event fires when the OS needs to clean up a file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to clean up a file.")]
  public event OnCleanupFileHandler OnCleanupFile;

  public delegate void OnCleanupFileHandler(object sender, CBFSCleanupFileEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 handle info address, 2 and 3 file and handle contexts, 4 result code.
  /// Only the contexts and the result code return.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireCleanupFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnCleanupFile == null) return;
    CBFSCleanupFileEventArgs e = cbfsCleanupFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._FileContext = (System.IntPtr)param[2];
    e._HandleContext = (System.IntPtr)param[3];
    e._ResultCode = (int)param[4];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnCleanupFile, e);
      } else {
        OnCleanupFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the CleanupFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The returned contexts replace the caller's, so a handler can change or clear them at cleanup
    // time.
    param[2] = (System.IntPtr)e._FileContext;
    param[3] = (System.IntPtr)e._HandleContext;
    param[4] = (IntPtr)e._ResultCode;
    cbfsCleanupFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region CanFileBeDeletedEventArgs Implementation
  /// <summary>This event fires when the driver needs to know whether a file or directory can be deleted.</summary>
  [System.ComponentModel.Description(
      "This event fires when the driver needs to know whether a file or directory can be deleted.")]
  public event OnCanFileBeDeletedHandler OnCanFileBeDeleted;

  public delegate void OnCanFileBeDeletedHandler(object sender, CBFSCanFileBeDeletedEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 handle info address, 2 and 3 contexts, 4 can-be-deleted flag, 5 result
  /// code. The flag is written back as 1 or 0 whatever the handler left, so with a handler that
  /// ignores it, the incoming value comes back unchanged.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireCanFileBeDeleted(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnCanFileBeDeleted == null) return;
    CBFSCanFileBeDeletedEventArgs e = cbfsCanFileBeDeletedEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._FileContext = (System.IntPtr)param[2];
    e._HandleContext = (System.IntPtr)param[3];
    // The caller's answer slot is read first so it serves as the default decision.
    e._CanBeDeleted = (int)param[4] != 0;
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnCanFileBeDeleted, e);
      } else {
        OnCanFileBeDeleted(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the CanFileBeDeleted event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[2] = (System.IntPtr)e._FileContext;
    param[3] = (System.IntPtr)e._HandleContext;
    // The answer is written as exactly 1 or 0, after the contexts and before the result code.
    param[4] = e._CanBeDeleted ? (IntPtr)1 : IntPtr.Zero;
    param[5] = (IntPtr)e._ResultCode;
    cbfsCanFileBeDeletedEventArgsPool.Return(e);
  }
  #endregion
  
  #region CloseFileEventArgs Implementation
  /// <summary>This event fires when the OS needs to close a file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to close a file.")]
  public event OnCloseFileHandler OnCloseFile;

  public delegate void OnCloseFileHandler(object sender, CBFSCloseFileEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 pending-deletion flag, 2 handle info address, 3 and 4 contexts, 5
  /// result code. PendingDeletion is input only and is not written back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireCloseFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnCloseFile == null) return;
    CBFSCloseFileEventArgs e = cbfsCloseFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // Nonzero in slot 1 sets PendingDeletion; the handler learns from it but cannot change it for
    // the caller.
    e._PendingDeletion = (int)param[1] != 0;
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._FileContext = (System.IntPtr)param[3];
    e._HandleContext = (System.IntPtr)param[4];
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnCloseFile, e);
      } else {
        OnCloseFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the CloseFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The contexts return even on close, so whatever the handler leaves in them is what the caller
    // holds afterwards.
    param[3] = (System.IntPtr)e._FileContext;
    param[4] = (System.IntPtr)e._HandleContext;
    param[5] = (IntPtr)e._ResultCode;
    cbfsCloseFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region CloseDirectoryEnumerationEventArgs Implementation
  /// <summary>This event fires when the OS is finished enumerating a directory's contents.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS is finished enumerating a directory's contents.")]
  public event OnCloseDirectoryEnumerationHandler OnCloseDirectoryEnumeration;

  public delegate void OnCloseDirectoryEnumerationHandler(object sender, CBFSCloseDirectoryEnumerationEventArgs e);
  
  /// <summary>
  /// Layout: 0 directory name, 1 directory context, 2 enumeration context, 3 result code. Only the
  /// directory context and the result code are written back; slot 2 keeps the value the caller
  /// supplied.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireCloseDirectoryEnumeration(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnCloseDirectoryEnumeration == null) return;
    CBFSCloseDirectoryEnumerationEventArgs e = cbfsCloseDirectoryEnumerationEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._DirectoryName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._DirectoryContext = (System.IntPtr)param[1];
    e._EnumerationContext = (System.IntPtr)param[2];
    e._ResultCode = (int)param[3];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnCloseDirectoryEnumeration, e);
      } else {
        OnCloseDirectoryEnumeration(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the CloseDirectoryEnumeration event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Slot 1 returns the directory context, slot 2 is skipped, and slot 3 returns the result code.
    param[1] = (System.IntPtr)e._DirectoryContext;
    param[3] = (IntPtr)e._ResultCode;
    cbfsCloseDirectoryEnumerationEventArgsPool.Return(e);
  }
  #endregion
  
  #region CloseHardLinksEnumerationEventArgs Implementation
  /// <summary>This event fires when the OS is finished enumerating a file's hard links.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS is finished enumerating a file's hard links.")]
  public event OnCloseHardLinksEnumerationHandler OnCloseHardLinksEnumeration;

  public delegate void OnCloseHardLinksEnumerationHandler(object sender, CBFSCloseHardLinksEnumerationEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 handle info address, 2 and 3 file and handle contexts, 4 enumeration
  /// context, 5 result code. Slots 2, 3 and 5 are written back; slot 4 is not.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireCloseHardLinksEnumeration(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnCloseHardLinksEnumeration == null) return;
    CBFSCloseHardLinksEnumerationEventArgs e = cbfsCloseHardLinksEnumerationEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._FileContext = (System.IntPtr)param[2];
    e._HandleContext = (System.IntPtr)param[3];
    // The enumeration context is input only in this event.
    e._EnumerationContext = (System.IntPtr)param[4];
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnCloseHardLinksEnumeration, e);
      } else {
        OnCloseHardLinksEnumeration(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the CloseHardLinksEnumeration event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[2] = (System.IntPtr)e._FileContext;
    param[3] = (System.IntPtr)e._HandleContext;
    param[5] = (IntPtr)e._ResultCode;
    cbfsCloseHardLinksEnumerationEventArgsPool.Return(e);
  }
  #endregion
  
  #region CloseNamedStreamsEnumerationEventArgs Implementation
  /// <summary>This event fires when the OS is finished enumerating a file's named streams.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS is finished enumerating a file's named streams.")]
  public event OnCloseNamedStreamsEnumerationHandler OnCloseNamedStreamsEnumeration;

  public delegate void OnCloseNamedStreamsEnumerationHandler(object sender, CBFSCloseNamedStreamsEnumerationEventArgs e);

  /// <summary>
  /// Same slot layout and write-back as CloseHardLinksEnumeration: the contexts in 2 and 3 and the
  /// result code in 5 return, and the enumeration context in 4 does not.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireCloseNamedStreamsEnumeration(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnCloseNamedStreamsEnumeration == null) return;
    CBFSCloseNamedStreamsEnumerationEventArgs e = cbfsCloseNamedStreamsEnumerationEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._FileContext = (System.IntPtr)param[2];
    e._HandleContext = (System.IntPtr)param[3];
    e._EnumerationContext = (System.IntPtr)param[4];
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnCloseNamedStreamsEnumeration, e);
      } else {
        OnCloseNamedStreamsEnumeration(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the CloseNamedStreamsEnumeration event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Slot 4 is skipped on the way back, so the caller's enumeration context stays as passed.
    param[2] = (System.IntPtr)e._FileContext;
    param[3] = (System.IntPtr)e._HandleContext;
    param[5] = (IntPtr)e._ResultCode;
    cbfsCloseNamedStreamsEnumerationEventArgsPool.Return(e);
  }
  #endregion
  
  #region QueryQuotasEventArgs Implementation
  /// <summary>This event fires when the OS needs to read quota information.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to read quota information.")]
  public event OnQueryQuotasHandler OnQueryQuotas;

  public delegate void OnQueryQuotasHandler(object sender, CBFSQueryQuotasEventArgs e);

  /// <summary>
  /// Layout: 0 and 1 SID pointer and length, 2 index, 3 quota-found flag, 4 to 6 addresses of the
  /// 64-bit used amount, threshold and limit, 7 and 8 output SID buffer and its length, 9
  /// enumeration context, 10 result code. No string slot is decoded here, though Charset is still
  /// set. The found flag, the three values, the enumeration context and the result code return.
  /// Slots 7 and 8 are not written back, so any output SID has to be written into the SIDOut buffer
  /// in place.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireQueryQuotas(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnQueryQuotas == null) return;
    CBFSQueryQuotasEventArgs e = cbfsQueryQuotasEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    // The input SID pointer is passed through unchanged, with SIDLength giving its size.
    e._SID = param[0] != IntPtr.Zero ? (System.IntPtr)param[0] : System.IntPtr.Zero;
    e._SIDLength = (int)param[1];
    e._Index = (int)param[2];
    e._QuotaFound = (int)param[3] != 0;
    e._QuotaUsed = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    e._QuotaThreshold = System.Runtime.InteropServices.Marshal.ReadInt64(param[5]);
    e._QuotaLimit = System.Runtime.InteropServices.Marshal.ReadInt64(param[6]);
    e._SIDOut = param[7] != IntPtr.Zero ? (System.IntPtr)param[7] : System.IntPtr.Zero;
    e._SIDOutLength = (int)param[8];
    e._EnumerationContext = (System.IntPtr)param[9];
    e._ResultCode = (int)param[10];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnQueryQuotas, e);
      } else {
        OnQueryQuotas(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the QueryQuotas event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The found flag returns as 1 or 0, and the three quota values are stored through their
    // addresses, so each acts as in/out.
    param[3] = e._QuotaFound ? (IntPtr)1 : IntPtr.Zero;
    System.Runtime.InteropServices.Marshal.WriteInt64(param[4], e._QuotaUsed);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[5], e._QuotaThreshold);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[6], e._QuotaLimit);
    // The enumeration context returns so the caller holds the handler's value for it.
    param[9] = (System.IntPtr)e._EnumerationContext;
    param[10] = (IntPtr)e._ResultCode;
    cbfsQueryQuotasEventArgsPool.Return(e);
  }
  #endregion
  
  #region OffloadReadFileEventArgs Implementation
  /// <summary>This event fires when the OS wants the virtual filesystem to perform an offloaded data transfer (ODX) read operation.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants the virtual filesystem to perform an offloaded data transfer (ODX) read operation.")]
  public event OnOffloadReadFileHandler OnOffloadReadFile;

  public delegate void OnOffloadReadFileHandler(object sender, CBFSOffloadReadFileEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 token time-to-live by value, 2 to 4 addresses of the 64-bit position,
  /// copy length and transfer length, 5 token type, 6 token buffer, 7 address of the 64-bit buffer
  /// length, 8 token length, 9 result flags, 10 handle info address, 11 and 12 contexts, 13 result
  /// code. Outputs are the transfer length through its address, the token type, token length and
  /// result flags as slot values, and the contexts and result code. The token bytes themselves are
  /// written by the handler into TokenBuffer.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireOffloadReadFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnOffloadReadFile == null) return;
    CBFSOffloadReadFileEventArgs e = cbfsOffloadReadFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._TokenTimeToLive = (int)param[1];
    e._Position = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._CopyLength = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    e._TransferLength = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    e._TokenType = (int)param[5];
    e._TokenBuffer = param[6] != IntPtr.Zero ? (System.IntPtr)param[6] : System.IntPtr.Zero;
    // BufferLength is read through an address even though the other lengths here sit in their
    // slots by value; it is an input only.
    e._BufferLength = System.Runtime.InteropServices.Marshal.ReadInt64(param[7]);
    e._TokenLength = (int)param[8];
    e._ResultFlags = (int)param[9];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[10]);
    e._FileContext = (System.IntPtr)param[11];
    e._HandleContext = (System.IntPtr)param[12];
    e._ResultCode = (int)param[13];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnOffloadReadFile, e);
      } else {
        OnOffloadReadFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the OffloadReadFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // TransferLength is stored through slot 4's address, while TokenType, TokenLength and
    // ResultFlags replace the slot values directly.
    System.Runtime.InteropServices.Marshal.WriteInt64(param[4], e._TransferLength);
    param[5] = (IntPtr)e._TokenType;
    param[8] = (IntPtr)e._TokenLength;
    param[9] = (IntPtr)e._ResultFlags;
    param[11] = (System.IntPtr)e._FileContext;
    param[12] = (System.IntPtr)e._HandleContext;
    param[13] = (IntPtr)e._ResultCode;
    cbfsOffloadReadFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region OffloadWriteFileEventArgs Implementation
  /// <summary>This event fires when the OS wants the virtual filesystem to perform an offloaded data transfer (ODX) write operation.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants the virtual filesystem to perform an offloaded data transfer (ODX) write operation.")]
  public event OnOffloadWriteFileHandler OnOffloadWriteFile;

  public delegate void OnOffloadWriteFileHandler(object sender, CBFSOffloadWriteFileEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 to 4 addresses of the 64-bit position, copy length, transfer offset and
  /// transfer length, 5 token type, 6 token pointer, 7 address of the 64-bit token length, 8 result
  /// flags, 9 handle info address, 10 and 11 contexts, 12 result code. Unlike OffloadReadFile, the
  /// token and its type and length are inputs here; only the transfer length, result flags,
  /// contexts and result code return.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireOffloadWriteFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnOffloadWriteFile == null) return;
    CBFSOffloadWriteFileEventArgs e = cbfsOffloadWriteFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._Position = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._CopyLength = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._TransferOffset = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    e._TransferLength = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    e._TokenType = (int)param[5];
    e._Token = param[6] != IntPtr.Zero ? (System.IntPtr)param[6] : System.IntPtr.Zero;
    // Here TokenLength is read through an address with ReadInt64, while OffloadReadFile takes its
    // TokenLength straight from a slot value; the two events read that field differently.
    e._TokenLength = System.Runtime.InteropServices.Marshal.ReadInt64(param[7]);
    e._ResultFlags = (int)param[8];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[9]);
    e._FileContext = (System.IntPtr)param[10];
    e._HandleContext = (System.IntPtr)param[11];
    e._ResultCode = (int)param[12];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnOffloadWriteFile, e);
      } else {
        OnOffloadWriteFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the OffloadWriteFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Only the transfer length goes back through an address; position, copy length and transfer
    // offset stay inputs.
    System.Runtime.InteropServices.Marshal.WriteInt64(param[4], e._TransferLength);
    param[8] = (IntPtr)e._ResultFlags;
    param[10] = (System.IntPtr)e._FileContext;
    param[11] = (System.IntPtr)e._HandleContext;
    param[12] = (IntPtr)e._ResultCode;
    cbfsOffloadWriteFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region GetVolumeIdEventArgs Implementation
  /// <summary>This event fires when the component needs the volume Id.</summary>
  [System.ComponentModel.Description(
      "This event fires when the component needs the volume Id.")]
  public event OnGetVolumeIdHandler OnGetVolumeId;

  public delegate void OnGetVolumeIdHandler(object sender, CBFSGetVolumeIdEventArgs e);

  /// <summary>
  /// Layout: 0 volume id by value, 1 result code. The id is read, exposed to the handler and
  /// written back as the slot value, so a handler that leaves it untouched returns the caller's
  /// value.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireGetVolumeId(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnGetVolumeId == null) return;
    CBFSGetVolumeIdEventArgs e = cbfsGetVolumeIdEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._VolumeId = (int)param[0];
    e._ResultCode = (int)param[1];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnGetVolumeId, e);
      } else {
        OnGetVolumeId(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the GetVolumeId event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The id is cast back into the pointer-sized slot, not written through an address.
    param[0] = (IntPtr)e._VolumeId;
    param[1] = (IntPtr)e._ResultCode;
    cbfsGetVolumeIdEventArgsPool.Return(e);
  }
  #endregion
  
  #region CreateHardLinkEventArgs Implementation
  /// <summary>This event fires when the OS wants to create a new hard link to an existing file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants to create a new hard link to an existing file.")]
  public event OnCreateHardLinkHandler OnCreateHardLink;

  public delegate void OnCreateHardLinkHandler(object sender, CBFSCreateHardLinkEventArgs e);

  /// <summary>
  /// Layout: 0 existing file name, 1 new link name, 2 handle info address, 3 and 4 contexts, 5
  /// result code. Both names are decoded by the same platform rule, and neither is written back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireCreateHardLink(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnCreateHardLink == null) return;
    CBFSCreateHardLinkEventArgs e = cbfsCreateHardLinkEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // LinkName uses the same UTF-8 or UTF-16 choice as FileName, so both strings follow one
    // encoding per process.
    e._LinkName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[1]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[1]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._FileContext = (System.IntPtr)param[3];
    e._HandleContext = (System.IntPtr)param[4];
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnCreateHardLink, e);
      } else {
        OnCreateHardLink(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the CreateHardLink event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[3] = (System.IntPtr)e._FileContext;
    param[4] = (System.IntPtr)e._HandleContext;
    param[5] = (IntPtr)e._ResultCode;
    cbfsCreateHardLinkEventArgsPool.Return(e);
  }
  #endregion
  
  #region GetDefaultQuotaInfoEventArgs Implementation
  /// <summary>This event fires when the OS needs the virtual drive's default quota information.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs the virtual drive's default quota information.")]
  public event OnGetDefaultQuotaInfoHandler OnGetDefaultQuotaInfo;

  public delegate void OnGetDefaultQuotaInfoHandler(object sender, CBFSGetDefaultQuotaInfoEventArgs e);

  /// <summary>
  /// Layout: 0 to 2 addresses of the 64-bit default threshold, default limit and control flags, 3
  /// result code. All three are read before the handler and stored back through the same addresses
  /// afterwards, so they act as in/out values.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireGetDefaultQuotaInfo(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnGetDefaultQuotaInfo == null) return;
    CBFSGetDefaultQuotaInfoEventArgs e = cbfsGetDefaultQuotaInfoEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._DefaultQuotaThreshold = System.Runtime.InteropServices.Marshal.ReadInt64(param[0]);
    e._DefaultQuotaLimit = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._FileSystemControlFlags = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._ResultCode = (int)param[3];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnGetDefaultQuotaInfo, e);
      } else {
        OnGetDefaultQuotaInfo(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the GetDefaultQuotaInfo event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // A handler that sets nothing rewrites the three values it was given.
    System.Runtime.InteropServices.Marshal.WriteInt64(param[0], e._DefaultQuotaThreshold);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[1], e._DefaultQuotaLimit);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[2], e._FileSystemControlFlags);
    param[3] = (IntPtr)e._ResultCode;
    cbfsGetDefaultQuotaInfoEventArgsPool.Return(e);
  }
  #endregion
  
  #region GetObjectIdEventArgs Implementation
  /// <summary>This event fires when the OS needs the object Id and extended information of a volume or a filesystem entry.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs the object Id and extended information of a volume or a filesystem entry.")]
  public event OnGetObjectIdHandler OnGetObjectId;

  public delegate void OnGetObjectIdHandler(object sender, CBFSGetObjectIdEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 should-create flag, 2 and 3 object id buffer and length, 4 and 5
  /// extended information buffer and length, 6 result code. Only the result code is written back,
  /// so the handler must fill the two buffers in place, within the lengths given.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireGetObjectId(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnGetObjectId == null) return;
    CBFSGetObjectIdEventArgs e = cbfsGetObjectIdEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // Nonzero means the caller asks for the object id to be created when it is missing; the flag
    // is input only.
    e._ShouldCreate = (int)param[1] != 0;
    e._ObjectId = param[2] != IntPtr.Zero ? (System.IntPtr)param[2] : System.IntPtr.Zero;
    e._ObjectIdLength = (int)param[3];
    e._ExtendedInformation = param[4] != IntPtr.Zero ? (System.IntPtr)param[4] : System.IntPtr.Zero;
    e._ExtendedInformationLength = (int)param[5];
    e._ResultCode = (int)param[6];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnGetObjectId, e);
      } else {
        OnGetObjectId(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the GetObjectId event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[6] = (IntPtr)e._ResultCode;
    cbfsGetObjectIdEventArgsPool.Return(e);
  }
  #endregion
  
  #region IoctlEventArgs Implementation
  /// <summary>This event fires when the disk behind the virtual filesystem receives a nonstandard request (I/O control code).</summary>
  [System.ComponentModel.Description(
      "This event fires when the disk behind the virtual filesystem receives a nonstandard request (I/O control code).")]
  public event OnIoctlHandler OnIoctl;

  public delegate void OnIoctlHandler(object sender, CBFSIoctlEventArgs e);

  /// <summary>
  /// Same control-request layout as Fsctl without the file context: 0 file name, 1 code, 2 to 5
  /// input and output buffers with their lengths, 6 bytes returned, 7 result code. BytesReturned
  /// and the result code are the only slots written back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireIoctl(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnIoctl == null) return;
    CBFSIoctlEventArgs e = cbfsIoctlEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._Code = (int)param[1];
    e._InputBuffer = param[2] != IntPtr.Zero ? (System.IntPtr)param[2] : System.IntPtr.Zero;
    e._InputBufferLength = (int)param[3];
    e._OutputBuffer = param[4] != IntPtr.Zero ? (System.IntPtr)param[4] : System.IntPtr.Zero;
    e._OutputBufferLength = (int)param[5];
    e._BytesReturned = (int)param[6];
    e._ResultCode = (int)param[7];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnIoctl, e);
      } else {
        OnIoctl(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the Ioctl event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // As in Fsctl, BytesReturned replaces the slot value; output data itself goes only through
    // OutputBuffer.
    param[6] = (IntPtr)e._BytesReturned;
    param[7] = (IntPtr)e._ResultCode;
    cbfsIoctlEventArgsPool.Return(e);
  }
  #endregion
  
  #region SetVolumeLabelEventArgs Implementation
  /// <summary>This event fires when the OS wants to change the volume label.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants to change the volume label.")]
  public event OnSetVolumeLabelHandler OnSetVolumeLabel;

  public delegate void OnSetVolumeLabelHandler(object sender, CBFSSetVolumeLabelEventArgs e);

  /// <summary>
  /// Layout: 0 new label string, 1 result code. The label is input only.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetVolumeLabel(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetVolumeLabel == null) return;
    CBFSSetVolumeLabelEventArgs e = cbfsSetVolumeLabelEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    // The label is decoded by the same per-platform rule as file names.
    e._VolumeLabel = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._ResultCode = (int)param[1];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetVolumeLabel, e);
      } else {
        OnSetVolumeLabel(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetVolumeLabel event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[1] = (IntPtr)e._ResultCode;
    cbfsSetVolumeLabelEventArgsPool.Return(e);
  }
  #endregion
  
  #region OpenFileEventArgs Implementation
  /// <summary>This event fires when the OS wants to open a file or directory.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants to open a file or directory.")]
  public event OnOpenFileHandler OnOpenFile;

  public delegate void OnOpenFileHandler(object sender, CBFSOpenFileEventArgs e);

  /// <summary>
  /// Same layout as CreateFile up to slot 7 but without the isolated flag: 8 and 9 are the file and
  /// handle contexts and 10 the result code. Only the contexts and the result code are written
  /// back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireOpenFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnOpenFile == null) return;
    CBFSOpenFileEventArgs e = cbfsOpenFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._DesiredAccess = (int)param[1];
    e._Attributes = (int)param[2];
    e._ShareMode = (int)param[3];
    e._NTCreateDisposition = (int)param[4];
    e._NTDesiredAccess = (int)param[5];
    // The infos are read through addresses, as in CreateFile, and stay inputs.
    e._FileInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[6]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[7]);
    e._FileContext = (System.IntPtr)param[8];
    e._HandleContext = (System.IntPtr)param[9];
    e._ResultCode = (int)param[10];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnOpenFile, e);
      } else {
        OnOpenFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the OpenFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Contexts set here are what later events for the same open receive in their FileContext and
    // HandleContext slots, if the caller passes them on.
    param[8] = (System.IntPtr)e._FileContext;
    param[9] = (System.IntPtr)e._HandleContext;
    param[10] = (IntPtr)e._ResultCode;
    cbfsOpenFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region ReadFileEventArgs Implementation
  /// <summary>This event fires when the OS needs to read data from an open file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to read data from an open file.")]
  public event OnReadFileHandler OnReadFile;

  public delegate void OnReadFileHandler(object sender, CBFSReadFileEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 address of the 64-bit position, 2 data buffer, 3 and 4 addresses of
  /// bytes-to-read and bytes-read, 5 handle info address, 6 and 7 contexts, 8 result code. The
  /// handler copies data into Buffer itself and sets BytesRead. A handler that can supply only 1000
  /// of 4096 requested bytes sets BytesRead to 1000, and that value is stored through slot 4's
  /// address.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireReadFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnReadFile == null) return;
    CBFSReadFileEventArgs e = cbfsReadFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._Position = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._Buffer = param[2] != IntPtr.Zero ? (System.IntPtr)param[2] : System.IntPtr.Zero;
    e._BytesToRead = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    // BytesRead is read in as well, so a handler that does not set it returns the caller's initial
    // value.
    e._BytesRead = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[5]);
    e._FileContext = (System.IntPtr)param[6];
    e._HandleContext = (System.IntPtr)param[7];
    e._ResultCode = (int)param[8];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnReadFile, e);
      } else {
        OnReadFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the ReadFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Position and bytes-to-read are not written back; only the count read, the contexts and the
    // result code are.
    System.Runtime.InteropServices.Marshal.WriteInt64(param[4], e._BytesRead);
    param[6] = (System.IntPtr)e._FileContext;
    param[7] = (System.IntPtr)e._HandleContext;
    param[8] = (IntPtr)e._ResultCode;
    cbfsReadFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region SetQuotasEventArgs Implementation
  /// <summary>This event fires when the OS needs to update quota information.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to update quota information.")]
  public event OnSetQuotasHandler OnSetQuotas;

  public delegate void OnSetQuotasHandler(object sender, CBFSSetQuotasEventArgs e);

  /// <summary>
  /// Layout: 0 and 1 SID pointer and length, 2 remove flag, 3 found flag, 4 to 6 addresses of the
  /// used amount, threshold and limit, 7 enumeration context, 8 result code. Unlike QueryQuotas,
  /// the three values are inputs only; the found flag, enumeration context and result code are
  /// written back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetQuotas(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetQuotas == null) return;
    CBFSSetQuotasEventArgs e = cbfsSetQuotasEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._SID = param[0] != IntPtr.Zero ? (System.IntPtr)param[0] : System.IntPtr.Zero;
    e._SIDLength = (int)param[1];
    // RemoveQuota and the three amounts describe the request; none of them returns to the caller.
    e._RemoveQuota = (int)param[2] != 0;
    e._QuotaFound = (int)param[3] != 0;
    e._QuotaUsed = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    e._QuotaThreshold = System.Runtime.InteropServices.Marshal.ReadInt64(param[5]);
    e._QuotaLimit = System.Runtime.InteropServices.Marshal.ReadInt64(param[6]);
    e._EnumerationContext = (System.IntPtr)param[7];
    e._ResultCode = (int)param[8];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetQuotas, e);
      } else {
        OnSetQuotas(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetQuotas event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The found flag is the only boolean written back in this event.
    param[3] = e._QuotaFound ? (IntPtr)1 : IntPtr.Zero;
    param[7] = (System.IntPtr)e._EnumerationContext;
    param[8] = (IntPtr)e._ResultCode;
    cbfsSetQuotasEventArgsPool.Return(e);
  }
  #endregion
  
  #region QueryAllocatedRangesEventArgs Implementation
  /// <summary>This event fires when the OS needs to query valid ranges within a file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to query valid ranges within a file.")]
  public event OnQueryAllocatedRangesHandler OnQueryAllocatedRanges;

  public delegate void OnQueryAllocatedRangesHandler(object sender, CBFSQueryAllocatedRangesEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 and 2 addresses of the 64-bit position and length of the range to
  /// query, 3 and 4 output buffer and its length, 5 length returned, 6 handle info address, 7 and 8
  /// contexts, 9 result code. The handler writes range data into Buffer and reports the byte count
  /// in LengthReturned, which returns as a slot value.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireQueryAllocatedRanges(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnQueryAllocatedRanges == null) return;
    CBFSQueryAllocatedRangesEventArgs e = cbfsQueryAllocatedRangesEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._Position = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._Length = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._Buffer = param[3] != IntPtr.Zero ? (System.IntPtr)param[3] : System.IntPtr.Zero;
    e._BufferLength = (int)param[4];
    e._LengthReturned = (int)param[5];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[6]);
    e._FileContext = (System.IntPtr)param[7];
    e._HandleContext = (System.IntPtr)param[8];
    e._ResultCode = (int)param[9];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnQueryAllocatedRanges, e);
      } else {
        OnQueryAllocatedRanges(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the QueryAllocatedRanges event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // LengthReturned replaces the slot value; the range being queried is not written back.
    param[5] = (IntPtr)e._LengthReturned;
    param[7] = (System.IntPtr)e._FileContext;
    param[8] = (System.IntPtr)e._HandleContext;
    param[9] = (IntPtr)e._ResultCode;
    cbfsQueryAllocatedRangesEventArgsPool.Return(e);
  }
  #endregion
  
  #region SetDefaultQuotaInfoEventArgs Implementation
  /// <summary>This event fires when the OS needs to set the virtual drive's default quota information.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to set the virtual drive's default quota information.")]
  public event OnSetDefaultQuotaInfoHandler OnSetDefaultQuotaInfo;

  public delegate void OnSetDefaultQuotaInfoHandler(object sender, CBFSSetDefaultQuotaInfoEventArgs e);

  /// <summary>
  /// Uses the same three addresses as GetDefaultQuotaInfo, but read only: the new threshold, limit
  /// and flags reach the handler, and only the result code in slot 3 goes back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetDefaultQuotaInfo(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetDefaultQuotaInfo == null) return;
    CBFSSetDefaultQuotaInfoEventArgs e = cbfsSetDefaultQuotaInfoEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._DefaultQuotaThreshold = System.Runtime.InteropServices.Marshal.ReadInt64(param[0]);
    e._DefaultQuotaLimit = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._FileSystemControlFlags = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._ResultCode = (int)param[3];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetDefaultQuotaInfo, e);
      } else {
        OnSetDefaultQuotaInfo(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetDefaultQuotaInfo event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Unlike GetDefaultQuotaInfo, nothing is stored through the three addresses here.
    param[3] = (IntPtr)e._ResultCode;
    cbfsSetDefaultQuotaInfoEventArgsPool.Return(e);
  }
  #endregion
  
  #region UnmountEventArgs Implementation
  /// <summary>This event fires after the component unmounts media from the virtual drive, making it unavailable.</summary>
  [System.ComponentModel.Description(
      "This event fires after the component unmounts media from the virtual drive, making it unavailable.")]
  public event OnUnmountHandler OnUnmount;

  public delegate void OnUnmountHandler(object sender, CBFSUnmountEventArgs e);

  /// <summary>
  /// Single result-code slot 0, as in Mount and Ejected.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireUnmount(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnUnmount == null) return;
    CBFSUnmountEventArgs e = cbfsUnmountEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._ResultCode = (int)param[0];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnUnmount, e);
      } else {
        OnUnmount(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the Unmount event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The handler's result code replaces the one passed in.
    param[0] = (IntPtr)e._ResultCode;
    cbfsUnmountEventArgsPool.Return(e);
  }
  #endregion
  
  #region EnumerateDirectoryEventArgs Implementation
  /// <summary>This event fires when the OS needs to enumerate a directory's contents.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to enumerate a directory's contents.")]
  public event OnEnumerateDirectoryHandler OnEnumerateDirectory;

  public delegate void OnEnumerateDirectoryHandler(object sender, CBFSEnumerateDirectoryEventArgs e);

  /// <summary>
  /// The largest layout in the class: 0 directory name, 1 mask, 2 case-sensitive flag, 3 restart
  /// flag, 4 requested-info bits, 5 found flag, 6 and 7 name and short-name buffers sized by
  /// cbparam, 8 to 11 addresses of the four file times, 12 to 16 addresses of size, allocation
  /// size, file id, attributes and reparse tag, 17 EA size, 18 handle info address, 19 to 21
  /// directory, handle and enumeration contexts, 22 result code. Everything describing the found
  /// entry is written back. The request fields in slots 0 to 4 and the handle info are inputs only.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireEnumerateDirectory(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnEnumerateDirectory == null) return;
    CBFSEnumerateDirectoryEventArgs e = cbfsEnumerateDirectoryEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._DirectoryName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // The mask is decoded like any other name; matching it against entries is left to the handler,
    // for example through FileMatchesMask.
    e._Mask = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[1]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[1]);
    e._CaseSensitive = (int)param[2] != 0;
    e._Restart = (int)param[3] != 0;
    e._RequestedInfo = (int)param[4];
    e._FileFound = (int)param[5] != 0;
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[6]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[6]);
    e._ShortFileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[7]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[7]);
    // File times are clamped so a negative value becomes 0 before conversion, because
    // DateTime.FromFileTimeUtc throws on negative input. 0 maps to the start of year 1601 UTC, and
    // DateTimeToFileTime turns that back into 0 on the way out.
    long creationTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[8]);
    if (creationTime < 0) creationTime = 0;
    e._CreationTime = System.DateTime.FromFileTimeUtc(creationTime);
    long lastAccessTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[9]);
    if (lastAccessTime < 0) lastAccessTime = 0;
    e._LastAccessTime = System.DateTime.FromFileTimeUtc(lastAccessTime);
    long lastWriteTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[10]);
    if (lastWriteTime < 0) lastWriteTime = 0;
    e._LastWriteTime = System.DateTime.FromFileTimeUtc(lastWriteTime);
    long changeTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[11]);
    if (changeTime < 0) changeTime = 0;
    e._ChangeTime = System.DateTime.FromFileTimeUtc(changeTime);
    e._Size = System.Runtime.InteropServices.Marshal.ReadInt64(param[12]);
    e._AllocationSize = System.Runtime.InteropServices.Marshal.ReadInt64(param[13]);
    e._FileId = System.Runtime.InteropServices.Marshal.ReadInt64(param[14]);
    // Attributes arrive here as a 64-bit value behind an address, not as a slot value.
    e._Attributes = System.Runtime.InteropServices.Marshal.ReadInt64(param[15]);
    e._ReparseTag = System.Runtime.InteropServices.Marshal.ReadInt64(param[16]);
    e._EaSize = (int)param[17];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[18]);
    e._DirectoryContext = (System.IntPtr)param[19];
    e._HandleContext = (System.IntPtr)param[20];
    e._EnumerationContext = (System.IntPtr)param[21];
    e._ResultCode = (int)param[22];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnEnumerateDirectory, e);
      } else {
        OnEnumerateDirectory(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the EnumerateDirectory event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The found flag returns as 1 or 0; the caller reads it to tell whether the other output
    // fields describe an entry.
    param[5] = e._FileFound ? (IntPtr)1 : IntPtr.Zero;
    // Both name buffers receive the handler's strings, and the counts written replace the
    // capacities in cbparam[6] and cbparam[7]. An empty short name writes nothing and stores 0.
    cbparam[6] = StringToSPTRBuf(e._FileName, param[6], cbparam[6]);
    cbparam[7] = StringToSPTRBuf(e._ShortFileName, param[7], cbparam[7]);
    // Times go back through DateTimeToFileTime, so a value before 1601 UTC, including
    // default(DateTime), is written as 0 rather than throwing.
    System.Runtime.InteropServices.Marshal.WriteInt64(param[8], DateTimeToFileTime(e._CreationTime));
    System.Runtime.InteropServices.Marshal.WriteInt64(param[9], DateTimeToFileTime(e._LastAccessTime));
    System.Runtime.InteropServices.Marshal.WriteInt64(param[10], DateTimeToFileTime(e._LastWriteTime));
    System.Runtime.InteropServices.Marshal.WriteInt64(param[11], DateTimeToFileTime(e._ChangeTime));
    System.Runtime.InteropServices.Marshal.WriteInt64(param[12], e._Size);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[13], e._AllocationSize);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[14], e._FileId);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[15], e._Attributes);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[16], e._ReparseTag);
    // EA size and the three contexts go back as slot values; slot 18, the handle info, is skipped.
    param[17] = (IntPtr)e._EaSize;
    param[19] = (System.IntPtr)e._DirectoryContext;
    param[20] = (System.IntPtr)e._HandleContext;
    param[21] = (System.IntPtr)e._EnumerationContext;
    param[22] = (IntPtr)e._ResultCode;
    cbfsEnumerateDirectoryEventArgsPool.Return(e);
  }
  #endregion
  
  #region GetVolumeLabelEventArgs Implementation
  /// <summary>This event fires when the OS needs the volume label.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs the volume label.")]
  public event OnGetVolumeLabelHandler OnGetVolumeLabel;

  public delegate void OnGetVolumeLabelHandler(object sender, CBFSGetVolumeLabelEventArgs e);

  /// <summary>
  /// Layout: 0 label buffer with its capacity in cbparam[0], 1 result code. The buffer is decoded
  /// first, so the handler sees its contents on entry. It is then overwritten with Buffer, and
  /// cbparam[0] becomes the count written.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireGetVolumeLabel(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnGetVolumeLabel == null) return;
    CBFSGetVolumeLabelEventArgs e = cbfsGetVolumeLabelEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._Buffer = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._ResultCode = (int)param[1];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnGetVolumeLabel, e);
      } else {
        OnGetVolumeLabel(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the GetVolumeLabel event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // On Windows, a label longer than cbparam[0] characters throws ArgumentException at this
    // point; a null or empty label writes nothing and stores 0.
    cbparam[0] = StringToSPTRBuf(e._Buffer, param[0], cbparam[0]);
    param[1] = (IntPtr)e._ResultCode;
    cbfsGetVolumeLabelEventArgsPool.Return(e);
  }
  #endregion
  
  #region GetFileInfoEventArgs Implementation
  /// <summary>This event fires when the OS needs information about a file or directory.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs information about a file or directory.")]
  public event OnGetFileInfoHandler OnGetFileInfo;

  public delegate void OnGetFileInfoHandler(object sender, CBFSGetFileInfoEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 requested-info bits, 2 exists flag, 3 to 6 addresses of the four file
  /// times, 7 to 11 addresses of size, allocation size, file id, attributes and reparse tag, 12
  /// hard link count, 13 and 14 short-name and real-name buffers sized by cbparam, 15 EA size, 16
  /// isolated flag, 17 result code. Every field except the file name and the requested-info bits is
  /// written back after the handler.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireGetFileInfo(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnGetFileInfo == null) return;
    CBFSGetFileInfoEventArgs e = cbfsGetFileInfoEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._RequestedInfo = (int)param[1];
    e._FileExists = (int)param[2] != 0;
    // Same clamp as EnumerateDirectory: a negative incoming time is treated as 0 so
    // FromFileTimeUtc does not throw.
    long creationTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    if (creationTime < 0) creationTime = 0;
    e._CreationTime = System.DateTime.FromFileTimeUtc(creationTime);
    long lastAccessTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    if (lastAccessTime < 0) lastAccessTime = 0;
    e._LastAccessTime = System.DateTime.FromFileTimeUtc(lastAccessTime);
    long lastWriteTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[5]);
    if (lastWriteTime < 0) lastWriteTime = 0;
    e._LastWriteTime = System.DateTime.FromFileTimeUtc(lastWriteTime);
    long changeTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[6]);
    if (changeTime < 0) changeTime = 0;
    e._ChangeTime = System.DateTime.FromFileTimeUtc(changeTime);
    e._Size = System.Runtime.InteropServices.Marshal.ReadInt64(param[7]);
    e._AllocationSize = System.Runtime.InteropServices.Marshal.ReadInt64(param[8]);
    e._FileId = System.Runtime.InteropServices.Marshal.ReadInt64(param[9]);
    e._Attributes = System.Runtime.InteropServices.Marshal.ReadInt64(param[10]);
    e._ReparseTag = System.Runtime.InteropServices.Marshal.ReadInt64(param[11]);
    // The hard link count travels in the slot itself, so it is cast rather than read through an
    // address.
    e._HardLinkCount = (int)param[12];
    e._ShortFileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[13]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[13]);
    e._RealFileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[14]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[14]);
    e._EaSize = (int)param[15];
    e._Isolated = (int)param[16] != 0;
    e._ResultCode = (int)param[17];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnGetFileInfo, e);
      } else {
        OnGetFileInfo(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the GetFileInfo event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The exists flag returns as 1 or 0 before the times and sizes are stored through their
    // addresses.
    param[2] = e._FileExists ? (IntPtr)1 : IntPtr.Zero;
    System.Runtime.InteropServices.Marshal.WriteInt64(param[3], DateTimeToFileTime(e._CreationTime));
    System.Runtime.InteropServices.Marshal.WriteInt64(param[4], DateTimeToFileTime(e._LastAccessTime));
    System.Runtime.InteropServices.Marshal.WriteInt64(param[5], DateTimeToFileTime(e._LastWriteTime));
    System.Runtime.InteropServices.Marshal.WriteInt64(param[6], DateTimeToFileTime(e._ChangeTime));
    System.Runtime.InteropServices.Marshal.WriteInt64(param[7], e._Size);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[8], e._AllocationSize);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[9], e._FileId);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[10], e._Attributes);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[11], e._ReparseTag);
    param[12] = (IntPtr)e._HardLinkCount;
    // ShortFileName and then RealFileName are copied into the caller's buffers, and the counts
    // written replace the capacities in cbparam[13] and cbparam[14].
    cbparam[13] = StringToSPTRBuf(e._ShortFileName, param[13], cbparam[13]);
    cbparam[14] = StringToSPTRBuf(e._RealFileName, param[14], cbparam[14]);
    param[15] = (IntPtr)e._EaSize;
    // Isolated and the result code close the write-back, as slot values.
    param[16] = e._Isolated ? (IntPtr)1 : IntPtr.Zero;
    param[17] = (IntPtr)e._ResultCode;
    cbfsGetFileInfoEventArgsPool.Return(e);
  }
  #endregion
  
  #region GetFileNameByFileIdEventArgs Implementation
  /// <summary>This event fires when the component needs to translate a file Id to a file or directory path.</summary>
  [System.ComponentModel.Description(
      "This event fires when the component needs to translate a file Id to a file or directory path.")]
  public event OnGetFileNameByFileIdHandler OnGetFileNameByFileId;

  public delegate void OnGetFileNameByFileIdHandler(object sender, CBFSGetFileNameByFileIdEventArgs e);

  /// <summary>
  /// Layout: 0 address of the 64-bit file id, 1 path buffer with capacity in cbparam[1], 2 result
  /// code. The id is input only. The path goes back through StringToSPTRBuf, and its length in
  /// units replaces cbparam[1].
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireGetFileNameByFileId(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnGetFileNameByFileId == null) return;
    CBFSGetFileNameByFileIdEventArgs e = cbfsGetFileNameByFileIdEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileId = System.Runtime.InteropServices.Marshal.ReadInt64(param[0]);
    e._FilePath = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[1]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[1]);
    e._ResultCode = (int)param[2];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnGetFileNameByFileId, e);
      } else {
        OnGetFileNameByFileId(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the GetFileNameByFileId event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // A null or empty path writes nothing and sets cbparam[1] to 0, which the caller can treat as
    // no path supplied.
    cbparam[1] = StringToSPTRBuf(e._FilePath, param[1], cbparam[1]);
    param[2] = (IntPtr)e._ResultCode;
    cbfsGetFileNameByFileIdEventArgsPool.Return(e);
  }
  #endregion
  
  #region GetReparsePointEventArgs Implementation
  /// <summary>This event fires when the OS wants to read a reparse point for a file or directory.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants to read a reparse point for a file or directory.")]
  public event OnGetReparsePointHandler OnGetReparsePoint;

  public delegate void OnGetReparsePointHandler(object sender, CBFSGetReparsePointEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 reparse buffer, 2 its length, 3 handle info address, 4 and 5 contexts,
  /// 6 result code. The handler fills ReparseBuffer in place and sets ReparseBufferLength to the
  /// length it reports, which replaces the incoming length in slot 2.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireGetReparsePoint(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnGetReparsePoint == null) return;
    CBFSGetReparsePointEventArgs e = cbfsGetReparsePointEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._ReparseBuffer = param[1] != IntPtr.Zero ? (System.IntPtr)param[1] : System.IntPtr.Zero;
    e._ReparseBufferLength = (int)param[2];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    e._FileContext = (System.IntPtr)param[4];
    e._HandleContext = (System.IntPtr)param[5];
    e._ResultCode = (int)param[6];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnGetReparsePoint, e);
      } else {
        OnGetReparsePoint(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the GetReparsePoint event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Unlike DeleteReparsePoint and SetReparsePoint, this event returns the buffer length.
    param[2] = (IntPtr)e._ReparseBufferLength;
    param[4] = (System.IntPtr)e._FileContext;
    param[5] = (System.IntPtr)e._HandleContext;
    param[6] = (IntPtr)e._ResultCode;
    cbfsGetReparsePointEventArgsPool.Return(e);
  }
  #endregion
  
  #region SetAllocationSizeEventArgs Implementation
  /// <summary>This event fires when the OS needs to set a file's allocation size.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to set a file's allocation size.")]
  public event OnSetAllocationSizeHandler OnSetAllocationSize;

  public delegate void OnSetAllocationSizeHandler(object sender, CBFSSetAllocationSizeEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 address of the 64-bit allocation size, 2 handle info address, 3 and 4
  /// contexts, 5 result code. The size is input only.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetAllocationSize(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetAllocationSize == null) return;
    CBFSSetAllocationSizeEventArgs e = cbfsSetAllocationSizeEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._AllocationSize = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._FileContext = (System.IntPtr)param[3];
    e._HandleContext = (System.IntPtr)param[4];
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetAllocationSize, e);
      } else {
        OnSetAllocationSize(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetAllocationSize event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // Only the contexts and the result code are written back.
    param[3] = (System.IntPtr)e._FileContext;
    param[4] = (System.IntPtr)e._HandleContext;
    param[5] = (IntPtr)e._ResultCode;
    cbfsSetAllocationSizeEventArgsPool.Return(e);
  }
  #endregion
  
  #region GetVolumeSizeEventArgs Implementation
  /// <summary>This event fires when the OS needs information about the virtual drive's capacity and free space.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs information about the virtual drive's capacity and free space.")]
  public event OnGetVolumeSizeHandler OnGetVolumeSize;

  public delegate void OnGetVolumeSizeHandler(object sender, CBFSGetVolumeSizeEventArgs e);

  /// <summary>
  /// Layout: 0 and 1 addresses of the 64-bit total and available sector counts, 2 result code. Both
  /// counts are read before and stored back after the handler, so untouched values return
  /// unchanged.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireGetVolumeSize(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnGetVolumeSize == null) return;
    CBFSGetVolumeSizeEventArgs e = cbfsGetVolumeSizeEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._TotalSectors = System.Runtime.InteropServices.Marshal.ReadInt64(param[0]);
    e._AvailableSectors = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._ResultCode = (int)param[2];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnGetVolumeSize, e);
      } else {
        OnGetVolumeSize(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the GetVolumeSize event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The counts are written through the addresses read at the start of the method.
    System.Runtime.InteropServices.Marshal.WriteInt64(param[0], e._TotalSectors);
    System.Runtime.InteropServices.Marshal.WriteInt64(param[1], e._AvailableSectors);
    param[2] = (IntPtr)e._ResultCode;
    cbfsGetVolumeSizeEventArgsPool.Return(e);
  }
  #endregion
  
  #region QueryEaEventArgs Implementation
  /// <summary>This event fires when the OS needs to query extended attributes of a file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to query extended attributes of a file.")]
  public event OnQueryEaHandler OnQueryEa;

  public delegate void OnQueryEaHandler(object sender, CBFSQueryEaEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 and 2 output buffer and length, 3 return-single-entry flag, 4 and 5 EA
  /// name list and its length, 6 index, 7 restart flag, 8 length returned, 9 handle info address,
  /// 10 and 11 contexts, 12 result code. The handler writes entries into Buffer and reports the
  /// bytes used in LengthReturned; the request fields are not written back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireQueryEa(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnQueryEa == null) return;
    CBFSQueryEaEventArgs e = cbfsQueryEaEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._Buffer = param[1] != IntPtr.Zero ? (System.IntPtr)param[1] : System.IntPtr.Zero;
    e._BufferLength = (int)param[2];
    e._ReturnSingleEntry = (int)param[3] != 0;
    // The name list pointer is passed through unchanged and may be zero; EaListLength gives its
    // size.
    e._EaList = param[4] != IntPtr.Zero ? (System.IntPtr)param[4] : System.IntPtr.Zero;
    e._EaListLength = (int)param[5];
    e._EaIndex = (int)param[6];
    e._RestartScan = (int)param[7] != 0;
    e._LengthReturned = (int)param[8];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[9]);
    e._FileContext = (System.IntPtr)param[10];
    e._HandleContext = (System.IntPtr)param[11];
    e._ResultCode = (int)param[12];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnQueryEa, e);
      } else {
        OnQueryEa(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the QueryEa event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // LengthReturned replaces the slot value, followed by the contexts and the result code.
    param[8] = (IntPtr)e._LengthReturned;
    param[10] = (System.IntPtr)e._FileContext;
    param[11] = (System.IntPtr)e._HandleContext;
    param[12] = (IntPtr)e._ResultCode;
    cbfsQueryEaEventArgsPool.Return(e);
  }
  #endregion
  
  #region DeleteFileEventArgs Implementation
  /// <summary>This event fires when the OS needs to delete a file or directory.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to delete a file or directory.")]
  public event OnDeleteFileHandler OnDeleteFile;

  public delegate void OnDeleteFileHandler(object sender, CBFSDeleteFileEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 POSIX-deletion flag, 2 file context, 3 result code. There is no handle
  /// info or handle context slot. The file context and the result code are written back.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireDeleteFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnDeleteFile == null) return;
    CBFSDeleteFileEventArgs e = cbfsDeleteFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // The flag is input only; nonzero sets PosixDeletion.
    e._PosixDeletion = (int)param[1] != 0;
    e._FileContext = (System.IntPtr)param[2];
    e._ResultCode = (int)param[3];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnDeleteFile, e);
      } else {
        OnDeleteFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the DeleteFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[2] = (System.IntPtr)e._FileContext;
    param[3] = (IntPtr)e._ResultCode;
    cbfsDeleteFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region RenameOrMoveFileEventArgs Implementation
  /// <summary>This event fires when the OS wants to rename or move a file or directory within the virtual filesystem.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS wants to rename or move a file or directory within the virtual filesystem.")]
  public event OnRenameOrMoveFileHandler OnRenameOrMoveFile;

  public delegate void OnRenameOrMoveFileHandler(object sender, CBFSRenameOrMoveFileEventArgs e);

  /// <summary>
  /// Layout: 0 current name, 1 new name, 2 handle info address, 3 and 4 contexts, 5 result code.
  /// Both names are inputs only.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireRenameOrMoveFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnRenameOrMoveFile == null) return;
    CBFSRenameOrMoveFileEventArgs e = cbfsRenameOrMoveFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._NewFileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[1]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[1]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._FileContext = (System.IntPtr)param[3];
    e._HandleContext = (System.IntPtr)param[4];
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnRenameOrMoveFile, e);
      } else {
        OnRenameOrMoveFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the RenameOrMoveFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The contexts return, so a handler can update the context it keeps for the renamed object.
    param[3] = (System.IntPtr)e._FileContext;
    param[4] = (System.IntPtr)e._HandleContext;
    param[5] = (IntPtr)e._ResultCode;
    cbfsRenameOrMoveFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region MountEventArgs Implementation
  /// <summary>This event fires after the component mounts media into the virtual drive, making it available.</summary>
  [System.ComponentModel.Description(
      "This event fires after the component mounts media into the virtual drive, making it available.")]
  public event OnMountHandler OnMount;

  public delegate void OnMountHandler(object sender, CBFSMountEventArgs e);

  /// <summary>
  /// Single result-code slot 0.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireMount(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnMount == null) return;
    CBFSMountEventArgs e = cbfsMountEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._ResultCode = (int)param[0];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnMount, e);
      } else {
        OnMount(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the Mount event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // The handler's result code replaces the one passed in.
    param[0] = (IntPtr)e._ResultCode;
    cbfsMountEventArgsPool.Return(e);
  }
  #endregion
  
  #region WriteFileEventArgs Implementation
  /// <summary>This event fires when the OS needs to write data to an open file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to write data to an open file.")]
  public event OnWriteFileHandler OnWriteFile;

  public delegate void OnWriteFileHandler(object sender, CBFSWriteFileEventArgs e);

  /// <summary>
  /// Layout mirrors ReadFile: 0 name, 1 address of the position, 2 data buffer, 3 and 4 addresses
  /// of bytes-to-write and bytes-written, 5 handle info address, 6 and 7 contexts, 8 result code.
  /// Only BytesWritten is stored back through its address; the position and bytes-to-write are
  /// inputs.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireWriteFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnWriteFile == null) return;
    CBFSWriteFileEventArgs e = cbfsWriteFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._Position = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._Buffer = param[2] != IntPtr.Zero ? (System.IntPtr)param[2] : System.IntPtr.Zero;
    e._BytesToWrite = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    // BytesWritten starts as the caller's value, so a handler that writes but never sets it
    // returns that initial value.
    e._BytesWritten = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[5]);
    e._FileContext = (System.IntPtr)param[6];
    e._HandleContext = (System.IntPtr)param[7];
    e._ResultCode = (int)param[8];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnWriteFile, e);
      } else {
        OnWriteFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the WriteFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    System.Runtime.InteropServices.Marshal.WriteInt64(param[4], e._BytesWritten);
    param[6] = (System.IntPtr)e._FileContext;
    param[7] = (System.IntPtr)e._HandleContext;
    param[8] = (IntPtr)e._ResultCode;
    cbfsWriteFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region DeleteObjectIdEventArgs Implementation
  /// <summary>This event fires when the OS needs to remove the object Id and extended information from a volume or a filesystem entry.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to remove the object Id and extended information from a volume or a filesystem entry.")]
  public event OnDeleteObjectIdHandler OnDeleteObjectId;

  public delegate void OnDeleteObjectIdHandler(object sender, CBFSDeleteObjectIdEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 result code.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireDeleteObjectId(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnDeleteObjectId == null) return;
    CBFSDeleteObjectIdEventArgs e = cbfsDeleteObjectIdEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._ResultCode = (int)param[1];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnDeleteObjectId, e);
      } else {
        OnDeleteObjectId(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the DeleteObjectId event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[1] = (IntPtr)e._ResultCode;
    cbfsDeleteObjectIdEventArgsPool.Return(e);
  }
  #endregion

  #region SetObjectIdEventArgs Implementation
  /// <summary>This event fires when the OS needs to set the object Id and extended information of a volume or of a filesystem entry.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to set the object Id and extended information of a volume or of a filesystem entry.")]
  public event OnSetObjectIdHandler OnSetObjectId;

  public delegate void OnSetObjectIdHandler(object sender, CBFSSetObjectIdEventArgs e);

  /// <summary>
  /// Layout matches GetObjectId, with OnlyExtendedInfo in place of ShouldCreate. The buffers are
  /// inputs here, and only the result code in slot 6 returns.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetObjectId(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetObjectId == null) return;
    CBFSSetObjectIdEventArgs e = cbfsSetObjectIdEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._OnlyExtendedInfo = (int)param[1] != 0;
    e._ObjectId = param[2] != IntPtr.Zero ? (System.IntPtr)param[2] : System.IntPtr.Zero;
    e._ObjectIdLength = (int)param[3];
    e._ExtendedInformation = param[4] != IntPtr.Zero ? (System.IntPtr)param[4] : System.IntPtr.Zero;
    e._ExtendedInformationLength = (int)param[5];
    e._ResultCode = (int)param[6];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetObjectId, e);
      } else {
        OnSetObjectId(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetObjectId event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[6] = (IntPtr)e._ResultCode;
    cbfsSetObjectIdEventArgsPool.Return(e);
  }
  #endregion
  
  #region SetFileSizeEventArgs Implementation
  /// <summary>This event fires when the OS needs to change the size of an open file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to change the size of an open file.")]
  public event OnSetFileSizeHandler OnSetFileSize;

  public delegate void OnSetFileSizeHandler(object sender, CBFSSetFileSizeEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 address of the new 64-bit size, 2 handle info address, 3 and 4
  /// contexts, 5 result code. The size is input only.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetFileSize(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetFileSize == null) return;
    CBFSSetFileSizeEventArgs e = cbfsSetFileSizeEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._Size = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._FileContext = (System.IntPtr)param[3];
    e._HandleContext = (System.IntPtr)param[4];
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetFileSize, e);
      } else {
        OnSetFileSize(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetFileSize event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[3] = (System.IntPtr)e._FileContext;
    param[4] = (System.IntPtr)e._HandleContext;
    param[5] = (IntPtr)e._ResultCode;
    cbfsSetFileSizeEventArgsPool.Return(e);
  }
  #endregion
  
  #region WorkerThreadTerminationEventArgs Implementation
  /// <summary>This event fires just before a worker thread is terminated.</summary>
  [System.ComponentModel.Description(
      "Fires just before a worker thread is terminated.")]
  public event OnWorkerThreadTerminationHandler OnWorkerThreadTermination;

  public delegate void OnWorkerThreadTerminationHandler(object sender, CBFSWorkerThreadTerminationEventArgs e);

  /// <summary>
  /// Reads and writes no slot. The args carry only Charset, and the handler's only effect on the
  /// caller is an error stored through SetEventError.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireWorkerThreadTermination(int cparam, System.IntPtr* param, int* cbparam) {
      if (OnWorkerThreadTermination == null) return;
        CBFSWorkerThreadTerminationEventArgs e = cbfsWorkerThreadTerminationEventArgsPool.Take();
        e.Charset = obj.GetNativeEncodingName();
        try {
          if (invoker != null
              && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnWorkerThreadTermination, e);
          } else {
            OnWorkerThreadTermination(this, e);
          }
        }
        catch (Exception ex_) {
          CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the WorkerThreadTermination event handler: " + ex_.Message);
          ReportEventError(ce);
          obj.SetEventError(ce);
        }
      cbfsWorkerThreadTerminationEventArgsPool.Return(e);
  }
  #endregion
  
  #region SetFileAttributesEventArgs Implementation
  /// <summary>This event fires when the OS needs to change the attributes of an open file or directory.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to change the attributes of an open file or directory.")]
  public event OnSetFileAttributesHandler OnSetFileAttributes;

  public delegate void OnSetFileAttributesHandler(object sender, CBFSSetFileAttributesEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 to 4 addresses of creation, access, write and change times, 5
  /// attributes by value, 6 event origin, 7 handle info address, 8 and 9 contexts, 10 result code.
  /// The times are clamped as in GetFileInfo but are inputs only. Attributes come from the slot
  /// value here, whereas GetFileInfo and EnumerateDirectory read them as 64-bit values through an
  /// address.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetFileAttributes(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetFileAttributes == null) return;
    CBFSSetFileAttributesEventArgs e = cbfsSetFileAttributesEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    // A negative time is treated as 0 and reaches the handler as the start of year 1601 UTC.
    long creationTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    if (creationTime < 0) creationTime = 0;
    e._CreationTime = System.DateTime.FromFileTimeUtc(creationTime);
    long lastAccessTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    if (lastAccessTime < 0) lastAccessTime = 0;
    e._LastAccessTime = System.DateTime.FromFileTimeUtc(lastAccessTime);
    long lastWriteTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);
    if (lastWriteTime < 0) lastWriteTime = 0;
    e._LastWriteTime = System.DateTime.FromFileTimeUtc(lastWriteTime);
    long changeTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);
    if (changeTime < 0) changeTime = 0;
    e._ChangeTime = System.DateTime.FromFileTimeUtc(changeTime);
    e._Attributes = (int)param[5];
    e._EventOrigin = (int)param[6];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[7]);
    e._FileContext = (System.IntPtr)param[8];
    e._HandleContext = (System.IntPtr)param[9];
    e._ResultCode = (int)param[10];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetFileAttributes, e);
      } else {
        OnSetFileAttributes(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetFileAttributes event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // None of the times or attributes is written back; only the contexts and the result code are.
    param[8] = (System.IntPtr)e._FileContext;
    param[9] = (System.IntPtr)e._HandleContext;
    param[10] = (IntPtr)e._ResultCode;
    cbfsSetFileAttributesEventArgsPool.Return(e);
  }
  #endregion
  
  #region SetValidDataLengthEventArgs Implementation
  /// <summary>This event fires when the OS needs to set a file's valid data length.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to set a file's valid data length.")]
  public event OnSetValidDataLengthHandler OnSetValidDataLength;

  public delegate void OnSetValidDataLengthHandler(object sender, CBFSSetValidDataLengthEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 address of the 64-bit valid data length, 2 handle info address, 3 and 4
  /// contexts, 5 result code. The length is input only.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireSetValidDataLength(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnSetValidDataLength == null) return;
    CBFSSetValidDataLengthEventArgs e = cbfsSetValidDataLengthEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._ValidDataLength = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._FileContext = (System.IntPtr)param[3];
    e._HandleContext = (System.IntPtr)param[4];
    e._ResultCode = (int)param[5];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnSetValidDataLength, e);
      } else {
        OnSetValidDataLength(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the SetValidDataLength event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[3] = (System.IntPtr)e._FileContext;
    param[4] = (System.IntPtr)e._HandleContext;
    param[5] = (IntPtr)e._ResultCode;
    cbfsSetValidDataLengthEventArgsPool.Return(e);
  }
  #endregion
  
  #region LockFileEventArgs Implementation
  /// <summary>This event fires when the OS needs to lock a range of bytes in a file.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to lock a range of bytes in a file.")]
  public event OnLockFileHandler OnLockFile;

  public delegate void OnLockFileHandler(object sender, CBFSLockFileEventArgs e);

  /// <summary>
  /// Layout matches UnlockFile with two flags inserted: 0 name, 1 and 2 addresses of offset and
  /// length, 3 key, 4 exclusive flag, 5 fail-immediately flag, 6 handle info address, 7 and 8
  /// contexts, 9 result code.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireLockFile(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnLockFile == null) return;
    CBFSLockFileEventArgs e = cbfsLockFileEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._ByteOffset = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
    e._Length = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);
    e._Key = (int)param[3];
    // Both flags are inputs only; the handler answers through the result code.
    e._ExclusiveLock = (int)param[4] != 0;
    e._FailImmediately = (int)param[5] != 0;
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[6]);
    e._FileContext = (System.IntPtr)param[7];
    e._HandleContext = (System.IntPtr)param[8];
    e._ResultCode = (int)param[9];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnLockFile, e);
      } else {
        OnLockFile(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the LockFile event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    param[7] = (System.IntPtr)e._FileContext;
    param[8] = (System.IntPtr)e._HandleContext;
    param[9] = (IntPtr)e._ResultCode;
    cbfsLockFileEventArgsPool.Return(e);
  }
  #endregion
  
  #region GetFileSecurityEventArgs Implementation
  /// <summary>This event fires when the OS needs to read the Windows security attributes of a file or directory.</summary>
  [System.ComponentModel.Description(
      "This event fires when the OS needs to read the Windows security attributes of a file or directory.")]
  public event OnGetFileSecurityHandler OnGetFileSecurity;

  public delegate void OnGetFileSecurityHandler(object sender, CBFSGetFileSecurityEventArgs e);

  /// <summary>
  /// Layout: 0 file name, 1 security-information flags, 2 descriptor buffer, 3 buffer length, 4
  /// descriptor length, 5 handle info address, 6 and 7 contexts, 8 result code. The handler writes
  /// the descriptor into the buffer and sets DescriptorLength, which returns as the slot value. The
  /// buffer length is input only.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public unsafe void FireGetFileSecurity(int cparam, System.IntPtr* param, int* cbparam) {
    if (OnGetFileSecurity == null) return;
    CBFSGetFileSecurityEventArgs e = cbfsGetFileSecurityEventArgsPool.Take();
    e.Charset = obj.GetNativeEncodingName();
    e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) : System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]);
    e._SecurityInformation = (int)param[1];
    e._SecurityDescriptor = param[2] != IntPtr.Zero ? (System.IntPtr)param[2] : System.IntPtr.Zero;
    e._BufferLength = (int)param[3];
    e._DescriptorLength = (int)param[4];
    e._HandleInfo = System.Runtime.InteropServices.Marshal.ReadInt64(param[5]);
    e._FileContext = (System.IntPtr)param[6];
    e._HandleContext = (System.IntPtr)param[7];
    e._ResultCode = (int)param[8];
    try {
      if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
        InvokeEvent(OnGetFileSecurity, e);
      } else {
        OnGetFileSecurity(this, e);
      }
    } catch (Exception ex_) {
      CbfsInterop.FuseException ce = new CbfsInterop.FuseException(ex_, -1, "An unhandled error occurred in the GetFileSecurity event handler: " + ex_.Message);
      ReportEventError(ce);
      obj.SetEventError(ce);
    }

    // DescriptorLength is written back separately from the unchanged buffer length in slot 3.
    param[4] = (IntPtr)e._DescriptorLength;
    param[6] = (System.IntPtr)e._FileContext;
    param[7] = (System.IntPtr)e._HandleContext;
    param[8] = (IntPtr)e._ResultCode;
    cbfsGetFileSecurityEventArgsPool.Return(e);
  }
  #endregion

  #region MembersInitialization
      
  /// <summary>
  /// One pool field per event-args type. Each Fire method takes from and returns to only its own
  /// pool, so two different events never share an args object. ReportEventError does not use these
  /// pools; it allocates its own error args.
  /// </summary>
  private CBFSCanFileBeDeletedEventArgsPool cbfsCanFileBeDeletedEventArgsPool = new CBFSCanFileBeDeletedEventArgsPool();
  private CBFSCleanupFileEventArgsPool cbfsCleanupFileEventArgsPool = new CBFSCleanupFileEventArgsPool();
  private CBFSCloseDirectoryEnumerationEventArgsPool cbfsCloseDirectoryEnumerationEventArgsPool = new CBFSCloseDirectoryEnumerationEventArgsPool();
  private CBFSCloseFileEventArgsPool cbfsCloseFileEventArgsPool = new CBFSCloseFileEventArgsPool();
  private CBFSCloseHardLinksEnumerationEventArgsPool cbfsCloseHardLinksEnumerationEventArgsPool = new CBFSCloseHardLinksEnumerationEventArgsPool();
  private CBFSCloseNamedStreamsEnumerationEventArgsPool cbfsCloseNamedStreamsEnumerationEventArgsPool = new CBFSCloseNamedStreamsEnumerationEventArgsPool();
  private CBFSCloseQuotasEnumerationEventArgsPool cbfsCloseQuotasEnumerationEventArgsPool = new CBFSCloseQuotasEnumerationEventArgsPool();
  private CBFSCreateFileEventArgsPool cbfsCreateFileEventArgsPool = new CBFSCreateFileEventArgsPool();
  private CBFSCreateHardLinkEventArgsPool cbfsCreateHardLinkEventArgsPool = new CBFSCreateHardLinkEventArgsPool();
  private CBFSDeleteFileEventArgsPool cbfsDeleteFileEventArgsPool = new CBFSDeleteFileEventArgsPool();
  private CBFSDeleteObjectIdEventArgsPool cbfsDeleteObjectIdEventArgsPool = new CBFSDeleteObjectIdEventArgsPool();
  private CBFSDeleteReparsePointEventArgsPool cbfsDeleteReparsePointEventArgsPool = new CBFSDeleteReparsePointEventArgsPool();
  private CBFSECPEventArgsPool cbfsECPEventArgsPool = new CBFSECPEventArgsPool();
  private CBFSEjectedEventArgsPool cbfsEjectedEventArgsPool = new CBFSEjectedEventArgsPool();
  private CBFSEnumerateDirectoryEventArgsPool cbfsEnumerateDirectoryEventArgsPool = new CBFSEnumerateDirectoryEventArgsPool();
  private CBFSEnumerateHardLinksEventArgsPool cbfsEnumerateHardLinksEventArgsPool = new CBFSEnumerateHardLinksEventArgsPool();
  private CBFSEnumerateNamedStreamsEventArgsPool cbfsEnumerateNamedStreamsEventArgsPool = new CBFSEnumerateNamedStreamsEventArgsPool();
  private CBFSErrorEventArgsPool cbfsErrorEventArgsPool = new CBFSErrorEventArgsPool();
  private CBFSFlushFileEventArgsPool cbfsFlushFileEventArgsPool = new CBFSFlushFileEventArgsPool();
  private CBFSFsctlEventArgsPool cbfsFsctlEventArgsPool = new CBFSFsctlEventArgsPool();
  private CBFSGetDefaultQuotaInfoEventArgsPool cbfsGetDefaultQuotaInfoEventArgsPool = new CBFSGetDefaultQuotaInfoEventArgsPool();
  private CBFSGetFileInfoEventArgsPool cbfsGetFileInfoEventArgsPool = new CBFSGetFileInfoEventArgsPool();
  private CBFSGetFileNameByFileIdEventArgsPool cbfsGetFileNameByFileIdEventArgsPool = new CBFSGetFileNameByFileIdEventArgsPool();
  private CBFSGetFileSecurityEventArgsPool cbfsGetFileSecurityEventArgsPool = new CBFSGetFileSecurityEventArgsPool();
  private CBFSGetObjectIdEventArgsPool cbfsGetObjectIdEventArgsPool = new CBFSGetObjectIdEventArgsPool();
  private CBFSGetReparsePointEventArgsPool cbfsGetReparsePointEventArgsPool = new CBFSGetReparsePointEventArgsPool();
  private CBFSGetVolumeIdEventArgsPool cbfsGetVolumeIdEventArgsPool = new CBFSGetVolumeIdEventArgsPool();
  private CBFSGetVolumeLabelEventArgsPool cbfsGetVolumeLabelEventArgsPool = new CBFSGetVolumeLabelEventArgsPool();
  private CBFSGetVolumeSizeEventArgsPool cbfsGetVolumeSizeEventArgsPool = new CBFSGetVolumeSizeEventArgsPool();
  private CBFSIoctlEventArgsPool cbfsIoctlEventArgsPool = new CBFSIoctlEventArgsPool();
  private CBFSIsDirectoryEmptyEventArgsPool cbfsIsDirectoryEmptyEventArgsPool = new CBFSIsDirectoryEmptyEventArgsPool();
  private CBFSLockFileEventArgsPool cbfsLockFileEventArgsPool = new CBFSLockFileEventArgsPool();
  private CBFSMountEventArgsPool cbfsMountEventArgsPool = new CBFSMountEventArgsPool();
  private CBFSOffloadReadFileEventArgsPool cbfsOffloadReadFileEventArgsPool = new CBFSOffloadReadFileEventArgsPool();
  private CBFSOffloadWriteFileEventArgsPool cbfsOffloadWriteFileEventArgsPool = new CBFSOffloadWriteFileEventArgsPool();
  private CBFSOpenFileEventArgsPool cbfsOpenFileEventArgsPool = new CBFSOpenFileEventArgsPool();
  private CBFSQueryAllocatedRangesEventArgsPool cbfsQueryAllocatedRangesEventArgsPool = new CBFSQueryAllocatedRangesEventArgsPool();
  private CBFSQueryCompressionInfoEventArgsPool cbfsQueryCompressionInfoEventArgsPool = new CBFSQueryCompressionInfoEventArgsPool();
  private CBFSQueryEaEventArgsPool cbfsQueryEaEventArgsPool = new CBFSQueryEaEventArgsPool();
  private CBFSQueryQuotasEventArgsPool cbfsQueryQuotasEventArgsPool = new CBFSQueryQuotasEventArgsPool();
  private CBFSReadFileEventArgsPool cbfsReadFileEventArgsPool = new CBFSReadFileEventArgsPool();
  private CBFSRenameOrMoveFileEventArgsPool cbfsRenameOrMoveFileEventArgsPool = new CBFSRenameOrMoveFileEventArgsPool();
  private CBFSSetAllocationSizeEventArgsPool cbfsSetAllocationSizeEventArgsPool = new CBFSSetAllocationSizeEventArgsPool();
  private CBFSSetDefaultQuotaInfoEventArgsPool cbfsSetDefaultQuotaInfoEventArgsPool = new CBFSSetDefaultQuotaInfoEventArgsPool();
  private CBFSSetEaEventArgsPool cbfsSetEaEventArgsPool = new CBFSSetEaEventArgsPool();
  private CBFSSetFileAttributesEventArgsPool cbfsSetFileAttributesEventArgsPool = new CBFSSetFileAttributesEventArgsPool();
  private CBFSSetFileSecurityEventArgsPool cbfsSetFileSecurityEventArgsPool = new CBFSSetFileSecurityEventArgsPool();
  private CBFSSetFileSizeEventArgsPool cbfsSetFileSizeEventArgsPool = new CBFSSetFileSizeEventArgsPool();
  private CBFSSetObjectIdEventArgsPool cbfsSetObjectIdEventArgsPool = new CBFSSetObjectIdEventArgsPool();
  private CBFSSetQuotasEventArgsPool cbfsSetQuotasEventArgsPool = new CBFSSetQuotasEventArgsPool();
  private CBFSSetReparsePointEventArgsPool cbfsSetReparsePointEventArgsPool = new CBFSSetReparsePointEventArgsPool();
  private CBFSSetValidDataLengthEventArgsPool cbfsSetValidDataLengthEventArgsPool = new CBFSSetValidDataLengthEventArgsPool();
  private CBFSSetVolumeLabelEventArgsPool cbfsSetVolumeLabelEventArgsPool = new CBFSSetVolumeLabelEventArgsPool();
  private CBFSUnlockFileEventArgsPool cbfsUnlockFileEventArgsPool = new CBFSUnlockFileEventArgsPool();
  private CBFSUnmountEventArgsPool cbfsUnmountEventArgsPool = new CBFSUnmountEventArgsPool();
  private CBFSWorkerThreadCreationEventArgsPool cbfsWorkerThreadCreationEventArgsPool = new CBFSWorkerThreadCreationEventArgsPool();
  private CBFSWorkerThreadTerminationEventArgsPool cbfsWorkerThreadTerminationEventArgsPool = new CBFSWorkerThreadTerminationEventArgsPool();
  private CBFSWriteFileEventArgsPool cbfsWriteFileEventArgsPool = new CBFSWriteFileEventArgsPool();
  private CBFSZeroizeFileRangeEventArgsPool cbfsZeroizeFileRangeEventArgsPool = new CBFSZeroizeFileRangeEventArgsPool();

  /// <summary>
  /// The settings, collections and operations below are forwarded to this object. It is created in
  /// Init with this component and syncObj and disposed in MyDispose.
  /// </summary>
  private CbfsInterop.TorbeLorion obj;
  /// <summary>
  /// Created in Init before obj and passed to obj's constructor; InvokeEvent locks and waits on the
  /// same object.
  /// </summary>
  private object syncObj;
  /// <summary>
  /// Static cache for useUTF8: null until first use, then fixed for the life of the process.
  /// </summary>
  private static System.Nullable<bool> USE_UTF8 = null;
  /// <summary>
  /// Disposed and cleared in MyDispose when set.
  /// </summary>
  private System.ComponentModel.License lob;
  /// <summary>
  /// When non-null, Fire methods called from outside this context route handlers through
  /// InvokeEvent; when null, handlers run on the calling thread.
  /// </summary>
  private System.Threading.SynchronizationContext invoker;


  /// <summary>
  /// Builds obj and writes the starting value of every writable numbered setting that the
  /// properties below expose. The read-only settings (11, 32, 33 and 39) are left to obj. A
  /// FuseException from any step becomes a TorbeLorException, so a half-seeded obj is never handed
  /// back without an exception.
  /// </summary>
  private void Init(string rtk) {
    try {
      // syncObj must exist before obj, because obj's constructor receives it.
      syncObj = new object();
      // rtk is passed through unchanged; the constructors without a license argument pass null.
      obj = new CbfsInterop.TorbeLorion(this, syncObj, rtk);

      // Fixed name and version strings for obj; the version equals the build number in About's
      // text.
      obj.SetProductName("TorbeLor");
      obj.SetProductVersion("9749");

      // Setting 12 backs FileCache, which reads it back as a CBFSFileCaches value.
      obj.WriteSetting12Int(1);

      // Setting 13 backs FileSystemName and starts as the same string as that property's
      // DefaultValue.
      obj.WriteSetting13String("FAT32");

      // Settings 14 and 15 back FireAllOpenCloseEvents and HandleAllFsctls, both starting off.
      obj.WriteSetting14Bool(false);

      obj.WriteSetting15Bool(false);

      // Settings 16 to 18 back MaxFileNameLength, MaxFilePathLength and MaxFileSize, using the
      // same numbers as those properties' DefaultValue attributes.
      obj.WriteSetting16Int(260);

      obj.WriteSetting17Int(32767);

      obj.WriteSetting18Int64(0);

      // Settings 19 and 20 back MetadataCacheEnabled and MetadataCacheSize.
      obj.WriteSetting19Bool(true);

      obj.WriteSetting20Int(2048);

      // Settings 25 and 26 back the nonexistent-files cache switch and size, with the same
      // defaults as the metadata cache.
      obj.WriteSetting25Bool(true);

      obj.WriteSetting26Int(2048);

      // Settings 34 to 36 back ProcessRestrictionsEnabled, SerializeAccess and SerializeEvents;
      // SerializeEvents reads setting 36 back as a CBFSSerializeEvents value.
      obj.WriteSetting34Bool(false);

      obj.WriteSetting35Bool(true);

      obj.WriteSetting36Int(0);

      // Settings 37, 38 and 40 back StorageCharacteristics, StorageGUID and StorageType. Setting
      // 39 is skipped because StoragePresent only reads it.
      obj.WriteSetting37Int(16);

      obj.WriteSetting38String("");

      obj.WriteSetting40Int(0);

      // Settings 41 to 46 back the Support... flags for change time, compression, extended
      // attributes, last access time, offloaded transfer and sparse files; only LastAccessTime
      // starts on.
      obj.WriteSetting41Bool(false);

      obj.WriteSetting42Bool(false);

      obj.WriteSetting43Bool(false);

      obj.WriteSetting44Bool(true);

      obj.WriteSetting45Bool(false);

      obj.WriteSetting46Bool(false);

      // Setting 47 backs Tag, the 64-bit value kept for the application, starting at zero.
      obj.WriteSetting47Int64(0);

      // Settings 48 to 57 back the Use... flags in property order, from alternate data streams to
      // Windows security. The directory-empty check, file ids and object ids start on; the others
      // start off.
      obj.WriteSetting48Bool(false);

      obj.WriteSetting49Bool(false);

      obj.WriteSetting50Bool(true);

      obj.WriteSetting51Bool(false);

      obj.WriteSetting52Bool(true);

      obj.WriteSetting53Bool(false);

      obj.WriteSetting54Bool(true);

      obj.WriteSetting55Bool(false);

      obj.WriteSetting56Bool(false);

      obj.WriteSetting57Bool(false);

    } catch (CbfsInterop.FuseException ex) { throw new TorbeLorException(ex, "CBFS"); }

  }

  #endregion

  #region RTTI

  /// <summary>
  /// Returns a constant description string. The setter is empty, so assignments, including ones a
  /// designer makes, are ignored.
  /// </summary>
  [System.ComponentModel.ParenthesizePropertyName(true)]
  [System.ComponentModel.Description(
      "Information about the component. Click to visit the product web page.")]
  [System.ComponentModel.DefaultValue(
      "CBFS Connect 2026 - www.vendor.example")]
  public string About {
    get { return "CBFS Connect 2026 [Build 9749]"; }
    set {}
  }
  #endregion

  /// <summary>
  /// No container and a null runtime license, both forwarded to the two-argument constructor.
  /// </summary>
  public CBFS() : this((System.ComponentModel.IContainer)null, null) {}

  /// <summary>
  /// Takes a runtime license string without a container.
  /// </summary>
  public CBFS(string rtk) : this((System.ComponentModel.IContainer)null, rtk) {}

  /// <summary>
  /// Registers with a container but passes no runtime license.
  /// </summary>
  public CBFS(System.ComponentModel.IContainer container) : this(container, null) {}

  /// <summary>
  /// Every constructor ends here. Registration with the container happens before Init, so it takes
  /// place even if Init then throws.
  /// </summary>
  public CBFS(System.ComponentModel.IContainer container, string rtk) {
    // Required for Windows.Forms Class Composition Designer support
    if (container != null) {
      container.Add(this);
    }
    Init(rtk);
  }

  #region IDisposable Members

  /// <summary>
  /// Releases lob when it is set and clears the field, then disposes obj if it exists.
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
  /// MyDispose runs for both values of disposing, including when the Component finalizer calls with
  /// false. base.Dispose sits in finally, so Component's own cleanup still runs if MyDispose
  /// throws.
  /// </summary>
  protected override void Dispose(bool disposing) {
    try {
      MyDispose();
    } finally {
      base.Dispose(disposing);
    }
  }

  #endregion

  /// <summary>
  /// Converts a handler-supplied DateTime to a 64-bit UTC file time, returning 0 instead of
  /// throwing for anything before year 1601 UTC, which ToFileTimeUtc rejects. A Utc or Unspecified
  /// value in year 1600 enters the outer branch and, not being Local, returns 0. A Local value
  /// whose UTC form is in 1601 or later passes both checks and is converted. default(DateTime),
  /// year 1 Unspecified, returns 0. Unspecified values from 1601 on are converted as if they were
  /// already UTC.
  /// </summary>
  static long DateTimeToFileTime(DateTime dttm) {
    if (dttm.Kind == DateTimeKind.Local || dttm.Year < 1601) {
      // Inside the outer branch, a non-Local value is there only because its year is below 1601,
      // so it returns 0. A Local value returns 0 only if converting it to UTC also lands before
      // 1601.
      if (dttm.Kind != DateTimeKind.Local || dttm.ToUniversalTime().Year < 1601) {
        return 0;
      }
    }
    // Local values are shifted to UTC by ToFileTimeUtc itself before the tick count is taken.
    return dttm.ToFileTimeUtc();
  }

  /// <summary>
  /// True everywhere except Windows. The result is stored in USE_UTF8 on first call, and concurrent
  /// first calls all compute and store the same value.
  /// </summary>
  static bool useUTF8() {
    if (USE_UTF8 == null) {
      USE_UTF8 = !System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows);
    }
    return USE_UTF8.Value;
  }

  /// <summary>
  /// Writes str into a native buffer without a terminator and returns the count written: bytes of
  /// UTF-8 off Windows, where destLen counts bytes; characters of UTF-16 on Windows, where destLen
  /// counts characters. A null or empty string or a zero buffer writes nothing and returns 0.
  /// </summary>
  static unsafe int StringToSPTRBuf(string str, IntPtr dest, int destLen) {
    // A null or empty string returns 0 before the buffer is touched, so the caller's count slot
    // becomes 0.
    if (String.IsNullOrEmpty(str) || dest == IntPtr.Zero) return 0;
    if (useUTF8()) {
      fixed (char* sptr = str) {
        // Encoding.UTF8.GetBytes with pointers throws ArgumentException when the encoded form
        // needs more than destLen bytes. A single two-byte character such as é already fails with
        // destLen 1.
        return System.Text.Encoding.UTF8.GetBytes(sptr, str.Length, (byte*)dest, destLen);
      }
    }
    // On Windows the check counts characters: a 300-character string against destLen 260 throws
    // here, while exactly 260 characters fit.
    if (str.Length > destLen)
      throw new ArgumentException("Cannot marshal string, too large for destination buffer.");
    fixed (char* sptr = str) {
      // destLen * 2 turns the character capacity into bytes; the check above guarantees the 2 *
      // str.Length bytes fit.
      System.Text.Encoding.Unicode.GetBytes(sptr, str.Length, (byte*)dest, destLen * 2);
      // Returns characters, not bytes, matching the unit of destLen on this path.
      return str.Length;
    }
  }

  /// <summary>
  /// Raises OnError directly on the current thread, even when an invoker is set, with a freshly
  /// allocated args object holding the FuseException's code and description. Every Fire method
  /// except FireError calls it from its catch block. An exception from the OnError handler is
  /// swallowed, so the caller's following SetEventError still records the original error.
  /// </summary>
  void ReportEventError(CbfsInterop.FuseException ce) {
    if (OnError != null) {
      CBFSErrorEventArgs e = new CBFSErrorEventArgs();
      e._ErrorCode = ce.GetCode();
      e._Description = ce.GetDescription();
      try {
        OnError(this, e);
      } catch (Exception) {
        // The caller still stores the original error through SetEventError.
      }
    }
  }

  #region Properties

  /// <summary>
  /// Both accessors throw TorbeLorException, so this property cannot be used to read or set
  /// invoker, although its attributes keep it visible in a designer.
  /// </summary>
  [System.ComponentModel.DefaultValue(null)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
    "If set to a valid Control, all event calls are synchronized through it.")]
  public System.Threading.SynchronizationContext InvokeThrough {
    get { 
      throw new TorbeLorException("InvokeThrough is not supported in net6.0", null, "CBFS");
    }
    set {
      throw new TorbeLorException("InvokeThrough is not supported in net6.0", null, "CBFS");
    }
  }

  
  /// <summary>Process access rules.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.Description(
      "Collection of access rules that define which processes may not access the virtual drive (Windows and Linux).")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  [System.ComponentModel.Browsable(false)]
  public ProcessAccessRuleList AccessDeniedProcesses {
    // Each read builds a new ProcessAccessRuleList around what obj.GetSettings returns. Nothing is
    // cached, so two reads give two wrapper objects.
    get {
      try {
        return new ProcessAccessRuleList(obj.GetSettings(), true);
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>Process access rules.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.Description(
      "Collection of access rules that define which processes may access the virtual drive (Windows and Linux).")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  [System.ComponentModel.Browsable(false)]
  public ProcessAccessRuleList AccessGrantedProcesses {
    // Same construction as AccessDeniedProcesses, around what obj.GetFileOperations returns; each
    // read gives a new wrapper.
    get {
      try {
        return new ProcessAccessRuleList(obj.GetFileOperations(), true);
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the component is active and handling OS requests.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Description(
      "This property specifies whether the component is active and handling OS requests.")]
  [System.ComponentModel.Browsable(false)]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Hidden)]
  [System.ComponentModel.ReadOnly(true)]
  public bool Active {
    // Read-only view of setting 11, which Init never writes, so its value comes entirely from obj.
    get {
      try {
        return ((bool)(obj.ReadSetting11Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies which file data cache implementation to use.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(CBFSFileCaches.fcSystem)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies which file data cache implementation to use.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public CBFSFileCaches FileCache {
    // The integer is cast to CBFSFileCaches without a range check, so an integer with no named
    // member comes back as an unnamed enum value.
    get {
      try {
        return (CBFSFileCaches) (obj.ReadSetting12Int());
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    // Stores the enum's integer value unvalidated. Any rejection comes from obj and surfaces as
    // TorbeLorException.
    set {
      try {
        obj.WriteSetting12Int(((int)(value)));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>The name of the virtual filesystem.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue("FAT32")]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "The name of the virtual filesystem.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string FileSystemName {
    // Setting 13 as stored in obj; Init gives it the same string as the DefaultValue attribute.
    get {
      try {
        return (string) (obj.ReadSetting13String());
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    // A FuseException from obj for an unacceptable name reaches the caller as TorbeLorException
    // tagged "CBFS".
    set {
      try {
        obj.WriteSetting13String(value);
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether to fire events for all file open/close operations, or just the first and last.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether to fire events for all file open/close operations, or just the first and last.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool FireAllOpenCloseEvents {
    // Setting 14, which Init sets to false.
    get {
      try {
        return ((bool)(obj.ReadSetting14Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting14Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether or not to fire the Fsctl event for all FSCTL_* requests.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether or not to fire the Fsctl event for all FSCTL_* requests.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool HandleAllFsctls {
    // Setting 15, which Init sets to false.
    get {
      try {
        return ((bool)(obj.ReadSetting15Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting15Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property includes the maximum file name length supported by the virtual filesystem.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(260)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property includes the maximum file name length supported by the virtual filesystem.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int MaxFileNameLength {
    // Setting 16, which Init sets to the same length as the DefaultValue attribute.
    get {
      try {
        return ((int)(obj.ReadSetting16Int()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting16Int((int)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property includes the maximum file path length supported by the virtual filesystem.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(32767)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property includes the maximum file path length supported by the virtual filesystem.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int MaxFilePathLength {
    // Setting 17, seeded by Init with the same value as the DefaultValue attribute.
    get {
      try {
        return ((int)(obj.ReadSetting17Int()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting17Int((int)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property includes the maximum file size supported by the virtual filesystem.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(0L)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property includes the maximum file size supported by the virtual filesystem.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public long MaxFileSize {
    // Setting 18, read and written as a 64-bit value and seeded with zero.
    get {
      try {
        return ((long)(obj.ReadSetting18Int64()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting18Int64((long)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether or not the metadata cache should be used.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(true)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether or not the metadata cache should be used.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool MetadataCacheEnabled {
    // Setting 19, which Init turns on.
    get {
      try {
        return ((bool)(obj.ReadSetting19Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting19Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property includes the size of the metadata cache.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(2048)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property includes the size of the metadata cache.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int MetadataCacheSize {
    // Setting 20, seeded with the same size as NonExistentFilesCacheSize.
    get {
      try {
        return ((int)(obj.ReadSetting20Int()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting20Int((int)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>Mounting points.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.Description(
      "Collection of mount points for the virtual drive.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  [System.ComponentModel.Browsable(false)]
  public MountingPointList MountingPoints {
    // Each read wraps what obj.GetDirectoryOperations returns in a new MountingPointList.
    get {
      try {
        return new MountingPointList(obj.GetDirectoryOperations(), true);
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether or not the nonexistent files cache should be used.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(true)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether or not the nonexistent files cache should be used.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool NonExistentFilesCacheEnabled {
    // Setting 25, which Init turns on.
    get {
      try {
        return ((bool)(obj.ReadSetting25Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting25Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property includes the size of the nonexistent files cache.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(2048)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property includes the size of the nonexistent files cache.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int NonExistentFilesCacheSize {
    // Setting 26, the size paired with the switch in setting 25.
    get {
      try {
        return ((int)(obj.ReadSetting26Int()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting26Int((int)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>Information about the currently open objects.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.Description(
      "Collection of information about the objects in the virtual drive that are currently open.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  [System.ComponentModel.Browsable(false)]
  public OpenFileList OpenFiles {
    // Each read wraps what obj.GetSecurityOperations returns in a new OpenFileList; nothing is
    // cached between reads.
    get {
      try {
        return new OpenFileList(obj.GetSecurityOperations(), true);
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property includes the number of handles to filesystem objects in the virtual drive that are currently open.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(0)]
  [System.ComponentModel.Description(
      "This property includes the number of handles to filesystem objects in the virtual drive that are currently open.")]
  [System.ComponentModel.Browsable(false)]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Hidden)]
  [System.ComponentModel.ReadOnly(true)]
  public int OpenHandlesCount {
    // Read-only count from setting 32, never seeded by Init.
    get {
      try {
        return ((int)(obj.ReadSetting32Int()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property includes the number of filesystem objects in the virtual drive that are currently open.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(0)]
  [System.ComponentModel.Description(
      "This property includes the number of filesystem objects in the virtual drive that are currently open.")]
  [System.ComponentModel.Browsable(false)]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Hidden)]
  [System.ComponentModel.ReadOnly(true)]
  public int OpenObjectsCount {
    // Read-only count from setting 33, never seeded by Init.
    get {
      try {
        return ((int)(obj.ReadSetting33Int()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>Whether process access restrictions are enabled (Windows and Linux).</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "Whether process access restrictions are enabled (Windows and Linux).")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool ProcessRestrictionsEnabled {
    // Setting 34, which Init sets to false; the process lists above and the Add/Remove process
    // methods below work on obj alongside it.
    get {
      try {
        return ((bool)(obj.ReadSetting34Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting34Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether nonintersecting operations against the same file should execute serially or in parallel.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(true)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether nonintersecting operations against the same file should execute serially or in parallel.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool SerializeAccess {
    // Setting 35, which Init turns on.
    get {
      try {
        return ((bool)(obj.ReadSetting35Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting35Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether events should be fired on a single worker thread, or many.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(CBFSSerializeEvents.seOnMultipleThreads)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "Whether events should be fired on a single worker thread, or many.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public CBFSSerializeEvents SerializeEvents {
    // Setting 36 cast to CBFSSerializeEvents with no range check, like FileCache.
    get {
      try {
        return (CBFSSerializeEvents) (obj.ReadSetting36Int());
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting36Int(((int)(value)));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>The characteristic flags to create the virtual drive with (Windows only).</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(16)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "The characteristic flags to create the virtual drive with (Windows only).")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int StorageCharacteristics {
    // Setting 37, an integer passed to obj as is.
    get {
      try {
        return ((int)(obj.ReadSetting37Int()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting37Int((int)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>The GUID to create the virtual drive with.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue("")]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "The GUID to create the virtual drive with.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string StorageGUID {
    // Setting 38, which Init seeds with an empty string.
    get {
      try {
        return ((string)(obj.ReadSetting38String()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting38String(value);
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether a virtual drive has been created.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(false)]
  [System.ComponentModel.Description(
      "This property specifies whether a virtual drive has been created.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Hidden)]
  [System.ComponentModel.ReadOnly(true)]
  public bool StoragePresent {
    // Read-only view of setting 39; Init leaves it to obj.
    get {
      try {
        return ((bool)(obj.ReadSetting39Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>The type of virtual drive to create (Windows only).</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(0)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "The type of virtual drive to create (Windows only).")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int StorageType {
    // Setting 40, seeded with zero by Init.
    get {
      try {
        return ((int)(obj.ReadSetting40Int()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting40Int((int)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports the ChangeTime file attribute.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports the ChangeTime file attribute.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool SupportChangeTimeAttribute {
    // Setting 41, off after Init.
    get {
      try {
        return ((bool)(obj.ReadSetting41Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting41Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports the Compressed file attribute.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports the Compressed file attribute.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool SupportCompressedAttribute {
    // Setting 42, off after Init.
    get {
      try {
        return ((bool)(obj.ReadSetting42Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting42Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports Extended Attributes of files and operations on them.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports Extended Attributes of files and operations on them.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool SupportExtendedAttributes {
    // Setting 43, off after Init. The SetEa and QueryEa events carry the extended-attribute data
    // it covers.
    get {
      try {
        return ((bool)(obj.ReadSetting43Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting43Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports the LastAccessTime file attribute.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(true)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports the LastAccessTime file attribute.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool SupportLastAccessTimeAttribute {
    // Setting 44, the one Support... flag that Init turns on.
    get {
      try {
        return ((bool)(obj.ReadSetting44Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting44Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports ODX (Offloaded Data Transfer) operations.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports ODX (Offloaded Data Transfer) operations.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool SupportODXReadWrite {
    // Setting 45, off after Init; OffloadReadFile and OffloadWriteFile carry the matching
    // requests.
    get {
      try {
        return ((bool)(obj.ReadSetting45Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting45Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports operations with sparse files.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports operations with sparse files.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool SupportSparseFileAttribute {
    // Setting 46, off after Init.
    get {
      try {
        return ((bool)(obj.ReadSetting46Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting46Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property stores application-defined data specific to a particular instance of the component.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(0L)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property stores application-defined data specific to a particular instance of the component.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public long Tag {
    // Setting 47, a 64-bit value stored in obj rather than in a field of this class.
    get {
      try {
        return ((long)(obj.ReadSetting47Int64()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting47Int64((long)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether or not the virtual filesystem supports alternate data streams.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether or not the virtual filesystem supports alternate data streams.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool UseAlternateDataStreams {
    // Setting 48, off after Init; EnumerateNamedStreams and CloseNamedStreamsEnumeration carry
    // stream data.
    get {
      try {
        return ((bool)(obj.ReadSetting48Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting48Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem is case-sensitive or just case-preserving.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem is case-sensitive or just case-preserving.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool UseCaseSensitiveFileNames {
    // Setting 49, off after Init.
    get {
      try {
        return ((bool)(obj.ReadSetting49Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting49Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the <see cref="OnIsDirectoryEmpty"/> event should be used.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(true)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the IsDirectoryEmpty event should be used.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool UseDirectoryEmptyCheck {
    // Setting 50, on after Init.
    get {
      try {
        return ((bool)(obj.ReadSetting50Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting50Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports disk quotas.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports disk quotas.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool UseDiskQuotas {
    // Setting 51, off after Init; the quota events above carry the matching data.
    get {
      try {
        return ((bool)(obj.ReadSetting51Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting51Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports file Ids.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(true)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports file Ids.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool UseFileIds {
    // Setting 52, on after Init.
    get {
      try {
        return ((bool)(obj.ReadSetting52Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting52Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports hard links.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports hard links.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool UseHardLinks {
    // Setting 53, off after Init; CreateHardLink and EnumerateHardLinks carry link data.
    get {
      try {
        return ((bool)(obj.ReadSetting53Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting53Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports object Id operations.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(true)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports object Id operations.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool UseObjectIds {
    // Setting 54, on after Init.
    get {
      try {
        return ((bool)(obj.ReadSetting54Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting54Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports reparse points.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports reparse points.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool UseReparsePoints {
    // Setting 55, off after Init; the reparse point events carry the data.
    get {
      try {
        return ((bool)(obj.ReadSetting55Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting55Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports short (8.3) file names.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports short (8.3) file names.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool UseShortFileNames {
    // Setting 56, off after Init; ShortFileName slots in EnumerateDirectory and GetFileInfo carry
    // 8.3 names.
    get {
      try {
        return ((bool)(obj.ReadSetting56Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting56Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  /// <summary>This property specifies whether the virtual filesystem supports Windows' ACL-based security mechanisms.</summary>
  [System.ComponentModel.CategoryAttribute("CBFS")]
  [System.ComponentModel.DefaultValue(false)]
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.Description(
      "This property specifies whether the virtual filesystem supports Windows' ACL-based security mechanisms.")]
  [System.ComponentModel.DesignerSerializationVisibility(
    System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public bool UseWindowsSecurity {
    // Setting 57, off after Init; GetFileSecurity and SetFileSecurity carry descriptors.
    get {
      try {
        return ((bool)(obj.ReadSetting57Bool()));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
    set {
      try {
        obj.WriteSetting57Bool((bool)(value));
      } catch (CbfsInterop.FuseException ex) {
        throw new TorbeLorException(ex, "CBFS");
      }
    }
  }

  #endregion

  #region Methods
  /// <summary>This method adds the specified process to the list of denied processes.</summary>
  public void AddDeniedProcess(string processFileName, int processId, bool childProcesses, int desiredAccess) {

    // Forwards all four arguments unchanged. Only FuseException is translated into
    // TorbeLorException tagged "CBFS", as in every method below; other exceptions pass through as
    // they are.
    try {
      obj.AddDeniedProcess(processFileName, processId, childProcesses, desiredAccess);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>This method adds the specified process to the list of permitted processes.</summary>
  public void AddGrantedProcess(string processFileName, int processId, bool childProcesses, int desiredAccess) {

    // Same forwarding as AddDeniedProcess, aimed at the granted list.
    try {
      obj.AddGrantedProcess(processFileName, processId, childProcesses, desiredAccess);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Forwards the mount point string, flags and authentication id unchanged; MountingPoints gives
  /// the current set.
  /// </summary>
  public void AddMountingPoint(string mountingPoint, int flags, long authenticationId) {

    try {
      obj.AddMountingPoint(mountingPoint, flags, authenticationId);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>This method closes the supplied handle.</summary>
  public void CloseHandle(long handle) {

    // The handle value is passed through as is.
    try {
      obj.CloseHandle(handle);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Closes the current snapshot object, which may be open after a call to <see cref="CreateOpenedFilesSnapshot"/> method.</summary>
  public void CloseOpenedFilesSnapshot() {

    // Forwards with no arguments; any error from obj arrives as TorbeLorException.
    try {
      obj.CloseOpenedFilesSnapshot();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Forwards a configuration string to obj and returns its answer.
  /// </summary>
  public string Config(string configurationString) {
      // The string NodeID is answered by MachineIdentity.GetNodeId before obj is consulted and
      // outside the try, so errors from that call are not translated. The comparison is ordinal
      // and case-sensitive, so any other spelling goes to obj.
      if (configurationString == "NodeID") return CbfsInterop.MachineIdentity.GetNodeId();

    try {
      return (obj.Config(configurationString));
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Takes a snapshot of the current list of open filesystem objects.</summary>
  public void CreateOpenedFilesSnapshot() {

    // Pairs with CloseOpenedFilesSnapshot above.
    try {
      obj.CreateOpenedFilesSnapshot();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Call this method to create the virtual drive.</summary>
  public void CreateStorage() {

    // Forwards with no arguments; StoragePresent reports the result afterwards.
    try {
      obj.CreateStorage();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Call this method to delete the virtual drive.</summary>
  public void DeleteStorage(bool forceUnmount) {

    // forceUnmount is passed through unchanged.
    try {
      obj.DeleteStorage(forceUnmount);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Disables route cache and optionally clears cached routes.</summary>
  public void DisableRouteCache(bool invalidateRoutedFiles) {

    // The flag is passed through unchanged.
    try {
      obj.DisableRouteCache(invalidateRoutedFiles);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Forwards with no arguments; errors surface as TorbeLorException.
  /// </summary>
  public void DispatchEvents() {

    try {
      obj.DispatchEvents();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Enables route cache in the given location.</summary>
  public void EnableRouteCache(string location, int flags) {

    // The location and flags are passed through unchanged.
    try {
      obj.EnableRouteCache(location, flags);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Tests whether a file name matches a given mask.</summary>
  public bool FileMatchesMask(string mask, string fileName, bool caseSensitive) {

    // Returns obj's answer directly; an EnumerateDirectory handler can pass its Mask and
    // CaseSensitive values here.
    try {
      return obj.FileMatchesMask(mask, fileName, caseSensitive);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Forwards the file name, range and wait flag unchanged.
  /// </summary>
  public void FlushFile(string fileName, long offset, long length, bool wait) {

    try {
      obj.FlushFile(fileName, offset, length, wait);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Get the runtime status of the driver.</summary>
  public int GetDriverStatus(string productGUID, int module) {

    // Returns obj's status integer without interpreting it.
    try {
      return obj.GetDriverStatus(productGUID, module);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Returns obj's string unchanged.
  /// </summary>
  public string GetEventFileName() {

    try {
      return obj.GetEventFileName();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Returns the process ID of the creator of the open handle.</summary>
  public int GetHandleCreatorProcessId(long handleInfo) {

    // Takes the long handleInfo value of the kind the Fire methods read as HandleInfo.
    try {
      return obj.GetHandleCreatorProcessId(handleInfo);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Gets the filename of the creator of the open handle.</summary>
  public string GetHandleCreatorProcessName(long handleInfo) {

    // Same handleInfo argument as GetHandleCreatorProcessId; returns obj's string.
    try {
      return obj.GetHandleCreatorProcessName(handleInfo);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Returns the thread ID of the creator of the open handle.</summary>
  public int GetHandleCreatorThreadId(long handleInfo) {

    // Same handleInfo argument; returns obj's integer.
    try {
      return obj.GetHandleCreatorThreadId(handleInfo);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Returns the thread token of the creator of the open handle.</summary>
  public long GetHandleCreatorToken(long handleInfo) {

    // Same handleInfo argument; returns obj's 64-bit value.
    try {
      return obj.GetHandleCreatorToken(handleInfo);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Get the runtime module version.</summary>
  public long GetModuleVersion(string productGUID, int module) {

    // Returns obj's 64-bit version value without interpreting it.
    try {
      return obj.GetModuleVersion(productGUID, module);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Takes no arguments and returns obj's integer.
  /// </summary>
  public int GetOriginatorProcessId() {

    try {
      return obj.GetOriginatorProcessId();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Takes no arguments and returns obj's string.
  /// </summary>
  public string GetOriginatorProcessName() {

    try {
      return obj.GetOriginatorProcessName();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Takes no arguments and returns obj's integer.
  /// </summary>
  public int GetOriginatorThreadId() {

    try {
      return obj.GetOriginatorThreadId();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Takes no arguments and returns obj's 64-bit value.
  /// </summary>
  public long GetOriginatorToken() {

    try {
      return obj.GetOriginatorToken();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// The product string is passed through unchanged.
  /// </summary>
  public void Initialize(string productGUID) {

    try {
      obj.Initialize(productGUID);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// All five arguments go to obj unchanged, and its integer result is returned as is.
  /// </summary>
  public int Install(string cabFileName, string productGUID, string pathToInstall, int modulesToInstall, int flags) {

    try {
      return obj.Install(cabFileName, productGUID, pathToInstall, modulesToInstall, flags);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Returns obj's answer for the given path.
  /// </summary>
  public bool IsCBFSVolume(string volumePath) {

    try {
      return obj.IsCBFSVolume(volumePath);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Returns obj's answer for the given icon id.
  /// </summary>
  public bool IsIconRegistered(string iconId) {

    try {
      return obj.IsIconRegistered(iconId);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>This method fires the OnECP event for all available ECPs.</summary>
  public void ListECPs(IntPtr userContext) {

    // The user context is passed to obj unchanged; FireECP carries a UserContext value in slot 4
    // of each ECP event.
    try {
      obj.ListECPs(userContext);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// The timeout is passed through unchanged; the Mount event reports through FireMount.
  /// </summary>
  public void MountMedia(int timeout) {

    try {
      obj.MountMedia(timeout);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Notifies the operating system of a change that affected the directory structure of your file system.</summary>
  public bool NotifyDirectoryChange(string fileName, int action, string newFileName, bool wait) {

    // Forwards the file name, action, new name and wait flag, and returns obj's boolean.
    try {
      return obj.NotifyDirectoryChange(fileName, action, newFileName, wait);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  public bool RegisterIcon(string iconPath, string productGUID, string iconId) {

    // Returns obj's boolean for the icon path, product and id.
    try {
      return obj.RegisterIcon(iconPath, productGUID, iconId);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  public bool ReleaseUnusedFiles() {

    // Takes no arguments and returns obj's boolean.
    try {
      return obj.ReleaseUnusedFiles();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Remove the specified process from the list of denied processes.</summary>
  public void RemoveDeniedProcess(string processFileName, int processId) {

    // Counterpart of AddDeniedProcess, taking only the file name and process id.
    try {
      obj.RemoveDeniedProcess(processFileName, processId);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Remove the specified process from the list of permitted processes.</summary>
  public void RemoveGrantedProcess(string processFileName, int processId) {

    // Counterpart of AddGrantedProcess, taking only the file name and process id.
    try {
      obj.RemoveGrantedProcess(processFileName, processId);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Takes an index as well as the mount point, flags and authentication id, and passes all four to
  /// obj.
  /// </summary>
  public void RemoveMountingPoint(int index, string mountingPoint, int flags, long authenticationId) {

    try {
      obj.RemoveMountingPoint(index, mountingPoint, flags, authenticationId);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Takes no arguments; pairs with SetIcon below.
  /// </summary>
  public void ResetIcon() {

    try {
      obj.ResetIcon();
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// The timeout is passed through, and obj's boolean is returned.
  /// </summary>
  public bool ResetTimeout(int timeout) {

    try {
      return obj.ResetTimeout(timeout);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Forwards a file info value, a file name and flags, and returns obj's boolean.
  /// </summary>
  public bool RouteToFile(long fileInfo, string fileName, int flags) {

    try {
      return obj.RouteToFile(fileInfo, fileName, flags);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// The icon id is passed through unchanged.
  /// </summary>
  public void SetIcon(string iconId) {

    try {
      obj.SetIcon(iconId);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// All four arguments go to obj unchanged, and its boolean is returned.
  /// </summary>
  public bool ShutdownSystem(string shutdownPrompt, int timeout, bool forceCloseApps, bool reboot) {

    try {
      return obj.ShutdownSystem(shutdownPrompt, timeout, forceCloseApps, reboot);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Counterpart of Install, taking the cab file, product, installed path and flags.
  /// </summary>
  public int Uninstall(string cabFileName, string productGUID, string installedPath, int flags) {

    try {
      return obj.Uninstall(cabFileName, productGUID, installedPath, flags);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>Call this method to unmount the virtual drive.</summary>
  public void UnmountMedia(bool forceUnmount) {

    // forceUnmount is passed through unchanged; the Unmount event reports through FireUnmount.
    try {
      obj.UnmountMedia(forceUnmount);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }

  /// <summary>
  /// Returns obj's boolean for the product and icon id.
  /// </summary>
  public bool UnregisterIcon(string productGUID, string iconId) {

    try {
      return obj.UnregisterIcon(productGUID, iconId);
    } catch (CbfsInterop.FuseException ex) {
      throw new TorbeLorException(ex, "CBFS");
    }
  }
  #endregion

}

} // namespace callback.TorbeLor

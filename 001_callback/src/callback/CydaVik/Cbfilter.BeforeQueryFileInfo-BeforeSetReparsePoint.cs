/*
 * Connects unmanaged pre-operation file callbacks to .NET events on Cbfilter. The callbacks cover
 * querying information, reading, renaming or moving, allocation size, extended attributes,
 * attributes and times, information changes, security and size, and the reparse-point event gets
 * subscription accessors. Each Fire method receives an array of pointer-sized slots and copies
 * them into an event-args object taken from a per-event pool. It then runs the subscribed
 * handlers, writes the editable fields back into the same slots and returns the args object to its
 * pool. Handlers therefore affect the caller only through values copied back after they return, or
 * through memory they write via the buffer pointers they are given. Subscriptions live in private
 * delegate fields that the add and remove accessors update with a compare-and-swap loop, and the
 * Fire methods read those same fields.
 */
using cbf220X;
namespace callback.CydaVik
{
  public partial class Cbfilter : System.ComponentModel.Component, IFilterEvents
  {
    #region BeforeQueryFileInfoEvent

    // Summary:
    //     This event fires before information about a file or directory is retrieved.
    [System.ComponentModel.Description("This event fires before information about a file or directory is retrieved.")]
    public event OnBeforeQueryFileInfoHandler OnBeforeQueryFileInfo
    {
      // Lock-free subscribe: it builds a combined delegate from the snapshot in seen and stores it
      // only if the field still holds that snapshot. CompareExchange returns the field's value at
      // the moment of the attempt, so a mismatch means another thread changed the list in between,
      // and the loop retries from that newer value. Without the loop, two concurrent subscribers
      // could each overwrite the other's addition.
      add
      {
        OnBeforeQueryFileInfoHandler seen, current = onBeforeQueryFileInfo;
        do
        {
          seen = current;
          // Delegate.Combine with a null seen yields value itself, so the first subscription needs
          // no special case. Delegates are immutable, so seen is never altered while the new list
          // is built.
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeQueryFileInfo, (OnBeforeQueryFileInfoHandler)System.Delegate.Combine(seen, value), seen);
        } while ((object)current != (object)seen);
      }
      // Same retry loop as add, using Delegate.Remove. Removing a handler that is not subscribed
      // returns seen unchanged, so the exchange succeeds with no effect. Removing the last handler
      // leaves the field null, which makes FireBeforeQueryFileInfo return at once.
      remove
      {
        OnBeforeQueryFileInfoHandler seen, current = onBeforeQueryFileInfo;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeQueryFileInfo, (OnBeforeQueryFileInfoHandler)System.Delegate.Remove(seen, value), seen);
        } while ((object)current != (object)seen);
      }
    }


    // Summary:
    //     This event fires before information about a file or directory is retrieved.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeQueryFileInfo( int cparam,
        System.IntPtr* param,
        int* cbparam )
    {
      // With no subscribers the slots stay exactly as the caller passed them, and nothing is taken
      // from the pool.
      if(onBeforeQueryFileInfo == null)
        return;

      // A pooled object may still hold values from an earlier request, so every field a handler
      // reads is reassigned below before any handler runs. The object goes back to the pool only
      // after the write-back, so a handler must not keep a reference to it past its own return.
      CbfilterBeforeQueryFileInfoEventArgs _e = cbfilterBeforeQueryFileInfoEventArgsPool.Take();
      _e.Charset = obj.GetCharset();
        // param[0] points to a null-terminated name. When useUTF8() is true it is decoded with
        // PtrToStringAnsi, otherwise as UTF-16 with PtrToStringUni.
        _e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) :System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]) ;
        // Slot layout here is 0 name, 1 information class, 2 buffer address, 3 buffer length, 4
        // valid bytes, 5 file context, 6 handle context, 7 process flag and 8 result code. Numeric
        // slots hold the value itself, not a pointer to it.
        _e._FileInformationClass = (int)param[1];
        // A zero address maps to IntPtr.Zero, and any other value is kept as the same address.
        // Handlers therefore read or fill the caller's buffer in place rather than a copy.
        if((long)param[2] == 0)
          _e._Buffer = System.IntPtr.Zero;
        else
          _e._Buffer = new System.IntPtr((long)param[2]);
          _e._BufferLength = (int)param[3];
        _e._ValidBytes = (int)param[4];
        _e._FileContext = param[5];
        _e._HandleContext = param[6];
        // Any nonzero slot value counts as true. On write-back the flag is normalized to exactly 1
        // or 0.
        _e._ProcessRequest = param[7] != System.IntPtr.Zero;
        _e._ResultCode = (int)param[8];
      
      try
      {

        // Handlers go through InvokeEvent only when an invoker is set and it differs from the
        // calling thread's synchronization context. In every other case, including no invoker at
        // all, they run directly on the calling thread before the write-back below.
        if(invoker != null && invoker !=
        System.Threading.SynchronizationContext.Current)
        {
          InvokeEvent(onBeforeQueryFileInfo, _e);
        }
        else 
          
          onBeforeQueryFileInfo(this , _e);
      }
      catch(System.Exception ex)
      {
        // The wrapped error carries code -1 and the handler's message. It is both reported and
        // handed to obj.SetEventError, and the request is not aborted here.
        cbf220X.FilterException ex2 = new cbf220X.FilterException( ex , -1 ,
          "An unhandled error occurred in the BeforeQueryFileInfo event handler: " + ex.Message);
        ReportEventError(ex2);
        obj.SetEventError(ex2);
      }
      
      // Write-back covers valid bytes, both contexts, the process flag and the result code. The
      // name, information class, buffer address and length are never written back. This runs even
      // after a handler threw, so any field it set before throwing still reaches the caller.
      param[4] = (System.IntPtr)_e._ValidBytes;
      param[5] = _e._FileContext;
      param[6] = _e._HandleContext;
      param[7] = _e._ProcessRequest ? new System.IntPtr(1) : new System.IntPtr(0);
      param[8] = (System.IntPtr)_e._ResultCode;
      // Returned only after every slot is written, because the write-back reads its values from
      // _e.
      cbfilterBeforeQueryFileInfoEventArgsPool.Return(_e);
    }

    #endregion // BeforeQueryFileInfoEvent

    #region BeforeReadFileEvent

    // Summary:
    //     This event fires before data are read from a file.
    [System.ComponentModel.Description("This event fires before data are read from a file.")]
    public event OnBeforeReadFileHandler OnBeforeReadFile
    {
      // Same compare-and-swap subscription as OnBeforeQueryFileInfo, applied to onBeforeReadFile;
      // a lost race retries with the value another thread stored.
      add
      {
        OnBeforeReadFileHandler seen, current = onBeforeReadFile;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeReadFile, (OnBeforeReadFileHandler)System.Delegate.Combine(seen, value), seen);
        } while ((object)current != (object)seen);
      }
      // Unsubscribe with the same retry loop; once the last handler is removed, the field becomes
      // null and FireBeforeReadFile skips all work.
      remove
      {
        OnBeforeReadFileHandler seen, current = onBeforeReadFile;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeReadFile, (OnBeforeReadFileHandler)System.Delegate.Remove(seen, value), seen);
        } while ((object)current != (object)seen);
      }
    }


    // Summary:
    //     This event fires before data are read from a file.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeReadFile( int cparam,
        System.IntPtr* param,
        int* cbparam )
    {
      // No handlers means no pool traffic and no change to any slot, including the position behind
      // slot 1.
      if(onBeforeReadFile == null)
        return;

      // Every field of the pooled args is overwritten below, so stale values from a previous read
      // request cannot leak to a handler.
      CbfilterBeforeReadFileEventArgs _e = cbfilterBeforeReadFileEventArgsPool.Take();
      _e.Charset = obj.GetCharset();
        _e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) :System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]) ;
        // Slot 1 is not the position itself but the address of a 64-bit value. It is read here and
        // written back through the same address after the handlers run, so a handler can change
        // the position the caller sees.
        _e._Position = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
        // Slots here are 0 name, 1 position address, 2 buffer, 3 buffer length, 4 bytes to read, 5
        // reserved, 6 direction, 7 file context, 8 handle context, 9 process flag and 10 result
        // code.
        if((long)param[2] == 0)
          _e._Buffer = System.IntPtr.Zero;
        else
          _e._Buffer = new System.IntPtr((long)param[2]);
          _e._BufferLength = (int)param[3];
        _e._BytesToRead = (int)param[4];
        _e._Reserved = (int)param[5];
        // Direction is only read. Slot 6 is skipped in the write-back, so a handler that changes
        // it has no effect on the caller.
        _e._Direction = (int)param[6];
        _e._FileContext = param[7];
        _e._HandleContext = param[8];
        _e._ProcessRequest = param[9] != System.IntPtr.Zero;
        _e._ResultCode = (int)param[10];
      
      try
      {

        // Same dispatch rule as the query path: InvokeEvent when a different invoker context is
        // set, otherwise a direct call on this thread.
        if(invoker != null && invoker !=
        System.Threading.SynchronizationContext.Current)
        {
          InvokeEvent(onBeforeReadFile, _e);
        }
        else 
          
          onBeforeReadFile(this , _e);
      }
      catch(System.Exception ex)
      {
        // Same wrapping as in FireBeforeQueryFileInfo, with this event's name in the message;
        // execution then falls through to the write-back.
        cbf220X.FilterException ex2 = new cbf220X.FilterException( ex , -1 ,
          "An unhandled error occurred in the BeforeReadFile event handler: " + ex.Message);
        ReportEventError(ex2);
        obj.SetEventError(ex2);
      }
      // Write-back includes position, bytes to read and the reserved slot, but not the buffer
      // address, buffer length or direction.
      System.Runtime.InteropServices.Marshal.WriteInt64(param[1], _e._Position);
      param[4] = (System.IntPtr)_e._BytesToRead;
      param[5] = (System.IntPtr)_e._Reserved;
      param[7] = _e._FileContext;
      param[8] = _e._HandleContext;
      param[9] = _e._ProcessRequest ? new System.IntPtr(1) : new System.IntPtr(0);
      param[10] = (System.IntPtr)_e._ResultCode;
      // The args object is recycled only after its last field has been copied into the slots.
      cbfilterBeforeReadFileEventArgsPool.Return(_e);
    }

    #endregion // BeforeReadFileEvent

    #region BeforeRenameOrMoveFileEvent

    // Summary:
    //     This event fires before a file or directory is renamed or moved.
    [System.ComponentModel.Description("This event fires before a file or directory is renamed or moved.")]
    public event OnBeforeRenameOrMoveFileHandler OnBeforeRenameOrMoveFile
    {
      // Subscribe to rename or move requests using the same compare-and-swap retry on
      // onBeforeRenameOrMoveFile.
      add
      {
        OnBeforeRenameOrMoveFileHandler seen, current = onBeforeRenameOrMoveFile;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeRenameOrMoveFile, (OnBeforeRenameOrMoveFileHandler)System.Delegate.Combine(seen, value), seen);
        } while ((object)current != (object)seen);
      }
      // Unsubscribe with the same loop; an unknown handler leaves the list as it was.
      remove
      {
        OnBeforeRenameOrMoveFileHandler seen, current = onBeforeRenameOrMoveFile;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeRenameOrMoveFile, (OnBeforeRenameOrMoveFileHandler)System.Delegate.Remove(seen, value), seen);
        } while ((object)current != (object)seen);
      }
    }


    // Summary:
    //     This event fires before a file or directory is renamed or moved.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeRenameOrMoveFile( int cparam,
        System.IntPtr* param,
        int* cbparam )
    {
      // Without subscribers the request's slots, including the replace flag, pass through
      // untouched.
      if(onBeforeRenameOrMoveFile == null)
        return;

      CbfilterBeforeRenameOrMoveFileEventArgs _e = cbfilterBeforeRenameOrMoveFileEventArgsPool.Take();
      _e.Charset = obj.GetCharset();
        // The decoding choice comes from a separate useUTF8() call for each of the two names.
        _e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) :System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]) ;
        _e._NewFileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[1]) :System.Runtime.InteropServices.Marshal.PtrToStringUni(param[1]) ;
        // Slots here are 0 old name, 1 new name, 2 replace flag, 3 file context, 4 handle context,
        // 5 process flag and 6 result code.
        _e._ReplaceIfExists = param[2] != System.IntPtr.Zero;
        _e._FileContext = param[3];
        _e._HandleContext = param[4];
        _e._ProcessRequest = param[5] != System.IntPtr.Zero;
        _e._ResultCode = (int)param[6];
      
      try
      {

        // Handlers run via InvokeEvent or directly, by the same invoker comparison used by every
        // Fire method in this class.
        if(invoker != null && invoker !=
        System.Threading.SynchronizationContext.Current)
        {
          InvokeEvent(onBeforeRenameOrMoveFile, _e);
        }
        else 
          
          onBeforeRenameOrMoveFile(this , _e);
      }
      catch(System.Exception ex)
      {
        // A throwing handler is wrapped with code -1 and reported; the replace flag and other
        // fields are still copied back afterwards.
        cbf220X.FilterException ex2 = new cbf220X.FilterException( ex , -1 ,
          "An unhandled error occurred in the BeforeRenameOrMoveFile event handler: " + ex.Message);
        ReportEventError(ex2);
        obj.SetEventError(ex2);
      }
      // ReplaceIfExists goes back as 1 or 0, so a handler can switch overwriting of an existing
      // target on or off. Slots 0 and 1 are never written, so both names the caller holds stay as
      // they were.
      param[2] = _e._ReplaceIfExists ? new System.IntPtr(1) : new System.IntPtr(0);
      param[3] = _e._FileContext;
      param[4] = _e._HandleContext;
      param[5] = _e._ProcessRequest ? new System.IntPtr(1) : new System.IntPtr(0);
      param[6] = (System.IntPtr)_e._ResultCode;
      // The pooled args are reused by later rename requests once returned here.
      cbfilterBeforeRenameOrMoveFileEventArgsPool.Return(_e);
    }

    #endregion // BeforeRenameOrMoveFileEvent

    #region BeforeSetAllocationSizeEvent

    // Summary:
    //     This event fires before a file's allocation size is changed.
    [System.ComponentModel.Description("This event fires before a file's allocation size is changed.")]
    public event OnBeforeSetAllocationSizeHandler OnBeforeSetAllocationSize
    {
      // Subscribe to allocation-size requests with the shared compare-and-swap retry on
      // onBeforeSetAllocationSize.
      add
      {
        OnBeforeSetAllocationSizeHandler seen, current = onBeforeSetAllocationSize;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetAllocationSize, (OnBeforeSetAllocationSizeHandler)System.Delegate.Combine(seen, value), seen);
        } while ((object)current != (object)seen);
      }
      // Unsubscribe by the same retry loop using Delegate.Remove.
      remove
      {
        OnBeforeSetAllocationSizeHandler seen, current = onBeforeSetAllocationSize;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetAllocationSize, (OnBeforeSetAllocationSizeHandler)System.Delegate.Remove(seen, value), seen);
        } while ((object)current != (object)seen);
      }
    }


    // Summary:
    //     This event fires before a file's allocation size is changed.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeSetAllocationSize( int cparam,
        System.IntPtr* param,
        int* cbparam )
    {
      // An unsubscribed event leaves the value behind slot 1 unread and unwritten.
      if(onBeforeSetAllocationSize == null)
        return;

      CbfilterBeforeSetAllocationSizeEventArgs _e = cbfilterBeforeSetAllocationSizeEventArgsPool.Take();
      _e.Charset = obj.GetCharset();
        _e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) :System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]) ;
        // Slot 1 holds the address of a 64-bit allocation size. Slots 2 to 5 are file context,
        // handle context, process flag and result code.
        _e._AllocationSize = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
        _e._FileContext = param[2];
        _e._HandleContext = param[3];
        _e._ProcessRequest = param[4] != System.IntPtr.Zero;
        _e._ResultCode = (int)param[5];
      
      try
      {

        // Dispatch follows the same invoker test as the other events.
        if(invoker != null && invoker !=
        System.Threading.SynchronizationContext.Current)
        {
          InvokeEvent(onBeforeSetAllocationSize, _e);
        }
        else 
          
          onBeforeSetAllocationSize(this , _e);
      }
      catch(System.Exception ex)
      {
        // Handler failure is wrapped with code -1 and this event's name; the write-back below
        // still runs.
        cbf220X.FilterException ex2 = new cbf220X.FilterException( ex , -1 ,
          "An unhandled error occurred in the BeforeSetAllocationSize event handler: " + ex.Message);
        ReportEventError(ex2);
        obj.SetEventError(ex2);
      }
      // Written through the slot-1 address, so a handler's change to AllocationSize replaces the
      // value at the caller's location rather than the slot itself.
      System.Runtime.InteropServices.Marshal.WriteInt64(param[1], _e._AllocationSize);
      param[2] = _e._FileContext;
      param[3] = _e._HandleContext;
      param[4] = _e._ProcessRequest ? new System.IntPtr(1) : new System.IntPtr(0);
      param[5] = (System.IntPtr)_e._ResultCode;
      // Recycled after the final slot write.
      cbfilterBeforeSetAllocationSizeEventArgsPool.Return(_e);
    }

    #endregion // BeforeSetAllocationSizeEvent

    #region BeforeSetEaEvent

    // Summary:
    //     This event fires before extended attributes of a file are changed.
    [System.ComponentModel.Description("This event fires before extended attributes of a file are changed.")]
    public event OnBeforeSetEaHandler OnBeforeSetEa
    {
      // Subscribe to extended-attribute requests with the same compare-and-swap retry on
      // onBeforeSetEa.
      add
      {
        OnBeforeSetEaHandler seen, current = onBeforeSetEa;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetEa, (OnBeforeSetEaHandler)System.Delegate.Combine(seen, value), seen);
        } while ((object)current != (object)seen);
      }
      // Unsubscribe by the same loop; removing the last handler nulls the field.
      remove
      {
        OnBeforeSetEaHandler seen, current = onBeforeSetEa;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetEa, (OnBeforeSetEaHandler)System.Delegate.Remove(seen, value), seen);
        } while ((object)current != (object)seen);
      }
    }


    // Summary:
    //     This event fires before extended attributes of a file are changed.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeSetEa( int cparam,
        System.IntPtr* param,
        int* cbparam )
    {
      // No handlers means no slot is read or written for this request.
      if(onBeforeSetEa == null)
        return;

      CbfilterBeforeSetEaEventArgs _e = cbfilterBeforeSetEaEventArgsPool.Take();
      _e.Charset = obj.GetCharset();
        _e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) :System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]) ;
        // Slots here are 0 name, 1 address of the attribute data, 2 its length, 3 file context, 4
        // handle context, 5 process flag and 6 result code. A zero address stays IntPtr.Zero.
        if((long)param[1] == 0)
          _e._Buffer = System.IntPtr.Zero;
        else
          _e._Buffer = new System.IntPtr((long)param[1]);
          _e._BufferLength = (int)param[2];
        _e._FileContext = param[3];
        _e._HandleContext = param[4];
        _e._ProcessRequest = param[5] != System.IntPtr.Zero;
        _e._ResultCode = (int)param[6];
      
      try
      {

        // Same invoker comparison decides between InvokeEvent and a direct call.
        if(invoker != null && invoker !=
        System.Threading.SynchronizationContext.Current)
        {
          InvokeEvent(onBeforeSetEa, _e);
        }
        else 
          
          onBeforeSetEa(this , _e);
      }
      catch(System.Exception ex)
      {
        // Handler exceptions are wrapped with code -1 and reported, and control continues to the
        // write-back.
        cbf220X.FilterException ex2 = new cbf220X.FilterException( ex , -1 ,
          "An unhandled error occurred in the BeforeSetEa event handler: " + ex.Message);
        ReportEventError(ex2);
        obj.SetEventError(ex2);
      }
      // Neither the data address nor its length is written back. Only the contexts, the process
      // flag and the result code return to the caller.
      param[3] = _e._FileContext;
      param[4] = _e._HandleContext;
      param[5] = _e._ProcessRequest ? new System.IntPtr(1) : new System.IntPtr(0);
      param[6] = (System.IntPtr)_e._ResultCode;
      // The args object goes back to its pool after the last write.
      cbfilterBeforeSetEaEventArgsPool.Return(_e);
    }

    #endregion // BeforeSetEaEvent

    #region BeforeSetFileAttributesEvent

    // Summary:
    //     This event fires before a file or directory's attributes or times are changed.
    [System.ComponentModel.Description("This event fires before a file or directory's attributes or times are changed.")]
    public event OnBeforeSetFileAttributesHandler OnBeforeSetFileAttributes
    {
      // Subscribe to attribute and time changes through the same compare-and-swap retry on
      // onBeforeSetFileAttributes.
      add
      {
        OnBeforeSetFileAttributesHandler seen, current = onBeforeSetFileAttributes;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetFileAttributes, (OnBeforeSetFileAttributesHandler)System.Delegate.Combine(seen, value), seen);
        } while ((object)current != (object)seen);
      }
      // Unsubscribe by the same loop.
      remove
      {
        OnBeforeSetFileAttributesHandler seen, current = onBeforeSetFileAttributes;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetFileAttributes, (OnBeforeSetFileAttributesHandler)System.Delegate.Remove(seen, value), seen);
        } while ((object)current != (object)seen);
      }
    }


    // Summary:
    //     This event fires before a file or directory's attributes or times are changed.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeSetFileAttributes( int cparam,
        System.IntPtr* param,
        int* cbparam )
    {
      // Without subscribers none of the four time values behind slots 1 to 4 is converted or
      // rewritten.
      if(onBeforeSetFileAttributes == null)
        return;

      CbfilterBeforeSetFileAttributesEventArgs _e = cbfilterBeforeSetFileAttributesEventArgsPool.Take();
      _e.Charset = obj.GetCharset();
        _e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) :System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]) ;
        // Slots 1 to 4 each hold the address of a 64-bit FILETIME value. Negative values are
        // clamped to 0 because DateTime.FromFileTimeUtc throws ArgumentOutOfRangeException for
        // negative input. For example, -1 becomes 0, which converts to the first instant of the
        // FILETIME epoch as a UTC DateTime.
        long _t_CreationTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);if(_t_CreationTime < 0) _t_CreationTime = 0
;_e._CreationTime = System.DateTime.FromFileTimeUtc(_t_CreationTime);
        // Last access time, read through slot 2, gets the same clamp and UTC conversion.
        long _t_LastAccessTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[2]);if(_t_LastAccessTime < 0) _t_LastAccessTime = 0
;_e._LastAccessTime = System.DateTime.FromFileTimeUtc(_t_LastAccessTime);
        // Last write time, through slot 3, is handled the same way.
        long _t_LastWriteTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[3]);if(_t_LastWriteTime < 0) _t_LastWriteTime = 0
;_e._LastWriteTime = System.DateTime.FromFileTimeUtc(_t_LastWriteTime);
        // Change time, through slot 4, is handled the same way; all four are converted before any
        // handler sees them.
        long _t_ChangeTime = System.Runtime.InteropServices.Marshal.ReadInt64(param[4]);if(_t_ChangeTime < 0) _t_ChangeTime = 0
;_e._ChangeTime = System.DateTime.FromFileTimeUtc(_t_ChangeTime);
        // Slots 5 to 9 hold the attribute bits, file context, handle context, process flag and
        // result code.
        _e._Attributes = (int)param[5];
        _e._FileContext = param[6];
        _e._HandleContext = param[7];
        _e._ProcessRequest = param[8] != System.IntPtr.Zero;
        _e._ResultCode = (int)param[9];
      
      try
      {

        // Handlers run through InvokeEvent or directly, by the shared invoker test.
        if(invoker != null && invoker !=
        System.Threading.SynchronizationContext.Current)
        {
          InvokeEvent(onBeforeSetFileAttributes, _e);
        }
        else 
          
          onBeforeSetFileAttributes(this , _e);
      }
      catch(System.Exception ex)
      {
        // A throwing handler is wrapped with code -1; the times and attributes are still written
        // back below.
        cbf220X.FilterException ex2 = new cbf220X.FilterException( ex , -1 ,
          "An unhandled error occurred in the BeforeSetFileAttributes event handler: " + ex.Message);
        ReportEventError(ex2);
        obj.SetEventError(ex2);
      }
      // All four times are converted back with DateTimeToFileTime and written through their
      // addresses, whether or not a handler changed them.
      System.Runtime.InteropServices.Marshal.WriteInt64(param[1], DateTimeToFileTime(_e._CreationTime));
      System.Runtime.InteropServices.Marshal.WriteInt64(param[2], DateTimeToFileTime(_e._LastAccessTime));
      System.Runtime.InteropServices.Marshal.WriteInt64(param[3], DateTimeToFileTime(_e._LastWriteTime));
      System.Runtime.InteropServices.Marshal.WriteInt64(param[4], DateTimeToFileTime(_e._ChangeTime));
      // Attributes go back as a pointer-sized integer in slot 5, so a handler can replace the
      // attribute bits the caller applies.
      param[5] = (System.IntPtr)_e._Attributes;
      param[6] = _e._FileContext;
      param[7] = _e._HandleContext;
      param[8] = _e._ProcessRequest ? new System.IntPtr(1) : new System.IntPtr(0);
      param[9] = (System.IntPtr)_e._ResultCode;
      // Recycled only after every time and slot value is written.
      cbfilterBeforeSetFileAttributesEventArgsPool.Return(_e);
    }

    #endregion // BeforeSetFileAttributesEvent

    #region BeforeSetFileInfoEvent

    // Summary:
    //     This event fires before information about a file or directory is changed.
    [System.ComponentModel.Description("This event fires before information about a file or directory is changed.")]
    public event OnBeforeSetFileInfoHandler OnBeforeSetFileInfo
    {
      // Subscribe to information-change requests with the shared compare-and-swap retry on
      // onBeforeSetFileInfo.
      add
      {
        OnBeforeSetFileInfoHandler seen, current = onBeforeSetFileInfo;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetFileInfo, (OnBeforeSetFileInfoHandler)System.Delegate.Combine(seen, value), seen);
        } while ((object)current != (object)seen);
      }
      // Unsubscribe by the same loop.
      remove
      {
        OnBeforeSetFileInfoHandler seen, current = onBeforeSetFileInfo;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetFileInfo, (OnBeforeSetFileInfoHandler)System.Delegate.Remove(seen, value), seen);
        } while ((object)current != (object)seen);
      }
    }


    // Summary:
    //     This event fires before information about a file or directory is changed.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeSetFileInfo( int cparam,
        System.IntPtr* param,
        int* cbparam )
    {
      // No subscribers means the buffer and every slot stay untouched.
      if(onBeforeSetFileInfo == null)
        return;

      CbfilterBeforeSetFileInfoEventArgs _e = cbfilterBeforeSetFileInfoEventArgsPool.Take();
      _e.Charset = obj.GetCharset();
        _e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) :System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]) ;
        // Same slot layout as FireBeforeQueryFileInfo, with information class, buffer, length,
        // valid bytes, contexts, process flag and result code in slots 1 to 8.
        _e._FileInformationClass = (int)param[1];
        if((long)param[2] == 0)
          _e._Buffer = System.IntPtr.Zero;
        else
          _e._Buffer = new System.IntPtr((long)param[2]);
          _e._BufferLength = (int)param[3];
        _e._ValidBytes = (int)param[4];
        _e._FileContext = param[5];
        _e._HandleContext = param[6];
        _e._ProcessRequest = param[7] != System.IntPtr.Zero;
        _e._ResultCode = (int)param[8];
      
      try
      {

        // Same invoker-based choice between InvokeEvent and a direct call.
        if(invoker != null && invoker !=
        System.Threading.SynchronizationContext.Current)
        {
          InvokeEvent(onBeforeSetFileInfo, _e);
        }
        else 
          
          onBeforeSetFileInfo(this , _e);
      }
      catch(System.Exception ex)
      {
        // Handler exceptions are wrapped with code -1 and reported, then the write-back runs.
        cbf220X.FilterException ex2 = new cbf220X.FilterException( ex , -1 ,
          "An unhandled error occurred in the BeforeSetFileInfo event handler: " + ex.Message);
        ReportEventError(ex2);
        obj.SetEventError(ex2);
      }
      // As in the query path, valid bytes is written back but the buffer address and length are
      // not. Any buffer contents a handler changes are already in the caller's memory.
      param[4] = (System.IntPtr)_e._ValidBytes;
      param[5] = _e._FileContext;
      param[6] = _e._HandleContext;
      param[7] = _e._ProcessRequest ? new System.IntPtr(1) : new System.IntPtr(0);
      param[8] = (System.IntPtr)_e._ResultCode;
      // Returned to the pool once slot 8 is written.
      cbfilterBeforeSetFileInfoEventArgsPool.Return(_e);
    }

    #endregion // BeforeSetFileInfoEvent

    #region BeforeSetFileSecurityEvent

    // Summary:
    //     This event fires before a file or directory's security attributes are changed.
    [System.ComponentModel.Description("This event fires before a file or directory's security attributes are changed.")]
    public event OnBeforeSetFileSecurityHandler OnBeforeSetFileSecurity
    {
      // Subscribe to security changes with the same compare-and-swap retry on
      // onBeforeSetFileSecurity.
      add
      {
        OnBeforeSetFileSecurityHandler seen, current = onBeforeSetFileSecurity;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetFileSecurity, (OnBeforeSetFileSecurityHandler)System.Delegate.Combine(seen, value), seen);
        } while ((object)current != (object)seen);
      }
      // Unsubscribe by the same loop.
      remove
      {
        OnBeforeSetFileSecurityHandler seen, current = onBeforeSetFileSecurity;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetFileSecurity, (OnBeforeSetFileSecurityHandler)System.Delegate.Remove(seen, value), seen);
        } while ((object)current != (object)seen);
      }
    }


    // Summary:
    //     This event fires before a file or directory's security attributes are changed.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeSetFileSecurity( int cparam,
        System.IntPtr* param,
        int* cbparam )
    {
      // Without subscribers the descriptor and slots pass through untouched.
      if(onBeforeSetFileSecurity == null)
        return;

      CbfilterBeforeSetFileSecurityEventArgs _e = cbfilterBeforeSetFileSecurityEventArgsPool.Take();
      _e.Charset = obj.GetCharset();
        _e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) :System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]) ;
        // Slots here are 0 name, 1 security information flags, 2 descriptor address, 3 length, 4
        // file context, 5 handle context, 6 process flag and 7 result code.
        _e._SecurityInformation = (int)param[1];
        // A nonzero address is passed on unchanged, so the handler sees the caller's descriptor in
        // place.
        if((long)param[2] == 0)
          _e._SecurityDescriptor = System.IntPtr.Zero;
        else
          _e._SecurityDescriptor = new System.IntPtr((long)param[2]);
          _e._Length = (int)param[3];
        _e._FileContext = param[4];
        _e._HandleContext = param[5];
        _e._ProcessRequest = param[6] != System.IntPtr.Zero;
        _e._ResultCode = (int)param[7];
      
      try
      {

        // Dispatch uses the same invoker comparison as the other events.
        if(invoker != null && invoker !=
        System.Threading.SynchronizationContext.Current)
        {
          InvokeEvent(onBeforeSetFileSecurity, _e);
        }
        else 
          
          onBeforeSetFileSecurity(this , _e);
      }
      catch(System.Exception ex)
      {
        // Handler exceptions are wrapped with code -1 and reported, and execution continues to the
        // write-back.
        cbf220X.FilterException ex2 = new cbf220X.FilterException( ex , -1 ,
          "An unhandled error occurred in the BeforeSetFileSecurity event handler: " + ex.Message);
        ReportEventError(ex2);
        obj.SetEventError(ex2);
      }
      // Security information, descriptor address and length are not written back; the contexts,
      // process flag and result code are.
      param[4] = _e._FileContext;
      param[5] = _e._HandleContext;
      param[6] = _e._ProcessRequest ? new System.IntPtr(1) : new System.IntPtr(0);
      param[7] = (System.IntPtr)_e._ResultCode;
      // Recycled after the last slot is written.
      cbfilterBeforeSetFileSecurityEventArgsPool.Return(_e);
    }

    #endregion // BeforeSetFileSecurityEvent

    #region BeforeSetFileSizeEvent

    // Summary:
    //     This event fires before a file is resized.
    [System.ComponentModel.Description("This event fires before a file is resized.")]
    public event OnBeforeSetFileSizeHandler OnBeforeSetFileSize
    {
      // Subscribe to resize requests through the same compare-and-swap retry on
      // onBeforeSetFileSize.
      add
      {
        OnBeforeSetFileSizeHandler seen, current = onBeforeSetFileSize;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetFileSize, (OnBeforeSetFileSizeHandler)System.Delegate.Combine(seen, value), seen);
        } while ((object)current != (object)seen);
      }
      // Unsubscribe by the same loop.
      remove
      {
        OnBeforeSetFileSizeHandler seen, current = onBeforeSetFileSize;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetFileSize, (OnBeforeSetFileSizeHandler)System.Delegate.Remove(seen, value), seen);
        } while ((object)current != (object)seen);
      }
    }


    // Summary:
    //     This event fires before a file is resized.
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public unsafe void FireBeforeSetFileSize( int cparam,
        System.IntPtr* param,
        int* cbparam )
    {
      // An unsubscribed event leaves the size behind slot 1 unread.
      if(onBeforeSetFileSize == null)
        return;

      CbfilterBeforeSetFileSizeEventArgs _e = cbfilterBeforeSetFileSizeEventArgsPool.Take();
      _e.Charset = obj.GetCharset();
        _e._FileName = useUTF8() ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(param[0]) :System.Runtime.InteropServices.Marshal.PtrToStringUni(param[0]) ;
        // Slot 1 is the address of the 64-bit new size; slots 2 to 5 are file context, handle
        // context, process flag and result code.
        _e._Size = System.Runtime.InteropServices.Marshal.ReadInt64(param[1]);
        _e._FileContext = param[2];
        _e._HandleContext = param[3];
        _e._ProcessRequest = param[4] != System.IntPtr.Zero;
        _e._ResultCode = (int)param[5];
      
      try
      {

        // The same invoker test picks InvokeEvent or a direct call.
        if(invoker != null && invoker !=
        System.Threading.SynchronizationContext.Current)
        {
          InvokeEvent(onBeforeSetFileSize, _e);
        }
        else 
          
          onBeforeSetFileSize(this , _e);
      }
      catch(System.Exception ex)
      {
        // Handler exceptions are wrapped with code -1 and reported; the size is still written back
        // afterwards.
        cbf220X.FilterException ex2 = new cbf220X.FilterException( ex , -1 ,
          "An unhandled error occurred in the BeforeSetFileSize event handler: " + ex.Message);
        ReportEventError(ex2);
        obj.SetEventError(ex2);
      }
      // The size goes back through the slot-1 address, so a handler can change the size the caller
      // applies.
      System.Runtime.InteropServices.Marshal.WriteInt64(param[1], _e._Size);
      param[2] = _e._FileContext;
      param[3] = _e._HandleContext;
      param[4] = _e._ProcessRequest ? new System.IntPtr(1) : new System.IntPtr(0);
      param[5] = (System.IntPtr)_e._ResultCode;
      // The args object is recycled after the final write.
      cbfilterBeforeSetFileSizeEventArgsPool.Return(_e);
    }

    #endregion // BeforeSetFileSizeEvent

    #region BeforeSetReparsePointEvent

    // Summary:
    //     This event fires when the OS wants to create or update a reparse point on
    //     a file or directory.
    [System.ComponentModel.Description("This event fires when the OS wants to create or update a reparse point on a file or directory.")]
    public event OnBeforeSetReparsePointHandler OnBeforeSetReparsePoint
    {
      // Subscribe by compare-and-swap on onBeforeSetReparsePoint, retrying whenever another thread
      // changes the field between the read and the exchange.
      add
      {
        OnBeforeSetReparsePointHandler seen, current = onBeforeSetReparsePoint;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetReparsePoint, (OnBeforeSetReparsePointHandler)System.Delegate.Combine(seen, value), seen);
        } while ((object)current != (object)seen);
      }
      // Unsubscribe by the same retry loop. A handler that is not in the list leaves the field
      // unchanged, and removing the last one sets it to null.
      remove
      {
        OnBeforeSetReparsePointHandler seen, current = onBeforeSetReparsePoint;
        do
        {
          seen = current;
          current = System.Threading.Interlocked.CompareExchange(ref onBeforeSetReparsePoint, (OnBeforeSetReparsePointHandler)System.Delegate.Remove(seen, value), seen);
        } while ((object)current != (object)seen);
      }
    }

    #endregion // BeforeSetReparsePointEvent

  }
}

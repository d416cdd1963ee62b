/*
 * Defines the argument objects that a file-system monitor hands to its event handlers: volume
 * attach and detach, filter start and stop, errors, and per-file notifications such as create,
 * hard link, delete, close and directory enumeration. Each argument type has its own recycling
 * pool, a lock-guarded LIFO list where Take pops the most recently returned instance or allocates
 * a new one, and Return keeps an instance only while fewer than twice the processor count are
 * held. The arguments expose read-only getters over internal fields, which code in the same
 * assembly fills in before raising an event, and writable members such as ResultCode that carry a
 * handler's answer back. Return does not clear any field, so whoever takes an instance must
 * overwrite every field the handler will read. The file also declares the handler delegate types
 * of the partial Cbfilter component and the exception type used for this monitor.
 */
using System;
namespace callback.CydaVik {
  /// <summary>
  /// Arguments raised before attaching to a volume: VolumeName is input, while SkipVolume and
  /// ResultCode are the handler's outputs. SkipVolume is the only writable member in this file
  /// besides ResultCode, and it is false on a freshly constructed instance.
  /// </summary>
  public class CbmonitorBeforeFilterAttachToVolumeEventArgs : System.EventArgs {
    /// <summary>
    /// Has no public setter; the value reaches handlers only through _VolumeName, which
    /// same-assembly code assigns before raising the event.
    /// </summary>
    public  string VolumeName{ get {return _VolumeName;}}

    /// <summary>
    /// The handler can set this to answer the event. A pooled instance still holds the previous
    /// event's value, so the raising code has to reset it to get a clean false.
    /// </summary>
    public  bool SkipVolume{ get {return _SkipVolume;} set {_SkipVolume = value;}}

    /// <summary>
    /// The handler writes its status here. It starts at 0 only on a new object, because a recycled
    /// one keeps the last stored code until the raiser overwrites it.
    /// </summary>
    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    /// <summary>
    /// Backing fields are internal rather than private so the raising code can fill them without
    /// adding public setters to the type.
    /// </summary>
    internal string _VolumeName = null;
    internal bool _SkipVolume = false;
    internal int _ResultCode = 0;

    /// <summary>
    /// Does nothing itself; the field initializers give a new instance a null name, SkipVolume
    /// false and ResultCode 0.
    /// </summary>
    public CbmonitorBeforeFilterAttachToVolumeEventArgs() {
    }
  }

  /// <summary>
  /// Recycles before-attach argument objects to cut allocations per event. Every other pool in this
  /// file repeats this exact scheme for its own type.
  /// </summary>
  internal sealed class CbmonitorBeforeFilterAttachToVolumeEventArgsPool {
    /// <summary>
    /// Serves as a stack whose top is the last element, and also as the lock object, so Take and
    /// Return never interleave on the same pool.
    /// </summary>
    private System.Collections.ArrayList items;
    /// <summary>
    /// The 4 never takes effect, because the constructor overwrites it before any method can run.
    /// </summary>
    private int maxPoolItems = 4;
    public CbmonitorBeforeFilterAttachToVolumeEventArgsPool()  {
      // For example, 8 processors give a cap of 16. ProcessorCount is at least 1, so the cap is
      // never below 2.
      maxPoolItems = Environment.ProcessorCount * 2;
      // Preallocates the capacity to the cap, so filling the pool never grows the backing array.
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    /// <summary>
    /// Never fails and never blocks beyond the lock: it either reuses a stored instance or
    /// allocates a new one.
    /// </summary>
    public CbmonitorBeforeFilterAttachToVolumeEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          // Takes from the end so RemoveAt does not shift elements. For example, [a, b, c] yields
          // c and leaves [a, b], making the most recently returned object the next one handed out.
          CbmonitorBeforeFilterAttachToVolumeEventArgs ret = (CbmonitorBeforeFilterAttachToVolumeEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          // An empty pool allocates a fresh instance with default field values, unlike a reused
          // one, which carries stale data.
          return new CbmonitorBeforeFilterAttachToVolumeEventArgs();
        }
      }
    }

    /// <summary>
    /// Does not check obj. A null is stored as an entry and later comes back from Take as null, and
    /// returning the same instance twice stores it twice, so two later Take calls share one object.
    /// </summary>
    public void Return(CbmonitorBeforeFilterAttachToVolumeEventArgs obj) {
      lock (items) {
        // A full pool drops the object, which is then left to the garbage collector. With a cap of
        // 16 and 16 items held, the 17th returned object is not kept.
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments after a volume attach: VolumeName is input and ResultCode is output. Unlike the
  /// before-attach type, it has no skip flag, so a handler cannot decline the volume here.
  /// </summary>
  public class CbmonitorAfterFilterAttachToVolumeEventArgs : System.EventArgs {
    public  string VolumeName{ get {return _VolumeName;}}

    /// <summary>
    /// A handler's result for the attach. A recycled instance holds the prior value until the
    /// raiser assigns it again.
    /// </summary>
    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _VolumeName = null;
    internal int _ResultCode = 0;

    public CbmonitorAfterFilterAttachToVolumeEventArgs() {
    }
  }

  /// <summary>
  /// Same LIFO scheme as the before-attach pool: lock on the list, pop the last entry or allocate,
  /// and keep returned objects only below the cap.
  /// </summary>
  internal sealed class CbmonitorAfterFilterAttachToVolumeEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorAfterFilterAttachToVolumeEventArgsPool()  {
      // The cap is twice ProcessorCount; 4 processors allow 8 idle objects.
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorAfterFilterAttachToVolumeEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorAfterFilterAttachToVolumeEventArgs ret = (CbmonitorAfterFilterAttachToVolumeEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          // Reached only when no recycled instance is available.
          return new CbmonitorAfterFilterAttachToVolumeEventArgs();
        }
      }
    }

    public void Return(CbmonitorAfterFilterAttachToVolumeEventArgs obj) {
      lock (items) {
        // Objects returned beyond the cap are discarded, never queued.
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments after detaching from a volume, with VolumeName as input and ResultCode as the
  /// handler's output.
  /// </summary>
  public class CbmonitorAfterFilterDetachFromVolumeEventArgs : System.EventArgs {
    internal static char[] OK;

    public  string VolumeName{ get {return _VolumeName;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    /// <summary>
    /// Internal so raising code can set the name; handlers see it through the getter only.
    /// </summary>
    internal string _VolumeName = null;
    internal int _ResultCode = 0;

    public CbmonitorAfterFilterDetachFromVolumeEventArgs() {
    }
  }

  /// <summary>
  /// Pool for detach arguments; its items are stale until the taker refills both _VolumeName and
  /// _ResultCode.
  /// </summary>
  internal sealed class CbmonitorAfterFilterDetachFromVolumeEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorAfterFilterDetachFromVolumeEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    /// <summary>
    /// Pops under the lock, so one stored instance can reach only one caller per Return.
    /// </summary>
    public CbmonitorAfterFilterDetachFromVolumeEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorAfterFilterDetachFromVolumeEventArgs ret = (CbmonitorAfterFilterDetachFromVolumeEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorAfterFilterDetachFromVolumeEventArgs();
        }
      }
    }

    /// <summary>
    /// No reset happens here, so clearing the fields is left to the next taker.
    /// </summary>
    public void Return(CbmonitorAfterFilterDetachFromVolumeEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments for filter start carry no input fields; the handler can only set ResultCode.
  /// </summary>
  public class CbmonitorFilterStartEventArgs : System.EventArgs {
    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    /// <summary>
    /// Zero on a new instance and stale on a reused one, so raising code must assign it before each
    /// use.
    /// </summary>
    internal int _ResultCode = 0;

    public CbmonitorFilterStartEventArgs() {
    }
  }

  /// <summary>
  /// Pool for start arguments, following the same take-last, bounded-return pattern as the other
  /// pools.
  /// </summary>
  internal sealed class CbmonitorFilterStartEventArgsPool {
    private System.Collections.ArrayList items;
    internal static char[] F;
    private int maxPoolItems = 4;
    public CbmonitorFilterStartEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    /// <summary>
    /// The lock covers both the count check and the removal, so two threads cannot pop the same
    /// entry.
    /// </summary>
    public CbmonitorFilterStartEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorFilterStartEventArgs ret = (CbmonitorFilterStartEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorFilterStartEventArgs();
        }
      }
    }

    public void Return(CbmonitorFilterStartEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments for filter stop mirror the start arguments: there is no input data and ResultCode is
  /// the only member.
  /// </summary>
  public class CbmonitorFilterStopEventArgs : System.EventArgs {
    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal int _ResultCode = 0;

    public CbmonitorFilterStopEventArgs() {
    }
  }

  /// <summary>
  /// Pool for stop arguments with the same cap of twice the processor count.
  /// </summary>
  internal sealed class CbmonitorFilterStopEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorFilterStopEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorFilterStopEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorFilterStopEventArgs ret = (CbmonitorFilterStopEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorFilterStopEventArgs();
        }
      }
    }

    public void Return(CbmonitorFilterStopEventArgs obj) {
      lock (items) {
        // When the pool is full, the returned object is ignored.
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Error arguments are purely informational: ErrorCode and Description have no setters and there
  /// is no ResultCode, so a handler cannot send anything back through this type.
  /// </summary>
  public class CbmonitorErrorEventArgs : System.EventArgs {
    public  int ErrorCode{ get {return _ErrorCode;}}

    public  string Description{ get {return _Description;}}

    internal string Charset = null;

    internal int _ErrorCode = 0;
    /// <summary>
    /// Null on a new instance; on a recycled one it holds the previous error's text unless
    /// reassigned.
    /// </summary>
    internal string _Description = null;

    public CbmonitorErrorEventArgs() {
    }
  }

  /// <summary>
  /// Pool for error arguments; a taker must set both _ErrorCode and _Description or handlers may
  /// see an earlier error.
  /// </summary>
  internal sealed class CbmonitorErrorEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorErrorEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorErrorEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorErrorEventArgs ret = (CbmonitorErrorEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorErrorEventArgs();
        }
      }
    }

    public void Return(CbmonitorErrorEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments describing a file-create notification. Every member except ResultCode is read-only
  /// to handlers, so they can observe the request but only report a result code.
  /// </summary>
  public class CbmonitorNotifyCreateFileEventArgs : System.EventArgs {
    public  string FileName{ get {return _FileName;}}

    public  int ExistingAttributes{ get {return _ExistingAttributes;}}

    public  int DesiredAccess{ get {return _DesiredAccess;}}

    public  int Attributes{ get {return _Attributes;}}

    public  int ShareMode{ get {return _ShareMode;}}

    public  int Options{ get {return _Options;}}

    public  int CreateDisposition{ get {return _CreateDisposition;}}

    /// <summary>
    /// Exposes a raw pointer value, IntPtr.Zero on a new instance. The pool does not clear it, so a
    /// reused instance keeps the earlier pointer until the raiser assigns a new one.
    /// </summary>
    public  IntPtr SecurityDescriptor{ get {return _SecurityDescriptor;}}

    public  int Length{ get {return _Length;}}

    /// <summary>
    /// Status is set by raising code and read by the handler, while ResultCode is the separate
    /// value the handler writes back.
    /// </summary>
    public  int Status{ get {return _Status;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _FileName = null;
    internal int _ExistingAttributes = 0;
    internal int _DesiredAccess = 0;
    internal int _Attributes = 0;
    internal int _ShareMode = 0;
    internal int _Options = 0;
    internal int _CreateDisposition = 0;
    /// <summary>
    /// Starts as IntPtr.Zero rather than any allocated memory.
    /// </summary>
    internal IntPtr _SecurityDescriptor = System.IntPtr.Zero;
    internal int _Length = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public CbmonitorNotifyCreateFileEventArgs() {
    }
  }

  /// <summary>
  /// Pool for create-file arguments. This type has the most fields of the notification types here,
  /// so a partial refill by a taker leaves the most stale data behind.
  /// </summary>
  internal sealed class CbmonitorNotifyCreateFileEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorNotifyCreateFileEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorNotifyCreateFileEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorNotifyCreateFileEventArgs ret = (CbmonitorNotifyCreateFileEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorNotifyCreateFileEventArgs();
        }
      }
    }

    public void Return(CbmonitorNotifyCreateFileEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments for a hard-link creation notification, carrying the existing FileName, the new
  /// LinkName and a Status, all read-only, plus a writable ResultCode.
  /// </summary>
  public class CbmonitorNotifyCreateHardLinkEventArgs : System.EventArgs {
    public  string FileName{ get {return _FileName;}}

    public  string LinkName{ get {return _LinkName;}}

    public  int Status{ get {return _Status;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _FileName = null;
    internal string _LinkName = null;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public CbmonitorNotifyCreateHardLinkEventArgs() {
    }
  }

  /// <summary>
  /// Pool for hard-link arguments, capped at twice the processor count.
  /// </summary>
  internal sealed class CbmonitorNotifyCreateHardLinkEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorNotifyCreateHardLinkEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorNotifyCreateHardLinkEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorNotifyCreateHardLinkEventArgs ret = (CbmonitorNotifyCreateHardLinkEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorNotifyCreateHardLinkEventArgs();
        }
      }
    }

    public void Return(CbmonitorNotifyCreateHardLinkEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments asking whether a file can be deleted. CanDelete has no setter in this type, so a
  /// handler reads the decision through it and cannot change it; only ResultCode is writable.
  /// </summary>
  public class CbmonitorNotifyCanFileBeDeletedEventArgs : System.EventArgs {
    public  string FileName{ get {return _FileName;}}

    public  int RequestType{ get {return _RequestType;}}

    public  bool CanDelete{ get {return _CanDelete;}}

    public  int Status{ get {return _Status;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _FileName = null;
    internal int _RequestType = 0;
    /// <summary>
    /// False on a new instance; on a pooled one it keeps the previous answer until reassigned.
    /// </summary>
    internal bool _CanDelete = false;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public CbmonitorNotifyCanFileBeDeletedEventArgs() {
    }
  }

  /// <summary>
  /// Pool for can-delete arguments, using the same lock-on-list LIFO reuse as the others.
  /// </summary>
  internal sealed class CbmonitorNotifyCanFileBeDeletedEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorNotifyCanFileBeDeletedEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorNotifyCanFileBeDeletedEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorNotifyCanFileBeDeletedEventArgs ret = (CbmonitorNotifyCanFileBeDeletedEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorNotifyCanFileBeDeletedEventArgs();
        }
      }
    }

    public void Return(CbmonitorNotifyCanFileBeDeletedEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments for a cleanup notification, carrying only the file name and a writable ResultCode.
  /// </summary>
  public class CbmonitorNotifyCleanupFileEventArgs : System.EventArgs {
    public  string FileName{ get {return _FileName;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _FileName = null;
    internal int _ResultCode = 0;

    public CbmonitorNotifyCleanupFileEventArgs() {
    }
  }

  /// <summary>
  /// Pool for cleanup arguments; the name field is stale on reuse.
  /// </summary>
  internal sealed class CbmonitorNotifyCleanupFileEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorNotifyCleanupFileEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorNotifyCleanupFileEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorNotifyCleanupFileEventArgs ret = (CbmonitorNotifyCleanupFileEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorNotifyCleanupFileEventArgs();
        }
      }
    }

    public void Return(CbmonitorNotifyCleanupFileEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments for a close notification, with the same shape as the cleanup arguments: a read-only
  /// FileName and a writable ResultCode.
  /// </summary>
  public class CbmonitorNotifyCloseFileEventArgs : System.EventArgs {
    public  string FileName{ get {return _FileName;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _FileName = null;
    internal int _ResultCode = 0;

    public CbmonitorNotifyCloseFileEventArgs() {
    }
  }

  /// <summary>
  /// Pool for close arguments, sized from the processor count at construction.
  /// </summary>
  internal sealed class CbmonitorNotifyCloseFileEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorNotifyCloseFileEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorNotifyCloseFileEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorNotifyCloseFileEventArgs ret = (CbmonitorNotifyCloseFileEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorNotifyCloseFileEventArgs();
        }
      }
    }

    public void Return(CbmonitorNotifyCloseFileEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments for a delete notification, carrying FileName, a read-only RequestType and a writable
  /// ResultCode.
  /// </summary>
  public class CbmonitorNotifyDeleteFileEventArgs : System.EventArgs {
    public  string FileName{ get {return _FileName;}}

    public  int RequestType{ get {return _RequestType;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _FileName = null;
    internal int _RequestType = 0;
    internal int _ResultCode = 0;

    public CbmonitorNotifyDeleteFileEventArgs() {
    }
  }

  /// <summary>
  /// Pool for delete arguments; RequestType and FileName keep their old values until a taker sets
  /// them.
  /// </summary>
  internal sealed class CbmonitorNotifyDeleteFileEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorNotifyDeleteFileEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorNotifyDeleteFileEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorNotifyDeleteFileEventArgs ret = (CbmonitorNotifyDeleteFileEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorNotifyDeleteFileEventArgs();
        }
      }
    }

    public void Return(CbmonitorNotifyDeleteFileEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments for deletion of a reparse point, holding a read-only FileName and Status and a
  /// writable ResultCode.
  /// </summary>
  public class CbmonitorNotifyDeleteReparsePointEventArgs : System.EventArgs {
    public  string FileName{ get {return _FileName;}}

    public  int Status{ get {return _Status;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _FileName = null;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public CbmonitorNotifyDeleteReparsePointEventArgs() {
    }
  }

  /// <summary>
  /// Pool for reparse-point deletion arguments.
  /// </summary>
  internal sealed class CbmonitorNotifyDeleteReparsePointEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorNotifyDeleteReparsePointEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorNotifyDeleteReparsePointEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorNotifyDeleteReparsePointEventArgs ret = (CbmonitorNotifyDeleteReparsePointEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorNotifyDeleteReparsePointEventArgs();
        }
      }
    }

    public void Return(CbmonitorNotifyDeleteReparsePointEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments for one entry of a directory enumeration: the directory, the entry's name, its
  /// timestamps, sizes, file id and attributes, with Index and Flags as read-only inputs. Only
  /// ResultCode can be written by a handler.
  /// </summary>
  public class CbmonitorNotifyEnumerateDirectoryEventArgs : System.EventArgs {
    public  string DirectoryName{ get {return _DirectoryName;}}

    public  int Flags{ get {return _Flags;}}

    public  int Index{ get {return _Index;}}

    public  string FileName{ get {return _FileName;}}

    public  DateTime CreationTime{ get {return _CreationTime;}}

    public  DateTime LastAccessTime{ get {return _LastAccessTime;}}

    public  DateTime LastWriteTime{ get {return _LastWriteTime;}}

    public  DateTime ChangeTime{ get {return _ChangeTime;}}

    /// <summary>
    /// Size, AllocationSize and FileId are 64-bit, so values above 2 GB fit without overflow.
    /// </summary>
    public  long Size{ get {return _Size;}}

    public  long AllocationSize{ get {return _AllocationSize;}}

    public  long FileId{ get {return _FileId;}}

    public  int Attributes{ get {return _Attributes;}}

    public  int Status{ get {return _Status;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _DirectoryName = null;
    internal int _Flags = 0;
    internal int _Index = 0;
    internal string _FileName = null;
    /// <summary>
    /// File time 0 is the Windows file-time epoch with DateTimeKind Utc, so an unset timestamp
    /// shows up as that epoch rather than as DateTime.MinValue.
    /// </summary>
    internal DateTime _CreationTime = DateTime.FromFileTimeUtc(0);
    internal DateTime _LastAccessTime = DateTime.FromFileTimeUtc(0);
    internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc(0);
    internal DateTime _ChangeTime = DateTime.FromFileTimeUtc(0);
    internal long _Size = 0;
    internal long _AllocationSize = 0;
    internal long _FileId = 0;
    internal int _Attributes = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public CbmonitorNotifyEnumerateDirectoryEventArgs() {
    }
  }

  /// <summary>
  /// Pool for enumeration arguments. Enumeration can raise one event per entry, so this pool reuses
  /// instances most often, and every field, including all four timestamps, must be refilled each
  /// time.
  /// </summary>
  internal sealed class CbmonitorNotifyEnumerateDirectoryEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorNotifyEnumerateDirectoryEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorNotifyEnumerateDirectoryEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorNotifyEnumerateDirectoryEventArgs ret = (CbmonitorNotifyEnumerateDirectoryEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorNotifyEnumerateDirectoryEventArgs();
        }
      }
    }

    public void Return(CbmonitorNotifyEnumerateDirectoryEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments for a notification that the filter attached to a volume, carrying VolumeName and a
  /// writable ResultCode.
  /// </summary>
  public class CbmonitorNotifyFilterAttachToVolumeEventArgs : System.EventArgs {
    public  string VolumeName{ get {return _VolumeName;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _VolumeName = null;
    internal int _ResultCode = 0;

    public CbmonitorNotifyFilterAttachToVolumeEventArgs() {
    }
  }

  /// <summary>
  /// Pool for attach-notification arguments.
  /// </summary>
  internal sealed class CbmonitorNotifyFilterAttachToVolumeEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorNotifyFilterAttachToVolumeEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorNotifyFilterAttachToVolumeEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorNotifyFilterAttachToVolumeEventArgs ret = (CbmonitorNotifyFilterAttachToVolumeEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorNotifyFilterAttachToVolumeEventArgs();
        }
      }
    }

    public void Return(CbmonitorNotifyFilterAttachToVolumeEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  /// <summary>
  /// Arguments for a notification that the filter detached from a volume, with the same fields as
  /// the attach notification.
  /// </summary>
  public class CbmonitorNotifyFilterDetachFromVolumeEventArgs : System.EventArgs {
    public  string VolumeName{ get {return _VolumeName;}}

    public  int ResultCode{ get {return _ResultCode;} set {_ResultCode = value;}}

    internal string Charset = null;

    internal string _VolumeName = null;
    internal int _ResultCode = 0;

    public CbmonitorNotifyFilterDetachFromVolumeEventArgs() {
    }
  }

  /// <summary>
  /// Pool for detach-notification arguments, the last of the pools in this file, and identical in
  /// behaviour to the rest.
  /// </summary>
  internal sealed class CbmonitorNotifyFilterDetachFromVolumeEventArgsPool {
    private System.Collections.ArrayList items;
    private int maxPoolItems = 4;
    public CbmonitorNotifyFilterDetachFromVolumeEventArgsPool()  {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new System.Collections.ArrayList(maxPoolItems);
    }

    public CbmonitorNotifyFilterDetachFromVolumeEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbmonitorNotifyFilterDetachFromVolumeEventArgs ret = (CbmonitorNotifyFilterDetachFromVolumeEventArgs) items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return ret;
        }
        else {
          return new CbmonitorNotifyFilterDetachFromVolumeEventArgs();
        }
      }
    }

    public void Return(CbmonitorNotifyFilterDetachFromVolumeEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  public partial class Cbfilter : System.ComponentModel.Component, cbf220X.IFilterEvents {
    /// <summary>
    /// Handler delegates of the Cbfilter component follow the (sender, args) shape of standard .NET
    /// events. Each one takes its own Cbfilter-prefixed argument type, not the Cbmonitor argument
    /// types defined above.
    /// </summary>
    public delegate void OnReparseFileNameHandler(object sender, CbfilterReparseFileNameEventArgs e);
    public delegate void OnNotifyFsctlHandler(object sender, CbfilterNotifyFsctlEventArgs e);
    public delegate void OnNotifyIoctlHandler(object sender, CbfilterNotifyIoctlEventArgs e);
    public delegate void OnWorkerThreadTerminationHandler(object sender, CbfilterWorkerThreadTerminationEventArgs e);
    public delegate void OnWorkerThreadCreationHandler(object sender, CbfilterWorkerThreadCreationEventArgs e);
    public delegate void OnReparseWithTagHandler(object sender, CbfilterReparseWithTagEventArgs e);
    public delegate void OnNotifyGetReparsePointHandler(object sender, CbfilterNotifyGetReparsePointEventArgs e);
    public delegate void OnNotifySetReparsePointHandler(object sender, CbfilterNotifySetReparsePointEventArgs e);
    public delegate void OnNotifyUnlockAllHandler(object sender, CbfilterNotifyUnlockAllEventArgs e);
    public delegate void OnNotifyUnlockAllByKeyHandler(object sender, CbfilterNotifyUnlockAllByKeyEventArgs e);
    public delegate void OnNotifyUnlockSingleHandler(object sender, CbfilterNotifyUnlockSingleEventArgs e);
    public delegate void OnNotifyCreateFileHandler(object sender, CbfilterNotifyCreateFileEventArgs e);
    public delegate void OnNotifyCreateHardLinkHandler(object sender, CbfilterNotifyCreateHardLinkEventArgs e);
    public delegate void OnNotifyFilterAttachToVolumeHandler(object sender, CbfilterNotifyFilterAttachToVolumeEventArgs e);
    public delegate void OnNotifyFilterDetachFromVolumeHandler(object sender, CbfilterNotifyFilterDetachFromVolumeEventArgs e);
    public delegate void OnNotifyWriteFileHandler(object sender, CbfilterNotifyWriteFileEventArgs e);
    public delegate void OnNotifyReadFileHandler(object sender, CbfilterNotifyReadFileEventArgs e);
    public delegate void OnNotifyDeleteFileHandler(object sender, CbfilterNotifyDeleteFileEventArgs e);
    public delegate void OnNotifyDeleteReparsePointHandler(object sender, CbfilterNotifyDeleteReparsePointEventArgs e);
    public delegate void OnNotifyQueryFileInfoHandler(object sender, CbfilterNotifyQueryFileInfoEventArgs e);
    public delegate void OnNotifySetFileInfoHandler(object sender, CbfilterNotifySetFileInfoEventArgs e);
    public delegate void OnNotifySetFileSizeHandler(object sender, CbfilterNotifySetFileSizeEventArgs e);
    public delegate void OnNotifySetAllocationSizeHandler(object sender, CbfilterNotifySetAllocationSizeEventArgs e);
    public delegate void OnNotifySetFileAttributesHandler(object sender, CbfilterNotifySetFileAttributesEventArgs e);
    public delegate void OnNotifyEnumerateDirectoryHandler(object sender, CbfilterNotifyEnumerateDirectoryEventArgs e);
    public delegate void OnNotifyQueryEaHandler(object sender, CbfilterNotifyQueryEaEventArgs e);
    public delegate void OnNotifySetEaHandler(object sender, CbfilterNotifySetEaEventArgs e);
    public delegate void OnNotifyGetFileSecurityHandler(object sender, CbfilterNotifyGetFileSecurityEventArgs e);
    public delegate void OnNotifySetFileSecurityHandler(object sender, CbfilterNotifySetFileSecurityEventArgs e);
    public delegate void OnNotifyGetFileSizesHandler(object sender, CbfilterNotifyGetFileSizesEventArgs e);
    public delegate void OnNotifyOpenFileHandler(object sender, CbfilterNotifyOpenFileEventArgs e);
    public delegate void OnNotifyCloseFileHandler(object sender, CbfilterNotifyCloseFileEventArgs e);
    public delegate void OnNotifyLockHandler(object sender, CbfilterNotifyLockEventArgs e);
    public delegate void OnNotifyRenameOrMoveFileHandler(object sender, CbfilterNotifyRenameOrMoveFileEventArgs e);
  }

  /// <summary>
  /// Marked serializable together with the protected constructor below, so the exception can be
  /// serialized and reconstructed by the runtime's formatter-based serialization.
  /// </summary>
  [System.Serializable]
  public class CydaVikCbmonitorException : CydaVikException {
    /// <summary>
    /// The three public constructors follow the usual exception pattern and only forward to
    /// CydaVikException.
    /// </summary>
    public CydaVikCbmonitorException() : base() {}
    public CydaVikCbmonitorException(string msg) : base(msg) {}
    public CydaVikCbmonitorException(string msg, Exception e) : base(msg, e) {}
    /// <summary>
    /// Deserialization constructor, protected so that only the runtime and subclasses call it;
    /// without it, deserializing this type would fail.
    /// </summary>
    protected CydaVikCbmonitorException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
    /// <summary>
    /// Adds no fields of its own, so the override only forwards to the base implementation.
    /// </summary>
    [System.Security.SecurityCritical]
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
      base.GetObjectData(info, context);
    }
    /// <summary>
    /// Internal wrapper that passes an underlying cbf220X.FilterException to the base constructor,
    /// so callers outside the assembly never construct it from that type.
    /// </summary>
    internal CydaVikCbmonitorException(cbf220X.FilterException e) : base(e) {}
  }
}

/*
 * Defines event argument objects, each with read-only inputs filled through internal fields and,
 * for most, writable results that a handler sets, plus one small pool per argument type that
 * recycles these objects. Code in the same assembly is expected to take an object from the
 * matching pool, fill its internal fields, pass it to handlers, read back the writable properties,
 * and then return it. Each pool is a lock-guarded stack capped at twice the processor count. Take
 * on an empty pool allocates, and Return on a full pool drops the object. Pools never reset
 * fields, so every field in use must be rewritten after each Take.
 */
using System;
using System.Collections;
using System.ComponentModel;


namespace callback.CydaVik {
  #region Event Arg Classes


  /// <summary>
  /// ToolboxItem(false) hides the type from the designer toolbox, and every class below carries the
  /// same attribute.
  /// </summary>
  [ToolboxItem(false)]
  public class CbregistryBeforeRenameKeyEventArgs : EventArgs {
    /// <summary>
    /// Internal with no public accessor; it starts null and no class shown here reads it.
    /// </summary>
    internal String Charset = null;
     /// <summary>
     /// Getter only: handlers can read the value, but only code in this assembly can set it through
     /// _KeyContext, which defaults to IntPtr.Zero.
     /// </summary>
     public IntPtr KeyContext { 
      get { return _KeyContext; }
    }
    internal IntPtr _KeyContext = IntPtr.Zero;
    /// <summary>
    /// Null until the filling code assigns _NewName.
    /// </summary>
    public String NewName { 
      get { return _NewName; }
    }
    internal String _NewName = null;
    /// <summary>
    /// Processed, FireAfterEvent, StopFiltering and ResultCode are the writable group: a handler
    /// sets them and the caller reads them after handlers return. The false and 0 defaults hold
    /// only for a new instance, because a pooled instance keeps whatever the last user left.
    /// </summary>
    public bool Processed { 
      get { return _Processed; }
      set { _Processed = value; }
    }
    internal bool _Processed = false;
    public bool FireAfterEvent { 
      get { return _FireAfterEvent; }
      set { _FireAfterEvent = value; }
    }
    internal bool _FireAfterEvent = false;
    public bool StopFiltering { 
      get { return _StopFiltering; }
      set { _StopFiltering = value; }
    }
    internal bool _StopFiltering = false;
    public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value; }
    }
    internal int _ResultCode = 0;
  }


  /// <summary>
  /// Bounded LIFO pool that reuses rename argument objects instead of allocating one per event; it
  /// is safe to call from several threads because every access locks items.
  /// </summary>
  [ToolboxItem(false)]
  internal sealed class CbregistryBeforeRenameKeyEventArgsPool {
    /// <summary>
    /// Serves as both the storage and the lock object. Because it is an untyped ArrayList, Take
    /// must cast what it pops.
    /// </summary>
    ArrayList items;
    /// <summary>
    /// The initial 4 is always overwritten in the constructor, so it never takes effect.
    /// </summary>
    int maxPoolItems = 4;
    public CbregistryBeforeRenameKeyEventArgsPool() {
      // The cap scales with the machine: with 8 logical processors the pool holds at most 16 idle
      // objects, and the list is presized to that so adds up to the cap never grow it.
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    
    /// <summary>
    /// Pops the last element so the most recently returned object is reused first, and removing
    /// from the end avoids shifting the other entries.
    /// </summary>
    public CbregistryBeforeRenameKeyEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbregistryBeforeRenameKeyEventArgs result = (CbregistryBeforeRenameKeyEventArgs)(items[items.Count - 1]);
          items.RemoveAt(items.Count - 1);
          return result;
        } else {
          return new CbregistryBeforeRenameKeyEventArgs();
        }
      }
    }
    
    /// <summary>
    /// The object is stored as-is with no field reset. Once Count reaches the cap, extra objects
    /// are simply not kept and are left for the garbage collector, with no exception.
    /// </summary>
    public void Return(CbregistryBeforeRenameKeyEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }



  [ToolboxItem(false)]
  public class CbregistryBeforeSetKeyEventArgs : EventArgs {
    internal String Charset = null;
    public IntPtr KeyContext { 
      get { return _KeyContext; }
    }
    internal IntPtr _KeyContext = IntPtr.Zero;
    /// <summary>
    /// Read-only timestamp that code in this assembly fills through _LastWriteTime.
    /// </summary>
    public DateTime LastWriteTime { 
      get { return _LastWriteTime; }
    }
    /// <summary>
    /// Defaults to the zero Windows file time in UTC rather than DateTime.MinValue, so an unfilled
    /// value still converts cleanly to a file time.
    /// </summary>
    internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc( 0 );
    public bool Processed { 
      get { return _Processed; }
      set { _Processed = value; }
    }
    internal bool _Processed = false;
    public bool FireAfterEvent { 
      get { return _FireAfterEvent; }
      set { _FireAfterEvent = value; }
    }
    internal bool _FireAfterEvent = false;
    public bool StopFiltering { 
      get { return _StopFiltering; }
      set { _StopFiltering = value; }
    }
    internal bool _StopFiltering = false;
    public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value; }
    }
    internal int _ResultCode = 0;
  }


  /// <summary>
  /// Same bounded LIFO scheme as the rename pool, holding set-key argument objects.
  /// </summary>
  [ToolboxItem(false)]
  internal sealed class CbregistryBeforeSetKeyEventArgsPool {
    ArrayList items;
    int maxPoolItems = 4;
    public CbregistryBeforeSetKeyEventArgsPool() {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    
    public CbregistryBeforeSetKeyEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbregistryBeforeSetKeyEventArgs result = (CbregistryBeforeSetKeyEventArgs)(items[items.Count - 1]);
          items.RemoveAt(items.Count - 1);
          return result;
        } else {
          return new CbregistryBeforeSetKeyEventArgs();
        }
      }
    }
    
    public void Return(CbregistryBeforeSetKeyEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }



  /// <summary>
  /// Adds security inputs to the shared KeyContext and the four writable result properties.
  /// </summary>
  [ToolboxItem(false)]
  public class CbregistryBeforeSetKeySecurityEventArgs : EventArgs {
    internal String Charset = null;
    public IntPtr KeyContext { 
      get { return _KeyContext; }
    }
    internal IntPtr _KeyContext = IntPtr.Zero;
    public int SecurityInformation { 
      get { return _SecurityInformation; }
    }
    internal int _SecurityInformation = 0;
    /// <summary>
    /// Exposed only as a raw pointer: nothing here dereferences, copies or frees the memory it
    /// points to, and the separate Length value travels beside it unchecked.
    /// </summary>
    public IntPtr SecurityDescriptor { 
      get { return _SecurityDescriptor; }
    }
    internal IntPtr _SecurityDescriptor = IntPtr.Zero;
    public int Length { 
      get { return _Length; }
    }
    internal int _Length = 0;
    public bool Processed { 
      get { return _Processed; }
      set { _Processed = value; }
    }
    internal bool _Processed = false;
    public bool FireAfterEvent { 
      get { return _FireAfterEvent; }
      set { _FireAfterEvent = value; }
    }
    internal bool _FireAfterEvent = false;
    public bool StopFiltering { 
      get { return _StopFiltering; }
      set { _StopFiltering = value; }
    }
    internal bool _StopFiltering = false;
    public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value; }
    }
    internal int _ResultCode = 0;
  }


  /// <summary>
  /// Same bounded LIFO scheme, holding security argument objects.
  /// </summary>
  [ToolboxItem(false)]
  internal sealed class CbregistryBeforeSetKeySecurityEventArgsPool {
    ArrayList items;
    int maxPoolItems = 4;
    public CbregistryBeforeSetKeySecurityEventArgsPool() {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    
    public CbregistryBeforeSetKeySecurityEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbregistryBeforeSetKeySecurityEventArgs result = (CbregistryBeforeSetKeySecurityEventArgs)(items[items.Count - 1]);
          items.RemoveAt(items.Count - 1);
          return result;
        } else {
          return new CbregistryBeforeSetKeySecurityEventArgs();
        }
      }
    }
    
    public void Return(CbregistryBeforeSetKeySecurityEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }



  /// <summary>
  /// Carries a value in several forms at once (IntegerValue, StringValue, BinaryValue with
  /// BinaryValueSize) plus an int ValueType. These classes never check which form the type selects,
  /// so a reused instance may still hold stale data in the others.
  /// </summary>
  [ToolboxItem(false)]
  public class CbregistryBeforeSetValueEventArgs : EventArgs {
    internal String Charset = null;
    public IntPtr KeyContext { 
      get { return _KeyContext; }
    }
    internal IntPtr _KeyContext = IntPtr.Zero;
    public String ValueName { 
      get { return _ValueName; }
    }
    internal String _ValueName = null;
    public int ValueType { 
      get { return _ValueType; }
    }
    internal int _ValueType = 0;
    /// <summary>
    /// A 64-bit field, so any integer that fits in a long can be held without truncation here.
    /// </summary>
    public long IntegerValue { 
      get { return _IntegerValue; }
    }
    internal long _IntegerValue = 0;
    public String StringValue { 
      get { return _StringValue; }
    }
    internal String _StringValue = null;
    /// <summary>
    /// Raw pointer paired with BinaryValueSize; these classes perform no copying or bounds
    /// checking.
    /// </summary>
    public IntPtr BinaryValue { 
      get { return _BinaryValue; }
    }
    internal IntPtr _BinaryValue = IntPtr.Zero;
    public int BinaryValueSize { 
      get { return _BinaryValueSize; }
    }
    internal int _BinaryValueSize = 0;
    public bool Processed { 
      get { return _Processed; }
      set { _Processed = value; }
    }
    internal bool _Processed = false;
    public bool FireAfterEvent { 
      get { return _FireAfterEvent; }
      set { _FireAfterEvent = value; }
    }
    internal bool _FireAfterEvent = false;
    public bool StopFiltering { 
      get { return _StopFiltering; }
      set { _StopFiltering = value; }
    }
    internal bool _StopFiltering = false;
    public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value; }
    }
    internal int _ResultCode = 0;
  }


  /// <summary>
  /// Same bounded LIFO scheme, holding set-value argument objects.
  /// </summary>
  [ToolboxItem(false)]
  internal sealed class CbregistryBeforeSetValueEventArgsPool {
    ArrayList items;
    int maxPoolItems = 4;
    public CbregistryBeforeSetValueEventArgsPool() {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    
    public CbregistryBeforeSetValueEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbregistryBeforeSetValueEventArgs result = (CbregistryBeforeSetValueEventArgs)(items[items.Count - 1]);
          items.RemoveAt(items.Count - 1);
          return result;
        } else {
          return new CbregistryBeforeSetValueEventArgs();
        }
      }
    }
    
    public void Return(CbregistryBeforeSetValueEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }



  /// <summary>
  /// Carries only KeyContext and a writable ResultCode. Unlike the argument types above, it has no
  /// Processed, FireAfterEvent or StopFiltering.
  /// </summary>
  [ToolboxItem(false)]
  public class CbregistryCleanupKeyContextEventArgs : EventArgs {
    internal String Charset = null;
    public IntPtr KeyContext { 
      get { return _KeyContext; }
    }
    internal IntPtr _KeyContext = IntPtr.Zero;
    public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value; }
    }
    internal int _ResultCode = 0;
  }


  /// <summary>
  /// Same bounded LIFO scheme, holding cleanup argument objects.
  /// </summary>
  [ToolboxItem(false)]
  internal sealed class CbregistryCleanupKeyContextEventArgsPool {
    ArrayList items;
    int maxPoolItems = 4;
    public CbregistryCleanupKeyContextEventArgsPool() {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    
    public CbregistryCleanupKeyContextEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbregistryCleanupKeyContextEventArgs result = (CbregistryCleanupKeyContextEventArgs)(items[items.Count - 1]);
          items.RemoveAt(items.Count - 1);
          return result;
        } else {
          return new CbregistryCleanupKeyContextEventArgs();
        }
      }
    }
    
    public void Return(CbregistryCleanupKeyContextEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }



  /// <summary>
  /// Offers a reduced writable set: Processed and ResultCode, with no FireAfterEvent or
  /// StopFiltering.
  /// </summary>
  [ToolboxItem(false)]
  public class CbregistryCloseKeyHandleEventArgs : EventArgs {
    internal String Charset = null;
    public IntPtr KeyContext { 
      get { return _KeyContext; }
    }
    internal IntPtr _KeyContext = IntPtr.Zero;
    /// <summary>
    /// The handle is held as a 64-bit long rather than an IntPtr, and its context is kept
    /// separately in KeyHandleContext.
    /// </summary>
    public long KeyHandle { 
      get { return _KeyHandle; }
    }
    internal long _KeyHandle = 0;
    public IntPtr KeyHandleContext { 
      get { return _KeyHandleContext; }
    }
    internal IntPtr _KeyHandleContext = IntPtr.Zero;
    /// <summary>
    /// Read-only, so a handler can inspect this code but reports its own outcome only through
    /// ResultCode.
    /// </summary>
    public int Error { 
      get { return _Error; }
    }
    internal int _Error = 0;
    public bool Processed { 
      get { return _Processed; }
      set { _Processed = value; }
    }
    internal bool _Processed = false;
    public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value; }
    }
    internal int _ResultCode = 0;
  }


  /// <summary>
  /// Same bounded LIFO scheme, holding close-handle argument objects.
  /// </summary>
  [ToolboxItem(false)]
  internal sealed class CbregistryCloseKeyHandleEventArgsPool {
    ArrayList items;
    int maxPoolItems = 4;
    public CbregistryCloseKeyHandleEventArgsPool() {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    
    public CbregistryCloseKeyHandleEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbregistryCloseKeyHandleEventArgs result = (CbregistryCloseKeyHandleEventArgs)(items[items.Count - 1]);
          items.RemoveAt(items.Count - 1);
          return result;
        } else {
          return new CbregistryCloseKeyHandleEventArgs();
        }
      }
    }
    
    public void Return(CbregistryCloseKeyHandleEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }



  /// <summary>
  /// Every public member is read-only, so a handler can observe ErrorCode and Description but
  /// cannot return anything through this object.
  /// </summary>
  [ToolboxItem(false)]
  public class CbregistryErrorEventArgs : EventArgs {
    internal String Charset = null;
    public int ErrorCode { 
      get { return _ErrorCode; }
    }
    internal int _ErrorCode = 0;
    public String Description { 
      get { return _Description; }
    }
    internal String _Description = null;
  }


  /// <summary>
  /// Same bounded LIFO scheme, holding error argument objects.
  /// </summary>
  [ToolboxItem(false)]
  internal sealed class CbregistryErrorEventArgsPool {
    ArrayList items;
    int maxPoolItems = 4;
    public CbregistryErrorEventArgsPool() {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    
    public CbregistryErrorEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbregistryErrorEventArgs result = (CbregistryErrorEventArgs)(items[items.Count - 1]);
          items.RemoveAt(items.Count - 1);
          return result;
        } else {
          return new CbregistryErrorEventArgs();
        }
      }
    }
    
    public void Return(CbregistryErrorEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }



  /// <summary>
  /// ResultCode is the only public member and it is writable, so it is the handler's only way to
  /// report back.
  /// </summary>
  [ToolboxItem(false)]
  public class CbregistryWorkerThreadCreationEventArgs : EventArgs {
    internal String Charset = null;
    public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value; }
    }
    internal int _ResultCode = 0;
  }


  /// <summary>
  /// Same bounded LIFO scheme, holding thread-creation argument objects.
  /// </summary>
  [ToolboxItem(false)]
  internal sealed class CbregistryWorkerThreadCreationEventArgsPool {
    ArrayList items;
    int maxPoolItems = 4;
    public CbregistryWorkerThreadCreationEventArgsPool() {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    
    public CbregistryWorkerThreadCreationEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbregistryWorkerThreadCreationEventArgs result = (CbregistryWorkerThreadCreationEventArgs)(items[items.Count - 1]);
          items.RemoveAt(items.Count - 1);
          return result;
        } else {
          return new CbregistryWorkerThreadCreationEventArgs();
        }
      }
    }
    
    public void Return(CbregistryWorkerThreadCreationEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }



  /// <summary>
  /// Has no public members beyond EventArgs; the event itself is the whole message, and Charset is
  /// internal only.
  /// </summary>
  [ToolboxItem(false)]
  public class CbregistryWorkerThreadTerminationEventArgs : EventArgs {
    internal String Charset = null;
  }


  /// <summary>
  /// Same bounded LIFO scheme. Since this type has no public state, reusing an instance exposes
  /// nothing stale to handlers.
  /// </summary>
  [ToolboxItem(false)]
  internal sealed class CbregistryWorkerThreadTerminationEventArgsPool {
    ArrayList items;
    int maxPoolItems = 4;
    public CbregistryWorkerThreadTerminationEventArgsPool() {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    
    public CbregistryWorkerThreadTerminationEventArgs Take() {
      lock (items) {
        if (items.Count > 0) {
          CbregistryWorkerThreadTerminationEventArgs result = (CbregistryWorkerThreadTerminationEventArgs)(items[items.Count - 1]);
          items.RemoveAt(items.Count - 1);
          return result;
        } else {
          return new CbregistryWorkerThreadTerminationEventArgs();
        }
      }
    }
    
    /// <summary>
    /// Like every Return here, this silently discards the object once the pool already holds twice
    /// the processor count.
    /// </summary>
    public void Return(CbregistryWorkerThreadTerminationEventArgs obj) {
      lock (items) {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }

  #endregion
}

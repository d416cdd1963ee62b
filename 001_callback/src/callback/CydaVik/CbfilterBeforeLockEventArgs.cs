/*
 * Holds the data of one Lock event for a handler, and pools these objects for reuse. The handler
 * can set the range fields Offset and Length and the FailImmediately and ExclusiveLock flags,
 * while FileName and Key are read-only. Take and Return manage the pool under a lock on its list.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeLockEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  /// <summary>
  /// Offset and Length are 64-bit, so they can hold values past the int maximum of 2147483647.
  /// </summary>
  internal long _Offset = 0;
  public long Offset {
    get { return _Offset; }
    set { _Offset = value; }
  }

  internal long _Length = 0;
  public long Length {
    get { return _Length; }
    set { _Length = value; }
  }

  /// <summary>
  /// Read-only to the handler, unlike the range and the flags around it.
  /// </summary>
  internal long _Key = 0;
  public long Key {
    get { return _Key; }
  }

  internal bool _FailImmediately = false;
  public bool FailImmediately {
    get { return _FailImmediately; }
    set { _FailImmediately = value; }
  }

  internal bool _ExclusiveLock = false;
  public bool ExclusiveLock {
    get { return _ExclusiveLock; }
    set { _ExclusiveLock = value; }
  }

  internal IntPtr _FileContext = IntPtr.Zero;
  public IntPtr FileContext {
    get { return _FileContext; }
    set { _FileContext = value; }
  }

  internal IntPtr _HandleContext = IntPtr.Zero;
  public IntPtr HandleContext {
    get { return _HandleContext; }
    set { _HandleContext = value; }
  }

  internal bool _ProcessRequest = false;
  public bool ProcessRequest {
    get { return _ProcessRequest; }
    set { _ProcessRequest = value; }
  }

  internal int _ResultCode = 0;
  public int ResultCode {
    get { return _ResultCode; }
    set { _ResultCode = value; }
  }
} // CbfilterBeforeLockEventArgs

internal sealed class CbfilterBeforeLockEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeLockEventArgsPool() {
    maxPoolItems = Environment.ProcessorCount * 2;
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeLockEventArgs Take() {
    lock (items) {
      if (items.Count > 0) {
        // Last in, first out: the newest returned object is handed out first.
        CbfilterBeforeLockEventArgs obj = (CbfilterBeforeLockEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        return new CbfilterBeforeLockEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeLockEventArgs obj) {
    lock (items) {
      // The count is checked under the same lock as Take, so the limit still holds when several
      // threads return objects at once.
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeLockEventArgsPool
} // namespace

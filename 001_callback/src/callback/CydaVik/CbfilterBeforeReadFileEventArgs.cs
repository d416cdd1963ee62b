/*
 * Holds the data of one ReadFile event for a handler, and pools these objects. The handler sees
 * Buffer, BufferLength and Direction as read-only. It may change Position, BytesToRead, Reserved,
 * the contexts, ProcessRequest and ResultCode. Take and Return move objects in and out of a list
 * that is bounded by the processor count and guarded by a lock.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeReadFileEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  /// <summary>
  /// A 64-bit position, so offsets above the int maximum of 2147483647 fit.
  /// </summary>
  internal long _Position = 0;
  public long Position {
    get { return _Position; }
    set { _Position = value; }
  }

  internal IntPtr _Buffer = IntPtr.Zero;
  public IntPtr Buffer {
    get { return _Buffer; }
  }

  internal int _BufferLength = 0;
  public int BufferLength {
    get { return _BufferLength; }
  }

  /// <summary>
  /// Settable, unlike BufferLength beside it, so the two can hold different values after the
  /// handler runs.
  /// </summary>
  internal int _BytesToRead = 0;
  public int BytesToRead {
    get { return _BytesToRead; }
    set { _BytesToRead = value; }
  }

  internal int _Reserved = 0;
  public int Reserved {
    get { return _Reserved; }
    set { _Reserved = value; }
  }

  internal int _Direction = 0;
  public int Direction {
    get { return _Direction; }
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
} // CbfilterBeforeReadFileEventArgs

internal sealed class CbfilterBeforeReadFileEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeReadFileEventArgsPool() {
    maxPoolItems = Environment.ProcessorCount * 2;
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeReadFileEventArgs Take() {
    lock (items) {
      if (items.Count > 0) {
        // Takes from the end, so the most recently returned object comes back first.
        CbfilterBeforeReadFileEventArgs obj = (CbfilterBeforeReadFileEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        return new CbfilterBeforeReadFileEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeReadFileEventArgs obj) {
    lock (items) {
      // Extra objects beyond the limit are left to the garbage collector.
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeReadFileEventArgsPool
} // namespace

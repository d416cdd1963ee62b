/*
 * Holds the data of one GetReparsePoint event for a handler, and keeps a bounded pool of these
 * objects. ReparseBuffer is a raw pointer that a handler can only read. ReparseBufferLength, the
 * contexts, ProcessRequest and ResultCode can be written back. Take and Return guard the pool with
 * a lock on its list.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeGetReparsePointEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  internal IntPtr _ReparseBuffer = IntPtr.Zero;
  public IntPtr ReparseBuffer {
    get { return _ReparseBuffer; }
  }

  /// <summary>
  /// Unlike the buffer pointer, this length is settable, so after the handler runs it may differ
  /// from the value filled in.
  /// </summary>
  internal int _ReparseBufferLength = 0;
  public int ReparseBufferLength {
    get { return _ReparseBufferLength; }
    set { _ReparseBufferLength = value; }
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
} // CbfilterBeforeGetReparsePointEventArgs

internal sealed class CbfilterBeforeGetReparsePointEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeGetReparsePointEventArgsPool() {
    maxPoolItems = Environment.ProcessorCount * 2;
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeGetReparsePointEventArgs Take() {
    lock (items) {
      // On reuse the top object comes back with all the field values from its previous use, since
      // nothing here resets them.
      if (items.Count > 0) {
        CbfilterBeforeGetReparsePointEventArgs obj = (CbfilterBeforeGetReparsePointEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        // When the pool is empty, a new object is made with default values: null strings, zero
        // pointers and numbers, false flags.
        return new CbfilterBeforeGetReparsePointEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeGetReparsePointEventArgs obj) {
    lock (items) {
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeGetReparsePointEventArgsPool
} // namespace

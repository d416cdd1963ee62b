/*
 * Carries the data of one SetEa event to a handler, and pools these objects. Buffer and
 * BufferLength arrive read-only, while the contexts, ProcessRequest and ResultCode can be written
 * back. Take and Return share one list that is locked on itself.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeSetEaEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  /// <summary>
  /// A raw pointer whose size is in BufferLength; neither of the two has a setter.
  /// </summary>
  internal IntPtr _Buffer = IntPtr.Zero;
  public IntPtr Buffer {
    get { return _Buffer; }
  }

  internal int _BufferLength = 0;
  public int BufferLength {
    get { return _BufferLength; }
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
} // CbfilterBeforeSetEaEventArgs

internal sealed class CbfilterBeforeSetEaEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeSetEaEventArgsPool() {
    // With 4 processors the limit is 8, replacing the initial 4.
    maxPoolItems = Environment.ProcessorCount * 2;
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeSetEaEventArgs Take() {
    lock (items) {
      if (items.Count > 0) {
        // Pops the last object, which still holds whatever values its previous use left.
        CbfilterBeforeSetEaEventArgs obj = (CbfilterBeforeSetEaEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        return new CbfilterBeforeSetEaEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeSetEaEventArgs obj) {
    lock (items) {
      // Objects returned while the pool is full are dropped.
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeSetEaEventArgsPool
} // namespace

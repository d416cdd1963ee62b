/*
 * Holds the data of one SetAllocationSize event for a handler, and pools these objects. FileName
 * is read-only, while AllocationSize, the contexts, ProcessRequest and ResultCode can be written
 * back. Take and Return keep at most twice the processor count of objects, in a locked list.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeSetAllocationSizeEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  /// <summary>
  /// 64-bit, so sizes past the int maximum of 2147483647 fit.
  /// </summary>
  internal long _AllocationSize = 0;
  public long AllocationSize {
    get { return _AllocationSize; }
    set { _AllocationSize = value; }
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
} // CbfilterBeforeSetAllocationSizeEventArgs

internal sealed class CbfilterBeforeSetAllocationSizeEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeSetAllocationSizeEventArgsPool() {
    maxPoolItems = Environment.ProcessorCount * 2;
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeSetAllocationSizeEventArgs Take() {
    // Locks the list itself, which Return also locks, so the count check and the removal happen as
    // one step.
    lock (items) {
      if (items.Count > 0) {
        // Any object kept in the pool comes back with its previous field values.
        CbfilterBeforeSetAllocationSizeEventArgs obj = (CbfilterBeforeSetAllocationSizeEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        return new CbfilterBeforeSetAllocationSizeEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeSetAllocationSizeEventArgs obj) {
    lock (items) {
      // Past the limit, Return does nothing and the object is not kept.
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeSetAllocationSizeEventArgsPool
} // namespace

/*
 * Carries the data of one QueryFileInfo event to a handler, and pools these objects for reuse.
 * FileInformationClass, Buffer and BufferLength are read-only to the handler. The handler may set
 * ValidBytes, the contexts, ProcessRequest and ResultCode. Take and Return share one list that is
 * locked on itself.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeQueryFileInfoEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  internal int _FileInformationClass = 0;
  public int FileInformationClass {
    get { return _FileInformationClass; }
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
  /// Settable while BufferLength is not, so the size filled in stays fixed and only the valid count
  /// changes.
  /// </summary>
  internal int _ValidBytes = 0;
  public int ValidBytes {
    get { return _ValidBytes; }
    set { _ValidBytes = value; }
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
} // CbfilterBeforeQueryFileInfoEventArgs

internal sealed class CbfilterBeforeQueryFileInfoEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeQueryFileInfoEventArgsPool() {
    maxPoolItems = Environment.ProcessorCount * 2;
    // Capacity matches the limit, so the list never grows as long as Return keeps to that limit.
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeQueryFileInfoEventArgs Take() {
    lock (items) {
      if (items.Count > 0) {
        CbfilterBeforeQueryFileInfoEventArgs obj = (CbfilterBeforeQueryFileInfoEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        // Nothing here resets the object's fields, so the values from its previous use remain
        // until they are overwritten.
        return obj;
      } else {
        return new CbfilterBeforeQueryFileInfoEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeQueryFileInfoEventArgs obj) {
    lock (items) {
      // When the pool is full, the object is not stored and the call returns quietly.
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeQueryFileInfoEventArgsPool
} // namespace

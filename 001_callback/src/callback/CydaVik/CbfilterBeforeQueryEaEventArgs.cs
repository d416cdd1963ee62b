/*
 * Holds the data of one QueryEa event for a handler, and pools these objects. Buffer, BufferLength
 * and EaList come in read-only. ReturnSingleEntry, EaListLength, EaIndex, RestartScan and
 * LengthReturned can be changed, along with the contexts, ProcessRequest and ResultCode. Take
 * hands out a pooled or new object under a lock, and Return keeps it while the pool has room.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeQueryEaEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  internal IntPtr _Buffer = IntPtr.Zero;
  public IntPtr Buffer {
    get { return _Buffer; }
  }

  internal int _BufferLength = 0;
  public int BufferLength {
    get { return _BufferLength; }
  }

  internal bool _ReturnSingleEntry = false;
  public bool ReturnSingleEntry {
    get { return _ReturnSingleEntry; }
    set { _ReturnSingleEntry = value; }
  }

  /// <summary>
  /// EaList itself is get-only, yet EaListLength below has a setter, so the length can change while
  /// the pointer cannot.
  /// </summary>
  internal IntPtr _EaList = IntPtr.Zero;
  public IntPtr EaList {
    get { return _EaList; }
  }

  internal int _EaListLength = 0;
  public int EaListLength {
    get { return _EaListLength; }
    set { _EaListLength = value; }
  }

  internal int _EaIndex = 0;
  public int EaIndex {
    get { return _EaIndex; }
    set { _EaIndex = value; }
  }

  internal bool _RestartScan = false;
  public bool RestartScan {
    get { return _RestartScan; }
    set { _RestartScan = value; }
  }

  /// <summary>
  /// Starts at 0 on a new object, but a reused object keeps the value from its last use until it is
  /// set again.
  /// </summary>
  internal int _LengthReturned = 0;
  public int LengthReturned {
    get { return _LengthReturned; }
    set { _LengthReturned = value; }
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
} // CbfilterBeforeQueryEaEventArgs

internal sealed class CbfilterBeforeQueryEaEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeQueryEaEventArgsPool() {
    // With 6 processors the limit is 12, replacing the initial 4.
    maxPoolItems = Environment.ProcessorCount * 2;
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeQueryEaEventArgs Take() {
    lock (items) {
      if (items.Count > 0) {
        // Pops the last item, so the removal needs no shifting.
        CbfilterBeforeQueryEaEventArgs obj = (CbfilterBeforeQueryEaEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        return new CbfilterBeforeQueryEaEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeQueryEaEventArgs obj) {
    lock (items) {
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeQueryEaEventArgsPool
} // namespace

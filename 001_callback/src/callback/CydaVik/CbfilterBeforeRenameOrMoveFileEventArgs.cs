/*
 * Carries the data of one RenameOrMoveFile event to a handler, and pools these objects. FileName
 * and NewFileName are both read-only to the handler. The handler may set ReplaceIfExists, the
 * contexts, ProcessRequest and ResultCode. Take and Return manage the pool under a lock on its
 * list.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeRenameOrMoveFileEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  internal string _NewFileName = null;
  public string NewFileName {
    get { return _NewFileName; }
  }

  /// <summary>
  /// Apart from the contexts and the result fields, this is the only settable value in this class.
  /// </summary>
  internal bool _ReplaceIfExists = false;
  public bool ReplaceIfExists {
    get { return _ReplaceIfExists; }
    set { _ReplaceIfExists = value; }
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
} // CbfilterBeforeRenameOrMoveFileEventArgs

internal sealed class CbfilterBeforeRenameOrMoveFileEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeRenameOrMoveFileEventArgsPool() {
    // Replaces the initial 4, so 16 processors give a limit of 32.
    maxPoolItems = Environment.ProcessorCount * 2;
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeRenameOrMoveFileEventArgs Take() {
    lock (items) {
      if (items.Count > 0) {
        CbfilterBeforeRenameOrMoveFileEventArgs obj = (CbfilterBeforeRenameOrMoveFileEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        // An empty pool never blocks; a new object with default values is made instead.
        return new CbfilterBeforeRenameOrMoveFileEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeRenameOrMoveFileEventArgs obj) {
    lock (items) {
      // The count is checked under the lock, so returns from several threads at once cannot push
      // the pool past its limit.
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeRenameOrMoveFileEventArgsPool
} // namespace

/*
 * Carries the data of one GetFileSecurity event to a handler, and pools the objects to cut
 * allocations. SecurityDescriptor and Length are read-only outside the assembly. LengthNeeded, the
 * contexts, ProcessRequest and ResultCode can be set. Take and Return share one locked list.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeGetFileSecurityEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  internal int _SecurityInformation = 0;
  public int SecurityInformation {
    get { return _SecurityInformation; }
  }

  internal IntPtr _SecurityDescriptor = IntPtr.Zero;
  public IntPtr SecurityDescriptor {
    get { return _SecurityDescriptor; }
  }

  internal int _Length = 0;
  public int Length {
    get { return _Length; }
  }

  /// <summary>
  /// Unlike Length, which stays get-only, this value can be changed by a handler.
  /// </summary>
  internal int _LengthNeeded = 0;
  public int LengthNeeded {
    get { return _LengthNeeded; }
    set { _LengthNeeded = value; }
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
} // CbfilterBeforeGetFileSecurityEventArgs

internal sealed class CbfilterBeforeGetFileSecurityEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeGetFileSecurityEventArgsPool() {
    maxPoolItems = Environment.ProcessorCount * 2;
    // Capacity is preset to the limit, so Add never has to grow the list.
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeGetFileSecurityEventArgs Take() {
    // The list doubles as the lock object, so two threads never run Take and Return on it at the
    // same moment.
    lock (items) {
      if (items.Count > 0) {
        CbfilterBeforeGetFileSecurityEventArgs obj = (CbfilterBeforeGetFileSecurityEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        return new CbfilterBeforeGetFileSecurityEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeGetFileSecurityEventArgs obj) {
    lock (items) {
      // At the limit the returned object is not kept and is left to the garbage collector.
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeGetFileSecurityEventArgsPool
} // namespace

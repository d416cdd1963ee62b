/*
 * Carries the data of one OpenFile event to a handler, and pools these objects for reuse.
 * FileName, ExistingAttributes, SecurityDescriptor and Length are read-only from outside the
 * assembly. The handler may rewrite the open parameters such as DesiredAccess, ShareMode, Options
 * and CreateDisposition. It may also set Isolate, BackendFileName, the contexts, ProcessRequest
 * and ResultCode. Take and Return share a list guarded by a lock.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeOpenFileEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  /// <summary>
  /// Get-only, unlike the settable Attributes below, so the two hold separate values.
  /// </summary>
  internal int _ExistingAttributes = 0;
  public int ExistingAttributes {
    get { return _ExistingAttributes; }
  }

  internal bool _Isolate = false;
  public bool Isolate {
    get { return _Isolate; }
    set { _Isolate = value; }
  }

  /// <summary>
  /// A second string next to FileName: it starts as null and has a setter, while FileName does not.
  /// </summary>
  internal string _BackendFileName = null;
  public string BackendFileName {
    get { return _BackendFileName; }
    set { _BackendFileName = value; }
  }

  internal int _DesiredAccess = 0;
  public int DesiredAccess {
    get { return _DesiredAccess; }
    set { _DesiredAccess = value; }
  }

  internal int _Attributes = 0;
  public int Attributes {
    get { return _Attributes; }
    set { _Attributes = value; }
  }

  internal int _ShareMode = 0;
  public int ShareMode {
    get { return _ShareMode; }
    set { _ShareMode = value; }
  }

  internal int _Options = 0;
  public int Options {
    get { return _Options; }
    set { _Options = value; }
  }

  internal int _CreateDisposition = 0;
  public int CreateDisposition {
    get { return _CreateDisposition; }
    set { _CreateDisposition = value; }
  }

  internal IntPtr _SecurityDescriptor = IntPtr.Zero;
  public IntPtr SecurityDescriptor {
    get { return _SecurityDescriptor; }
  }

  internal int _Length = 0;
  public int Length {
    get { return _Length; }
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
} // CbfilterBeforeOpenFileEventArgs

internal sealed class CbfilterBeforeOpenFileEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeOpenFileEventArgsPool() {
    // The limit follows the processor count, so 2 processors give 4 and 12 processors give 24.
    maxPoolItems = Environment.ProcessorCount * 2;
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeOpenFileEventArgs Take() {
    lock (items) {
      if (items.Count > 0) {
        // The cast always succeeds, since items is private and only Return adds to it, and Return
        // accepts only this type.
        CbfilterBeforeOpenFileEventArgs obj = (CbfilterBeforeOpenFileEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        return new CbfilterBeforeOpenFileEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeOpenFileEventArgs obj) {
    lock (items) {
      // Objects returned past the limit are not kept.
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeOpenFileEventArgsPool
} // namespace

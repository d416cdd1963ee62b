/*
 * Holds the data of one Fsctl event for a handler, and keeps a pool of these objects for reuse.
 * The internal fields can be written only from inside the assembly. A handler reads the get-only
 * properties and writes results back through the settable ones. Take hands out a pooled or new
 * object, and Return keeps it while the pool has room.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeFsctlEventArgs : EventArgs {

  /// <summary>
  /// Internal and with no public property, so code outside the assembly cannot read it.
  /// </summary>
  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  internal int _FsControlCode = 0;
  public int FsControlCode {
    get { return _FsControlCode; }
  }

  internal IntPtr _InBuffer = IntPtr.Zero;
  public IntPtr InBuffer {
    get { return _InBuffer; }
  }

  internal int _InBufferLength = 0;
  public int InBufferLength {
    get { return _InBufferLength; }
  }

  internal int _InBufferValidBytes = 0;
  public int InBufferValidBytes {
    get { return _InBufferValidBytes; }
    set { _InBufferValidBytes = value; }
  }

  internal IntPtr _OutBuffer = IntPtr.Zero;
  public IntPtr OutBuffer {
    get { return _OutBuffer; }
  }

  internal int _OutBufferLength = 0;
  public int OutBufferLength {
    get { return _OutBufferLength; }
  }

  /// <summary>
  /// Settable while OutBufferLength is not, so the size filled in stays fixed and only the count of
  /// valid bytes can change.
  /// </summary>
  internal int _OutBufferValidBytes = 0;
  public int OutBufferValidBytes {
    get { return _OutBufferValidBytes; }
    set { _OutBufferValidBytes = value; }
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
} // CbfilterBeforeFsctlEventArgs

internal sealed class CbfilterBeforeFsctlEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeFsctlEventArgsPool() {
    // Replaces the initial 4, so with 8 processors the pool keeps at most 16 objects.
    maxPoolItems = Environment.ProcessorCount * 2;
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeFsctlEventArgs Take() {
    lock (items) {
      if (items.Count > 0) {
        // Takes from the end, so the most recently returned object is reused first and RemoveAt
        // has nothing to shift.
        CbfilterBeforeFsctlEventArgs obj = (CbfilterBeforeFsctlEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        return new CbfilterBeforeFsctlEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeFsctlEventArgs obj) {
    lock (items) {
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeFsctlEventArgsPool
} // namespace

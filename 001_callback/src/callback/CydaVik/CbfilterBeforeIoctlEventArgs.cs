/*
 * Carries the data of one Ioctl event to a handler, with the input and output buffers given as raw
 * pointers and sizes, and pools these objects. The handler may set the valid byte counts, the two
 * contexts, ProcessRequest and ResultCode. The control code, the pointers and the sizes stay
 * read-only to it. Take and Return share one locked list, bounded by the processor count.
 */
using System;

namespace callback.CydaVik {
public class CbfilterBeforeIoctlEventArgs : EventArgs {

  internal string Charset = null;

  internal string _FileName = null;
  public string FileName {
    get { return _FileName; }
  }

  internal int _IoControlCode = 0;
  public int IoControlCode {
    get { return _IoControlCode; }
  }

  internal IntPtr _InBuffer = IntPtr.Zero;
  public IntPtr InBuffer {
    get { return _InBuffer; }
  }

  internal int _InBufferLength = 0;
  public int InBufferLength {
    get { return _InBufferLength; }
  }

  /// <summary>
  /// Unlike InBufferLength, this count is settable, so a handler can change how many bytes of
  /// InBuffer are marked valid.
  /// </summary>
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
} // CbfilterBeforeIoctlEventArgs

internal sealed class CbfilterBeforeIoctlEventArgsPool {
  private System.Collections.ArrayList items;
  private int maxPoolItems = 4;

  public CbfilterBeforeIoctlEventArgsPool() {
    // Replaces the initial 4, so a machine with 4 processors gets a limit of 8.
    maxPoolItems = Environment.ProcessorCount * 2;
    items = new System.Collections.ArrayList(maxPoolItems);
  }

  public CbfilterBeforeIoctlEventArgs Take() {
    lock (items) {
      if (items.Count > 0) {
        CbfilterBeforeIoctlEventArgs obj = (CbfilterBeforeIoctlEventArgs)items[items.Count - 1];
        items.RemoveAt(items.Count - 1);
        return obj;
      } else {
        return new CbfilterBeforeIoctlEventArgs();
      }
    } // lock
  }

  public void Return(CbfilterBeforeIoctlEventArgs obj) {
    lock (items) {
      // A returned object beyond the limit is dropped, and one that is kept holds its old values
      // until it is reused and overwritten.
      if (items.Count < maxPoolItems)
        items.Add(obj);
    } // lock
  }
} // CbfilterBeforeIoctlEventArgsPool
} // namespace

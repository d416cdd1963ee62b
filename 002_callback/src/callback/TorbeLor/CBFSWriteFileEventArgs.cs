using System;
namespace callback.TorbeLor {
 /// <summary>
 /// Arguments for a write. The handler reports the outcome through BytesWritten and ResultCode and
 /// may set the contexts.
 /// </summary>
 public class CBFSWriteFileEventArgs : EventArgs {

  internal string Charset;

  public string FileName { 
      get { return _FileName; }
  }

  /// <summary>
  /// This is the byte offset in the file where the write starts.
  /// </summary>
  public long Position { 
      get { return _Position; }
  }

/// <summary>
/// Data buffer to be written.
/// </summary>
	/// <remarks>
	/// This parameter points to the buffer with data that have to be written to the file.
	/// </remarks> 
  public IntPtr Buffer { 
      // Unmanaged memory holding BytesToWrite bytes, read through the pointer.
      get { return _Buffer; }
  }

/// <summary>
/// Number of bytes to be written.
/// </summary>
  public long BytesToWrite { 
      get { return _BytesToWrite; }
  }

/// <summary>
/// Number of bytes written.
/// </summary>
	/// <remarks>
	/// This parameter should contain the number of bytes written. 
	/// </remarks> 
  public long BytesWritten { 
      // Reports how many bytes the handler actually wrote. For example, 4096 of 8192 means a
      // partial write.
      get { return _BytesWritten; }
      set { _BytesWritten = value;}
  }

  public long HandleInfo { 
      get { return _HandleInfo; }
  }

  /// <summary>
  /// The handler can set this pointer, and the value it stores stays on this object.
  /// </summary>
  public IntPtr FileContext { 
      get { return _FileContext; }
      set { _FileContext = value;}
  }

  public IntPtr HandleContext { 
      get { return _HandleContext; }
      set { _HandleContext = value;}
  }

	/// <remarks>
	/// This parameter indicates the result of the operation. 
	/// </remarks> 
  public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value;}
  }

   internal string _FileName;
   internal long _Position;
   internal IntPtr _Buffer = IntPtr.Zero;
   internal long _BytesToWrite;
   internal long _BytesWritten;
   internal long _HandleInfo;
   internal IntPtr _FileContext = IntPtr.Zero;
   internal IntPtr _HandleContext = IntPtr.Zero;
   internal int _ResultCode;

   public CBFSWriteFileEventArgs() : base() { 
  }
}

}

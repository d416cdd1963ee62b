using System;
namespace callback.TorbeLor {
 /// <summary>
 /// Arguments for storing reparse data. The tag, buffer and length are read-only, while the
 /// contexts and ResultCode can be written.
 /// </summary>
 public class CBFSSetReparsePointEventArgs : EventArgs {

  internal string Charset;

  public string FileName { 
      get { return _FileName; }
  }

  public long ReparseTag { 
      get { return _ReparseTag; }
  }

/// <summary>
/// Reparse point data.
/// </summary>
	/// <remarks>
	/// This parameter points to the reparse point data to be associated with the file.
	/// </remarks> 
  public IntPtr ReparseBuffer { 
      // Unmanaged memory of ReparseBufferLength bytes. It is read through the pointer, not copied
      // here.
      get { return _ReparseBuffer; }
  }

  public int ReparseBufferLength { 
      get { return _ReparseBufferLength; }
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
   internal long _ReparseTag;
   internal IntPtr _ReparseBuffer = IntPtr.Zero;
   internal int _ReparseBufferLength;
   internal long _HandleInfo;
   internal IntPtr _FileContext = IntPtr.Zero;
   internal IntPtr _HandleContext = IntPtr.Zero;
   internal int _ResultCode;

   public CBFSSetReparsePointEventArgs() : base() { 
  }
}

}

using System;
namespace callback.TorbeLor {
 /// <summary>
 /// Arguments for a file size change. Only the context pointers and ResultCode can be set by the
 /// handler.
 /// </summary>
 public class CBFSSetFileSizeEventArgs : EventArgs {

  internal string Charset;

  public string FileName { 
      get { return _FileName; }
  }

/// <summary>
/// File size.
/// </summary>
	/// <remarks>
	/// This parameter contains the new file size.
	/// </remarks> 
  public long Size { 
      get { return _Size; }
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

  /// <summary>
  /// The handler can set this per-handle pointer in the same way.
  /// </summary>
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
   internal long _Size;
   internal long _HandleInfo;
   internal IntPtr _FileContext = IntPtr.Zero;
   internal IntPtr _HandleContext = IntPtr.Zero;
   internal int _ResultCode;

   /// <summary>
   /// A new object starts with zero contexts and a zero result code.
   /// </summary>
   public CBFSSetFileSizeEventArgs() : base() { 
  }
}

}

using System;
namespace callback.TorbeLor {
/// <summary>
/// Unlocks a byte range in an open file.
/// </summary>
	/// <remarks>
	/// Fires when a byte range lock is removed.
	/// </remarks> 
 public class CBFSUnlockFileEventArgs : EventArgs {

  /// <summary>
  /// Only ResultCode and the two context pointers can be written here.
  /// </summary>
  internal string Charset;

  public string FileName { 
      get { return _FileName; }
  }

  /// <summary>
  /// The range starts at ByteOffset and spans Length bytes. For example, offset 100 and length 50
  /// cover bytes 100 to 149.
  /// </summary>
  public long ByteOffset { 
      get { return _ByteOffset; }
  }

  public long Length { 
      get { return _Length; }
  }

  /// <summary>
  /// This is passed through unchanged for the handler to match against its lock.
  /// </summary>
  public int Key { 
      get { return _Key; }
  }

  public long HandleInfo { 
      get { return _HandleInfo; }
  }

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
   internal long _ByteOffset;
   internal long _Length;
   internal int _Key;
   internal long _HandleInfo;
   internal IntPtr _FileContext = IntPtr.Zero;
   internal IntPtr _HandleContext = IntPtr.Zero;
   internal int _ResultCode;

   public CBFSUnlockFileEventArgs() : base() { 
  }
}

}

using System;
namespace callback.TorbeLor {
 /// <summary>
 /// Arguments for setting an object ID. Every field is read-only to the handler except ResultCode.
 /// </summary>
 public class CBFSSetObjectIdEventArgs : EventArgs {

  internal string Charset;

/// <summary>
/// Name of file (or directory).
/// </summary>
	/// <remarks>
	/// This parameter contains the name of the file (or directory) 
	/// for which ObjectID set operation is being performed.
	/// </remarks> 
  public string FileName { 
      get { return _FileName; }
  }

  public bool OnlyExtendedInfo { 
      get { return _OnlyExtendedInfo; }
  }

  /// <summary>
  /// Points to unmanaged memory. ObjectIdLength gives the number of bytes that can be read there.
  /// </summary>
  public IntPtr ObjectId { 
      get { return _ObjectId; }
  }

  public int ObjectIdLength { 
      get { return _ObjectIdLength; }
  }

  /// <summary>
  /// Unmanaged pointer whose size is given by ExtendedInformationLength. When OnlyExtendedInfo is
  /// true, only this block is meant to be applied.
  /// </summary>
  public IntPtr ExtendedInformation { 
      get { return _ExtendedInformation; }
  }

  public int ExtendedInformationLength { 
      get { return _ExtendedInformationLength; }
  }

	/// <remarks>
	/// This parameter indicates the result of the operation. 
	/// </remarks> 
  public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value;}
  }

   internal string _FileName;
   internal bool _OnlyExtendedInfo;
   internal IntPtr _ObjectId = IntPtr.Zero;
   internal int _ObjectIdLength;
   internal IntPtr _ExtendedInformation = IntPtr.Zero;
   internal int _ExtendedInformationLength;
   internal int _ResultCode;

   public CBFSSetObjectIdEventArgs() : base() { 
  }
}

}

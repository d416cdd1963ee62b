/*
 * Carries the arguments of one request to zero a byte range in a file: file name, start position,
 * length, handle info and two context pointers. Internal underscore fields are filled by code in
 * this assembly; a handler reads them and may set FileContext, HandleContext and ResultCode.
 */
using System;
namespace callback.TorbeLor {
 public class CBFSZeroizeFileRangeEventArgs : EventArgs {

  internal string Charset;

  public string FileName { 
      get { return _FileName; }
  }

  public long Position { 
      get { return _Position; }
  }

  public long Length { 
      get { return _Length; }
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
   internal long _Position;
   internal long _Length;
   internal long _HandleInfo;
   /// <summary>
   /// Both context pointers start at IntPtr.Zero, so a handler reads zero until a value is stored.
   /// </summary>
   internal IntPtr _FileContext = IntPtr.Zero;
   internal IntPtr _HandleContext = IntPtr.Zero;
   internal int _ResultCode;

   public CBFSZeroizeFileRangeEventArgs() : base() { 
  }
}

}

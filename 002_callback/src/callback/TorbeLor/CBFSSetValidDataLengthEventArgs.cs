/*
 * Carries the arguments of one valid-data-length change: file name, new length, handle info and
 * two context pointers. Code in this assembly fills the internal underscore fields; a handler
 * reads them through getters and may write back FileContext, HandleContext and ResultCode.
 */
using System;
namespace callback.TorbeLor {
 public class CBFSSetValidDataLengthEventArgs : EventArgs {

  internal string Charset;

  public string FileName { 
      get { return _FileName; }
  }

  public long ValidDataLength { 
      get { return _ValidDataLength; }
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
   internal long _ValidDataLength;
   internal long _HandleInfo;
   /// <summary>
   /// Both context pointers start at IntPtr.Zero, so a handler reads zero until a value is stored.
   /// </summary>
   internal IntPtr _FileContext = IntPtr.Zero;
   internal IntPtr _HandleContext = IntPtr.Zero;
   internal int _ResultCode;

   public CBFSSetValidDataLengthEventArgs() : base() { 
  }
}

}

using System;
namespace callback.TorbeLor {
 /// <summary>
 /// Arguments for an unmount. The only value it carries is the result code.
 /// </summary>
 public class CBFSUnmountEventArgs : EventArgs {

  internal string Charset;

	/// <remarks>
	/// This parameter indicates the result of the operation. 
	/// </remarks> 
  public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value;}
  }

   internal int _ResultCode;

   public CBFSUnmountEventArgs() : base() { 
  }
}

}

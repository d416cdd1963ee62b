using System;
namespace callback.TorbeLor {
/// <summary>
/// Called before a worker thread is started.
/// </summary>
 public class CBFSWorkerThreadCreationEventArgs : EventArgs {

  internal string Charset;

  /// <summary>
  /// The handler writes a status here. A new object starts at zero.
  /// </summary>
  public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value;}
  }

   internal int _ResultCode;

   public CBFSWorkerThreadCreationEventArgs() : base() { 
  }
}

}

using System;
namespace callback.TorbeLor {
/// <summary>
/// Called after a worker thread is terminated.
/// </summary>
 public class CBFSWorkerThreadTerminationEventArgs : EventArgs {

  /// <summary>
  /// Has no public data and only marks the event.
  /// </summary>
  internal string Charset;

   public CBFSWorkerThreadTerminationEventArgs() : base() { 
  }
}

}

using System;
namespace callback.TorbeLor {
 /// <summary>
 /// Arguments for a volume label change. The label is read-only, and ResultCode reports the
 /// outcome.
 /// </summary>
 public class CBFSSetVolumeLabelEventArgs : EventArgs {

  internal string Charset;

/// <summary>
/// Volume label.
/// </summary>
	/// <remarks>
	/// This parameter contains the name of the volume label that is being applied.
	/// </remarks> 
  public string VolumeLabel { 
      get { return _VolumeLabel; }
  }

	/// <remarks>
	/// This parameter indicates the result of the operation. 
	/// </remarks> 
  public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value;}
  }

   internal string _VolumeLabel;
   internal int _ResultCode;

   public CBFSSetVolumeLabelEventArgs() : base() { 
  }
}

}

using System;
namespace callback.TorbeLor {
 /// <summary>
 /// Arguments for setting quotas. QuotaFound, EnumerationContext and ResultCode are the only values
 /// the handler writes back.
 /// </summary>
 public class CBFSSetQuotasEventArgs : EventArgs {

  internal string Charset;

/// <summary>
/// Security identifier (SID).
/// </summary>
	/// <remarks>
	/// This parameter contains the security identifier (SID) for the owner of the file that is associated with quota.
	/// </remarks> 
  public IntPtr SID { 
      get { return _SID; }
  }

  public int SIDLength { 
      get { return _SIDLength; }
  }

/// <summary>
/// True if quota has to be removed; otherwise false.
/// </summary>
  public bool RemoveQuota { 
      get { return _RemoveQuota; }
  }

/// <summary>
/// True if quota is found; otherwise false.
/// </summary>
  public bool QuotaFound { 
      // Set by the handler to report whether an entry exists for this SID.
      get { return _QuotaFound; }
      set { _QuotaFound = value;}
  }

/// <summary>
/// Used file quota in bytes.
/// </summary>
	/// <remarks>
	/// This parameter contains the quota that is currently used for the specified SID.
	/// </remarks> 
  public long QuotaUsed { 
      get { return _QuotaUsed; }
  }

	/// <remarks>
	/// This parameter contains the quota threshold of the specified SID.
	/// </remarks> 
  public long QuotaThreshold { 
      get { return _QuotaThreshold; }
  }

	/// <remarks>
	/// This parameter contains the disk space quota for the specified SID.
	/// </remarks> 
  public long QuotaLimit { 
      get { return _QuotaLimit; }
  }

/// <summary>
/// Quotas enumeration context associated with the current file system.
/// </summary>
  public IntPtr EnumerationContext { 
      // The handler can set this, and the value it stores stays on this object.
      get { return _EnumerationContext; }
      set { _EnumerationContext = value;}
  }

	/// <remarks>
	/// This parameter indicates the result of the operation. 
	/// </remarks> 
  public int ResultCode { 
      get { return _ResultCode; }
      set { _ResultCode = value;}
  }

   internal IntPtr _SID = IntPtr.Zero;
   internal int _SIDLength;
   internal bool _RemoveQuota;
   internal bool _QuotaFound;
   internal long _QuotaUsed;
   internal long _QuotaThreshold;
   internal long _QuotaLimit;
   internal IntPtr _EnumerationContext = IntPtr.Zero;
   internal int _ResultCode;

   public CBFSSetQuotasEventArgs() : base() { 
  }
}

}

using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Volume-wide default quota answer. Every field except Charset is written by the handler.
    /// </summary>
    public class CBFSGetDefaultQuotaInfoEventArgs : EventArgs
    {
        internal string Charset;
        /// <summary>
        /// Threshold and limit are byte counts in 64-bit values. Zero is the initial value.
        /// </summary>
        internal long _DefaultQuotaThreshold;
		internal long _DefaultQuotaLimit;
		/// <summary>
		/// Bit flags are kept in a long, so individual flags are combined with bitwise OR.
		/// </summary>
		internal long _FileSystemControlFlags;
        /// <summary>
        /// Zero means success. The quota fields are read only when the result allows it.
        /// </summary>
        internal int _ResultCode;

	  /// <summary>
	  /// Returns the default quota threshold for the file system.
	  /// </summary>
	  /// <remarks>
	  /// The default value for this parameter is 0.
	  /// </remarks>
      public long DefaultQuotaThreshold
      {
          get { return _DefaultQuotaThreshold; }
          // A threshold above the limit would warn only after the hard limit has been reached.
          set { _DefaultQuotaThreshold = value; }
      }

	  /// <summary>
	  /// Returns the default quota limit for the file system.
	  /// </summary>
	  /// <remarks>
	  /// The default value for this parameter is 0.
	  /// </remarks>
      public long DefaultQuotaLimit
      {
          get { return _DefaultQuotaLimit; }
          set { _DefaultQuotaLimit = value; }
      }

	  /// <summary>
	  /// Returns a bitmask defining values for how the file system handles quota limits.
	  /// </summary>
	  /// <remarks>
	  /// Sets the state and logging options for the quota tracking imposed on the driver. This parameter can be any mix of the following bit flags defined in fsctl.h:
	  /// <para><strong>FILE_VC_QUOTA_ENFORCE</strong></para>
	  /// <para>Quota limits are enforced and IRP_MJ_WRITE operations that exceed the quota for a specified user are failed with STATUS_DISK_FULL.</para>
	  /// <para><strong>FILE_VC_QUOTA_TRACK</strong></para>
	  /// <para>Quota tracking is enabled. The user is prohibited from writing to the volume when the user's disk quota limit is reached.</para>
	  /// <para><strong>FILE_VC_QUOTA_LOG_VOLUME_THRESHOLD</strong></para>
	  /// <para>Logs an informational event with a status code of STATUS_QUOTA_WARN_TRHESHOLD_EXCEEDED and a minor code of 3 when the user's disk quota threshold is exceeded but their overall disk quota limit is not.</para>
	  /// <para><strong>FILE_VC_QUOTA_LOG_VOLUME_LIMIT</strong></para>
	  /// <para>Logs an informational event with a status code of STATUS_QUOTA_WARN_TRHESHOLD_EXCEEDED and a minor code of 4 when the user's disk quota limit is exceeded.</para>
	  /// <para>If an operation causes a disk usage to fall into the range quota - limit &lt; quota &lt;= threshold, then the request will complete with the value STATUS_SUCCESS.</para>
	  /// </remarks>
      public long FileSystemControlFlags
      {
          get { return _FileSystemControlFlags; }
          set { _FileSystemControlFlags = value; }
      }

	  /// <summary>
	  /// Return 0 if the operation is allowed or a negative value to block it.
	  /// </summary>
	  /// <remarks>
	  /// Set this parameter to a non-zero value to block the operation. It will then fail with an error (NTSTATUS) equal to the negative of what you specify here. A complete list of possible error values is available from Microsoft. The most useful values are:
	  /// <para><c>STATUS_ACCESS_DENIED</c> (0xC0000022)</para>
	  /// <para><c>STATUS_QUOTA_EXCEEDED</c> (0xC0000044)</para>
	  /// <para><c>STATUS_DISK_FULL</c> (0xC000007F)</para>
	  /// <para><c>STATUS_FILE_LOCK_CONFLICT</c> (0xC0000054)</para>
	  /// <para>The default value for this parameter depends on the type of file operation the driver is handling. Default value is 0 (Success).</para>
	  /// </remarks>
      public int ResultCode
      {
          get { return _ResultCode; }
          set { _ResultCode = value; }
      }
    }

}

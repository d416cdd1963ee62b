using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Volume ID answer. Only the ID and a result are returned.
    /// </summary>
    public class CBFSGetVolumeIdEventArgs : EventArgs
    {
        internal string Charset;
        /// <summary>
        /// A DWORD stored in an int, so IDs with the top bit set read as negative. Zero means no ID
        /// is available.
        /// </summary>
        internal int _VolumeId;
        /// <summary>
        /// Zero means success, and a pooled instance is not reset.
        /// </summary>
        internal int _ResultCode;

	  /// <summary>
	  /// Returns the the ID for the volume as a DWORD.
	  /// </summary>
	  /// <remarks>
	  /// Set it to 0 if a volume ID is not available.
	  /// </remarks>
      public int VolumeId
      {
          get { return _VolumeId; }
          set { _VolumeId = value; }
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

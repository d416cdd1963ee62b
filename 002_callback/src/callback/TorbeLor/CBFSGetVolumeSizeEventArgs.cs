using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Volume size answer, counted in sectors. For example, 2,097,152 sectors of 512 bytes make 1
    /// GiB.
    /// </summary>
    public class CBFSGetVolumeSizeEventArgs : EventArgs
    {
        internal string Charset;
        internal long _TotalSectors;
        /// <summary>
        /// Free sectors should not exceed TotalSectors.
        /// </summary>
        internal long _AvailableSectors;
        /// <summary>
        /// Zero means success. The sector counts are read only in that case.
        /// </summary>
        internal int _ResultCode;

	  /// <summary>
	  /// Returns the total number of sectors on the volume.
	  /// </summary>
	  /// <remarks>
	  /// The volume size expressed in clusters is the quotient of the returned values divided by the BytesPerSector property.
	  /// </remarks>
      public long TotalSectors
      {
          get { return _TotalSectors; }
          set { _TotalSectors = value; }
      }

	  /// <summary>
	  /// Returns the total number of free sectors on the volume.
	  /// </summary>
	  /// <remarks>
	  /// The size of free space expressed in clusters is the quotient of the returned values divided by the BytesPerSector property.
	  /// </remarks>
      public long AvailableSectors
      {
          get { return _AvailableSectors; }
          set { _AvailableSectors = value; }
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

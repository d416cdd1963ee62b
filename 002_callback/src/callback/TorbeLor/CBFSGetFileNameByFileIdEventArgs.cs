using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Reverse lookup from a file ID to a path. The ID is input only; the handler returns the path
    /// and a result.
    /// </summary>
    public class CBFSGetFileNameByFileIdEventArgs : EventArgs
    {
        internal string Charset;
        internal long _FileId;
		/// <summary>
		/// Starts as null and is meaningful only when ResultCode reports success.
		/// </summary>
		internal string _FilePath;
		/// <summary>
		/// Zero means success, and in that case FilePath must hold an absolute path.
		/// </summary>
		internal int _ResultCode;

	  /// <summary>
	  /// Passes the identifier of the file to locate.
	  /// </summary>
      public long FileId
      {
          get { return _FileId; }
      }

	  /// <summary>
	  /// Returns the file path for the specified FileId.
	  /// </summary>
	  /// <remarks>
	  /// The driver should set this member if the NTSTATUS code returned is STATUS_SUCCESS (0), indicating the request was successful. It should be a valid string containing an absolute file path.
	  /// </remarks>
      public string FilePath
      {
          get { return _FilePath; }
          set { _FilePath = value; }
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

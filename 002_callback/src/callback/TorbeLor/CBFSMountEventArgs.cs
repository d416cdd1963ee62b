using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Mount notification. The only answer is ResultCode, and a non-zero value makes the mount
    /// fail.
    /// </summary>
    public class CBFSMountEventArgs : EventArgs
    {
        internal string Charset;
        /// <summary>
        /// Zero lets the mount proceed. Because no other field is returned, this value alone
        /// decides the outcome.
        /// </summary>
        internal int _ResultCode;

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

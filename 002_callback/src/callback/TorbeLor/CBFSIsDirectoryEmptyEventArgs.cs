using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Asks whether a directory has entries. The handler answers through IsEmpty and ResultCode.
    /// </summary>
    public class CBFSIsDirectoryEmptyEventArgs : EventArgs
    {
        internal string Charset;
        internal string _DirectoryName;
		/// <summary>
		/// False is the initial value, so a handler that never sets it reports the directory as not
		/// empty.
		/// </summary>
		internal bool _IsEmpty;
		/// <summary>
		/// Starts at IntPtr.Zero, as the other context pointers do.
		/// </summary>
		internal IntPtr _DirectoryContext = IntPtr.Zero;
		/// <summary>
		/// Zero means success. IsEmpty is meaningful only in that case.
		/// </summary>
		internal int _ResultCode;

	  /// <summary>
	  /// Passes the name of the directory or folder in a file system operation that was initiated by another process.
	  /// </summary>
      public string DirectoryName
      {
          get { return _DirectoryName; }
      }

	  /// <summary>
	  /// Tells TorbeLor whether the directory is empty.
	  /// </summary>
	  /// <remarks>
	  /// Set this flag to true if the directory is empty, that is, contains no files or subdirectories (other than "." and ".." special entries), or false if it is not.
	  /// </remarks>
      public bool IsEmpty
      {
          get { return _IsEmpty; }
          set { _IsEmpty = value; }
      }

	  /// <summary>
	  /// Passes the context stored in the DirectoryContext field of file create operation (for use only from this event).
	  /// </summary>
	  /// <remarks>
	  /// When a new directory is created, or an existing directory is successfully opened during the CreateFile operation, the driver can associate information with the directory. TorbeLor then passes a pointer to that information to the driver through this parameter.
	  /// <para>The DirectoryContext property is visible only within this event handler. This is a known limitation of CBFS and not a bug.</para>
	  /// </remarks>
      public IntPtr DirectoryContext
      {
          get { return _DirectoryContext; }
          set { _DirectoryContext = value; }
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

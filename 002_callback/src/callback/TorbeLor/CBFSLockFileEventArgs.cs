using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Byte-range lock request. All range and mode values are input only; the handler answers
    /// through ResultCode.
    /// </summary>
    public class CBFSLockFileEventArgs : EventArgs
    {
        internal string Charset;
        internal string _FileName;
		/// <summary>
		/// The range covers ByteOffset up to ByteOffset + Length - 1, e.g. offset 100 and length 50
		/// lock bytes 100 to 149.
		/// </summary>
		internal long _ByteOffset;
		/// <summary>
		/// A 64-bit length, so a range can extend past 4 GB.
		/// </summary>
		internal long _Length;
		/// <summary>
		/// Locks taken with a key are matched by that same key when they are released.
		/// </summary>
		internal int _Key;
		/// <summary>
		/// When true, the range excludes all other locks; when false, other shared locks may
		/// overlap it.
		/// </summary>
		internal bool _ExclusiveLock;
		/// <summary>
		/// When true, a conflict should fail at once instead of waiting for the range to be
		/// released.
		/// </summary>
		internal bool _FailImmediately;
		internal long _HandleInfo;
		internal IntPtr _FileContext = IntPtr.Zero;
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <summary>
		/// Zero grants the lock. A conflict is reported here with an error status.
		/// </summary>
		internal int _ResultCode;

	  /// <summary>
	  /// Passes the name of the file or folder in a file system operation that was initiated by another process.
	  /// </summary>
      public string FileName
      {
          get { return _FileName; }
      }

	  /// <summary>
	  /// Specifies the starting byte offset in the file where the lock should begin.
	  /// </summary>
	  /// <remarks>
	  /// The driver should start to lock bytes in the file starting with this offset.
	  /// </remarks>
      public long ByteOffset
      {
          get { return _ByteOffset; }
      }

	  /// <summary>
	  /// Specifies the number of bytes in the file to lock.
	  /// </summary>
	  /// <remarks>
	  /// The driver should lock bytes starting with Offset and continuing for Length bytes.
	  /// </remarks>
      public long Length
      {
          get { return _Length; }
      }

	  /// <summary>
	  /// Specifies a reference key which the driver should use to unlock a lock-requesting operation if there is conflict on the lock due to a concurrent lock by another thread.
	  /// </summary>
      public int Key
      {
          get { return _Key; }
      }

	  /// <summary>
	  /// Passes a flag telling the driver whether to perform an exclusive lock.
	  /// </summary>
	  /// <remarks>
	  /// The driver should perform an exclusive lock if set to True or a shared lock if False.
	  /// </remarks>
      public bool ExclusiveLock
      {
          get { return _ExclusiveLock; }
      }

	  /// <summary>
	  /// Passes a flag specifying what the driver should do if a lock cannot be immediately granted due to a conflict.
	  /// </summary>
	  /// <remarks>
	  /// This flag specifies what the driver should do if a requested lock cannot be granted immediately due to a conflict. If this flag is set to True (the default), the driver should immediately return a STATUS_LOCK_NOT_GRANTED error if the lock cannot be granted rather than pending the event until the lock is available.
	  /// </remarks>
      public bool FailImmediately
      {
          get { return _FailImmediately; }
      }

	  /// <summary>
	  /// Passes a value identifying the application performing the file system operation.
	  /// </summary>
	  /// <remarks>
	  /// When it handles an operation, CBFS stores the id of the process requesting it in the HandleInfo parameter. In some cases, this value will also contain one or more special flags that might affect how the driver processes a given operation. For example, if the FILE_OPEN_FOR_BACKUP_INTENT flag is set, then the application is using the FILE_FLAG_BACKUP_SEMANTICS flag with CreateFile. This can be useful for cases where the driver performs security checks and only allows a certain process or set of processes from accessing sensitive data.
	  /// <para>HandleInfo is a composite value that includes process id and several flags passed to the driver by CBFS. The process id can be accessed by calling the static GetProcessId method with the HandleInfo value. Available flags are defined by constants in the CBFS (or Virtual Storage) Drive class.</para>
	  /// </remarks>
      public long HandleInfo
      {
          get { return _HandleInfo; }
      }

	  /// <summary>
	  /// Passes the context stored in the FileContext field of file create operation (for use only from this event).
	  /// </summary>
	  /// <remarks>
	  /// When a new file is created, or an existing file is successfully opened during the CreateFile operation, the driver can associate information with the file. On all subsequent file operations, TorbeLor passes a pointer to that information to the driver through this parameter.
	  /// <para>The FileContext property is visible only within this event handler. This is a known limitation of CBFS and not a bug.</para>
	  /// </remarks>
      public IntPtr FileContext
      {
          get { return _FileContext; }
          // The setter lets the handler replace the file context.
          set { _FileContext = value; }
      }

	  /// <summary>
	  /// Passes the context stored in the HandleContext field of file create operation (for use only from this event).
	  /// </summary>
	  /// <remarks>
	  /// When a new handle is created for the file, the driver can associate information with it. On all subsequent file operations, TorbeLor passes a pointer to that information back to the driver through this parameter.
	  /// <para>The HandleContext property is visible only within this event handler. This is a known limitation of CBFS and not a bug.</para>
	  /// </remarks>
      public IntPtr HandleContext
      {
          get { return _HandleContext; }
          // The setter lets the handler replace the handle context.
          set { _HandleContext = value; }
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

using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Reparse point query. Data goes into a caller-owned unmanaged buffer, and the length is both
    /// input and output.
    /// </summary>
    public class CBFSGetReparsePointEventArgs : EventArgs
    {
        internal string Charset;
        internal string _FileName;
		/// <summary>
		/// This buffer is ReparseBufferLength bytes long on entry.
		/// </summary>
		internal IntPtr _ReparseBuffer = IntPtr.Zero;
		/// <summary>
		/// On entry this is the capacity. On a too-small result the handler sets it to the size it
		/// needs, e.g. 2048 when 1024 is offered.
		/// </summary>
		internal int _ReparseBufferLength;
		internal long _HandleInfo;
		internal IntPtr _FileContext = IntPtr.Zero;
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <summary>
		/// Zero means success. Returning a buffer-too-small code together with a larger length asks
		/// for a retry.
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
	  /// Points to a buffer that receives reparse point data.
	  /// </summary>
	  /// <remarks>
	  /// The driver should copy the file's reparse point into this buffer.
	  /// </remarks>
      public IntPtr ReparseBuffer
      {
          get { return _ReparseBuffer; }
      }

	  /// <summary>
	  /// Specifies or returns the size of the buffer, in bytes, that the data parameter points to.
	  /// </summary>
	  /// <remarks>
	  /// This parameter will be 1024-bytes in length when the driver is called initially. If the driver failed to locate the file's reparse point, then return 0 or a negative NTSTATUS error code. If it needs more space for the buffer, set this parameter to the length requested and return STATUS_BUFFER_TOO_SMALL (0xC0000023) or STATUS_BUFFER_OVERFLOW (0x80000005).
	  /// </remarks>
      public int ReparseBufferLength
      {
          get { return _ReparseBufferLength; }
          set { _ReparseBufferLength = value; }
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

using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Security descriptor query. The handler writes into a caller-owned unmanaged buffer and
    /// reports the length it used.
    /// </summary>
    public class CBFSGetFileSecurityEventArgs : EventArgs
    {
        internal string Charset;
        internal string _FileName;
		/// <summary>
		/// Flags saying which parts of the descriptor are wanted. Omitted parts need not be
		/// written.
		/// </summary>
		internal int _SecurityInformation;
		/// <summary>
		/// This points to BufferLength writable bytes. The pointer itself is read-only, since the
		/// buffer belongs to the caller.
		/// </summary>
		internal IntPtr _SecurityDescriptor = IntPtr.Zero;
		/// <summary>
		/// The buffer's capacity. A descriptor longer than this does not fit, e.g. 120 bytes cannot
		/// go into a 100-byte buffer.
		/// </summary>
		internal int _BufferLength;
		/// <summary>
		/// Set by the handler to the byte count it wrote. When the descriptor does not fit, this
		/// value is not valid.
		/// </summary>
		internal int _DescriptorLength;
		/// <summary>
		/// Combines a process id with flags, so compare the extracted process id rather than the
		/// raw value.
		/// </summary>
		internal long _HandleInfo;
		internal IntPtr _FileContext = IntPtr.Zero;
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <summary>
		/// Zero means success. Buffer-too-small cases are reported through this value.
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
	  /// Specifies which security information is being requested.
	  /// </summary>
	  /// <remarks>
	  /// The driver may omit some information from the security descriptor in returned from this event, depending in the value of this parameter. For more information on which flags to expect, see MSDN.
	  /// </remarks>
      public int SecurityInformation
      {
          get { return _SecurityInformation; }
      }

	  /// <summary>
	  /// Points to a buffer to receive the requested security descriptor.
	  /// </summary>
	  /// <remarks>
	  /// The driver returns the security descriptor of the file or folder into this buffer.
	  /// </remarks>
      public IntPtr SecurityDescriptor
      {
          get { return _SecurityDescriptor; }
      }

	  /// <summary>
	  /// Passes the number of bytes the SecurityDescriptor buffer can hold.
	  /// </summary>
      public int BufferLength
      {
          get { return _BufferLength; }
      }

	  /// <summary>
	  /// Contains the actual length, in bytes, of the security descriptor returned in SecurityDescriptor.
	  /// </summary>
	  /// <remarks>
	  /// The driver fills in this parameter with the actual size of the security descriptor returned in the Data. If the SecurityDescriptor buffer is smaller than the actual length of the requested security information, this method fails with STATUS_BUFFER_OVERFLOW as the NTSTATUS error code. In this case, neither the SecurityDescriptor buffer nor the returned DescriptorLength are valid.
	  /// </remarks>
      public int DescriptorLength
      {
          get { return _DescriptorLength; }
          set { _DescriptorLength = value; }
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
          // The setter lets the handler replace the file context associated with the open file.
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
          // The setter lets the handler replace the context tied to this handle.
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

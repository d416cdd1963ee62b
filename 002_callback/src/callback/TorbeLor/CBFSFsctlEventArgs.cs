using System;

namespace callback.TorbeLor {

    /// <summary>
    /// File-system control request. The input and output areas are raw unmanaged buffers owned by
    /// the caller, not by this object.
    /// </summary>
    public class CBFSFsctlEventArgs : EventArgs
    {
        internal string Charset;
        internal string _FileName;
		internal int _Code;
		/// <summary>
		/// Both buffer pointers start at IntPtr.Zero. A zero pointer comes with a zero length, so
		/// check the length before touching memory.
		/// </summary>
		internal IntPtr _InputBuffer = IntPtr.Zero;
		/// <summary>
		/// This is the number of readable bytes at InputBuffer; reading past it leaves the caller's
		/// buffer.
		/// </summary>
		internal int _InputBufferLength;
		internal IntPtr _OutputBuffer = IntPtr.Zero;
		/// <summary>
		/// This is the capacity at OutputBuffer. Writes must stay within it, e.g. at most 64 bytes
		/// when it is 64.
		/// </summary>
		internal int _OutputBufferLength;
		/// <summary>
		/// The only size the handler reports back. It should not exceed OutputBufferLength.
		/// </summary>
		internal int _BytesReturned;
		internal IntPtr _FileContext = IntPtr.Zero;
		internal int _ResultCode;

	  /// <summary>
	  /// Passes the name of the file or folder in a file system operation that was initiated by another process.
	  /// </summary>
      public string FileName
      {
          get { return _FileName; }
      }

	  /// <summary>
	  /// Passes an IOCTL code that specifies the custom operation that the driver is asked to perform.
	  /// </summary>
	  /// <remarks>
	  /// The implementation of this method must be able to process this value and return an appropriate result. The IOCTL code can include information about security permissions required to make the request and the device object types on which this call is valid.
	  /// </remarks>
      public int Code
      {
          // The control code arrives as a signed int, so codes with the top bit set show up as
          // negative values.
          get { return _Code; }
      }

	  /// <summary>
	  /// Points to a buffer with input data for the IOCTL operation.
	  /// </summary>
      public IntPtr InputBuffer
      {
          get { return _InputBuffer; }
      }

	  /// <summary>
	  /// Passes the length of the input buffer.
	  /// </summary>
	  /// <remarks>
	  /// This is the length of the buffer passed through the InputBuffer parameter.
	  /// </remarks>
      public int InputBufferLength
      {
          get { return _InputBufferLength; }
      }

	  /// <summary>
	  /// Contains the address of the output buffer for the IOCTL operation.
	  /// </summary>
	  /// <remarks>
	  /// The driver can pass the result of the Diskctl back to the calling application through this parameter.
	  /// </remarks>
      public IntPtr OutputBuffer
      {
          get { return _OutputBuffer; }
      }

	  /// <summary>
	  /// Contains the length of the output buffer.
	  /// </summary>
	  /// <remarks>
	  /// The driver fills in this parameter with the actual amount of data returned in the OutputBuffer.
	  /// </remarks>
      public int OutputBufferLength
      {
          get { return _OutputBufferLength; }
      }

	  /// <summary>
	  /// Contains the actual number of bytes returned in the OutputBuffer passed in by the EventArgs.OutputBuffer parameter.
	  /// </summary>
	  /// <remarks>
	  /// On input to OnDiskCtlUserRequest, this parameter has the value of 0 (this is a long value). You should set this member to the actual number of bytes written into the OutputBuffer.
	  /// </remarks>
      public int BytesReturned
      {
          get { return _BytesReturned; }
          set { _BytesReturned = value; }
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
          // The setter lets the handler replace the context associated with the file.
          set { _FileContext = value; }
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
          // Zero reports success. Pooled instances are not reset between uses.
          set { _ResultCode = value; }
      }
    }

}

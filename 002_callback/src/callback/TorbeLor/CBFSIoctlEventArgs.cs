using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Device control request. It has the same buffer layout as the fsctl request, but without a
    /// file context.
    /// </summary>
    public class CBFSIoctlEventArgs : EventArgs
    {
        internal string Charset;
        internal string _FileName;
		internal int _Code;
		/// <summary>
		/// Both buffer pointers start at IntPtr.Zero. Check the matching length before reading or
		/// writing.
		/// </summary>
		internal IntPtr _InputBuffer = IntPtr.Zero;
		internal int _InputBufferLength;
		internal IntPtr _OutputBuffer = IntPtr.Zero;
		/// <summary>
		/// The capacity of OutputBuffer; writes must stay within it.
		/// </summary>
		internal int _OutputBufferLength;
		/// <summary>
		/// The only size reported back, and it should not exceed OutputBufferLength.
		/// </summary>
		internal int _BytesReturned;
		/// <summary>
		/// Zero means success, and pooled reuse does not clear it.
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
	  /// Passes an IOCTL code that specifies the custom operation that the driver is asked to perform.
	  /// </summary>
	  /// <remarks>
	  /// The implementation of this method must be able to process this value and return an appropriate result. The IOCTL code can include information about security permissions required to make the request and the device object types on which this call is valid.
	  /// </remarks>
      public int Code
      {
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

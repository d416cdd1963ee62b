using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Object identifier request. The ID and the extended information are written into caller-owned
    /// unmanaged buffers.
    /// </summary>
    public class CBFSGetObjectIdEventArgs : EventArgs
    {
        internal string Charset;
        internal string _FileName;
		/// <summary>
		/// When true, the handler should create an ID if the file has none instead of failing.
		/// </summary>
		internal bool _ShouldCreate;
		/// <summary>
		/// This buffer is ObjectIdLength bytes long; the documentation gives 16 bytes on the first
		/// call.
		/// </summary>
		internal IntPtr _ObjectId = IntPtr.Zero;
		internal int _ObjectIdLength;
		/// <summary>
		/// This buffer is ExtendedInformationLength bytes long. Writes must stay inside it.
		/// </summary>
		internal IntPtr _ExtendedInformation = IntPtr.Zero;
		internal int _ExtendedInformationLength;
		/// <summary>
		/// Zero means success. The buffer-too-small codes ask the caller to retry with a larger
		/// buffer.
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
	  /// Passes a flag determining if the driver should create an object identifier for the file if it doesn't have one.
	  /// </summary>
      public bool ShouldCreate
      {
          get { return _ShouldCreate; }
      }

	  /// <summary>
	  /// Returns the object identifier of the file.
	  /// </summary>
	  /// <remarks>
	  /// The driver should copy the file's object ID into this buffer.
	  /// </remarks>
      public IntPtr ObjectId
      {
          get { return _ObjectId; }
      }

	  /// <summary>
	  /// The length of the object identifier buffer.
	  /// </summary>
	  /// <remarks>
	  /// This parameter will be 16-bytes in length when the driver is called initially. If the driver does not support object IDs, or failed to locate the file's object ID, then return 0 or a negative NTSTATUS error code. If it needs more space for the buffer, set this parameter to the length requested and return STATUS_BUFFER_TOO_SMALL (0xC0000023) or STATUS_BUFFER_OVERFLOW (0x80000005). 
	  /// </remarks>
      public int ObjectIdLength
      {
          // Read-only here, even though the documentation speaks of setting a larger requested
          // length.
          get { return _ObjectIdLength; }
      }

	  /// <summary>
	  /// Returns the extended information of the file object identifier.
	  /// </summary>
      public IntPtr ExtendedInformation
      {
          get { return _ExtendedInformation; }
      }

	  /// <summary>
	  /// Returns the length of the extended information buffer.
	  /// </summary>
      public int ExtendedInformationLength
      {
          get { return _ExtendedInformationLength; }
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

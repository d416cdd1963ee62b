using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Holds one step of a named-stream enumeration. The handler reads the request values and
    /// writes the stream details and result.
    /// </summary>
    public class CBFSEnumerateNamedStreamsEventArgs : EventArgs
    {
        internal string Charset;
        internal string _FileName;
		internal bool _NamedStreamFound;
		internal string _StreamName;
		internal long _StreamSize;
		internal long _StreamAllocationSize;
		internal long _HandleInfo;
		/// <summary>
		/// Context pointers start at IntPtr.Zero, so a new instance carries no context until one is
		/// assigned.
		/// </summary>
		internal IntPtr _FileContext = IntPtr.Zero;
		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <summary>
		/// The handler sets this when it reports a stream; the value comes back on the next call
		/// for the same file.
		/// </summary>
		internal IntPtr _EnumerationContext = IntPtr.Zero;
		/// <summary>
		/// Zero means success. Pooled instances are not reset, so the code that fills the fields
		/// must set this each time.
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
	  /// Tells the driver whether there are any more named streams to enumerate.
	  /// </summary>
	  /// <remarks>
	  /// The driver will call the OnEnumerateNamedStreams method as many times as is necessary to enumerate all of the named streams on a given file. With each call, CBFS provides either a valid index via the EnumerationContext parameter (for subsequent calls, see below) or a null value (for the first call) and expects to receive the next named stream on the file. If there are no more named streams to return, it sets NamedStreamFound to false. Otherwise, it sets NamedStreamFound to true, fills in the appropriate fields in the SetFileInfo structure, and fills the Context field with a non-null value that the driver will then give back the next time it needs to enumerate an alternate stream on this file. The GetContext property returns the FileContext object's context for convenience.
	  /// <para>See the example to this method for more information.</para>
	  /// </remarks>
      public bool NamedStreamFound
      {
          // When this is false, the stream fields and EnumerationContext written by the handler
          // are ignored.
          get { return _NamedStreamFound; }
          set { _NamedStreamFound = value; }
      }

	  /// <summary>
	  /// Passes the name of the stream which the driver must return now.
	  /// </summary>
	  /// <remarks>
	  /// This value is the index to use now when querying the driver object for information about a particular named stream on the file.
	  /// </remarks>
      public string StreamName
      {
          // Writable, unlike FileName, because the handler returns the found stream's name through
          // it.
          get { return _StreamName; }
          set { _StreamName = value; }
      }

	  /// <summary>
	  /// Return the size of the named stream.
	  /// </summary>
	  /// <remarks>
	  /// The driver should return the named stream's size in bytes.
	  /// </remarks>
      public long StreamSize
      {
          // This is the logical length in bytes. StreamAllocationSize holds the space reserved on
          // the volume, which is usually rounded up to whole clusters.
          get { return _StreamSize; }
          set { _StreamSize = value; }
      }

	  /// <summary>
	  /// Return the allocation size of the named stream.
	  /// </summary>
	  /// <remarks>
	  /// The driver should return the allocation size of the named stream if it shares common sectors with other files or named streams.
	  /// </remarks>
      public long StreamAllocationSize
      {
          get { return _StreamAllocationSize; }
          set { _StreamAllocationSize = value; }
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
          // Read-only to handlers; only internal code sets the backing field.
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
          // Setters let the handler replace the context pointer that flows back to the caller.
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
          set { _HandleContext = value; }
      }

	  /// <summary>
	  /// Returns an arbitrary value that you will give back to the driver the next time it requests an alternate data stream on the file.
	  /// If NamedStreamFound is false, this parameter is ignored.
	  /// </summary>
	  /// <remarks>
	  /// This value is arbitrary and can be anything that you want the driver to give back the next time it has to enumerate a named stream. Set this to 0 if you don't need it. Again, the actual address of the new file object is passed, so the driver can still locate it on its own.
	  /// </remarks>
      public IntPtr EnumerationContext
      {
          get { return _EnumerationContext; }
          // IntPtr.Zero is a valid answer when the handler keeps no enumeration state.
          set { _EnumerationContext = value; }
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
          // Read back after the handler returns, so it must reflect the final outcome of the call.
          get { return _ResultCode; }
          set { _ResultCode = value; }
      }
    }

}

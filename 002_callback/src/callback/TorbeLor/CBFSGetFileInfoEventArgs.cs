using System;

namespace callback.TorbeLor {

    /// <summary>
    /// File information answer. Which fields matter is decided by the RequestedInfo bit mask, and
    /// the other fields are left as they are.
    /// </summary>
    public class CBFSGetFileInfoEventArgs : EventArgs
    {
        internal string Charset;
        internal string _FileName;
		internal int _RequestedInfo;
		internal bool _FileExists;
		/// <summary>
		/// Timestamps start at FILETIME zero rather than DateTime.MinValue, so they convert back to
		/// a FILETIME of 0.
		/// </summary>
		internal DateTime _CreationTime = System.DateTime.FromFileTimeUtc(0);
		internal DateTime _LastAccessTime = System.DateTime.FromFileTimeUtc(0);
		internal DateTime _LastWriteTime = System.DateTime.FromFileTimeUtc(0);
		internal DateTime _ChangeTime = System.DateTime.FromFileTimeUtc(0);
		/// <summary>
		/// Size is the logical byte length. AllocationSize is normally at least Size, rounded up to
		/// the allocation unit, e.g. 5000 bytes with 4096-byte clusters gives 8192.
		/// </summary>
		internal long _Size;
		internal long _AllocationSize;
		internal long _FileId;
		/// <summary>
		/// Attribute flags are kept in a long and combined with bitwise OR.
		/// </summary>
		internal long _Attributes;
		internal long _ReparseTag;
		internal int _HardLinkCount;
		/// <summary>
		/// Both name fields start as null; an empty string is the way to say there is no real name.
		/// </summary>
		internal string _ShortFileName;
		internal string _RealFileName;
		internal int _EaSize;
		internal bool _Isolated;
		/// <summary>
		/// Zero means success. A non-zero value overrides everything else the handler filled in.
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
	  /// Passes the type of information requested about the file.
	  /// </summary>
	  /// <remarks>
	  /// It can be one or a combination of the following values:
	  /// Value	Meaning
	  /// <para><strong>GFI_EXISTS</strong></para>
	  /// <para>Notifies the driver to return information on whether a file or directory exists. If the file or directory is found, return True for FileExists. Otherwise, return False or set the ResultCode parameter to STATUS_OBJECT_NAME_NOT_FOUND.</para>
	  /// <para><strong>GFI_TIMEATTR</strong></para>
	  /// <para>Notifies the driver to retrieve the this file's timestamps.</para>
	  /// <para><strong>GFI_SIZE</strong></para>
	  /// <para>Notifies the driver to retrieve the file's size and allocation size.</para>
	  /// <para><strong>GFI_ATTRIBUTES</strong></para>
	  /// <para>Notifies the driver to retrieve the file's attributes.</para>
	  /// <para><strong>GFI_REPARSETAG</strong></para>
	  /// <para>Notifies the driver to retrieve the file's reparse tag.</para>
	  /// <para><strong>GFI_FILEID</strong></para>
	  /// <para>Notifies the driver to retrieve the file's identifier.</para>
	  /// <para><strong>GFI_HARDLINKCOUNT</strong></para>
	  /// <para>Notifies the driver to retrieve the file's hardlink count.</para>
	  /// <para><strong>GFI_EASIZE</strong></para>
	  /// <para>Notifies the driver to retrieve the file's extended attribute size.</para>
	  /// <para><strong>GFI_ISOLATED</strong></para>
	  /// <para>Notifies the driver to return whether the file is in a user-isolated state.</para>
	  /// <para><strong>GFI_REALNAME</strong></para>
	  /// <para>Notifies the driver to return the file's real name for a path containing name-distortion.</para>
	  /// <para><strong>GFI_SHORTNAME</strong></para>
	  /// <para>Notifies the driver to return the file's short 8.3 name.</para>
	  /// </remarks>
      public int RequestedInfo
      {
          // A mask of flags. Test each one with a bitwise AND, since several can be requested
          // together.
          get { return _RequestedInfo; }
      }

	  /// <summary>
	  /// Return True if the file was found and False otherwise. The driver should only set this value if the RequestedInfo parameter includes GFI_EXISTS.
	  /// </summary>
      public bool FileExists
      {
          get { return _FileExists; }
          // Only relevant when the GFI_EXISTS flag is set in RequestedInfo.
          set { _FileExists = value; }
      }

	  /// <summary>
	  /// Returns the file's creation time.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_TIMEATTR.
	  /// </remarks>
      public DateTime CreationTime
      {
          get { return _CreationTime; }
          // Values should be in UTC to match the FILETIME-based defaults.
          set { _CreationTime = value; }
      }

	  /// <summary>
	  /// Returns the file's last access time.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_TIMEATTR.
	  /// </remarks>
      public DateTime LastAccessTime
      {
          get { return _LastAccessTime; }
          set { _LastAccessTime = value; }
      }

	  /// <summary>
	  /// Returns the file's last write time.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_TIMEATTR.
	  /// </remarks>
      public DateTime LastWriteTime
      {
          get { return _LastWriteTime; }
          set { _LastWriteTime = value; }
      }

	  /// <summary>
	  /// Returns the file's change time.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_TIMEATTR on Windows 8+ systems.
	  /// </remarks>
      public DateTime ChangeTime
      {
          get { return _ChangeTime; }
          set { _ChangeTime = value; }
      }

	  /// <summary>
	  /// Returns the file's size in bytes.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_SIZE.
	  /// </remarks>
      public long Size
      {
          get { return _Size; }
          set { _Size = value; }
      }

	  /// <summary>
	  /// Returns the file's allocation size in bytes.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_SIZE.
	  /// </remarks>
      public long AllocationSize
      {
          get { return _AllocationSize; }
          set { _AllocationSize = value; }
      }

	  /// <summary>
	  /// Returns the file ID.
	  /// </summary>
      public long FileId
      {
          get { return _FileId; }
          // Unlike the neighbouring fields, this setter carries no RequestedInfo condition in its
          // documentation.
          set { _FileId = value; }
      }

	  /// <summary>
	  /// Returns the file attributes.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_ATTRIBUTES.
	  /// Value	Meaning
	  /// <para><strong>FILE_ATTRIBUTE_READONLY</strong></para>
	  /// <para>A file that is read only. Applications can read the file but cannot write to it or delete it.</para>
	  /// <para><strong>FILE_ATTRIBUTE_HIDDEN</strong></para>
	  /// <para>The file or directory is hidden.</para>
	  /// <para><strong>FILE_ATTRIBUTE_SYSTEM</strong></para>
	  /// <para>The file or directory is part of the operating system or is used exclusively by the operating system.</para>
	  /// <para><strong>FILE_ATTRIBUTE_ARCHIVE</strong></para>
	  /// <para>A file or directory that is an archive file or directory. Applications typically use this attribute to mark files for backup or removal.</para>
	  /// <para><strong>FILE_ATTRIBUTE_TEMPORARY</strong></para>
	  /// <para>A file that is being used for temporary storage.</para>
	  /// <para><strong>FILE_ATTRIBUTE_SPARSE_FILE</strong></para>
	  /// <para>A file that is a sparse file.</para>
	  /// <para><strong>FILE_ATTRIBUTE_REPARSE_POINT</strong></para>
	  /// <para>A file or directory that has an associated reparse point, or a file that is a symbolic link.</para>
	  /// <para><strong>FILE_ATTRIBUTE_COMPRESSED</strong></para>
	  /// <para>A file or directory that is compressed.</para>
	  /// <para><strong>FILE_ATTRIBUTE_ENCRYPTED</strong></para>
	  /// <para>A file or directory that is encrypted.</para>
	  /// <para><strong>FILE_ATTRIBUTE_NOT_CONTENT_INDEXED</strong></para>
	  /// <para>The file or directory is not to be indexed by the content indexing service.</para>
	  /// </remarks>
      public long Attributes
      {
          get { return _Attributes; }
          set { _Attributes = value; }
      }

	  /// <summary>
	  /// Returns the file's reparse tag.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_REPARSETAG.
	  /// </remarks>
      public long ReparseTag
      {
          get { return _ReparseTag; }
          set { _ReparseTag = value; }
      }

	  /// <summary>
	  /// Returns the file's hardlink count.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_HARDLINKCOUNT.
	  /// </remarks>
      public int HardLinkCount
      {
          get { return _HardLinkCount; }
          // A file with a single name has a count of 1; each additional hard link adds 1.
          set { _HardLinkCount = value; }
      }

	  /// <summary>
	  /// Returns the file's short 8.3 file name.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_SHORTNAME.
	  /// </remarks>
      public string ShortFileName
      {
          get { return _ShortFileName; }
          // The short name follows the 8.3 form, e.g. up to 8 characters, a dot, and up to 3
          // characters.
          set { _ShortFileName = value; }
      }

	  /// <summary>
	  /// Returns the file's real file name.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_REALNAME. This is used for name-distortion situations (e.g. case sensitivity) to specify the actual real name on disk for a file path. if no real name is assigned, specify an empty string.
	  /// </remarks>
      public string RealFileName
      {
          get { return _RealFileName; }
          // Set this only when a real name differs from the requested path.
          set { _RealFileName = value; }
      }

	  /// <summary>
	  /// Returns the file's extended attribute size.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_EASIZE.
	  /// </remarks>
      public int EaSize
      {
          get { return _EaSize; }
          set { _EaSize = value; }
      }

	  /// <summary>
	  /// Returns True if the file is in a user-isolated state, and False otherwise.
	  /// </summary>
	  /// <remarks>
	  /// The driver should only set this value if the RequestedInfo parameter includes GFI_ISOLATED.
	  /// <para>A file or directory that is in a user-isolated state causes subsequent opens that would otherwise succeed to fail with STATUS_ACCESS_DENIED. Isolation prevents other processes from opening a maliciously crafted file or directory with a handle because the create would fail before IRP_MJ_CREATE is sent to the filter.</para>
	  /// <para>When a file or directory is isolated, its on-disk isolated bit is set. The driver sets the isolated bit during IRP_MJ_CREATE on a file or directory that has already been opened, but only when the file has a condition such that it could be exploited (for example, it has an alternate data stream). The bit persists on the file or directory until it is deleted.</para>
	  /// </remarks>
      public bool Isolated
      {
          get { return _Isolated; }
          set { _Isolated = value; }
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

/*
 * Supplies the shared pieces around the CBFS component: a license provider that moves a key string
 * between a license context and the component's RuntimeLicense property, a class of integer flag
 * and code constants, an exception type that carries a numeric code, and one event-argument class
 * per event, each paired with a small object pool. Each event-argument class exposes its inputs as
 * read-only properties over internal fields; most also have a settable Result that a handler
 * writes back. Each pool hands objects out with Take and takes them back with Return, under a lock
 * on its list, and keeps at most twice the processor count. A returned object keeps its old field
 * values, so whoever takes one must set every field it reads.
 */
using System;
using System.Text;
using System.Collections;
using System.ComponentModel;

namespace callback.TorbeLor
{
  /// <summary>
  /// License provider for the CBFS component; GetLicense always answers with a
  /// CbfsInterop.LicenseKeyBlob unless the context is null.
  /// </summary>
  internal class CBFSExtraValues : LicenseProvider
  {
  	/// <summary>
  	/// At runtime a saved key wins: it is copied into the instance's RuntimeLicense and returned as
  	/// a blob. Otherwise, meaning design time or no saved key, the instance's RuntimeLicense is
  	/// written into the context and an empty blob is returned. The instance must be a CBFS, or the
  	/// cast throws InvalidCastException.
  	/// </summary>
  	public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
  	{
	  	CbfsInterop.LicenseKeyBlob _sr = null;
		// A null context returns null before instance is touched, so no cast or RuntimeLicense
		// access happens.
		if (context == null)
            return null;
		// Only runtime mode reads a saved key; every other usage mode goes straight to the save
		// branch below.
		if (context.UsageMode == LicenseUsageMode.Runtime)
  	  	{
  	    	string _bl = null;
  	    	// GetSavedLicenseKey may throw; the exception is swallowed, _bl stays null, and
  	    	// control falls through to the save branch as if no key were saved.
  	    	try
			{
	  	    	_bl = context.GetSavedLicenseKey(type, null);
			}
			catch (Exception)
			{
				// ignore; can't throw exceptions from here.
			}
  	    	if (_bl != null)
			{
	  	    	// The key gets a trailing "\0" before encoding, so the byte array ends in a zero
	  	    	// byte. With a one-byte-per-character code page, a three-character key becomes
	  	    	// four bytes. Encoding.Default's code page depends on the platform. RuntimeLicense
	  	    	// receives the key without the terminator.
	  	    	_sr = new CbfsInterop.LicenseKeyBlob(System.Text.Encoding.Default.GetBytes(_bl + "\0"));
				((CBFS)instance).RuntimeLicense = _bl;
			}
  	    	if (_sr != null)
				return _sr;
  	  	}
  	  	// Reached when runtime lookup found nothing or the mode is not runtime. A null
  	  	// RuntimeLicense skips the save, so nothing is written to the context.
  	  	if (_sr == null)
  	  	{
  	    	string _br = null;
			_br = ((CBFS)instance).RuntimeLicense;
  	    	if (_br != null)
  	      		context.SetSavedLicenseKey(type, _br);
  	  	}
  	  	// The blob built from null still makes a non-null License, so callers with a valid context
  	  	// never get null back.
  	  	return new CbfsInterop.LicenseKeyBlob(null);
  	}
  }
  // Object for holding TorbeLor constants in one place.
  public class Constants
  {
    /// <summary>
    /// Each CBFS_ROUTE value is a single bit, so several can be ORed into one int; OPEN_EVENT |
    /// CLOSE_EVENT gives 32 + 128 = 160.
    /// </summary>
    public const int CBFS_ROUTE_FILE_READ_ONLY = 1;
    public const int CBFS_ROUTE_OPEN_EVENT = 32;
    public const int CBFS_ROUTE_CLEANUP_EVENT = 64;
    public const int CBFS_ROUTE_CLOSE_EVENT = 128;
    public const int CBFS_ROUTE_ENUMERATE_DIRECTORY_EVENT = 512;
    public const int CBFS_ROUTE_SET_SECURITY_EVENT = 1024;
    public const int CBFS_ROUTE_GET_SECURITY_EVENT = 2048;
    public const int CBFS_ROUTE_SET_FILE_ATTRIBUTES_EVENT = 8192;
    public const int CBFS_ROUTE_SET_FILE_SIZES_EVENT = 16384;
    public const int CBFS_ROUTE_SET_VALID_DATA_LENGTH_EVENT = 32768;
    public const int CBFS_ROUTE_CREATE_HARD_LINK_EVENT = 131072;
    public const int CBFS_ROUTE_QUERY_QUOTA_EVENT = 262144;
    public const int CBFS_ROUTE_SET_QUOTA_EVENT = 524288;
    public const int CBFS_ROUTE_CAN_FILE_BE_DELETED_EVENT = 2097152;
    public const int CBFS_ROUTE_IS_DIRECTORY_EMPTY_EVENT = 4194304;
    public const int CBFS_ROUTE_RENAME_EVENT = 8388608;
    public const int CBFS_ROUTE_SET_EA_EVENT = 16777216;
    public const int CBFS_ROUTE_QUERY_EA_EVENT = 33554432;
    /// <summary>
    /// ADDED through RENAMED are the consecutive codes 1 to 7, not bits: ADDED | REMOVED gives 3,
    /// the same as MODIFIED. SKIP_LOCKED_FILE (4096) lies above them all, so it can be ORed onto
    /// one code and masked off again.
    /// </summary>
    public const int CBFS_NOTIFY_FLAG_ADDED = 1;
    public const int CBFS_NOTIFY_FLAG_REMOVED = 2;
    public const int CBFS_NOTIFY_FLAG_MODIFIED = 3;
    public const int CBFS_NOTIFY_FLAG_METADATA_MODIFIED = 4;
    public const int CBFS_NOTIFY_FLAG_ALLOCATION_SIZE_MODIFIED = 5;
    public const int CBFS_NOTIFY_FLAG_MODIFIED_NOT_INVALIDATE = 6;
    public const int CBFS_NOTIFY_FLAG_RENAMED = 7;
    public const int CBFS_NOTIFY_FLAG_SKIP_LOCKED_FILE = 4096;
    /// <summary>
    /// INSTALL_* are bits 1, 2 and 4 and combine freely; UNINSTALL_VERSION_ALL (3) equals PREVIOUS
    /// | CURRENT.
    /// </summary>
    public const int INSTALL_REMOVE_OLD_VERSIONS = 1;
    public const int INSTALL_KEEP_START_TYPE = 2;
    public const int INSTALL_OVERWRITE_SAME_VERSION = 4;
    public const int UNINSTALL_VERSION_PREVIOUS = 1;
    public const int UNINSTALL_VERSION_CURRENT = 2;
    public const int UNINSTALL_VERSION_ALL = 3;
    /// <summary>
    /// MODULE_* are single bits that can be ORed together, while MODULE_STATUS_* are separate
    /// values in which 0 means not present.
    /// </summary>
    public const int MODULE_PNP_BUS = 1;
    public const int MODULE_DRIVER = 2;
    public const int MODULE_HELPER_DLL = 65536;
    public const int MODULE_STATUS_NOT_PRESENT = 0;
    public const int MODULE_STATUS_STOPPED = 1;
    public const int MODULE_STATUS_RUNNING = 4;
    /// <summary>
    /// Every STGMP value is a distinct power of two, so the network sub-flags (1 to 16) and the
    /// mount-type and propagation bits can share one int without overlap.
    /// </summary>
    public const int STGMP_SIMPLE = 65536;
    public const int STGMP_MOUNT_MANAGER = 131072;
    public const int STGMP_NETWORK = 262144;
    public const int STGMP_LOCAL = 268435456;
    public const int STGMP_PROPAGATE_STANDARD = 4096;
    public const int STGMP_PROPAGATE_ELEVATED = 8192;
    public const int STGMP_NETWORK_ALLOW_MAP_AS_DRIVE = 1;
    public const int STGMP_NETWORK_HIDDEN_SHARE = 2;
    public const int STGMP_NETWORK_READ_ACCESS = 4;
    public const int STGMP_NETWORK_WRITE_ACCESS = 8;
    public const int STGMP_NETWORK_CLAIM_SERVER_NAME = 16;
    public const int STGMP_DRIVE_LETTER_NOTIFY_ASYNC = 536870912;
    public const int STGMP_AUTOCREATE_DRIVE_LETTER = 1073741824;
    /// <summary>
    /// FILEINFO bits are declared out of numeric order; a request for TIME | SIZE | ATTR is 4 + 8 +
    /// 16 = 28.
    /// </summary>
    public const int FILEINFO_EA_SIZE = 1024;
    public const int FILEINFO_REAL_NAME = 64;
    public const int FILEINFO_SHORT_NAME = 512;
    public const int FILEINFO_TIME = 4;
    public const int FILEINFO_SIZE = 8;
    public const int FILEINFO_ATTR = 16;
    public const int FILEINFO_FILEID = 32;
    public const int FILEINFO_REPARSE_TAG = 128;
    /// <summary>
    /// READWRITE (3) is READ | WRITE, so a mask test for READ also matches READWRITE.
    /// </summary>
    public const int STG_DACCESS_READ = 1;
    public const int STG_DACCESS_WRITE = 2;
    public const int STG_DACCESS_READWRITE = 3;
    /// <summary>
    /// Attribute bits combine; a hidden system directory is 2 + 4 + 16 = 22.
    /// </summary>
    public const int FILE_SYS_ATTR_READ_ONLY = 1;
    public const int FILE_SYS_ATTR_HIDDEN = 2;
    public const int FILE_SYS_ATTR_SYSTEM = 4;
    public const int FILE_SYS_ATTR_DIRECTORY = 16;
    public const int FILE_SYS_ATTR_ARCHIVE = 32;
    public const int FILE_SYS_ATTR_NORMAL = 128;
    public const int FILE_SYS_ATTR_TEMPORARY = 256;
    public const int FILE_SYS_ATTR_SPARSE_FILE = 512;
    public const int FILE_SYS_ATTR_REPARSE_POINT = 1024;
    public const int FILE_SYS_ATTR_COMPRESSED = 2048;
    public const int FILE_SYS_ATTR_OFFLINE = 4096;
    public const int FILE_SYS_ATTR_NOT_CONTENT_INDEXED = 8192;
    public const int FILE_SYS_ATTR_ENCRYPTED = 16384;
    public const int FILE_SYS_ATTR_VIRTUAL = 65536;
    public const int FILE_SYS_ATTR_RECALL_ON_OPEN = 262144;
    /// <summary>
    /// Three pairs share a value: LIST_DIRECTORY and READ_DATA are 1, ADD_FILE and WRITE_DATA are
    /// 2, ADD_SUBDIRECTORY and APPEND_DATA are 4. A mask test for one name therefore also matches
    /// its twin.
    /// </summary>
    public const int DESIRED_ACCESS_FILE_LIST_DIRECTORY = 1;
    public const int DESIRED_ACCESS_FILE_READ_DATA = 1;
    public const int DESIRED_ACCESS_FILE_ADD_FILE = 2;
    public const int DESIRED_ACCESS_FILE_WRITE_DATA = 2;
    public const int DESIRED_ACCESS_FILE_ADD_SUBDIRECTORY = 4;
    public const int DESIRED_ACCESS_FILE_APPEND_DATA = 4;
    public const int DESIRED_ACCESS_FILE_READ_EA = 8;
    public const int DESIRED_ACCESS_FILE_WRITE_EA = 16;
    public const int DESIRED_ACCESS_FILE_EXECUTE = 32;
    public const int DESIRED_ACCESS_FILE_DELETE_CHILD = 64;
    public const int DESIRED_ACCESS_FILE_READ_ATTRIBUTES = 128;
    public const int DESIRED_ACCESS_FILE_WRITE_ATTRIBUTES = 256;
    /// <summary>
    /// READ_CONTROL and all three STANDARD_RIGHTS_* names equal 131072, so they cannot be told
    /// apart in a mask.
    /// </summary>
    public const int DESIRED_ACCESS_READ_CONTROL = 131072;
    public const int DESIRED_ACCESS_STANDARD_RIGHTS_READ = 131072;
    public const int DESIRED_ACCESS_STANDARD_RIGHTS_WRITE = 131072;
    public const int DESIRED_ACCESS_STANDARD_RIGHTS_EXECUTE = 131072;
    public const int DESIRED_ACCESS_SYNCHRONIZE = 1048576;
    /// <summary>
    /// 2032127 is 0x1F01FF: the low nine bits (1 through 256) all set, plus 0x1F0000, which
    /// includes READ_CONTROL (0x20000) and SYNCHRONIZE (0x100000).
    /// </summary>
    public const int DESIRED_ACCESS_FILE_ALL_ACCESS = 2032127;
    /// <summary>
    /// 1179785 = SYNCHRONIZE 1048576 + READ_CONTROL 131072 + READ_DATA 1 + READ_EA 8 +
    /// READ_ATTRIBUTES 128.
    /// </summary>
    public const int DESIRED_ACCESS_FILE_GENERIC_READ = 1179785;
    /// <summary>
    /// 1179926 = 1179648 (SYNCHRONIZE + READ_CONTROL) + WRITE_DATA 2 + APPEND_DATA 4 + WRITE_EA 16
    /// + WRITE_ATTRIBUTES 256.
    /// </summary>
    public const int DESIRED_ACCESS_FILE_GENERIC_WRITE = 1179926;
    /// <summary>
    /// 1179808 = 1179648 (SYNCHRONIZE + READ_CONTROL) + EXECUTE 32 + READ_ATTRIBUTES 128.
    /// </summary>
    public const int DESIRED_ACCESS_FILE_GENERIC_EXECUTE = 1179808;
    /// <summary>
    /// Dispositions are the exclusive values 1 to 5, so they are compared by equality, not by mask.
    /// </summary>
    public const int FILE_DISPOSITION_CREATE_NEW = 1;
    public const int FILE_DISPOSITION_CREATE_ALWAYS = 2;
    public const int FILE_DISPOSITION_OPEN_EXISTING = 3;
    public const int FILE_DISPOSITION_OPEN_ALWAYS = 4;
    public const int FILE_DISPOSITION_TRUNCATE_EXISTING = 5;
    /// <summary>
    /// Share bits combine; read plus write sharing is 3.
    /// </summary>
    public const int FILE_SYS_SHARE_READ = 1;
    public const int FILE_SYS_SHARE_WRITE = 2;
    public const int FILE_SYS_SHARE_DELETE = 4;
    /// <summary>
    /// Storage types are exclusive values, not bits; 0 is a valid type here.
    /// </summary>
    public const int STGT_DISK = 0;
    public const int STGT_CDROM = 1;
    public const int STGT_DISK_PNP = 3;
    /// <summary>
    /// STGC values are single bits and can be ORed; removable media that may be ejected is 16 +
    /// 32768 = 32784.
    /// </summary>
    public const int STGC_FLOPPY_DISKETTE = 1;
    public const int STGC_READONLY_DEVICE = 2;
    public const int STGC_WRITE_ONCE_MEDIA = 8;
    public const int STGC_REMOVABLE_MEDIA = 16;
    public const int STGC_AUTOCREATE_DRIVE_LETTER = 8192;
    public const int STGC_SHOW_IN_EJECTION_TRAY = 16384;
    public const int STGC_ALLOW_EJECTION = 32768;
    public const int STGC_RESERVED_1 = 65536;
    public const int STGC_RESERVED_2 = 131072;
    /// <summary>
    /// SETFA_ORIGIN values are exclusive codes compared by equality; SET_SIZE (262) is not a power
    /// of two, so it is not a flag.
    /// </summary>
    public const int SETFA_ORIGIN_CREATE_FILE = 0;
    public const int SETFA_ORIGIN_SET_INFORMATION = 6;
    public const int SETFA_ORIGIN_SET_SIZE = 262;
    public const int SETFA_ORIGIN_FSCTL = 13;
    public const int SETFA_ORIGIN_CLEANUP = 18;
    /// <summary>
    /// RDONLY is 0, so the access mode cannot be found by a bit test: the low two bits hold 0, 1 or
    /// 2 as a value, while CREAT (64) and EXCL (128) are bits ORed on top. RDWR | CREAT is 66, and
    /// 66 &amp; 3 gives 2.
    /// </summary>
    public const int FO_O_RDONLY = 0;
    public const int FO_O_WRONLY = 1;
    public const int FO_O_RDWR = 2;
    public const int FO_O_CREAT = 64;
    public const int FO_O_EXCL = 128;
    /// <summary>
    /// Lock commands (5, 6, 7) and lock types (0, 1, 2) are separate value sets that overlap
    /// nothing.
    /// </summary>
    public const int FUSE_GETLK = 5;
    public const int FUSE_SETLK = 6;
    public const int FUSE_SETLKW = 7;
    public const int FUSE_RDLCK = 0;
    public const int FUSE_WRLCK = 1;
    public const int FUSE_UNLCK = 2;
    /// <summary>
    /// The vault-check options and the cache-operation codes are small exclusive values; the
    /// operation codes skip 1.
    /// </summary>
    public const int CACHE_CHECK_NO_RECREATE_VAULT = 0;
    public const int CACHE_CHECK_RECREATE_VAULT = 1;
    public const int CACHE_OP_IDLE = 0;
    public const int CACHE_OP_CLEANUP = 2;
    public const int CACHE_OP_COMPACT = 3;
    public const int CACHE_OP_READ = 4;
    public const int CACHE_OP_WRITE = 5;
    /// <summary>
    /// ENUM_MODE_ALL is 0 and the other modes are bits 1 to 16 that can combine; FILE_STATUS_* are
    /// the consecutive codes 1 to 5, not bits.
    /// </summary>
    public const int ENUM_MODE_ALL = 0;
    public const int ENUM_MODE_CHANGED = 1;
    public const int ENUM_MODE_UNCHANGED = 2;
    public const int ENUM_MODE_LOCAL = 4;
    public const int ENUM_MODE_ORPHAN = 8;
    public const int ENUM_MODE_PINNED = 16;
    public const int FILE_STATUS_CHANGED = 1;
    public const int FILE_STATUS_UNCHANGED = 2;
    public const int FILE_STATUS_LOCAL = 3;
    public const int FILE_STATUS_ORPHAN = 4;
    public const int FILE_STATUS_OPEN = 5;
    /// <summary>
    /// FLUSH_*, FLUSH_MODE_* and FLUSH_RESULT_* are three independent sets of small values; the
    /// same number means different things in each.
    /// </summary>
    public const int FLUSH_DELAYED = 0;
    public const int FLUSH_NONE = 1;
    public const int FLUSH_IMMEDIATE = 2;
    public const int FLUSH_MODE_SYNC = 0;
    public const int FLUSH_MODE_ASYNC = 1;
    public const int FLUSH_MODE_TEST = 2;
    public const int FLUSH_RESULT_NOTHING = 0;
    public const int FLUSH_RESULT_DIRTY = 1;
    public const int FLUSH_RESULT_RUNNING = 2;
    public const int FLUSH_RESULT_SUCCESS = 3;
    /// <summary>
    /// The PREFETCH values are long, unlike the int constants around them; -1 selects everything
    /// and 0 nothing.
    /// </summary>
    public const long PREFETCH_NOTHING = 0;
    public const long PREFETCH_ALL = -1;
    public const int CACHE_PO_CLEANUP = 1;
    public const int PURGE_DELAYED = 0;
    public const int PURGE_NONE = 1;
    public const int PURGE_IMMEDIATE = 2;
    /// <summary>
    /// RWEVENT values are single bits, so a state such as in progress plus whole file is 1 + 4 = 5.
    /// </summary>
    public const int RWEVENT_IN_PROGRESS = 1;
    public const int RWEVENT_CANCELED = 2;
    public const int RWEVENT_WHOLE_FILE = 4;
    public const int RWEVENT_CONTINUOUS_STARTED = 16;
    public const int RWEVENT_CONTINUOUS_RESTARTED = 32;
    public const int RWEVENT_CONTINUOUS_FINISHED = 64;
    public const int RWEVENT_RANDOM_STARTED = 256;
    public const int RWEVENT_RANDOM_FINISHED = 512;
    public const int RWEVENT_BEFORE_END = 4096;
    public const int RWEVENT_TIL_END = 8192;
    /// <summary>
    /// The POS, SIZE and WRITE capability groups interleave bit positions; WRITE_APPEND_ONLY (2)
    /// sits between POS bits 1 and 4, so all groups fit in one int.
    /// </summary>
    public const int RWCAP_POS_SEQUENTIAL_FROM_BOF = 1;
    public const int RWCAP_POS_BLOCK_MULTIPLE = 4;
    public const int RWCAP_POS_RANDOM = 8;
    public const int RWCAP_POS_SUPPL_ONLY_WITHIN_FILE = 16;
    public const int RWCAP_SIZE_WHOLE_FILE = 256;
    public const int RWCAP_SIZE_FIXED_BLOCKS_WITH_TAIL = 512;
    public const int RWCAP_SIZE_FIXED_BLOCKS_NO_TAIL = 1024;
    public const int RWCAP_SIZE_ANY = 2048;
    public const int RWCAP_WRITE_APPEND_ONLY = 2;
    public const int RWCAP_WRITE_SUPPL_NOT_BEYOND_EOF = 32;
    public const int RWCAP_WRITE_TRUNCATES_FILE = 4096;
    public const int RWCAP_WRITE_KEEPS_FILESIZE = 8192;
    public const int RWCAP_WRITE_NOT_BEYOND_EOF = 16384;
    /// <summary>
    /// Resize capabilities are bits 1 through 32 and can be ORed together.
    /// </summary>
    public const int RSZCAP_GROW_TO_ANY = 1;
    public const int RSZCAP_SHRINK_TO_ANY = 2;
    public const int RSZCAP_GROW_TO_BLOCK_MULTIPLE = 4;
    public const int RSZCAP_SHRINK_TO_BLOCK_MULTIPLE = 8;
    public const int RSZCAP_TRUNCATE_ON_OPEN = 16;
    public const int RSZCAP_TRUNCATE_AT_ZERO = 32;
    /// <summary>
    /// Success is 0, and every other result is 128 or above.
    /// </summary>
    public const int RWRESULT_SUCCESS = 0;
    public const int RWRESULT_PARTIAL = 128;
    public const int RWRESULT_RANGE_BEYOND_EOF = 129;
    public const int RWRESULT_FILE_MODIFIED_EXTERNALLY = 130;
    public const int RWRESULT_FILE_MODIFIED_LOCALLY = 131;
    public const int RWRESULT_FAILURE = 141;
    public const int RWRESULT_FILE_FAILURE = 142;
    public const int RWRESULT_PERMANENT_FAILURE = 143;
    /// <summary>
    /// ACCESS4 values are bits 1 through 32 and can be ORed into a single access mask.
    /// </summary>
    public const int ACCESS4_READ = 1;
    public const int ACCESS4_LOOKUP = 2;
    public const int ACCESS4_MODIFY = 4;
    public const int ACCESS4_EXTEND = 8;
    public const int ACCESS4_DELETE = 16;
    public const int ACCESS4_EXECUTE = 32;
    /// <summary>
    /// Create mode (0 or 1) and create guard (0 to 2) are exclusive value sets.
    /// </summary>
    public const int OPEN4_NOCREATE = 0;
    public const int OPEN4_CREATE = 1;
    public const int UNCHECKED4 = 0;
    public const int GUARDED4 = 1;
    public const int EXCLUSIVE4 = 2;
    /// <summary>
    /// SHARE_ACCESS_BOTH and SHARE_DENY_BOTH (both 3) equal the OR of their read and write entries;
    /// DENY_NONE is 0.
    /// </summary>
    public const int OPEN4_SHARE_ACCESS_READ = 1;
    public const int OPEN4_SHARE_ACCESS_WRITE = 2;
    public const int OPEN4_SHARE_ACCESS_BOTH = 3;
    public const int OPEN4_SHARE_DENY_NONE = 0;
    public const int OPEN4_SHARE_DENY_READ = 1;
    public const int OPEN4_SHARE_DENY_WRITE = 2;
    public const int OPEN4_SHARE_DENY_BOTH = 3;
    /// <summary>
    /// Lock types are the exclusive values 1 to 4.
    /// </summary>
    public const int READ_LT = 1;
    public const int WRITE_LT = 2;
    public const int READW_LT = 3;
    public const int WRITEW_LT = 4;
    /// <summary>
    /// Stability levels run 0 to 2 as exclusive values.
    /// </summary>
    public const int UNSTABLE4 = 0;
    public const int DATA_SYNC4 = 1;
    public const int FILE_SYNC4 = 2;
    /// <summary>
    /// NFS4_OK is 0. The error codes fall in two ranges: small numbers from 1 to 69, and numbers
    /// from 10003 upward.
    /// </summary>
    public const int NFS4_OK = 0;
    public const int NFS4ERR_ACCESS = 13;
    public const int NFS4ERR_ADMIN_REVOKED = 10047;
    public const int NFS4ERR_ATTRNOTSUPP = 10032;
    public const int NFS4ERR_BADCHAR = 10040;
    public const int NFS4ERR_BADNAME = 10041;
    public const int NFS4ERR_BADOWNER = 10039;
    public const int NFS4ERR_BADTYPE = 10007;
    public const int NFS4ERR_BAD_COOKIE = 10003;
    public const int NFS4ERR_BAD_RANGE = 10042;
    public const int NFS4ERR_DEADLOCK = 10045;
    public const int NFS4ERR_DELAY = 10008;
    public const int NFS4ERR_DENIED = 10010;
    public const int NFS4ERR_DQUOT = 69;
    public const int NFS4ERR_EXIST = 17;
    public const int NFS4ERR_EXPIRED = 10011;
    public const int NFS4ERR_FBIG = 27;
    public const int NFS4ERR_FILE_OPEN = 10046;
    public const int NFS4ERR_GRACE = 10013;
    public const int NFS4ERR_INVAL = 22;
    public const int NFS4ERR_IO = 5;
    public const int NFS4ERR_ISDIR = 21;
    public const int NFS4ERR_LEASE_MOVED = 10031;
    public const int NFS4ERR_LOCKED = 10012;
    public const int NFS4ERR_LOCKS_HELD = 10037;
    public const int NFS4ERR_LOCK_NOTSUPP = 10043;
    public const int NFS4ERR_LOCK_RANGE = 10028;
    public const int NFS4ERR_MLINK = 31;
    public const int NFS4ERR_NAMETOOLONG = 63;
    public const int NFS4ERR_NOENT = 2;
    public const int NFS4ERR_NOSPC = 28;
    public const int NFS4ERR_NOTDIR = 20;
    public const int NFS4ERR_NOTEMPTY = 66;
    public const int NFS4ERR_NOTSUPP = 10004;
    public const int NFS4ERR_NO_GRACE = 10033;
    public const int NFS4ERR_OPENMODE = 10038;
    public const int NFS4ERR_PERM = 1;
    public const int NFS4ERR_RECLAIM_BAD = 10034;
    public const int NFS4ERR_RECLAIM_CONFLICT = 10035;
    public const int NFS4ERR_ROFS = 30;
    public const int NFS4ERR_SERVERFAULT = 10006;
    public const int NFS4ERR_SHARE_DENIED = 10015;
    public const int NFS4ERR_SYMLINK = 10029;
    public const int NFS4ERR_TOOSMALL = 10005;
    public const int NFS4ERR_XDEV = 18;
  }

  /// <summary>
  /// Serializable with a custom field, so both the serialization constructor and GetObjectData must
  /// keep using the key "code".
  /// </summary>
  [global::System.Serializable]
  public class TorbeLorException : System.SystemException
  {
    /// <summary>
    /// Runs the field initializer (-1) first, then overwrites code with the stored value. If "code"
    /// is absent, GetValue throws SerializationException.
    /// </summary>
    protected TorbeLorException(global::System.Runtime.Serialization.SerializationInfo si, global::System.Runtime.Serialization.StreamingContext sc) : base(si, sc)
    {
      this.code = (int)si.GetValue("code", typeof(int));
    }

    private int code = -1;

    /// <summary>
    /// Base data is written first, then "code", the same key the protected constructor reads.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("code", this.code);
    }
        /// <summary>
        /// Walks InnerException past every FuseException. A FuseException wrapping an IOException
        /// yields the IOException; a lone FuseException yields null.
        /// </summary>
        private static System.Exception GetOriginalException(System.Exception e)
        {
            while (e != null && e is CbfsInterop.FuseException)
                e = e.InnerException;
            return e;
        }
        /// <summary>
        /// With no arguments, code stays -1 and Source is left at its default.
        /// </summary>
        public TorbeLorException() { }
        public TorbeLorException(string msg) : this(msg, null, "") { }
		public TorbeLorException(string msg, string ctl) : this(msg, null, ctl) { }
        /// <summary>
        /// Chains with a null inner exception, so the main constructor leaves code at -1 and this
        /// body then sets the given value.
        /// </summary>
        public TorbeLorException(int code, string msg) : this(msg, null, "")
        {
            this.code = code;
        }
		public TorbeLorException(int code, string msg, string ctl) : this(msg, null, ctl)
		{
            this.code = code;
		}
        /// <summary>
        /// The message comes from FuseException.GetMessage, and the main constructor takes the code
        /// from the same object.
        /// </summary>
        internal TorbeLorException(CbfsInterop.FuseException e) : this(e.GetMessage(), e, "") { }
        internal TorbeLorException(CbfsInterop.FuseException e, string ctl) : this(e.GetMessage(), e, ctl) { }
        public TorbeLorException(string msg, System.Exception e) : this(msg, e, "") { }
        /// <summary>
        /// Because the inner exception is unwrapped, the direct InnerException is never a
        /// FuseException. The code is read only from the outermost e; any other exception leaves it
        /// at -1. Source gets ctl, which is an empty string from the shorter overloads.
        /// </summary>
        public TorbeLorException(string msg, System.Exception e, string ctl) : base(msg, GetOriginalException(e))
        {
            if (e != null && e is CbfsInterop.FuseException)
                this.code = ((CbfsInterop.FuseException)e).GetCode();
			Source = ctl;
        }
        /// <summary>
        /// -1 means no code was supplied or found.
        /// </summary>
        public int Code { get { return code; } }
  }
  // EventArg classes for all events.
  public class FUSEAccessEventArgs : EventArgs
  {
    /// <summary>
    /// Read-only to handlers; the raising code fills the internal fields behind these properties.
    /// </summary>
    public string Path {
      get {
        return _Path;
      }
    }
    public int Mask {
      get {
        return _Mask;
      }
    }
    /// <summary>
    /// Result is the value a handler writes back. A new object starts at 0, but a pooled one keeps
    /// whatever its last use stored.
    /// </summary>
    public int Result {
      get {
        return _Result;
      }
      set {
        _Result = value;
      }
    }
    /// <summary>
    /// Internal only, so handlers cannot see it.
    /// </summary>
    internal string Charset;
    internal string _Path;
    internal int _Mask;
    internal int _Result;
  }
  /// <summary>
  /// Bounded LIFO pool that lets FUSEAccessEventArgs objects be reused across events instead of
  /// allocated per call.
  /// </summary>
  internal class FUSEAccessEventArgsPool
  {
    /// <summary>
    /// Serves as both the stack of spare objects and the lock object.
    /// </summary>
    ArrayList items;
    // maximum number of items to be maintained in the pool.
    private int maxPoolItems = 4;
    public FUSEAccessEventArgsPool()
    {
      // The initializer's 4 is always replaced; on 4 processors the cap is 8.
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    /// <summary>
    /// Pops the most recently returned object; when the list is empty, a new one is allocated
    /// outside the lock.
    /// </summary>
    public FUSEAccessEventArgs Take()
    {
      lock (items) {
        if (items.Count > 0) {
          FUSEAccessEventArgs x = (FUSEAccessEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return x;
        }
      }
      return new FUSEAccessEventArgs();
    }
    /// <summary>
    /// Objects past the cap are dropped for the garbage collector. Fields are not reset, and the
    /// list does not check for duplicates, so each object must be returned once.
    /// </summary>
    public void Return(FUSEAccessEventArgs obj)
    {
      lock (items) {
        if (items.Count < maxPoolItems) {
          items.Add(obj);
        }
      }
    }
  }
  /// <summary>
  /// Carries a mode-change request; FileContext is IntPtr.Zero on a newly made object.
  /// </summary>
  public class FUSEChmodEventArgs : EventArgs
  {
    public string Path {
      get {
        return _Path;
      }
    }
    public IntPtr FileContext {
      get {
        return _FileContext;
      }
    }
    public int Mode {
      get {
        return _Mode;
      }
    }
    public int Result {
      get {
        return _Result;
      }
      set {
        _Result = value;
      }
    }
    internal string Charset;
    internal string _Path;
    internal IntPtr _FileContext = IntPtr.Zero;
    internal int _Mode;
    internal int _Result;
  }
  /// <summary>
  /// Same bounded LIFO pattern as the access pool, sized at twice the processor count.
  /// </summary>
  internal class FUSEChmodEventArgsPool
  {
    ArrayList items;
    // maximum number of items to be maintained in the pool.
    private int maxPoolItems = 4;
    public FUSEChmodEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    public FUSEChmodEventArgs Take()
    {
      lock (items) {
        if (items.Count > 0) {
          FUSEChmodEventArgs x = (FUSEChmodEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return x;
        }
      }
      return new FUSEChmodEventArgs();
    }
    public void Return(FUSEChmodEventArgs obj)
    {
      lock (items) {
        if (items.Count < maxPoolItems) {
          items.Add(obj);
        }
      }
    }
  }
  /// <summary>
  /// Carries an owner change as the numeric Uid and Gid plus the file's path and context.
  /// </summary>
  public class FUSEChownEventArgs : EventArgs
  {
    public string Path {
      get {
        return _Path;
      }
    }
    public IntPtr FileContext {
      get {
        return _FileContext;
      }
    }
    public int Uid {
      get {
        return _Uid;
      }
    }
    public int Gid {
      get {
        return _Gid;
      }
    }
    public int Result {
      get {
        return _Result;
      }
      set {
        _Result = value;
      }
    }
    internal string Charset;
    internal string _Path;
    internal IntPtr _FileContext = IntPtr.Zero;
    internal int _Uid;
    internal int _Gid;
    internal int _Result;
  }
  /// <summary>
  /// Pool for chown arguments; Take allocates when empty, and Return drops objects beyond the cap.
  /// </summary>
  internal class FUSEChownEventArgsPool
  {
    ArrayList items;
    // maximum number of items to be maintained in the pool.
    private int maxPoolItems = 4;
    public FUSEChownEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    public FUSEChownEventArgs Take()
    {
      lock (items) {
        if (items.Count > 0) {
          FUSEChownEventArgs x = (FUSEChownEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return x;
        }
      }
      return new FUSEChownEventArgs();
    }
    public void Return(FUSEChownEventArgs obj)
    {
      lock (items) {
        if (items.Count < maxPoolItems) {
          items.Add(obj);
        }
      }
    }
  }
  /// <summary>
  /// Describes a copy between two files, so path, context and offset come in In and Out pairs, with
  /// one shared Size and Flags.
  /// </summary>
  public class FUSECopyFileRangeEventArgs : EventArgs
  {
    public string PathIn {
      get {
        return _PathIn;
      }
    }
    public IntPtr FileContextIn {
      get {
        return _FileContextIn;
      }
    }
    public long OffsetIn {
      get {
        return _OffsetIn;
      }
    }
    public string PathOut {
      get {
        return _PathOut;
      }
    }
    public IntPtr FileContextOut {
      get {
        return _FileContextOut;
      }
    }
    public long OffsetOut {
      get {
        return _OffsetOut;
      }
    }
    public long Size {
      get {
        return _Size;
      }
    }
    public int Flags {
      get {
        return _Flags;
      }
    }
    public int Result {
      get {
        return _Result;
      }
      set {
        _Result = value;
      }
    }
    internal string Charset;
    internal string _PathIn;
    internal IntPtr _FileContextIn = IntPtr.Zero;
    internal long _OffsetIn;
    internal string _PathOut;
    internal IntPtr _FileContextOut = IntPtr.Zero;
    internal long _OffsetOut;
    internal long _Size;
    internal int _Flags;
    internal int _Result;
  }
  /// <summary>
  /// Pool for copy-range arguments; all six path, context and offset fields must be set again after
  /// Take, because reuse keeps the old ones.
  /// </summary>
  internal class FUSECopyFileRangeEventArgsPool
  {
    ArrayList items;
    // maximum number of items to be maintained in the pool.
    private int maxPoolItems = 4;
    public FUSECopyFileRangeEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    public FUSECopyFileRangeEventArgs Take()
    {
      lock (items) {
        if (items.Count > 0) {
          FUSECopyFileRangeEventArgs x = (FUSECopyFileRangeEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return x;
        }
      }
      return new FUSECopyFileRangeEventArgs();
    }
    public void Return(FUSECopyFileRangeEventArgs obj)
    {
      lock (items) {
        if (items.Count < maxPoolItems) {
          items.Add(obj);
        }
      }
    }
  }
  /// <summary>
  /// Unlike most argument classes here, FileContext is settable, so a create handler can hand a
  /// context value back to the caller.
  /// </summary>
  public class FUSECreateEventArgs : EventArgs
  {
    public string Path {
      get {
        return _Path;
      }
    }
    public int Mode {
      get {
        return _Mode;
      }
    }
    /// <summary>
    /// Starts as IntPtr.Zero; a handler that never sets it leaves zero in place.
    /// </summary>
    public IntPtr FileContext {
      get {
        return _FileContext;
      }
      set {
        _FileContext = value;
      }
    }
    public int Result {
      get {
        return _Result;
      }
      set {
        _Result = value;
      }
    }
    internal string Charset;
    internal string _Path;
    internal int _Mode;
    internal IntPtr _FileContext = IntPtr.Zero;
    internal int _Result;
  }
  /// <summary>
  /// Pool for create arguments; a reused object may still hold the FileContext a previous handler
  /// set.
  /// </summary>
  internal class FUSECreateEventArgsPool
  {
    ArrayList items;
    // maximum number of items to be maintained in the pool.
    private int maxPoolItems = 4;
    public FUSECreateEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    public FUSECreateEventArgs Take()
    {
      lock (items) {
        if (items.Count > 0) {
          FUSECreateEventArgs x = (FUSECreateEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return x;
        }
      }
      return new FUSECreateEventArgs();
    }
    public void Return(FUSECreateEventArgs obj)
    {
      lock (items) {
        if (items.Count < maxPoolItems) {
          items.Add(obj);
        }
      }
    }
  }
  /// <summary>
  /// Has no public data and no Result; only the internal Charset is stored.
  /// </summary>
  public class FUSEDestroyEventArgs : EventArgs
  {
    internal string Charset;
  }
  /// <summary>
  /// Pool for destroy arguments; the capped stack is the same as in the other pools.
  /// </summary>
  internal class FUSEDestroyEventArgsPool
  {
    ArrayList items;
    // maximum number of items to be maintained in the pool.
    private int maxPoolItems = 4;
    public FUSEDestroyEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    public FUSEDestroyEventArgs Take()
    {
      lock (items) {
        if (items.Count > 0) {
          FUSEDestroyEventArgs x = (FUSEDestroyEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return x;
        }
      }
      return new FUSEDestroyEventArgs();
    }
    public void Return(FUSEDestroyEventArgs obj)
    {
      lock (items) {
        if (items.Count < maxPoolItems) {
          items.Add(obj);
        }
      }
    }
  }
  /// <summary>
  /// Reports an error code and text, with no Result for a handler to set.
  /// </summary>
  public class FUSEErrorEventArgs : EventArgs
  {
    public int ErrorCode {
      get {
        return _ErrorCode;
      }
    }
    public string Description {
      get {
        return _Description;
      }
    }
    internal string Charset;
    internal int _ErrorCode;
    internal string _Description;
  }
  /// <summary>
  /// Pool for error arguments; objects past the cap are discarded on Return.
  /// </summary>
  internal class FUSEErrorEventArgsPool
  {
    ArrayList items;
    // maximum number of items to be maintained in the pool.
    private int maxPoolItems = 4;
    public FUSEErrorEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    public FUSEErrorEventArgs Take()
    {
      lock (items) {
        if (items.Count > 0) {
          FUSEErrorEventArgs x = (FUSEErrorEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return x;
        }
      }
      return new FUSEErrorEventArgs();
    }
    public void Return(FUSEErrorEventArgs obj)
    {
      lock (items) {
        if (items.Count < maxPoolItems) {
          items.Add(obj);
        }
      }
    }
  }
  /// <summary>
  /// Carries an allocation request over a byte range given by Offset and Length, plus a Mode value.
  /// </summary>
  public class FUSEFAllocateEventArgs : EventArgs
  {
    public string Path {
      get {
        return _Path;
      }
    }
    public IntPtr FileContext {
      get {
        return _FileContext;
      }
    }
    public int Mode {
      get {
        return _Mode;
      }
    }
    public long Offset {
      get {
        return _Offset;
      }
    }
    public long Length {
      get {
        return _Length;
      }
    }
    public int Result {
      get {
        return _Result;
      }
      set {
        _Result = value;
      }
    }
    internal string Charset;
    internal string _Path;
    internal IntPtr _FileContext = IntPtr.Zero;
    internal int _Mode;
    internal long _Offset;
    internal long _Length;
    internal int _Result;
  }
  /// <summary>
  /// Pool for allocation arguments, capped at twice the processor count.
  /// </summary>
  internal class FUSEFAllocateEventArgsPool
  {
    ArrayList items;
    // maximum number of items to be maintained in the pool.
    private int maxPoolItems = 4;
    public FUSEFAllocateEventArgsPool()
    {
      maxPoolItems = System.Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }
    public FUSEFAllocateEventArgs Take()
    {
      lock (items) {
        if (items.Count > 0) {
          FUSEFAllocateEventArgs x = (FUSEFAllocateEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return x;
        }
      }
      return new FUSEFAllocateEventArgs();
    }
    /// <summary>
    /// Adds the object back only while below the cap, without clearing Offset, Length or Result.
    /// </summary>
    public void Return(FUSEFAllocateEventArgs obj)
    {
      lock (items) {
        if (items.Count < maxPoolItems) {
          items.Add(obj);
        }
      }
    }
  }
}

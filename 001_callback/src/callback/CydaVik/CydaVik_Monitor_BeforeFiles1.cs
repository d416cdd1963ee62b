/*
 * Holds the event arguments for file-system notifications, plus object pools that recycle them.
 * Each argument class keeps its data in internal fields, which code elsewhere in the assembly
 * fills. Handlers see those values through get-only properties, except ResultCode, which they can
 * set to answer back. Every class except the set-file-size one has a sealed pool beside it. The
 * pool's Take hands out the most recently returned instance under a lock, or creates a new one
 * when the pool is empty. Return keeps an instance only while fewer than twice the processor count
 * are stored; the pools clear no fields, so the code filling a taken object decides what is
 * overwritten.
 */
using System;
using System.Collections;
#pragma warning disable 1591

namespace callback.CydaVik {
  #region CbmonitorNotifyFsctlEventArgs

  /// <summary>
  /// Describes one file-system control notification: the file name, the control code, and the
  /// native input and output buffers given as raw addresses. Each buffer has a length and a
  /// valid-byte count. Outside the assembly every property except ResultCode is read-only, so a
  /// handler can inspect the request but can change only the result it hands back.
  /// </summary>
  public class CbmonitorNotifyFsctlEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal int _FsControlCode = 0;
    /// <summary>
    /// The buffers are IntPtr addresses of unmanaged memory, not managed arrays. Reading or writing
    /// them needs Marshal or unsafe code, and the matching length field is the only bound this
    /// class carries.
    /// </summary>
    internal IntPtr _InBuffer = IntPtr.Zero;
    internal int _InBufferLength = 0;
    /// <summary>
    /// The length and valid-byte fields are stored independently; nothing in this class keeps the
    /// valid count at or below the length, or checks either one against the pointer.
    /// </summary>
    internal int _InBufferValidBytes = 0;
    internal IntPtr _OutBuffer = IntPtr.Zero;
    internal int _OutBufferLength = 0;
    internal int _OutBufferValidBytes = 0;
    /// <summary>
    /// Status is filled by the assembly and can only be read here. ResultCode below is the
    /// separate, writable value a handler sets.
    /// </summary>
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public int FsControlCode {
      get {
        return _FsControlCode;
      }
    }
    
    public IntPtr InBuffer {
      get {
        return _InBuffer;
      }
    }
    
    public int InBufferLength {
      get {
        return _InBufferLength;
      }
    }
    
    public int InBufferValidBytes {
      get {
        return _InBufferValidBytes;
      }
    }
    
    public IntPtr OutBuffer {
      get {
        return _OutBuffer;
      }
    }
    
    public int OutBufferLength {
      get {
        return _OutBufferLength;
      }
    }
    
    public int OutBufferValidBytes {
      get {
        return _OutBufferValidBytes;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    /// <summary>
    /// This is the only property with a public setter, so it is the one channel from the handler
    /// back to the code that raised the event. It starts at 0 on a new object, but on a pooled
    /// object it keeps whatever was last stored unless the filler resets it.
    /// </summary>
    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Recycles the argument objects so a new one need not be allocated for every notification. Take
/// and Return are both guarded by the same lock, so any thread may call them.
/// </summary>
sealed class CbmonitorNotifyFsctlEventArgsPool {
	ArrayList items;
	/// <summary>
	/// The initial 4 never takes effect after construction, because the only constructor always
	/// replaces it.
	/// </summary>
	int maxPoolItems = 4;
	public CbmonitorNotifyFsctlEventArgsPool() {
		// The cap scales with the machine: with 8 logical processors, maxPoolItems is 16, so at
		// most 16 idle objects are kept and any further returns are left to the garbage collector.
		maxPoolItems = Environment.ProcessorCount * 2;
		// Pre-sizing the list to the cap means adding up to the limit never forces it to grow.
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyFsctlEventArgs Take() {
		// The lock is taken on the private list itself, so only Take and Return contend for it.
		// Checking the count and removing the item inside one lock stops two threads from taking
		// the same last element.
		lock(items) {
			if (items.Count > 0) {
				// Taking from the end makes the pool last-in-first-out: RemoveAt on the final
				// index shifts no elements, and the most recently returned instance is reused
				// first.
				CbmonitorNotifyFsctlEventArgs res = (CbmonitorNotifyFsctlEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			// An empty pool never blocks or fails; it allocates a fresh object whose fields hold
			// their declared defaults.
			return new CbmonitorNotifyFsctlEventArgs();
		}
	}
	/// <summary>
	/// A returned object is stored as it is, with every field still holding its last values, and
	/// nothing checks that it came from Take.
	/// </summary>
	public void Return(CbmonitorNotifyFsctlEventArgs obj) {
		lock(items) {
			// When the pool already holds maxPoolItems objects, the argument is dropped without
			// error. ArrayList accepts null and duplicates, so a null passed here would later come
			// out of Take as null. An instance returned twice could be handed to two callers at
			// once.
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifyGetFileSecurityEventArgs

  /// <summary>
  /// Carries a security query for one file: an integer selecting which security parts are wanted, a
  /// native descriptor address, and that buffer's length. Only ResultCode can be set by a handler.
  /// </summary>
  public class CbmonitorNotifyGetFileSecurityEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal int _SecurityInformation = 0;
    /// <summary>
    /// SecurityDescriptor is an unmanaged address paired with Length; the class does not check that
    /// the address is non-zero when Length is positive.
    /// </summary>
    internal IntPtr _SecurityDescriptor = IntPtr.Zero;
    internal int _Length = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public int SecurityInformation {
      get {
        return _SecurityInformation;
      }
    }
    
    public IntPtr SecurityDescriptor {
      get {
        return _SecurityDescriptor;
      }
    }
    
    public int Length {
      get {
        return _Length;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Follows the same last-in-first-out, capped scheme as the control-code pool above, for
/// security-query arguments.
/// </summary>
sealed class CbmonitorNotifyGetFileSecurityEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifyGetFileSecurityEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyGetFileSecurityEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifyGetFileSecurityEventArgs res = (CbmonitorNotifyGetFileSecurityEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifyGetFileSecurityEventArgs();
		}
	}
	public void Return(CbmonitorNotifyGetFileSecurityEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifyGetFileSizesEventArgs

  /// <summary>
  /// Reports two 64-bit sizes for a file, so values above 2 GB fit without truncation. Like the
  /// other classes, it exposes them read-only and lets the handler set only ResultCode.
  /// </summary>
  public class CbmonitorNotifyGetFileSizesEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal long _Size = 0;
    internal long _AllocationSize = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public long Size {
      get {
        return _Size;
      }
    }
    
    public long AllocationSize {
      get {
        return _AllocationSize;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for size-query arguments; Take reuses the newest stored instance or allocates, and Return
/// discards the object once the cap is reached.
/// </summary>
sealed class CbmonitorNotifyGetFileSizesEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifyGetFileSizesEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyGetFileSizesEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifyGetFileSizesEventArgs res = (CbmonitorNotifyGetFileSizesEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifyGetFileSizesEventArgs();
		}
	}
	public void Return(CbmonitorNotifyGetFileSizesEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifyGetReparsePointEventArgs

  /// <summary>
  /// The smallest argument class here: it carries only the file name, the status and the writable
  /// result, with no buffer for reparse data.
  /// </summary>
  public class CbmonitorNotifyGetReparsePointEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for reparse-point arguments. Since the object has only four fields, a reused instance
/// differs from a fresh one only in those fields.
/// </summary>
sealed class CbmonitorNotifyGetReparsePointEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifyGetReparsePointEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyGetReparsePointEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifyGetReparsePointEventArgs res = (CbmonitorNotifyGetReparsePointEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifyGetReparsePointEventArgs();
		}
	}
	public void Return(CbmonitorNotifyGetReparsePointEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifyIoctlEventArgs

  /// <summary>
  /// Has the same layout as the file-system control class, but the code is stored as IoControlCode.
  /// The two pairs of native buffers each have their own capacity and valid-byte counts.
  /// </summary>
  public class CbmonitorNotifyIoctlEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal int _IoControlCode = 0;
    internal IntPtr _InBuffer = IntPtr.Zero;
    internal int _InBufferLength = 0;
    internal int _InBufferValidBytes = 0;
    internal IntPtr _OutBuffer = IntPtr.Zero;
    internal int _OutBufferLength = 0;
    internal int _OutBufferValidBytes = 0;
    internal int _Status = 0;
    /// <summary>
    /// As in the other classes, ResultCode starts at 0 and Status is readable only; a reused
    /// instance carries both values from its previous use until they are overwritten.
    /// </summary>
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public int IoControlCode {
      get {
        return _IoControlCode;
      }
    }
    
    public IntPtr InBuffer {
      get {
        return _InBuffer;
      }
    }
    
    public int InBufferLength {
      get {
        return _InBufferLength;
      }
    }
    
    public int InBufferValidBytes {
      get {
        return _InBufferValidBytes;
      }
    }
    
    public IntPtr OutBuffer {
      get {
        return _OutBuffer;
      }
    }
    
    public int OutBufferLength {
      get {
        return _OutBufferLength;
      }
    }
    
    public int OutBufferValidBytes {
      get {
        return _OutBufferValidBytes;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for device I/O control arguments, built like the others: the cap is twice the processor
/// count, taking removes from the end, and all list access happens under the list lock.
/// </summary>
sealed class CbmonitorNotifyIoctlEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifyIoctlEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyIoctlEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifyIoctlEventArgs res = (CbmonitorNotifyIoctlEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifyIoctlEventArgs();
		}
	}
	public void Return(CbmonitorNotifyIoctlEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifyLockEventArgs

  /// <summary>
  /// Describes a byte-range lock request. Offset, Length and Key are 64-bit values, and two flags
  /// record whether the call should fail at once rather than wait, and whether the lock is
  /// exclusive.
  /// </summary>
  public class CbmonitorNotifyLockEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal long _Offset = 0;
    internal long _Length = 0;
    internal long _Key = 0;
    /// <summary>
    /// Both flags default to false, so an object never filled describes a shared lock that may
    /// wait.
    /// </summary>
    internal bool _FailImmediately = false;
    internal bool _ExclusiveLock = false;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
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
    
    public long Key {
      get {
        return _Key;
      }
    }
    
    public bool FailImmediately {
      get {
        return _FailImmediately;
      }
    }
    
    public bool ExclusiveLock {
      get {
        return _ExclusiveLock;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for lock arguments; a taken instance may still hold the offset, length, key and flags from
/// an earlier request until the filler writes new ones.
/// </summary>
sealed class CbmonitorNotifyLockEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifyLockEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyLockEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifyLockEventArgs res = (CbmonitorNotifyLockEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifyLockEventArgs();
		}
	}
	public void Return(CbmonitorNotifyLockEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifyOpenFileEventArgs

  /// <summary>
  /// Carries an open or create request: the desired access, attributes, share mode, options and
  /// create disposition as raw integers, the attributes of the file if it already exists, and an
  /// optional native security descriptor with its length.
  /// </summary>
  public class CbmonitorNotifyOpenFileEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal int _ExistingAttributes = 0;
    internal int _DesiredAccess = 0;
    internal int _Attributes = 0;
    internal int _ShareMode = 0;
    internal int _Options = 0;
    internal int _CreateDisposition = 0;
    /// <summary>
    /// A zero address, the default, means no descriptor was filled in; Length then stays 0 unless
    /// the filler sets it.
    /// </summary>
    internal IntPtr _SecurityDescriptor = IntPtr.Zero;
    internal int _Length = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public int ExistingAttributes {
      get {
        return _ExistingAttributes;
      }
    }
    
    public int DesiredAccess {
      get {
        return _DesiredAccess;
      }
    }
    
    public int Attributes {
      get {
        return _Attributes;
      }
    }
    
    public int ShareMode {
      get {
        return _ShareMode;
      }
    }
    
    public int Options {
      get {
        return _Options;
      }
    }
    
    public int CreateDisposition {
      get {
        return _CreateDisposition;
      }
    }
    
    public IntPtr SecurityDescriptor {
      get {
        return _SecurityDescriptor;
      }
    }
    
    public int Length {
      get {
        return _Length;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for open-file arguments. It uses the same lock-protected list as the other pools, so
/// concurrent opens on different threads each receive a distinct instance.
/// </summary>
sealed class CbmonitorNotifyOpenFileEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifyOpenFileEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyOpenFileEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifyOpenFileEventArgs res = (CbmonitorNotifyOpenFileEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifyOpenFileEventArgs();
		}
	}
	public void Return(CbmonitorNotifyOpenFileEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifyQueryEaEventArgs

  /// <summary>
  /// Describes an extended-attribute query: an output buffer and its length, an optional native
  /// list of requested names with its length, a start index, and flags for returning a single entry
  /// or restarting the scan. LengthReturned is reported separately from BufferLength.
  /// </summary>
  public class CbmonitorNotifyQueryEaEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal IntPtr _Buffer = IntPtr.Zero;
    internal int _BufferLength = 0;
    internal bool _ReturnSingleEntry = false;
    /// <summary>
    /// EaList defaults to a zero address with EaListLength 0; the two are separate fields and
    /// nothing ties one to the other.
    /// </summary>
    internal IntPtr _EaList = IntPtr.Zero;
    internal int _EaListLength = 0;
    internal int _EaIndex = 0;
    internal bool _RestartScan = false;
    internal int _LengthReturned = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public IntPtr Buffer {
      get {
        return _Buffer;
      }
    }
    
    public int BufferLength {
      get {
        return _BufferLength;
      }
    }
    
    public bool ReturnSingleEntry {
      get {
        return _ReturnSingleEntry;
      }
    }
    
    public IntPtr EaList {
      get {
        return _EaList;
      }
    }
    
    public int EaListLength {
      get {
        return _EaListLength;
      }
    }
    
    public int EaIndex {
      get {
        return _EaIndex;
      }
    }
    
    public bool RestartScan {
      get {
        return _RestartScan;
      }
    }
    
    public int LengthReturned {
      get {
        return _LengthReturned;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for extended-attribute query arguments; Return drops the object once the stored count
/// reaches the processor-based cap.
/// </summary>
sealed class CbmonitorNotifyQueryEaEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifyQueryEaEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyQueryEaEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifyQueryEaEventArgs res = (CbmonitorNotifyQueryEaEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifyQueryEaEventArgs();
		}
	}
	public void Return(CbmonitorNotifyQueryEaEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifyQueryFileInfoEventArgs

  /// <summary>
  /// Carries a file-information query: an integer information class, a native buffer, its capacity,
  /// and a valid-byte count kept independently of that capacity.
  /// </summary>
  public class CbmonitorNotifyQueryFileInfoEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal int _FileInformationClass = 0;
    internal IntPtr _Buffer = IntPtr.Zero;
    internal int _BufferLength = 0;
    internal int _ValidBytes = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public int FileInformationClass {
      get {
        return _FileInformationClass;
      }
    }
    
    public IntPtr Buffer {
      get {
        return _Buffer;
      }
    }
    
    public int BufferLength {
      get {
        return _BufferLength;
      }
    }
    
    public int ValidBytes {
      get {
        return _ValidBytes;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for information-query arguments, run the same last-in-first-out way under the list lock.
/// </summary>
sealed class CbmonitorNotifyQueryFileInfoEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifyQueryFileInfoEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyQueryFileInfoEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifyQueryFileInfoEventArgs res = (CbmonitorNotifyQueryFileInfoEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifyQueryFileInfoEventArgs();
		}
	}
	public void Return(CbmonitorNotifyQueryFileInfoEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifyReadFileEventArgs

  /// <summary>
  /// Describes a read at a 64-bit position with a 32-bit requested count. It also stores a
  /// direction value and the number of bytes actually read, which may differ from BytesToRead.
  /// </summary>
  public class CbmonitorNotifyReadFileEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal long _Position = 0;
    internal int _BytesToRead = 0;
    internal int _Direction = 0;
    internal int _BytesRead = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public long Position {
      get {
        return _Position;
      }
    }
    
    public int BytesToRead {
      get {
        return _BytesToRead;
      }
    }
    
    public int Direction {
      get {
        return _Direction;
      }
    }
    
    public int BytesRead {
      get {
        return _BytesRead;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for read arguments. Objects beyond the cap are not kept, so bursts of reads larger than
/// twice the processor count fall back to normal allocation.
/// </summary>
sealed class CbmonitorNotifyReadFileEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifyReadFileEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyReadFileEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifyReadFileEventArgs res = (CbmonitorNotifyReadFileEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifyReadFileEventArgs();
		}
	}
	public void Return(CbmonitorNotifyReadFileEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifyRenameOrMoveFileEventArgs

  /// <summary>
  /// Carries both the old and the new path of a rename or move; both default to null on a fresh
  /// object.
  /// </summary>
  public class CbmonitorNotifyRenameOrMoveFileEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal string _NewFileName = null;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public string NewFileName {
      get {
        return _NewFileName;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for rename arguments; a reused instance keeps both name strings from its last use until
/// they are overwritten.
/// </summary>
sealed class CbmonitorNotifyRenameOrMoveFileEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifyRenameOrMoveFileEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifyRenameOrMoveFileEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifyRenameOrMoveFileEventArgs res = (CbmonitorNotifyRenameOrMoveFileEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifyRenameOrMoveFileEventArgs();
		}
	}
	public void Return(CbmonitorNotifyRenameOrMoveFileEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifySetAllocationSizeEventArgs

  /// <summary>
  /// Carries one 64-bit allocation size for a file, with the usual status and writable result.
  /// </summary>
  public class CbmonitorNotifySetAllocationSizeEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal long _AllocationSize = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public long AllocationSize {
      get {
        return _AllocationSize;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for allocation-size arguments, with the same cap and last-in-first-out order as the rest.
/// </summary>
sealed class CbmonitorNotifySetAllocationSizeEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifySetAllocationSizeEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifySetAllocationSizeEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifySetAllocationSizeEventArgs res = (CbmonitorNotifySetAllocationSizeEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifySetAllocationSizeEventArgs();
		}
	}
	public void Return(CbmonitorNotifySetAllocationSizeEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifySetEaEventArgs

  /// <summary>
  /// Describes an extended-attribute write as a native buffer address with its length.
  /// </summary>
  public class CbmonitorNotifySetEaEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal IntPtr _Buffer = IntPtr.Zero;
    internal int _BufferLength = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public IntPtr Buffer {
      get {
        return _Buffer;
      }
    }
    
    public int BufferLength {
      get {
        return _BufferLength;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for extended-attribute write arguments; Take under the lock either pops the newest stored
/// object or allocates one.
/// </summary>
sealed class CbmonitorNotifySetEaEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifySetEaEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifySetEaEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifySetEaEventArgs res = (CbmonitorNotifySetEaEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifySetEaEventArgs();
		}
	}
	public void Return(CbmonitorNotifySetEaEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifySetFileAttributesEventArgs

  /// <summary>
  /// Carries the four timestamps and the attribute bits for a set-attributes request.
  /// </summary>
  public class CbmonitorNotifySetFileAttributesEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    /// <summary>
    /// Each time defaults to DateTime.FromFileTimeUtc(0): the zero point of Windows file time, with
    /// Kind set to Utc, rather than DateTime.MinValue. Code comparing a time with DateTime.MinValue
    /// will not see an unset default as equal.
    /// </summary>
    internal DateTime _CreationTime = DateTime.FromFileTimeUtc(0);
    internal DateTime _LastAccessTime = DateTime.FromFileTimeUtc(0);
    internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc(0);
    internal DateTime _ChangeTime = DateTime.FromFileTimeUtc(0);
    internal int _Attributes = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public DateTime CreationTime {
      get {
        return _CreationTime;
      }
    }
    
    public DateTime LastAccessTime {
      get {
        return _LastAccessTime;
      }
    }
    
    public DateTime LastWriteTime {
      get {
        return _LastWriteTime;
      }
    }
    
    public DateTime ChangeTime {
      get {
        return _ChangeTime;
      }
    }
    
    public int Attributes {
      get {
        return _Attributes;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for attribute-setting arguments; stored DateTime values are not reset to the file-time zero
/// when an instance is reused.
/// </summary>
sealed class CbmonitorNotifySetFileAttributesEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifySetFileAttributesEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifySetFileAttributesEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifySetFileAttributesEventArgs res = (CbmonitorNotifySetFileAttributesEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifySetFileAttributesEventArgs();
		}
	}
	public void Return(CbmonitorNotifySetFileAttributesEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifySetFileInfoEventArgs

  /// <summary>
  /// Mirrors the information-query class for a set request: an integer information class, a native
  /// buffer, its capacity and a separate valid-byte count.
  /// </summary>
  public class CbmonitorNotifySetFileInfoEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal int _FileInformationClass = 0;
    internal IntPtr _Buffer = IntPtr.Zero;
    internal int _BufferLength = 0;
    internal int _ValidBytes = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public int FileInformationClass {
      get {
        return _FileInformationClass;
      }
    }
    
    public IntPtr Buffer {
      get {
        return _Buffer;
      }
    }
    
    public int BufferLength {
      get {
        return _BufferLength;
      }
    }
    
    public int ValidBytes {
      get {
        return _ValidBytes;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for set-information arguments, built like every other pool in this file.
/// </summary>
sealed class CbmonitorNotifySetFileInfoEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifySetFileInfoEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifySetFileInfoEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifySetFileInfoEventArgs res = (CbmonitorNotifySetFileInfoEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifySetFileInfoEventArgs();
		}
	}
	public void Return(CbmonitorNotifySetFileInfoEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifySetFileSecurityEventArgs

  /// <summary>
  /// Carries a security update for one file: which security parts to change, a native descriptor
  /// address, and its length.
  /// </summary>
  public class CbmonitorNotifySetFileSecurityEventArgs : EventArgs {
    internal string Charset = null;
    internal string _FileName = null;
    internal int _SecurityInformation = 0;
    internal IntPtr _SecurityDescriptor = IntPtr.Zero;
    internal int _Length = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public int SecurityInformation {
      get {
        return _SecurityInformation;
      }
    }
    
    public IntPtr SecurityDescriptor {
      get {
        return _SecurityDescriptor;
      }
    }
    
    public int Length {
      get {
        return _Length;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }

/// <summary>
/// Pool for security-update arguments; the lock on the items list serializes every Take and Return.
/// </summary>
sealed class CbmonitorNotifySetFileSecurityEventArgsPool {
	ArrayList items;
	int maxPoolItems = 4;
	public CbmonitorNotifySetFileSecurityEventArgsPool() {
		maxPoolItems = Environment.ProcessorCount * 2;
		items = new ArrayList(maxPoolItems);
	}
	public CbmonitorNotifySetFileSecurityEventArgs Take() {
		lock(items) {
			if (items.Count > 0) {
				CbmonitorNotifySetFileSecurityEventArgs res = (CbmonitorNotifySetFileSecurityEventArgs) items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return res;
			}
			return new CbmonitorNotifySetFileSecurityEventArgs();
		}
	}
	public void Return(CbmonitorNotifySetFileSecurityEventArgs obj) {
		lock(items) {
			if (items.Count < maxPoolItems) items.Add(obj);
		}
	}
}
  #endregion
  #region CbmonitorNotifySetFileSizeEventArgs

  /// <summary>
  /// Carries a new 64-bit end-of-file size for a file, together with the status and the writable
  /// result. No pool class for it appears alongside it here.
  /// </summary>
  public class CbmonitorNotifySetFileSizeEventArgs : EventArgs {
    internal static char[] CharData;
    internal string Charset = null;
    internal string _FileName = null;
    internal long _Size = 0;
    internal int _Status = 0;
    internal int _ResultCode = 0;

    public string FileName {
      get {
        return _FileName;
      }
    }
    
    public long Size {
      get {
        return _Size;
      }
    }
    
    public int Status {
      get {
        return _Status;
      }
    }

    public int ResultCode {
      get {
        return _ResultCode;
      }
      set {
        _ResultCode = value;
      }
    }

  }
  #endregion
}
#pragma warning restore 1591

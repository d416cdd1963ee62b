/*
 * Holds the inputs and outputs of one directory-enumeration callback and pools instances for
 * reuse. The directory name, mask, case sensitivity, restart flag, requested info and handle info
 * are read-only and are filled through their internal backing fields. The handler writes back
 * whether an entry was found, plus that entry's names, times, sizes, id, attributes, reparse tag,
 * EA size and result code. The three context pointers are settable, so a handler can keep its own
 * state across calls.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSEnumerateDirectoryEventArgs : System.EventArgs {
		internal string Charset;

		internal string _DirectoryName;
		public string DirectoryName {
			get {
				return _DirectoryName;
			}
		}

		internal string _Mask;
		public string Mask {
			get {
				return _Mask;
			}
		}

		internal bool _CaseSensitive;
		public bool CaseSensitive {
			get {
				return _CaseSensitive;
			}
		}

		internal bool _Restart;
		public bool Restart {
			get {
				return _Restart;
			}
		}

		internal int _RequestedInfo;
		public int RequestedInfo {
			get {
				return _RequestedInfo;
			}
		}

		internal bool _FileFound;
		public bool FileFound {
			get {
				return _FileFound;
			}
			set {
				_FileFound = value;
			}
		}

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
			}
			set {
				_FileName = value;
			}
		}

		internal string _ShortFileName;
		public string ShortFileName {
			get {
				return _ShortFileName;
			}
			set {
				_ShortFileName = value;
			}
		}

		/// <summary>
		/// All four time fields default to file time zero, the smallest value
		/// DateTime.ToFileTimeUtc accepts, whereas default(DateTime) lies before that point and
		/// would be rejected by it.
		/// </summary>
		internal DateTime _CreationTime = DateTime.FromFileTimeUtc(0);
		public DateTime CreationTime {
			get {
				return _CreationTime;
			}
			set {
				_CreationTime = value;
			}
		}

		internal DateTime _LastAccessTime = DateTime.FromFileTimeUtc(0);
		public DateTime LastAccessTime {
			get {
				return _LastAccessTime;
			}
			set {
				_LastAccessTime = value;
			}
		}

		internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc(0);
		public DateTime LastWriteTime {
			get {
				return _LastWriteTime;
			}
			set {
				_LastWriteTime = value;
			}
		}

		internal DateTime _ChangeTime = DateTime.FromFileTimeUtc(0);
		public DateTime ChangeTime {
			get {
				return _ChangeTime;
			}
			set {
				_ChangeTime = value;
			}
		}

		internal long _Size;
		public long Size {
			get {
				return _Size;
			}
			set {
				_Size = value;
			}
		}

		internal long _AllocationSize;
		public long AllocationSize {
			get {
				return _AllocationSize;
			}
			set {
				_AllocationSize = value;
			}
		}

		internal long _FileId;
		public long FileId {
			get {
				return _FileId;
			}
			set {
				_FileId = value;
			}
		}

		internal long _Attributes;
		public long Attributes {
			get {
				return _Attributes;
			}
			set {
				_Attributes = value;
			}
		}

		internal long _ReparseTag;
		public long ReparseTag {
			get {
				return _ReparseTag;
			}
			set {
				_ReparseTag = value;
			}
		}

		internal int _EaSize;
		public int EaSize {
			get {
				return _EaSize;
			}
			set {
				_EaSize = value;
			}
		}

		internal long _HandleInfo;
		public long HandleInfo {
			get {
				return _HandleInfo;
			}
		}

		/// <summary>
		/// Context pointers start at IntPtr.Zero and, unlike the request fields above, have public
		/// setters, so a handler can store its own state here.
		/// </summary>
		internal IntPtr _DirectoryContext = IntPtr.Zero;
		public IntPtr DirectoryContext {
			get {
				return _DirectoryContext;
			}
			set {
				_DirectoryContext = value;
			}
		}

		internal IntPtr _HandleContext = IntPtr.Zero;
		public IntPtr HandleContext {
			get {
				return _HandleContext;
			}
			set {
				_HandleContext = value;
			}
		}

		internal IntPtr _EnumerationContext = IntPtr.Zero;
		public IntPtr EnumerationContext {
			get {
				return _EnumerationContext;
			}
			set {
				_EnumerationContext = value;
			}
		}

		internal int _ResultCode;
		public int ResultCode {
			get {
				return _ResultCode;
			}
			set {
				_ResultCode = value;
			}
		}
	}

	internal class CBFSEnumerateDirectoryEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSEnumerateDirectoryEventArgsPool() {
			// The initial value 4 is always replaced here. With 8 logical processors the pool
			// keeps at most 16 idle objects, and the ArrayList is sized to that cap, so the count
			// guard in Return keeps it from ever growing.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		/// <summary>
		/// Pops the last stored object under the lock, so two concurrent callers never receive the
		/// same instance; an empty pool falls back to a fresh object with default field values.
		/// </summary>
		public CBFSEnumerateDirectoryEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSEnumerateDirectoryEventArgs obj = (CBFSEnumerateDirectoryEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSEnumerateDirectoryEventArgs();
			}
			}
		}
		/// <summary>
		/// An object returned when the pool already holds maxPoolItems entries is not kept and is
		/// left to the garbage collector. No fields are reset, so a later Take sees the values left
		/// from the object's last use.
		/// </summary>
		public void Return(CBFSEnumerateDirectoryEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

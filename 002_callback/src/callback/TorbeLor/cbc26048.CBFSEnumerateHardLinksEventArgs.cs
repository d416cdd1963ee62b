/*
 * Carries one step of a hard-link enumeration: the file name and handle info are read-only. The
 * handler reports whether a link was found and, if so, its name and parent id, and it may set the
 * file, handle and enumeration contexts plus a result code. The enumeration context has a setter
 * here, so a handler can store its own state between calls.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSEnumerateHardLinksEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
			}
		}

		internal bool _LinkFound;
		public bool LinkFound {
			get {
				return _LinkFound;
			}
			set {
				_LinkFound = value;
			}
		}

		internal string _LinkName;
		public string LinkName {
			get {
				return _LinkName;
			}
			set {
				_LinkName = value;
			}
		}

		internal long _ParentId;
		public long ParentId {
			get {
				return _ParentId;
			}
			set {
				_ParentId = value;
			}
		}

		internal long _HandleInfo;
		public long HandleInfo {
			get {
				return _HandleInfo;
			}
		}

		internal IntPtr _FileContext = IntPtr.Zero;
		public IntPtr FileContext {
			get {
				return _FileContext;
			}
			set {
				_FileContext = value;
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
}

/*
 * Carries one create-file callback. The file name, requested access, attributes, share mode, NT
 * create disposition, NT desired access, file info and handle info are all read-only to the
 * handler. The handler may set Isolated, attach its own file and handle context pointers, and
 * report a result code. A lock-guarded pool reuses these objects instead of allocating one per
 * callback.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSCreateFileEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
			}
		}

		internal int _DesiredAccess;
		public int DesiredAccess {
			get {
				return _DesiredAccess;
			}
		}

		internal int _Attributes;
		public int Attributes {
			get {
				return _Attributes;
			}
		}

		internal int _ShareMode;
		public int ShareMode {
			get {
				return _ShareMode;
			}
		}

		internal int _NTCreateDisposition;
		public int NTCreateDisposition {
			get {
				return _NTCreateDisposition;
			}
		}

		internal int _NTDesiredAccess;
		public int NTDesiredAccess {
			get {
				return _NTDesiredAccess;
			}
		}

		internal long _FileInfo;
		public long FileInfo {
			get {
				return _FileInfo;
			}
		}

		internal long _HandleInfo;
		public long HandleInfo {
			get {
				return _HandleInfo;
			}
		}

		internal bool _Isolated;
		public bool Isolated {
			get {
				return _Isolated;
			}
			set {
				_Isolated = value;
			}
		}

		/// <summary>
		/// Both contexts start at IntPtr.Zero, so a newly allocated object carries no handler
		/// state. Nothing in Take or Return clears them, however, so a reused object still holds
		/// whatever was stored before.
		/// </summary>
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

	internal class CBFSCreateFileEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSCreateFileEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSCreateFileEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSCreateFileEventArgs obj = (CBFSCreateFileEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSCreateFileEventArgs();
			}
			}
		}
		public void Return(CBFSCreateFileEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

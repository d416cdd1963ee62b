/*
 * Describes a close-file callback. The file name, the pending-deletion flag and the handle info
 * are read-only, the file and handle contexts are settable, and a result code flows back.
 * Instances come from, and go back to, a bounded pool guarded by a lock on its list.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSCloseFileEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
			}
		}

		internal bool _PendingDeletion;
		public bool PendingDeletion {
			get {
				return _PendingDeletion;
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

	internal class CBFSCloseFileEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSCloseFileEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		/// <summary>
		/// Reuse is last-in first-out: the most recently returned object is handed out first, and
		/// Take does not clear its fields.
		/// </summary>
		public CBFSCloseFileEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSCloseFileEventArgs obj = (CBFSCloseFileEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSCloseFileEventArgs();
			}
			}
		}
		public void Return(CBFSCloseFileEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

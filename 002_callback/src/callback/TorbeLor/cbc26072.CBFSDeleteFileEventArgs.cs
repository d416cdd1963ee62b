/*
 * Carries a delete-file callback: the file name and the PosixDeletion flag are read-only, the file
 * context can be replaced, and a result code is returned. Unlike the close and cleanup arguments,
 * it has no handle context or handle info. Objects are reused through a capped, locked pool.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSDeleteFileEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
			}
		}

		internal bool _PosixDeletion;
		public bool PosixDeletion {
			get {
				return _PosixDeletion;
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

	internal class CBFSDeleteFileEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		/// <summary>
		/// Twice the processor count, for example 12 on a 6-processor machine.
		/// </summary>
		public CBFSDeleteFileEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSDeleteFileEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSDeleteFileEventArgs obj = (CBFSDeleteFileEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSDeleteFileEventArgs();
			}
			}
		}
		public void Return(CBFSDeleteFileEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

/*
 * Carries a delete-reparse-point request. The file name, a pointer to the reparse data, that
 * data's length and the handle info are read-only, while the handler can set the file and handle
 * contexts and the result code. A lock-guarded pool recycles the objects.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSDeleteReparsePointEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
			}
		}

		/// <summary>
		/// ReparseBuffer is a raw pointer whose byte count is ReparseBufferLength; it starts at
		/// IntPtr.Zero with length 0. The managed side only stores the pointer, so reading the data
		/// needs Marshal calls that stay within that length.
		/// </summary>
		internal IntPtr _ReparseBuffer = IntPtr.Zero;
		public IntPtr ReparseBuffer {
			get {
				return _ReparseBuffer;
			}
		}

		internal int _ReparseBufferLength;
		public int ReparseBufferLength {
			get {
				return _ReparseBufferLength;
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

	internal class CBFSDeleteReparsePointEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSDeleteReparsePointEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSDeleteReparsePointEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSDeleteReparsePointEventArgs obj = (CBFSDeleteReparsePointEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSDeleteReparsePointEventArgs();
			}
			}
		}
		public void Return(CBFSDeleteReparsePointEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

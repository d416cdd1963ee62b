/*
 * Carries a cleanup-file callback: the file name and handle info are read-only, the file and
 * handle contexts are settable, and the handler reports a result code. Instances are recycled
 * through a pool that holds, under a lock, at most twice the processor count of idle objects.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSCleanupFileEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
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

	internal class CBFSCleanupFileEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSCleanupFileEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		/// <summary>
		/// Taking from the end of the list keeps RemoveAt cheap, because ArrayList shifts no
		/// elements when the last item is removed.
		/// </summary>
		public CBFSCleanupFileEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSCleanupFileEventArgs obj = (CBFSCleanupFileEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSCleanupFileEventArgs();
			}
			}
		}
		public void Return(CBFSCleanupFileEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

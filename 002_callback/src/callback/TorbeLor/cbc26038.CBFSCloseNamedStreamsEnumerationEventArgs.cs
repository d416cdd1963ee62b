/*
 * Passes a closing named-streams enumeration to the handler: the file name, handle info and
 * enumeration context are read-only, the file and handle contexts are settable, and the result
 * code flows back. A pool bounded by twice the processor count reuses these objects last-in
 * first-out under a lock, so Take and Return can be called from several threads.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSCloseNamedStreamsEnumerationEventArgs : System.EventArgs {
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

		internal IntPtr _EnumerationContext = IntPtr.Zero;
		public IntPtr EnumerationContext {
			get {
				return _EnumerationContext;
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

	internal class CBFSCloseNamedStreamsEnumerationEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSCloseNamedStreamsEnumerationEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSCloseNamedStreamsEnumerationEventArgs Take() {
			// An empty pool is not an error: Take then allocates a new object, so a caller always
			// receives an instance.
			lock (items) {
			if (items.Count > 0) {
				CBFSCloseNamedStreamsEnumerationEventArgs obj = (CBFSCloseNamedStreamsEnumerationEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSCloseNamedStreamsEnumerationEventArgs();
			}
			}
		}
		public void Return(CBFSCloseNamedStreamsEnumerationEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

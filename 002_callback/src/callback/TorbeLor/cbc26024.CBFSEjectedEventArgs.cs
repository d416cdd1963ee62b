/*
 * Carries the result code of an eject notification and recycles these argument objects through a
 * small locked last-in first-out pool: Take reuses the most recently returned object or allocates
 * a new one, and Return keeps an object only while the pool is below its cap.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSEjectedEventArgs : System.EventArgs {
		internal string Charset;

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

	internal class CBFSEjectedEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSEjectedEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSEjectedEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSEjectedEventArgs obj = (CBFSEjectedEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSEjectedEventArgs();
			}
			}
		}
		public void Return(CBFSEjectedEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

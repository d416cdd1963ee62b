/*
 * Hands a handler the name of the file whose object id is to be deleted and takes back a result
 * code. Argument objects are reused through a pool that keeps at most twice the processor count of
 * idle instances, handed out and returned last-in first-out under a lock.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSDeleteObjectIdEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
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

	internal class CBFSDeleteObjectIdEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSDeleteObjectIdEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSDeleteObjectIdEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSDeleteObjectIdEventArgs obj = (CBFSDeleteObjectIdEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSDeleteObjectIdEventArgs();
			}
			}
		}
		public void Return(CBFSDeleteObjectIdEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

/*
 * Holds the ErrorCode and Description of one error notification as read-only values filled in by
 * the component. A pool lends and takes back these objects under a lock.
 */
using System;

namespace callback.TorbeLor {
	public class CBCacheErrorEventArgs : System.EventArgs {
		internal string Charset;

		internal int _ErrorCode;

		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}

		internal string _Description;

		public string Description {
			get {
				return _Description;
			}
		}

		public CBCacheErrorEventArgs() {
		}
	}

	internal class CBCacheErrorEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBCacheErrorEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Neither Take nor Return clears fields, so a reused instance still shows the previous
		/// error until the component overwrites it.
		/// </summary>
		public CBCacheErrorEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CBCacheErrorEventArgs result = (CBCacheErrorEventArgs) items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CBCacheErrorEventArgs();
				}
			}
		}

		public void Return(CBCacheErrorEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

/*
 * Holds one log entry, a Level and a Message that the component sets and handlers only read. These
 * objects are pooled so repeated log events can reuse them.
 */
using System;

namespace callback.TorbeLor {
	public class CBCacheLogEventArgs : System.EventArgs {
		internal string Charset;

		internal int _Level;

		public int Level {
			get {
				return _Level;
			}
		}

		internal string _Message;

		public string Message {
			get {
				return _Message;
			}
		}

		public CBCacheLogEventArgs() {
		}
	}

	internal class CBCacheLogEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		/// <summary>
		/// Capacity is preallocated to the cap and Return never adds past it, so the list never
		/// grows: on 2 processors it holds at most 4 items.
		/// </summary>
		public CBCacheLogEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CBCacheLogEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CBCacheLogEventArgs result = (CBCacheLogEventArgs) items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CBCacheLogEventArgs();
				}
			}
		}

		public void Return(CBCacheLogEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

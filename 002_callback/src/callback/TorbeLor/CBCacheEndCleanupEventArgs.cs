/*
 * Defines the end-of-cleanup notification, which carries no public data, and a locked LIFO pool
 * that reuses its instances up to twice the processor count.
 */
using System;

namespace callback.TorbeLor {
	public class CBCacheEndCleanupEventArgs : System.EventArgs {
		internal string Charset;

		public CBCacheEndCleanupEventArgs() {
		}
	}

	internal class CBCacheEndCleanupEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBCacheEndCleanupEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CBCacheEndCleanupEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CBCacheEndCleanupEventArgs result = (CBCacheEndCleanupEventArgs) items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CBCacheEndCleanupEventArgs();
				}
			}
		}

		/// <summary>
		/// When the pool already holds maxPoolItems instances, the returned one is dropped and left
		/// to garbage collection.
		/// </summary>
		public void Return(CBCacheEndCleanupEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

/*
 * Defines the start-of-cleanup notification, which exposes no public data, and a pool that stacks
 * unused instances for reuse.
 */
using System;

namespace callback.TorbeLor {
	public class CBCacheStartCleanupEventArgs : System.EventArgs {
		internal string Charset;

		public CBCacheStartCleanupEventArgs() {
		}
	}

	internal class CBCacheStartCleanupEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBCacheStartCleanupEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// The lock covers both the Count check and the removal, so a concurrent Take cannot pop
		/// the last item between them.
		/// </summary>
		public CBCacheStartCleanupEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CBCacheStartCleanupEventArgs result = (CBCacheStartCleanupEventArgs) items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CBCacheStartCleanupEventArgs();
				}
			}
		}

		public void Return(CBCacheStartCleanupEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

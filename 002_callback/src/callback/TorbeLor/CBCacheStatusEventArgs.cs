/*
 * Snapshots cache state for a status notification: CacheSize, TotalData, UnflushedData,
 * UnflushedFiles, CurrentOperation and CurrentFileId. All are read-only to handlers and set
 * through internal fields. A bounded, locked stack of spare instances lets status events reuse
 * objects instead of allocating each time.
 */
using System;

namespace callback.TorbeLor {
	public class CBCacheStatusEventArgs : System.EventArgs {
		internal string Charset;

		internal long _CacheSize;

		public long CacheSize {
			get {
				return _CacheSize;
			}
		}

		internal long _TotalData;

		public long TotalData {
			get {
				return _TotalData;
			}
		}

		internal long _UnflushedData;

		public long UnflushedData {
			get {
				return _UnflushedData;
			}
		}

		internal int _UnflushedFiles;

		public int UnflushedFiles {
			get {
				return _UnflushedFiles;
			}
		}

		internal int _CurrentOperation;

		public int CurrentOperation {
			get {
				return _CurrentOperation;
			}
		}

		/// <summary>
		/// Null on a fresh instance. On a reused one it keeps its old value until the component
		/// assigns it.
		/// </summary>
		internal string _CurrentFileId;

		public string CurrentFileId {
			get {
				return _CurrentFileId;
			}
		}

		public CBCacheStatusEventArgs() {
		}
	}

	internal class CBCacheStatusEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBCacheStatusEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// An empty pool is not an error: Take then returns a new instance.
		/// </summary>
		public CBCacheStatusEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CBCacheStatusEventArgs result = (CBCacheStatusEventArgs) items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CBCacheStatusEventArgs();
				}
			}
		}

		public void Return(CBCacheStatusEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

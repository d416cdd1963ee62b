/*
 * Carries per-file data for one before-flush notification and recycles these argument objects
 * through a small locked pool. The component fills the internal fields. Handlers read FileId,
 * FileContext and LastUseTime through getters and may write PostponeTime, the only settable value.
 * Take hands out a pooled or new instance, and Return puts it back unless the pool is full.
 */
using System;

namespace callback.TorbeLor {
	public class CBCacheBeforeFlushEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileId;

		public string FileId {
			get {
				return _FileId;
			}
		}

		internal IntPtr _FileContext = IntPtr.Zero;

		public IntPtr FileContext {
			get {
				return _FileContext;
			}
		}

		/// <summary>
		/// Defaults to file time zero converted to UTC, not DateTime.MinValue.
		/// </summary>
		internal DateTime _LastUseTime = DateTime.FromFileTimeUtc(0);

		public DateTime LastUseTime {
			get {
				return _LastUseTime;
			}
		}

		internal int _PostponeTime;

		public int PostponeTime {
			get {
				return _PostponeTime;
			}
			set {
				_PostponeTime = value;
			}
		}

		public CBCacheBeforeFlushEventArgs() {
		}
	}

	internal class CBCacheBeforeFlushEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBCacheBeforeFlushEventArgsPool() {
			// Replaces the initial 4: with 8 processors the pool holds at most 16 idle instances.
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CBCacheBeforeFlushEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CBCacheBeforeFlushEventArgs result = (CBCacheBeforeFlushEventArgs) items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CBCacheBeforeFlushEventArgs();
				}
			}
		}

		public void Return(CBCacheBeforeFlushEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

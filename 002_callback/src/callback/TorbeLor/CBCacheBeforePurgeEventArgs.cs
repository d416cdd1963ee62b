/*
 * Carries the data of one before-purge notification and keeps spare argument objects in a bounded
 * pool for reuse. The component sets the internal fields. Handlers see FileId, FileContext and
 * LastUseTime read-only and may set PostponeTime. Take pops the most recently returned instance or
 * builds a new one, and Return stacks it back.
 */
using System;

namespace callback.TorbeLor {
	public class CBCacheBeforePurgeEventArgs : System.EventArgs {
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

		public CBCacheBeforePurgeEventArgs() {
		}
	}

	internal class CBCacheBeforePurgeEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBCacheBeforePurgeEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Popping from the end means no elements shift, and the lock keeps two threads from taking
		/// the same instance.
		/// </summary>
		public CBCacheBeforePurgeEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CBCacheBeforePurgeEventArgs result = (CBCacheBeforePurgeEventArgs) items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CBCacheBeforePurgeEventArgs();
				}
			}
		}

		public void Return(CBCacheBeforePurgeEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

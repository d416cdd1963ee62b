/*
 * Reports the progress of one operation as Operation, Current and Total, read-only to handlers.
 * Interrupt is the only value a handler can write back. Spare instances wait in a capped, locked
 * pool.
 */
using System;

namespace callback.TorbeLor {
	public class CBCacheProgressEventArgs : System.EventArgs {
		internal string Charset;

		internal int _Operation;

		public int Operation {
			get {
				return _Operation;
			}
		}

		internal long _Current;

		public long Current {
			get {
				return _Current;
			}
		}

		internal long _Total;

		public long Total {
			get {
				return _Total;
			}
		}

		/// <summary>
		/// Pooled instances are not reset, so Interrupt keeps whatever the last handler set unless
		/// the component assigns it before each raise.
		/// </summary>
		internal bool _Interrupt;

		public bool Interrupt {
			get {
				return _Interrupt;
			}
			set {
				_Interrupt = value;
			}
		}

		public CBCacheProgressEventArgs() {
		}
	}

	internal class CBCacheProgressEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBCacheProgressEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CBCacheProgressEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CBCacheProgressEventArgs result = (CBCacheProgressEventArgs) items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CBCacheProgressEventArgs();
				}
			}
		}

		/// <summary>
		/// Returning past the cap discards the object, and a later Take on an empty pool allocates
		/// a new one.
		/// </summary>
		public void Return(CBCacheProgressEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

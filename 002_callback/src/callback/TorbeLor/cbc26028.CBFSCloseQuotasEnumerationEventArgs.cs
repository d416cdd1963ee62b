/*
 * Passes the enumeration context of a closing quota enumeration read-only and takes back a result
 * code. Instances are reused through a pool that keeps at most twice the processor count of idle
 * objects.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSCloseQuotasEnumerationEventArgs : System.EventArgs {
		internal string Charset;

		internal IntPtr _EnumerationContext = IntPtr.Zero;
		public IntPtr EnumerationContext {
			get {
				return _EnumerationContext;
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

	internal class CBFSCloseQuotasEnumerationEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSCloseQuotasEnumerationEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSCloseQuotasEnumerationEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSCloseQuotasEnumerationEventArgs obj = (CBFSCloseQuotasEnumerationEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSCloseQuotasEnumerationEventArgs();
			}
			}
		}
		/// <summary>
		/// An object returned while the pool is full is simply not kept, so the pool never exceeds
		/// its cap even when more objects are returned than were taken.
		/// </summary>
		public void Return(CBFSCloseQuotasEnumerationEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

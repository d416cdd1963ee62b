/*
 * Holds the data for closing a hard-link enumeration. The file name, handle info and enumeration
 * context are read-only, while the handler can set the file and handle contexts and the result
 * code. The accompanying pool keeps up to twice the processor count of idle objects and reuses
 * them last-in first-out under a lock.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSCloseHardLinksEnumerationEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
			}
		}

		internal long _HandleInfo;
		public long HandleInfo {
			get {
				return _HandleInfo;
			}
		}

		internal IntPtr _FileContext = IntPtr.Zero;
		public IntPtr FileContext {
			get {
				return _FileContext;
			}
			set {
				_FileContext = value;
			}
		}

		internal IntPtr _HandleContext = IntPtr.Zero;
		public IntPtr HandleContext {
			get {
				return _HandleContext;
			}
			set {
				_HandleContext = value;
			}
		}

		/// <summary>
		/// Unlike the file and handle contexts, this context has no public setter, so only code
		/// with access to the internal field can change it.
		/// </summary>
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

	internal class CBFSCloseHardLinksEnumerationEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSCloseHardLinksEnumerationEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSCloseHardLinksEnumerationEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSCloseHardLinksEnumerationEventArgs obj = (CBFSCloseHardLinksEnumerationEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSCloseHardLinksEnumerationEventArgs();
			}
			}
		}
		public void Return(CBFSCloseHardLinksEnumerationEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

/*
 * Carries one close-directory-enumeration callback: the directory name and enumeration context are
 * read-only to the handler, the directory context can be replaced, and a result code is returned.
 * A capped, locked pool recycles the argument objects last-in first-out.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSCloseDirectoryEnumerationEventArgs : System.EventArgs {
		internal string Charset;

		internal string _DirectoryName;
		public string DirectoryName {
			get {
				return _DirectoryName;
			}
		}

		internal IntPtr _DirectoryContext = IntPtr.Zero;
		public IntPtr DirectoryContext {
			get {
				return _DirectoryContext;
			}
			set {
				_DirectoryContext = value;
			}
		}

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

	internal class CBFSCloseDirectoryEnumerationEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSCloseDirectoryEnumerationEventArgsPool() {
			// The cap is twice the processor count, so 4 processors give at most 8 idle objects;
			// the field's initial 4 is overwritten.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSCloseDirectoryEnumerationEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSCloseDirectoryEnumerationEventArgs obj = (CBFSCloseDirectoryEnumerationEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSCloseDirectoryEnumerationEventArgs();
			}
			}
		}
		public void Return(CBFSCloseDirectoryEnumerationEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

/*
 * Asks a handler whether a file may be deleted. The handler reads the file name and handle info,
 * may update the file and handle contexts, and answers through CanBeDeleted and the result code.
 * CanBeDeleted is a plain bool that is false on a newly allocated object, and objects are reused
 * through a capped, locked list.
 */
using System;

namespace callback.TorbeLor {
	public class CBFSCanFileBeDeletedEventArgs : System.EventArgs {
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

		internal bool _CanBeDeleted;
		public bool CanBeDeleted {
			get {
				return _CanBeDeleted;
			}
			set {
				_CanBeDeleted = value;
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

	internal class CBFSCanFileBeDeletedEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSCanFileBeDeletedEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSCanFileBeDeletedEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSCanFileBeDeletedEventArgs obj = (CBFSCanFileBeDeletedEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSCanFileBeDeletedEventArgs();
			}
			}
		}
		/// <summary>
		/// With 2 processors the cap is 4, so a fifth object returned while four are already idle
		/// is discarded.
		/// </summary>
		public void Return(CBFSCanFileBeDeletedEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

/*
 * Exposes one ECP entry to a handler: the file name, a GUID as a byte array, a pointer to the
 * value with its length, and a user context, all read-only, plus a settable result code. Objects
 * are recycled through a capped, locked pool.
 */
using System;
using System.Runtime.InteropServices;

namespace callback.TorbeLor {
	public class CBFSECPEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileName;
		public string FileName {
			get {
				return _FileName;
			}
		}

		internal byte[] _Guid;
		/// <summary>
		/// The getter returns the stored array itself, so changing its bytes changes the field for
		/// every holder of this object.
		/// </summary>
		public byte[] Guid {
			get {
				return _Guid;
			}
		}

		internal IntPtr _ECPValue = IntPtr.Zero;
		public IntPtr ECPValue {
			get {
				return _ECPValue;
			}
		}

		internal int _Length;
		public int Length {
			get {
				return _Length;
			}
		}

		internal IntPtr _UserContext = IntPtr.Zero;
		public IntPtr UserContext {
			get {
				return _UserContext;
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

	internal class CBFSECPEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;
		public CBFSECPEventArgsPool() {
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}
		public CBFSECPEventArgs Take() {
			lock (items) {
			if (items.Count > 0) {
				CBFSECPEventArgs obj = (CBFSECPEventArgs)items[items.Count - 1];
				items.RemoveAt(items.Count - 1);
				return obj;
			} else {
				return new CBFSECPEventArgs();
			}
			}
		}
		public void Return(CBFSECPEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

/*
 * Describes one read request against a cached file. The component sets FileId, Size, Position,
 * Flags, a raw Buffer pointer with BytesToRead, and the FileContext handle. The handler reports
 * back through BytesRead and ResultCode, the only settable fields. Spare instances are kept in a
 * locked pool capped at twice the processor count.
 */
using System;

namespace callback.TorbeLor {
	public class CBCacheReadDataEventArgs : System.EventArgs {
		internal string Charset;

		internal string _FileId;

		public string FileId {
			get {
				return _FileId;
			}
		}

		internal long _Size;

		public long Size {
			get {
				return _Size;
			}
		}

		internal long _Position;

		public long Position {
			get {
				return _Position;
			}
		}

		internal int _Flags;

		public int Flags {
			get {
				return _Flags;
			}
		}

		/// <summary>
		/// An unmanaged address exposed as IntPtr, starting as IntPtr.Zero on a fresh instance.
		/// </summary>
		internal IntPtr _Buffer = IntPtr.Zero;

		public IntPtr Buffer {
			get {
				return _Buffer;
			}
		}

		internal int _BytesToRead;

		public int BytesToRead {
			get {
				return _BytesToRead;
			}
		}

		/// <summary>
		/// A pooled instance keeps BytesRead and ResultCode from its last use, since nothing here
		/// clears them.
		/// </summary>
		internal int _BytesRead;

		public int BytesRead {
			get {
				return _BytesRead;
			}
			set {
				_BytesRead = value;
			}
		}

		internal IntPtr _FileContext = IntPtr.Zero;

		public IntPtr FileContext {
			get {
				return _FileContext;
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

		public CBCacheReadDataEventArgs() {
		}
	}

	internal class CBCacheReadDataEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBCacheReadDataEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CBCacheReadDataEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CBCacheReadDataEventArgs result = (CBCacheReadDataEventArgs) items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CBCacheReadDataEventArgs();
				}
			}
		}

		public void Return(CBCacheReadDataEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

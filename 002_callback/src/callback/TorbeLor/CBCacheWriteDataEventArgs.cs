/*
 * Describes one write request against a cached file, mirroring the read arguments. The component
 * sets FileId, Size, Position, Flags, Buffer, BytesToWrite and FileContext, and the handler
 * answers through BytesWritten and ResultCode. A pool capped at twice the processor count recycles
 * instances. Take pops the last returned one or allocates a new one, and Return drops an instance
 * once the cap is reached.
 */
using System;

namespace callback.TorbeLor {
	public class CBCacheWriteDataEventArgs : System.EventArgs {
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
		/// The getter returns the pointer value itself, not a copy of the bytes it addresses.
		/// </summary>
		internal IntPtr _Buffer = IntPtr.Zero;

		public IntPtr Buffer {
			get {
				return _Buffer;
			}
		}

		internal int _BytesToWrite;

		public int BytesToWrite {
			get {
				return _BytesToWrite;
			}
		}

		internal int _BytesWritten;

		public int BytesWritten {
			get {
				return _BytesWritten;
			}
			set {
				_BytesWritten = value;
			}
		}

		internal IntPtr _FileContext = IntPtr.Zero;

		public IntPtr FileContext {
			get {
				return _FileContext;
			}
		}

		/// <summary>
		/// Not reset between uses, so on a pooled instance ResultCode may still hold a value from
		/// an earlier write.
		/// </summary>
		internal int _ResultCode;

		public int ResultCode {
			get {
				return _ResultCode;
			}
			set {
				_ResultCode = value;
			}
		}

		public CBCacheWriteDataEventArgs() {
		}
	}

	internal class CBCacheWriteDataEventArgsPool {
		private System.Collections.ArrayList items;
		private int maxPoolItems = 4;

		public CBCacheWriteDataEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new System.Collections.ArrayList(maxPoolItems);
		}

		public CBCacheWriteDataEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CBCacheWriteDataEventArgs result = (CBCacheWriteDataEventArgs) items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CBCacheWriteDataEventArgs();
				}
			}
		}

		public void Return(CBCacheWriteDataEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) {
					items.Add(obj);
				}
			}
		}
	}
}

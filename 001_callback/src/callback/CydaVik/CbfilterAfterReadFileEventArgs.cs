using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterReadFile event of the CbFilter class.
/// </summary>
	public class CbfilterAfterReadFileEventArgs : EventArgs {
		internal string Charset = null;

		internal string _FileName = null;
		/// <summary>
		///	<para>The full NT path to the file.</para>
		/// </summary>
		public string FileName { 
			get {
				return _FileName;
			}
		}

		internal long _Position = 0;
		/// <summary>
		///	<para>The position in the file from which the data is read.</para>
		/// </summary>
		public long Position { 
			get {
				return _Position;
			}
		}

		internal IntPtr _Buffer = IntPtr.Zero;
		/// <summary>
		///	<para>A pointer to the memory block that holds the data read.</para>
		/// </summary>
		public IntPtr Buffer { 
			get {
				return _Buffer;
			}
		}

		internal int _BufferLength = 0;
		/// <summary>
		///	<para>The size of the memory block, in bytes, pointed to by Buffer.</para>
		/// </summary>
		public int BufferLength { 
			get {
				return _BufferLength;
			}
		}

		/// <summary>
		/// This can differ from BytesRead when less data was returned.
		/// </summary>
		internal int _BytesToRead = 0;
		/// <summary>
		///	<para>The number of bytes to read from the file, starting at Position.</para>
		/// </summary>
		public int BytesToRead { 
			get {
				return _BytesToRead;
			}
		}

		internal int _Reserved = 0;
		/// <summary>
		///	<para>Reserved.</para>
		/// </summary>
		public int Reserved { 
			get {
				return _Reserved;
			}
		}

		internal int _Direction = 0;
		/// <summary>
		///	<para>Indicates the direction of the request.</para>
		/// </summary>
		public int Direction { 
			get {
				return _Direction;
			}
		}

		/// <summary>
		/// Handlers set this; it must not exceed BufferLength. For example, reading 512 bytes at
		/// Position 4096 ends at byte 4607.
		/// </summary>
		internal int _BytesRead = 0;
		/// <summary>
		///	<para>Receives the length of data written to the Buffer memory block.</para>
		/// </summary>
		public int BytesRead { 
			get {
				return _BytesRead;
			}
			set {
				_BytesRead = value;
			}
		}

		internal int _Status = 0;
		/// <summary>
		///	<para>Contains the status reported to the driver on completion.</para>
		/// </summary>
		public int Status { 
			get {
				return _Status;
			}
			set {
				_Status = value;
			}
		}

		internal IntPtr _FileContext = IntPtr.Zero;
		/// <summary>
		///	<para>Specifies the file-specific context value assigned by the filter implementation.</para>
		/// </summary>
		public IntPtr FileContext { 
			get {
				return _FileContext;
			}
			set {
				_FileContext = value;
			}
		}

		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <summary>
		///	<para>Specifies the handle-specific context value assigned by the filter implementation.</para>
		/// </summary>
		public IntPtr HandleContext { 
			get {
				return _HandleContext;
			}
			set {
				_HandleContext = value;
			}
		}

		internal int _ResultCode = 0;
		/// <summary>
		///	<para>Tells the driver machinery how to complete the request.</para>
		///	</summary>
		public int ResultCode { 
			get {
				return _ResultCode;
			}
			set {
				_ResultCode = value;
			}
		}

	}
	internal sealed class CbfilterAfterReadFileEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterReadFileEventArgsPool() {
			// The pool size depends on the machine: 16 processors allow 32 idle objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// LIFO reuse under a lock; an empty pool creates a new instance.
		/// </summary>
		public CbfilterAfterReadFileEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterReadFileEventArgs result = (CbfilterAfterReadFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterReadFileEventArgs();
				}
			}
		}

		/// <summary>
		/// Overflow objects are left to the garbage collector. Old values persist in reused objects
		/// until they are reassigned.
		/// </summary>
		public void Return(CbfilterAfterReadFileEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

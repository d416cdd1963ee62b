using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterAfterWriteFileEventArgs type provides information for the callback event 'AfterWriteFile'.
	/// </summary>
	public class CbfilterAfterWriteFileEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

		/// <summary>
		///	Position: The position at which to write.
		/// </summary>
		public long Position { get { return _Position; } }
		internal long _Position = 0L;

		/// <summary>
		///	Buffer: The data that was written to the file.
		/// </summary>
		public IntPtr Buffer { get { return _Buffer; } }
		/// <summary>
		/// The data is reached through a raw pointer. Reads must stay within BufferLength bytes.
		/// </summary>
		internal IntPtr _Buffer = System.IntPtr.Zero;

		/// <summary>
		///	BufferLength: Length of the 'Buffer' buffer in bytes.
		/// </summary>
		public int BufferLength { get { return _BufferLength; } }
		internal int _BufferLength = 0;

		/// <summary>
		///	BytesToWrite: The number of bytes in Buffer that should be written.
		/// </summary>
		public int BytesToWrite { get { return _BytesToWrite; } }
		/// <summary>
		/// BytesToWrite is the requested amount, and BytesWritten is the amount actually written.
		/// The two can differ, for example 4096 requested and 1024 written.
		/// </summary>
		internal int _BytesToWrite = 0;

		/// <summary>
		///	Direction: The direction of the data exchange.
		/// </summary>
		public int Direction { get { return _Direction; } }
		internal int _Direction = 0;

		/// <summary>
		///	BytesWritten: The number of bytes that have been written to the file.
		/// </summary>
		public int BytesWritten { get { return _BytesWritten; } set { _BytesWritten = value; } }
		/// <summary>
		/// This is the only data-size field with a setter, so a handler can report a different
		/// written count.
		/// </summary>
		internal int _BytesWritten = 0;

		/// <summary>
		///	Status: The error/status code returned by the file system operation.
		/// </summary>
		public int Status { get { return _Status; } set { _Status = value; } }
		internal int _Status = 0;

		/// <summary>
		///	FileContext: User-assigned context information for the file. Used to maintain the file's state.
		/// </summary>
		public IntPtr FileContext { get { return _FileContext; } set { _FileContext = value; } }
		internal IntPtr _FileContext = System.IntPtr.Zero;

		/// <summary>
		///	HandleContext: User-assigned context information for the handle. Used to maintain the file handle's state.
		/// </summary>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = System.IntPtr.Zero;

		/// <summary>
		///	ResultCode: A return value from the event.
		/// </summary>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;
	}

	/// <summary>
	/// Bounded stack of reusable AfterWriteFile argument objects. A lock on the private list
	/// serializes all access.
	/// </summary>
	internal sealed class CbfilterAfterWriteFileEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always overwritten in the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterAfterWriteFileEventArgsPool()
		{
			// The cap is twice the processor count. For example, 8 processors allow 16 pooled
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterAfterWriteFileEventArgs Take()
		{
			lock (items)
			{
				// An empty pool allocates a new object rather than blocking.
				if (items.Count > 0)
				{
					// The most recently returned object is reused first, and taking from the end
					// avoids shifting.
					CbfilterAfterWriteFileEventArgs retObj = (CbfilterAfterWriteFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterAfterWriteFileEventArgs();
			}
		}

		public void Return(CbfilterAfterWriteFileEventArgs obj)
		{
			lock (items)
			{
				// Objects beyond the cap are left to the garbage collector. Pooled objects keep
				// their old buffer pointer and counts until new values are assigned.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

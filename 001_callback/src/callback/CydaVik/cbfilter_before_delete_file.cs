using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterBeforeDeleteFileEventArgs type provides information for the callback event 'BeforeDeleteFile'.
	/// </summary>
	public class CbfilterBeforeDeleteFileEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

		/// <summary>
		///	RequestType: The reason for the event.
		/// </summary>
		public int RequestType { get { return _RequestType; } }
		/// <summary>
		/// RequestType is read-only. It tells the handler why the event was raised.
		/// </summary>
		internal int _RequestType = 0;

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
	/// Bounded stack of reusable BeforeDeleteFile argument objects. A lock on the private list
	/// serializes Take and Return.
	/// </summary>
	internal sealed class CbfilterBeforeDeleteFileEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always overwritten in the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterBeforeDeleteFileEventArgsPool()
		{
			// The cap is twice the processor count. For example, 8 processors allow 16 pooled
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterBeforeDeleteFileEventArgs Take()
		{
			lock (items)
			{
				// An empty pool creates a new object rather than blocking.
				if (items.Count > 0)
				{
					// Last in, first out. Removing from the end shifts nothing.
					CbfilterBeforeDeleteFileEventArgs retObj = (CbfilterBeforeDeleteFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterBeforeDeleteFileEventArgs();
			}
		}

		public void Return(CbfilterBeforeDeleteFileEventArgs obj)
		{
			lock (items)
			{
				// When the pool is full, the object is dropped. Pooled objects keep their previous
				// field values.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

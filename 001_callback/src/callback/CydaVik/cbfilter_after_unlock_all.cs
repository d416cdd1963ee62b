using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterAfterUnlockAllEventArgs type provides information for the callback event 'AfterUnlockAll'.
	/// </summary>
	public class CbfilterAfterUnlockAllEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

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
	/// Bounded stack of reusable AfterUnlockAll argument objects. All access is serialized by a
	/// lock on the private list.
	/// </summary>
	internal sealed class CbfilterAfterUnlockAllEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always replaced by the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterAfterUnlockAllEventArgsPool()
		{
			// The cap is twice the processor count. For example, 2 processors keep at most 4
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterAfterUnlockAllEventArgs Take()
		{
			lock (items)
			{
				// An empty pool allocates a new object rather than waiting.
				if (items.Count > 0)
				{
					// Taking from the end gives last-in, first-out reuse and avoids shifting the
					// list.
					CbfilterAfterUnlockAllEventArgs retObj = (CbfilterAfterUnlockAllEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterAfterUnlockAllEventArgs();
			}
		}

		public void Return(CbfilterAfterUnlockAllEventArgs obj)
		{
			lock (items)
			{
				// When the pool is full, the object is discarded. Pooled objects are not cleared,
				// so earlier values remain.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

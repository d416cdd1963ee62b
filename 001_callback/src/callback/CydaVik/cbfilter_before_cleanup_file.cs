using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterBeforeCleanupFileEventArgs type provides information for the callback event 'BeforeCleanupFile'.
	/// </summary>
	public class CbfilterBeforeCleanupFileEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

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
	/// Bounded stack of reusable BeforeCleanupFile argument objects. A lock on the private list
	/// guards Take and Return.
	/// </summary>
	internal sealed class CbfilterBeforeCleanupFileEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always overwritten in the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterBeforeCleanupFileEventArgsPool()
		{
			// The cap is twice the processor count. For example, 8 processors allow 16 pooled
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterBeforeCleanupFileEventArgs Take()
		{
			lock (items)
			{
				// An empty pool yields a freshly allocated object.
				if (items.Count > 0)
				{
					// Last in, first out. Removing from the end shifts no elements.
					CbfilterBeforeCleanupFileEventArgs retObj = (CbfilterBeforeCleanupFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterBeforeCleanupFileEventArgs();
			}
		}

		public void Return(CbfilterBeforeCleanupFileEventArgs obj)
		{
			lock (items)
			{
				// A full pool discards the object. Take resets nothing, so the previous values
				// remain.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

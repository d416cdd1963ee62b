using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterBeforeCloseFileEventArgs type provides information for the callback event 'BeforeCloseFile'.
	/// </summary>
	public class CbfilterBeforeCloseFileEventArgs : EventArgs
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
	/// Bounded stack of reusable BeforeCloseFile argument objects. Every access locks the private
	/// list.
	/// </summary>
	internal sealed class CbfilterBeforeCloseFileEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always replaced by the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterBeforeCloseFileEventArgsPool()
		{
			// The cap is twice the processor count. For example, 2 processors keep at most 4
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterBeforeCloseFileEventArgs Take()
		{
			lock (items)
			{
				// If the pool is empty, a new object is allocated instead of waiting.
				if (items.Count > 0)
				{
					// The most recently returned object comes back first, taken from the end of
					// the list.
					CbfilterBeforeCloseFileEventArgs retObj = (CbfilterBeforeCloseFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterBeforeCloseFileEventArgs();
			}
		}

		public void Return(CbfilterBeforeCloseFileEventArgs obj)
		{
			lock (items)
			{
				// Objects above the cap are dropped. Pooled objects are not cleared, so old values
				// remain.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

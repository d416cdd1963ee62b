using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterBeforeDeleteReparsePointEventArgs type provides information for the callback event 'BeforeDeleteReparsePoint'.
	/// </summary>
	public class CbfilterBeforeDeleteReparsePointEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

		/// <summary>
		///	ReparseBuffer: contents of reparse point.
		/// </summary>
		public IntPtr ReparseBuffer { get { return _ReparseBuffer; } }
		/// <summary>
		/// The reparse contents are reached through a read-only raw pointer. Reads must stay within
		/// BufferLength bytes.
		/// </summary>
		internal IntPtr _ReparseBuffer = System.IntPtr.Zero;

		/// <summary>
		///	BufferLength: Length of the 'ReparseBuffer' buffer in bytes.
		/// </summary>
		public int BufferLength { get { return _BufferLength; } }
		internal int _BufferLength = 0;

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
		///	ProcessRequest: Prevent or allow the description request to be processed further.
		/// </summary>
		public bool ProcessRequest { get { return _ProcessRequest; } set { _ProcessRequest = value; } }
		/// <summary>
		/// A settable flag that defaults to false on a new object. It lets the handler allow or
		/// stop the deletion request.
		/// </summary>
		internal bool _ProcessRequest = false;

		/// <summary>
		///	ResultCode: A return value from the event.
		/// </summary>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;
	}

	/// <summary>
	/// Bounded stack of reusable BeforeDeleteReparsePoint argument objects. Every access locks the
	/// private list.
	/// </summary>
	internal sealed class CbfilterBeforeDeleteReparsePointEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always replaced by the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterBeforeDeleteReparsePointEventArgsPool()
		{
			// The cap is twice the processor count. For example, 6 processors keep at most 12
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterBeforeDeleteReparsePointEventArgs Take()
		{
			lock (items)
			{
				// An empty pool allocates a fresh object.
				if (items.Count > 0)
				{
					// The most recently returned object is reused first, popped from the end of
					// the list.
					CbfilterBeforeDeleteReparsePointEventArgs retObj = (CbfilterBeforeDeleteReparsePointEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterBeforeDeleteReparsePointEventArgs();
			}
		}

		public void Return(CbfilterBeforeDeleteReparsePointEventArgs obj)
		{
			lock (items)
			{
				// Objects past the cap are dropped. Nothing is cleared, so the buffer pointer and
				// length from the previous event remain until overwritten.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

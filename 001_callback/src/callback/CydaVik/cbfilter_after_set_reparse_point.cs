using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterAfterSetReparsePointEventArgs type provides information for the callback event 'AfterSetReparsePoint'.
	/// </summary>
	public class CbfilterAfterSetReparsePointEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

		/// <summary>
		///	ReparseTag: reparse point tag.
		/// </summary>
		public long ReparseTag { get { return _ReparseTag; } }
		internal long _ReparseTag = 0L;

		/// <summary>
		///	ReparseBuffer: contents of reparse point.
		/// </summary>
		public IntPtr ReparseBuffer { get { return _ReparseBuffer; } }
		/// <summary>
		/// The buffer is passed as a raw pointer. Reads must stay within BufferLength bytes.
		/// </summary>
		internal IntPtr _ReparseBuffer = System.IntPtr.Zero;

		/// <summary>
		///	BufferLength: Length of the 'ReparseBuffer' buffer in bytes.
		/// </summary>
		public int BufferLength { get { return _BufferLength; } }
		internal int _BufferLength = 0;

		/// <summary>
		///	DataLength: Size of the significant data in the 'ReparseBuffer' buffer in bytes.
		/// </summary>
		public int DataLength { get { return _DataLength; } }
		/// <summary>
		/// DataLength counts only the significant bytes. It can be smaller than BufferLength, which
		/// is the full size of the buffer.
		/// </summary>
		internal int _DataLength = 0;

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
	/// Bounded stack of reusable AfterSetReparsePoint argument objects. Every access locks the
	/// private list, so concurrent Take and Return calls are serialized.
	/// </summary>
	internal sealed class CbfilterAfterSetReparsePointEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always overwritten in the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterAfterSetReparsePointEventArgsPool()
		{
			// The cap is twice the processor count. For example, 4 processors allow 8 pooled
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterAfterSetReparsePointEventArgs Take()
		{
			lock (items)
			{
				// An empty pool creates a new object instead of blocking.
				if (items.Count > 0)
				{
					// Objects come from the end of the list, which is last in, first out with no
					// element shifting.
					CbfilterAfterSetReparsePointEventArgs retObj = (CbfilterAfterSetReparsePointEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterAfterSetReparsePointEventArgs();
			}
		}

		public void Return(CbfilterAfterSetReparsePointEventArgs obj)
		{
			lock (items)
			{
				// Objects beyond the cap are simply not kept. No fields are reset here or in Take,
				// so reused objects still hold the values of their previous event.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterAfterUnlockSingleEventArgs type provides information for the callback event 'AfterUnlockSingle'.
	/// </summary>
	public class CbfilterAfterUnlockSingleEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

		/// <summary>
		///	Offset: The offset of the region to unlock.
		/// </summary>
		public long Offset { get { return _Offset; } }
		/// <summary>
		/// Offset and Length together describe the byte range. For example, Offset 100 with Length
		/// 50 covers bytes 100 through 149.
		/// </summary>
		internal long _Offset = 0L;

		/// <summary>
		///	Length: The length of the region to unlock.
		/// </summary>
		public long Length { get { return _Length; } }
		internal long _Length = 0L;

		/// <summary>
		///	Key: The lock's unique sequence number/key.
		/// </summary>
		public long Key { get { return _Key; } }
		internal long _Key = 0L;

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
	/// Bounded stack of reusable AfterUnlockSingle argument objects. Every access locks the private
	/// list.
	/// </summary>
	internal sealed class CbfilterAfterUnlockSingleEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always replaced by the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterAfterUnlockSingleEventArgsPool()
		{
			// The cap is twice the processor count. For example, 6 processors keep at most 12
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterAfterUnlockSingleEventArgs Take()
		{
			lock (items)
			{
				// An empty pool creates a new instance instead of waiting.
				if (items.Count > 0)
				{
					// Last in, first out. Popping from the end keeps removal cheap.
					CbfilterAfterUnlockSingleEventArgs retObj = (CbfilterAfterUnlockSingleEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterAfterUnlockSingleEventArgs();
			}
		}

		public void Return(CbfilterAfterUnlockSingleEventArgs obj)
		{
			lock (items)
			{
				// A full pool discards the object. No field is cleared on return or take.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

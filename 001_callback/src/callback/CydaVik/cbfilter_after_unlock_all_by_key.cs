using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterAfterUnlockAllByKeyEventArgs type provides information for the callback event 'AfterUnlockAllByKey'.
	/// </summary>
	public class CbfilterAfterUnlockAllByKeyEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

		/// <summary>
		///	Key: The key from the record being unlocked.
		/// </summary>
		public long Key { get { return _Key; } }
		/// <summary>
		/// A 64-bit lock key. All locks held under this key on the file are released together.
		/// </summary>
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
	/// Bounded stack of reusable AfterUnlockAllByKey argument objects. A lock on the private list
	/// serializes Take and Return.
	/// </summary>
	internal sealed class CbfilterAfterUnlockAllByKeyEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always overwritten in the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterAfterUnlockAllByKeyEventArgsPool()
		{
			// The cap is twice the processor count. For example, 16 processors allow 32 pooled
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterAfterUnlockAllByKeyEventArgs Take()
		{
			lock (items)
			{
				// Without a pooled object, a fresh one is allocated.
				if (items.Count > 0)
				{
					// The last returned object is reused first, and removing it from the end
					// shifts nothing.
					CbfilterAfterUnlockAllByKeyEventArgs retObj = (CbfilterAfterUnlockAllByKeyEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterAfterUnlockAllByKeyEventArgs();
			}
		}

		public void Return(CbfilterAfterUnlockAllByKeyEventArgs obj)
		{
			lock (items)
			{
				// Returns above the cap are dropped. Fields are never reset, so a reused object
				// keeps its previous values.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

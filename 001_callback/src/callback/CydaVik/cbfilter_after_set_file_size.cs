using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterAfterSetFileSizeEventArgs type provides information for the callback event 'AfterSetFileSize'.
	/// </summary>
	public class CbfilterAfterSetFileSizeEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

		/// <summary>
		///	Size: The specified size of the file.
		/// </summary>
		public long Size { get { return _Size; } }
		internal long _Size = 0L;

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
	/// Bounded stack of reusable AfterSetFileSize argument objects. Every access locks the private
	/// list, so Take and Return can be called from several threads at once.
	/// </summary>
	internal sealed class CbfilterAfterSetFileSizeEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always replaced by the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterAfterSetFileSizeEventArgsPool()
		{
			// The cap scales with the machine. For example, 8 processors allow at most 16 pooled
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterAfterSetFileSizeEventArgs Take()
		{
			lock (items)
			{
				// When the pool is empty, a new object is created, so callers never wait for one
				// to be returned.
				if (items.Count > 0)
				{
					// Last in, first out. Removing from the end of the list avoids shifting the
					// other elements.
					CbfilterAfterSetFileSizeEventArgs retObj = (CbfilterAfterSetFileSizeEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterAfterSetFileSizeEventArgs();
			}
		}

		public void Return(CbfilterAfterSetFileSizeEventArgs obj)
		{
			lock (items)
			{
				// A full pool drops the object and leaves it to the garbage collector. Take clears
				// no fields, so a reused object keeps its earlier values.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

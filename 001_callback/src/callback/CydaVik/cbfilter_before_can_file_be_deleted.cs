using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterBeforeCanFileBeDeletedEventArgs type provides information for the callback event 'BeforeCanFileBeDeleted'.
	/// </summary>
	public class CbfilterBeforeCanFileBeDeletedEventArgs : EventArgs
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
		internal int _RequestType = 0;

		/// <summary>
		///	CanDelete: 'True' if the file can be physically deleted, and false otherwise.
		/// </summary>
		public bool CanDelete { get { return _CanDelete; } set { _CanDelete = value; } }
		/// <summary>
		/// The handler sets this flag. Its default on a new object is false.
		/// </summary>
		internal bool _CanDelete = false;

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
		/// stop further processing of the request.
		/// </summary>
		internal bool _ProcessRequest = false;

		/// <summary>
		///	ResultCode: A return value from the event.
		/// </summary>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;
	}

	/// <summary>
	/// Bounded stack of reusable BeforeCanFileBeDeleted argument objects. All access is serialized
	/// by a lock on the private list.
	/// </summary>
	internal sealed class CbfilterBeforeCanFileBeDeletedEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always replaced by the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterBeforeCanFileBeDeletedEventArgsPool()
		{
			// The cap is twice the processor count. For example, 4 processors keep at most 8
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterBeforeCanFileBeDeletedEventArgs Take()
		{
			lock (items)
			{
				// When nothing is pooled, a new object is created.
				if (items.Count > 0)
				{
					// Last in, first out, removing from the end of the list.
					CbfilterBeforeCanFileBeDeletedEventArgs retObj = (CbfilterBeforeCanFileBeDeletedEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterBeforeCanFileBeDeletedEventArgs();
			}
		}

		public void Return(CbfilterBeforeCanFileBeDeletedEventArgs obj)
		{
			lock (items)
			{
				// Returns past the cap are dropped. Fields, including CanDelete and
				// ProcessRequest, are not reset, so a reused object keeps the previous handler's
				// choices.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

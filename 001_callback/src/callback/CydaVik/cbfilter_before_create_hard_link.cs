using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterBeforeCreateHardLinkEventArgs type provides information for the callback event 'BeforeCreateHardLink'.
	/// </summary>
	public class CbfilterBeforeCreateHardLinkEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

		/// <summary>
		///	LinkName: The name of the link to be created.
		/// </summary>
		public string LinkName { get { return _LinkName; } }
		internal string _LinkName = null;

		/// <summary>
		///	ReplaceIfExists: 'True' if an existing file should be replaced or false otherwise.
		/// </summary>
		public bool ReplaceIfExists { get { return _ReplaceIfExists; } set { _ReplaceIfExists = value; } }
		/// <summary>
		/// This flag is settable, so a handler can change whether an existing file at LinkName is
		/// replaced.
		/// </summary>
		internal bool _ReplaceIfExists = false;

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
		/// A settable flag that defaults to false on a new object. It allows or stops further
		/// processing of the link request.
		/// </summary>
		internal bool _ProcessRequest = false;

		/// <summary>
		///	ResultCode: A return value from the event.
		/// </summary>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;
	}

	/// <summary>
	/// Bounded stack of reusable BeforeCreateHardLink argument objects. Every access locks the
	/// private list.
	/// </summary>
	internal sealed class CbfilterBeforeCreateHardLinkEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always replaced by the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterBeforeCreateHardLinkEventArgsPool()
		{
			// The cap is twice the processor count. For example, 4 processors keep at most 8
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterBeforeCreateHardLinkEventArgs Take()
		{
			lock (items)
			{
				// With nothing pooled, a fresh object is created.
				if (items.Count > 0)
				{
					// Last in, first out, taken from the end of the list.
					CbfilterBeforeCreateHardLinkEventArgs retObj = (CbfilterBeforeCreateHardLinkEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterBeforeCreateHardLinkEventArgs();
			}
		}

		public void Return(CbfilterBeforeCreateHardLinkEventArgs obj)
		{
			lock (items)
			{
				// Returns above the cap are discarded. Fields are never reset, so LinkName and the
				// flags keep their old values until reassigned.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterBeforeEnumerateDirectoryEventArgs type provides information for the callback event 'BeforeEnumerateDirectory'.
	/// </summary>
	public class CbfilterBeforeEnumerateDirectoryEventArgs : EventArgs
	{
		/// <summary>
		///	DirectoryName: The name of the directory being enumerated.
		/// </summary>
		public string DirectoryName { get { return _DirectoryName; } }
		internal string Charset = null;
		internal string _DirectoryName = null;

		/// <summary>
		///	Flags: The flags specifying the location of the directory enumerator.
		/// </summary>
		public int Flags { get { return _Flags; } }
		internal int _Flags = 0;

		/// <summary>
		///	Mask: The pattern to match the files.
		/// </summary>
		public string Mask { get { return _Mask; } }
		internal string _Mask = null;

		/// <summary>
		///	Index: The index to start after.
		/// </summary>
		public int Index { get { return _Index; } }
		/// <summary>
		/// Index is the position to start after, not the first entry to return.
		/// </summary>
		internal int _Index = 0;

		/// <summary>
		///	DirectoryContext: User-assigned context information for the directory.
		/// </summary>
		public IntPtr DirectoryContext { get { return _DirectoryContext; } set { _DirectoryContext = value; } }
		internal IntPtr _DirectoryContext = System.IntPtr.Zero;

		/// <summary>
		///	HandleContext: User-assigned context information for the handle. Used to maintain the file handle's state.
		/// </summary>
		public IntPtr HandleContext { get { return _HandleContext; } set { _HandleContext = value; } }
		internal IntPtr _HandleContext = System.IntPtr.Zero;

		/// <summary>
		///	EnumerationContext: User-assigned context for the enumeration.
		/// </summary>
		public IntPtr EnumerationContext { get { return _EnumerationContext; } set { _EnumerationContext = value; } }
		/// <summary>
		/// There are three separate contexts, for the directory, the handle and this enumeration.
		/// All three are settable and start as Zero on a new object.
		/// </summary>
		internal IntPtr _EnumerationContext = System.IntPtr.Zero;

		/// <summary>
		///	ProcessRequest: Prevent or allow the description request to be processed further.
		/// </summary>
		public bool ProcessRequest { get { return _ProcessRequest; } set { _ProcessRequest = value; } }
		internal bool _ProcessRequest = false;

		/// <summary>
		///	ResultCode: A return value from the event.
		/// </summary>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;
	}

	/// <summary>
	/// Bounded stack of reusable BeforeEnumerateDirectory argument objects. A lock on the private
	/// list serializes all access.
	/// </summary>
	internal sealed class CbfilterBeforeEnumerateDirectoryEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always overwritten in the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterBeforeEnumerateDirectoryEventArgsPool()
		{
			// The cap is twice the processor count. For example, 8 processors allow 16 pooled
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterBeforeEnumerateDirectoryEventArgs Take()
		{
			lock (items)
			{
				// When the pool is empty, a new object is created.
				if (items.Count > 0)
				{
					// Last in, first out. Taking from the end avoids shifting the list.
					CbfilterBeforeEnumerateDirectoryEventArgs retObj = (CbfilterBeforeEnumerateDirectoryEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterBeforeEnumerateDirectoryEventArgs();
			}
		}

		public void Return(CbfilterBeforeEnumerateDirectoryEventArgs obj)
		{
			lock (items)
			{
				// A full pool discards the object. Fields, including Mask and the context
				// pointers, are not reset on reuse.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

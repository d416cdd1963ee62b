using System;
using System.Collections;

namespace callback.CydaVik
{
	/// <summary>
	///	The CbfilterBeforeCreateFileEventArgs type provides information for the callback event 'BeforeCreateFile'.
	/// </summary>
	public class CbfilterBeforeCreateFileEventArgs : EventArgs
	{
		/// <summary>
		///	FileName: The name of the file being operated on.
		/// </summary>
		public string FileName { get { return _FileName; } }
		internal string Charset = null;
		internal string _FileName = null;

		/// <summary>
		///	ExistingAttributes: The file's attributes.
		/// </summary>
		public int ExistingAttributes { get { return _ExistingAttributes; } }
		internal int _ExistingAttributes = 0;

		/// <summary>
		///	Isolate: Specify 'true' to indicate that the file should be isolated in the encrypted container, or 'false' otherwise.
		/// </summary>
		public bool Isolate { get { return _Isolate; } set { _Isolate = value; } }
		/// <summary>
		/// Isolate and BackendFileName are both settable and belong together. BackendFileName
		/// starts as null on a new object.
		/// </summary>
		internal bool _Isolate = false;

		/// <summary>
		///	BackendFileName: Specify the isolated file name.
		/// </summary>
		public string BackendFileName { get { return _BackendFileName; } set { _BackendFileName = value; } }
		internal string _BackendFileName = null;

		/// <summary>
		///	DesiredAccess: The requested access mode.
		/// </summary>
		public int DesiredAccess { get { return _DesiredAccess; } set { _DesiredAccess = value; } }
		/// <summary>
		/// DesiredAccess, Attributes, ShareMode, Options and CreateDisposition all have setters, so
		/// a handler can change the request before it proceeds.
		/// </summary>
		internal int _DesiredAccess = 0;

		/// <summary>
		///	Attributes: The attributes to give to the newly created file.
		/// </summary>
		public int Attributes { get { return _Attributes; } set { _Attributes = value; } }
		internal int _Attributes = 0;

		/// <summary>
		///	ShareMode: The accessibility of the file in the event of multiple simultaneous accesses.
		/// </summary>
		public int ShareMode { get { return _ShareMode; } set { _ShareMode = value; } }
		internal int _ShareMode = 0;

		/// <summary>
		///	Options: The operations that may be performed on the file.
		/// </summary>
		public int Options { get { return _Options; } set { _Options = value; } }
		internal int _Options = 0;

		/// <summary>
		///	CreateDisposition: Defines the action to take if the file does or does not already exist.
		/// </summary>
		public int CreateDisposition { get { return _CreateDisposition; } set { _CreateDisposition = value; } }
		internal int _CreateDisposition = 0;

		/// <summary>
		///	SecurityDescriptor: Security descriptor containing the security information, or Nothing if no security is requested.
		/// </summary>
		public IntPtr SecurityDescriptor { get { return _SecurityDescriptor; } }
		/// <summary>
		/// The security descriptor is a read-only raw pointer. It is Zero on a new object, and
		/// Length gives its size in bytes.
		/// </summary>
		internal IntPtr _SecurityDescriptor = System.IntPtr.Zero;

		/// <summary>
		///	Length: Size of the 'SecurityDescriptor' buffer in bytes.
		/// </summary>
		public int Length { get { return _Length; } }
		internal int _Length = 0;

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
		/// A settable flag that defaults to false on a new object. It controls whether the request
		/// is processed further.
		/// </summary>
		internal bool _ProcessRequest = false;

		/// <summary>
		///	ResultCode: A return value from the event.
		/// </summary>
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
		internal int _ResultCode = 0;
	}

	/// <summary>
	/// Bounded stack of reusable BeforeCreateFile argument objects. A lock on the private list
	/// serializes all access.
	/// </summary>
	internal sealed class CbfilterBeforeCreateFileEventArgsPool
	{
		private ArrayList items;
		/// <summary>
		/// The initial 4 is always overwritten in the constructor.
		/// </summary>
		private int maxPoolItems = 4;

		public CbfilterBeforeCreateFileEventArgsPool()
		{
			// The cap is twice the processor count. For example, 12 processors allow 24 pooled
			// objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		public CbfilterBeforeCreateFileEventArgs Take()
		{
			lock (items)
			{
				// An empty pool allocates a new object.
				if (items.Count > 0)
				{
					// Last in, first out. Popping from the end avoids shifting the list.
					CbfilterBeforeCreateFileEventArgs retObj = (CbfilterBeforeCreateFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return retObj;
				}
				else
					return new CbfilterBeforeCreateFileEventArgs();
			}
		}

		public void Return(CbfilterBeforeCreateFileEventArgs obj)
		{
			lock (items)
			{
				// A full pool drops the object. Neither Take nor Return clears fields, so a reused
				// object still carries the previous request's access mode, options, Isolate flag
				// and backend name until they are reassigned.
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}

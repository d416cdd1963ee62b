using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterOpenFile event of the CbFilter class.
/// </summary>
	public class CbfilterAfterOpenFileEventArgs : EventArgs {
		internal string Charset = null;

		internal string _FileName = null;
		/// <summary>
		///	<para>The full NT path to the file.</para>
		/// </summary>
		public string FileName { 
			get {
				return _FileName;
			}
		}

		internal int _ExistingAttributes = 0;
		/// <summary>
		///	<para>Specifies the existing attributes of the file.</para>
		/// </summary>
		public int ExistingAttributes { 
			get {
				return _ExistingAttributes;
			}
		}

		internal bool _Isolate = false;
		/// <summary>
		///	<para>Specifies whether the file is isolated.</para>
		/// </summary>
		public bool Isolate { 
			get {
				return _Isolate;
			}
		}

		/// <summary>
		/// This stays null unless it is filled in.
		/// </summary>
		internal string _BackendFileName = null;
		/// <summary>
		///	<para>Contains the name of the backend file.</para>
		/// </summary>
		public string BackendFileName { 
			get {
				return _BackendFileName;
			}
		}

		internal int _DesiredAccess = 0;
		/// <summary>
		///	<para>Indicates the desired level of access to the file.</para>
		/// </summary>
		public int DesiredAccess { 
			get {
				return _DesiredAccess;
			}
		}

		internal int _Attributes = 0;
		/// <summary>
		///	<para>Contains attributes for the file being created.</para>
		/// </summary>
		public int Attributes { 
			get {
				return _Attributes;
			}
		}

		internal int _ShareMode = 0;
		/// <summary>
		///	<para>Contains sharing mode for the file being opened.</para>
		///	</summary>
		public int ShareMode { 
			get {
				return _ShareMode;
			}
		}

		internal int _Options = 0;
		/// <summary>
		///	<para>Specifies the options for opening or creating the file.</para>
		///	</summary>
		public int Options { 
			get {
				return _Options;
			}
		}

		internal int _CreateDisposition = 0;
		/// <summary>
		///	<para>Specifies the disposition of the file during open or creation.</para>
		/// </summary>
		public int CreateDisposition { 
			get {
				return _CreateDisposition;
			}
		}

		/// <summary>
		/// This can be IntPtr.Zero when no descriptor was supplied.
		/// </summary>
		internal IntPtr _SecurityDescriptor = IntPtr.Zero;
		/// <summary>
		///	<para>Specifies the desired security descriptor set for a created file or directory.</para>
		/// </summary>
		public IntPtr SecurityDescriptor { 
			get {
				return _SecurityDescriptor;
			}
		}

		/// <summary>
		/// This is the length of SecurityDescriptor in bytes, not the length of the file.
		/// </summary>
		internal int _Length = 0;
		/// <summary>
		///	<para>Specifies the length of the security descriptor.</para>
		/// </summary>
		public int Length { 
			get {
				return _Length;
			}
		}

		internal int _Status = 0;
		/// <summary>
		///	<para>Contains the status reported to the driver on completion.</para>
		/// </summary>
		public int Status { 
			get {
				return _Status;
			}
			set {
				_Status = value;
			}
		}

		internal IntPtr _FileContext = IntPtr.Zero;
		/// <summary>
		///	<para>Specifies the file-specific context value assigned by the filter implementation.</para>
		/// </summary>
		public IntPtr FileContext { 
			get {
				return _FileContext;
			}
			set {
				_FileContext = value;
			}
		}

		internal IntPtr _HandleContext = IntPtr.Zero;
		/// <summary>
		///	<para>Specifies the handle-specific context value assigned by the filter implementation.</para>
		/// </summary>
		public IntPtr HandleContext { 
			get {
				return _HandleContext;
			}
			set {
				_HandleContext = value;
			}
		}

		internal int _ResultCode = 0;
		/// <summary>
		///	<para>Tells the driver machinery how to complete the request.</para>
		///	</summary>
		public int ResultCode { 
			get {
				return _ResultCode;
			}
			set {
				_ResultCode = value;
			}
		}

	}
	internal sealed class CbfilterAfterOpenFileEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterOpenFileEventArgsPool() {
			// At most twice the processor count of objects are kept, for example 12 on 6 cores.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Takes from the end of the list so that removal costs no shifting; an empty pool
		/// allocates a new object instead.
		/// </summary>
		public CbfilterAfterOpenFileEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterOpenFileEventArgs result = (CbfilterAfterOpenFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterOpenFileEventArgs();
				}
			}
		}

		/// <summary>
		/// Above the cap the object is dropped. Fields are not cleared, so every read-only value
		/// must be refilled on each use.
		/// </summary>
		public void Return(CbfilterAfterOpenFileEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

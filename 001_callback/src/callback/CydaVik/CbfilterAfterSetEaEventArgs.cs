using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterSetEa event of the CbFilter class.
/// </summary>
	public class CbfilterAfterSetEaEventArgs : EventArgs {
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

		/// <summary>
		/// Reading from this pointer must stay within BufferLength bytes.
		/// </summary>
		internal IntPtr _Buffer = IntPtr.Zero;
		/// <summary>
		///	<para>A pointer to a FILE_FULL_EA_INFORMATION structure from where to retrieve the extended attributes.</para>
		///	</summary>
		public IntPtr Buffer { 
			get {
				return _Buffer;
			}
		}

		internal int _BufferLength = 0;
		/// <summary>
		///	<para>The size, in bytes, of the buffer pointed to by Buffer.</para>
		/// </summary>
		public int BufferLength { 
			get {
				return _BufferLength;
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
	internal sealed class CbfilterAfterSetEaEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterSetEaEventArgsPool() {
			// At most 2 × ProcessorCount idle objects are kept.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Lock-protected pop that falls back to a new instance, so it never returns null.
		/// </summary>
		public CbfilterAfterSetEaEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterSetEaEventArgs result = (CbfilterAfterSetEaEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterSetEaEventArgs();
				}
			}
		}

		/// <summary>
		/// When the pool is full the object is discarded; stale field values remain in pooled
		/// objects.
		/// </summary>
		public void Return(CbfilterAfterSetEaEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

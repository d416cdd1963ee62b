using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterSetFileInfo event of the CbFilter class.
/// </summary>
	public class CbfilterAfterSetFileInfoEventArgs : EventArgs {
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
		/// This selects the structure layout found in Buffer.
		/// </summary>
		internal int _FileInformationClass = 0;
		/// <summary>
		///	<para>Specifies the type of information to be set for the file.</para>
		/// </summary>
		public int FileInformationClass { 
			get {
				return _FileInformationClass;
			}
		}

		internal IntPtr _Buffer = IntPtr.Zero;
		/// <summary>
		///	<para>A pointer to the input buffer for file information.</para>
		/// </summary>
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

		/// <summary>
		/// Only this many bytes of Buffer are meaningful, and it can be fewer than BufferLength.
		/// </summary>
		internal int _ValidBytes = 0;
		/// <summary>
		///	<para>Specifies the number of valid bytes in the input buffer.</para>
		/// </summary>
		public int ValidBytes { 
			get {
				return _ValidBytes;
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
	internal sealed class CbfilterAfterSetFileInfoEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterSetFileInfoEventArgsPool() {
			// The limit is twice the processor count, for example 24 on 12 cores.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Locked LIFO take; an empty pool yields a new object.
		/// </summary>
		public CbfilterAfterSetFileInfoEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterSetFileInfoEventArgs result = (CbfilterAfterSetFileInfoEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterSetFileInfoEventArgs();
				}
			}
		}

		/// <summary>
		/// The object is discarded when the pool is full. No reset happens on return.
		/// </summary>
		public void Return(CbfilterAfterSetFileInfoEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

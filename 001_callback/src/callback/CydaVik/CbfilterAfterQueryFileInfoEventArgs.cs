using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterQueryFileInfo event of the CbFilter class.
/// </summary>
	public class CbfilterAfterQueryFileInfoEventArgs : EventArgs {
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
		/// Its value decides the layout expected in Buffer.
		/// </summary>
		internal int _FileInformationClass = 0;
		/// <summary>
		///	<para>Specifies the type of information to be returned about the file.</para>
		/// </summary>
		public int FileInformationClass { 
			get {
				return _FileInformationClass;
			}
		}

		internal IntPtr _Buffer = IntPtr.Zero;
		/// <summary>
		///	<para>A pointer to the file information buffer.</para>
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
		/// Handlers set this to the bytes written, up to BufferLength; for example, 40 valid bytes
		/// in a 64-byte buffer.
		/// </summary>
		internal int _ValidBytes = 0;
		/// <summary>
		///	<para>Receives the length of data written to the Buffer.</para>
		/// </summary>
		public int ValidBytes { 
			get {
				return _ValidBytes;
			}
			set {
				_ValidBytes = value;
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
	internal sealed class CbfilterAfterQueryFileInfoEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterQueryFileInfoEventArgsPool() {
			// With 4 processors, up to 8 idle objects are kept.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pops under a lock, or allocates when the pool is empty; the result is never null.
		/// </summary>
		public CbfilterAfterQueryFileInfoEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterQueryFileInfoEventArgs result = (CbfilterAfterQueryFileInfoEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterQueryFileInfoEventArgs();
				}
			}
		}

		/// <summary>
		/// The object is discarded once the pool is full. No fields are reset on return.
		/// </summary>
		public void Return(CbfilterAfterQueryFileInfoEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterGetReparsePoint event of the CbFilter class.
/// </summary>
	public class CbfilterAfterGetReparsePointEventArgs : EventArgs {
		/// <summary>
		/// Internal only; no public member exposes it.
		/// </summary>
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

		internal IntPtr _ReparseBuffer = IntPtr.Zero;
		/// <summary>
		///	<para>A pointer to the buffer that keeps the reparse point data.</para>
		/// </summary>
		public IntPtr ReparseBuffer { 
			get {
				return _ReparseBuffer;
			}
		}

		internal int _BufferLength = 0;
		/// <summary>
		///	<para>Contains the size of the reparse buffer.</para>
		/// </summary>
		public int BufferLength { 
			get {
				return _BufferLength;
			}
		}

		/// <summary>
		/// Handlers set this; it should not exceed BufferLength, since the buffer holds only that
		/// many bytes.
		/// </summary>
		internal int _DataLength = 0;
		/// <summary>
		///	<para>Set to the total written amount of bytes in the buffer, in the event handler.</para>
		/// </summary>
		public int DataLength { 
			get {
				return _DataLength;
			}
			set {
				_DataLength = value;
			}
		}

		/// <summary>
		/// When BufferLength is too small, a handler reports the size required here instead of
		/// writing data.
		/// </summary>
		internal int _LengthNeeded = 0;
		/// <summary>
		///	<para>Specifies the buffer length needed for the reparse point data.</para>
		/// </summary>
		public int LengthNeeded { 
			get {
				return _LengthNeeded;
			}
			set {
				_LengthNeeded = value;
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
	internal sealed class CbfilterAfterGetReparsePointEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterGetReparsePointEventArgsPool() {
			// The cap is twice the processor count, so 8 cores keep at most 16 idle objects; the
			// initializer value of 4 is always overwritten here.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pops the most recently returned object, or allocates a new one when the pool is empty,
		/// so Take never returns null. The lock makes concurrent event threads safe to share one
		/// pool.
		/// </summary>
		public CbfilterAfterGetReparsePointEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterGetReparsePointEventArgs result = (CbfilterAfterGetReparsePointEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterGetReparsePointEventArgs();
				}
			}
		}

		/// <summary>
		/// Objects beyond the cap are dropped for the garbage collector. Fields are not cleared
		/// here, so a reused object keeps the previous request's values until they are overwritten.
		/// </summary>
		public void Return(CbfilterAfterGetReparsePointEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

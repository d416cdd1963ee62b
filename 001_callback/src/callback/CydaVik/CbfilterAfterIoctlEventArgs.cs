using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterIoctl event of the CbFilter class.
/// </summary>
	public class CbfilterAfterIoctlEventArgs : EventArgs {
		internal string Charset = null;

		internal string _FileName = null;
		/// <summary>
		///	<para>The full NT path to the file for which the control code is issued.</para>
		/// </summary>
		public string FileName { 
			get {
				return _FileName;
			}
		}

		internal int _IoControlCode = 0;
		/// <summary>
		///	<para>Specifies the control code to handle.</para>
		/// </summary>
		public int IoControlCode { 
			get {
				return _IoControlCode;
			}
		}

		/// <summary>
		/// The pointer is read-only here; its contents remain valid only during the event call.
		/// </summary>
		internal IntPtr _InBuffer = IntPtr.Zero;
		/// <summary>
		///	<para>A pointer to the input buffer.</para>
		///	</summary>
		public IntPtr InBuffer { 
			get {
				return _InBuffer;
			}
		}

		internal int _InBufferLength = 0;
		/// <summary>
		///	<para>Specifies the input buffer length, in bytes.</para>
		/// </summary>
		public int InBufferLength { 
			get {
				return _InBufferLength;
			}
		}

		/// <summary>
		/// Only this many bytes of InBuffer carry data, and it can be less than InBufferLength.
		/// </summary>
		internal int _InBufferValidBytes = 0;
		/// <summary>
		///	<para>The input valid length, in bytes.</para>
		///	</summary>
		public int InBufferValidBytes { 
			get {
				return _InBufferValidBytes;
			}
		}

		internal IntPtr _OutBuffer = IntPtr.Zero;
		/// <summary>
		///	<para>A pointer to a memory buffer for output.</para>
		/// </summary>
		public IntPtr OutBuffer { 
			get {
				return _OutBuffer;
			}
		}

		internal int _OutBufferLength = 0;
		/// <summary>
		///	<para>The maximum number of bytes to write into the output buffer, indicated by OutBuffer.</para>
		/// </summary>
		public int OutBufferLength { 
			get {
				return _OutBufferLength;
			}
		}

		/// <summary>
		/// Handlers set this after changing OutBuffer; it must stay within OutBufferLength.
		/// </summary>
		internal int _OutBufferValidBytes = 0;
		/// <summary>
		/// 	<para>Specifies the number of valid bytes in the output buffer.</para>
		/// </summary>
		public int OutBufferValidBytes { 
			get {
				return _OutBufferValidBytes;
			}
			set {
				_OutBufferValidBytes = value;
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
		///	<para>Tells the driver machinery how to complete the control code.</para>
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
	internal sealed class CbfilterAfterIoctlEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterIoctlEventArgsPool() {
			// The cap is twice the processor count, so 4 cores keep at most 8 idle objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Returns the last pooled object under the lock, or a fresh one when the pool is empty;
		/// the result is never null.
		/// </summary>
		public CbfilterAfterIoctlEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterIoctlEventArgs result = (CbfilterAfterIoctlEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterIoctlEventArgs();
				}
			}
		}

		/// <summary>
		/// Full pool means the object is discarded. Returned objects keep their old field values,
		/// so every field must be reassigned before reuse.
		/// </summary>
		public void Return(CbfilterAfterIoctlEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

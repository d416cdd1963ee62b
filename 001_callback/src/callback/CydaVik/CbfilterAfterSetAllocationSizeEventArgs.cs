using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterSetAllocationSize event of the CbFilter class.
/// </summary>
	public class CbfilterAfterSetAllocationSizeEventArgs : EventArgs {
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
		/// This is signed 64-bit, so sizes past 2 GB fit; for example, 3 GB is 3221225472.
		/// </summary>
		internal long _AllocationSize = 0;
		/// <summary>
		///	<para>A signed 64-bit integer value, specifying the allocation size, in bytes.</para>
		/// </summary>
		public long AllocationSize { 
			get {
				return _AllocationSize;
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
	internal sealed class CbfilterAfterSetAllocationSizeEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterSetAllocationSizeEventArgsPool() {
			// The cap is ProcessorCount * 2, so 6 cores give 12.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pops the newest pooled object under the lock, or creates one when the pool is empty.
		/// </summary>
		public CbfilterAfterSetAllocationSizeEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterSetAllocationSizeEventArgs result = (CbfilterAfterSetAllocationSizeEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterSetAllocationSizeEventArgs();
				}
			}
		}

		/// <summary>
		/// Objects are not stored once the pool is full. Fields are kept as they are, not cleared.
		/// </summary>
		public void Return(CbfilterAfterSetAllocationSizeEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterRenameOrMoveFile event of the CbFilter class.
/// </summary>
	public class CbfilterAfterRenameOrMoveFileEventArgs : EventArgs {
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
		/// This can carry a different directory as well as a different name.
		/// </summary>
		internal string _NewFileName = null;
		/// <summary>
		///	<para>Specifies the new name or/and path for the file.</para>
		/// </summary>
		public string NewFileName { 
			get {
				return _NewFileName;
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
	internal sealed class CbfilterAfterRenameOrMoveFileEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterRenameOrMoveFileEventArgsPool() {
			// Keeps at most twice the processor count, so 8 on 4 cores.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Returns a pooled object when one is available, otherwise a new one, never null; the
		/// operation is serialized by the lock.
		/// </summary>
		public CbfilterAfterRenameOrMoveFileEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterRenameOrMoveFileEventArgs result = (CbfilterAfterRenameOrMoveFileEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterRenameOrMoveFileEventArgs();
				}
			}
		}

		/// <summary>
		/// Past the cap the object is dropped; its NewFileName and other fields remain set until
		/// they are reused.
		/// </summary>
		public void Return(CbfilterAfterRenameOrMoveFileEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

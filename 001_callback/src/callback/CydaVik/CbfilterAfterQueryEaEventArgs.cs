using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterQueryEa event of the CbFilter class.
/// </summary>
	public class CbfilterAfterQueryEaEventArgs : EventArgs {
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

		internal IntPtr _Buffer = IntPtr.Zero;
		/// <summary>
		///	<para>A pointer to a FILE_FULL_EA_INFORMATION structure to fill out.</para>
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

		internal bool _ReturnSingleEntry = false;
		/// <summary>
		///	<para>Indicates whether to return a single entry or as many entries as can fit into the output buffer.</para>
		/// </summary>
		public bool ReturnSingleEntry { 
			get {
				return _ReturnSingleEntry;
			}
		}

		/// <summary>
		/// When EaListLength is 0 there is no list to read from this pointer.
		/// </summary>
		internal IntPtr _EaList = IntPtr.Zero;
		/// <summary>
		///	<para>A pointer to a FILE_GET_EA_INFORMATION structure.</para>
		/// </summary>
		public IntPtr EaList { 
			get {
				return _EaList;
			}
		}

		internal int _EaListLength = 0;
		/// <summary>
		///	<para>The size, in bytes, of the buffer pointed to by EaList.</para>
		///	</summary>
		public int EaListLength { 
			get {
				return _EaListLength;
			}
		}

		/// <summary>
		/// Together with RestartScan, this decides where enumeration resumes.
		/// </summary>
		internal int _EaIndex = 0;
		/// <summary>
		///	<para>The index of the entry from where the scan for EAs to return begins.</para>
		///	</summary>
		public int EaIndex { 
			get {
				return _EaIndex;
			}
		}

		internal bool _RestartScan = false;
		/// <summary>
		///	<para>A Boolean value that specifies whether the scan will be restarted from the first entry.</para>
		/// </summary>
		public bool RestartScan { 
			get {
				return _RestartScan;
			}
		}

		/// <summary>
		/// Handlers set this to the bytes written into Buffer, which must be no more than
		/// BufferLength.
		/// </summary>
		internal int _LengthReturned = 0;
		/// <summary>
		///	<para>Receives the length of data written to the Buffer.</para>
		/// </summary>
		public int LengthReturned { 
			get {
				return _LengthReturned;
			}
			set {
				_LengthReturned = value;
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
	internal sealed class CbfilterAfterQueryEaEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterQueryEaEventArgsPool() {
			// The limit is Environment.ProcessorCount * 2, so 8 cores give 16 pooled objects at
			// most.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A locked stack pop; when nothing is pooled, a new instance is created, so callers always
		/// get an object.
		/// </summary>
		public CbfilterAfterQueryEaEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterQueryEaEventArgs result = (CbfilterAfterQueryEaEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterQueryEaEventArgs();
				}
			}
		}

		/// <summary>
		/// Objects past the limit are not retained. Reused objects still hold the previous event's
		/// fields until they are overwritten.
		/// </summary>
		public void Return(CbfilterAfterQueryEaEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterLock event of the CbFilter class.
/// </summary>
	public class CbfilterAfterLockEventArgs : EventArgs {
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
		/// Offset and Length together give the byte range, so offset 100 with length 50 covers
		/// bytes 100 through 149.
		/// </summary>
		internal long _Offset = 0;
		/// <summary>
		///	<para>Specifies the offset of the requested byte range.</para>
		///	</summary>
		public long Offset { 
			get {
				return _Offset;
			}
		}

		internal long _Length = 0;
		/// <summary>
		///	<para>Specifies the length of the requested byte range.</para>
		/// </summary>
		public long Length { 
			get {
				return _Length;
			}
		}

		internal long _Key = 0;
		/// <summary>
		///	<para>The lock key which identifies the lock caller.</para>
		/// </summary>
		public long Key { 
			get {
				return _Key;
			}
		}

		/// <summary>
		/// When this is true, the caller asked not to wait for a conflicting lock to be released.
		/// </summary>
		internal bool _FailImmediately = false;
		/// <summary>
		///	<para>Shows whether the filter should not wait for the lock to be granted.</para>
		/// </summary>
		public bool FailImmediately { 
			get {
				return _FailImmediately;
			}
		}

		internal bool _ExclusiveLock = false;
		/// <summary>
		///	<para>Shows whether the lock is an exclusive lock.</para>
		/// </summary>
		public bool ExclusiveLock { 
			get {
				return _ExclusiveLock;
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
	internal sealed class CbfilterAfterLockEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterLockEventArgsPool() {
			// The cap grows with the processor count, so 2 cores allow 4 idle objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Last in, first out under a lock; an empty pool yields a new object, never null.
		/// </summary>
		public CbfilterAfterLockEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterLockEventArgs result = (CbfilterAfterLockEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterLockEventArgs();
				}
			}
		}

		/// <summary>
		/// Extra objects past the cap are not kept. No reset happens, so stale values survive until
		/// they are overwritten.
		/// </summary>
		public void Return(CbfilterAfterLockEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

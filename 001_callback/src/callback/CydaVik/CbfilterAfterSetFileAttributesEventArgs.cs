using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterSetFileAttributes event of the CbFilter class.
/// </summary>
	public class CbfilterAfterSetFileAttributesEventArgs : EventArgs {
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
		/// The default FromFileTimeUtc(0) gives 1601-01-01 UTC, the FILETIME epoch, rather than
		/// DateTime.MinValue.
		/// </summary>
		internal DateTime _CreationTime = DateTime.FromFileTimeUtc(0);
		/// <summary>
		///	<para>Specifies the creation time of the file, in UTC.</para>
		/// </summary>
		public DateTime CreationTime { 
			get {
				return _CreationTime;
			}
		}

		internal DateTime _LastAccessTime = DateTime.FromFileTimeUtc(0);
		/// <summary>
		///	<para>Specifies the time when the file has been last accessed, in UTC.</para>
		/// </summary>
		public DateTime LastAccessTime { 
			get {
				return _LastAccessTime;
			}
		}

		internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc(0);
		/// <summary>
		///	<para>Specifies the time when the file has been last written to, in UTC.</para>
		/// </summary>
		public DateTime LastWriteTime { 
			get {
				return _LastWriteTime;
			}
		}

		internal DateTime _ChangeTime = DateTime.FromFileTimeUtc(0);
		/// <summary>
		///	<para>Specifies the time when the file has been last changed, in UTC.</para>
		/// </summary>
		public DateTime ChangeTime { 
			get {
				return _ChangeTime;
			}
		}

		/// <summary>
		/// This is a bit set of file attribute flags.
		/// </summary>
		internal int _Attributes = 0;
		/// <summary>
		///	<para>Contains the attributes of the file.</para>
		/// </summary>
		public int Attributes { 
			get {
				return _Attributes;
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
	internal sealed class CbfilterAfterSetFileAttributesEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterSetFileAttributesEventArgsPool() {
			// With 2 processors the pool holds up to 4 objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pops under a lock, or allocates when the pool is empty; callers always get an object.
		/// </summary>
		public CbfilterAfterSetFileAttributesEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterSetFileAttributesEventArgs result = (CbfilterAfterSetFileAttributesEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterSetFileAttributesEventArgs();
				}
			}
		}

		/// <summary>
		/// Dropped past the cap. Times and attributes are not reset, so values left over from an
		/// earlier event stay until they are overwritten.
		/// </summary>
		public void Return(CbfilterAfterSetFileAttributesEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

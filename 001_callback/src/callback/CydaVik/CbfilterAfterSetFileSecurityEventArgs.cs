using System;
using System.Collections;

namespace callback.CydaVik {
/// <summary>
///		provides information for the AfterSetFileSecurity event of the CbFilter class.
/// </summary>
	public class CbfilterAfterSetFileSecurityEventArgs : EventArgs {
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
		/// These are bit flags; only the parts they name are being set.
		/// </summary>
		internal int _SecurityInformation = 0;
		/// <summary>
		///	<para>Specifies which parts of the security descriptor the caller is setting.</para>
		/// </summary>
		public int SecurityInformation { 
			get {
				return _SecurityInformation;
			}
		}

		internal IntPtr _SecurityDescriptor = IntPtr.Zero;
		/// <summary>
		///	<para>A pointer to the security descriptor to set.</para>
		/// </summary>
		public IntPtr SecurityDescriptor { 
			get {
				return _SecurityDescriptor;
			}
		}

		/// <summary>
		/// Reads through SecurityDescriptor must stay within this many bytes.
		/// </summary>
		internal int _Length = 0;
		/// <summary>
		/// 	<para>Specifies the number of bytes of valid data in the memory block pointed to by the SecurityDescriptor parameter.</para>
		/// </summary>
		public int Length { 
			get {
				return _Length;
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
	internal sealed class CbfilterAfterSetFileSecurityEventArgsPool {
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbfilterAfterSetFileSecurityEventArgsPool() {
			// Up to 2 × ProcessorCount idle objects are retained.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Under a lock, reuses the last returned object or creates a new one when the pool is
		/// empty.
		/// </summary>
		public CbfilterAfterSetFileSecurityEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
						CbfilterAfterSetFileSecurityEventArgs result = (CbfilterAfterSetFileSecurityEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return result;
				} else {
					return new CbfilterAfterSetFileSecurityEventArgs();
				}
			}
		}

		/// <summary>
		/// Extra objects are not kept. Fields persist between uses until they are reassigned.
		/// </summary>
		public void Return(CbfilterAfterSetFileSecurityEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems) items.Add(obj);
			}
		}

	}

}

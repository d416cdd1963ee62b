/*
 * Holds the fields of an after-set-key-security event for a handler, and keeps a capped pool so
 * these argument objects can be reused instead of allocated per event. Fields the library fills
 * (key context, security information, descriptor pointer, length) have public getters only, while
 * Status, Processed, StopFiltering and ResultCode also have setters through which the handler
 * answers.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryAfterSetKeySecurityEventArgs : EventArgs {

		internal static byte[] i;

		internal String Charset = null;

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } }

		internal int _Status = (int)0;
		public int Status { get { return _Status; } set { _Status = value; } }

		internal int _SecurityInformation = (int)0;
		public int SecurityInformation { get { return _SecurityInformation; } }

		internal IntPtr _SecurityDescriptor = IntPtr.Zero;
		public IntPtr SecurityDescriptor { get { return _SecurityDescriptor; } }

		internal int _Length = (int)0;
		public int Length { get { return _Length; } }

		internal bool _Processed = false;
		public bool Processed { get { return _Processed; } set { _Processed = value; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryAfterSetKeySecurityEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		public CbregistryAfterSetKeySecurityEventArgsPool() {
			// The field's initial 4 is replaced here, so the cap follows the machine: 8 logical
			// processors give room for 16 pooled objects.
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		/// <summary>
		/// Pops the most recently returned object, or builds a new one when the list is empty; a
		/// reused object keeps the field values it had when returned.
		/// </summary>
		public CbregistryAfterSetKeySecurityEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryAfterSetKeySecurityEventArgs r = (CbregistryAfterSetKeySecurityEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryAfterSetKeySecurityEventArgs();
			}
		}

		public void Return(CbregistryAfterSetKeySecurityEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

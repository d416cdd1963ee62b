/*
 * Holds a before-open-key event: FullName and DesiredAccess come in read-only, and a handler can
 * supply KeyHandle, KeyHandleContext, GrantedAccess and KeyContext together with StopFiltering and
 * ResultCode. The pool keeps idle instances for reuse, up to twice the logical processor count.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryBeforeOpenKeyEventArgs : EventArgs {

		internal String Charset = null;

		internal String _FullName = null;
		public String FullName { get { return _FullName; } }

		internal int _DesiredAccess = (int)0;
		public int DesiredAccess { get { return _DesiredAccess; } }

		internal long _KeyHandle = 0;
		public long KeyHandle { get { return _KeyHandle; } set { _KeyHandle = value; } }

		internal IntPtr _KeyHandleContext = IntPtr.Zero;
		public IntPtr KeyHandleContext { get { return _KeyHandleContext; } set { _KeyHandleContext = value; } }

		/// <summary>
		/// GrantedAccess is a 32-bit int here, unlike the 64-bit long in the create-key event's
		/// args, so moving a value between the two needs an explicit cast.
		/// </summary>
		internal int _GrantedAccess = (int)0;
		public int GrantedAccess { get { return _GrantedAccess; } set { _GrantedAccess = value; } }

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } set { _KeyContext = value; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryBeforeOpenKeyEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		public CbregistryBeforeOpenKeyEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		/// <summary>
		/// When the list is empty a fresh object is constructed inside the lock, so Take never
		/// returns null.
		/// </summary>
		public CbregistryBeforeOpenKeyEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryBeforeOpenKeyEventArgs r = (CbregistryBeforeOpenKeyEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryBeforeOpenKeyEventArgs();
			}
		}

		public void Return(CbregistryBeforeOpenKeyEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

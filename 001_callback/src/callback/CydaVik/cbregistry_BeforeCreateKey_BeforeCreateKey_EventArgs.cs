/*
 * Carries a before-create-key request: the full name and desired access come in read-only, and the
 * handler can fill KeyHandle, KeyHandleContext, GrantedAccess and KeyContext in reply, along with
 * StopFiltering and ResultCode. Instances are recycled by the pool class, which keeps at most
 * twice the processor count of idle objects.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryBeforeCreateKeyEventArgs : EventArgs {

		internal String Charset = null;

		internal String _FullName = null;
		public String FullName { get { return _FullName; } }

		internal int _DesiredAccess = (int)0;
		public int DesiredAccess { get { return _DesiredAccess; } }

		/// <summary>
		/// KeyHandle and GrantedAccess are 64-bit longs here, while DesiredAccess is a 32-bit int.
		/// </summary>
		internal long _KeyHandle = 0;
		public long KeyHandle { get { return _KeyHandle; } set { _KeyHandle = value; } }

		internal IntPtr _KeyHandleContext = IntPtr.Zero;
		public IntPtr KeyHandleContext { get { return _KeyHandleContext; } set { _KeyHandleContext = value; } }

		internal long _GrantedAccess = 0;
		public long GrantedAccess { get { return _GrantedAccess; } set { _GrantedAccess = value; } }

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } set { _KeyContext = value; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryBeforeCreateKeyEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		public CbregistryBeforeCreateKeyEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		/// <summary>
		/// An object taken from the pool still holds the name, handle and context values of its
		/// previous use, so every field the caller depends on has to be assigned before the event
		/// is raised.
		/// </summary>
		public CbregistryBeforeCreateKeyEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryBeforeCreateKeyEventArgs r = (CbregistryBeforeCreateKeyEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryBeforeCreateKeyEventArgs();
			}
		}

		public void Return(CbregistryBeforeCreateKeyEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

/*
 * An after-set-value event argument with a read-only key context and settable Status, Processed,
 * StopFiltering and ResultCode, paired with a pool that recycles these objects through Take and
 * Return under a lock on one list.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryAfterSetValueEventArgs : EventArgs {

		internal String Charset = null;

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } }

		internal int _Status = (int)0;
		public int Status { get { return _Status; } set { _Status = value; } }

		internal bool _Processed = false;
		public bool Processed { get { return _Processed; } set { _Processed = value; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryAfterSetValueEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		/// <summary>
		/// Capacity is twice the processor count, overriding the initial 4; a 2-processor machine
		/// keeps at most 4 idle objects.
		/// </summary>
		public CbregistryAfterSetValueEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		public CbregistryAfterSetValueEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryAfterSetValueEventArgs r = (CbregistryAfterSetValueEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryAfterSetValueEventArgs();
			}
		}

		/// <summary>
		/// When the pool already holds maxPoolItems objects, the returned one is not kept and is
		/// left to the garbage collector.
		/// </summary>
		public void Return(CbregistryAfterSetValueEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

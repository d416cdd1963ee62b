/*
 * Holds a before-delete-value event: the key context and value name are read-only inputs, and the
 * handler answers through Processed, FireAfterEvent, StopFiltering and ResultCode. The
 * accompanying pool reuses instances, creating a new one only when none is idle.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryBeforeDeleteValueEventArgs : EventArgs {

		internal String Charset = null;

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } }

		/// <summary>
		/// ValueName starts null and has no public setter, so only code in the same assembly can
		/// assign it.
		/// </summary>
		internal String _ValueName = null;
		public String ValueName { get { return _ValueName; } }

		internal bool _Processed = false;
		public bool Processed { get { return _Processed; } set { _Processed = value; } }

		internal bool _FireAfterEvent = false;
		public bool FireAfterEvent { get { return _FireAfterEvent; } set { _FireAfterEvent = value; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryBeforeDeleteValueEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		public CbregistryBeforeDeleteValueEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		/// <summary>
		/// Removing from the end of the ArrayList avoids shifting the remaining elements, so each
		/// take costs constant time.
		/// </summary>
		public CbregistryBeforeDeleteValueEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryBeforeDeleteValueEventArgs r = (CbregistryBeforeDeleteValueEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryBeforeDeleteValueEventArgs();
			}
		}

		public void Return(CbregistryBeforeDeleteValueEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

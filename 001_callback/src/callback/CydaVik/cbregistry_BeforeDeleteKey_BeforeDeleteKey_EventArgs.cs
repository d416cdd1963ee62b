/*
 * Argument object for a before-delete-key event; the key context is read-only, and Processed,
 * FireAfterEvent, StopFiltering and ResultCode are writable flags and a code the handler returns.
 * The pool recycles these objects last-in first-out under a lock.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryBeforeDeleteKeyEventArgs : EventArgs {

		internal String Charset = null;

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } }

		internal bool _Processed = false;
		public bool Processed { get { return _Processed; } set { _Processed = value; } }

		/// <summary>
		/// Starts false on a new object; a pooled object keeps whatever value was last set.
		/// </summary>
		internal bool _FireAfterEvent = false;
		public bool FireAfterEvent { get { return _FireAfterEvent; } set { _FireAfterEvent = value; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryBeforeDeleteKeyEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		public CbregistryBeforeDeleteKeyEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		public CbregistryBeforeDeleteKeyEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryBeforeDeleteKeyEventArgs r = (CbregistryBeforeDeleteKeyEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryBeforeDeleteKeyEventArgs();
			}
		}

		/// <summary>
		/// Objects beyond the cap of twice the processor count are not stored; with 4 processors, a
		/// return made while 8 objects are already pooled is dropped.
		/// </summary>
		public void Return(CbregistryBeforeDeleteKeyEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

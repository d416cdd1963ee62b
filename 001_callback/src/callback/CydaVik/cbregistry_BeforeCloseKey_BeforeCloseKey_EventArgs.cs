/*
 * Argument object for a before-close-key event, exposing the key context read-only and letting a
 * handler set StopFiltering and ResultCode; the pool below reuses instances, taking from and
 * adding to the end of its list so the last one returned is the first reused.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryBeforeCloseKeyEventArgs : EventArgs {

		internal String Charset = null;

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryBeforeCloseKeyEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		public CbregistryBeforeCloseKeyEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		/// <summary>
		/// Take and Return lock the same ArrayList, so concurrent callers never see it midway
		/// through a removal or an add.
		/// </summary>
		public CbregistryBeforeCloseKeyEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryBeforeCloseKeyEventArgs r = (CbregistryBeforeCloseKeyEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryBeforeCloseKeyEventArgs();
			}
		}

		public void Return(CbregistryBeforeCloseKeyEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

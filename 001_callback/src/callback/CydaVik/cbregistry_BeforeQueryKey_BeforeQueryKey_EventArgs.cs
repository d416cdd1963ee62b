/*
 * Carries a before-query-key event: the key context and RequestedFields are read-only, and a
 * handler fills in the queried key's name, class name, subkey and value counts, maximum name,
 * class and data sizes, last write time and virtualization flags. Processed, FireAfterEvent,
 * StopFiltering and ResultCode return its decision. It matches the enumerate-key args without
 * Index, and instances pass through a pool that locks its list for every Take and Return.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryBeforeQueryKeyEventArgs : EventArgs {

		internal String Charset = null;

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } }

		/// <summary>
		/// RequestedFields is read-only; every settable field below exists whether or not it was
		/// requested, holding 0, null or false by default on a new object.
		/// </summary>
		internal int _RequestedFields = (int)0;
		public int RequestedFields { get { return _RequestedFields; } }

		/// <summary>
		/// The default is the file-time epoch in UTC, so converting an unset value with
		/// ToFileTimeUtc gives 0.
		/// </summary>
		internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc(0);
		public DateTime LastWriteTime { get { return _LastWriteTime; } set { _LastWriteTime = value; } }

		internal String _Name = null;
		public String Name { get { return _Name; } set { _Name = value; } }

		internal String _ClassName = null;
		public String ClassName { get { return _ClassName; } set { _ClassName = value; } }

		internal int _SubKeys = (int)0;
		public int SubKeys { get { return _SubKeys; } set { _SubKeys = value; } }

		internal int _MaxNameLength = (int)0;
		public int MaxNameLength { get { return _MaxNameLength; } set { _MaxNameLength = value; } }

		internal int _MaxClassNameLength = (int)0;
		public int MaxClassNameLength { get { return _MaxClassNameLength; } set { _MaxClassNameLength = value; } }

		internal int _Values = (int)0;
		public int Values { get { return _Values; } set { _Values = value; } }

		internal int _MaxValueNameLength = (int)0;
		public int MaxValueNameLength { get { return _MaxValueNameLength; } set { _MaxValueNameLength = value; } }

		internal int _MaxValueDataSize = (int)0;
		public int MaxValueDataSize { get { return _MaxValueDataSize; } set { _MaxValueDataSize = value; } }

		internal bool _VirtualizationCandidate = false;
		public bool VirtualizationCandidate { get { return _VirtualizationCandidate; } set { _VirtualizationCandidate = value; } }

		internal bool _VirtualizationEnabled = false;
		public bool VirtualizationEnabled { get { return _VirtualizationEnabled; } set { _VirtualizationEnabled = value; } }

		internal bool _VirtualTarget = false;
		public bool VirtualTarget { get { return _VirtualTarget; } set { _VirtualTarget = value; } }

		internal bool _VirtualStore = false;
		public bool VirtualStore { get { return _VirtualStore; } set { _VirtualStore = value; } }

		internal bool _VirtualSource = false;
		public bool VirtualSource { get { return _VirtualSource; } set { _VirtualSource = value; } }

		/// <summary>
		/// Processed, FireAfterEvent and StopFiltering start false and ResultCode starts at 0 on a
		/// new object; a pooled object keeps its previous values.
		/// </summary>
		internal bool _Processed = false;
		public bool Processed { get { return _Processed; } set { _Processed = value; } }

		internal bool _FireAfterEvent = false;
		public bool FireAfterEvent { get { return _FireAfterEvent; } set { _FireAfterEvent = value; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryBeforeQueryKeyEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		/// <summary>
		/// With one logical processor the pool holds at most 2 idle objects; the ArrayList is
		/// created with capacity equal to the cap, so filling it up to the cap does not grow it.
		/// </summary>
		public CbregistryBeforeQueryKeyEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		public CbregistryBeforeQueryKeyEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryBeforeQueryKeyEventArgs r = (CbregistryBeforeQueryKeyEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryBeforeQueryKeyEventArgs();
			}
		}

		public void Return(CbregistryBeforeQueryKeyEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

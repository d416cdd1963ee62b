/*
 * Carries a before-enumerate-key event: the key context, Index and RequestedFields come in
 * read-only, and a handler describes the enumerated subkey (name, class name, counts, maximum
 * lengths and sizes, last write time and five virtualization flags) through settable properties.
 * Processed, FireAfterEvent, StopFiltering and ResultCode return the handler's decision. A pool of
 * up to twice the processor count recycles instances through Take and Return, both locking one
 * list.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryBeforeEnumerateKeyEventArgs : EventArgs {

		internal String Charset = null;

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } }

		/// <summary>
		/// Index and RequestedFields have no setter, so a handler can read them but not change
		/// them.
		/// </summary>
		internal int _Index = (int)0;
		public int Index { get { return _Index; } }

		internal int _RequestedFields = (int)0;
		public int RequestedFields { get { return _RequestedFields; } }

		/// <summary>
		/// FromFileTimeUtc(0) gives the file-time epoch in UTC rather than DateTime.MinValue, so an
		/// unset time still converts back to file time 0.
		/// </summary>
		internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc(0);
		public DateTime LastWriteTime { get { return _LastWriteTime; } set { _LastWriteTime = value; } }

		internal String _Name = null;
		public String Name { get { return _Name; } set { _Name = value; } }

		internal String _ClassName = null;
		public String ClassName { get { return _ClassName; } set { _ClassName = value; } }

		/// <summary>
		/// The counts and maximum lengths default to 0 on a new object, but a pooled object keeps
		/// the numbers set by its last handler.
		/// </summary>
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

		/// <summary>
		/// The five virtualization flags are separate booleans, each defaulting to false and each
		/// settable on its own.
		/// </summary>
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

		internal bool _Processed = false;
		public bool Processed { get { return _Processed; } set { _Processed = value; } }

		internal bool _FireAfterEvent = false;
		public bool FireAfterEvent { get { return _FireAfterEvent; } set { _FireAfterEvent = value; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryBeforeEnumerateKeyEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		public CbregistryBeforeEnumerateKeyEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		/// <summary>
		/// Take returns the most recently returned instance: if A and then B were returned, the
		/// next Take yields B and the one after yields A.
		/// </summary>
		public CbregistryBeforeEnumerateKeyEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryBeforeEnumerateKeyEventArgs r = (CbregistryBeforeEnumerateKeyEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryBeforeEnumerateKeyEventArgs();
			}
		}

		public void Return(CbregistryBeforeEnumerateKeyEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

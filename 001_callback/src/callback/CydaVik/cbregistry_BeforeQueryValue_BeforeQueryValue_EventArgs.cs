/*
 * Holds a before-query-value event: the key context, ValueName, RequestedFields and the binary
 * buffer pointer with its capacity are read-only, while a handler reports ValueType, IntegerValue,
 * StringValue and BinaryValueSize. Processed, FireAfterEvent, StopFiltering and ResultCode carry
 * its answer, and a pool reuses instances. Unlike the enumerate-value args, the value name is an
 * input and there is no Index.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryBeforeQueryValueEventArgs : EventArgs {

		internal String Charset = null;

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } }

		/// <summary>
		/// ValueName has no setter here, so the name being queried is fixed for the handler.
		/// </summary>
		internal String _ValueName = null;
		public String ValueName { get { return _ValueName; } }

		internal int _RequestedFields = (int)0;
		public int RequestedFields { get { return _RequestedFields; } }

		internal int _ValueType = (int)0;
		public int ValueType { get { return _ValueType; } set { _ValueType = value; } }

		internal long _IntegerValue = 0;
		public long IntegerValue { get { return _IntegerValue; } set { _IntegerValue = value; } }

		internal String _StringValue = null;
		public String StringValue { get { return _StringValue; } set { _StringValue = value; } }

		internal IntPtr _BinaryValue = IntPtr.Zero;
		public IntPtr BinaryValue { get { return _BinaryValue; } }

		/// <summary>
		/// The buffer at BinaryValue and its capacity are fixed for the handler, which only sets
		/// how many bytes it reports in BinaryValueSize.
		/// </summary>
		internal int _MaxBinaryValueSize = (int)0;
		public int MaxBinaryValueSize { get { return _MaxBinaryValueSize; } }

		internal int _BinaryValueSize = (int)0;
		public int BinaryValueSize { get { return _BinaryValueSize; } set { _BinaryValueSize = value; } }

		internal bool _Processed = false;
		public bool Processed { get { return _Processed; } set { _Processed = value; } }

		internal bool _FireAfterEvent = false;
		public bool FireAfterEvent { get { return _FireAfterEvent; } set { _FireAfterEvent = value; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryBeforeQueryValueEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		public CbregistryBeforeQueryValueEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		public CbregistryBeforeQueryValueEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryBeforeQueryValueEventArgs r = (CbregistryBeforeQueryValueEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryBeforeQueryValueEventArgs();
			}
		}

		/// <summary>
		/// Return appends the object unchanged while the pool is under its cap and otherwise drops
		/// it.
		/// </summary>
		public void Return(CbregistryBeforeQueryValueEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

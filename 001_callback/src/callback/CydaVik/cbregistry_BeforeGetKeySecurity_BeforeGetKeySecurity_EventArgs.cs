/*
 * Carries a before-get-key-security event: the key context, SecurityInformation, a pointer to the
 * descriptor buffer and its Length are read-only, and a handler answers with LengthNeeded plus the
 * Processed, FireAfterEvent, StopFiltering and ResultCode flags and code. Its pool recycles
 * instances under a lock on one ArrayList.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
	public class CbregistryBeforeGetKeySecurityEventArgs : EventArgs {

		internal String Charset = null;

		internal IntPtr _KeyContext = IntPtr.Zero;
		public IntPtr KeyContext { get { return _KeyContext; } }

		internal int _SecurityInformation = (int)0;
		public int SecurityInformation { get { return _SecurityInformation; } }

		internal IntPtr _SecurityDescriptor = IntPtr.Zero;
		public IntPtr SecurityDescriptor { get { return _SecurityDescriptor; } }

		/// <summary>
		/// Length has no setter, while LengthNeeded does, so a handler can report a size that
		/// differs from the buffer's Length.
		/// </summary>
		internal int _Length = (int)0;
		public int Length { get { return _Length; } }

		internal int _LengthNeeded = (int)0;
		public int LengthNeeded { get { return _LengthNeeded; } set { _LengthNeeded = value; } }

		internal bool _Processed = false;
		public bool Processed { get { return _Processed; } set { _Processed = value; } }

		internal bool _FireAfterEvent = false;
		public bool FireAfterEvent { get { return _FireAfterEvent; } set { _FireAfterEvent = value; } }

		internal bool _StopFiltering = false;
		public bool StopFiltering { get { return _StopFiltering; } set { _StopFiltering = value; } }

		internal int _ResultCode = 0;
		public int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }

	}

	internal sealed class CbregistryBeforeGetKeySecurityEventArgsPool {
		private ArrayList items;
		int maxPoolItems = 4;

		public CbregistryBeforeGetKeySecurityEventArgsPool() {
			maxPoolItems = System.Environment.ProcessorCount * 2;
			items = new ArrayList( maxPoolItems );
		}

		public CbregistryBeforeGetKeySecurityEventArgs Take() {
			lock (items) {
				if (items.Count > 0)
				{
					CbregistryBeforeGetKeySecurityEventArgs r = (CbregistryBeforeGetKeySecurityEventArgs)items[ items.Count - 1 ];
					items.RemoveAt(items.Count - 1);
					return r;
				}
				return new CbregistryBeforeGetKeySecurityEventArgs();
			}
		}

		/// <summary>
		/// The object is appended unchanged while fewer than maxPoolItems are held, so its fields
		/// keep their current values until the next user overwrites them.
		/// </summary>
		public void Return(CbregistryBeforeGetKeySecurityEventArgs obj) {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add((Object)obj);
			}
		}

	}

}

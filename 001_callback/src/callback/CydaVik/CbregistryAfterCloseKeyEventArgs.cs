using System;

namespace callback.CydaVik {
	/// <summary>
	///	<para>This event is fired <em>after</em> <strong>CloseKey</strong> operation.</para>
	///	<para>A handlier for this event must synchronously postprocess the result of actual operation.</para>
	/// </summary>
		/// <remarks>
		/// The event is fired for post-processing. 
		/// </remarks>
	public class CbregistryAfterCloseKeyEventArgs : EventArgs {
		internal String Charset = null;// used for string marshalling, DON'T REMOVE
		internal IntPtr _KeyContext = IntPtr.Zero;
		internal Int32 _ResultCode = 0;
		// End of the properties block. Class users: DO NOT REMOVE THIS LINE OR THE COMMENT ABOVE IT.

		public CbregistryAfterCloseKeyEventArgs() { }

		/// <summary>
		/// Read-only here; the value is set by the component before the handler runs.
		/// </summary>
		public IntPtr KeyContext {
			get {
				return this._KeyContext;
			}
		}

		public Int32 ResultCode {
			get {
				return this._ResultCode;
			}
			set {
				this._ResultCode = value;
			}
		}
	} /* CbregistryAfterCloseKeyEventArgs */

	#region CbregistryAfterCloseKeyEventArgsPool
	/// <summary>
	/// Keeps at most ProcessorCount * 2 recycled objects, e.g. 16 on an 8-core machine; the initial
	/// 4 is always overwritten in the constructor.
	/// </summary>
	internal sealed class CbregistryAfterCloseKeyEventArgsPool {
		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbregistryAfterCloseKeyEventArgsPool () {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			this.items = new System.Collections.ArrayList (maxPoolItems);
		}

		/// <summary>
		/// Reuses the most recently returned object, or creates a new one when the pool is empty.
		/// Fields are not reset, so a reused object still holds the values of its previous event.
		/// </summary>
		public CbregistryAfterCloseKeyEventArgs Take () {
			lock (this.items) {
				if (this.items.Count > 0) {
					CbregistryAfterCloseKeyEventArgs retVal = (CbregistryAfterCloseKeyEventArgs) this.items [this.items.Count - 1];
					this.items.RemoveAt (this.items.Count - 1);
					return retVal;
				} else
					return new CbregistryAfterCloseKeyEventArgs ();
			}
		}

		/// <summary>
		/// Once the pool is full, a returned object is dropped and left to the garbage collector.
		/// </summary>
		public void Return (CbregistryAfterCloseKeyEventArgs obj) {
			lock (this.items) {
				if (this.items.Count < maxPoolItems)
					this.items.Add (obj);
			}
		}
	} /* CbregistryAfterCloseKeyEventArgsPool */
	#endregion

} /* namespace callback.CydaVik */

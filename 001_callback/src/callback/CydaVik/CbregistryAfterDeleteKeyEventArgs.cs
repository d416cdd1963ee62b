using System;

namespace callback.CydaVik {
	/// <summary>
	///	<para>This event is fired <em>after</em> <strong>DeleteKey</strong> operation.</para>
	///	<para>A handlier for this event must synchronously postprocess the result of actual operation.</para>
	/// </summary>
		/// <remarks>
		/// This event is fired for post-processing. There can be two choices:
		/// <list>
		///  <item>Set <strong>ResultCode</strong> to non-zero to block the system registry operation.</item>
		///  <item>Modify the contents of the method's parameters: <strong>Status</strong>, <strong>Processed</strong>, etc.</item>
		/// </list>
		///
		/// Use this event to observe the results of the method. To block the call issue <strong>CydaVik::SystemReturn</strong> method specifying non-zero return code.
		///
		/// Please note that Windows system schedules the actual operation. 'Before' is not the moment the actual operation begins. 'After' is not the moment when the operation is completed.
		/// </remarks>
	public class CbregistryAfterDeleteKeyEventArgs : EventArgs {
		internal String Charset = null;// used for string marshalling, DON'T REMOVE
		internal IntPtr _KeyContext = IntPtr.Zero;
		internal Int32 _Status = 0;
		internal Boolean _Processed = false;
		internal Boolean _StopFiltering = false;
		internal Int32 _ResultCode = 0;
		// End of the properties block. Class users: DO NOT REMOVE THIS LINE OR THE COMMENT ABOVE IT.

		public CbregistryAfterDeleteKeyEventArgs() { }

		public IntPtr KeyContext {
			get {
				return this._KeyContext;
			}
		}

		public Int32 Status {
			get {
				return this._Status;
			}
			set {
				this._Status = value;
			}
		}

		public Boolean Processed {
			get {
				return this._Processed;
			}
			set {
				this._Processed = value;
			}
		}

		public Boolean StopFiltering {
			get {
				return this._StopFiltering;
			}
			set {
				this._StopFiltering = value;
			}
		}

		/// <summary>
		/// Per the remarks, setting this to non-zero blocks the operation; zero leaves it as the
		/// system completed it.
		/// </summary>
		public Int32 ResultCode {
			get {
				return this._ResultCode;
			}
			set {
				this._ResultCode = value;
			}
		}
	} /* CbregistryAfterDeleteKeyEventArgs */

	#region CbregistryAfterDeleteKeyEventArgsPool
	/// <summary>
	/// Bounded, lock-guarded pool of ProcessorCount * 2 items; for example, 4 cores give 8 items.
	/// </summary>
	internal sealed class CbregistryAfterDeleteKeyEventArgsPool {
		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbregistryAfterDeleteKeyEventArgsPool () {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			this.items = new System.Collections.ArrayList (maxPoolItems);
		}

		/// <summary>
		/// Last in, first out. The object is not cleared, so every field must be assigned before it
		/// is handed to a handler.
		/// </summary>
		public CbregistryAfterDeleteKeyEventArgs Take () {
			lock (this.items) {
				if (this.items.Count > 0) {
					CbregistryAfterDeleteKeyEventArgs retVal = (CbregistryAfterDeleteKeyEventArgs) this.items [this.items.Count - 1];
					this.items.RemoveAt (this.items.Count - 1);
					return retVal;
				} else
					return new CbregistryAfterDeleteKeyEventArgs ();
			}
		}

		/// <summary>
		/// Objects beyond the limit are not kept and are simply left for collection.
		/// </summary>
		public void Return (CbregistryAfterDeleteKeyEventArgs obj) {
			lock (this.items) {
				if (this.items.Count < maxPoolItems)
					this.items.Add (obj);
			}
		}
	} /* CbregistryAfterDeleteKeyEventArgsPool */
	#endregion

} /* namespace callback.CydaVik */

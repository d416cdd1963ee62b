using System;

namespace callback.CydaVik {
	/// <summary>
	///	<para>This event is fired <em>after</em> <strong>CreateKey</strong> operation.</para>
	///	<para>A handlier for this event must synchronously postprocess the result of actual operation.</para>
	/// </summary>
		/// <remarks>
		/// The event is fired for post-processing. There can be two choices:
		/// <list>
		///  <item>Set <strong>ResultCode</strong> to non-zero to block the system registry operation.</item>
		///  <item>Modify the contents of the method's parameters: <strong>Status</strong>, <strong>KeyHandle</strong>, <strong>GrantedAccess</strong>, etc.</item>
		/// </list>
		///
		/// Use this event to observe or modify the results of the method. To block the call issue <strong>CydaVik::SystemReturn</strong> method specifying non-zero return code.
		///
		/// The opposite <strong>AfterCloseKey</strong> event corresponds to this one to inform that the opened key is closed.
		///
		/// Please note that Windows system schedules the actual operation. 'Before' is not the moment the actual operation begins. 'After' is not the moment when the operation is completed.
		/// </remarks>
	public class CbregistryAfterCreateKeyEventArgs : EventArgs {
		internal String Charset = null;// used for string marshalling, DON'T REMOVE
		internal IntPtr _KeyContext = IntPtr.Zero;
		internal Int32 _Status = 0;
		internal Int64 _KeyHandle = 0;
		internal IntPtr _KeyHandleContext = IntPtr.Zero;
		internal Int32 _GrantedAccess = 0;
		internal Boolean _StopFiltering = false;
		internal Int32 _ResultCode = 0;
		// End of the properties block. Class users: DO NOT REMOVE THIS LINE OR THE COMMENT ABOVE IT.

		public CbregistryAfterCreateKeyEventArgs() { }

		/// <summary>
		/// Read-only for handlers, unlike KeyHandleContext, which a handler may replace.
		/// </summary>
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

		public Int64 KeyHandle {
			get {
				return this._KeyHandle;
			}
			set {
				this._KeyHandle = value;
			}
		}

		public IntPtr KeyHandleContext {
			get {
				return this._KeyHandleContext;
			}
			set {
				this._KeyHandleContext = value;
			}
		}

		public Int32 GrantedAccess {
			get {
				return this._GrantedAccess;
			}
			set {
				this._GrantedAccess = value;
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
		/// Per the remarks, a non-zero value blocks the system registry operation.
		/// </summary>
		public Int32 ResultCode {
			get {
				return this._ResultCode;
			}
			set {
				this._ResultCode = value;
			}
		}
	} /* CbregistryAfterCreateKeyEventArgs */

	#region CbregistryAfterCreateKeyEventArgsPool
	/// <summary>
	/// Same bounded pool as the other event types: at most ProcessorCount * 2 items, and each
	/// access is taken under a lock on the item list.
	/// </summary>
	internal sealed class CbregistryAfterCreateKeyEventArgsPool {
		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbregistryAfterCreateKeyEventArgsPool () {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			this.items = new System.Collections.ArrayList (maxPoolItems);
		}

		/// <summary>
		/// Taking from the end of the list avoids shifting elements. A recycled object keeps stale
		/// field values until they are assigned again.
		/// </summary>
		public CbregistryAfterCreateKeyEventArgs Take () {
			lock (this.items) {
				if (this.items.Count > 0) {
					CbregistryAfterCreateKeyEventArgs retVal = (CbregistryAfterCreateKeyEventArgs) this.items [this.items.Count - 1];
					this.items.RemoveAt (this.items.Count - 1);
					return retVal;
				} else
					return new CbregistryAfterCreateKeyEventArgs ();
			}
		}

		/// <summary>
		/// When the pool is already at its limit, the object is discarded instead of being stored.
		/// </summary>
		public void Return (CbregistryAfterCreateKeyEventArgs obj) {
			lock (this.items) {
				if (this.items.Count < maxPoolItems)
					this.items.Add (obj);
			}
		}
	} /* CbregistryAfterCreateKeyEventArgsPool */
	#endregion

} /* namespace callback.CydaVik */

using System;

namespace callback.CydaVik {
	/// <summary>
	///	<para>This event is fired <em>after</em> <strong>OpenKey</strong> operation.</para>
	///	<para>A handlier for this event must synchronously postprocess the result of actual operation.</para>
	/// </summary>
		/// <remarks>
		/// This event is fired for post-processing. There can be two choices:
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
	public class CbregistryAfterOpenKeyEventArgs : EventArgs {
		internal String Charset = null;// used for string marshalling, DON'T REMOVE
		internal IntPtr _KeyContext = IntPtr.Zero;
		internal Int32 _Status = 0;
		/// <summary>
		/// A 64-bit field regardless of process bitness, so the handle value fits on both 32-bit
		/// and 64-bit processes.
		/// </summary>
		internal Int64 _KeyHandle = 0;
		internal IntPtr _KeyHandleContext = IntPtr.Zero;
		internal Int32 _GrantedAccess = 0;
		internal Boolean _StopFiltering = false;
		internal Int32 _ResultCode = 0;
		// End of the properties block. Class users: DO NOT REMOVE THIS LINE OR THE COMMENT ABOVE IT.

		public CbregistryAfterOpenKeyEventArgs() { }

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

		/// <summary>
		/// A settable per-handle context. Per the remarks, the AfterCloseKey event corresponds to
		/// this open.
		/// </summary>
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

		public Int32 ResultCode {
			get {
				return this._ResultCode;
			}
			set {
				this._ResultCode = value;
			}
		}
	} /* CbregistryAfterOpenKeyEventArgs */

	#region CbregistryAfterOpenKeyEventArgsPool
	/// <summary>
	/// Bounded, lock-guarded pool of ProcessorCount * 2 items.
	/// </summary>
	internal sealed class CbregistryAfterOpenKeyEventArgsPool {
		System.Collections.ArrayList items;
		/// <summary>
		/// A static field, shared by all pools of this type.
		/// </summary>
		internal static byte[] byteData;
		int maxPoolItems = 4;

		public CbregistryAfterOpenKeyEventArgsPool () {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			this.items = new System.Collections.ArrayList (maxPoolItems);
		}

		/// <summary>
		/// Returns the last pooled object without clearing it, or a new one when the pool is empty.
		/// </summary>
		public CbregistryAfterOpenKeyEventArgs Take () {
			lock (this.items) {
				if (this.items.Count > 0) {
					CbregistryAfterOpenKeyEventArgs retVal = (CbregistryAfterOpenKeyEventArgs) this.items [this.items.Count - 1];
					this.items.RemoveAt (this.items.Count - 1);
					return retVal;
				} else
					return new CbregistryAfterOpenKeyEventArgs ();
			}
		}

		/// <summary>
		/// When the pool is full, the returned object is not kept.
		/// </summary>
		public void Return (CbregistryAfterOpenKeyEventArgs obj) {
			lock (this.items) {
				if (this.items.Count < maxPoolItems)
					this.items.Add (obj);
			}
		}
	} /* CbregistryAfterOpenKeyEventArgsPool */
	#endregion

} /* namespace callback.CydaVik */

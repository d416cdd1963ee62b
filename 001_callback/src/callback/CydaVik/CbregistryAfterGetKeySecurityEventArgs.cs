using System;

namespace callback.CydaVik {
	/// <summary>
	///	<para>This event is fired <em>after</em> <strong>GetKeySecurity</strong> operation.</para>
	///	<para>A handlier for this event must synchronously postprocess the result of actual operation.</para>
	/// </summary>
		/// <remarks>
		/// This event is fired for post-processing. There can be two choices:
		/// <list>
		///  <item>Set <strong>ResultCode</strong> to non-zero to block the system registry operation.</item>
		///  <item>Modify the contents of the method's parameters and update the value of <strong>LengthNeeded</strong>.</item>
		/// </list>
		///
		/// Use this event to observe the results of the method. To block the call issue <strong>CydaVik::SystemReturn</strong> method specifying non-zero return code.
		///
		/// Please note that Windows system schedules the actual operation. 'Before' is not the moment the actual operation begins. 'After' is not the moment when the operation is completed.
		/// </remarks>
	public class CbregistryAfterGetKeySecurityEventArgs : EventArgs {
		internal String Charset = null;// used for string marshalling, DON'T REMOVE
		internal IntPtr _KeyContext = IntPtr.Zero;
		internal Int32 _Status = 0;
		internal Int32 _SecurityInformation = 0;
		/// <summary>
		/// The descriptor pointer and its buffer Length are read-only; a handler can change only
		/// LengthNeeded.
		/// </summary>
		internal IntPtr _SecurityDescriptor = IntPtr.Zero;
		internal Int32 _Length = 0;
		internal Int32 _LengthNeeded = 0;
		internal Boolean _Processed = false;
		internal Boolean _StopFiltering = false;
		internal Int32 _ResultCode = 0;
		// End of the properties block. Class users: DO NOT REMOVE THIS LINE OR THE COMMENT ABOVE IT.

		public CbregistryAfterGetKeySecurityEventArgs() { }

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

		public Int32 SecurityInformation {
			get {
				return this._SecurityInformation;
			}
		}

		public IntPtr SecurityDescriptor {
			get {
				return this._SecurityDescriptor;
			}
		}

		public Int32 Length {
			get {
				return this._Length;
			}
		}

		/// <summary>
		/// Per the remarks, update this value when the descriptor content is modified.
		/// </summary>
		public Int32 LengthNeeded {
			get {
				return this._LengthNeeded;
			}
			set {
				this._LengthNeeded = value;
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

		public Int32 ResultCode {
			get {
				return this._ResultCode;
			}
			set {
				this._ResultCode = value;
			}
		}
	} /* CbregistryAfterGetKeySecurityEventArgs */

	#region CbregistryAfterGetKeySecurityEventArgsPool
	/// <summary>
	/// Bounded, lock-guarded pool of ProcessorCount * 2 items.
	/// </summary>
	internal sealed class CbregistryAfterGetKeySecurityEventArgsPool {
		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbregistryAfterGetKeySecurityEventArgsPool () {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			this.items = new System.Collections.ArrayList (maxPoolItems);
		}

		/// <summary>
		/// The object is returned without any reset of its fields.
		/// </summary>
		public CbregistryAfterGetKeySecurityEventArgs Take () {
			lock (this.items) {
				if (this.items.Count > 0) {
					CbregistryAfterGetKeySecurityEventArgs retVal = (CbregistryAfterGetKeySecurityEventArgs) this.items [this.items.Count - 1];
					this.items.RemoveAt (this.items.Count - 1);
					return retVal;
				} else
					return new CbregistryAfterGetKeySecurityEventArgs ();
			}
		}

		/// <summary>
		/// Objects beyond the limit are discarded.
		/// </summary>
		public void Return (CbregistryAfterGetKeySecurityEventArgs obj) {
			lock (this.items) {
				if (this.items.Count < maxPoolItems)
					this.items.Add (obj);
			}
		}
	} /* CbregistryAfterGetKeySecurityEventArgsPool */
	#endregion

} /* namespace callback.CydaVik */

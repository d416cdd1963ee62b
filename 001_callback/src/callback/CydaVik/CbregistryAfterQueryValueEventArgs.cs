using System;

namespace callback.CydaVik {
	/// <summary>
	///	<para>This event is fired <em>after</em> <strong>QueryValue</strong> operation.</para>
	///	<para>A handlier for this event must synchronously postprocess the result of actual operation.</para>
	/// </summary>
		/// <remarks>
		/// This event is fired for post-processing. There can be two choices:
		/// <list>
		///  <item>Set <strong>ResultCode</strong> to non-zero to block the system registry operation.</item>
		///  <item>Modify the contents of the method's parameters: <strong>Status</strong>, <strong>ValueType</strong>, <strong>IntegerValue</strong>, <strong>StringValue</strong>, etc.</item>
		/// </list>
		///
		/// Use this event to observe or modify the results of the method. To block the call issue <strong>CydaVik::SystemReturn</strong> method specifying non-zero return code.
		///
		/// Please note that Windows system schedules the actual operation. 'Before' is not the moment the actual operation begins. 'After' is not the moment when the operation is completed.
		/// </remarks>
	public class CbregistryAfterQueryValueEventArgs : EventArgs {
		internal String Charset = null;// used for string marshalling, DON'T REMOVE
		internal IntPtr _KeyContext = IntPtr.Zero;
		internal Int32 _Status = 0;
		internal String _ValueName = null;
		internal Int32 _ValidFields = 0;
		internal Int32 _ValueType = 0;
		internal Int64 _IntegerValue = 0;
		internal String _StringValue = null;
		internal IntPtr _BinaryValue = IntPtr.Zero;
		internal Int32 _MaxBinaryValueSize = 0;
		internal Int32 _BinaryValueSize = 0;
		internal Boolean _Processed = false;
		internal Boolean _StopFiltering = false;
		internal Int32 _ResultCode = 0;
		// End of the properties block. Class users: DO NOT REMOVE THIS LINE OR THE COMMENT ABOVE IT.

		public CbregistryAfterQueryValueEventArgs() { }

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

		/// <summary>
		/// Read-only here, whereas the enumerate event lets handlers change ValueName.
		/// </summary>
		public String ValueName {
			get {
				return this._ValueName;
			}
		}

		public Int32 ValidFields {
			get {
				return this._ValidFields;
			}
		}

		public Int32 ValueType {
			get {
				return this._ValueType;
			}
			set {
				this._ValueType = value;
			}
		}

		public Int64 IntegerValue {
			get {
				return this._IntegerValue;
			}
			set {
				this._IntegerValue = value;
			}
		}

		public String StringValue {
			get {
				return this._StringValue;
			}
			set {
				this._StringValue = value;
			}
		}

		public IntPtr BinaryValue {
			get {
				return this._BinaryValue;
			}
		}

		/// <summary>
		/// Read-only capacity of the native buffer behind BinaryValue. BinaryValueSize can be set
		/// independently of it.
		/// </summary>
		public Int32 MaxBinaryValueSize {
			get {
				return this._MaxBinaryValueSize;
			}
		}

		public Int32 BinaryValueSize {
			get {
				return this._BinaryValueSize;
			}
			set {
				this._BinaryValueSize = value;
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
	} /* CbregistryAfterQueryValueEventArgs */

	#region CbregistryAfterQueryValueEventArgsPool
	/// <summary>
	/// Bounded, lock-guarded pool of ProcessorCount * 2 items.
	/// </summary>
	internal sealed class CbregistryAfterQueryValueEventArgsPool {
		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbregistryAfterQueryValueEventArgsPool () {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			this.items = new System.Collections.ArrayList (maxPoolItems);
		}

		/// <summary>
		/// A reused object keeps its previous value data until it is reassigned.
		/// </summary>
		public CbregistryAfterQueryValueEventArgs Take () {
			lock (this.items) {
				if (this.items.Count > 0) {
					CbregistryAfterQueryValueEventArgs retVal = (CbregistryAfterQueryValueEventArgs) this.items [this.items.Count - 1];
					this.items.RemoveAt (this.items.Count - 1);
					return retVal;
				} else
					return new CbregistryAfterQueryValueEventArgs ();
			}
		}

		/// <summary>
		/// When the pool is full, the object is discarded.
		/// </summary>
		public void Return (CbregistryAfterQueryValueEventArgs obj) {
			lock (this.items) {
				if (this.items.Count < maxPoolItems)
					this.items.Add (obj);
			}
		}
	} /* CbregistryAfterQueryValueEventArgsPool */
	#endregion

} /* namespace callback.CydaVik */

using System;

namespace callback.CydaVik {
	/// <summary>
	///	<para>This event is fired <em>after</em> <strong>QueryKey</strong> operation.</para>
	///	<para>A handlier for this event must synchronously postprocess the result of actual operation.</para>
	/// </summary>
		/// <remarks>
		/// This event is fired for post-processing. There can be two choices:
		/// <list>
		///  <item>Set <strong>ResultCode</strong> to non-zero to block the system registry operation.</item>
		///  <item>Modify the contents of the method's parameters: <strong>Status</strong>, <strong>Name</strong>, <strong>ClassName</strong>, <strong>VirtualizationCandidate</strong>, etc.</item>
		/// </list>
		///
		/// Use this event to observe or modify the results of the method. To block the call issue <strong>CydaVik::SystemReturn</strong> method specifying non-zero return code.
		///
		/// Please note that Windows system schedules the actual operation. 'Before' is not the moment the actual operation begins. 'After' is not the moment when the operation is completed.
		/// </remarks>
	public class CbregistryAfterQueryKeyEventArgs : EventArgs {
		internal String Charset = null;// used for string marshalling, DON'T REMOVE
		internal IntPtr _KeyContext = IntPtr.Zero;
		internal Int32 _Status = 0;
		internal Int32 _ValidFields = 0;
		/// <summary>
		/// Defaults to 1601-01-01 UTC, which is file time zero.
		/// </summary>
		internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc( 0 );
		internal String _Name = null;
		internal String _ClassName = null;
		internal Int32 _SubKeys = 0;
		internal Int32 _MaxNameLength = 0;
		internal Int32 _MaxClassNameLength = 0;
		internal Int32 _Values = 0;
		internal Int32 _MaxValueNameLength = 0;
		internal Int32 _MaxValueDataSize = 0;
		internal Boolean _VirtualizationCandidate = false;
		internal Boolean _VirtualizationEnabled = false;
		internal Boolean _VirtualTarget = false;
		internal Boolean _VirtualStore = false;
		internal Boolean _VirtualSource = false;
		internal Boolean _Processed = false;
		internal Boolean _StopFiltering = false;
		internal Int32 _ResultCode = 0;
		// End of the properties block. Class users: DO NOT REMOVE THIS LINE OR THE COMMENT ABOVE IT.

		public CbregistryAfterQueryKeyEventArgs() { }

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
		/// Read-only for handlers. It presumably indicates which key information fields below hold
		/// data.
		/// </summary>
		public Int32 ValidFields {
			get {
				return this._ValidFields;
			}
		}

		public DateTime LastWriteTime {
			get {
				return this._LastWriteTime;
			}
			set {
				this._LastWriteTime = value;
			}
		}

		public String Name {
			get {
				return this._Name;
			}
			set {
				this._Name = value;
			}
		}

		public String ClassName {
			get {
				return this._ClassName;
			}
			set {
				this._ClassName = value;
			}
		}

		public Int32 SubKeys {
			get {
				return this._SubKeys;
			}
			set {
				this._SubKeys = value;
			}
		}

		public Int32 MaxNameLength {
			get {
				return this._MaxNameLength;
			}
			set {
				this._MaxNameLength = value;
			}
		}

		public Int32 MaxClassNameLength {
			get {
				return this._MaxClassNameLength;
			}
			set {
				this._MaxClassNameLength = value;
			}
		}

		public Int32 Values {
			get {
				return this._Values;
			}
			set {
				this._Values = value;
			}
		}

		public Int32 MaxValueNameLength {
			get {
				return this._MaxValueNameLength;
			}
			set {
				this._MaxValueNameLength = value;
			}
		}

		public Int32 MaxValueDataSize {
			get {
				return this._MaxValueDataSize;
			}
			set {
				this._MaxValueDataSize = value;
			}
		}

		public Boolean VirtualizationCandidate {
			get {
				return this._VirtualizationCandidate;
			}
			set {
				this._VirtualizationCandidate = value;
			}
		}

		public Boolean VirtualizationEnabled {
			get {
				return this._VirtualizationEnabled;
			}
			set {
				this._VirtualizationEnabled = value;
			}
		}

		public Boolean VirtualTarget {
			get {
				return this._VirtualTarget;
			}
			set {
				this._VirtualTarget = value;
			}
		}

		public Boolean VirtualStore {
			get {
				return this._VirtualStore;
			}
			set {
				this._VirtualStore = value;
			}
		}

		public Boolean VirtualSource {
			get {
				return this._VirtualSource;
			}
			set {
				this._VirtualSource = value;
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
	} /* CbregistryAfterQueryKeyEventArgs */

	#region CbregistryAfterQueryKeyEventArgsPool
	/// <summary>
	/// Bounded, lock-guarded pool of ProcessorCount * 2 items. Fields are not reset between uses.
	/// </summary>
	internal sealed class CbregistryAfterQueryKeyEventArgsPool {
		System.Collections.ArrayList items;
		int maxPoolItems = 4;

		public CbregistryAfterQueryKeyEventArgsPool () {
			this.maxPoolItems = Environment.ProcessorCount * 2;
			this.items = new System.Collections.ArrayList (maxPoolItems);
		}

		/// <summary>
		/// Name, ClassName and the counters may still hold values from the previous query.
		/// </summary>
		public CbregistryAfterQueryKeyEventArgs Take () {
			lock (this.items) {
				if (this.items.Count > 0) {
					CbregistryAfterQueryKeyEventArgs retVal = (CbregistryAfterQueryKeyEventArgs) this.items [this.items.Count - 1];
					this.items.RemoveAt (this.items.Count - 1);
					return retVal;
				} else
					return new CbregistryAfterQueryKeyEventArgs ();
			}
		}

		/// <summary>
		/// Objects beyond the limit are dropped.
		/// </summary>
		public void Return (CbregistryAfterQueryKeyEventArgs obj) {
			lock (this.items) {
				if (this.items.Count < maxPoolItems)
					this.items.Add (obj);
			}
		}
	} /* CbregistryAfterQueryKeyEventArgsPool */
	#endregion

} /* namespace callback.CydaVik */

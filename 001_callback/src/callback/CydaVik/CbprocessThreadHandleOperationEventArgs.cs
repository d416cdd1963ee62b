using System;
using System.Collections;

using cbf220X;

	namespace callback.CydaVik { 


/// <summary>
///   EventArgs type for <see cref = "CydaVik.CbprocessThreadHandleOperation" /> event.
/// </summary>
public class CbprocessThreadHandleOperationEventArgs : EventArgs {

	#region Fields

	
	/// <summary>
	///   If false, this is a thread opening; otherwise, this is a thread duplication.
	/// </summary>
	public bool Duplication {
		get {
			return this._Duplication;
		}
	}
	
	/// <summary>
	///   Process ID.
	/// </summary>
	public int ProcessId {
		get {
			return this._ProcessId;
		}
	}
	
	/// <summary>
	///   Thread ID.
	/// </summary>
	public int ThreadId {
		get {
			return this._ThreadId;
		}
	}
	
	/// <summary>
	///   The ID of the process that initiates this opening/duplication (or its parent process ID). 
	/// </summary>
	public int OriginatorProcessId {
		get {
			return this._OriginatorProcessId;
		}
	}
	
	/// <summary>
	///   The ID of the thread that initiates this opening/duplication.
	/// </summary>
	public int OriginatorThreadId {
		get {
			return this._OriginatorThreadId;
		}
	}
	
	/// <summary>
	///   Source process ID (if Operation == cbprocesspoDuplicate)
	/// </summary>
	public int SourceProcessId {
		get {
			return this._SourceProcessId;
		}
	}
	
	/// <summary>
	///   Target Process ID (if Operation == cbprocesspoDuplicate)
	/// </summary>
	public int TargetProcessId {
		get {
			return this._TargetProcessId;
		}
	}
	
	/// <summary>
	///   The original requested process access rights. 
	/// </summary>
	public int OriginalDesiredAccess {
		get {
			return this._OriginalDesiredAccess;
		}
	}
	
	/// <summary>
	///   The current requested process access rights. 
	/// </summary>
	public int DesiredAccess {
		get {
			return this._DesiredAccess;
		}
		// A handler may change the rights requested; OriginalDesiredAccess keeps the request as
		// first made.
		set {
			this._DesiredAccess = value;
		}
	}
	
	/// <summary>
	///   Result code returned to driver or to process.
	/// </summary>
	public int ResultCode {
		get {
			return this._ResultCode;
		}
		set {
			this._ResultCode = value;
		}
	}
	
	
	/// <summary>
	/// For an open, ProcessId and ThreadId identify the target; for a duplication, SourceProcessId
	/// and TargetProcessId apply. Fields that don't apply keep their previous values.
	/// </summary>
	internal bool _Duplication = false;
	internal int _ProcessId = 0;
	internal int _ThreadId = 0;
	internal int _OriginatorProcessId = 0;
	internal int _OriginatorThreadId = 0;
	internal int _SourceProcessId = 0;
	internal int _TargetProcessId = 0;
	internal int _OriginalDesiredAccess = 0;
	internal int _DesiredAccess = 0;
	internal int _ResultCode = 0;
	
	
	#endregion

	public CbprocessThreadHandleOperationEventArgs() { 
	} 


	#region Internal fields
	internal String Charset = null;
	#endregion

}
	}



namespace callback.CydaVik { 
/// <summary>
/// Pool of auxiliary classes to service events with minimal new allocations.
/// For internal use only.
/// </summary>
	internal sealed class CbprocessThreadHandleOperationEventArgsPool {
		/// <summary>
		/// Shared LIFO list that is also the lock target.
		/// </summary>
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbprocessThreadHandleOperationEventArgsPool() {
			// The cap is twice the processor count.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Reused objects keep their old access and result values, so all fields must be reassigned
		/// before reuse.
		/// </summary>
		public CbprocessThreadHandleOperationEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbprocessThreadHandleOperationEventArgs tmp = (CbprocessThreadHandleOperationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return tmp;
				} else {
					return new CbprocessThreadHandleOperationEventArgs();
				}
			}
		}

		/// <summary>
		/// Objects past the cap are dropped.
		/// </summary>
		public void Return(CbprocessThreadHandleOperationEventArgs obj)  {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}


/* end CbprocessThreadHandleOperationEventArgs.cs */

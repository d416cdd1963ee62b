using System;
using System.Collections;

using cbf220X;

	namespace callback.CydaVik { 


/// <summary>
///   EventArgs type for <see cref = "CydaVik.CbprocessProcessHandleOperation" /> event.
/// </summary>
public class CbprocessProcessHandleOperationEventArgs : EventArgs {

	#region Fields

	
	/// <summary>
	///   If false, this is a process opening; otherwise, this is a process duplication.
	/// </summary>
	public bool Duplication {
		get {
			return this._Duplication;
		}
	}
	
	/// <summary>
	///   Process ID (if Operation == cbprocesspoOpen).
	/// </summary>
	public int ProcessId {
		get {
			return this._ProcessId;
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
		// Writable so a handler can change the access rights requested; OriginalDesiredAccess
		// keeps the value first requested for comparison.
		get {
			return this._DesiredAccess;
		}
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
	/// Duplication selects which IDs matter: ProcessId for an open, SourceProcessId and
	/// TargetProcessId for a duplication. The unused ones keep whatever was last assigned.
	/// </summary>
	internal bool _Duplication = false;
	internal int _ProcessId = 0;
	internal int _OriginatorProcessId = 0;
	internal int _OriginatorThreadId = 0;
	internal int _SourceProcessId = 0;
	internal int _TargetProcessId = 0;
	internal int _OriginalDesiredAccess = 0;
	internal int _DesiredAccess = 0;
	internal int _ResultCode = 0;
	
	
	#endregion

	public CbprocessProcessHandleOperationEventArgs() { 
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
	internal sealed class CbprocessProcessHandleOperationEventArgsPool {
		/// <summary>
		/// Shared LIFO list that is also the lock target.
		/// </summary>
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbprocessProcessHandleOperationEventArgsPool() {
			// The cap is twice the processor count.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Reused objects keep the stale DesiredAccess and ResultCode values, so every field must
		/// be reassigned before reuse.
		/// </summary>
		public CbprocessProcessHandleOperationEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbprocessProcessHandleOperationEventArgs tmp = (CbprocessProcessHandleOperationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return tmp;
				} else {
					return new CbprocessProcessHandleOperationEventArgs();
				}
			}
		}

		/// <summary>
		/// Objects past the cap are dropped and left to the garbage collector.
		/// </summary>
		public void Return(CbprocessProcessHandleOperationEventArgs obj)  {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}


/* end CbprocessProcessHandleOperationEventArgs.cs */

using System;
using System.Collections;

using cbf220X;

	namespace callback.CydaVik { 


/// <summary>
///   EventArgs type for <see cref = "CydaVik.CbprocessThreadCreation" /> event.
/// </summary>
public class CbprocessThreadCreationEventArgs : EventArgs {

	#region Fields

	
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
	///   The ID of the process that initiates creation of this thread. 
	/// </summary>
	public int CreatingProcessId {
		get {
			return this._CreatingProcessId;
		}
	}
	
	/// <summary>
	///   The ID of the thread that initiates creation of this thread.
	/// </summary>
	public int CreatingThreadId {
		get {
			return this._CreatingThreadId;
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
	/// Filled internally for each event; handlers can only write ResultCode.
	/// </summary>
	internal int _ProcessId = 0;
	internal int _ThreadId = 0;
	internal int _CreatingProcessId = 0;
	internal int _CreatingThreadId = 0;
	internal int _ResultCode = 0;
	
	
	#endregion

	public CbprocessThreadCreationEventArgs() { 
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
	internal sealed class CbprocessThreadCreationEventArgsPool {
		/// <summary>
		/// Shared LIFO list that is also the lock target.
		/// </summary>
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbprocessThreadCreationEventArgsPool() {
			// The cap is twice the processor count.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A reused object still holds the previous thread's IDs until they are overwritten.
		/// </summary>
		public CbprocessThreadCreationEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbprocessThreadCreationEventArgs tmp = (CbprocessThreadCreationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return tmp;
				} else {
					return new CbprocessThreadCreationEventArgs();
				}
			}
		}

		/// <summary>
		/// Objects past the cap are discarded instead of growing the list.
		/// </summary>
		public void Return(CbprocessThreadCreationEventArgs obj)  {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}


/* end CbprocessThreadCreationEventArgs.cs */

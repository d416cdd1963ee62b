using System;
using System.Collections;

using cbf220X;

	namespace callback.CydaVik { 


/// <summary>
///   EventArgs type for <see cref = "CydaVik.CbprocessThreadTermination" /> event.
/// </summary>
public class CbprocessThreadTerminationEventArgs : EventArgs {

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
	/// Filled internally before the event is raised; only ResultCode is writable by handlers.
	/// </summary>
	internal int _ProcessId = 0;
	internal int _ThreadId = 0;
	internal int _ResultCode = 0;
	
	
	#endregion

	public CbprocessThreadTerminationEventArgs() { 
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
	internal sealed class CbprocessThreadTerminationEventArgsPool {
		/// <summary>
		/// Shared LIFO list that is also the lock target.
		/// </summary>
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbprocessThreadTerminationEventArgsPool() {
			// The cap is twice the processor count.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Allocates when empty; reused objects are not cleared.
		/// </summary>
		public CbprocessThreadTerminationEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbprocessThreadTerminationEventArgs tmp = (CbprocessThreadTerminationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return tmp;
				} else {
					return new CbprocessThreadTerminationEventArgs();
				}
			}
		}

		/// <summary>
		/// Objects past the cap are discarded.
		/// </summary>
		public void Return(CbprocessThreadTerminationEventArgs obj)  {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}


/* end CbprocessThreadTerminationEventArgs.cs */

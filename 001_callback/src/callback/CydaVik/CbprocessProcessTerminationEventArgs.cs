using System;
using System.Collections;

using cbf220X;

	namespace callback.CydaVik { 


/// <summary>
///   EventArgs type for <see cref = "CydaVik.CbprocessProcessTermination" /> event.
/// </summary>
public class CbprocessProcessTerminationEventArgs : EventArgs {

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
	///   Name of the process (may be empty).
	/// </summary>
	public string ProcessName {
		get {
			return this._ProcessName;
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
	
	
	internal int _ProcessId = 0;
	/// <summary>
	/// May be null or empty, because the process name is not always available at termination.
	/// </summary>
	internal string _ProcessName = null;
	internal int _ResultCode = 0;
	
	
	#endregion

	public CbprocessProcessTerminationEventArgs() { 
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
	internal sealed class CbprocessProcessTerminationEventArgsPool {
		/// <summary>
		/// Shared LIFO list that is also the lock target.
		/// </summary>
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbprocessProcessTerminationEventArgsPool() {
			// For example, 2 processors give a cap of 4.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Allocates when empty; otherwise reuses an object without clearing it.
		/// </summary>
		public CbprocessProcessTerminationEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbprocessProcessTerminationEventArgs tmp = (CbprocessProcessTerminationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return tmp;
				} else {
					return new CbprocessProcessTerminationEventArgs();
				}
			}
		}

		/// <summary>
		/// Returns beyond the cap are discarded.
		/// </summary>
		public void Return(CbprocessProcessTerminationEventArgs obj)  {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}


/* end CbprocessProcessTerminationEventArgs.cs */

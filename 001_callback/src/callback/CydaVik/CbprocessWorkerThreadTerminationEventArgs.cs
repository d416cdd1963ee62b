using System;
using System.Collections;

using cbf220X;

	namespace callback.CydaVik { 


/// <summary>
///   EventArgs type for <see cref = "CydaVik.CbprocessWorkerThreadTermination" /> event.
/// </summary>
public class CbprocessWorkerThreadTerminationEventArgs : EventArgs {

	#region Fields

	
	#endregion

	/// <summary>
	/// Carries no event data; it exists only so the event keeps the usual handler signature.
	/// </summary>
	public CbprocessWorkerThreadTerminationEventArgs() { 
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
	internal sealed class CbprocessWorkerThreadTerminationEventArgsPool {
		/// <summary>
		/// Shared LIFO list that is also the lock target.
		/// </summary>
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbprocessWorkerThreadTerminationEventArgsPool() {
			// The cap is twice the processor count.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Pooling still applies even though these objects hold no per-event state.
		/// </summary>
		public CbprocessWorkerThreadTerminationEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbprocessWorkerThreadTerminationEventArgs tmp = (CbprocessWorkerThreadTerminationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return tmp;
				} else {
					return new CbprocessWorkerThreadTerminationEventArgs();
				}
			}
		}

		/// <summary>
		/// Objects past the cap are dropped.
		/// </summary>
		public void Return(CbprocessWorkerThreadTerminationEventArgs obj)  {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}


/* end CbprocessWorkerThreadTerminationEventArgs.cs */

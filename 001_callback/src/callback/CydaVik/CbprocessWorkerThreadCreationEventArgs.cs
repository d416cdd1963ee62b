using System;
using System.Collections;

using cbf220X;

	namespace callback.CydaVik { 


/// <summary>
///   EventArgs type for <see cref = "CydaVik.CbprocessWorkerThreadCreation" /> event.
/// </summary>
public class CbprocessWorkerThreadCreationEventArgs : EventArgs {

	#region Fields

	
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
	/// The only data this event carries; a handler sets it to report a result back.
	/// </summary>
	internal int _ResultCode = 0;
	
	
	#endregion

	public CbprocessWorkerThreadCreationEventArgs() { 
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
	internal sealed class CbprocessWorkerThreadCreationEventArgsPool {
		/// <summary>
		/// Shared LIFO list that is also the lock target.
		/// </summary>
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbprocessWorkerThreadCreationEventArgsPool() {
			// For example, 16 processors allow up to 32 pooled objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// A reused object keeps the last ResultCode, so reset it before raising the event.
		/// </summary>
		public CbprocessWorkerThreadCreationEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbprocessWorkerThreadCreationEventArgs tmp = (CbprocessWorkerThreadCreationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return tmp;
				} else {
					return new CbprocessWorkerThreadCreationEventArgs();
				}
			}
		}

		/// <summary>
		/// Objects past the cap are discarded.
		/// </summary>
		public void Return(CbprocessWorkerThreadCreationEventArgs obj)  {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}


/* end CbprocessWorkerThreadCreationEventArgs.cs */

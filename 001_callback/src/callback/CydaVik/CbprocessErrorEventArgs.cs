using System;
using System.Collections;

using cbf220X;

	namespace callback.CydaVik { 


/// <summary>
///   EventArgs type for <see cref = "CydaVik.CbprocessError" /> event.
/// </summary>
public class CbprocessErrorEventArgs : EventArgs {

	#region Fields

	
	public int ErrorCode {
		get {
			return this._ErrorCode;
		}
	}
	
	public string Description {
		get {
			return this._Description;
		}
	}
	
	
	/// <summary>
	/// Set internally before the event is raised; handlers only read it through ErrorCode.
	/// </summary>
	internal int _ErrorCode = 0;
	internal string _Description = null;
	
	
	#endregion

	public CbprocessErrorEventArgs() { 
	} 


	#region Internal fields
	/// <summary>
	/// Internal only and not exposed to handlers; it stays null unless internal code sets it.
	/// </summary>
	internal String Charset = null;
	#endregion

}
	}



namespace callback.CydaVik { 
/// <summary>
/// Pool of auxiliary classes to service events with minimal new allocations.
/// For internal use only.
/// </summary>
	internal sealed class CbprocessErrorEventArgsPool {
		/// <summary>
		/// Used as a LIFO stack and also as the lock object for both Take and Return.
		/// </summary>
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbprocessErrorEventArgsPool() {
			// The cap scales with the CPU count, e.g. 8 processors give at most 16 pooled objects;
			// the initial value of 4 is always overwritten.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// Reuses the most recently returned object, or allocates one when the pool is empty.
		/// Fields are not reset, so the caller must overwrite every field before raising the event.
		/// </summary>
		public CbprocessErrorEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbprocessErrorEventArgs tmp = (CbprocessErrorEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return tmp;
				} else {
					return new CbprocessErrorEventArgs();
				}
			}
		}

		/// <summary>
		/// Objects beyond the cap are dropped and left to the garbage collector, so the pool never
		/// grows past maxPoolItems.
		/// </summary>
		public void Return(CbprocessErrorEventArgs obj)  {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}


/* end CbprocessErrorEventArgs.cs */

using System;
using System.Collections;

using cbf220X;

	namespace callback.CydaVik { 


/// <summary>
///   EventArgs type for <see cref = "CydaVik.CbprocessProcessCreation" /> event.
/// </summary>
public class CbprocessProcessCreationEventArgs : EventArgs {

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
	///   Parent process ID.
	/// </summary>
	public int ParentProcessId {
		get {
			return this._ParentProcessId;
		}
	}
	
	/// <summary>
	///   The ID of the process that initiates creation of this process.
	/// </summary>
	public int CreatingProcessId {
		get {
			return this._CreatingProcessId;
		}
	}
	
	/// <summary>
	///   The ID of the thread that initiates creation of this process.
	/// </summary>
	public int CreatingThreadId {
		get {
			return this._CreatingThreadId;
		}
	}
	
	/// <summary>
	///   Name of the process.
	/// </summary>
	public string ProcessName {
		get {
			return this._ProcessName;
		}
	}
	
	/// <summary>
	///   NT path of executable file.
	/// </summary>
	public string ImageFileName {
		get {
			return this._ImageFileName;
		}
	}
	
	/// <summary>
	///   If set to False, then FileOpenName has Volume-Based path (like \Device\HardDiskVolume1\). Otherwise, FileOpenName is a DOS path (like C:\).
	/// </summary>
	public bool FileOpenNameAvailable {
		get {
			return this._FileOpenNameAvailable;
		}
	}
	
	/// <summary>
	///   Command line of process that access the file if FileOpenNameAvailable is True; otherwise, empty.
	/// </summary>
	public string CommandLine {
		get {
			return this._CommandLine;
		}
	}
	
	/// <summary>
	///   Result code returned to driver or to process.
	/// </summary>
	public int ResultCode {
		// Only ResultCode is writable; a handler sets it to report a result back, and the value is
		// read after the handler returns.
		get {
			return this._ResultCode;
		}
		set {
			this._ResultCode = value;
		}
	}
	
	
	/// <summary>
	/// All fields are internal so the component can fill a pooled instance in place; the public
	/// properties stay read-only apart from ResultCode.
	/// </summary>
	internal int _ProcessId = 0;
	internal int _ParentProcessId = 0;
	internal int _CreatingProcessId = 0;
	internal int _CreatingThreadId = 0;
	internal string _ProcessName = null;
	internal string _ImageFileName = null;
	/// <summary>
	/// Defaults to false, so a freshly allocated object reports no FileOpenName until the caller
	/// fills it.
	/// </summary>
	internal bool _FileOpenNameAvailable = false;
	internal string _CommandLine = null;
	internal int _ResultCode = 0;
	
	
	#endregion

	public CbprocessProcessCreationEventArgs() { 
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
	internal sealed class CbprocessProcessCreationEventArgsPool {
		/// <summary>
		/// Shared LIFO list that is also the lock target; the pooled objects keep their old values.
		/// </summary>
		private ArrayList items;
		private int maxPoolItems = 4;

		public CbprocessProcessCreationEventArgsPool() {
			// For example, 4 processors give a cap of 8 objects.
			maxPoolItems = Environment.ProcessorCount * 2;
			items = new ArrayList(maxPoolItems);
		}

		/// <summary>
		/// When the pool is empty a new object is created, so Take never returns null; reused
		/// objects still carry the previous event's values.
		/// </summary>
		public CbprocessProcessCreationEventArgs Take() {
			lock (items) {
				if (items.Count > 0) {
					CbprocessProcessCreationEventArgs tmp = (CbprocessProcessCreationEventArgs)items[items.Count - 1];
					items.RemoveAt(items.Count - 1);
					return tmp;
				} else {
					return new CbprocessProcessCreationEventArgs();
				}
			}
		}

		/// <summary>
		/// Returns beyond the cap are discarded silently.
		/// </summary>
		public void Return(CbprocessProcessCreationEventArgs obj)  {
			lock (items) {
				if (items.Count < maxPoolItems)
					items.Add(obj);
			}
		}
	}
}


/* end CbprocessProcessCreationEventArgs.cs */

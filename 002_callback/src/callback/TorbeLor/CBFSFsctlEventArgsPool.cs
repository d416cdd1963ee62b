/*
 * Caches CBFSFsctlEventArgs objects for reuse. Take and Return both lock the internal list; Take
 * takes the most recently returned object, and Return stores only below the size cap.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSFsctlEventArgs.
	/// </summary>
	internal class CBFSFsctlEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSFsctlEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSFsctlEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSFsctlEventArgs result = (CBFSFsctlEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  // A stored object comes back with whatever field values it carried when Return
                  // was called, since this pool does not reset them.
                  return result;
	          }
	        }
	        return new CBFSFsctlEventArgs();
		}

		public void Return(CBFSFsctlEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

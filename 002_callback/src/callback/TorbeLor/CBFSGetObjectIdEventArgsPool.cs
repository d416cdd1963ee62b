/*
 * Caches CBFSGetObjectIdEventArgs objects in a lock-protected list. Take pops the last one or
 * allocates a new one, and Return pushes while the pool is below the processor-based cap.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSGetObjectIdEventArgs.
	/// </summary>
	internal class CBFSGetObjectIdEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSGetObjectIdEventArgsPool() {
	        // Two stored objects per processor, so on a 2-processor machine the pool keeps at most
	        // 4.
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSGetObjectIdEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSGetObjectIdEventArgs result = (CBFSGetObjectIdEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSGetObjectIdEventArgs();
		}

		public void Return(CBFSGetObjectIdEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               // Stored objects come back from Take unchanged, still holding field values from
	               // their previous use.
	               items.Add(obj);
	            }
		    }
		}
	}
}

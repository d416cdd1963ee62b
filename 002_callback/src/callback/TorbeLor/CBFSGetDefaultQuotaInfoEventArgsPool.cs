/*
 * Holds spare CBFSGetDefaultQuotaInfoEventArgs instances. Return adds one while the pool is under
 * its cap, Take removes and returns the last one added, and both serialize on the list's lock.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSGetDefaultQuotaInfoEventArgs.
	/// </summary>
	internal class CBFSGetDefaultQuotaInfoEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSGetDefaultQuotaInfoEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSGetDefaultQuotaInfoEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSGetDefaultQuotaInfoEventArgs result = (CBFSGetDefaultQuotaInfoEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        // Reached when the pool is empty; the allocation happens outside the lock, so other
	        // threads are not held up by it.
	        return new CBFSGetDefaultQuotaInfoEventArgs();
		}

		public void Return(CBFSGetDefaultQuotaInfoEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

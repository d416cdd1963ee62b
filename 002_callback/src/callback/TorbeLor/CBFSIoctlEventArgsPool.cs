/*
 * Recycles CBFSIoctlEventArgs objects. Take and Return share one list under a lock; Take reads
 * from its end, and Return is capped at twice the processor count.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSIoctlEventArgs.
	/// </summary>
	internal class CBFSIoctlEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSIoctlEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSIoctlEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSIoctlEventArgs result = (CBFSIoctlEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSIoctlEventArgs();
		}

		public void Return(CBFSIoctlEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               // Once the cap is met, obj is not stored and the pool size stays the same.
	               items.Add(obj);
	            }
		    }
		}
	}
}

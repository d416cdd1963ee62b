/*
 * Recycles CBFSEnumerateNamedStreamsEventArgs objects through a shared list. Take removes the last
 * stored object under a lock or allocates a fresh one, and Return stores an object while fewer
 * than maxPoolItems are held.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSEnumerateNamedStreamsEventArgs.
	/// </summary>
	internal class CBFSEnumerateNamedStreamsEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSEnumerateNamedStreamsEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        // The list is presized to the cap, and Return never adds beyond it, so the list never
	        // has to grow.
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSEnumerateNamedStreamsEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSEnumerateNamedStreamsEventArgs result = (CBFSEnumerateNamedStreamsEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSEnumerateNamedStreamsEventArgs();
		}

		public void Return(CBFSEnumerateNamedStreamsEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

/*
 * Keeps a bounded, lock-guarded stack of reusable CBFSEnumerateHardLinksEventArgs objects. Take
 * pops the most recently returned one or builds a new one, and Return pushes one back unless the
 * pool is full.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSEnumerateHardLinksEventArgs.
	/// </summary>
	internal class CBFSEnumerateHardLinksEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSEnumerateHardLinksEventArgsPool() {
	        // The cap is twice the processor count, so 8 processors allow 16 stored objects; the
	        // initializer value 4 is always replaced here.
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSEnumerateHardLinksEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSEnumerateHardLinksEventArgs result = (CBFSEnumerateHardLinksEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSEnumerateHardLinksEventArgs();
		}

		public void Return(CBFSEnumerateHardLinksEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

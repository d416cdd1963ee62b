/*
 * Pools CBFSGetReparsePointEventArgs objects. Both methods lock the shared list; Take prefers the
 * most recently returned object over a new allocation, and Return keeps nothing once the cap is
 * reached.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSGetReparsePointEventArgs.
	/// </summary>
	internal class CBFSGetReparsePointEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSGetReparsePointEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        // Sized to the cap computed just above, so the list never reallocates.
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSGetReparsePointEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSGetReparsePointEventArgs result = (CBFSGetReparsePointEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSGetReparsePointEventArgs();
		}

		public void Return(CBFSGetReparsePointEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

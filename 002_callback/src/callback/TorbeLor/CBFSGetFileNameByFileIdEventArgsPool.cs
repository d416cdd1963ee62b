/*
 * Lets callers reuse CBFSGetFileNameByFileIdEventArgs objects instead of allocating one per call.
 * Stored instances live in one list guarded by its own lock and are read last-in, first-out.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSGetFileNameByFileIdEventArgs.
	/// </summary>
	internal class CBFSGetFileNameByFileIdEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSGetFileNameByFileIdEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        // The initial capacity equals the cap, so adds within the limit never trigger a
	        // resize.
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSGetFileNameByFileIdEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSGetFileNameByFileIdEventArgs result = (CBFSGetFileNameByFileIdEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSGetFileNameByFileIdEventArgs();
		}

		public void Return(CBFSGetFileNameByFileIdEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

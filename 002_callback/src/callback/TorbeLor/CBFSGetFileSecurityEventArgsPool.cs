/*
 * Recycles CBFSGetFileSecurityEventArgs instances. Return stores an object if the pool holds fewer
 * than twice the processor count, and Take returns the newest stored one, or a new one when none
 * are left.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSGetFileSecurityEventArgs.
	/// </summary>
	internal class CBFSGetFileSecurityEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSGetFileSecurityEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSGetFileSecurityEventArgs Take()
		{
		    lock (items) {
	          // Checking the count inside the lock keeps the index valid; otherwise another thread
	          // could empty the list between the check and the read.
	          if (items.Count > 0) {
	              CBFSGetFileSecurityEventArgs result = (CBFSGetFileSecurityEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSGetFileSecurityEventArgs();
		}

		public void Return(CBFSGetFileSecurityEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

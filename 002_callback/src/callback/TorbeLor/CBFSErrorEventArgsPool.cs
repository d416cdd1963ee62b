/*
 * Pools CBFSErrorEventArgs instances for reuse: Take and Return share one list, locked on every
 * access, and Take hands out the newest stored object first.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSErrorEventArgs.
	/// </summary>
	internal class CBFSErrorEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSErrorEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSErrorEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSErrorEventArgs result = (CBFSErrorEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSErrorEventArgs();
		}

		public void Return(CBFSErrorEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               // When the pool already holds maxPoolItems objects, obj is simply not kept.
	               items.Add(obj);
	            }
		    }
		}
	}
}

/*
 * Stores idle CBFSGetVolumeLabelEventArgs objects for reuse. Every list access in Take and Return
 * runs under a lock on the list, and the pool never holds more than maxPoolItems.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSGetVolumeLabelEventArgs.
	/// </summary>
	internal class CBFSGetVolumeLabelEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSGetVolumeLabelEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSGetVolumeLabelEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSGetVolumeLabelEventArgs result = (CBFSGetVolumeLabelEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        // An empty pool is not an error: a fresh instance is created, so Take never waits for
	        // a Return.
	        return new CBFSGetVolumeLabelEventArgs();
		}

		public void Return(CBFSGetVolumeLabelEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

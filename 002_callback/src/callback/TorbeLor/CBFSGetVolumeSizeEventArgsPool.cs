/*
 * Bounded reuse pool for CBFSGetVolumeSizeEventArgs. Take removes the last stored object or
 * constructs one, and Return adds an object only while space remains.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSGetVolumeSizeEventArgs.
	/// </summary>
	internal class CBFSGetVolumeSizeEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSGetVolumeSizeEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        // The default of 4 is overwritten above; with 6 processors the cap is 12, and the list
	        // starts with room for 12.
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSGetVolumeSizeEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSGetVolumeSizeEventArgs result = (CBFSGetVolumeSizeEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSGetVolumeSizeEventArgs();
		}

		public void Return(CBFSGetVolumeSizeEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

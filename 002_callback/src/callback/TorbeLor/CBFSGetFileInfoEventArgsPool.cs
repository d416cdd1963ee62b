/*
 * Bounded pool for CBFSGetFileInfoEventArgs. Take pops from the end of a locked list or creates a
 * new instance, and Return pushes back only while the count is below maxPoolItems.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSGetFileInfoEventArgs.
	/// </summary>
	internal class CBFSGetFileInfoEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSGetFileInfoEventArgsPool() {
	        // With 4 processors the cap is 8, so a ninth Return while eight are stored keeps
	        // nothing.
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSGetFileInfoEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSGetFileInfoEventArgs result = (CBFSGetFileInfoEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSGetFileInfoEventArgs();
		}

		public void Return(CBFSGetFileInfoEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

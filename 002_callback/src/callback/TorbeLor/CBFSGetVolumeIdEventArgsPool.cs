/*
 * Reuses CBFSGetVolumeIdEventArgs objects through a bounded stack. Take pops or creates, and
 * Return pushes unless twice the processor count are already held.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSGetVolumeIdEventArgs.
	/// </summary>
	internal class CBFSGetVolumeIdEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSGetVolumeIdEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSGetVolumeIdEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              // Order is last-in, first-out: after Return(a) then Return(b), the next Take
	              // yields b, then a.
	              CBFSGetVolumeIdEventArgs result = (CBFSGetVolumeIdEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSGetVolumeIdEventArgs();
		}

		public void Return(CBFSGetVolumeIdEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

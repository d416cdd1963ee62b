/*
 * Reuses CBFSFlushFileEventArgs objects: Take hands out a stored instance when one exists and
 * otherwise a new one, and Return keeps at most twice the processor count.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSFlushFileEventArgs.
	/// </summary>
	internal class CBFSFlushFileEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSFlushFileEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSFlushFileEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSFlushFileEventArgs result = (CBFSFlushFileEventArgs)items[items.Count - 1];
	              // Removing the last element avoids shifting the remaining items, and because the
	              // count check sits under the same lock, two threads never pop the same object.
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSFlushFileEventArgs();
		}

		public void Return(CBFSFlushFileEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

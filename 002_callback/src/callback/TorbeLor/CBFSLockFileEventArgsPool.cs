/*
 * Pools CBFSLockFileEventArgs objects behind a lock on their list. Take pops the last one or
 * allocates a new one, and Return pushes unless the processor-based cap is reached.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSLockFileEventArgs.
	/// </summary>
	internal class CBFSLockFileEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSLockFileEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSLockFileEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              CBFSLockFileEventArgs result = (CBFSLockFileEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        // Objects created here are not counted until Return stores them, so more instances can
	        // be in use than the cap allows stored.
	        return new CBFSLockFileEventArgs();
		}

		public void Return(CBFSLockFileEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

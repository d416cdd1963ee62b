/*
 * Keeps spare CBFSIsDirectoryEmptyEventArgs instances. Return stores one when fewer than
 * maxPoolItems are held, and Take returns the newest stored one, falling back to a new instance
 * when the pool is empty.
 */
using System;
using System.Collections;
#pragma warning disable CS1591

namespace callback.TorbeLor
{
	/// <summary>
	/// Implements a pool for instances of CBFSIsDirectoryEmptyEventArgs.
	/// </summary>
	internal class CBFSIsDirectoryEmptyEventArgsPool
	{
	    private ArrayList items;
	    private int maxPoolItems = 4;

	    public CBFSIsDirectoryEmptyEventArgsPool() {
	        maxPoolItems = Environment.ProcessorCount * 2;
	        items = new ArrayList(maxPoolItems);
	    }

		public CBFSIsDirectoryEmptyEventArgs Take()
		{
		    lock (items) {
	          if (items.Count > 0) {
	              // The cast succeeds because Return accepts only this type.
	              CBFSIsDirectoryEmptyEventArgs result = (CBFSIsDirectoryEmptyEventArgs)items[items.Count - 1];
	              items.RemoveAt(items.Count-1);
                  return result;
	          }
	        }
	        return new CBFSIsDirectoryEmptyEventArgs();
		}

		public void Return(CBFSIsDirectoryEmptyEventArgs obj)
		{
		    lock (items) {
		        if (items.Count < maxPoolItems) {
	               items.Add(obj);
	            }
		    }
		}
	}
}

/*
 * Pools CBFSWorkerThreadCreationEventArgs objects: Take takes the last stored instance or creates
 * one, and Return adds it back under the same lock while the count is below the cap.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSWorkerThreadCreationEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSWorkerThreadCreationEventArgsPool()
	{
		maxPoolItems = Environment.ProcessorCount * 2;
		// The list is created with capacity equal to the cap, and Return never adds past that
		// count, so the list does not need to grow.
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSWorkerThreadCreationEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSWorkerThreadCreationEventArgs result = (CBFSWorkerThreadCreationEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSWorkerThreadCreationEventArgs();
		}
	}

	public void Return(CBFSWorkerThreadCreationEventArgs obj)
	{
		lock(this.items)
		{
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

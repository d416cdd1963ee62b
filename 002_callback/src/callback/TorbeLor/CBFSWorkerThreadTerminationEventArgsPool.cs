/*
 * Keeps up to twice the processor count of spare CBFSWorkerThreadTerminationEventArgs objects;
 * Take reuses one or builds a new one, and Return stores one back if room remains.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSWorkerThreadTerminationEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSWorkerThreadTerminationEventArgsPool()
	{
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSWorkerThreadTerminationEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				// The last item is taken first, so the object returned most recently is the first
				// one reused.
				CBFSWorkerThreadTerminationEventArgs result = (CBFSWorkerThreadTerminationEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSWorkerThreadTerminationEventArgs();
		}
	}

	public void Return(CBFSWorkerThreadTerminationEventArgs obj)
	{
		lock(this.items)
		{
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

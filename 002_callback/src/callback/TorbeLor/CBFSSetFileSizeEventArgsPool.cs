/*
 * Pools CBFSSetFileSizeEventArgs instances so they can be reused instead of allocated per event;
 * Take and Return share the items list and both lock on it.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSSetFileSizeEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSSetFileSizeEventArgsPool()
	{
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSSetFileSizeEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSSetFileSizeEventArgs result = (CBFSSetFileSizeEventArgs)this.items[this.items.Count - 1];
				// Removing from the end of an ArrayList is constant time, so the list works as a
				// stack.
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSSetFileSizeEventArgs();
		}
	}

	public void Return(CBFSSetFileSizeEventArgs obj)
	{
		lock(this.items)
		{
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

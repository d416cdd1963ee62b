/*
 * Recycles CBFSUnmountEventArgs objects through a lock-guarded list capped at twice the processor
 * count.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSUnmountEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSUnmountEventArgsPool()
	{
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSUnmountEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSUnmountEventArgs result = (CBFSUnmountEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSUnmountEventArgs();
		}
	}

	public void Return(CBFSUnmountEventArgs obj)
	{
		lock(this.items)
		{
			// ArrayList accepts null, so a null passed here is stored, and a later Take returns it
			// as null.
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

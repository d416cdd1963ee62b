/*
 * Lets callers reuse CBFSUnlockFileEventArgs objects; Take and Return work on the end of one list
 * under its lock, and the list never grows past maxPoolItems.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSUnlockFileEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSUnlockFileEventArgsPool()
	{
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSUnlockFileEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSUnlockFileEventArgs result = (CBFSUnlockFileEventArgs)this.items[this.items.Count - 1];
				// The object leaves the list before it is returned, so only the caller holds it
				// until it comes back through Return.
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSUnlockFileEventArgs();
		}
	}

	public void Return(CBFSUnlockFileEventArgs obj)
	{
		lock(this.items)
		{
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

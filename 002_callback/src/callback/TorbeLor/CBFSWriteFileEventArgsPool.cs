/*
 * Pools CBFSWriteFileEventArgs objects in a locked list; Take pops the newest entry or allocates,
 * and Return pushes only while below maxPoolItems.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSWriteFileEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSWriteFileEventArgsPool()
	{
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSWriteFileEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSWriteFileEventArgs result = (CBFSWriteFileEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSWriteFileEventArgs();
		}
	}

	public void Return(CBFSWriteFileEventArgs obj)
	{
		lock(this.items)
		{
			// At the cap the returned object is not stored and is left to the garbage collector.
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

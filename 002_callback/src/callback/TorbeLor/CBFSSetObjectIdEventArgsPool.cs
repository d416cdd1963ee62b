/*
 * Holds up to maxPoolItems spare CBFSSetObjectIdEventArgs objects; Take hands out a stored one or
 * a fresh one, and Return puts one back under a lock on the same list.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSSetObjectIdEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSSetObjectIdEventArgsPool()
	{
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSSetObjectIdEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSSetObjectIdEventArgs result = (CBFSSetObjectIdEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSSetObjectIdEventArgs();
		}
	}

	public void Return(CBFSSetObjectIdEventArgs obj)
	{
		lock(this.items)
		{
			// Once the list holds maxPoolItems objects, a returned object is not stored and is
			// left to the garbage collector.
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

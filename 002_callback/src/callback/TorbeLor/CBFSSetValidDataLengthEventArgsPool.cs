/*
 * Pools CBFSSetValidDataLengthEventArgs objects in a lock-guarded list; Take reuses the last
 * stored one or creates one, Return keeps one only below the cap.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSSetValidDataLengthEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSSetValidDataLengthEventArgsPool()
	{
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSSetValidDataLengthEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSSetValidDataLengthEventArgs result = (CBFSSetValidDataLengthEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSSetValidDataLengthEventArgs();
		}
	}

	public void Return(CBFSSetValidDataLengthEventArgs obj)
	{
		lock(this.items)
		{
			// Return does not check for duplicates: returning one object twice stores it twice,
			// and two later Take calls would get the same instance.
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

/*
 * Recycles CBFSSetQuotasEventArgs objects through a locked list capped at twice the processor
 * count, with Take removing from and Return adding to its end.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSSetQuotasEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSSetQuotasEventArgsPool()
	{
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSSetQuotasEventArgs Take()
	{
		lock(this.items)
		{
			// An empty pool makes Take create a new instance, so Take never waits for a Return.
			if(this.items.Count > 0)
			{
				CBFSSetQuotasEventArgs result = (CBFSSetQuotasEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSSetQuotasEventArgs();
		}
	}

	public void Return(CBFSSetQuotasEventArgs obj)
	{
		lock(this.items)
		{
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

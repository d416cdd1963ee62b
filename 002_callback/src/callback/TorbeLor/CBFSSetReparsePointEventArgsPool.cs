/*
 * Reuses CBFSSetReparsePointEventArgs objects: Take removes the last stored one or builds a new
 * one, Return appends one while the count is below maxPoolItems.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSSetReparsePointEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSSetReparsePointEventArgsPool()
	{
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSSetReparsePointEventArgs Take()
	{
		// Locking makes the Count check and the removal one step, so two threads cannot pop the
		// same object.
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSSetReparsePointEventArgs result = (CBFSSetReparsePointEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSSetReparsePointEventArgs();
		}
	}

	public void Return(CBFSSetReparsePointEventArgs obj)
	{
		lock(this.items)
		{
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

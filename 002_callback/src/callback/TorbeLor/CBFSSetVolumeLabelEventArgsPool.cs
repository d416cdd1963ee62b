/*
 * Keeps spare CBFSSetVolumeLabelEventArgs objects in a locked list; Take pops one or makes a new
 * one, and Return pushes one back while below maxPoolItems.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSSetVolumeLabelEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSSetVolumeLabelEventArgsPool()
	{
		// On 2 logical processors the cap becomes 4, the same as the initial field value; on 6 it
		// becomes 12.
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSSetVolumeLabelEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSSetVolumeLabelEventArgs result = (CBFSSetVolumeLabelEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSSetVolumeLabelEventArgs();
		}
	}

	public void Return(CBFSSetVolumeLabelEventArgs obj)
	{
		lock(this.items)
		{
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

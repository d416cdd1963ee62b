/*
 * Reuses CBFSZeroizeFileRangeEventArgs objects: Take pops the last stored one or creates one, and
 * Return appends one under the same lock only while the list is below its cap.
 */
using System;
using System.Collections;

namespace callback.TorbeLor {
class CBFSZeroizeFileRangeEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSZeroizeFileRangeEventArgsPool()
	{
		// For example, 4 logical processors give a cap of 8 stored objects, replacing the initial
		// 4.
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSZeroizeFileRangeEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSZeroizeFileRangeEventArgs result = (CBFSZeroizeFileRangeEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSZeroizeFileRangeEventArgs();
		}
	}

	public void Return(CBFSZeroizeFileRangeEventArgs obj)
	{
		lock(this.items)
		{
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}

}

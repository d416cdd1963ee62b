/*
 * Keeps spare CBFSSetFileSecurityEventArgs objects for reuse in a list guarded by a lock. Take
 * pops the most recently returned object, or creates a new one if the list is empty. Return stores
 * an object only while the list is below the cap.
 */
using System;
using System.Collections;
namespace callback.TorbeLor{
class CBFSSetFileSecurityEventArgsPool
{
	private ArrayList items;
	private int maxPoolItems = 4; //default will be replaced with more apropriate value in constructor

	public CBFSSetFileSecurityEventArgsPool()
	{
		// The cap scales with the machine: 8 logical processors give 16 stored objects, replacing
		// the initial 4.
		maxPoolItems = Environment.ProcessorCount * 2;
		this.items = new ArrayList(this.maxPoolItems);
	}

	public CBFSSetFileSecurityEventArgs Take()
	{
		lock(this.items)
		{
			if(this.items.Count > 0)
			{
				CBFSSetFileSecurityEventArgs result = (CBFSSetFileSecurityEventArgs)this.items[this.items.Count - 1];
				this.items.RemoveAt(this.items.Count - 1);
				return result;
			}
			else
				return new CBFSSetFileSecurityEventArgs();
		}
	}

	public void Return(CBFSSetFileSecurityEventArgs obj)
	{
		lock(this.items)
		{
			if(this.items.Count < this.maxPoolItems)
				this.items.Add(obj);
		}
	}
}
	}

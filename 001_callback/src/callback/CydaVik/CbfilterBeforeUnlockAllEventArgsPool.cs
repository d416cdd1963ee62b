/*
 * Lends out UnlockAll argument objects and takes them back for reuse, holding at most twice the
 * processor count. Take falls back to a new object when the pool is empty.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterBeforeUnlockAllEventArgs objects.
  // 
  internal sealed class CbfilterBeforeUnlockAllEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterBeforeUnlockAllEventArgsPool()
    {
      // This overwrites the field default of 4. On a 2-processor machine the cap becomes 4, and on
      // 6 processors it becomes 12.
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterBeforeUnlockAllEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterBeforeUnlockAllEventArgs obj = (CbfilterBeforeUnlockAllEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterBeforeUnlockAllEventArgs();
    }

    public void Return(CbfilterBeforeUnlockAllEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

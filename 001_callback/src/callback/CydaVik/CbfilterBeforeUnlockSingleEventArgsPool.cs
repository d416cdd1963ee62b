/*
 * Recycles UnlockSingle argument objects. Take pops the newest stored one or makes a new one.
 * Return pushes one back unless the cap, which is set from the processor count, is already met.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterBeforeUnlockSingleEventArgs objects.
  // 
  internal sealed class CbfilterBeforeUnlockSingleEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterBeforeUnlockSingleEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterBeforeUnlockSingleEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterBeforeUnlockSingleEventArgs obj = (CbfilterBeforeUnlockSingleEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterBeforeUnlockSingleEventArgs();
    }

    public void Return(CbfilterBeforeUnlockSingleEventArgs obj)
    {
      lock (items)
      {
        // An object refused here is not kept anywhere, so the next Take on an empty pool simply
        // allocates again.
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

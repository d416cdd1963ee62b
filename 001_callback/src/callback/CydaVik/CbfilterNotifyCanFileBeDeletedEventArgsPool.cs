/*
 * Holds NotifyCanFileBeDeleted argument objects for reuse. Take pops one, or creates one if the
 * pool is empty. Return pushes one back unless twice the processor count are already stored.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterNotifyCanFileBeDeletedEventArgs objects.
  // 
  internal sealed class CbfilterNotifyCanFileBeDeletedEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterNotifyCanFileBeDeletedEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterNotifyCanFileBeDeletedEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterNotifyCanFileBeDeletedEventArgs obj = (CbfilterNotifyCanFileBeDeletedEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterNotifyCanFileBeDeletedEventArgs();
    }

    public void Return(CbfilterNotifyCanFileBeDeletedEventArgs obj)
    {
      lock (items)
      {
        // Objects over the cap are dropped, so the pool never holds more than the cap, even after
        // a burst of returns.
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

/*
 * Pools UnlockAllByKey argument objects. Take gives out the most recently returned one or a new
 * one, and Return keeps an object while the list holds fewer than the cap.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterBeforeUnlockAllByKeyEventArgs objects.
  // 
  internal sealed class CbfilterBeforeUnlockAllByKeyEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterBeforeUnlockAllByKeyEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterBeforeUnlockAllByKeyEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterBeforeUnlockAllByKeyEventArgs obj = (CbfilterBeforeUnlockAllByKeyEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterBeforeUnlockAllByKeyEventArgs();
    }

    public void Return(CbfilterBeforeUnlockAllByKeyEventArgs obj)
    {
      lock (items)
      {
        // The cap check and the Add run under the same lock, so concurrent returns cannot push the
        // count past the cap.
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

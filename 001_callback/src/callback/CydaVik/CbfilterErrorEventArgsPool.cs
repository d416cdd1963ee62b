/*
 * Pools Error argument objects. Take pops the newest stored object or constructs one, and Return
 * pushes an object back if the list holds fewer than the cap.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterErrorEventArgs objects.
  // 
  internal sealed class CbfilterErrorEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterErrorEventArgsPool()
    {
      // For example, 4 logical processors give a cap of 8 stored objects.
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterErrorEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterErrorEventArgs obj = (CbfilterErrorEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterErrorEventArgs();
    }

    public void Return(CbfilterErrorEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

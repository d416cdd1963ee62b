/*
 * Keeps up to twice the processor count of BeforeSetReparsePoint argument objects for reuse. Take
 * pops the newest one or constructs a new one, and Return pushes one back only if room remains.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterBeforeSetReparsePointEventArgs objects.
  // 
  internal sealed class CbfilterBeforeSetReparsePointEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterBeforeSetReparsePointEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterBeforeSetReparsePointEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          // Taking from the end lets RemoveAt drop the item without shifting the rest of the list.
          CbfilterBeforeSetReparsePointEventArgs obj = (CbfilterBeforeSetReparsePointEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterBeforeSetReparsePointEventArgs();
    }

    public void Return(CbfilterBeforeSetReparsePointEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

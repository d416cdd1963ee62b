/*
 * Recycles BeforeSetFileSize argument objects. Take returns the last stored object or a new one,
 * Return keeps an object while fewer than the cap are held, and both work under a lock on the
 * list.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterBeforeSetFileSizeEventArgs objects.
  // 
  internal sealed class CbfilterBeforeSetFileSizeEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterBeforeSetFileSizeEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterBeforeSetFileSizeEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterBeforeSetFileSizeEventArgs obj = (CbfilterBeforeSetFileSizeEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      // The new object is built after the lock is released, so construction on an empty pool does
      // not keep other threads waiting.
      return new CbfilterBeforeSetFileSizeEventArgs();
    }

    public void Return(CbfilterBeforeSetFileSizeEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

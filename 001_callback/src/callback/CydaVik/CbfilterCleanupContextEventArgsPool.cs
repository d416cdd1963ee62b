/*
 * Keeps CleanupContext argument objects for reuse. Take reuses the newest stored one or allocates
 * one when none remain. Return stores an object again if fewer than twice the processor count are
 * held.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterCleanupContextEventArgs objects.
  // 
  internal sealed class CbfilterCleanupContextEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterCleanupContextEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterCleanupContextEventArgs Take()
    {
      // The list itself is the lock object. It is private, so only this pool's methods lock on it.
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterCleanupContextEventArgs obj = (CbfilterCleanupContextEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterCleanupContextEventArgs();
    }

    public void Return(CbfilterCleanupContextEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

/*
 * Pools NotifyCleanupFile argument objects. Take reuses the last stored one or allocates a new
 * one, and Return stores an object only while the list is under its cap.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterNotifyCleanupFileEventArgs objects.
  // 
  internal sealed class CbfilterNotifyCleanupFileEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterNotifyCleanupFileEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterNotifyCleanupFileEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterNotifyCleanupFileEventArgs obj = (CbfilterNotifyCleanupFileEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterNotifyCleanupFileEventArgs();
    }

    /// <summary>
    /// No null or duplicate check is made. Returning the same object twice stores it twice, and two
    /// later Takes would then share it.
    /// </summary>
    public void Return(CbfilterNotifyCleanupFileEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

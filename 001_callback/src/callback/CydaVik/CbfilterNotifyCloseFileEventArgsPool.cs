/*
 * Reuses NotifyCloseFile argument objects. Take pops the most recent one or constructs one, and
 * Return pushes one back while fewer than the cap are held.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterNotifyCloseFileEventArgs objects.
  // 
  internal sealed class CbfilterNotifyCloseFileEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterNotifyCloseFileEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterNotifyCloseFileEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterNotifyCloseFileEventArgs obj = (CbfilterNotifyCloseFileEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterNotifyCloseFileEventArgs();
    }

    /// <summary>
    /// Pooling does not touch the static SharedData of the argument class. Only per-instance fields
    /// travel with a reused object.
    /// </summary>
    public void Return(CbfilterNotifyCloseFileEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

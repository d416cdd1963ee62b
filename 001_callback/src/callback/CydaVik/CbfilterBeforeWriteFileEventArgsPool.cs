/*
 * Pools BeforeWriteFile argument objects. Take pops the last stored object or allocates one,
 * Return pushes one back while fewer than the cap are stored, and both lock the list.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterBeforeWriteFileEventArgs objects.
  // 
  internal sealed class CbfilterBeforeWriteFileEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterBeforeWriteFileEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterBeforeWriteFileEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterBeforeWriteFileEventArgs obj = (CbfilterBeforeWriteFileEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterBeforeWriteFileEventArgs();
    }

    /// <summary>
    /// Fields are not cleared on return, so the next Take may hand out an object that still holds
    /// this write's values.
    /// </summary>
    public void Return(CbfilterBeforeWriteFileEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

/*
 * Reuses BeforeSetFileInfo argument objects across requests. Take hands out the last stored object
 * or a fresh one, and Return keeps an object only while fewer than the cap are stored.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterBeforeSetFileInfoEventArgs objects.
  // 
  internal sealed class CbfilterBeforeSetFileInfoEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterBeforeSetFileInfoEventArgsPool()
    {
      // The cap follows the machine: with 8 logical processors up to 16 objects are kept. The
      // field's initial 4 is always replaced here.
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterBeforeSetFileInfoEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterBeforeSetFileInfoEventArgs obj = (CbfilterBeforeSetFileInfoEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterBeforeSetFileInfoEventArgs();
    }

    public void Return(CbfilterBeforeSetFileInfoEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

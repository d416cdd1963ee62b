/*
 * Take pops the most recently returned BeforeSetFileAttributes object, or builds a new one if none
 * is stored. Return pushes an object back unless the cap is reached, and both methods lock the
 * list so threads may share the pool. Returned objects keep their old values, because nothing here
 * resets them.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterBeforeSetFileAttributesEventArgs objects.
  // 
  internal sealed class CbfilterBeforeSetFileAttributesEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterBeforeSetFileAttributesEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterBeforeSetFileAttributesEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterBeforeSetFileAttributesEventArgs obj = (CbfilterBeforeSetFileAttributesEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterBeforeSetFileAttributesEventArgs();
    }

    public void Return(CbfilterBeforeSetFileAttributesEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

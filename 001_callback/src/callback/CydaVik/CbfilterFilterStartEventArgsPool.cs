/*
 * Reuses FilterStart argument objects. Take returns the last stored object or a new one, and
 * Return stores an object again unless the cap is reached.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterFilterStartEventArgs objects.
  // 
  internal sealed class CbfilterFilterStartEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterFilterStartEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterFilterStartEventArgs Take()
    {
      // The count check, the read and the removal all happen inside one lock, so two threads
      // cannot receive the same stored object.
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterFilterStartEventArgs obj = (CbfilterFilterStartEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterFilterStartEventArgs();
    }

    public void Return(CbfilterFilterStartEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

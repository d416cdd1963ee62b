/*
 * Pools BeforeSetFileSecurity argument objects so that each request need not allocate one. Take
 * reuses the newest stored object or creates one, and Return stores an object again while the pool
 * is under its cap.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterBeforeSetFileSecurityEventArgs objects.
  // 
  internal sealed class CbfilterBeforeSetFileSecurityEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterBeforeSetFileSecurityEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterBeforeSetFileSecurityEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterBeforeSetFileSecurityEventArgs obj = (CbfilterBeforeSetFileSecurityEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterBeforeSetFileSecurityEventArgs();
    }

    public void Return(CbfilterBeforeSetFileSecurityEventArgs obj)
    {
      lock (items)
      {
        // When the pool is full the object is not kept and is left to the garbage collector. A
        // null, or an object already stored, is added like any other.
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

/*
 * Reuses FilterStop argument objects. Take hands out the most recently returned object or a fresh
 * one, and Return keeps an object only while the list is below its cap.
 */
using System;
using System.Collections;

namespace callback.CydaVik
{
  //
  // Represents the pool of CbfilterFilterStopEventArgs objects.
  // 
  internal sealed class CbfilterFilterStopEventArgsPool
  {
    private ArrayList items;
    private int maxPoolItems = 4;

    public CbfilterFilterStopEventArgsPool()
    {
      maxPoolItems = Environment.ProcessorCount * 2;
      // The list is created with a capacity equal to the cap, so adding objects up to the cap does
      // not make it grow.
      items = new ArrayList(maxPoolItems);
    }

    public CbfilterFilterStopEventArgs Take()
    {
      lock (items)
      {
        if (items.Count > 0)
        {
          CbfilterFilterStopEventArgs obj = (CbfilterFilterStopEventArgs)items[items.Count - 1];
          items.RemoveAt(items.Count - 1);
          return obj;
        }
      }

      return new CbfilterFilterStopEventArgs();
    }

    public void Return(CbfilterFilterStopEventArgs obj)
    {
      lock (items)
      {
        if (items.Count < maxPoolItems)
          items.Add(obj);
      }
    }
  }
}

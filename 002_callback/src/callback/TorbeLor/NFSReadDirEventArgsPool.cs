/*
 * Keeps a lock-guarded stack of reusable NFSReadDirEventArgs objects: Take pops the most recently
 * returned one, or makes a new one when empty.
 */
using System;
using System.Collections;
using System.Runtime;
namespace callback.TorbeLor
{
    // Object pool for NFSReadDirEventArgs
    internal class NFSReadDirEventArgsPool
    {
        private ArrayList items;
        private int maxPoolItems = 4;

        public NFSReadDirEventArgsPool()
        {
            // The limit is twice the processor count, so 8 processors allow 16 pooled objects.
            maxPoolItems = Environment.ProcessorCount * 2;
            items = new ArrayList(maxPoolItems);
        }

        public NFSReadDirEventArgs Take()
        {
            lock (items)
            {
                if (items.Count > 0)
                {
                    // Reused objects keep whatever values they held when returned.
                    NFSReadDirEventArgs result = (NFSReadDirEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return result;
                }
                return new NFSReadDirEventArgs();
            }
        }

        public void Return(NFSReadDirEventArgs obj)
        {
            lock (items)
            {
                // Once the pool is full, the returned object is simply not kept.
                if (items.Count < maxPoolItems)
                {
                    items.Add(obj);
                }
            }
        }
    } // class NFSReadDirEventArgsPool
} // namespace callback.TorbeLor

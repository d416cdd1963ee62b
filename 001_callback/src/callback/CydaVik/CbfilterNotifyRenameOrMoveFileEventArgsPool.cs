/*
 * Keeps a small stack of reusable CbfilterNotifyRenameOrMoveFileEventArgs objects. Take pops the
 * most recently returned object, or builds a new one when the stack is empty. Return pushes an
 * object back unless the stack is full. Both methods lock the same list, so threads can share one
 * pool.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    class CbfilterNotifyRenameOrMoveFileEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifyRenameOrMoveFileEventArgsPool() {
            // The cap is twice the core count, so 8 cores give 16. The initializer value of 4 is
            // replaced here before any use.
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifyRenameOrMoveFileEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterNotifyRenameOrMoveFileEventArgs x = (CbfilterNotifyRenameOrMoveFileEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterNotifyRenameOrMoveFileEventArgs();
            }
        }

        public void Return(CbfilterNotifyRenameOrMoveFileEventArgs obj) {
            lock (items) {
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

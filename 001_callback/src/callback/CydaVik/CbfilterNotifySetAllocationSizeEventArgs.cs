/*
 * Defines the event data for a set-allocation-size notification, plus a pool that threads can
 * share to recycle instances. Values reach the handler through internal fields, which are assigned
 * inside the assembly and exposed by read-only properties. ResultCode is the one value a handler
 * can write back. The pool hands out the last returned instance first and allocates only when it
 * is empty.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifySetAllocationSizeEventArgs : EventArgs {
        /// <summary>
        /// Charset has no public accessor, so only code in this assembly can read or set it.
        /// </summary>
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        internal Int64 _AllocationSize = 0;
        public Int64 AllocationSize { get { return _AllocationSize; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        /// <summary>
        /// This is the only writable member, so it is how a handler reports a result. It starts at
        /// 0.
        /// </summary>
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifySetAllocationSizeEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifySetAllocationSizeEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifySetAllocationSizeEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterNotifySetAllocationSizeEventArgs x = (CbfilterNotifySetAllocationSizeEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterNotifySetAllocationSizeEventArgs();
            }
        }

        public void Return(CbfilterNotifySetAllocationSizeEventArgs obj) {
            lock (items) {
                // Objects offered while the pool already holds maxPoolItems are not kept. Return
                // leaves an object's fields as they were, so a later Take sees the old values.
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

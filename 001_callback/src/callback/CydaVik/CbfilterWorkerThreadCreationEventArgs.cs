/*
 * Defines minimal event data for worker-thread creation and a pool that reuses these objects under
 * a lock. The args hold only ResultCode, which the handler can set, and an internal Charset.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterWorkerThreadCreationEventArgs : EventArgs {
        internal String Charset = null;
        internal Int32 _ResultCode = 0;
        /// <summary>
        /// ResultCode is 0 on a new object. Return does not reset it, so a reused object keeps the
        /// last value.
        /// </summary>
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterWorkerThreadCreationEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterWorkerThreadCreationEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterWorkerThreadCreationEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterWorkerThreadCreationEventArgs x = (CbfilterWorkerThreadCreationEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                // If the pool is empty, a new instance is allocated here instead of waiting for
                // one to be returned.
                return new CbfilterWorkerThreadCreationEventArgs();
            }
        }

        public void Return(CbfilterWorkerThreadCreationEventArgs obj) {
            lock (items) {
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

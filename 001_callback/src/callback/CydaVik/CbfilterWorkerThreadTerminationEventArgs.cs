/*
 * Defines the event data for worker-thread termination and a bounded pool for it. The args expose
 * no public values, only the internal Charset field, so a handler gets the event itself and has
 * nothing to set.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterWorkerThreadTerminationEventArgs : EventArgs {
        internal String Charset = null;
    }

    class CbfilterWorkerThreadTerminationEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterWorkerThreadTerminationEventArgsPool() {
            // The cap is twice the processor count, for example 12 on 6 processors.
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterWorkerThreadTerminationEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterWorkerThreadTerminationEventArgs x = (CbfilterWorkerThreadTerminationEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterWorkerThreadTerminationEventArgs();
            }
        }

        public void Return(CbfilterWorkerThreadTerminationEventArgs obj) {
            lock (items) {
                // Once the count reaches the cap, the object is not kept.
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

/*
 * Carries the file name and status of an unlock-all notification, with ResultCode as the handler's
 * reply, and pools these objects for reuse. Take and Return use the same lock. When the pool is
 * empty, Take allocates a new object rather than waiting.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifyUnlockAllEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        /// <summary>
        /// ResultCode starts at 0 on a new object. Return does not reset it, so a reused object
        /// keeps the last value that was set.
        /// </summary>
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifyUnlockAllEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifyUnlockAllEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifyUnlockAllEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterNotifyUnlockAllEventArgs x = (CbfilterNotifyUnlockAllEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterNotifyUnlockAllEventArgs();
            }
        }

        public void Return(CbfilterNotifyUnlockAllEventArgs obj) {
            lock (items) {
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

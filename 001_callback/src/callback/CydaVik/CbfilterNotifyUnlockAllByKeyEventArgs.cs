/*
 * Holds the event data for an unlock-all-by-key notification, plus a pool that reuses these
 * objects. The handler sees the file name, a 64-bit key and a status, and can set ResultCode. Take
 * reuses the newest returned instance. Return keeps at most twice the processor count of them.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifyUnlockAllByKeyEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        /// <summary>
        /// Key is read-only to the handler, and only assembly code assigns _Key.
        /// </summary>
        internal Int64 _Key = 0;
        public Int64 Key { get { return _Key; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifyUnlockAllByKeyEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifyUnlockAllByKeyEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifyUnlockAllByKeyEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterNotifyUnlockAllByKeyEventArgs x = (CbfilterNotifyUnlockAllByKeyEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterNotifyUnlockAllByKeyEventArgs();
            }
        }

        public void Return(CbfilterNotifyUnlockAllByKeyEventArgs obj) {
            lock (items) {
                // The bound check and Add run inside the same lock as Take, so the list never
                // grows past maxPoolItems.
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

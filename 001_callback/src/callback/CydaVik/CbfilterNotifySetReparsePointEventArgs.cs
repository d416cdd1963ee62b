/*
 * Holds the data for a set-reparse-point notification: the file name, the reparse tag and a
 * status. It also provides a pool, so each notification can reuse an instance. The pool is a
 * bounded, lock-guarded stack of returned objects.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifySetReparsePointEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        /// <summary>
        /// The tag is stored as a 64-bit value and passed through unchanged. This class does not
        /// inspect it.
        /// </summary>
        internal Int64 _ReparseTag = 0;
        public Int64 ReparseTag { get { return _ReparseTag; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifySetReparsePointEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifySetReparsePointEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifySetReparsePointEventArgs Take() {
            lock (items) {
                // Count is read and the top entry removed under one lock, so two threads cannot
                // take the same pooled object.
                if (items.Count>0) {
                    CbfilterNotifySetReparsePointEventArgs x = (CbfilterNotifySetReparsePointEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterNotifySetReparsePointEventArgs();
            }
        }

        public void Return(CbfilterNotifySetReparsePointEventArgs obj) {
            lock (items) {
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

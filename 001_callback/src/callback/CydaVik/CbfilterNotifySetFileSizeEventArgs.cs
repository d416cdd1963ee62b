/*
 * Carries the new size for a set-file-size notification and keeps a lock-protected pool of these
 * objects for reuse. Size is a 64-bit value that the handler reads. ResultCode lets the handler
 * pass back an outcome.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifySetFileSizeEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        /// <summary>
        /// Int64 lets this field carry values above Int32.MaxValue (2147483647).
        /// </summary>
        internal Int64 _Size = 0;
        public Int64 Size { get { return _Size; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifySetFileSizeEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifySetFileSizeEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifySetFileSizeEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterNotifySetFileSizeEventArgs x = (CbfilterNotifySetFileSizeEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterNotifySetFileSizeEventArgs();
            }
        }

        public void Return(CbfilterNotifySetFileSizeEventArgs obj) {
            lock (items) {
                // Returning the same object twice while there is room stores it twice. Two later
                // Take calls would then hand out the same instance.
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

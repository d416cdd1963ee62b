/*
 * Holds the values reported with a write-file notification: position, requested byte count, a
 * direction value, bytes written and a status. It also provides a pool for reusing these objects.
 * Only ResultCode is settable by the handler. The pool is a lock-guarded, last-in first-out list
 * capped at twice the processor count.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifyWriteFileEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        /// <summary>
        /// Position is 64-bit while the byte counts are 32-bit, so one request count tops out at
        /// Int32.MaxValue (2147483647).
        /// </summary>
        internal Int64 _Position = 0;
        public Int64 Position { get { return _Position; } }
        internal Int32 _BytesToWrite = 0;
        public Int32 BytesToWrite { get { return _BytesToWrite; } }
        /// <summary>
        /// Direction is a raw Int32 that this class does not interpret.
        /// </summary>
        internal Int32 _Direction = 0;
        public Int32 Direction { get { return _Direction; } }
        /// <summary>
        /// BytesWritten is a separate value from BytesToWrite. The two may differ, and nothing here
        /// relates them.
        /// </summary>
        internal Int32 _BytesWritten = 0;
        public Int32 BytesWritten { get { return _BytesWritten; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifyWriteFileEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifyWriteFileEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifyWriteFileEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterNotifyWriteFileEventArgs x = (CbfilterNotifyWriteFileEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                // This path runs only when no pooled instance is left, so every field starts at
                // its initializer value.
                return new CbfilterNotifyWriteFileEventArgs();
            }
        }

        public void Return(CbfilterNotifyWriteFileEventArgs obj) {
            lock (items) {
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

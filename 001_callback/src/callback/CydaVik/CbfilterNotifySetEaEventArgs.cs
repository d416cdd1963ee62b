/*
 * Carries the arguments of an extended-attribute set notification and pools those objects for
 * reuse across threads. The attribute data arrives as an unmanaged pointer plus a byte length, not
 * as a managed array. The handler answers only through ResultCode. Take and Return share one lock
 * on the backing list.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifySetEaEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        /// <summary>
        /// This is a raw address only. These args neither copy nor own the bytes it points to, and
        /// it stays IntPtr.Zero until set.
        /// </summary>
        internal IntPtr _Buffer = IntPtr.Zero;
        public IntPtr Buffer { get { return _Buffer; } }
        /// <summary>
        /// BufferLength is the byte count that goes with Buffer. The data given ends there.
        /// </summary>
        internal Int32 _BufferLength = 0;
        public Int32 BufferLength { get { return _BufferLength; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifySetEaEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifySetEaEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifySetEaEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterNotifySetEaEventArgs x = (CbfilterNotifySetEaEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterNotifySetEaEventArgs();
            }
        }

        public void Return(CbfilterNotifySetEaEventArgs obj) {
            lock (items) {
                // The bound check and Add run under the lock that Take uses, so the count cannot
                // pass maxPoolItems.
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

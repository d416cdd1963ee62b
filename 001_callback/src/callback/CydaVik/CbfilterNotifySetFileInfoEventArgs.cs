/*
 * Describes a set-file-information notification and pools its argument objects. The request
 * arrives as an information class number, an unmanaged buffer, the buffer's length and a
 * valid-bytes count, all read-only to handlers. ResultCode is the only writable result. Take and
 * Return serialize on the list they share.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifySetFileInfoEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        /// <summary>
        /// This value is an untyped Int32, and this class gives it no meaning or range check.
        /// </summary>
        internal Int32 _FileInformationClass = 0;
        public Int32 FileInformationClass { get { return _FileInformationClass; } }
        internal IntPtr _Buffer = IntPtr.Zero;
        public IntPtr Buffer { get { return _Buffer; } }
        internal Int32 _BufferLength = 0;
        public Int32 BufferLength { get { return _BufferLength; } }
        /// <summary>
        /// ValidBytes and BufferLength are separate values, so the filled part of Buffer may be
        /// shorter than its length. Nothing here checks that one lies within the other.
        /// </summary>
        internal Int32 _ValidBytes = 0;
        public Int32 ValidBytes { get { return _ValidBytes; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifySetFileInfoEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifySetFileInfoEventArgsPool() {
            // Pool capacity is fixed at construction, so a later change in processor count does
            // not resize it.
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifySetFileInfoEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterNotifySetFileInfoEventArgs x = (CbfilterNotifySetFileInfoEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterNotifySetFileInfoEventArgs();
            }
        }

        public void Return(CbfilterNotifySetFileInfoEventArgs obj) {
            lock (items) {
                // Once the pool is at its cap, the object is not stored and is left to garbage
                // collection.
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

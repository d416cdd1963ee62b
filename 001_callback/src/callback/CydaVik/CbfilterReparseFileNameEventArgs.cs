/*
 * Holds the event data for a reparse-file-name request, along with its pool. Unlike the notify
 * events, this one can be answered: the handler can set NewFileName as well as ResultCode.
 * FileName, DesiredAccess and ReparsedFileName stay read-only. The pool recycles instances through
 * a locked list.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterReparseFileNameEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        internal Int32 _DesiredAccess = 0;
        public Int32 DesiredAccess { get { return _DesiredAccess; } }
        /// <summary>
        /// ReparsedFileName is kept separately from FileName, and both are null on a new object.
        /// </summary>
        internal String _ReparsedFileName = null;
        public String ReparsedFileName { get { return _ReparsedFileName; } }
        internal String _NewFileName = null;
        /// <summary>
        /// This is the only writable string and it starts null. Return does not clear it, so a
        /// pooled object still holds the name a previous handler set.
        /// </summary>
        public String NewFileName { get { return _NewFileName; } set { _NewFileName = value; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterReparseFileNameEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterReparseFileNameEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterReparseFileNameEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterReparseFileNameEventArgs x = (CbfilterReparseFileNameEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterReparseFileNameEventArgs();
            }
        }

        public void Return(CbfilterReparseFileNameEventArgs obj) {
            lock (items) {
                // When the pool is full, the object is not stored.
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

/*
 * Carries a reparse-with-tag request and pools its objects. The handler receives the file name, a
 * new name, a 32-bit tag, and an unmanaged reparse buffer with its length, all read-only. It may
 * answer through ReissueIO and ResultCode. Take hands out the most recently returned instance, and
 * Return keeps instances only up to the cap.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterReparseWithTagEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        /// <summary>
        /// Here NewFileName is read-only, unlike the settable NewFileName in
        /// CbfilterReparseFileNameEventArgs.
        /// </summary>
        internal String _NewFileName = null;
        public String NewFileName { get { return _NewFileName; } }
        internal Int32 _ReparseTag = 0;
        public Int32 ReparseTag { get { return _ReparseTag; } }
        /// <summary>
        /// The pointer and its length are supplied together. This class holds the address only and
        /// does not copy or free that memory.
        /// </summary>
        internal IntPtr _ReparseBuffer = IntPtr.Zero;
        public IntPtr ReparseBuffer { get { return _ReparseBuffer; } }
        internal Int32 _ReparseBufferLength = 0;
        public Int32 ReparseBufferLength { get { return _ReparseBufferLength; } }
        /// <summary>
        /// ReissueIO defaults to false on a new object. A pooled object keeps whatever value it had
        /// when it was returned.
        /// </summary>
        internal Boolean _ReissueIO = false;
        public Boolean ReissueIO { get { return _ReissueIO; } set { _ReissueIO = value; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterReparseWithTagEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterReparseWithTagEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterReparseWithTagEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    // Taking from the end means RemoveAt shifts no other entries.
                    CbfilterReparseWithTagEventArgs x = (CbfilterReparseWithTagEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterReparseWithTagEventArgs();
            }
        }

        public void Return(CbfilterReparseWithTagEventArgs obj) {
            lock (items) {
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

/*
 * Describes an unlock-single-range notification. It carries the file name, a 64-bit offset and
 * length for the range, a key and a status, all read-only to handlers, plus ResultCode for the
 * reply. The pool alongside it recycles these objects through a locked list.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifyUnlockSingleEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        /// <summary>
        /// Offset and Length are independent Int64 values. This class does not check that their sum
        /// stays in range.
        /// </summary>
        internal Int64 _Offset = 0;
        public Int64 Offset { get { return _Offset; } }
        internal Int64 _Length = 0;
        public Int64 Length { get { return _Length; } }
        internal Int64 _Key = 0;
        public Int64 Key { get { return _Key; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifyUnlockSingleEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifyUnlockSingleEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            // ArrayList(int) only presets the capacity and the list still starts empty, so the
            // first Take creates a new object.
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifyUnlockSingleEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterNotifyUnlockSingleEventArgs x = (CbfilterNotifyUnlockSingleEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterNotifyUnlockSingleEventArgs();
            }
        }

        /// <summary>
        /// Return does not clear Offset, Length or Key, so a reused object keeps its old values.
        /// </summary>
        public void Return(CbfilterNotifyUnlockSingleEventArgs obj) {
            lock (items) {
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

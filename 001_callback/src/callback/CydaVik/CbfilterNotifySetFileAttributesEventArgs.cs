/*
 * Holds the values passed with a set-file-attributes notification: four timestamps, an attribute
 * word and a status. It also provides a pool, so the event path can reuse these objects instead of
 * allocating one per call. Every property except ResultCode is read-only outside the assembly. The
 * pool is bounded by twice the processor count and guarded by a lock on its list.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifySetFileAttributesEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        /// <summary>
        /// Timestamps default to DateTime.FromFileTimeUtc(0), the zero point of the Windows
        /// FILETIME scale with Kind Utc. An unset time therefore holds that fixed value, not
        /// DateTime.MinValue.
        /// </summary>
        internal DateTime _CreationTime = DateTime.FromFileTimeUtc(0);
        public DateTime CreationTime { get { return _CreationTime; } }
        internal DateTime _LastAccessTime = DateTime.FromFileTimeUtc(0);
        public DateTime LastAccessTime { get { return _LastAccessTime; } }
        internal DateTime _LastWriteTime = DateTime.FromFileTimeUtc(0);
        public DateTime LastWriteTime { get { return _LastWriteTime; } }
        internal DateTime _ChangeTime = DateTime.FromFileTimeUtc(0);
        public DateTime ChangeTime { get { return _ChangeTime; } }
        /// <summary>
        /// Attributes is kept as a raw Int32 bit set rather than a FileAttributes enum, so bits are
        /// tested on it directly.
        /// </summary>
        internal Int32 _Attributes = 0;
        public Int32 Attributes { get { return _Attributes; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifySetFileAttributesEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifySetFileAttributesEventArgsPool() {
            // With 2 processors the cap is 4, and with 16 processors it is 32.
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifySetFileAttributesEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    CbfilterNotifySetFileAttributesEventArgs x = (CbfilterNotifySetFileAttributesEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                // An empty pool is not an error. A fresh instance is created here, and it can
                // enter the pool later through Return if there is room.
                return new CbfilterNotifySetFileAttributesEventArgs();
            }
        }

        public void Return(CbfilterNotifySetFileAttributesEventArgs obj) {
            lock (items) {
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

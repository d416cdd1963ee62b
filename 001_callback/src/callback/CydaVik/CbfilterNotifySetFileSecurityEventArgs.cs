/*
 * Defines the data for a set-file-security notification and a pool that recycles it. The security
 * descriptor reaches the handler as an unmanaged pointer with its byte length. Which parts it
 * covers arrives as a raw SecurityInformation flag value. The handler cannot change any of these.
 * Instances move between Take and Return, and the last one returned is the next one handed out.
 */
using System;
using System.Collections;

namespace callback.CydaVik {
    public class CbfilterNotifySetFileSecurityEventArgs : EventArgs {
        internal String Charset = null;
        internal String _FileName = null;
        public String FileName { get { return _FileName; } }
        internal Int32 _SecurityInformation = 0;
        public Int32 SecurityInformation { get { return _SecurityInformation; } }
        /// <summary>
        /// This is a pointer only, with no managed copy, and it defaults to IntPtr.Zero.
        /// </summary>
        internal IntPtr _SecurityDescriptor = IntPtr.Zero;
        public IntPtr SecurityDescriptor { get { return _SecurityDescriptor; } }
        /// <summary>
        /// Length is the byte size that goes with SecurityDescriptor.
        /// </summary>
        internal Int32 _Length = 0;
        public Int32 Length { get { return _Length; } }
        internal Int32 _Status = 0;
        public Int32 Status { get { return _Status; } }
        internal Int32 _ResultCode = 0;
        public Int32 ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
    }

    class CbfilterNotifySetFileSecurityEventArgsPool {

        ArrayList items;
        int maxPoolItems = 4;

        public CbfilterNotifySetFileSecurityEventArgsPool() {
            maxPoolItems = Environment.ProcessorCount*2;
            items = new ArrayList(maxPoolItems);
        }

        public CbfilterNotifySetFileSecurityEventArgs Take() {
            lock (items) {
                if (items.Count>0) {
                    // The cast is needed because ArrayList stores object. Return accepts only this
                    // type and the list is private, so the cast always holds.
                    CbfilterNotifySetFileSecurityEventArgs x = (CbfilterNotifySetFileSecurityEventArgs)items[items.Count - 1];
                    items.RemoveAt(items.Count - 1);
                    return x;
                }
                return new CbfilterNotifySetFileSecurityEventArgs();
            }
        }

        public void Return(CbfilterNotifySetFileSecurityEventArgs obj) {
            lock (items) {
                if (items.Count < maxPoolItems) items.Add(obj);
            }
        }
    }
}

/*
 * Carries the data of an unlock-all-by-key request. Outside code can only read the file name and
 * the 64-bit key. A handler may change the context pointers, ProcessRequest and ResultCode.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// BeforeUnlockAllByKey event details.
    /// </summary>
    public class CbfilterBeforeUnlockAllByKeyEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
        }

        /// <summary>
        /// Only a getter is public. The key reaches the object through the internal field, which
        /// code in this assembly can write.
        /// </summary>
        public long Key
        {
            get { return _Key; }
        }

        public IntPtr FileContext
        {
            get { return _FileContext; }
            set { _FileContext = value; }
        }

        public IntPtr HandleContext
        {
            get { return _HandleContext; }
            set { _HandleContext = value; }
        }

        public Boolean ProcessRequest
        {
            get { return _ProcessRequest; }
            set { _ProcessRequest = value; }
        }

        public int ResultCode
        {
            get { return _ResultCode; }
            set { _ResultCode = value; }
        }

        //
        // Private properties
        //

        internal String Charset = null;

      public CbfilterBeforeUnlockAllByKeyEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    internal long       _Key = (long)0;

    internal IntPtr     _FileContext = IntPtr.Zero;
    internal IntPtr _HandleContext = IntPtr.Zero;

    /// <summary>
    /// Starts false on a new object, but a pooled one may keep the value from its last use.
    /// </summary>
    internal Boolean        _ProcessRequest = (Boolean)false;

    internal int        _ResultCode = (int)0;

    }
}

/*
 * Carries a request to unlock one range of a file, given as a 64-bit Offset and Length that a
 * handler may change, plus a read-only key and file name. The context pointers, ProcessRequest and
 * ResultCode are also settable. Every value starts at zero, false or null.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// BeforeUnlockSingle event details.
    /// </summary>
    public class CbfilterBeforeUnlockSingleEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
        }

        /// <summary>
        /// Offset and Length each take any long value without checks, negative values included.
        /// </summary>
        public long Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }

        public long Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        /// <summary>
        /// Unlike Offset and Length, the key has no public setter.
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

      public CbfilterBeforeUnlockSingleEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    internal long       _Offset = (long)0;

    internal long       _Length = (long)0;

    internal long       _Key = (long)0;

    internal IntPtr     _FileContext = IntPtr.Zero;
    internal IntPtr _HandleContext = IntPtr.Zero;

    internal Boolean        _ProcessRequest = (Boolean)false;

    internal int        _ResultCode = (int)0;

    }
}

/*
 * Carries a request to set a file's size as a 64-bit Size that a handler may change. It also holds
 * the read-only file name, the two context pointers, the ProcessRequest flag and the result code.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// BeforeSetFileSize event details.
    /// </summary>
    public class CbfilterBeforeSetFileSizeEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
        }

        /// <summary>
        /// Because this is a long, sizes beyond 2 GiB fit. The setter accepts any value, negative
        /// ones included, without checks.
        /// </summary>
        public long Size
        {
            get { return _Size; }
            set { _Size = value; }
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

      public CbfilterBeforeSetFileSizeEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    internal long       _Size = (long)0;

    /// <summary>
    /// Context pointers are stored as given. This class never allocates or frees what they point
    /// to.
    /// </summary>
    internal IntPtr     _FileContext = IntPtr.Zero;
    internal IntPtr _HandleContext = IntPtr.Zero;

    internal Boolean        _ProcessRequest = (Boolean)false;

    internal int        _ResultCode = (int)0;

    }
}

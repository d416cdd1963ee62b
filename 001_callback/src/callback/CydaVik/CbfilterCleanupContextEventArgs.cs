/*
 * Passes the file and handle context pointers of a cleanup to a handler. The handler can read them
 * and set only ResultCode.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// CleanupContext event details.
    /// </summary>
    public class CbfilterCleanupContextEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public IntPtr FileContext
        {
            // Unlike the other argument classes here, both context pointers are read-only, so a
            // handler cannot replace them.
            get { return _FileContext; }
        }

        public IntPtr HandleContext
        {
            get { return _HandleContext; }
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

      public CbfilterCleanupContextEventArgs() :
        base()
      {
      }

      internal IntPtr     _FileContext = IntPtr.Zero;
    internal IntPtr _HandleContext = IntPtr.Zero;

    internal int        _ResultCode = (int)0;

    }
}

/*
 * Carries the data of an unlock-all request for one file. It holds the read-only file name plus
 * the two settable context pointers, the ProcessRequest flag and the result code.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// BeforeUnlockAll event details.
    /// </summary>
    public class CbfilterBeforeUnlockAllEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
        }

        /// <summary>
        /// Any pointer value is kept as given. The class does not allocate, dereference or free it.
        /// </summary>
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

      public CbfilterBeforeUnlockAllEventArgs() :
        base()
      {
      }

      /// <summary>
      /// Stays null until code in this assembly writes the field. FileName then returns it
      /// unchanged.
      /// </summary>
      internal String     _FileName = null;

    internal IntPtr     _FileContext = IntPtr.Zero;
    internal IntPtr _HandleContext = IntPtr.Zero;

    internal Boolean        _ProcessRequest = (Boolean)false;

    internal int        _ResultCode = (int)0;

    }
}

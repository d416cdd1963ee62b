/*
 * Describes one request to change a file's security: which parts of the security information are
 * set, plus a pointer to the descriptor and its length. Outside handlers can set only the two
 * context pointers, ProcessRequest and ResultCode. The other values are filled through internal
 * fields.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// BeforeSetFileSecurity event details.
    /// </summary>
    public class CbfilterBeforeSetFileSecurityEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
        }

        public int SecurityInformation
        {
            get { return _SecurityInformation; }
        }

        /// <summary>
        /// This is a bare pointer with Length stored beside it. The class keeps no copy of the
        /// descriptor, so the pointer is only as good as the memory it refers to.
        /// </summary>
        public IntPtr SecurityDescriptor
        {
            get { return _SecurityDescriptor; }
        }

        public int Length
        {
            get { return _Length; }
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

      public CbfilterBeforeSetFileSecurityEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    internal int        _SecurityInformation = (int)0;

    internal IntPtr     _SecurityDescriptor = IntPtr.Zero;

    internal int        _Length = (int)0;

    internal IntPtr     _FileContext = IntPtr.Zero;
    internal IntPtr _HandleContext = IntPtr.Zero;

    internal Boolean        _ProcessRequest = (Boolean)false;

    /// <summary>
    /// Starts at 0 on a new object. A pooled object may still hold the code set during its previous
    /// use.
    /// </summary>
    internal int        _ResultCode = (int)0;

    }
}

/*
 * Passes a handler the details of a file create request. These include the attribute, access,
 * sharing, option and disposition values as plain ints, a security descriptor pointer with its
 * length, and a status. Everything but ResultCode is read-only from outside the assembly, so a
 * handler can read the request but can only report a result code.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// NotifyCreateFile event details.
    /// </summary>
    public class CbfilterNotifyCreateFileEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
        }

        /// <summary>
        /// ExistingAttributes and Attributes are two separate fields, each defaulting to 0, and
        /// neither is derived from the other in this class.
        /// </summary>
        public int ExistingAttributes
        {
            get { return _ExistingAttributes; }
        }

        public int DesiredAccess
        {
            get { return _DesiredAccess; }
        }

        public int Attributes
        {
            get { return _Attributes; }
        }

        public int ShareMode
        {
            get { return _ShareMode; }
        }

        public int Options
        {
            get { return _Options; }
        }

        public int CreateDisposition
        {
            get { return _CreateDisposition; }
        }

        /// <summary>
        /// Only the address is stored. This class does not copy, read or free the descriptor
        /// memory.
        /// </summary>
        public IntPtr SecurityDescriptor
        {
            get { return _SecurityDescriptor; }
        }

        public int Length
        {
            get { return _Length; }
        }

        public int Status
        {
            get { return _Status; }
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

      public CbfilterNotifyCreateFileEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    internal int        _ExistingAttributes = (int)0;

    internal int        _DesiredAccess = (int)0;

    internal int        _Attributes = (int)0;

    internal int        _ShareMode = (int)0;

    internal int        _Options = (int)0;

    internal int        _CreateDisposition = (int)0;

    internal IntPtr     _SecurityDescriptor = IntPtr.Zero;

    internal int        _Length = (int)0;

    internal int        _Status = (int)0;

    internal int        _ResultCode = (int)0;
    }
}

/*
 * Holds a request to set a reparse point: a 64-bit tag, a native buffer with its length, and a
 * DataLength that a handler may change. The name, tag, buffer and buffer length are read-only
 * outside this assembly. The context pointers, ProcessRequest and ResultCode are settable.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// BeforeSetReparsePoint event details.
    /// </summary>
    public class CbfilterBeforeSetReparsePointEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
        }

        /// <summary>
        /// The tag is stored as a long, while the lengths in this class are int. Only its getter is
        /// public.
        /// </summary>
        public long ReparseTag
        {
            get { return _ReparseTag; }
        }

        public IntPtr ReparseBuffer
        {
            get { return _ReparseBuffer; }
        }

        public int BufferLength
        {
            get { return _BufferLength; }
        }

        /// <summary>
        /// The setter stores the value unchecked. Nothing here ties it to BufferLength, which stays
        /// read-only.
        /// </summary>
        public int DataLength
        {
            get { return _DataLength; }
            set { _DataLength = value; }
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

      public CbfilterBeforeSetReparsePointEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    internal long       _ReparseTag = (long)0;

    internal IntPtr     _ReparseBuffer = IntPtr.Zero;

    internal int        _BufferLength = (int)0;

    internal int        _DataLength = (int)0;

    internal IntPtr     _FileContext = IntPtr.Zero;
    internal IntPtr _HandleContext = IntPtr.Zero;

    internal Boolean        _ProcessRequest = (Boolean)false;

    internal int        _ResultCode = (int)0;

    }
}

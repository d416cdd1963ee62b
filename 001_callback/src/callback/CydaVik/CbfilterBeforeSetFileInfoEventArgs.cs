/*
 * Holds one request to set file information, described by an information class number and a raw
 * native buffer. Outside code can only read the name, the class, the buffer pointer and the buffer
 * length. A handler may change ValidBytes, the context pointers, ProcessRequest and ResultCode.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// BeforeSetFileInfo event details.
    /// </summary>
    public class CbfilterBeforeSetFileInfoEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
        }

        public int FileInformationClass
        {
            get { return _FileInformationClass; }
        }

        /// <summary>
        /// Only a pointer is stored. This class neither copies, allocates nor frees the memory
        /// behind it, so the caller must marshal the data to read it.
        /// </summary>
        public IntPtr Buffer
        {
            get { return _Buffer; }
        }

        public int BufferLength
        {
            get { return _BufferLength; }
        }

        /// <summary>
        /// The setter stores any value as given and does not compare it with BufferLength. For
        /// example, 300 is kept even when BufferLength is 256.
        /// </summary>
        public int ValidBytes
        {
            get { return _ValidBytes; }
            set { _ValidBytes = value; }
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

      public CbfilterBeforeSetFileInfoEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    internal int        _FileInformationClass = (int)0;

    internal IntPtr     _Buffer = IntPtr.Zero;

    internal int        _BufferLength = (int)0;

    internal int        _ValidBytes = (int)0;

    internal IntPtr     _FileContext = IntPtr.Zero;
    internal IntPtr _HandleContext = IntPtr.Zero;

    internal Boolean        _ProcessRequest = (Boolean)false;

    internal int        _ResultCode = (int)0;

    }
}

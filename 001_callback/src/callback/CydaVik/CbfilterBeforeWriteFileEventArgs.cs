/*
 * Describes a write to a file: the start position, a native buffer with its fixed length, the
 * number of bytes to write, a direction value, and the context pointers, ProcessRequest flag and
 * result code. A handler may set Position, BytesToWrite, Reserved and the context and flag
 * members. The buffer, its length and Direction are read-only.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// BeforeWriteFile event details.
    /// </summary>
    public class CbfilterBeforeWriteFileEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
        }

        public long Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        /// <summary>
        /// Holds only the address of native memory. This class manages neither the data nor its
        /// lifetime.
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
        /// Any int is accepted, because the setter does not compare it with BufferLength. For
        /// example, 8192 is stored even when BufferLength is 4096.
        /// </summary>
        public int BytesToWrite
        {
            get { return _BytesToWrite; }
            set { _BytesToWrite = value; }
        }

        public int Reserved
        {
            get { return _Reserved; }
            set { _Reserved = value; }
        }

        public int Direction
        {
            get { return _Direction; }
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

      public CbfilterBeforeWriteFileEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    internal long       _Position = (long)0;

    internal IntPtr     _Buffer = IntPtr.Zero;

    internal int        _BufferLength = (int)0;

    internal int        _BytesToWrite = (int)0;

    internal int        _Reserved = (int)0;

    internal int        _Direction = (int)0;

    internal IntPtr     _FileContext = IntPtr.Zero;
    internal IntPtr _HandleContext = IntPtr.Zero;

    internal Boolean        _ProcessRequest = (Boolean)false;

    internal int        _ResultCode = (int)0;

    }
}

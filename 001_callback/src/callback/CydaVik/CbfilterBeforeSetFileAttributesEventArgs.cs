/*
 * Carries the data of one request to change a file's timestamps or attributes. Outside code can
 * only read the file name, but a handler may change the four times, the attribute value, the two
 * context pointers, the ProcessRequest flag and the result code. Every value lives in an internal
 * field, so code in this assembly can fill the object directly, including fields whose property
 * has no public setter.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// BeforeSetFileAttributes event details.
    /// </summary>
    public class CbfilterBeforeSetFileAttributesEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            // Only a getter is public. The name reaches the object through the internal field, so
            // an outside handler cannot change it.
            get { return _FileName; }
        }

        public DateTime CreationTime
        {
            get { return _CreationTime; }
            set { _CreationTime = value; }
        }

        public DateTime LastAccessTime
        {
            get { return _LastAccessTime; }
            set { _LastAccessTime = value; }
        }

        public DateTime LastWriteTime
        {
            get { return _LastWriteTime; }
            set { _LastWriteTime = value; }
        }

        public DateTime ChangeTime
        {
            get { return _ChangeTime; }
            set { _ChangeTime = value; }
        }

        public int Attributes
        {
            get { return _Attributes; }
            set { _Attributes = value; }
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

      public CbfilterBeforeSetFileAttributesEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    /// <summary>
    /// FromFileTimeUtc(0) is the zero point of the Windows file time scale, so a time that was
    /// never set reads as that instant rather than as DateTime.MinValue.
    /// </summary>
    internal DateTime       _CreationTime = (DateTime)DateTime.FromFileTimeUtc(0);

    internal DateTime       _LastAccessTime = (DateTime)DateTime.FromFileTimeUtc(0);

    internal DateTime       _LastWriteTime = (DateTime)DateTime.FromFileTimeUtc(0);

    internal DateTime       _ChangeTime = (DateTime)DateTime.FromFileTimeUtc(0);

    internal int        _Attributes = (int)0;

    internal IntPtr     _FileContext = IntPtr.Zero;
    internal IntPtr _HandleContext = IntPtr.Zero;

    internal Boolean        _ProcessRequest = (Boolean)false;

    internal int        _ResultCode = (int)0;

    }
}

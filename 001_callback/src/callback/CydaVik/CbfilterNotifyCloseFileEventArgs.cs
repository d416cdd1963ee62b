/*
 * Tells a handler which file a close notification concerns, through a read-only name, and lets it
 * set ResultCode.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// NotifyCloseFile event details.
    /// </summary>
    public class CbfilterNotifyCloseFileEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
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

    /// <summary>
    /// This field is static, so one array reference is shared by every instance, pooled or not. It
    /// starts null.
    /// </summary>
    internal static byte [] SharedData;

      public CbfilterNotifyCloseFileEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    internal int        _ResultCode = (int)0;

    }
}

/*
 * Tells a handler which file a cleanup notification concerns, through a read-only name, and lets
 * it set ResultCode.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// NotifyCleanupFile event details.
    /// </summary>
    public class CbfilterNotifyCleanupFileEventArgs : EventArgs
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

      public CbfilterNotifyCleanupFileEventArgs() :
        base()
      {
      }

      /// <summary>
      /// Null on a new object, so FileName returns null until this field is written.
      /// </summary>
      internal String     _FileName = null;

    internal int        _ResultCode = (int)0;

    }
}

/*
 * Gives a handler the result of a check on whether a file can be deleted. The file name, request
 * type, CanDelete outcome and status are read-only, and only ResultCode can be set.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// NotifyCanFileBeDeleted event details.
    /// </summary>
    public class CbfilterNotifyCanFileBeDeletedEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public string FileName
        {
            get { return _FileName; }
        }

        public int RequestType
        {
            get { return _RequestType; }
        }

        /// <summary>
        /// Read-only here, so a handler sees the outcome but cannot change it through this object.
        /// It defaults to false.
        /// </summary>
        public Boolean CanDelete
        {
            get { return _CanDelete; }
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

      public CbfilterNotifyCanFileBeDeletedEventArgs() :
        base()
      {
      }

      internal String     _FileName = null;

    internal int        _RequestType = (int)0;

    internal Boolean        _CanDelete = (Boolean)false;

    internal int        _Status = (int)0;

    internal int        _ResultCode = (int)0;

    }
}

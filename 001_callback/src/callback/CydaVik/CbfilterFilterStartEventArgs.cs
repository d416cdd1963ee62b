/*
 * Gives a filter-start handler only one public member, a settable ResultCode that starts at 0 on a
 * new object. A pooled object may still hold an earlier code.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// FilterStart event details.
    /// </summary>
    public class CbfilterFilterStartEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public int ResultCode
        {
            get { return _ResultCode; }
            set { _ResultCode = value; }
        }

        //
        // Private properties
        //

        internal String Charset = null;

      public CbfilterFilterStartEventArgs() :
        base()
      {
      }

      internal int        _ResultCode = (int)0;

    }
}

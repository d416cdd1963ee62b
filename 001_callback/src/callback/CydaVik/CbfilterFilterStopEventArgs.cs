/*
 * Exposes one settable ResultCode to a filter-stop handler. It starts at 0, but a reused object
 * keeps the last code written to it.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// FilterStop event details.
    /// </summary>
    public class CbfilterFilterStopEventArgs : EventArgs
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

      public CbfilterFilterStopEventArgs() :
        base()
      {
      }

      internal int        _ResultCode = (int)0;

    }
}

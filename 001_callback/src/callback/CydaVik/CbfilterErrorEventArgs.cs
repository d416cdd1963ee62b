/*
 * Reports an error to a handler as a read-only code and description, both filled through internal
 * fields.
 */
namespace callback.CydaVik
{
    using System;

    /// <summary>
    /// Error event details.
    /// </summary>
    public class CbfilterErrorEventArgs : EventArgs
    {
        //
        // Property accessors
        //

        public int ErrorCode
        {
            get { return _ErrorCode; }
        }

        public string Description
        {
            get { return _Description; }
        }

        //
        // Private properties
        //

        internal String Charset = null;

      public CbfilterErrorEventArgs() :
        base()
      {
      }

      internal int        _ErrorCode = (int)0;

    /// <summary>
    /// Null on a new object, so Description can return null if this field was never written.
    /// </summary>
    internal String     _Description = null;

    }
}

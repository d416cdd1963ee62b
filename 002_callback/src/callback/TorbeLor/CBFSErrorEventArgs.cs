using System;

namespace callback.TorbeLor {

    /// <summary>
    /// Carries an error report to handlers. Both values are read-only here and are filled
    /// internally.
    /// </summary>
    public class CBFSErrorEventArgs : EventArgs
    {
        internal string Charset;
        internal int _ErrorCode;
        internal string _Description;

	  /// <summary>
	  /// An NTSTATUS-style error code.
	  /// </summary>
      public int ErrorCode
      {
          // An NTSTATUS-style value, so failure codes have the high bit set and read as negative
          // ints.
          get { return _ErrorCode; }
      }

	  /// <summary>
	  /// A text description of the exception.
	  /// </summary>
      public string Description
      {
          get { return _Description; }
      }
    }

}

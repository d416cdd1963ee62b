/*
 * Defines the event-argument objects that carry one monitor notification's values to a handler and
 * carry a result code back. Each value sits in an internal field that code in the same assembly
 * fills in, and a get-only property exposes it to handlers. ResultCode is the one property a
 * handler can also write. The pools in the companion file reuse instances, so a field keeps its
 * earlier value until assembly code overwrites it.
 */
using System;

namespace callback.CydaVik
{
    #region CbmonitorNotifySetReparsePointEventArgs class
    /// <summary>
    /// Exposes FileName, a 64-bit ReparseTag and Status as read-only values, and ResultCode as the
    /// one writable value.
    /// </summary>
    public class CbmonitorNotifySetReparsePointEventArgs : EventArgs {
		/// <summary>
		/// There is no public property for Charset, so only code inside the assembly can read or
		/// set it.
		/// </summary>
		internal String Charset = null;

        #region Private variables of properties

        /// <summary>
        /// This starts as null, so FileName reads null until assembly code assigns this field.
        /// </summary>
        internal String _FileName = null;
		internal Int64 _ReparseTag = 0;
		internal Int32 _Status = 0;
		internal Int32 _ResultCode = 0;

        #endregion

        /// <summary>
        /// The parameterless constructor leaves every field at its default: null strings and zero
        /// numbers. The pools call this constructor when they are empty.
        /// </summary>
        public CbmonitorNotifySetReparsePointEventArgs() {
		}

        public String FileName {
			get {
				return this._FileName;
            }
		}
		public Int64 ReparseTag {
			get {
				return this._ReparseTag;
            }
		}
		public Int32 Status {
			get {
				return this._Status;
            }
		}
		public Int32 ResultCode {
			get {
				return this._ResultCode;
            }
            // This is the only setter on the class. The value a handler writes stays in
            // _ResultCode, where assembly code can read it through the internal field.
            set {
				this._ResultCode = value;
            }
		}
    }
    #endregion
    #region CbmonitorNotifyUnlockAllEventArgs class
    /// <summary>
    /// Has the same shape as the reparse-point arguments but without a tag: only FileName, Status
    /// and a writable ResultCode.
    /// </summary>
    public class CbmonitorNotifyUnlockAllEventArgs : EventArgs {
		internal String Charset = null;

        #region Private variables of properties

        internal String _FileName = null;
		internal Int32 _Status = 0;
		internal Int32 _ResultCode = 0;

        #endregion

        public CbmonitorNotifyUnlockAllEventArgs() {
		}

        public String FileName {
			get {
				return this._FileName;
            }
		}
		public Int32 Status {
			get {
				return this._Status;
            }
		}
		public Int32 ResultCode {
			get {
				return this._ResultCode;
            }
            set {
				this._ResultCode = value;
            }
		}
    }
    #endregion
    #region CbmonitorNotifyUnlockAllByKeyEventArgs class
    /// <summary>
    /// Adds a 64-bit Key to FileName and Status. Like every other value except ResultCode, it is
    /// read-only to handlers.
    /// </summary>
    public class CbmonitorNotifyUnlockAllByKeyEventArgs : EventArgs {
		internal String Charset = null;

        #region Private variables of properties

        internal String _FileName = null;
		internal Int64 _Key = 0;
		internal Int32 _Status = 0;
		internal Int32 _ResultCode = 0;

        #endregion

        public CbmonitorNotifyUnlockAllByKeyEventArgs() {
		}

        public String FileName {
			get {
				return this._FileName;
            }
		}
		public Int64 Key {
			get {
				return this._Key;
            }
		}
		public Int32 Status {
			get {
				return this._Status;
            }
		}
		public Int32 ResultCode {
			get {
				return this._ResultCode;
            }
            set {
				this._ResultCode = value;
            }
		}
    }
    #endregion
    #region CbmonitorNotifyUnlockSingleEventArgs class
    /// <summary>
    /// Offset, Length and Key are all Int64, so they can hold values beyond Int32.MaxValue, for
    /// example an offset of 5,000,000,000.
    /// </summary>
    public class CbmonitorNotifyUnlockSingleEventArgs : EventArgs {
		internal static char[] chars;

		internal String Charset = null;

        #region Private variables of properties

        internal String _FileName = null;
		internal Int64 _Offset = 0;
		internal Int64 _Length = 0;
		internal Int64 _Key = 0;
		internal Int32 _Status = 0;
		internal Int32 _ResultCode = 0;

        #endregion

        public CbmonitorNotifyUnlockSingleEventArgs() {
		}

        public String FileName {
			get {
				return this._FileName;
            }
		}
		public Int64 Offset {
			get {
				return this._Offset;
            }
		}
		public Int64 Length {
			get {
				return this._Length;
            }
		}
		public Int64 Key {
			get {
				return this._Key;
            }
		}
		public Int32 Status {
			get {
				return this._Status;
            }
		}
		public Int32 ResultCode {
			get {
				return this._ResultCode;
            }
            set {
				this._ResultCode = value;
            }
		}
    }
    #endregion
    #region CbmonitorNotifyWriteFileEventArgs class
    /// <summary>
    /// Position is Int64, but BytesToWrite and BytesWritten are Int32. A position can therefore
    /// pass 2,147,483,647, while a single byte count cannot.
    /// </summary>
    public class CbmonitorNotifyWriteFileEventArgs : EventArgs {
		internal String Charset = null;

        #region Private variables of properties

        internal String _FileName = null;
		internal Int64 _Position = 0;
		internal Int32 _BytesToWrite = 0;
		internal Int32 _Direction = 0;
		internal Int32 _BytesWritten = 0;
		internal Int32 _Status = 0;
		internal Int32 _ResultCode = 0;

        #endregion

        public CbmonitorNotifyWriteFileEventArgs() {
		}

        public String FileName {
			get {
				return this._FileName;
            }
		}
		public Int64 Position {
			get {
				return this._Position;
            }
		}
		public Int32 BytesToWrite {
			get {
				return this._BytesToWrite;
            }
		}
		public Int32 Direction {
			get {
				return this._Direction;
            }
		}
		/// <summary>
		/// BytesWritten has no setter, so a handler can read the count but cannot change it.
		/// </summary>
		public Int32 BytesWritten {
			get {
				return this._BytesWritten;
            }
		}
		public Int32 Status {
			get {
				return this._Status;
            }
		}
		public Int32 ResultCode {
			get {
				return this._ResultCode;
            }
            set {
				this._ResultCode = value;
            }
		}
    }
    #endregion
    #region CbmonitorWorkerThreadCreationEventArgs class
    /// <summary>
    /// Carries no input values, only a ResultCode that the handler may set.
    /// </summary>
    public class CbmonitorWorkerThreadCreationEventArgs : EventArgs {
		internal String Charset = null;

        #region Private variables of properties

        internal Int32 _ResultCode = 0;

        #endregion

        public CbmonitorWorkerThreadCreationEventArgs() {
		}

        public Int32 ResultCode {
			get {
				return this._ResultCode;
            }
            set {
				this._ResultCode = value;
            }
		}
    }
    #endregion
    #region CbmonitorWorkerThreadTerminationEventArgs class
    /// <summary>
    /// Has no fields beyond Charset and no ResultCode, so a handler cannot report a result through
    /// this object.
    /// </summary>
    public class CbmonitorWorkerThreadTerminationEventArgs : EventArgs {
		internal String Charset = null;

        public CbmonitorWorkerThreadTerminationEventArgs() {
		}

    }
    #endregion
}

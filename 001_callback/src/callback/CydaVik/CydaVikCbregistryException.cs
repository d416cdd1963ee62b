/*
 * An exception type for registry-filter errors that derives from CydaVikException and passes every
 * constructor straight to its base class.
 */
using System;
using System.Runtime.Serialization;

namespace callback.CydaVik {
	#region CydaVikCbregistryException
	[System.Serializable()]
	public class CydaVikCbregistryException : CydaVikException {
		public CydaVikCbregistryException () : base () { }

		public CydaVikCbregistryException (string msg) : base (msg) { }

		public CydaVikCbregistryException (string msg, Exception e) : base (msg, e) { }

		/// <summary>
		/// Serialization rebuilds the exception through this protected constructor, as the
		/// Serializable attribute needs.
		/// </summary>
		protected CydaVikCbregistryException (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context) { }

		#pragma warning disable 109
		[System.Security.SecurityCritical]
		public override void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { base.GetObjectData (info, context); }
		#pragma warning restore 109

		/// <summary>
		/// Lets internal code wrap a cbf220X.FilterException, with the base class doing the
		/// conversion.
		/// </summary>
		internal CydaVikCbregistryException (cbf220X.FilterException e) : base (e) { }
	} /* CydaVikCbregistryException */
	#endregion
} /* namespace callback.CydaVik */

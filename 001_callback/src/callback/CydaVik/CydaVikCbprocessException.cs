using cbf220X;

/// <summary>
///   Exception type for <see cref = "CydaVik" /> errors.
/// </summary>
namespace callback.CydaVik {
 using System;
 using System.Runtime.Serialization;

 using System.Security;
 
 /// <summary>
 /// Serializable so the exception can cross application domain boundaries; the protected
 /// serialization constructor below must stay for that to work.
 /// </summary>
 [Serializable()]
 public class CydaVikCbprocessException : CydaVikException {
		#region Constructors and Destructors
		// all constructors used by CbprocessException code
		public CydaVikCbprocessException() : base() { }

		public CydaVikCbprocessException(string msg) : base(msg) { }

		public CydaVikCbprocessException(string msg, Exception e) : base(msg, e) { }
		
		/// <summary>
		/// Required by the serialization pattern; without it deserializing this exception type
		/// fails at runtime.
		/// </summary>
		protected CydaVikCbprocessException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>
		/// Adds no state of its own, so it only forwards to the base; any field added here must be
		/// written to info as well.
		/// </summary>
		[SecurityCritical] 
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		#endregion //Constructors and Destructors

		#region Internal
		
		// internal constructor used to create
		// CbprocessException objects following an error
		internal CydaVikCbprocessException(FilterException e) : base(e) { }
		#endregion
	}


}

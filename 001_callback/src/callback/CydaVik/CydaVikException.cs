using System;
using System.Runtime.Serialization;
using cbf220X;

namespace callback.CydaVik {
	/// <summary>The base of the components' exceptions: a code and a description from the native side.</summary>
	[Serializable]
	public class CydaVikException : Exception {
		private readonly int code = -1;

		public CydaVikException() : base() { }

		public CydaVikException(string msg) : base(msg) { }

		public CydaVikException(string msg, Exception e) : base(msg, e) { }

		protected CydaVikException(SerializationInfo info, StreamingContext context) : base(info, context) {
			code = info.GetInt32("Code");
		}

		internal CydaVikException(FilterException e) : base(e.GetDescription(), e) {
			code = e.GetCode();
		}

		/// <summary>The error code.</summary>
		public int Code => code;

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("Code", code);
		}
	}
}
